/*
 * A Tizen watch application that logs each lifecycle callback and shows the current time in a
 * single label. Main initializes Elementary and its theme overlay, then constructs MyApp. Run
 * subscribes logging handlers to the application's events before handing control to the base run
 * loop. OnCreate builds the window content, a box holding the label inside a conformant. The tick
 * overrides later rewrite that label's text, so OnCreate must have run before any tick. Releasing
 * the back key ends the app.
 */
using Tizen.Applications;
using ElmSharp;
using Log = Tizen.Log;

namespace watchapptest.Tizen
{
    public class MyApp : global::Tizen.Applications.WatchApplication
    {
        /// <summary>
        /// These static fields are shared by all callbacks. _time is assigned in OnCreate and
        /// written by both tick overrides.
        /// </summary>
        private static Label _time;
        private static Window _win;
        private static Box _mainLayout;
        private static Conformant conformant;

        protected override void OnCreate()
        {
            base.OnCreate();

            Log.Warn("WATCH", "[TestCase][TCT] OnCreate");

            _win = Window;
            // KeyGrab registers the back key with the window so the KeyUp handler below receives
            // it; releasing the key calls Exit.
            _win.KeyGrab("XF86Back", false);
            _win.KeyUp += (s, e) =>
            {
                if (e.KeyName == "XF86Back")
                {
                    Exit();
                }
            };

            _mainLayout = new Box(_win);
            _time = new Label(_win)
            {
                Text = "Test Time",
                WeightX = 1,
                WeightY = 1
            };

            _mainLayout.PackEnd(_time);
            _mainLayout.Show();
            _time.Show();

            // The box becomes the conformant's content, so the label is shown through the
            // conformant rather than set directly on the window.
            conformant = new Conformant(_win);
            conformant.Show();
            conformant.SetContent(_mainLayout);
        }

        protected override void OnAppControlReceived(AppControlReceivedEventArgs e)
        {
            Log.Warn("WATCH", "[TestCase][TCT] OnAppControlReceived");
            base.OnAppControlReceived(e);
        }

        protected override void OnTerminate()
        {
            Log.Warn("WATCH", "[TestCase][TCT] OnTerminate");
            base.OnTerminate();
        }

        protected override void OnPause()
        {
            Log.Warn("WATCH", "[TestCase][TCT] OnPause");
            base.OnPause();
        }

        protected override void OnResume()
        {
            Log.Warn("WATCH", "[TestCase][TCT] OnResume");
            base.OnResume();

            // Requests that no ambient ticks be sent, then reads the setting back and logs what
            // the platform reports.
            SetAmbientTickType(AmbientTickType.NoTick);

            var type = GetAmbientTickType();
            Log.Warn("WATCH", " Ambient Tick Type : " + type.ToString());
        }

        protected override void OnTick(TimeEventArgs time)
        {
            Log.Warn("WATCH", "[TestCase][TCT] OnTick");
            base.OnTick(time);

            int hour = time.Time.Hour24;
            int min = time.Time.Minute;
            int sec = time.Time.Second;
            // Logs only once every ten seconds, at seconds ending in 5 (5, 15, …, 55), instead of
            // on every tick.
            if (sec % 10 == 5)
            {
                Log.Warn("WATCH", "[TestCase][TCT] TimeEventArgs hour : " + hour + " : " + min + " : " + sec);
            }

            // Builds "HH : MM : SS" by adding a leading zero to each part below 10; for example,
            // 9:05:30 becomes "09 : 05 : 30".
            string str;
            if (hour < 10)
                str = "0" + hour.ToString() + " : ";
            else
                str = hour.ToString() + " : ";

            if (min < 10)
                str = str + "0" + min.ToString() + " : ";
            else
                str = str + min.ToString() + " : ";

            if (sec < 10)
                str = str + "0" + sec.ToString();
            else
                str = str + sec.ToString();

            _time.Text = str;
        }

        protected override void OnAmbientTick(TimeEventArgs time)
        {
            Log.Warn("WATCH", "[TestCase][TCT] OnAmbientTick");
            base.OnAmbientTick(time);

            // In ambient mode the label shows the raw UTC timestamp from a fresh GetCurrentTime
            // call, not the formatted time and not the event argument.
            var curTime = GetCurrentTime();
            Log.Warn("WATCH", " Tick Time : " + curTime.UtcTimestamp.ToString());
            _time.Text = curTime.UtcTimestamp.ToString();
        }

        protected override void OnAmbientChanged(AmbientEventArgs mode)
        {
            base.OnAmbientChanged(mode);
            Log.Warn("WATCH", "[TestCase][TCT] OnAmbientChanged");
            Log.Warn("WATCH", "[TestCase][TCT] AmbientEventArgs mode : " + mode.Enabled.ToString());
        }

        public override void Run(string[] args)
        {
            Log.Warn("WATCH", "[TestCase][TCT] Run");
            // The handlers are attached before base.Run starts the loop, so they see events from
            // the start. Each handler only logs its own name.
            this.Resumed += ResumedEvent;
            this.Paused += PausedEvent;
            this.TimeTick += TimeTickEvent;
            this.AmbientTick += AmbientTickEvent;
            this.AmbientChanged += AmbientChangedEvent;
            base.Run(args);
        }

        private void AmbientChangedEvent(object sender, AmbientEventArgs e)
        {
            Log.Warn("WATCH", "[TestCase][TCT] AmbientChangedEvent");
        }

        private void AmbientTickEvent(object sender, TimeEventArgs e)
        {
            Log.Warn("WATCH", "[TestCase][TCT] AmbientTickEvent");
        }

        private void TimeTickEvent(object sender, TimeEventArgs e)
        {
            Log.Warn("WATCH", "[TestCase][TCT] TimeTickEvent");
        }

        private void PausedEvent(object sender, System.EventArgs e)
        {
            Log.Warn("WATCH", "[TestCase][TCT] PausedEvent");
        }

        private void ResumedEvent(object sender, System.EventArgs e)
        {
            Log.Warn("WATCH", "[TestCase][TCT] ResumedEvent");
        }
    }

    class Program
    {
        static void Main(string[] args)
        {
            Log.Warn("WATCH", "[TestCase][TCT] Main ");
            // Elementary is initialized before MyApp is created, since OnCreate builds ElmSharp
            // widgets.
            Elementary.Initialize();
            Elementary.ThemeOverlay();
            MyApp app = new MyApp();
            app.Run(args);
        }
    }
}
