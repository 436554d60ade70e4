// Stand-in for Tizen.Applications.Messages.MessagePort: a message to a port listening in this program raises its
// MessageReceived; one to another app is printed by the host with its bundle.
using System;
using System.Collections.Generic;

namespace Tizen.Applications.Messages
{
    public class MessagePort : IDisposable
    {
        private static readonly Dictionary<(string, bool), MessagePort> Listening = new Dictionary<(string, bool), MessagePort>();
        private readonly (string, bool) _key;

        public MessagePort(string portName, bool trusted) => _key = (portName, trusted);

        public event EventHandler<MessageReceivedEventArgs> MessageReceived;

        public void Listen() => Listening[_key] = this;

        public void StopListening()
        {
            if (Listening.TryGetValue(_key, out var port) && port == this)
                Listening.Remove(_key);
        }

        public void Send(Bundle message, string remoteAppId, string remotePortName)
        {
            if (remoteAppId != ApplicationInfo.Own.ApplicationId)
                Host.Print("message to " + remoteAppId + " port " + remotePortName + ": " + message.Encode());
            else if (Listening.TryGetValue((remotePortName, false), out var port))
                port.MessageReceived?.Invoke(this, new MessageReceivedEventArgs());
            else
                throw new InvalidOperationException("no port " + remotePortName);
        }

        public void Dispose() => StopListening();
    }

    /// <summary>
    /// Carries no Message or Remote here, whereas Tizen's version of this class holds the received
    /// bundle and the sender.
    /// </summary>
    public class MessageReceivedEventArgs : EventArgs
    {
        internal MessageReceivedEventArgs()
        {
        }
    }
}
