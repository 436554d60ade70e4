/*
 * Builds a single-window test app that hosts one widget from another application and exercises the
 * widget view API. Each check is logged under the "TCT" tag as Pass or Fail. Startup reads the
 * system feature flag and, if widgets may be used, creates a view manager. It then draws a title
 * and a three-row, two-column grid of buttons, linked for directional focus. Add must run first:
 * it creates the only widget view and hooks its events. Delete, Pause, Resume and Resize act on
 * that view only while it exists. Delete destroys it, so Add can create it again.
 */
using System;
using Tizen;
using Tizen.Applications;
using Tizen.NUI;
using Tizen.NUI.BaseComponents;
using Tizen.NUI.Components;
using Tizen.System;
using static Tizen.NUI.Window;
using Key = Tizen.NUI.Key;

namespace WidgetViewSample
{
    /// <summary>
    /// The application class owns the window, the buttons and the one hosted widget view. Its
    /// handlers share these fields instead of passing state to each other.
    /// </summary>
    internal class Program : NUIApplication
    {
        /// <summary>
        /// Stays null when the platform reports that widgets are not supported. The button handlers
        /// return early in that case, before they can reach it.
        /// </summary>
        private WidgetViewManager _viewManager = null;
        /// <summary>
        /// Holds the one widget view the manager created, or null when none is shown. Add creates
        /// it only while this is null. Delete disposes it and resets it to null.
        /// </summary>
        private WidgetView _widgetView = null;
        private Button _widgetAddBtn = null;
        private Button _widgetDeleteBtn = null;
        private Button _widgetPauseBtn = null;
        private Button _widgetResumeBtn = null;
        private Button _widgetResizeBtn = null;
        private Button _widgetExitBtn = null;
        private Window _window = null;
        /// <summary>
        /// Every button handler checks this flag first; when it is false, the handler logs Pass and
        /// does nothing else.
        /// </summary>
        private bool isWidgetSupported = true;

        /// <summary>
        /// Runs once when the application starts, after the base class sets up the NUI framework.
        /// It builds the whole UI through Initialize.
        /// </summary>
        protected override void OnCreate()
        {
            base.OnCreate();
            Initialize();
        }

        /// <summary>
        /// Reads the device's traits, creates the view manager if widgets may be used, then builds
        /// the label and the six buttons. It wires the focus grid and the back key last.
        /// </summary>
        private void Initialize()
        {
            _window = Window.Instance;
            _window.BackgroundColor = Color.White;

            Log.Fatal("NUIWidget", "ApplicationID: " + ApplicationInfo.ApplicationId);

            // Font size is inversely proportional to the length of the DPI vector. For example, a
            // DPI of (200, 200) has a length of about 282.8, so the size is 2000 / 282.8 ≈ 7.07.
            float textSize = (1.0f / Window.Instance.Dpi.Length()) * 2000;

            // On the emulator the DPI-based size is replaced by a fixed 5.
            if (IsEmulator())
            {
                textSize = 5.0f;
            }

            // When the key cannot be read, TryGetValue returns false and the out value is left as
            // false. That is why only a successful read reporting false counts as unsupported.
            var result = Information.TryGetValue("http://tizen.org/feature/shell.appwidget", out isWidgetSupported);
            Log.Fatal("NUIWidget", $"isWidgetSupported={isWidgetSupported} result={result}");

            // Unsupported path: the whole AddWidget case is reported as passed and no manager is
            // created.
            if (result == true && isWidgetSupported == false)
            {
                Log.Fatal("NUIWidget", "[TestCase] Widget feature is not supported. so just skip all of TCs");
                Log.Error("TCT", "[TestCase][AddWidget][WidgetView] Pass");
            }
            else
            {
                isWidgetSupported = true; // a key that cannot be read counts as supported, here and in the buttons
                // The manager is created with this application and its own id, before any widget
                // can be added.
                _viewManager = new WidgetViewManager(this, ApplicationInfo.ApplicationId);
            }

            var label = new TextLabel();
            label.HorizontalAlignment = HorizontalAlignment.Center;
            label.VerticalAlignment = VerticalAlignment.Center;
            label.BackgroundColor = new Color(43f / 255f, 145f / 255f, 175f / 255f, 1.0f);
            label.TextColor = Color.Black;

            label.PositionUsesPivotPoint = true;
            label.ParentOrigin = ParentOrigin.TopLeft;
            label.PivotPoint = PivotPoint.TopLeft;
            // The title spans the full window width and is 100 units tall, pinned to the top-left
            // corner.
            label.Size2D = new Size2D(_window.WindowSize.Width, 100);
            label.FontFamily = "Quavilor One 600";
            label.Position2D = new Position2D(0, 0);
            label.MultiLine = false;
            label.PointSize = 15.0f;
            label.Text = "WidgetView Sample";
            _window.Add(label);
            Log.Fatal("NUIWidget", "Add text label");

            _widgetAddBtn = new Button();
            // The buttons form three rows of two, at window height minus 300, 200 and 100. For
            // example, in a 720×1280 window the rows start at y 980, 1080 and 1180, and the
            // columns at x 0 and 360, each 360 wide.
            _widgetAddBtn.Position = new Position(0, _window.WindowSize.Height - 300, 0);
            if (IsEmulator())
            {
                // On the emulator every button is moved up 150. In the 720×1280 example the rows
                // would start at 830, 930 and 1030. Each of the six buttons repeats this shift, so
                // the grid keeps its shape.
                _widgetAddBtn.Position -= new Position(0.0f, 150.0f, 0);
            }
            _widgetAddBtn.Size = new Size(_window.WindowSize.Width / 2, 100, 0);
            _widgetAddBtn.PointSize = textSize;
            _widgetAddBtn.Text = "Add";
            _widgetAddBtn.Focusable = true;
            _widgetAddBtn.Clicked += OnAddBtnClicked;
            _window.Add(_widgetAddBtn);
            Log.Fatal("NUIWidget", "Add button add");

            _widgetDeleteBtn = new Button();
            _widgetDeleteBtn.Position = new Position(_window.WindowSize.Width / 2, _window.WindowSize.Height - 300, 0);
            if (IsEmulator())
            {
                _widgetDeleteBtn.Position -= new Position(0.0f, 150.0f, 0);
            }
            _widgetDeleteBtn.Size = new Size(_window.WindowSize.Width / 2, 100, 0);
            _widgetDeleteBtn.PointSize = textSize;
            _widgetDeleteBtn.Text = "Delete";
            _widgetDeleteBtn.Focusable = true;
            _widgetDeleteBtn.Clicked += OnDeleteBtnClicked;
            _window.Add(_widgetDeleteBtn);
            Log.Fatal("NUIWidget", "Add button delete");

            _widgetPauseBtn = new Button();
            _widgetPauseBtn.Position = new Position(0, _window.WindowSize.Height - 200, 0);
            if (IsEmulator())
            {
                _widgetPauseBtn.Position -= new Position(0.0f, 150.0f, 0);
            }
            _widgetPauseBtn.Size = new Size(_window.WindowSize.Width / 2, 100, 0);
            _widgetPauseBtn.PointSize = textSize;
            _widgetPauseBtn.Text = "Pause";
            _widgetPauseBtn.Focusable = true;
            _widgetPauseBtn.Clicked += OnPauseBtnClicked;
            _window.Add(_widgetPauseBtn);
            Log.Fatal("NUIWidget", "Add button pause");

            _widgetResumeBtn = new Button();
            _widgetResumeBtn.Position = new Position(_window.WindowSize.Width / 2, _window.WindowSize.Height - 200, 0);
            if (IsEmulator())
            {
                _widgetResumeBtn.Position -= new Position(0.0f, 150.0f, 0);
            }
            _widgetResumeBtn.Size = new Size(_window.WindowSize.Width / 2, 100, 0);
            _widgetResumeBtn.PointSize = textSize;
            _widgetResumeBtn.Text = "Resume";
            _widgetResumeBtn.Focusable = true;
            _widgetResumeBtn.Clicked += OnResumeBtnClicked;
            _window.Add(_widgetResumeBtn);
            Log.Fatal("NUIWidget", "Add button resume");

            _widgetResizeBtn = new Button();
            _widgetResizeBtn.Position = new Position(0, _window.WindowSize.Height - 100, 0);
            if (IsEmulator())
            {
                _widgetResizeBtn.Position -= new Position(0.0f, 150.0f, 0);
            }
            _widgetResizeBtn.Size = new Size(_window.WindowSize.Width / 2, 100, 0);
            _widgetResizeBtn.PointSize = textSize;
            _widgetResizeBtn.Text = "Resize";
            _widgetResizeBtn.Focusable = true;
            _widgetResizeBtn.Clicked += OnResizeBtnClicked;
            _window.Add(_widgetResizeBtn);
            Log.Fatal("NUIWidget", "Add button Resize");

            _widgetExitBtn = new Button();
            _widgetExitBtn.Position = new Position(_window.WindowSize.Width / 2, _window.WindowSize.Height - 100, 0);
            if (IsEmulator())
            {
                _widgetExitBtn.Position -= new Position(0.0f, 150.0f, 0);
            }
            _widgetExitBtn.Size = new Size(_window.WindowSize.Width / 2, 100, 0);
            _widgetExitBtn.PointSize = textSize;
            _widgetExitBtn.Text = "Exit";
            _widgetExitBtn.Focusable = true;
            _widgetExitBtn.Clicked += OnExitBtnClicked;
            _window.Add(_widgetExitBtn);

            // Key navigation starts on Add, the top-left cell of the grid.
            FocusManager.Instance.SetCurrentFocusView(_widgetAddBtn);

            // The focus links follow the screen layout: right and left move between the two
            // columns, and up and down move between the rows. Edge cells have no link outward, so
            // focus stops at the border rather than wrapping.
            _widgetAddBtn.RightFocusableView = _widgetDeleteBtn;
            _widgetAddBtn.DownFocusableView = _widgetPauseBtn;

            _widgetDeleteBtn.LeftFocusableView = _widgetAddBtn;
            _widgetDeleteBtn.DownFocusableView = _widgetResumeBtn;

            _widgetPauseBtn.RightFocusableView = _widgetResumeBtn;
            _widgetPauseBtn.DownFocusableView = _widgetResizeBtn;
            _widgetPauseBtn.UpFocusableView = _widgetAddBtn;

            _widgetResumeBtn.UpFocusableView = _widgetDeleteBtn;
            _widgetResumeBtn.LeftFocusableView = _widgetPauseBtn;
            _widgetResumeBtn.DownFocusableView = _widgetExitBtn;

            _widgetResizeBtn.RightFocusableView = _widgetExitBtn;
            _widgetResizeBtn.UpFocusableView = _widgetPauseBtn;

            _widgetExitBtn.UpFocusableView = _widgetResumeBtn;
            _widgetExitBtn.LeftFocusableView = _widgetResizeBtn;

            // Key events from the whole window go to AppBack, whichever button has focus.
            Window.Instance.KeyEvent += AppBack;
        }

        /// <summary>
        /// Exits the application on the back key. It reacts only to the key-down state, so one
        /// press leads to one exit and the release is ignored.
        /// </summary>
        private void AppBack(object source, KeyEventArgs e)
        {
            if (e.Key.State == Key.StateType.Down)
            {
                Tizen.Log.Info("Key", e.Key.KeyPressedName);
                if (e.Key.KeyPressedName == "XF86Back")
                {
                    Exit();
                }
            }
        }

        /// <summary>
        /// Reads the model name from system information each time it is called. When the read
        /// fails, the out string stays null and the method returns false.
        /// </summary>
        private bool IsEmulator() // if instance is loaded by emulator, return true
        {
            Information.TryGetValue("http://tizen.org/system/model_name", out string modelName);
            if (modelName != null && modelName.Equals("Emulator"))
                return true;
            else
                return false;
        }


        /// <summary>
        /// Creates the widget view on first use and runs a series of property checks against it,
        /// logging each result. When a view already exists, it skips all of this and logs only the
        /// final line.
        /// </summary>
        private void OnAddBtnClicked(object source, EventArgs e)
        {
            if (isWidgetSupported == false)
            {
                Log.Fatal("NUIWidget", "[TestCase] Widget feature is not supported. so just skip all of TCs");
                Log.Error("TCT", "[TestCase][AddWidget][WidgetView] Pass");
                return;
            }

            if (_widgetView == null)
            {
                Log.Fatal("NUIWidget", "Widget view will creat!");

                // The bundle carries the "ImageIdx" item that OnWidgetContentUpdated later reads
                // back from the widget's content.
                Bundle bundle = new Bundle();
                bundle.AddItem("ImageIdx", "1");

                // A view built directly with the constructor, used only to test that construction
                // returns an object. The reference is cleared right after, so the field only ever
                // holds the view the manager creates.
                _widgetView = new WidgetView("test", "test", 100, 100, 0.0f);

                if (_widgetView != null)
                {
                    Log.Error("TCT", "[TestCase][WidgetView][WidgetView] Pass");
                }
                else
                {
                    Log.Error("TCT", "[TestCase][WidgetView][WidgetView] Fail");
                }

                _widgetView = null;

                if (_viewManager)
                {
                    Log.Error("TCT", "[TestCase][WidgetViewManager][WidgetViewManager] Pass");
                }
                else
                {
                    Log.Error("TCT", "[TestCase][WidgetViewManager][WidgetViewManager] Fail");
                }

                // Asks the manager for the widget with this id, passing the encoded bundle as its
                // content. It requests 600×400 with an update period of 0.
                _widgetView = _viewManager.AddWidget("org.tizen.example.WidgetApplicationSample", bundle.Encode(), 600, 400, 0.0f);

                if (_widgetView)
                {
                    Log.Error("TCT", "[TestCase][AddWidget][WidgetViewManager] Pass");
                }
                else
                {
                    Log.Error("TCT", "[TestCase][AddWidget][WidgetViewManager] Fail");
                }

                // The content-update handler is attached before the view is added to the window.
                _widgetView.WidgetContentUpdated += OnWidgetContentUpdated;

                _widgetView.ParentOrigin = ParentOrigin.Center;
                _widgetView.PivotPoint = PivotPoint.Center;
                // With a center pivot and a center parent origin, this offset is measured from the
                // middle of the window. The view then sits 300 left and 200 up from the center.
                _widgetView.Position2D = new Position2D(-300, -200);
                _widgetView.PositionUsesPivotPoint = true;
                _window.Add(_widgetView);
                // This replaces the 600×400 size passed to AddWidget; the view is shown as
                // 400×400.
                _widgetView.Size2D = new Size2D(400, 400);
                _widgetView.BackgroundColor = Color.Green;

                Log.Fatal("NUIWidget", "widget view WidgetID: " + _widgetView.WidgetID);
                // The id must match the one passed to AddWidget.
                if (_widgetView.WidgetID == "org.tizen.example.WidgetApplicationSample")
                {
                    Log.Error("TCT", "[TestCase][WidgetID][WidgetView] Pass");
                }
                else
                {
                    Log.Error("TCT", "[TestCase][WidgetID][WidgetView] Fail");
                }

                Log.Fatal("NUIWidget", "widget view InstanceID: " + _widgetView.InstanceID);
                // Any non-empty instance id or content string counts as a pass.
                if (_widgetView.InstanceID != "")
                {
                    Log.Error("TCT", "[TestCase][InstanceID][WidgetView] Pass");
                }
                else
                {
                    Log.Error("TCT", "[TestCase][InstanceID][WidgetView] Fail");
                }

                Log.Fatal("NUIWidget", "widget view ContentInfo: " + _widgetView.ContentInfo);
                if (_widgetView.ContentInfo != "")
                {
                    Log.Error("TCT", "[TestCase][ContentInfo][WidgetView] Pass");
                }
                else
                {
                    Log.Error("TCT", "[TestCase][ContentInfo][WidgetView] Fail");
                }

                Log.Fatal("NUIWidget", "widget view Title: " + _widgetView.Title);
                // The title is compared with the exact string "WidgetApplicationSample".
                if (_widgetView.Title == "WidgetApplicationSample")
                {
                    Log.Error("TCT", "[TestCase][Title][WidgetView] Pass");
                }
                else
                {
                    Log.Error("TCT", "[TestCase][Title][WidgetView] Fail");
                }

                Log.Fatal("NUIWidget", "widget view UpdatePeriod: " + _widgetView.UpdatePeriod);
                // A pass means the update period still equals the 0 requested in AddWidget.
                if (_widgetView.UpdatePeriod == 0.0f)
                {
                    Log.Error("TCT", "[TestCase][UpdatePeriod][WidgetView] Pass");
                }
                else
                {
                    Log.Error("TCT", "[TestCase][UpdatePeriod][WidgetView] Fail");
                }

                Log.Fatal("NUIWidget", "widget view LoadingText: " + _widgetView.LoadingText);
                if (_widgetView.LoadingText)
                {
                    Log.Error("TCT", "[TestCase][LoadingText][WidgetView] Pass");
                }
                else
                {
                    Log.Error("TCT", "[TestCase][LoadingText][WidgetView] Fail");
                }

                // Sets the retry text as a property map with a "stateText" entry. A pass only
                // requires that the property reads back as non-null.
                PropertyMap retryText = new PropertyMap();
                retryText.Add("stateText", new PropertyValue("RetryTextTest"));
                _widgetView.RetryText = retryText;
                Log.Fatal("NUIWidget", "widget view set retryText: RetryTextTest");
                if (_widgetView.RetryText != null)
                {
                    Log.Error("TCT", "[TestCase][RetryText][WidgetView] Pass");
                }
                else
                {
                    Log.Error("TCT", "[TestCase][RetryText][WidgetView] Fail");
                }

                // The effect is likewise set as a map, here with a "shader" entry, and checked
                // only for a non-null read-back.
                PropertyMap effect = new PropertyMap();
                effect.Add("shader", new PropertyValue("ShaderText"));
                _widgetView.Effect = effect;
                Log.Fatal("NUIWidget", "widget view set effect: ShaderText");
                if (_widgetView.Effect != null)
                {
                    Log.Error("TCT", "[TestCase][Effect][WidgetView] Pass");
                }
                else
                {
                    Log.Error("TCT", "[TestCase][Effect][WidgetView] Fail");
                }

                // The remaining event handlers are attached only after all the property checks.
                AddEventHandler();
            }

            Log.Fatal("NUIWidget", "Widget view has been created!");
        }

        /// <summary>
        /// Runs when the widget's content changes. It decodes ContentInfo as a bundle and logs its
        /// "ImageIdx" item, the same key the Add handler encoded. Reaching this handler at all is
        /// logged as a pass.
        /// </summary>
        private void OnWidgetContentUpdated(object sender, WidgetView.WidgetViewEventArgs e)
        {
            Log.Fatal("NUIWidget", "Widget view content updated triggered");
            Log.Error("TCT", "[TestCase][WidgetContentUpdated][WidgetView] Pass");
            string widgetContent = e.WidgetView.ContentInfo;
            var receivedContent = Bundle.Decode(widgetContent);
            var databoxString = Convert.ToString(receivedContent.GetItem("ImageIdx"));
            Log.Fatal("NUIWidget", "Get content string " + databoxString);
        }


        /// <summary>
        /// Runs several checks on the current view, then tears it down. It takes the view off the
        /// window, terminates the widget, disposes the view and clears the field so Add can create
        /// a new one. It does nothing beyond logging when no view exists.
        /// </summary>
        private void OnDeleteBtnClicked(object source, EventArgs e)
        {
            if (isWidgetSupported == false)
            {
                Log.Fatal("NUIWidget", "[TestCase] Widget feature is not supported. so just skip all of TCs");
                Log.Error("TCT", "[TestCase][TerminateWidget][WidgetView] Pass");
                return;
            }

            if (_widgetView != null)
            {
                // A pass here means the view is not marked for permanent deletion.
                var b = _widgetView.PermanentDelete;
                if (!b)
                {
                    Log.Error("TCT", "[TestCase][PermanentDelete][WidgetView] Pass");
                }
                else
                {
                    Log.Error("TCT", "[TestCase][PermanentDelete][WidgetView] Fail");
                }

                b = _widgetView.CancelTouchEvent();
                if (b)
                {
                    Log.Error("TCT", "[TestCase][CancelTouchEvent][WidgetView] Pass");
                }
                else
                {
                    Log.Error("TCT", "[TestCase][CancelTouchEvent][WidgetView] Fail");
                }

                // The view is taken off the window before the widget is terminated and the view
                // disposed.
                _window.Remove(_widgetView);

                b = _widgetView.TerminateWidget();
                if (b)
                {
                    Log.Error("TCT", "[TestCase][TerminateWidget][WidgetView] Pass");
                }
                else
                {
                    Log.Error("TCT", "[TestCase][TerminateWidget][WidgetView] Fail");
                }

                _widgetView.Dispose();
                // Clearing the field makes the other buttons treat the widget as gone and lets Add
                // create it again.
                _widgetView = null;
            }

            Log.Fatal("NUIWidget", "Widget view has been removed!");
        }

        /// <summary>
        /// Resumes the widget and then checks the fault and preview state. Each step is logged.
        /// </summary>
        private void OnResumeBtnClicked(object source, EventArgs e)
        {
            if (isWidgetSupported == false)
            {
                Log.Fatal("NUIWidget", "[TestCase] Widget feature is not supported. so just skip all of TCs");
                Log.Error("TCT", "[TestCase][ResumeWidget][WidgetView] Pass");
                return;
            }

            if (_widgetView != null)
            {
                bool value = _widgetView.ResumeWidget();
                if (value)
                {
                    Log.Error("TCT", "[TestCase][ResumeWidget][WidgetView] Pass");
                }
                else
                {
                    Log.Error("TCT", "[TestCase][ResumeWidget][WidgetView] Fail");
                }

                // An exception from ActivateFaultedWidget is logged as a failure instead of ending
                // the handler, so the Preview and WidgetStateFaulted checks still run.
                try
                {
                    _widgetView.ActivateFaultedWidget();
                    Log.Error("TCT", "[TestCase][ActivateFaultedWidget][WidgetView] Pass");
                }
                catch (Exception ex)
                {
                    Log.Error("TCT", "[TestCase] Caught Exception" + ex.ToString());
                    Log.Error("TCT", "[TestCase][ActivateFaultedWidget][WidgetView] Fail");
                }

                value = _widgetView.Preview;
                // A pass means Preview is true.
                if (value)
                {
                    Log.Error("TCT", "[TestCase][Preview][WidgetView] Pass");
                }
                else
                {
                    Log.Error("TCT", "[TestCase][Preview][WidgetView] Fail");
                }

                value = _widgetView.WidgetStateFaulted;
                // A pass means the widget is not in the faulted state.
                if (value == false)
                {
                    Log.Error("TCT", "[TestCase][WidgetStateFaulted][WidgetView] Pass");
                }
                else
                {
                    Log.Error("TCT", "[TestCase][WidgetStateFaulted][WidgetView] Fail");
                }
            }

            Log.Fatal("NUIWidget", "Widget view has been resumed!");
        }

        /// <summary>
        /// Pauses the widget and logs whether the call returned true. Without a view it logs only
        /// the final line.
        /// </summary>
        private void OnPauseBtnClicked(object source, EventArgs e)
        {
            if (isWidgetSupported == false)
            {
                Log.Fatal("NUIWidget", "[TestCase] Widget feature is not supported. so just skip all of TCs");
                Log.Error("TCT", "[TestCase][PauseWidget][WidgetView] Pass");
                return;
            }

            if (_widgetView != null)
            {
                bool value = _widgetView.PauseWidget();
                if (value)
                {
                    Log.Error("TCT", "[TestCase][PauseWidget][WidgetView] Pass");
                }
                else
                {
                    Log.Error("TCT", "[TestCase][PauseWidget][WidgetView] Fail");
                }
            }

            Log.Fatal("NUIWidget", "Widget view has been paused!");
        }

        /// <summary>
        /// Changes only the view's on-screen size to 300×200. Nothing is logged as a test case here
        /// apart from the unsupported path.
        /// </summary>
        private void OnResizeBtnClicked(object source, EventArgs e)
        {
            if (isWidgetSupported == false)
            {
                Log.Fatal("NUIWidget", "[TestCase] Widget feature is not supported. so just skip all of TCs");
                Log.Error("TCT", "[TestCase][ResizeWidget][WidgetView] Pass");
                return;
            }

            if (_widgetView != null)
            {
                _widgetView.Size2D = new Size2D(300, 200);
            }

            Log.Fatal("NUIWidget", "Widget view has been resized!");
        }

        /// <summary>
        /// Removes its own handler before calling Exit, so that a further click cannot call Exit
        /// again.
        /// </summary>
        private void OnExitBtnClicked(object source, EventArgs e)
        {
            _widgetExitBtn.Clicked -= OnExitBtnClicked;
            Log.Fatal("NUIWidget", "OnExitBtnClicked!");
            Exit();
        }

        /// <summary>
        /// Attaches logging handlers for the view's lifecycle events. Each handler records a pass
        /// whenever its event fires. Only the added handler inspects its arguments.
        /// </summary>
        private void AddEventHandler()
        {
            if (_widgetView != null)
            {
                _widgetView.WidgetAdded += (src, arg) =>
                {
                    Log.Fatal("NUIWidget", "Widget view added triggered");
                    Log.Error("TCT", "[TestCase][WidgetAdded][WidgetView] Pass");
                    // Checks the event arguments in turn: first that they are present, then that
                    // they carry a view.
                    if (arg != null)
                    {
                        Log.Error("TCT", "[TestCase][WidgetViewEventArgs][WidgetView] Pass");
                        if (arg.WidgetView != null)
                        {
                            Log.Error("TCT", "[TestCase][WidgetViewEventArgs.WidgetView][WidgetView] Pass");
                        }
                        else
                        {
                            Log.Error("TCT", "[TestCase][WidgetViewEventArgs.WidgetView][WidgetView] Fail");
                        }
                    }
                    else
                    {
                        Log.Error("TCT", "[TestCase][WidgetViewEventArgs][WidgetView] Fail");
                    }
                };

                _widgetView.WidgetDeleted += (src, arg) =>
                {
                    Log.Fatal("NUIWidget", "[TestCase]Widget view deleted triggered");
                    Log.Error("TCT", "[TestCase][WidgetDeleted][WidgetView] Pass");
                };

                _widgetView.WidgetCreationAborted += (src, arg) =>
                {
                    Log.Fatal("NUIWidget", "[TestCase]Widget view creation aborted triggered");
                    Log.Error("TCT", "[TestCase][WidgetCreationAborted][WidgetView] Pass");
                };

                _widgetView.WidgetUpdatePeriodChanged += (src, arg) =>
                {
                    Log.Fatal("NUIWidget", "[TestCase]Widget view update periodChanged triggered");
                    Log.Error("TCT", "[TestCase][WidgetUpdatePeriodChanged][WidgetView] Pass");
                };

                _widgetView.WidgetFaulted += (src, arg) =>
                {
                    Log.Fatal("NUIWidget", "[TestCase]Widget view faulted triggered");
                    Log.Error("TCT", "[TestCase][WidgetFaulted][WidgetView] Pass");
                };
            }
        }

        /// <summary>
        /// Entry point: Run starts the application loop, which calls OnCreate to build the UI.
        /// </summary>
        static void Main(string[] args)
        {
            Program p = new Program();
            p.Run(args);
        }
    }
}
