/*
 * A Tizen service application that opens an RPC port connection to the stub application's "Test"
 * port each time it is launched. The only exception is a launch carrying a "Test" extra, which
 * never connects; the value "finish" makes the service exit. Each new connection first disposes
 * the previous proxy, and termination disposes whatever proxy is left.
 */
using System;
using Tizen.Applications;
using Tizen.Applications.RPCPort;

namespace RpcPortProxy
{
    class App : ServiceApplication
    {
        /// <summary>
        /// Holds at most one proxy at a time; it is replaced on each connecting launch and cleared
        /// in OnTerminate.
        /// </summary>
        Proxy _proxy = null;

        protected override void OnCreate()
        {
            base.OnCreate();
        }

        protected override void OnAppControlReceived(AppControlReceivedEventArgs e)
        {
            base.OnAppControlReceived(e);
            String test;
            // Any launch with a "Test" extra returns here; values other than "finish" are ignored
            // without connecting.
            if (e.ReceivedAppControl.ExtraData.TryGet("Test", out test))
            {
                if (test.Equals("finish"))
                {
                    Tizen.Log.Debug("RPCPortProxy", "Finish");
                    Exit();
                }
                return;
            }
            Tizen.Log.Debug("RPCPortProxy", "Connecting");
            // Disposing before creating the new proxy means repeated launches never leave an older
            // connection open alongside the new one.
            _proxy?.Dispose();
            try
            {
                _proxy = new Proxy();
            }
            catch (PermissionDeniedException)
            {
                Tizen.Log.Debug("RPCPortProxy", "PermissionDeniedException happened");
                // Only a permission failure sends a reply to the launcher, reporting Succeeded
                // with an empty AppControl.
                e.ReceivedAppControl.ReplyToLaunchRequest(new AppControl(), AppControlReplyResult.Succeeded);
            }
            catch (Exception ex)
            {
                // Any other failure is only logged, so the launcher gets no reply.
                Tizen.Log.Debug("RPCPortProxy", "Uncatched exception " + ex.ToString());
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
            _proxy?.Dispose();
            _proxy = null;
            base.OnTerminate();
        }

        class Proxy : ProxyBase
        {
            public Proxy()
            {
                // Connection outcomes arrive later through the event overrides below, which only
                // log them.
                Connect("org.tizen.example.RpcPortStub", "Test");
            }

            protected override void OnConnectedEvent(string endPoint, string portName, Port port)
            {
                Tizen.Log.Debug("RPCPortProxy", "OnConnectedEvent: endPoint:" + endPoint + " port:" + portName);
            }

            protected override void OnDisconnectedEvent(string endPoint, string portName)
            {
                Tizen.Log.Debug("RPCPortProxy", "OnDisconnectedEvent: endPoint:" + endPoint + " port:" + portName);
            }

            protected override void OnReceivedEvent(string endPoint, string portName)
            {
                Tizen.Log.Debug("RPCPortProxy", "OnReceivedEvent: endPoint:" + endPoint + " port:" + portName);
            }

            protected override void OnRejectedEvent(string endPoint, string portName)
            {
                Tizen.Log.Debug("RPCPortProxy", "OnRejectedEvent: endPoint:" + endPoint + " port:" + portName);
            }
        }

        static void Main(string[] args)
        {
            var app = new App();
            // Run starts the application loop that delivers the lifecycle callbacks above.
            app.Run(args);
        }
    }
}
