/*
 * Each callback logs at the Error level under the tag TCT before calling the base, so every
 * callback the framework reaches leaves one line in the log. The window's key handler is attached
 * only once OnCreate runs, so a key pressed before creation does nothing.
 */
using Tizen.Applications;
using Tizen.NUI;

namespace NUIApplicationsManualTests
{
    // The manual test app: each life-cycle override logs its TCT Pass line and calls base; the back key exits.
    public class NUIApplicationsManualTests : NUIApplication
    {
        /// <summary>
        /// For "OnResume" this logs "[TestCase][OnResume][NUIApplication] Pass".
        /// </summary>
        private static void Pass(string method) => Tizen.Log.Error("TCT", "[TestCase][" + method + "][NUIApplication] Pass");

        protected override void OnPreCreate()
        {
            Pass("OnPreCreate");
            base.OnPreCreate();
        }

        protected override void OnCreate()
        {
            Pass("OnCreate");
            base.OnCreate();
            // Attached after base.OnCreate, on the default window that Window.Instance returns.
            Window.Instance.KeyEvent += OnKeyEvent;
        }

        protected override void OnAppControlReceived(AppControlReceivedEventArgs e)
        {
            Pass("OnAppControlReceived");
            base.OnAppControlReceived(e);
        }

        protected override void OnResume()
        {
            Pass("OnResume");
            base.OnResume();
        }

        protected override void OnPause()
        {
            Pass("OnPause");
            base.OnPause();
        }

        protected override void OnLocaleChanged(LocaleChangedEventArgs e)
        {
            Pass("OnLocaleChanged");
            base.OnLocaleChanged(e);
        }

        protected override void OnLowMemory(LowMemoryEventArgs e)
        {
            Pass("OnLowMemory");
            base.OnLowMemory(e);
        }

        protected override void OnTerminate()
        {
            Pass("OnTerminate");
            base.OnTerminate();
        }

        private void OnKeyEvent(object sender, Window.KeyEventArgs e)
        {
            // Because only the Down state counts, one press calls Exit once rather than on both
            // its down and its up event.
            if (e.Key.State == Key.StateType.Down && (e.Key.KeyPressedName == "XF86Back" || e.Key.KeyPressedName == "Escape"))
            {
                Exit();
            }
        }
    }
}
