/*
 * Checks two MainForm buttons. Opening the configuration must run a notepad found on PATH with
 * settings.xml as its only argument. Copying the log must put the log box's text on the clipboard.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ClientWin.Tests
{
    public class ButtonTests : FormTest
    {
        [Fact]
        public void OpenConfigStartsNotepadWithTheSettings()
        {
            // A recording notepad.exe first on PATH plays the host's Notepad.
            File.WriteAllText("notepad.exe", "#!/bin/sh\necho \"$@\" > notepad.args\n");
            // The script must be executable before the click. WaitForExit keeps chmod from racing
            // with the form's Process.Start.
            Process.Start("chmod", "+x notepad.exe").WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // The colon is the Unix PATH separator, so the working directory is searched before
            // every other entry.
            Environment.SetEnvironmentVariable("PATH", Environment.CurrentDirectory + ":" + path);
            try
            {
                Find<Button>(Open(), "btnOpenConfig").PerformClick();
                // echo ends its line with a newline, so "settings.xml\n" matches only when that
                // single argument was passed.
                WaitFor("settings.xml\n", () => Read("notepad.args"));
            }
            finally
            {
                // PATH is process-wide, so it is restored even when the wait fails.
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        [Fact]
        public void CopyLogPutsTheLogOnTheClipboard()
        {
            var form = Open();
            // Logging is ticked first, so the sendNewline save that follows writes a line that the
            // test can look for.
            Find<CheckBox>(form, "chkLogEnabled").Checked = true;
            Find<CheckBox>(form, "chkSendNewline").Checked = true;
            var log = Find<TextBox>(form, "txtLog");
            Find<Button>(form, "btnCopyLog").PerformClick();
            Assert.Contains("sendNewline setting saved", log.Text);
            Assert.Equal(log.Text, Clipboard.GetText());
        }
    }
}
