// Stand-in for the NDde DDE client library, with only the members that ClientWin calls.
// Its DDE server is a folder relative to the working directory: dde/<service>/<topic> is a
// running server that offers that topic, and the file <item> in it holds the item's text.
using System;
using System.ComponentModel;
using System.IO;
using System.Threading;

namespace NDde.Client
{
    public class DdeClient
    {
        private const int PollMilliseconds = 100;

        private readonly string _service;
        private readonly string _topic;
        private readonly ISynchronizeInvoke _synchronizingObject;
        private string _topicPath;
        private string _itemPath;
        private string _lastText;

        public event EventHandler<DdeAdviseEventArgs> Advise;
        public event EventHandler<DdeDisconnectedEventArgs> Disconnected;

        public DdeClient(string service, string topic, ISynchronizeInvoke synchronizingObject)
        {
            _service = service;
            _topic = topic;
            _synchronizingObject = synchronizingObject;
        }

        public void Connect()
        {
            _topicPath = Path.GetFullPath(Path.Combine("dde", _service, _topic));
            if (!Directory.Exists(_topicPath))
                throw new InvalidOperationException("No DDE server offers service " + _service + " topic " + _topic + ".");
        }

        // The format, hot and timeout arguments go unused: the stand-in advises text with each change.
        public void StartAdvise(string item, int format, bool hot, int timeout)
        {
            _itemPath = Path.Combine(_topicPath, item);
            if (!File.Exists(_itemPath))
                throw new InvalidOperationException("The DDE server has no item " + item + ".");
            _lastText = File.ReadAllText(_itemPath);
            new Thread(Poll) { IsBackground = true }.Start();
        }

        private void Poll()
        {
            try
            {
                while (true)
                {
                    Thread.Sleep(PollMilliseconds);
                    if (!Directory.Exists(_topicPath))
                    {
                        Raise(Disconnected, new DdeDisconnectedEventArgs(true, false));
                        return;
                    }
                    string text;
                    try
                    {
                        text = File.ReadAllText(_itemPath);
                    }
                    catch (IOException)
                    {
                        // The item file is being written or removed; the next poll reads it again.
                        continue;
                    }
                    if (text == _lastText)
                        continue;
                    _lastText = text;
                    Raise(Advise, new DdeAdviseEventArgs(text));
                }
            }
            catch (InvalidOperationException)
            {
                // The synchronizing object is gone, so nobody is left to advise.
            }
        }

        private void Raise<T>(EventHandler<T> handler, T args) where T : EventArgs
        {
            if (handler != null)
                _synchronizingObject.BeginInvoke(handler, new object[] { this, args });
        }
    }

    public class DdeAdviseEventArgs : EventArgs
    {
        internal DdeAdviseEventArgs(string text)
        {
            Text = text;
        }

        public string Text { get; private set; }
    }

    public class DdeDisconnectedEventArgs : EventArgs
    {
        internal DdeDisconnectedEventArgs(bool isServerInitiated, bool isDisposed)
        {
            IsServerInitiated = isServerInitiated;
            IsDisposed = isDisposed;
        }

        public bool IsServerInitiated { get; private set; }

        public bool IsDisposed { get; private set; }
    }
}
