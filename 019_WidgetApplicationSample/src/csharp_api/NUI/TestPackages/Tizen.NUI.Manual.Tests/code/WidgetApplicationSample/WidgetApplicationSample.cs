/*
 * Runs a NUI widget application that exercises widget and application lifecycle callbacks for
 * manual testing. MyWidget fills its window with yellow and places a centered text label, and
 * Program hosts that widget type. Each override writes a "[TestCase][...] Pass" line under the
 * "TCT" log tag before calling the base method, so the log shows which callbacks fired. OnCreate
 * must run before OnPause or OnResume, because those use the animation and content bundle it
 * stores. Program's Exit override only logs, so each call to it writes a line rather than ending
 * the application.
 */
using System;
using Tizen.Applications;
using Tizen.NUI;
using Tizen.NUI.BaseComponents;

using Rectangle = Tizen.NUI.Rectangle;

namespace WidgetApplicationSample
{
    class MyWidget : Widget
    {
        /// <summary>
        /// Default label font size, replaced by 20 in OnCreate when the window is wider than 1000.
        /// </summary>
        private float _pointSize = 5.0f;

        private TextLabel _textLabel;

        private Animation _animation;
        /// <summary>
        /// Bundle decoded in OnCreate and kept so OnResume can re-encode it and pass it to
        /// OnUpdate.
        /// </summary>
        private Bundle _content;

        protected override void OnCreate(string contentInfo, Window window)
        {
            Tizen.Log.Fatal("NUIWidget", "Widget Instance is OnCreate! " + contentInfo);
            // The content string is decoded into a bundle so its "ImageIdx" item can be read and
            // logged.
            _content = Bundle.Decode(contentInfo);
            string imageIdx = Convert.ToString(_content.GetItem("ImageIdx"));
            Tizen.Log.Fatal("NUIWidget", "Widget Instance content info is " + imageIdx);
            SetContentInfo(contentInfo);
            // Picks the font size from the window width: a width of 1080 gives 20-point text,
            // while 720 keeps the default 5.
            if (window.Size.Width > 1000)
            {
                _pointSize = 20.0f;
            }
            window.BackgroundColor = Color.Yellow;

            _textLabel = new TextLabel("Hello Widget");
            _textLabel.TextColor = Color.Black;
            _textLabel.Size2D = new Size2D(270, 60);
            // Center parent origin plus center pivot, with PositionUsesPivotPoint, puts the
            // label's middle on the window's middle.
            _textLabel.ParentOrigin = ParentOrigin.Center;
            _textLabel.PivotPoint = PivotPoint.Center;
            _textLabel.PositionUsesPivotPoint = true;
            _textLabel.PointSize = _pointSize;
            window.Add(_textLabel);
            Tizen.Log.Fatal("NUIWidget", "text width: " + _textLabel.NaturalSize2D.Width + ", height: " + _textLabel.NaturalSize2D.Height);
            // The 2000 ms animation turns the label to 180 degrees about Y between 0 and 500 ms,
            // then back to 0 degrees between 500 and 1000 ms. It holds still for the last 1000 ms
            // before the loop repeats. The animation is created here but only started by OnResume.
            _animation = new Animation(2000);
            _animation.AnimateTo(_textLabel, "Orientation",
                                             new Rotation(new Radian(new Degree(180.0f)), PositionAxis.Y),
                                             0, 500);
            _animation.AnimateTo(_textLabel, "Orientation",
                                             new Rotation(new Radian(new Degree(0.0f)), PositionAxis.Y),
                                             500, 1000);
            _animation.Looping = true;
            // Discard means the animated orientation is not kept when the animation stops.
            _animation.EndAction = Animation.EndActions.Discard;
            
            Tizen.Log.Error("TCT", "[TestCase][OnCreate][Widget] Pass");
            base.OnCreate(contentInfo, window);
        }

        /// <summary>
        /// Returns true only when the model name key can be read and equals "Emulator" exactly; a
        /// failed lookup returns false.
        /// </summary>
        private bool IsEmulator()
        {
            if (Tizen.System.Information.TryGetValue<string>("tizen.org/system/model_name", out string modelName) && modelName.Equals("Emulator"))
            {
                 return true;
            }
            return false;
        }

        protected override void OnPause()
        {
            Tizen.Log.Fatal("NUIWidget", "Widget Instance OnPause!");
            // Stops the looping flip while the widget is paused; OnResume starts it again.
            _animation.Stop();
	    Tizen.Log.Error("TCT", "[TestCase][OnPause][Widget] Pass");
            base.OnPause();
        }

        protected override void OnResume()
        {
	    // Each resume replays the content stored at creation through OnUpdate with force set to 1,
	    // so the ImageIdx and OnUpdate pass lines are logged again before the animation plays.
	    OnUpdate(_content.Encode(), 1);
            _animation.Play();
            Tizen.Log.Fatal("NUIWidget", "Widget Instance OnResume!");
            Tizen.Log.Error("TCT", "[TestCase][OnResume][Widget] Pass");
            base.OnResume();
        }

        protected override void OnResize(Window window)
        {
            Tizen.Log.Fatal("NUIWidget", "Widget Instance OnResize!");
	    Tizen.Log.Error("TCT", "[TestCase][OnResize][Widget] Pass");
            base.OnResize(window);
        }

        protected override void OnTerminate(string contentInfo, TerminationType type)
        {
	    Tizen.Log.Fatal("NUIWidget", "Widget Instance OnTerminate!");
	    Tizen.Log.Error("TCT", "[TestCase][OnTerminate][Widget] Pass");
            base.OnTerminate(contentInfo, type);
        }

        protected override void OnUpdate(string contentInfo, int force)
        {
            Tizen.Log.Fatal("NUIWidget", "Widget Instance OnUpdate! " + contentInfo);
            // The bundle is decoded into a local, so _content keeps the OnCreate content and later
            // resumes still send that.
            Bundle b = Bundle.Decode(contentInfo);
            string imageIdx = Convert.ToString(b.GetItem("ImageIdx"));
            Tizen.Log.Fatal("NUIWidget", "Widget Instance content info is " + imageIdx);
	    Tizen.Log.Error("TCT", "[TestCase][OnUpdate][Widget] Pass");
            base.OnUpdate(contentInfo, force);
        }
    }

    class Program : NUIWidgetApplication
    {
        /// <summary>
        /// The type given here is the widget class the base application creates; Main passes
        /// typeof(MyWidget).
        /// </summary>
        public Program(Type type) : base(type) { }

        protected override void OnCreate()
        {
            base.OnCreate();
            Tizen.Log.Error("TCT", "[TestCase][OnCreate][NUIWidgetApplication] Pass");
        }

        protected override void OnLocaleChanged(LocaleChangedEventArgs e)
        {
            Tizen.Log.Error("TCT", "NUIWidgetApplication::OnLocaleChanged()");
            if( e.Locale != null )
            {
                Tizen.Log.Error("TCT", "[Test_Properties] Locale properties is not null");
                Tizen.Log.Error("TCT", "[Test_Properties] Current value of Locale : " + e.Locale);
                Tizen.Log.Error("TCT", "[Test_Properties] Locale type: " + e.Locale?.GetType());
            }
            Tizen.Log.Error("TCT", "[TestCase][OnLocaleChanged][NUIWidgetApplication] Pass");
            base.OnLocaleChanged(e);
        }

        protected override void OnLowBattery(LowBatteryEventArgs e)
        {
            Tizen.Log.Error("TCT", "NUIWidgetApplication::OnLowBattery()");
            // The status details are logged only for a status other than None; the pass line is
            // logged either way.
            if( e.LowBatteryStatus != Tizen.Applications.LowBatteryStatus.None )
            {
                Tizen.Log.Error("TCT", "[Test_Properties] LowBatteryStatus properties is not null");
                Tizen.Log.Error("TCT", "[Test_Properties] Current value of LowBatteryStatus : " + e.LowBatteryStatus);
                Tizen.Log.Error("TCT", "[Test_Properties] LowBatteryStatus type: " + e.LowBatteryStatus.GetType());
            }
            Tizen.Log.Error("TCT", "[TestCase][OnLowBattery][NUIWidgetApplication] Pass");
            base.OnLowBattery(e);
        }

        protected override void OnLowMemory(LowMemoryEventArgs e)
        {
            Tizen.Log.Error("TCT", "NUIWidgetApplication::OnLowMemory()");
            if( e.LowMemoryStatus != Tizen.Applications.LowMemoryStatus.None )
            {
                Tizen.Log.Error("TCT", "[Test_Properties] LowMemoryStatus properties is not null");
                Tizen.Log.Error("TCT", "[Test_Properties] Current value of LowMemoryStatus : " + e.LowMemoryStatus);
                Tizen.Log.Error("TCT", "[Test_Properties] LowMemoryStatus type: " + e.LowMemoryStatus.GetType());
            }
            Tizen.Log.Error("TCT", "[TestCase][OnLowMemory][NUIWidgetApplication] Pass");
            base.OnLowMemory(e);
        }

        protected override void OnPreCreate()
        {
            Tizen.Log.Error("TCT", "[TestCase][OnPreCreate][NUIWidgetApplication] Pass");
            base.OnPreCreate();
        }

        protected override void OnRegionFormatChanged(RegionFormatChangedEventArgs e)
        {
            Tizen.Log.Error("TCT", "NUIWidgetApplication::OnRegionFormatChanged()");
            // This checks the event args, not e.Region, before reading Region.
            if( e != null )
            {
                Tizen.Log.Error("TCT", "[Test_Properties] Region properties is not null");
                Tizen.Log.Error("TCT", "[Test_Properties] Current value of Region : " + e.Region);
                Tizen.Log.Error("TCT", "[Test_Properties] Region type: " + e.Region.GetType());
            }
            Tizen.Log.Error("TCT", "[TestCase][OnRegionFormatChanged][NUIWidgetApplication] Pass");
            base.OnRegionFormatChanged(e);
        }

        protected override void OnTerminate()
        {
            Tizen.Log.Error("TCT", "NUIWidgetApplication::OnTerminate()");
            Tizen.Log.Error("TCT", "[TestCase][OnTerminate][NUIWidgetApplication] Pass");
            base.OnTerminate();
            // Exit is called after base termination; the override below only writes its pass line.
            Exit();
        }

        public override void Run(string[] args)
        {
            Tizen.Log.Error("TCT", "[TestCase][Run][NUIWidgetApplication] Pass");
            base.Run(args);
        }

        /// <summary>
        /// Logs the Exit pass line without calling base.Exit.
        /// </summary>
        public override void Exit()
        {
            Tizen.Log.Error("TCT", "[TestCase][Exit][NUIWidgetApplication] Pass");
        }

        /// <summary>
        /// Event handler for capture the back button or escape key
        /// </summary>
        /// <remarks>
        /// The Tizen.NUI.Window.KeyEventArgs provides the controller key, keyboard key, or the mouse left/right button event.
        /// </remarks>
        public void OnKeyEvent(object sender, Window.KeyEventArgs e)
        {
            // Only Interesting for key press
            if (e.Key.State == Key.StateType.Down && (e.Key.KeyPressedName == "XF86Back" || e.Key.KeyPressedName == "Escape"))
            {
                // Only a key-down of XF86Back or Escape reaches this call, and key releases are
                // ignored.
                Exit();
            }
         }

        static void Main(string[] args)
        {
            // Builds the application around MyWidget and starts it; the Exit call after Run writes
            // the Exit pass line once Run returns.
            Program program = new Program(typeof(MyWidget));
            program.Run(args);
            program.Exit();
        }
    }
}
