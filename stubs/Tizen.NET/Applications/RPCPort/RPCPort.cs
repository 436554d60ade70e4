// Stand-in for Tizen.Applications.RPCPort: stubs and proxies that reach each other only inside this
// program. Connect needs the launch and data sharing privileges in the app's manifest.
using System;
using System.Collections.Generic;

namespace Tizen.Applications.RPCPort
{
    public class PermissionDeniedException : InvalidOperationException
    {
    }

    public class Port
    {
    }

    public class Parcel : IDisposable
    {
        /// <summary>
        /// Ignores the port here, whereas Tizen's Parcel(Port) receives a parcel from it.
        /// </summary>
        public Parcel(Port port)
        {
        }

        public void Dispose()
        {
        }
    }

    public abstract class StubBase : IDisposable
    {
        internal static readonly Dictionary<string, StubBase> Listening = new Dictionary<string, StubBase>();
        internal readonly List<string> Privileges = new List<string>();

        public StubBase(string portName) => PortName = portName;

        public string PortName { get; }

        protected void AddPrivilege(string privilege) => Privileges.Add(privilege);

        protected void Listen() => Listening[PortName] = this;

        internal void Connected(string sender) => OnConnectedEvent(sender, PortName);

        internal void Disconnected(string sender) => OnDisconnectedEvent(sender, PortName);

        protected abstract void OnConnectedEvent(string sender, string instance);

        protected abstract void OnDisconnectedEvent(string sender, string instance);

        protected abstract bool OnReceivedEvent(string sender, string instance, Port port);

        protected abstract void OnTerminatedEvent();

        public void Dispose()
        {
            if (Listening.Remove(PortName))
                OnTerminatedEvent();
        }
    }

    public abstract class ProxyBase : IDisposable
    {
        private StubBase _stub;

        protected void Connect(string appid, string port)
        {
            var own = ApplicationInfo.Own;
            if (!own.Privileges.Contains("http://tizen.org/privilege/appmanager.launch") || !own.Privileges.Contains("http://tizen.org/privilege/datasharing"))
                throw new PermissionDeniedException();
            if (appid == own.ApplicationId && StubBase.Listening.TryGetValue(port, out var stub) && stub.Privileges.TrueForAll(own.Privileges.Contains))
            {
                _stub = stub;
                stub.Connected(own.ApplicationId);
                OnConnectedEvent(appid, port, new Port());
            }
            else
            {
                OnRejectedEvent(appid, port);
            }
        }

        protected abstract void OnConnectedEvent(string endPoint, string portName, Port port);

        protected abstract void OnDisconnectedEvent(string endPoint, string portName);

        /// <summary>
        /// Never raised in this stub, because no stub sends data back; Tizen's ProxyBase raises it
        /// when data arrives from the stub.
        /// </summary>
        protected abstract void OnReceivedEvent(string endPoint, string portName);

        protected abstract void OnRejectedEvent(string endPoint, string portName);

        public void Dispose()
        {
            _stub?.Disconnected(ApplicationInfo.Own.ApplicationId);
            _stub = null;
        }
    }
}
