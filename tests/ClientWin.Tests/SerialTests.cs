/*
 * Checks the bytes that MainForm writes to a serial device. The constructor starts the DDE folder
 * server and a socat pseudo-terminal at PortName, and cat appends everything it receives to the
 * file "received". Each test reads back what the form sent after an advised text.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ClientWin.Tests
{
    public class SerialTests : FormTest
    {
        public SerialTests()
        {
            StartServer();
            StartDevice();
        }

        [Fact]
        public void StartupProbeTicksSendToSerialOnlyForAWorkingPort()
        {
            // Settings are written before Open because the form reads them at load.
            WriteSettings(PortName);
            Assert.True(Find<CheckBox>(Open(), "chkUseSerial").Checked);

            // A port with no device behind it must leave the box unticked and log the failed
            // probe.
            WriteSettings("/dev/ttyUSBmissing");
            var form = Open();
            Assert.False(Find<CheckBox>(form, "chkUseSerial").Checked);
            Assert.Contains("MainForm_Load:", Find<TextBox>(form, "txtLog").Text);
        }

        [Fact]
        public void TextReachesTheDeviceTrimmedAndJoined()
        {
            WriteSettings(PortName);
            var form = Open();
            // Worked case: the leading space and both CR LF pairs are dropped, giving "SNISS
            // AZ120.5EL10.2 DN0" with no newline.
            File.WriteAllText(ItemPath, " SNISS AZ120.5\r\nEL10.2 DN0\r\n");
            WaitFor("SNISS AZ120.5EL10.2 DN0", () => Read("received"));

            Find<CheckBox>(form, "chkSendNewline").Checked = true;
            File.WriteAllText(ItemPath, "ISS AZ1 EL2");
            // "received" accumulates, so the expected text is the earlier bytes plus the new text
            // and Environment.NewLine.
            WaitFor("SNISS AZ120.5EL10.2 DN0ISS AZ1 EL2" + Environment.NewLine, () => Read("received"));
        }

        [Fact]
        public void SplitSendsAzAndElFoundByContent()
        {
            WriteSettings(PortName);
            var form = Open();
            Find<CheckBox>(form, "chkSendOnlyAzEl").Checked = true;
            var display = Find<TextBox>(form, "displayTextBox");
            // The doubled space shifts the tokens; a text of fewer than three tokens sends nothing.
            foreach (string text in new[] { "SNISS AZ120.5 EL10.2 DN0", "AZ1 EL2", "SNISS  AZ121.5 EL-11.2 DN0" })
            {
                File.WriteAllText(ItemPath, text);
                WaitFor(text, () => display.Text);
            }
            // Only the first and third texts are sent. The third still yields AZ:121.5,EL:-11.2,
            // with the minus sign kept, although its tokens are shifted.
            WaitFor("AZ:120.5,EL:10.2AZ:121.5,EL:-11.2", () => Read("received"));
        }

        [Fact]
        public void ChoosingAPortSavesAndProbesIt()
        {
            var form = Open();
            // No WriteSettings ran, so the form loaded the default COM1. Choosing PortName must
            // save it and make it the port written to.
            Find<ComboBox>(form, "CmboPorts").SelectedItem = PortName;
            Assert.Equal(PortName, Setting("portName"));
            File.WriteAllText(ItemPath, "ISS AZ1 EL2");
            WaitFor("ISS AZ1 EL2", () => Read("received"));
        }
    }
}
