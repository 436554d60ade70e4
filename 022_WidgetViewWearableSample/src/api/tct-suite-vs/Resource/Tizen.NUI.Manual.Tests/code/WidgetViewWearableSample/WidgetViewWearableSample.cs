/*
 * A NUI application that hosts a single widget in a WidgetView and exercises the WidgetView and
 * WidgetViewManager API, writing each result as a Pass or Fail line under the "TCT" log tag.
 * OnCreate builds a panel of six buttons: Add, Delete, Pause, Resume, Resize and Exit. The back
 * key also exits. The shared state is _widgetView. Add creates a view only while it is null,
 * Delete terminates it and sets it back to null, and Pause, Resume, Resize and Delete do their
 * widget work only when it is non-null. Nothing but logging happens on those buttons until Add has
 * run.
 */
using System;
using Tizen.Applications;
using Tizen.NUI;
using Tizen.NUI.BaseComponents;
using Tizen.NUI.Components;
using Tizen.System;

namespace WidgetViewSample
{
    /// <summary>
    /// Runs as a NUIApplication; OnCreate builds the whole UI once.
    /// </summary>
    class Program : NUIApplication
    {
        /// <summary>
        /// Bound to this application's ID in Initialize and used by the Add handler to create the
        /// hosted widget view.
        /// </summary>
        WidgetViewManager _viewManager = null;
        /// <summary>
        /// Null means no widget is hosted. The Add handler sets it, and the Delete handler disposes
        /// it and sets it back to null.
        /// </summary>
        private WidgetView _widgetView = null;
        private Window _window = null;
        /// <summary>
        /// Font size given to every button through SetCommonButtonStyle.
        /// </summary>
        private float _pointSize = 4f;
        /// <summary>
        /// Container for all buttons, so each button Position below is relative to this panel, not
        /// to the window.
        /// </summary>
        private View _buttons = null;
        protected override void OnCreate()
        {
            // The base setup runs first, then Initialize builds the window contents.
            base.OnCreate();
            Initialize();
        }
        void Initialize()
        {
            _window = Window.Instance;
            _window.BackgroundColor = Color.Black;
            Tizen.Log.Fatal("NUIWidget", "ApplicationID: " + ApplicationInfo.ApplicationId);
            // The Add handler dereferences this manager, so it has to be created before any button
            // can be clicked.
            _viewManager = new WidgetViewManager(this, ApplicationInfo.ApplicationId);
            // TopLeft parent origin and pivot make Position the panel's top-left corner, 200
            // pixels below the window's top edge.
            _buttons = new View()
            {
                Size = new Size(220,60),
                Position = new Position(0,200),
                ParentOrigin = ParentOrigin.TopLeft,       // Set parent origin
                PivotPoint = PivotPoint.TopLeft,           // Set pivot point
            };
            _window.Add(_buttons);
            Button addBtn = new Button();
            SetCommonButtonStyle(addBtn,"Add");
            // Buttons sit on a grid with columns at x = 30, 130 and 230 and rows at y = 0 and 52.
            // Each button is 98 pixels wide, so neighbours 100 apart leave a 2 pixel gap.
            addBtn.Position =  new Position(30,0);
            addBtn.Clicked += (object obj,ClickedEventArgs e)=>{this.OnAddBtnClicked(obj, e);};
            _buttons.Add(addBtn);
            Tizen.Log.Fatal("NUIWidget","Add button add");

            Button deleteBtn = new Button();
            SetCommonButtonStyle(deleteBtn,"Delete");
            // Second row: 50 + 2 = 52 places it 22 pixels below the 30-pixel-tall first row.
            deleteBtn.Position = new Position(30,50+2);
            deleteBtn.Clicked += (object obj,ClickedEventArgs e)=>{this.OnDeleteBtnClicked(obj, e);};
            _buttons.Add(deleteBtn);
            Tizen.Log.Fatal("NUIWidget","Add button delete");

            // Pause button
            Button pauseBtn = new Button();
            SetCommonButtonStyle(pauseBtn,"Pause");
            pauseBtn.Position = new Position(130,0);
            pauseBtn.Focusable = true;
            // Pauses only an existing widget. The closing log line is written even when no widget
            // exists.
            pauseBtn.Clicked += (object obj,ClickedEventArgs e)=>
            {
                if(_widgetView != null)
                {
                    bool ret = _widgetView.PauseWidget();
                    // PauseWidget's boolean result is logged directly as the test outcome.
                    if(ret == true)
                    {
                        Tizen.Log.Error("TCT", "[TestCase][PauseWidget][WidgetView] Pass");
                    }
                    else
                    {
                        Tizen.Log.Error("TCT", "[TestCase][PauseWidget][WidgetView] Fail");
                    }
                }
                Tizen.Log.Fatal("NUIWidget","Widget view has been paused!");
            };
            _buttons.Add(pauseBtn);
            Tizen.Log.Fatal("NUIWidget","Add button pause");

            // Resume button
            Button resumeBtn = new Button();
            SetCommonButtonStyle(resumeBtn,"Resume");
            resumeBtn.Position = new Position(230,0);
            resumeBtn.Focusable = true;
            resumeBtn.Clicked += (object obj,ClickedEventArgs e)=>{this.OnResumeBtnClicked(obj, e);};
            _buttons.Add(resumeBtn);
            Tizen.Log.Fatal("NUIWidget","Add button resume");

            // Resize button
            Button resizeBtn = new Button();
            SetCommonButtonStyle(resizeBtn,"Resize");
            resizeBtn.Position = new Position(130,50+2);
            resizeBtn.Focusable = true;
            resizeBtn.Clicked += (object obj,ClickedEventArgs e)=>
            {
                if (_widgetView != null)
                {
                    // Shrinks the height from the 130 pixels set in the Add handler to 80, keeping
                    // the width of 360. Position is left unchanged.
                    _widgetView.Size2D = new Size2D(360,80);
                }
                Tizen.Log.Fatal("NUIWidget","Widget view has been resized!");
            };
            _buttons.Add(resizeBtn);
            Tizen.Log.Fatal("NUIWidget","Add button resume");

            // Escape button
            Button escBtn = new Button();
            SetCommonButtonStyle(escBtn,"Exit");

            escBtn.Position = new Position(230,50+2);
            escBtn.Focusable = true;
            escBtn.Clicked += (object obj,ClickedEventArgs e)=>
            {
                // Goes through the overridden Exit, so the key handler is detached first.
                Exit();
            };
            _buttons.Add(escBtn);
            // Registered last; the Exit override removes it.
            Window.Instance.KeyEvent += AppBack;
        }
        public override void Exit()
        {
           // Detaches AppBack before the base exit runs, pairing the subscription made at the end
           // of Initialize.
           Window.Instance.KeyEvent -= AppBack;
		   base.Exit();
        }
        private void AppBack(object source, Window.KeyEventArgs e)
        {
            // Only key-down events count, so one press exits once instead of reacting to both down
            // and up.
            if (e.Key.State == Key.StateType.Down)
            {
                Tizen.Log.Info("Key", e.Key.KeyPressedName);
                if (e.Key.KeyPressedName == "XF86Back")
                {
                    Exit();
                }     
            }
        }
        private void SetCommonButtonStyle(Button btn, string text)
        {
            // A null button is ignored rather than throwing.
            if (null == btn) return;
            btn.Text = text;
            // The corner radius of 15 is half the 30-pixel height, which fully rounds the short
            // ends.
            btn.Size = new Size(98,30);
            btn.PointSize = _pointSize;
            btn.CornerRadius = 15;
        }
        /// <summary>
        /// Returns true only when the system information lookup succeeds and the model name equals
        /// "Emulator". When TryGetValue fails, the &amp;&amp; short-circuits and val is never read.
        /// </summary>
        private bool IsEmulator()
        {
            string val;
            if (Information.TryGetValue("tizen.org/system/model_name", out val)
                    && val.Equals("Emulator"))
            {
                return true;
            }
            return false;
        }
        private void OnAddBtnClicked(object sender, ClickedEventArgs e)
        {
            // A second click while a widget is hosted skips everything but the final log line.
            bool isWidgetViewEmpty = _widgetView == null;
            if(isWidgetViewEmpty == true)
            {
                Tizen.Log.Fatal("NUIWidget","Widget view will creat!");
                // The content sent to the widget is a Bundle holding ImageIdx = "1", encoded to a
                // string. OnWidgetContentUpdated decodes the same key from ContentInfo.
                Bundle b = new Bundle();
                b.AddItem("ImageIdx", "1");
                string buffer = b.Encode();
                Tizen.Log.Fatal("NUIWidget","Will send content string "+buffer);
                // A standalone WidgetView built here only to log a constructor result. It is then
                // dropped at the following null assignment, so the hosted view comes from the
                // manager.
                _widgetView = new WidgetView("test", "test", 100, 100, 0);
                if(_widgetView != null)
                {
                    Tizen.Log.Error("TCT", "[TestCase][WidgetView][WidgetView] Pass");
                }
                else
                {
                    Tizen.Log.Error("TCT", "[TestCase][WidgetView][WidgetView] Fail");
                }
                _widgetView = null;

                // The manager object is tested directly as a condition, and the outcome is logged
                // as the manager test result.
                if(_viewManager)
                {
                    Tizen.Log.Error("TCT", "[TestCase][WidgetViewManager][WidgetViewManager] Pass");
                }
                else
                {
                    Tizen.Log.Error("TCT", "[TestCase][WidgetViewManager][WidgetViewManager] Fail");
                }
                // Creates the hosted view for the sample widget application at 360×130, passing
                // the encoded bundle and a final argument of 0.
                _widgetView = _viewManager.AddWidget("org.tizen.example.WidgetApplicationWearableSample", buffer, 360, 130, 0);
                if(_widgetView)
                {
                    Tizen.Log.Error("TCT", "[TestCase][AddWidget][WidgetViewManager] Pass");
                }
                else
                {
                    Tizen.Log.Error("TCT", "[TestCase][AddWidget][WidgetViewManager] Fail");
                }
                // Subscribed before the view joins the window, so content updates after creation
                // reach the handler.
                _widgetView.WidgetContentUpdated += OnWidgetContentUpdated;

                _widgetView.Size = new Size(360,130);
                _widgetView.ParentOrigin = ParentOrigin.TopLeft;
                _widgetView.PivotPoint = PivotPoint.TopLeft;
                // With TopLeft origin and pivot and PositionUsesPivotPoint true, the widget's
                // top-left corner lands at (0, 50). At 130 pixels tall it covers y = 50 to 180,
                // above the button panel that starts at 200.
                _widgetView.Position2D = new Position2D(0, 100/2);
                _widgetView.PositionUsesPivotPoint = true;
                _window.Add(_widgetView);
                _widgetView.Size = new Size(360,130);

                Tizen.Log.Fatal("NUIWidget","widget view WidgetID: "+_widgetView.WidgetID);
                // Each property check compares against a value known here. The WidgetID must equal
                // the ID passed to AddWidget.
                if(_widgetView.WidgetID == "org.tizen.example.WidgetApplicationWearableSample")
                {
                    Tizen.Log.Error("TCT", "[TestCase][WidgetID][WidgetView] Pass");
                }
                else
                {
                    Tizen.Log.Error("TCT", "[TestCase][WidgetID][WidgetView] Fail");
                }
                Tizen.Log.Fatal("NUIWidget","widget view InstanceID: "+_widgetView.InstanceID);
                // InstanceID and ContentInfo only need to be non-empty; their contents are not
                // compared.
                if(_widgetView.InstanceID != "")
                {
                    Tizen.Log.Error("TCT", "[TestCase][InstanceID][WidgetView] Pass");
                }
                else
                {
                    Tizen.Log.Error("TCT", "[TestCase][InstanceID][WidgetView] Fail");
                }
                Tizen.Log.Fatal("NUIWidget","widget view ContentInfo: "+_widgetView.ContentInfo);
                if(_widgetView.ContentInfo != "")
                {
                    Tizen.Log.Error("TCT", "[TestCase][ContentInfo][WidgetView] Pass");
                }
                else
                {
                    Tizen.Log.Error("TCT", "[TestCase][ContentInfo][WidgetView] Fail");
                }
                Tizen.Log.Fatal("NUIWidget","widget view Title: "+_widgetView.Title);
                if(_widgetView.Title == "WidgetApplicationWearableSample")
                {
                    Tizen.Log.Error("TCT", "[TestCase][Title][WidgetView] Pass");
                }
                else
                {
                    Tizen.Log.Error("TCT", "[TestCase][Title][WidgetView] Fail");
                }
                Tizen.Log.Fatal("NUIWidget","widget view UpdatePeriod: "+_widgetView.UpdatePeriod);
                // The update period must read back as exactly 0.
                if(_widgetView.UpdatePeriod == 0f)
                {
                    Tizen.Log.Error("TCT", "[TestCase][UpdatePeriod][WidgetView] Pass");
                }
                else
                {
                    Tizen.Log.Error("TCT", "[TestCase][UpdatePeriod][WidgetView] Fail");
                }
                Tizen.Log.Fatal("NUIWidget","widget view LoadingText: "+_widgetView.LoadingText);
                // LoadingText is expected to be enabled on a freshly added view.
                if(_widgetView.LoadingText == true)
                {
                    Tizen.Log.Error("TCT", "[TestCase][LoadingText][WidgetView] Pass");
                }
                else
                {
                    Tizen.Log.Error("TCT", "[TestCase][LoadingText][WidgetView] Fail");
                }
                // RetryText and Effect are each set from a property map and read back. The tests
                // pass on any non-null readback; map contents are not compared.
                PropertyMap stateMap = new PropertyMap();
                stateMap.Add("stateText", new PropertyValue("RetryTextTest"));
                _widgetView.RetryText = stateMap;
                Tizen.Log.Fatal("NUIWidget","widget view set retryText: "+"RetryTextTest");
                PropertyMap getState = _widgetView.RetryText;
                if(getState!=null)
                {
                    Tizen.Log.Error("TCT", "[TestCase][RetryText][WidgetView] Pass");
                }
                else
                {
                    Tizen.Log.Error("TCT", "[TestCase][RetryText][WidgetView] Fail");
                }
                PropertyMap effect = new PropertyMap();
                effect.Add("shader", new PropertyValue("ShaderText"));
                _widgetView.Effect = effect;
                Tizen.Log.Fatal("NUIWidget","widget view set effect: "+"ShaderText");
                PropertyMap getEffect = _widgetView.Effect;
                if(getEffect!=null)
                {
                    Tizen.Log.Error("TCT", "[TestCase][Effect][WidgetView] Pass");
                }
                else
                {
                    Tizen.Log.Error("TCT", "[TestCase][Effect][WidgetView] Fail");
                }
                // Lifecycle handlers are attached only after all property checks, and only to
                // views created through this path.
                AddEventHandler();
            }
            // Written whether or not a widget was created on this click.
            Tizen.Log.Fatal("NUIWidget","Widget view has been created!");
        }
        /// <summary>
        /// Reads ContentInfo from the view carried in the event args, decodes it back into a Bundle
        /// and logs the ImageIdx item that the Add handler set to "1".
        /// </summary>
        private void OnWidgetContentUpdated(object sender, WidgetView.WidgetViewEventArgs e)
        {
            Tizen.Log.Fatal("NUIWidget","Widget view content updated triggered"); // Content change is working~!
            Tizen.Log.Error("TCT", "[TestCase][WidgetContentUpdated][WidgetView] Pass");
            // The view is taken from the event args, not from _widgetView.
            string buffer = e.WidgetView.ContentInfo;
            Bundle content = Bundle.Decode(buffer);
            string imageIdx = Convert.ToString(content.GetItem("ImageIdx"));
            Tizen.Log.Fatal("NUIWidget","Get content string "+imageIdx);
        }
        /// <summary>
        /// Tear-down order: run the checks, remove the view from the window, terminate the widget,
        /// dispose the view, then clear the field. Clearing the field lets Add create a new widget
        /// and turns the other buttons into log-only no-ops.
        /// </summary>
        private void OnDeleteBtnClicked(object sender, ClickedEventArgs e)
        {
            if(_widgetView != null)
            {
                // Passes when PermanentDelete reads false.
                if(_widgetView.PermanentDelete == false)
                {
                    Tizen.Log.Error("TCT", "[TestCase][PermanentDelete][WidgetView] Pass");
                }
                else
                {
                    Tizen.Log.Error("TCT", "[TestCase][PermanentDelete][WidgetView] Fail");
                }
                // The touch-cancel result is logged as its own test before the view leaves the
                // window.
                bool cResult = _widgetView.CancelTouchEvent();
                if(cResult)
                {
                    Tizen.Log.Error("TCT", "[TestCase][CancelTouchEvent][WidgetView] Pass");
                }
                else
                {
                    Tizen.Log.Error("TCT", "[TestCase][CancelTouchEvent][WidgetView] Fail");
                }
                // Remove from parent
                _window.Remove(_widgetView);
                // Terminates after removal from the window; its boolean result is logged as the
                // test outcome.
                bool clean = _widgetView.TerminateWidget();
                if(clean)
                {
                    Tizen.Log.Error("TCT", "[TestCase][TerminateWidget][WidgetView] Pass");
                }
                else
                {
                    Tizen.Log.Error("TCT", "[TestCase][TerminateWidget][WidgetView] Fail");
                }
                // The field is cleared right after Dispose, so no later handler touches the
                // disposed view.
                _widgetView.Dispose();
                _widgetView = null;
            }
            Tizen.Log.Fatal("NUIWidget","Widget view has been removed!");
        }
        /// <summary>
        /// Resumes an existing widget, then tests fault reactivation, the Preview flag and the
        /// faulted state in that order.
        /// </summary>
        private void OnResumeBtnClicked(object sender, ClickedEventArgs e)
        {
            if(_widgetView != null)
            {
                bool ret = _widgetView.ResumeWidget();
                if(ret == true)
                {
                    Tizen.Log.Error("TCT", "[TestCase][ResumeWidget][WidgetView] Pass");
                }
                else
                {
                    Tizen.Log.Error("TCT", "[TestCase][ResumeWidget][WidgetView] Fail");
                }
                // The try/catch turns an exception from ActivateFaultedWidget into a logged Fail,
                // so the Preview and faulted-state checks still run.
                try
                {
                    _widgetView.ActivateFaultedWidget();
                    Tizen.Log.Error("TCT", "[TestCase][ActivateFaultedWidget][WidgetView] Pass");
                }
                catch(Exception exception)
                {
                    Tizen.Log.Error("TCT", "[TestCase] Caught Exception"+exception);
                    Tizen.Log.Error("TCT", "[TestCase][ActivateFaultedWidget][WidgetView] Fail");
                }
                // Preview is expected to be true.
                if(_widgetView.Preview)
                {
                    Tizen.Log.Error("TCT", "[TestCase][Preview][WidgetView] Pass");
                }
                else
                {
                    Tizen.Log.Error("TCT", "[TestCase][Preview][WidgetView] Fail");
                }
                // Passes only when the widget is not in the faulted state.
                if(!_widgetView.WidgetStateFaulted)
                {
                    Tizen.Log.Error("TCT", "[TestCase][WidgetStateFaulted][WidgetView] Pass");
                }
                else
                {
                    Tizen.Log.Error("TCT", "[TestCase][WidgetStateFaulted][WidgetView] Fail");
                }
            }
            Tizen.Log.Fatal("NUIWidget","Widget view has been resumed!");
        }
        /// <summary>
        /// Subscribes lambdas to the current view's lifecycle events. The Add handler calls this
        /// once per created view, so each view gets one set of handlers.
        /// </summary>
        private void AddEventHandler()
        {
            if(_widgetView != null)
            {
                _widgetView.WidgetAdded += (src, arg) =>
                {
                    Tizen.Log.Fatal("NUIWidget","Widget view added triggered");
                    Tizen.Log.Error("TCT", "[TestCase][WidgetAdded][WidgetView] Pass");
                    // Checks the event args and then their WidgetView separately, logging a
                    // distinct result for each.
                    if(arg!=null)
                    {
                        Tizen.Log.Error("TCT", "[TestCase][WidgetViewEventArgs][WidgetView] Pass");
                        if(arg.WidgetView!=null)
                        {
                            Tizen.Log.Error("TCT", "[TestCase][WidgetViewEventArgs.WidgetView][WidgetView] Pass");
                        }
                        else
                        {
                            Tizen.Log.Error("TCT", "[TestCase][WidgetViewEventArgs.WidgetView][WidgetView] Fail");
                        }
                    }
                    else
                    {
                        Tizen.Log.Error("TCT", "[TestCase][WidgetViewEventArgs][WidgetView] Fail");

                    }
                };
                _widgetView.WidgetDeleted += (src, arg) =>
                {
                    Tizen.Log.Fatal("NUIWidget","Widget view deleted triggered");
                    Tizen.Log.Error("TCT", "[TestCase][WidgetDeleted][WidgetView] Pass");
                };
                // Creation aborts are only logged under the NUIWidget tag; no TCT result is
                // written.
                _widgetView.WidgetCreationAborted += (src, arg) =>
                {
                    Tizen.Log.Fatal("NUIWidget","Widget view creation aborted triggered");
                };
                _widgetView.WidgetUpdatePeriodChanged += (src, arg) =>
                {
                    Tizen.Log.Fatal("NUIWidget","Widget view update periodChanged triggered");
                    Tizen.Log.Error("TCT", "[TestCase][WidgetUpdatePeriodChanged][WidgetView] Pass");
                };
                _widgetView.WidgetFaulted += (src, arg) =>
                {
                    Tizen.Log.Fatal("NUIWidget","Widget view faulted triggered");
                    Tizen.Log.Error("TCT", "[TestCase][WidgetFaulted][WidgetView] Pass");
                };
            }
        }
        /// <summary>
        /// Run starts the application loop, and the framework then calls OnCreate to build the UI.
        /// </summary>
        static void Main(string[] args)
        {
            Program program = new Program();
            program.Run(args);
        }
    }
}
