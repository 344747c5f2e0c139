using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

// The working directory belongs to the process, so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ClientWin.Tests
{
    /// <summary>
    /// Runs each test in a new temporary working directory, where MainForm reads settings.xml and
    /// the stand-in DDE server's folder dde/, and closes what the test opened.
    /// </summary>
    public abstract class FormTest : IDisposable
    {
        protected const string TopicPath = "dde/Orbitron/Tracking";
        protected const string ItemPath = TopicPath + "/TrackingData";
        // A name that no real port has; Mono lists /dev/ttyUSB* in SerialPort.GetPortNames.
        protected const string PortName = "/dev/ttyUSBtest";

        private readonly string _previousDirectory = Environment.CurrentDirectory;
        private readonly string _directory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly List<Form> _forms = new List<Form>();
        private readonly List<string> _dialogs = new List<string>();
        private readonly System.Windows.Forms.Timer _dialogCloser = new System.Windows.Forms.Timer { Interval = 100 };
        private Process _device;

        protected FormTest()
        {
            Directory.CreateDirectory(_directory);
            Environment.CurrentDirectory = _directory;
            // A message box would wait for a click: it is closed here, and Dispose fails the test.
            _dialogCloser.Tick += (sender, e) =>
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => !(f is MainForm)).ToList())
                {
                    _dialogs.Add(string.Join(" ", dialog.Controls.Cast<Control>().Select(c => c.Text)));
                    dialog.Close();
                }
            };
            _dialogCloser.Start();
        }

        protected MainForm Open()
        {
            var form = new MainForm();
            _forms.Add(form);
            form.Show();
            Application.DoEvents();
            return form;
        }

        protected static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls[name];
        }

        protected static string Setting(string name)
        {
            return XDocument.Load("settings.xml").Root.Element(name).Value;
        }

        protected static void WriteSettings(string portName)
        {
            File.WriteAllText("settings.xml", "<Settings><appName>Orbitron</appName><topic>Tracking</topic><item>TrackingData</item><portName>"
                + portName + "</portName><baudRate>9600</baudRate><dataBits>8</dataBits><stopBits>One</stopBits></Settings>");
        }

        /// <summary>Pumps the form's messages until actual() gives expected, or five seconds pass.</summary>
        protected static void WaitFor<T>(T expected, Func<T> actual)
        {
            var watch = Stopwatch.StartNew();
            while (!Equals(expected, actual()) && watch.ElapsedMilliseconds < 5000)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.Equal(expected, actual());
        }

        /// <summary>Starts the stand-in DDE server with an empty item.</summary>
        protected static void StartServer()
        {
            Directory.CreateDirectory(TopicPath);
            File.WriteAllText(ItemPath, "");
        }

        /// <summary>Starts the stand-in device at PortName; cat copies what reaches it to the file "received".</summary>
        protected void StartDevice()
        {
            _device = Process.Start("socat", "pty,raw,echo=0,link=" + PortName + " SYSTEM:'cat > received'");
            WaitFor(true, () => File.Exists(PortName));
        }

        /// <summary>The file's text, or "" while it does not exist.</summary>
        protected static string Read(string path)
        {
            return File.Exists(path) ? File.ReadAllText(path) : "";
        }

        public void Dispose()
        {
            _dialogCloser.Dispose();
            foreach (Form form in _forms)
                form.Dispose();
            if (_device != null)
            {
                _device.Kill();
                _device.WaitForExit();
                File.Delete(PortName);
            }
            Environment.CurrentDirectory = _previousDirectory;
            Directory.Delete(_directory, true);
            Assert.Empty(_dialogs);
        }
    }
}
