// Stand-in for Tizen.Applications.Application, UIApplication and ServiceApplication: the life cycle
// that the stand-in host (Host.cs) drives from the launch and the host events on standard input.
using System;
using System.Linq;

namespace Tizen.Applications
{
    public abstract class Application : IDisposable
    {
        protected Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }

        public ApplicationInfo ApplicationInfo => ApplicationInfo.Own;

        public DirectoryInfo DirectoryInfo { get; } = new DirectoryInfo();

        public event EventHandler Created;
        public event EventHandler Terminated;
        public event EventHandler<AppControlReceivedEventArgs> AppControlReceived;
        public event EventHandler<LocaleChangedEventArgs> LocaleChanged;
        public event EventHandler<LowMemoryEventArgs> LowMemory;

        public virtual void Run(string[] args) => Host.Run(this, args);

        public virtual void Exit() => Host.Exit();

        /// <summary>
        /// Does nothing here, unlike Tizen's Application, which releases its backend on Dispose.
        /// </summary>
        public void Dispose()
        {
        }

        protected virtual void OnPreCreate()
        {
        }

        protected virtual void OnCreate() => Created?.Invoke(this, EventArgs.Empty);

        protected virtual void OnAppControlReceived(AppControlReceivedEventArgs e) => AppControlReceived?.Invoke(this, e);

        protected virtual void OnTerminate() => Terminated?.Invoke(this, EventArgs.Empty);

        protected virtual void OnLocaleChanged(LocaleChangedEventArgs e) => LocaleChanged?.Invoke(this, e);

        protected virtual void OnLowMemory(LowMemoryEventArgs e) => LowMemory?.Invoke(this, e);

        /// <summary>
        /// This and the next two methods raise no event here, because this stub has no LowBattery,
        /// RegionFormatChanged or DeviceOrientationChanged event; Tizen's Application raises those
        /// events from these methods.
        /// </summary>
        protected virtual void OnLowBattery(LowBatteryEventArgs e)
        {
        }

        protected virtual void OnRegionFormatChanged(RegionFormatChangedEventArgs e)
        {
        }

        protected virtual void OnDeviceOrientationChanged(DeviceOrientationEventArgs e)
        {
        }

        // What the host does to the app. The kinds of app (NUI, widget, watch, component-based) override these.
        internal bool IsResumed { get; private set; }

        internal virtual void Create()
        {
            OnPreCreate();
            OnCreate();
        }

        internal virtual void Launch(ReceivedAppControl appControl, string componentId) => OnAppControlReceived(new AppControlReceivedEventArgs(appControl));

        internal void SetResumed(bool resumed)
        {
            if (IsResumed == resumed)
                return;
            IsResumed = resumed;
            if (resumed)
                Foreground();
            else
                Background();
        }

        internal virtual void Foreground()
        {
        }

        internal virtual void Background()
        {
        }

        internal virtual void Terminate() => OnTerminate();

        // One host event: its first word and the rest of its words. False when this app kind has no such event.
        internal virtual bool HandleEvent(string verb, string[] words)
        {
            switch (verb)
            {
                case "appcontrol":
                    string componentId = words.Length % 2 == 1 && words[0].StartsWith("@") ? words[0].Substring(1) : null;
                    Launch(Host.AppControl(componentId == null ? words : words.Skip(1).ToArray()), componentId);
                    return true;
                case "pause":
                case "resume":
                    SetResumed(verb == "resume");
                    return true;
                case "locale":
                    OnLocaleChanged(new LocaleChangedEventArgs(words[0]));
                    return true;
                case "region":
                    OnRegionFormatChanged(new RegionFormatChangedEventArgs(words[0]));
                    return true;
                case "lowmemory":
                    OnLowMemory(new LowMemoryEventArgs(Enum.Parse<LowMemoryStatus>(words[0])));
                    return true;
                case "lowbattery":
                    OnLowBattery(new LowBatteryEventArgs(Enum.Parse<LowBatteryStatus>(words[0])));
                    return true;
                case "update" when this is IWidgetInstance widget:
                    widget.Update(Host.AppControl(words[1..]).ExtraData.ToBundle(), bool.Parse(words[0]));
                    return true;
                case "enable":
                case "disable":
                    ApplicationManager.Raise(words[0], verb == "enable");
                    return true;
                case "sql":
                case "map":
                case "listen":
                    DataControl.Provider.HandleRequest(verb, words);
                    return true;
            }
            return false;
        }
    }

    public abstract class UIApplication : Application
    {
        /// <summary>
        /// Tizen's UIApplication raises its Resumed event from here and its Paused event from
        /// OnPause; this stub has neither event, so the bodies are empty.
        /// </summary>
        protected virtual void OnResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        internal override void Foreground() => OnResume();

        internal override void Background() => OnPause();
    }

    public abstract class ServiceApplication : Application
    {
    }
}
