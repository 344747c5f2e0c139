/*
 * Subscribes as a DDE client to one item whose server, topic and item names come from an XML
 * settings file, shows each value pushed to it, and can forward it to a serial port. The
 * constructor loads the settings, or writes defaults when the file is missing or unreadable. Each
 * checkbox or port change then writes the whole Settings object back to the file. On Load the port
 * list is filled, the configured port is probed, and the DDE advise loop starts. Each advise
 * reaches SendSerialData, which cleans the text, can reduce it to azimuth and elevation, and
 * opens, writes and closes the port for that one message.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;
using NDde.Client;
using System.Xml.Serialization;
using System.IO;
using System.Text.RegularExpressions;

namespace ClientWin
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// A relative path, so reading, writing and opening the editor all resolve against the
        /// process's current directory.
        /// </summary>
        private const string _settingsFilePath = "settings.xml";
        /// <summary>
        /// Starts true so errors from loading settings and connecting reach the log; MainForm_Load
        /// turns it off at the end.
        /// </summary>
        private bool _loggingEnabled = true;

        private Settings _settings;
        private DdeClient _client;
        private SerialPort _port;

        #region Debug

        /// <summary>
        /// Messages sent while logging is off are dropped, not buffered.
        /// </summary>
        private void Log(string logMsg)
        {
            if (_loggingEnabled)
                txtLog.AppendText(Environment.NewLine + logMsg);
        }

        #endregion

        #region settings and config

        // http://www.dotnetcurry.com/showarticle.aspx?ID=490

        public Settings GetSettings()
        {
            // Any failure, such as XML that does not match Settings, is logged and returned as
            // null so the constructor falls back to defaults.
            try
            {
                XmlSerializer mySerializer = new XmlSerializer(typeof(Settings));
                using (TextReader reader = new StreamReader(_settingsFilePath))
                    return (Settings)mySerializer.Deserialize(reader);
            }
            catch (Exception e)
            {
                Log("getSettings: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Overwrites the file with the whole current object; called after every setting change, so
        /// the file mirrors the form's last edit.
        /// </summary>
        public void SaveSettings()
        {
            XmlSerializer mySerializer = new XmlSerializer(typeof(Settings));
            try
            {
                using (TextWriter writer = new StreamWriter(_settingsFilePath))
                    mySerializer.Serialize(writer, _settings);
            }
            catch (Exception e)
            {
                Log(e.Message);
                MessageBox.Show("Cannot save file. Perhaps try delting the settings/config file. Error: " + e.Message);
            }
        }

        /// <summary>
        /// useSerial is left false here; ConnectSerialPort later sets it from whether the port
        /// opens.
        /// </summary>
        public void dumpDefaultSettings()
        {
            _settings = new Settings();

            // Dummy values to avoid error
            _settings.appName = "Orbitron";
            _settings.topic = "Tracking";
            _settings.item = "TrackingData";
            _settings.portName = "COM1";
            _settings.baudRate = 9600;
            _settings.parity = Parity.None;
            _settings.dataBits = 8;
            _settings.stopBits = StopBits.One;
            _settings.sendNewline = false;
            _settings.splitOutAzAndEl = false;

            SaveSettings();
        }

        #endregion

        #region Constructors and Other Methods
        public MainForm()
        {
            // Must run before settings load, because GetSettings and SaveSettings may call Log,
            // which writes to txtLog.
            InitializeComponent();
            if (File.Exists(_settingsFilePath))
            {
                _settings = GetSettings();
                // A file that exists but cannot be read is overwritten with defaults here.
                if (_settings == null)
                    dumpDefaultSettings();
            }
            else
                dumpDefaultSettings();

            // Passing the form as the synchronizing object has NDde raise Advise and Disconnected
            // on the UI thread, so the handlers can touch controls directly.
            _client = new DdeClient(_settings.appName, _settings.topic, this);
            _client.Advise += client_Advise;
            _client.Disconnected += client_Disconnected;
        }

        // Separated out as can be called when port is changed
        private void ConnectSerialPort()
        {
            // if no COM port
            try
            {
                // The port is only probed here; SendSerialData reopens it for each message, and
                // the 300 ms write timeout makes a stalled write throw instead of blocking the UI.
                _port = new SerialPort(_settings.portName, _settings.baudRate, _settings.parity, _settings.dataBits, _settings.stopBits);
                _port.WriteTimeout = 300;
                _port.Open();
                // Open and close the port to make sure it actually exists. (can't figure out a better way)
                _port.Close();
                // This raises CmboPorts_SelectedIndexChanged, which returns at once because the
                // name already matches the settings.
                CmboPorts.SelectedItem = _settings.portName;
                _settings.useSerial = true;
            }
            catch (Exception ex)
            {
                Log("MainForm_Load: " + ex.Message);
                _settings.useSerial = false;
            }
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Items are plain port-name strings, which the selection handler reads back with
            // ToString.
            CmboPorts.Items.AddRange(SerialPort.GetPortNames());
            ConnectSerialPort();
            try
            {
                _client.Connect();
                // With the true flag each change arrives with its text in the Advise event; 60000
                // is the timeout in milliseconds.
                _client.StartAdvise(_settings.item, 1, true, 60000);
            }
            catch (Exception ex)
            {
                Log("MainForm_Load: " + ex.Message);
            }

            // Turning logging off before UpdateUiFromSettings keeps the checkbox events it fires
            // out of the log.
            _loggingEnabled = false;
            UpdateUiFromSettings();
        }

        private void client_Advise(object sender, DdeAdviseEventArgs args)
        {
            displayTextBox.Text = args.Text;
            if (_settings.useSerial)
                SendSerialData(args.Text);
        }

        private void client_Disconnected(object sender, DdeDisconnectedEventArgs args)
        {
            Log("OnDisconnected: IsServerInitiated=" + args.IsServerInitiated + " IsDisposed=" + args.IsDisposed);
        }

        /// <summary>
        /// Checked raises CheckedChanged only when the value changes, so a useSerial of true at
        /// startup runs chkUseSerial_CheckedChanged and saves the file.
        /// </summary>
        private void UpdateUiFromSettings()
        {
            // Update UI
            chkLogEnabled.Checked = _loggingEnabled;
            chkSendNewline.Checked = _settings.sendNewline;
            chkSendOnlyAzEl.Checked = _settings.splitOutAzAndEl;
            chkUseSerial.Checked = _settings.useSerial;
        }

        private void SendSerialData(string data)
        {
            data = CleanUpStringForTransmission(data);
            if (_settings.splitOutAzAndEl)
            {
                // Example: "SAT AZ123.4 EL-5.0 X" splits into four parts; part 1 gives "123.4" and
                // part 2 gives "-5.0", producing "AZ:123.4,EL:-5.0". Consecutive spaces create
                // empty parts and shift these positions.
                List<string> parts = new List<string>(data.Split(' '));
                if (parts.Count < 3) return; // Only send if we have az and el info, no other positions for now.
                String azimuth;
                String elevation;
                int azPosition = 1;
                int elPosition = 2;

                // Fixed positions are tried first and a search of all parts is the fallback;
                // matching is case-sensitive.
                if (parts[azPosition].Contains("AZ"))
                    azimuth = StripNonNumerics(parts[azPosition]);
                else
                {
                    // Find returns null when no part contains "AZ", and Regex.Replace throws on
                    // null input, so this catch is how a missing value ends the send.
                    try
                    {
                        // Changed to a predicate so that we can use lambadas.
                        azimuth = StripNonNumerics(parts.Find((x) => x.Contains("AZ")));
                    }
                    catch (Exception)
                    {
                        Log("Cannot find AZ in string to send while parsing");
                        return;
                    }
                }

                if (parts[elPosition].Contains("EL"))
                    elevation = StripNonNumerics(parts[elPosition]);
                else
                {
                    try
                    {
                        elevation = StripNonNumerics(parts.Find((x) => x.Contains("EL")));
                    }
                    catch (Exception)
                    {
                        Log("Cannot find EL in string to send while parsing");
                        return;
                    }
                }
                data = "AZ:" + azimuth + ",EL:" + elevation;
            }

            try
            {
                // The finally block closes the port even when Write throws, so nothing holds it
                // between advises.
                _port.Open();

                // Using a Write vs WriteLine so I can decide if I want to include a newline or not.
                if (_settings.sendNewline)
                    _port.Write(data + Environment.NewLine);
                else
                    _port.Write(data);
                Log("Wrote to serial: " + data);
            }

            catch (Exception ex)
            {
                Log(data);
                Log("sendSerialData: " + ex.Message);

            }
            finally { if (_port != null) _port.Close(); }
        }
        #endregion

        #region Event Handling

        private void chkUseSerial_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling this box saves every setting, not just this flag.
            _settings.useSerial = chkUseSerial.Checked;
            Log("useSerial set to: " + _settings.useSerial);
            SaveSettings();
            Log("useSerial setting saved");
        }

        private void btnCopyLog_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(txtLog.Text);
        }

        private void btnOpenConfig_Click(object sender, EventArgs e)
        {
            // Try to open in notepad first, as I like it. If not available, open in something else.
            try
            {
                // If notepad cannot be started, the fallback opens the file with whatever program
                // is associated with it.
                System.Diagnostics.Process.Start("notepad.exe", _settingsFilePath);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not open notepad.exe so will just open in default XML viewer. ", ex.Message);
                System.Diagnostics.Process.Start(_settingsFilePath);
            }
        }

        #endregion

        /// <summary>
        /// Example: " A\r\nB \r\n" becomes "AB", since embedded line breaks are deleted, not
        /// replaced by spaces.
        /// </summary>
        private string CleanUpStringForTransmission(string data)
        {
            data = data.Trim(); // Get rid of all trailing returns
            data = data.Replace("\r", ""); // Remove returns
            data = data.Replace("\n", ""); // Remove newlines
            return data;
        }

        /// <summary>
        /// Keeps digits, '.', '+' and '-', so "AZ:-12.5" becomes "-12.5"; text with none of these
        /// yields an empty string.
        /// </summary>
        private string StripNonNumerics(string stringToStrip)
        {
            return Regex.Replace(stringToStrip, @"[^0-9.+-]", "");
        }

        private void chkLogEnabled_CheckedChanged(object sender, EventArgs e)
        {
            // Not saved to the settings file, so it lasts only for this session.
            _loggingEnabled = chkLogEnabled.Checked;
            Log("Logging Enabled set to: " + _loggingEnabled);
        }

        private void chkSendNewline_CheckedChanged(object sender, EventArgs e)
        {
            _settings.sendNewline = chkSendNewline.Checked;
            Log("sendNewline set to: " + _settings.sendNewline);
            SaveSettings();
            Log("sendNewline setting saved");
        }

        private void chkSendOnlyAzEl_CheckedChanged(object sender, EventArgs e)
        {
            _settings.splitOutAzAndEl = chkSendOnlyAzEl.Checked;
            Log("splitOutAzAndEl set to: " + _settings.splitOutAzAndEl);
            SaveSettings();
            Log("splitOutAzAndEl setting saved");
        }

        private void CmboPorts_SelectedIndexChanged(object sender, EventArgs e)
        {
            string newSelectedPort = CmboPorts.SelectedItem.ToString();

            //Don't do anything if the port hasn't changed, but don't reset it and cause a retry.
            if (_settings.portName == newSelectedPort) return;

            // If a port is selected, try closing the existing serial port.
            if (newSelectedPort != "")
            {
                // Errors from closing the previous port are ignored so the switch still goes
                // ahead; ConnectSerialPort then probes the new port and sets useSerial.
                try
                {
                    _port.Close();
                }
                catch (Exception) { }

                _settings.portName = newSelectedPort;
                Log("portName set to: " + _settings.portName);
                SaveSettings();
                Log("portName setting saved");
                ConnectSerialPort();
            }
        }
    }

    /// <summary>
    /// XmlSerializer needs a public type with a parameterless constructor and public read-write
    /// properties; every property here is written to and read from the settings file.
    /// </summary>
    public class Settings
    {
        public string appName { get; set; }
        public string topic { get; set; }
        public string item { get; set; }
        public bool useSerial { get; set; }
        public string portName { get; set; }
        public int baudRate { get; set; }
        public Parity parity { get; set; }
        public int dataBits { get; set; }
        public StopBits stopBits { get; set; }
        public bool sendNewline { get; set; }
        public bool splitOutAzAndEl { get; set; }

        public Settings()
        {
        }
    }
}
