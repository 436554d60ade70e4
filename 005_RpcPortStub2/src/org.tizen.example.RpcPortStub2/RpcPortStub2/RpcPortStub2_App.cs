/*
 * Runs a background service that opens an RPC port named "Test" and logs each client connection,
 * disconnection, message and the port's termination. The port is opened when the service is
 * created and disposed when it terminates. An app control whose "Test" extra is "finish" stops the
 * service.
 */
using System;
using Tizen;
using Tizen.Applications;
using Tizen.Applications.RPCPort;

namespace RpcPortStub
{
    class App : ServiceApplication
    {
        private class Stub : StubBase
        {
            public Stub(string portName) :
                base(portName)
            {
                // The constructor adds the privilege and then starts listening, so creating a Stub
                // is enough to open the port.
                AddPrivilege("my.privilege");
                Listen();
            }

            protected override void OnConnectedEvent(string sender, string instance)
            {
                Log.Debug("RPCPortStub2", "OnConnectedEvent: sender::" + sender + " instance::" + instance);
            }

            protected override void OnDisconnectedEvent(string sender, string instance)
            {
                Log.Debug("RPCPortStub2", "OnDisconnectedEvent: sender::" + sender + " instance::" + instance);
            }

            protected override bool OnReceivedEvent(string sender, string instance, Port port)
            {
                Log.Debug("RPCPortStub2", "OnReceivedEvent: sender::" + sender + " instance::" + instance);
                // The parcel is built from the incoming port data and released at the end of the
                // using block.
                using (Parcel parcel = new Parcel(port))
                {
                }
                return true;
            }

            protected override void OnTerminatedEvent()
            {
                Log.Debug("RPCPortStub2", "OnTerminatedEvent");
            }
        }

        /// <summary>
        /// Set in OnCreate and disposed in OnTerminate.
        /// </summary>
        private Stub _stub;

        protected override void OnCreate()
        {
            base.OnCreate();

            _stub = new Stub("Test");
        }

        protected override void OnAppControlReceived(AppControlReceivedEventArgs e)
        {
            base.OnAppControlReceived(e);

            string result;
            // TryGet returns false when the "Test" key is absent, so app controls without it are
            // ignored.
            if (e.ReceivedAppControl.ExtraData.TryGet("Test", out result))
            {
                // Equals is case-sensitive, so only the exact value "finish" ends the service.
                if (result.Equals("finish"))
                {
                    Log.Debug("RPCPortStub2", "Finish");
                    Exit();
                }
            }
        }

        protected override void OnDeviceOrientationChanged(DeviceOrientationEventArgs e)
        {
            base.OnDeviceOrientationChanged(e);
        }

        protected override void OnLocaleChanged(LocaleChangedEventArgs e)
        {
            base.OnLocaleChanged(e);
        }

        protected override void OnLowBattery(LowBatteryEventArgs e)
        {
            base.OnLowBattery(e);
        }

        protected override void OnLowMemory(LowMemoryEventArgs e)
        {
            base.OnLowMemory(e);
        }

        protected override void OnRegionFormatChanged(RegionFormatChangedEventArgs e)
        {
            base.OnRegionFormatChanged(e);
        }

        protected override void OnTerminate()
        {
            base.OnTerminate();

            // The null-conditional call skips disposal when _stub was never assigned.
            _stub?.Dispose();
        }

        static void Main(string[] args)
        {
            App app = new App();
            // Run starts the application's main loop, which drives the lifecycle callbacks above.
            app.Run(args);
        }
    }
}
