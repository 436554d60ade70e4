/*
 * Runs as the Tizen application entry point: Main builds a Program and calls Run, which drives the
 * lifecycle overrides below. OnPreCreate subscribes two static handlers to the platform's
 * ApplicationManager enabled and disabled notifications, and OnTerminate removes them, so that
 * logging happens only between those two lifecycle steps. Each notification is written twice, once
 * under each log tag, and OnButtonPressed ends the app.
 */
using Tizen.Applications;
using Log = Tizen.Log;

namespace EventListener.Tizen
{
    class Program : App, App.IAppEvent
    {
        /// <summary>
        /// The two tags carry the same notification messages, while the lifecycle overrides log
        /// only under this first tag.
        /// </summary>
        private const string LogTag = "[EventListener]";
        private const string LogTag2 = "EventListener";

        /// <summary>
        /// Logs under both tags before asking the current application to exit.
        /// </summary>
        public void OnButtonPressed()
        {
            Log.Info(LogTag, "Call Exit()");
            Log.Info(LogTag2, "Call Exit()");
            Application.Current.Exit();
        }

        /// <summary>
        /// The handlers are static, so the method group removed with -= in OnTerminate matches the
        /// one added in OnPreCreate.
        /// </summary>
        private static void EventEnabled(object sender, ApplicationEnabledEventArgs args)
        {
            Log.Info(LogTag, "====================================================");
            Log.Info(LogTag, "[EventEnabled] ApplicationEnabled");
            Log.Info(LogTag, $"[EventEnabled] ApplicationId: " + args.ApplicationId);
            Log.Info(LogTag, $"[EventEnabled] EventState: " + args.EventState.ToString());
            Log.Info(LogTag, "====================================================");

            Log.Info(LogTag2, "====================================================");
            Log.Info(LogTag2, "[EventEnabled] ApplicationEnabled");
            Log.Info(LogTag2, $"[EventEnabled] ApplicationId: " + args.ApplicationId);
            Log.Info(LogTag2, $"[EventEnabled] EventState: " + args.EventState.ToString());
            Log.Info(LogTag2, "====================================================");
        }

        private static void EventDisabled(object sender, ApplicationDisabledEventArgs args)
        {
            Log.Info(LogTag, "====================================================");
            Log.Info(LogTag, "[EventDisabled] ApplicationDisabled");
            Log.Info(LogTag, $"[EventDisabled] ApplicationId: " + args.ApplicationId);
            Log.Info(LogTag, $"[EventDisabled] EventState: " + args.EventState.ToString());
            Log.Info(LogTag, "====================================================");

            Log.Info(LogTag2, "====================================================");
            Log.Info(LogTag2, "[EventDisabled] ApplicationDisabled");
            Log.Info(LogTag2, $"[EventDisabled] ApplicationId: " + args.ApplicationId);
            Log.Info(LogTag2, $"[EventDisabled] EventState: " + args.EventState.ToString());
            Log.Info(LogTag2, "====================================================");
        }

        protected override void OnPreCreate()
        {
            base.OnPreCreate();
            Log.Info(LogTag, "OnPreCreate()");

            // Subscribing here, ahead of OnCreate, lets notifications that arrive during startup
            // be logged too.
            ApplicationManager.ApplicationEnabled += EventEnabled;
            ApplicationManager.ApplicationDisabled += EventDisabled;

            // Hands this instance, which implements App.IAppEvent, to the inherited AppEvent
            // member.
            AppEvent = this;
        }

        protected override void OnCreate()
        {
            base.OnCreate();
            Log.Info(LogTag, "OnCreate()");
        }

        protected override void OnAppControlReceived(AppControlReceivedEventArgs e)
        {
            base.OnAppControlReceived(e);
            Log.Info(LogTag, "OnAppControlReceived()");
        }

        protected override void OnResume()
        {
            base.OnResume();
            Log.Info(LogTag, "OnResume()");
        }

        protected override void OnPause()
        {
            base.OnPause();
            Log.Info(LogTag, "OnPause()");
        }

        protected override void OnTerminate()
        {
            base.OnTerminate();
            Log.Info(LogTag, "OnTerminate()");

            // The ApplicationManager events are static, so without these removals the handlers
            // would stay attached after termination.
            ApplicationManager.ApplicationEnabled -= EventEnabled;
            ApplicationManager.ApplicationDisabled -= EventDisabled;
        }

        static void Main(string[] args)
        {
            // Run keeps the application loop going while the lifecycle callbacks above fire in
            // turn.
            Program p = new Program();
            p.Run(args);
        }
    }
}
