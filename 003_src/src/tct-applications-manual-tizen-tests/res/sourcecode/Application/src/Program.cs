/*
 * Runs a Tizen UI application as a manual test fixture that reports under the "TCT" log tag which
 * lifecycle callbacks and events fired. Run, Exit, each lifecycle override and each event handler
 * write a "[TestCase]... Pass" line. Main builds the app and calls Run, which attaches the five
 * event handlers before entering the base run loop. When an app control arrives, the app logs its
 * own application and directory properties, holds for twenty seconds so the log can be read, and
 * then calls Exit to end the run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tizen;
using Tizen.Applications;
using System.Threading;

namespace TaskExamination
{
    public class MyApplication : UIApplication
    {
        /// <summary>
        /// Nothing is set up here; event subscription waits until Run so that it happens just
        /// before the base loop starts.
        /// </summary>
        public MyApplication()
        {
        }

        protected override void OnCreate()
        {
            // The Pass line is written before base.OnCreate, so it appears in the log ahead of the
            // line from Created_Event_Test, which the base call raises.
            Log.Debug("TCT", "[TestCase][OnCreate][Application] Pass");
            base.OnCreate();
        }

        protected override void OnTerminate()
        {
            Log.Debug("TCT", "Application::OnTerminate()");

            Log.Debug("TCT", "[TestCase][OnTerminate][Application] Pass");
            base.OnTerminate();
        }

        protected override void OnAppControlReceived(AppControlReceivedEventArgs e)
        {
            Log.Debug("TCT", "Application::OnAppControlReceived()");

            // Only the property lines depend on this check; the Pass line below is written whether
            // or not an app control is attached.
            if(e.ReceivedAppControl != null)
            {
                Log.Debug("TCT", "[TestCase][Test_Properties] ReceivedAppControl properties is not null");
                Log.Debug("TCT", "[TestCase][Test_Properties] ReceivedAppControl Type: " + e.ReceivedAppControl.GetType());
            }

            Log.Debug("TCT", "[TestCase][OnAppControlReceived][Application] Pass");

            base.OnAppControlReceived(e);

            // The property dump runs after the base call, so the AppControlReceived handler has
            // already logged by the time the dump starts.
            ShowPropertiesInfo();

            // Wait for 20 seconds to read log
            Thread.Sleep(20000);

            // The twenty-second sleep blocks the thread running this callback, so nothing else is
            // processed on it until Exit is reached. Exit goes through the override below, which
            // logs its own Pass line before the base call.
            this.Exit();
        }

        protected override void OnLocaleChanged(LocaleChangedEventArgs e)
        {
            Log.Debug("TCT", "Application::OnLocaleChanged()");

            // Get current language
            if(e.Locale != null)
            {
                Log.Debug("TCT", "[Test_Properties] Locale properties is not null");
                Log.Debug("TCT", "[Test_Properties] Current value of Locale : " + e.Locale);
                Log.Debug("TCT", "[Test_Properties] Locale type: " + e.Locale.GetType());
            }

            Log.Debug("TCT", "[TestCase][OnLocaleChanged][Application] Pass");

            base.OnLocaleChanged(e);
        }

        protected override void OnLowMemory(LowMemoryEventArgs e)
        {
            Log.Debug("TCT", "Application::OnLowMemory()");

            Log.Debug("TCT", "[Test_Properties] LowMemoryStatus properties is not null");
            Log.Debug("TCT", "[Test_Properties] Current value of LowMemoryStatus : " + e.LowMemoryStatus);
            // LowMemoryStatus is an enum, so GetType logs the enum's type name, not a status
            // value.
            Log.Debug("TCT", "[Test_Properties] LowMemoryStatus type: " + e.LowMemoryStatus.GetType());

            Log.Debug("TCT", "[TestCase][OnLowMemory][Application] Pass");

            base.OnLowMemory(e);
        }

        public override void Run(string[] args)
        {
            // These subscriptions must happen before base.Run, which enters the main loop and does
            // not return until the app ends. A handler attached after that call would miss Created
            // and any event raised while the loop runs.
            Created += Created_Event_Test;
            AppControlReceived += AppControlReceived_Event_Test;
            LocaleChanged += LocaleChanged_Event_Test;
            LowMemory += LowMemory_Event_Test;
            Terminated += Terminated_Event_Test;

            Log.Debug("TCT", "[TestCase][Run][Application] Pass");

            base.Run(args);
        }

        /// <summary>
        /// This handler and the other four only log; none of them changes state or affects the
        /// lifecycle.
        /// </summary>
        private void Terminated_Event_Test(object sender, EventArgs e)
        {
            Log.Debug("TCT", "Application::Terminated_Event_Test");

            Log.Debug("TCT", "[TestCase][Terminated_Event_Test][Application] Pass");
        }

        private void LocaleChanged_Event_Test(object sender, LocaleChangedEventArgs e)
        {
            Log.Debug("TCT", "Application::LocaleChanged_Event_Test");
            Log.Debug("TCT", "Application::LocaleChanged_Event_Test: new located - " + e.Locale);

            Log.Debug("TCT", "[TestCase][LocaleChanged_Event_Test][Application] Pass");
        }

        private void LowMemory_Event_Test(object sender, LowMemoryEventArgs e)
        {
            Log.Debug("TCT", "Application::LowMemory_Event_Test");
            // The chain checks the four named statuses in turn. A value matching none of them logs
            // no status line, but the Pass line below is still written.
            if(e.LowMemoryStatus == LowMemoryStatus.None)
            {
                Log.Debug("TCT", "Application::LowMemory_Event_Test: LowMemoryStatus.None");
            }
            else if(e.LowMemoryStatus == LowMemoryStatus.Normal)
            {
                Log.Debug("TCT", "Application::LowMemory_Event_Test: LowMemoryStatus.Normal");
            }
            else if(e.LowMemoryStatus == LowMemoryStatus.SoftWarning)
            {
                Log.Debug("TCT", "Application::LowMemory_Event_Test: LowMemoryStatus.SoftWarning");
            }
            else if(e.LowMemoryStatus == LowMemoryStatus.HardWarning)
            {
                Log.Debug("TCT", "Application::LowMemory_Event_Test: LowMemoryStatus.HardWarning");
            }

            Log.Debug("TCT", "[TestCase][LowMemory_Event_Test][Application] Pass");
        }

        private void AppControlReceived_Event_Test(object sender, AppControlReceivedEventArgs e)
        {
            Log.Debug("TCT", "Application::AppControlReceived_Event_Test");

            Log.Debug("TCT", "[TestCase][AppControlReceived_Event_Test][Application] Pass");
        }

        private void Created_Event_Test(object sender, EventArgs e)
        {
            Log.Debug("TCT", "Application::Created_Event_Test");

            Log.Debug("TCT", "[TestCase][Created_Event_Test][Application] Pass");
        }

        /// <summary>
        /// Overriding Exit lets the explicit call from OnAppControlReceived be recorded as a test
        /// step before base.Exit ends the run.
        /// </summary>
        public override void Exit()
        {
            Log.Debug("TCT", "[TestCase][Exit][Application] Pass");
            base.Exit();
        }

        /// <summary>
        /// This only reads properties and writes log lines; it changes no state. Each group is
        /// skipped when its info object is null.
        /// </summary>
        private void ShowPropertiesInfo()
        {
            // Application info
            if(ApplicationInfo != null)
            {
                Log.Debug("TCT", "[Info] ApplicationInfo is not null");
                Log.Debug("TCT", "[Info] ApplicationInfo.ApplicationId = " + ApplicationInfo.ApplicationId);
                Log.Debug("TCT", "[Info] ApplicationInfo.ApplicationType = " + ApplicationInfo.ApplicationType);
                Log.Debug("TCT", "[Info] ApplicationInfo.ExecutablePath = " + ApplicationInfo.ExecutablePath);
                Log.Debug("TCT", "[Info] ApplicationInfo.ExternalSharedDataPath = " + ApplicationInfo.ExternalSharedDataPath);
                Log.Debug("TCT", "[Info] ApplicationInfo.IconPath = " + ApplicationInfo.IconPath);
                Log.Debug("TCT", "[Info] ApplicationInfo.IsNoDisplay = " + ApplicationInfo.IsNoDisplay);
                Log.Debug("TCT", "[Info] ApplicationInfo.IsOnBoot = " + ApplicationInfo.IsOnBoot);
                Log.Debug("TCT", "[Info] ApplicationInfo.IsPreload = " + ApplicationInfo.IsPreload);
                Log.Debug("TCT", "[Info] ApplicationInfo.IsRunning = " + ApplicationInfo.IsRunning);
                Log.Debug("TCT", "[Info] ApplicationInfo.Label = " + ApplicationInfo.Label);
                Log.Debug("TCT", "[Info] ApplicationInfo.Metadata Count = " + ApplicationInfo.Metadata.Count);
                // Each metadata entry gets its own line after the count. For an empty dictionary,
                // the log shows "Count = 0" and no entry lines.
                foreach(KeyValuePair<string, string> prop in ApplicationInfo.Metadata)
                {
                    Log.Debug("TCT", "[Info] ApplicationInfo.Metadata, Key: " + prop.Key + " Value: " + prop.Value);
                }
                Log.Debug("TCT", "[Info] ApplicationInfo.PackageId = " + ApplicationInfo.PackageId);
                Log.Debug("TCT", "[Info] ApplicationInfo.ProcessId = " + ApplicationInfo.ProcessId);
                Log.Debug("TCT", "[Info] ApplicationInfo.SharedDataPath = " + ApplicationInfo.SharedDataPath);
                Log.Debug("TCT", "[Info] ApplicationInfo.SharedResourcePath = " + ApplicationInfo.SharedResourcePath);
                Log.Debug("TCT", "[Info] ApplicationInfo.SharedTrustedPath = " + ApplicationInfo.SharedTrustedPath);
            }

            // Directory info
            if(DirectoryInfo != null)
            {
                Log.Debug("TCT", "[Info] DirectoryInfo is not null");
                Log.Debug("TCT", "[Info] DirectoryInfo.Cache = " + DirectoryInfo.Cache);
                Log.Debug("TCT", "[Info] DirectoryInfo.Data = " + DirectoryInfo.Data);
                Log.Debug("TCT", "[Info] DirectoryInfo.ExpansionPackageResource = " + DirectoryInfo.ExpansionPackageResource);
                Log.Debug("TCT", "[Info] DirectoryInfo.ExternalCache = " + DirectoryInfo.ExternalCache);
                Log.Debug("TCT", "[Info] DirectoryInfo.ExternalData = " + DirectoryInfo.ExternalData);
                Log.Debug("TCT", "[Info] DirectoryInfo.ExternalSharedData = " + DirectoryInfo.ExternalSharedData);
                Log.Debug("TCT", "[Info] DirectoryInfo.Resource = " + DirectoryInfo.Resource);
                Log.Debug("TCT", "[Info] DirectoryInfo.SharedData = " + DirectoryInfo.SharedData);
                Log.Debug("TCT", "[Info] DirectoryInfo.SharedResource = " + DirectoryInfo.SharedResource);
                Log.Debug("TCT", "[Info] DirectoryInfo.SharedTrusted = " + DirectoryInfo.SharedTrusted);
            }

            // Application
            Log.Debug("TCT", "[Info] Current == this : " + (Application.Current == this));
            // The line before this one logs whether the static Application.Current refers to this
            // instance. This line reads the id through Current, so when that comparison is true it
            // logs the same ApplicationId as the ApplicationInfo block above.
            Log.Debug("TCT", "[Info] Current.ApplicationInfo.ApplicationId = " + Application.Current.ApplicationInfo.ApplicationId);
        }
    }

    class Program
    {
        static void Main(string[] args)
        {
            MyApplication app = new MyApplication();
            // Run blocks inside the application loop, so Main returns only after the app exits.
            app.Run(args);
        }
    }
}
