/*
 * Checks how settings.xml is handled at load and on every option change. A missing file gets the
 * defaults. Unreadable XML is replaced by the defaults and logged under getSettings. Ticking an
 * option is saved at once.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ClientWin.Tests
{
    public class SettingsTests : FormTest
    {
        [Fact]
        public void NoSettingsFileWritesTheDefaults()
        {
            // The working directory is fresh, so no settings.xml exists before Open.
            Open();
            Assert.Equal("Orbitron", Setting("appName"));
            Assert.Equal("Tracking", Setting("topic"));
            Assert.Equal("TrackingData", Setting("item"));
            Assert.Equal("COM1", Setting("portName"));
            Assert.Equal("9600", Setting("baudRate"));
            Assert.Equal("One", Setting("stopBits"));
        }

        [Fact]
        public void UnreadableSettingsAreReplacedByTheDefaults()
        {
            // Any text that XDocument cannot parse will do here.
            File.WriteAllText("settings.xml", "not xml");
            var form = Open();
            Assert.Equal("Orbitron", Setting("appName"));
            Assert.Contains("getSettings:", Find<TextBox>(form, "txtLog").Text);
        }

        [Fact]
        public void EachTickedOptionIsSaved()
        {
            var form = Open();
            foreach (var option in new[] { new[] { "chkUseSerial", "useSerial" }, new[] { "chkSendNewline", "sendNewline" }, new[] { "chkSendOnlyAzEl", "splitOutAzAndEl" } })
            {
                // Setting reloads the file on each call, so the change from false to true proves
                // that the tick itself saved it.
                Assert.Equal("false", Setting(option[1]));
                Find<CheckBox>(form, option[0]).Checked = true;
                Assert.Equal("true", Setting(option[1]));
            }
        }
    }
}
