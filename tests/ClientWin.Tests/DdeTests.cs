/*
 * Checks MainForm against the folder-based DDE server. Each new item text must appear in the
 * display box. With no server, the window must still open and log two failures. Deleting the topic
 * folder must log a server-initiated disconnect.
 */
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace ClientWin.Tests
{
    public class DdeTests : FormTest
    {
        [Fact]
        public void EachAdvisedTextShows()
        {
            StartServer();
            var display = Find<TextBox>(Open(), "displayTextBox");
            foreach (string text in new[] { "ISS AZ120.5 EL10.2", "ISS AZ121.0 EL11.0" })
            {
                // The two texts differ, because the client advises only when the file's text
                // changes from its last read.
                File.WriteAllText(ItemPath, text);
                WaitFor(text, () => display.Text);
            }
        }

        [Fact]
        public void WithoutAServerTheWindowOpensAndLogsTheFailure()
        {
            var form = Open();
            Assert.True(form.Visible);
            // One line for the probe of the default port COM1, one for the DDE connection.
            Assert.Equal(2, Regex.Matches(Find<TextBox>(form, "txtLog").Text, "MainForm_Load:").Count);
        }

        [Fact]
        public void RemovingTheTopicLogsTheDisconnect()
        {
            StartServer();
            var form = Open();
            Find<CheckBox>(form, "chkLogEnabled").Checked = true;
            // The polling thread sees the missing folder within 100 ms and raises Disconnected
            // once.
            Directory.Delete(TopicPath, true);
            WaitFor(true, () => Find<TextBox>(form, "txtLog").Text.Contains("OnDisconnected: IsServerInitiated=True IsDisposed=False"));
        }
    }
}
