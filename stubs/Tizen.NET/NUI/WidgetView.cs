// Stand-in for Tizen.NUI.WidgetViewManager and WidgetView: in-process only, a view does not run its widget app; it keeps
// what it is given, its Title is the installed widget app's label (empty when not installed), and its Added / Deleted
// events are raised on the app's loop after the call that causes them returns.
using System;
using Tizen.Applications;
using Tizen.NUI.BaseComponents;

namespace Tizen.NUI
{
    public class WidgetViewManager : BaseHandle
    {
        public WidgetViewManager(NUIApplication application, string applicationId)
        {
        }

        public WidgetView AddWidget(string widgetId, string contentInfo, int width, int height, float updatePeriod) => new WidgetView(widgetId, contentInfo, width, height, updatePeriod);
    }

    public class WidgetView : View
    {
        private static int _count;
        private bool _terminated;

        public WidgetView(string widgetId, string contentInfo, int width, int height, float updatePeriod)
        {
            WidgetID = widgetId;
            InstanceID = widgetId + ":" + ++_count;
            ContentInfo = contentInfo;
            Title = ApplicationInfo.Find(widgetId)?.Label ?? "";
            UpdatePeriod = updatePeriod;
            Size2D = new Size2D(width, height);
            Host.Post(() => WidgetAdded?.Invoke(this, new WidgetViewEventArgs(this)));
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
        public string InstanceID { get; }
        public string ContentInfo { get; }
        public string Title { get; }
        public float UpdatePeriod { get; }
        public bool LoadingText { get; set; } = true;
        public bool Preview { get; set; } = true;
        public bool WidgetStateFaulted { get; private set; }
        public bool PermanentDelete { get; set; }
        public PropertyMap RetryText { get; set; }
        public PropertyMap Effect { get; set; }
        internal bool Paused { get; private set; }

        public bool PauseWidget() => SetPaused(true);

        public bool ResumeWidget() => SetPaused(false);

        public void ActivateFaultedWidget() => WidgetStateFaulted = false;

        public bool CancelTouchEvent() => !_terminated;

        public bool TerminateWidget()
        {
            if (_terminated)
                return false;
            _terminated = true;
            Host.Post(() => WidgetDeleted?.Invoke(this, new WidgetViewEventArgs(this)));
            return true;
        }

        private bool SetPaused(bool paused)
        {
            if (_terminated)
                return false;
            Paused = paused;
            return true;
        }
    }
}
