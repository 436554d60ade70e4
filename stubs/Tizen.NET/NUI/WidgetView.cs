// Stand-in for Tizen.NUI.WidgetViewManager and WidgetView: AddWidget launches the installed widget app (its folder in out/)
// as its own program, printing on the viewer's output, the content's pairs as its launch extras and its instance created
// at the view's size; the view pauses, resumes, resizes and ends it through that program's standard input, and takes the
// content the widget sets through the device's widget service (WidgetService.cs). Its Title is the installed widget app's
// label (empty when not installed). Its events are raised on the viewer's loop after the call that causes them returns.
// The viewer's end ends its widget programs.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Tizen.Applications;
using Tizen.NUI.BaseComponents;

namespace Tizen.NUI
{
    public class WidgetViewManager : BaseHandle
    {
        public WidgetViewManager(NUIApplication application, string applicationId)
        {
        }

        public WidgetView AddWidget(string widgetId, string contentInfo, int width, int height, float updatePeriod)
        {
            var view = new WidgetView(widgetId, contentInfo, width, height, updatePeriod);
            view.Launch();
            return view;
        }
    }

    public class WidgetView : View
    {
        private Process _program;
        private bool _terminated;

        public WidgetView(string widgetId, string contentInfo, int width, int height, float updatePeriod)
        {
            WidgetID = widgetId;
            ContentInfo = contentInfo;
            Title = ApplicationInfo.Find(widgetId)?.Label ?? "";
            UpdatePeriod = updatePeriod;
            base.Size2D = new Size2D(width, height);
        }

        public class WidgetViewEventArgs : EventArgs
        {
            internal WidgetViewEventArgs(WidgetView view) => WidgetView = view;

            public WidgetView WidgetView { get; }
        }

        public event EventHandler<WidgetViewEventArgs> WidgetAdded;
        public event EventHandler<WidgetViewEventArgs> WidgetDeleted;
        public event EventHandler<WidgetViewEventArgs> WidgetContentUpdated;
        public event EventHandler<WidgetViewEventArgs> WidgetCreationAborted;
        public event EventHandler<WidgetViewEventArgs> WidgetUpdatePeriodChanged;
        public event EventHandler<WidgetViewEventArgs> WidgetFaulted;

        public string WidgetID { get; }
        public string InstanceID { get; private set; } = "";
        public string ContentInfo { get; private set; }
        public string Title { get; }
        public float UpdatePeriod { get; }
        public bool LoadingText { get; set; } = true;
        public bool Preview { get; set; } = true;
        public bool WidgetStateFaulted { get; private set; }
        public bool PermanentDelete { get; set; }
        public PropertyMap RetryText { get; set; }
        public PropertyMap Effect { get; set; }

        public new Size2D Size2D
        {
            get => base.Size2D;
            set
            {
                base.Size2D = value;
                Tell("resize " + value.Width + " " + value.Height);
            }
        }

        public bool PauseWidget() => Tell("pause");

        public bool ResumeWidget() => Tell("resume");

        public void ActivateFaultedWidget() => WidgetStateFaulted = false;

        public bool CancelTouchEvent() => !_terminated;

        public bool TerminateWidget()
        {
            if (!Tell("exit"))
                return false;
            _terminated = true;
            return true;
        }

        internal void Launch()
        {
            ApplicationInfo app = ApplicationInfo.Find(WidgetID);
            if (app == null)
            {
                Host.Post(() => WidgetCreationAborted?.Invoke(this, new WidgetViewEventArgs(this)));
                return;
            }
            var start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true };
            start.ArgumentList.Add(app.ExecutablePath);
            foreach (string word in Bundle.Decode(ContentInfo).Words)
                start.ArgumentList.Add(word);
            start.Environment["TIZEN_WIDGET_SIZE"] = Size2D.Width + "x" + Size2D.Height;
            _program = Process.Start(start);
            InstanceID = WidgetService.Id(WidgetID, _program.Id);
            AppDomain.CurrentDomain.ProcessExit += (s, e) =>
            {
                _program.StandardInput.Close();
                _program.WaitForExit();
            };
            new Thread(Watch) { IsBackground = true }.Start();
            Host.Post(() => WidgetAdded?.Invoke(this, new WidgetViewEventArgs(this)));
        }

        // Takes the content the widget sets until its program ends, then tells whether it was deleted or faulted.
        private void Watch()
        {
            StreamReader contents;
            while ((contents = WidgetService.Open(InstanceID, "watch")) == null && !_program.HasExited)
                Thread.Sleep(20);
            for (string content = contents?.ReadLine(); content != null; content = contents.ReadLine())
            {
                string set = content;
                Host.Post(() =>
                {
                    ContentInfo = set;
                    WidgetContentUpdated?.Invoke(this, new WidgetViewEventArgs(this));
                });
            }
            _program.WaitForExit();
            Host.Post(() =>
            {
                WidgetStateFaulted = !_terminated;
                (_terminated ? WidgetDeleted : WidgetFaulted)?.Invoke(this, new WidgetViewEventArgs(this));
            });
        }

        // A host event line to the widget's program, while the view has not ended it.
        private bool Tell(string line)
        {
            if (_terminated)
                return false;
            if (_program != null && !_program.HasExited)
                _program.StandardInput.WriteLine(line);
            return true;
        }
    }
}
