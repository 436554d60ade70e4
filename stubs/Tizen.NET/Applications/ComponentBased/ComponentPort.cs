// Stand-in for Tizen.Applications.ComponentBased.ComponentPort, ComponentTask and RequestEventArgs: a request
// reaches the port of that name started in this program, if this app holds the privileges the port added.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Tizen.Applications.ComponentBased
{
    public class ComponentPort : IDisposable
    {
        internal static readonly Dictionary<string, ComponentPort> Started = new Dictionary<string, ComponentPort>();
        private readonly List<string> _privileges = new List<string>();

        public ComponentPort(string portName) => PortName = portName;

        public string PortName { get; }

        public event EventHandler<RequestEventArgs> RequestReceived;

        public void AddPrivilege(string privilege) => _privileges.Add(privilege);

        /// <summary>
        /// The timeout is ignored here, and only a port registered in this program is reached,
        /// whereas Tizen's ComponentPort sends the request to another component and waits up to
        /// that timeout.
        /// </summary>
        public void Send(string endPoint, int timeout, object request) => Deliver(endPoint, request, false);

        public object SendAndReceive(string endPoint, int timeout, object request) => Deliver(endPoint, request, true).Reply;

        // Completes at once: the receiver answers while it is called.
        public async Task<object> SendAndReceiveAsync(string endPoint, int timeout, object request) => SendAndReceive(endPoint, timeout, request);

        public void Dispose() => Stop();

        internal void Stop()
        {
            if (Started.TryGetValue(PortName, out var port) && port == this)
                Started.Remove(PortName);
        }

        private static RequestEventArgs Deliver(string endPoint, object request, bool replyRequested)
        {
            if (string.IsNullOrEmpty(endPoint))
                throw new ArgumentException("empty port name", nameof(endPoint));
            if (!Started.TryGetValue(endPoint, out var port))
                throw new InvalidOperationException("no port " + endPoint);
            var sender = ApplicationInfo.Own;
            if (!port._privileges.TrueForAll(sender.Privileges.Contains))
                throw new UnauthorizedAccessException("port " + endPoint + " needs " + string.Join(", ", port._privileges));
            var args = new RequestEventArgs(sender.ApplicationId, request, replyRequested);
            port.RequestReceived?.Invoke(port, args);
            return args;
        }
    }

    public class ComponentTask
    {
        public ComponentTask(ComponentPort port) => Port = port;

        public ComponentPort Port { get; }

        /// <summary>
        /// Only registers the port under its name; Tizen's ComponentTask also runs a thread that
        /// serves the port's requests.
        /// </summary>
        public void Start() => ComponentPort.Started[Port.PortName] = Port;

        public void Stop() => Port.Stop();
    }

    public class RequestEventArgs : EventArgs
    {
        internal RequestEventArgs(string sender, object request, bool isReplyRequested)
        {
            Sender = sender;
            Request = request;
            IsReplyRequested = isReplyRequested;
        }

        public string Sender { get; }

        public object Request { get; }

        public bool IsReplyRequested { get; }

        public object Reply { get; set; }
    }
}
