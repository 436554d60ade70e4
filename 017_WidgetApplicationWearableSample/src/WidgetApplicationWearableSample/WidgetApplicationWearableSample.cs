/*
 * A Tizen NUI widget sample in which Program hosts the MyWidget type and the widget framework
 * calls MyWidget's lifecycle handlers. OnCreate decodes the bundle-encoded content string and
 * keeps it in _content. It also builds a text label and a looping flip animation for it. OnPause
 * stops that animation, and OnResume replays the saved content through OnUpdate before playing the
 * animation again. Each lifecycle override logs a "[TestCase]...Pass" line under the "TCT" tag and
 * calls its base method, and Program's overrides also log event argument values when they are set.
 */
using System;
using Tizen;
using Tizen.NUI;
using Tizen.NUI.BaseComponents;
using Tizen.Applications;

namespace WidgetApplicationSample
{
    /// <summary>
    /// The framework builds this widget from the Type that Main hands to Program. Fields are filled
    /// in OnCreate and read by later handlers, so OnPause and OnResume rely on OnCreate having run
    /// first.
    /// </summary>
    class MyWidget : Widget
    {
        /// <summary>
        /// Font size handed to the label once, in OnCreate; nothing changes it later.
        /// </summary>
        private float _pointSize = 5.0f;
        private TextLabel _textLabel;
        private Animation _animation;
        /// <summary>
        /// Set only in OnCreate. OnUpdate decodes into a local variable and leaves this field
        /// alone, so every resume replays the content the widget was created with.
        /// </summary>
        private Bundle _content;

        /// <summary>
        /// OnCreate event handler
        /// </summary>
        /// <param name="contentInfo">
        /// The content in the specified JSON bundle
        /// </param>
        /// <param name="window">
        /// The window for showing the contents of the widget
        /// </param>
        /// <since_tizen> 5 </since_tizen>
        /// <privlevel>public</privlevel>
        protected override void OnCreate(string contentInfo, Window window)
        {
            Log.Fatal("NUIWidget", "Widget Instance is OnCreate! " + contentInfo);

            // The "ImageIdx" item is read only to be logged. The raw string is then stored back
            // with the framework through SetContentInfo.
            _content = Bundle.Decode(contentInfo);
            string content = Convert.ToString(_content.GetItem("ImageIdx"));
            Log.Fatal("NUIWidget", "Widget Instance content info is " + content);
            SetContentInfo(contentInfo);

            window.BackgroundColor = Color.White;
            // Pivot point and parent origin are both top-left and PositionUsesPivotPoint is true.
            // So position (0,0,0) puts the label's top-left corner at the window's top-left, and
            // the text is centred inside the fixed 360 by 130 box.
            _textLabel = new TextLabel("Hello Widget")
            {
                TextColor = Color.Black,
                Size = new Size(360.0f, 130.0f, 0.0f),
                ParentOrigin = ParentOrigin.TopLeft,
                PivotPoint = PivotPoint.TopLeft,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                PositionUsesPivotPoint = true,
                PointSize = _pointSize,
                Position = new Position(0,0,0),
            };
            window.Add(_textLabel);

            // NaturalSize2D gives the size the text needs at the current point size, which is
            // independent of the fixed 360 by 130 Size set above.
            Log.Fatal("NUIWidget", "text width: " + _textLabel.NaturalSize2D.Width.ToString() + ", height: " + _textLabel.NaturalSize2D.Height.ToString());

            // Total duration is 2000 ms. The label turns to 180 degrees about the Y axis from 0 to
            // 500 ms and back to 0 degrees from 500 to 1000 ms. It then holds still for the last
            // 1000 ms before the loop restarts. The animation is not played here; OnResume starts
            // it.
            _animation = new Animation(2000);
            _animation.AnimateTo(_textLabel, "Orientation", new Rotation(new Radian(new Degree(180.0f)), Vector3.YAxis), 0, 500);
            _animation.AnimateTo(_textLabel, "Orientation", new Rotation(new Radian(new Degree(0.0f)), Vector3.YAxis), 500, 1000);
            _animation.Looping = true;
            // Discard drops the animated orientation when the animation stops, so a stop in
            // OnPause does not leave the label held at its last animated orientation.
            _animation.EndAction = Animation.EndActions.Discard;

            Log.Error("TCT", "[TestCase][OnCreate][Widget] Pass");
            // The base handler runs after the label and animation exist, so they are ready before
            // any later callback.
            base.OnCreate(contentInfo, window);
        }

        private bool IsEmulator()
        {
            string model;
            // Returns true only when the model name can be read and equals "Emulator" exactly,
            // with matching case. A failed lookup returns false.
            if (Tizen.System.Information.TryGetValue<string>("tizen.org/system/model_name", out model) && model.Equals("Emulator"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// OnPause event handler
        /// </summary>
        /// <since_tizen> 5 </since_tizen>
        /// <privlevel>public</privlevel>
        protected override void OnPause()
        {
            Log.Fatal("NUIWidget", "Widget Instance OnPause!");
            _animation.Stop();
            Log.Error("TCT", "[TestCase][OnPause][Widget] Pass");
            base.OnPause();
        }

        /// <summary>
        /// OnResume event handler
        /// </summary>
        /// <since_tizen> 5 </since_tizen>
        /// <privlevel>public</privlevel>
        protected override void OnResume()
        {
            // Calls OnUpdate directly with the re-encoded _content and force set to 1. That logs
            // the OnUpdate pass line and calls base.OnUpdate on each resume, before the animation
            // is played.
            OnUpdate(_content.Encode(), 1);
            _animation.Play();
            Log.Fatal("NUIWidget", "Widget Instance OnResume!");
            Log.Error("TCT", "[TestCase][OnResume][Widget] Pass");
            base.OnResume();
        }

        /// <summary>
        /// OnResize event handler
        /// </summary>
        /// <param name="window">
        /// The window for showing the contents of the widget
        /// </param>
        /// <since_tizen> 5 </since_tizen>
        /// <privlevel>public</privlevel>
        protected override void OnResize(Window window)
        {
            Log.Fatal("NUIWidget", "Widget Instance OnResize!");
            Log.Error("TCT", "[TestCase][OnResize][Widget] Pass");
            base.OnResize(window);
        }

        /// <summary>
        /// OnTerminate event handler
        /// </summary>
        /// <param name="contentInfo">
        /// The content in the specified JSON bundle
        /// </param>
        /// <param name="type">
        /// The termination reason
        /// </param>
        /// <since_tizen> 5 </since_tizen>
        /// <privlevel>public</privlevel>
        protected override void OnTerminate(string contentInfo, Widget.TerminationType type)
        {
            Log.Fatal("NUIWidget", "Widget Instance OnTerminate!");
            Log.Error("TCT", "[TestCase][OnTerminate][Widget] Pass");
            base.OnTerminate(contentInfo, type);
        }

        /// <summary>
        /// OnUpdate event handler
        /// </summary>
        /// <param name="contentInfo">
        /// The content in the specified JSON bundle
        /// </param>
        /// <param name="force">
        /// The request type of the update
        /// </param>
        /// <since_tizen> 5 </since_tizen>
        /// <privlevel>public</privlevel>
        protected override void OnUpdate(string contentInfo, int force)
        {
            Log.Fatal("NUIWidget", "Widget Instance OnUpdate! " + contentInfo);

            // A fresh local bundle used only for logging; it does not replace _content.
            Bundle content = Bundle.Decode(contentInfo);
            string value = Convert.ToString(content.GetItem("ImageIdx"));
            Log.Fatal("NUIWidget", "Widget Instance content info is " + value);

            Log.Error("TCT", "[TestCase][OnUpdate][Widget] Pass");
            base.OnUpdate(contentInfo, force);
        }
    }

    class Program : NUIWidgetApplication
    {
        /// <summary>
        /// The widget Type is passed to the base class, which uses it to create widget instances.
        /// </summary>
        public Program(Type type) : base(type)
        {
        }

        protected override void OnCreate()
        {
            base.OnCreate();

            Log.Error("TCT", "[TestCase][OnCreate][NUIWidgetApplication] Pass");
        }

        protected override void OnLocaleChanged(LocaleChangedEventArgs e)
        {
            Log.Error("TCT", "NUIWidgetApplication::OnLocaleChanged()");

            // Values and runtime type are logged only when a locale string is present.
            if (e.Locale != null)
            {
                Log.Error("TCT", "[Test_Properties] Locale properties is not null");
                Log.Error("TCT", "[Test_Properties] Current value of Locale : " + e.Locale);
                Log.Error("TCT", "[Test_Properties] Locale type: " + e.Locale.GetType());
            }

            Log.Error("TCT", "[TestCase][OnLocaleChanged][NUIWidgetApplication] Pass");
            base.OnLocaleChanged(e);
        }

        protected override void OnLowBattery(LowBatteryEventArgs e)
        {
            Log.Error("TCT", "NUIWidgetApplication::OnLowBattery()");

            // None means there is no low-battery state, so details are logged only for other
            // statuses.
            if (e.LowBatteryStatus != LowBatteryStatus.None)
            {
                Log.Error("TCT", "[Test_Properties] LowBatteryStatus properties is not null");
                Log.Error("TCT", "[Test_Properties] Current value of LowBatteryStatus : " + e.LowBatteryStatus);
                Log.Error("TCT", "[Test_Properties] LowBatteryStatus type: " + e.LowBatteryStatus.GetType());
            }

            Log.Error("TCT", "[TestCase][OnLowBattery][NUIWidgetApplication] Pass");
            base.OnLowBattery(e);
        }

        protected override void OnLowMemory(LowMemoryEventArgs e)
        {
            Log.Error("TCT", "NUIWidgetApplication::OnLowMemory()");

            // As with battery, details are logged only for a low-memory status other than None.
            if (e.LowMemoryStatus != LowMemoryStatus.None)
            {
                Log.Error("TCT", "[Test_Properties] LowMemoryStatus properties is not null");
                Log.Error("TCT", "[Test_Properties] Current value of LowMemoryStatus : " + e.LowMemoryStatus);
                Log.Error("TCT", "[Test_Properties] LowMemoryStatus type: " + e.LowMemoryStatus.GetType());
            }

            Log.Error("TCT", "[TestCase][OnLowMemory][NUIWidgetApplication] Pass");
            base.OnLowMemory(e);
        }

        protected override void OnPreCreate()
        {
            Log.Error("TCT", "[TestCase][OnPreCreate][NUIWidgetApplication] Pass");
            base.OnPreCreate();
        }

        protected override void OnRegionFormatChanged(RegionFormatChangedEventArgs e)
        {
            Log.Error("TCT", "NUIWidgetApplication::OnRegionFormatChanged()");

            // The check is on the argument object. When it is present, its Region value and that
            // value's runtime type are logged.
            if (e != null)
            {
                Log.Error("TCT", "[Test_Properties] Region properties is not null");
                Log.Error("TCT", "[Test_Properties] Current value of Region : " + e.Region);
                Log.Error("TCT", "[Test_Properties] Region type: " + e.Region.GetType());
            }

            Log.Error("TCT", "[TestCase][OnRegionFormatChanged][NUIWidgetApplication] Pass");
            base.OnRegionFormatChanged(e);
        }

        protected override void OnTerminate()
        {
            Log.Error("TCT", "NUIWidgetApplication::OnTerminate()");
            
            Log.Error("TCT", "[TestCase][OnTerminate][NUIWidgetApplication] Pass");
            base.OnTerminate();

            // Exit runs after base.OnTerminate and goes through this class's override, so the Exit
            // pass line is logged too.
            Exit();
        }

        public override void Run(string[] args)
        {
            Log.Error("TCT", "[TestCase][Run][NUIWidgetApplication] Pass");
            base.Run(args);
        }

        public override void Exit()
        {
            Log.Error("TCT", "[TestCase][Exit][NUIWidgetApplication] Pass");
            base.Exit();
        }

        public void OnKeyEvent(object sender, Window.KeyEventArgs e)
        {
            // Only the Down state counts, so one press of the back key or Escape calls Exit once,
            // not again on release.
            if (e.Key.State == Key.StateType.Down && (e.Key.KeyPressedName == "XF86Back" || e.Key.KeyPressedName == "Escape"))
            {
                Exit();
            }
        }

        static void Main(string[] args)
        {
            // Run takes over the application main loop. Exit after it runs once Run returns, which
            // logs the Exit pass line again if termination already called Exit.
            Program program = new Program(typeof(MyWidget));
            program.Run(args);
            program.Exit();
        }
    }
}
