// Stand-in for Tizen.Applications.WatchApplication: a 360x360 ElmSharp window; while resumed, a thread on the real clock posts a
// tick each second to the app's loop (in ambient mode an ambient tick each minute, none for NoTick); host events "ambient on|off", "key NAME".
using System;
using System.Threading;
using ElmSharp;

namespace Tizen.Applications
{
    /// <summary>
    /// Only two of the tick types are here; the Tizen enum also has longer periods, such as every
    /// hour.
    /// </summary>
    public enum AmbientTickType
    {
        NoTick,
        EveryMinute,
    }

    /// <summary>
    /// Only part of Tizen's WatchTime is here: the hour, minute, second and UTC time, without the
    /// date, millisecond or time zone properties.
    /// </summary>
    public class WatchTime
    {
        private readonly DateTime _time;

        internal WatchTime(DateTime time)
        {
            _time = time;
        }

        public int Hour24 => _time.Hour;
        public int Minute => _time.Minute;
        public int Second => _time.Second;
        public DateTime UtcTimestamp => _time.ToUniversalTime();
    }

    public class TimeEventArgs : EventArgs
    {
        internal TimeEventArgs(WatchTime time)
        {
            Time = time;
        }

        public WatchTime Time { get; }
    }

    public class AmbientEventArgs : EventArgs
    {
        internal AmbientEventArgs(bool enabled)
        {
            Enabled = enabled;
        }

        public bool Enabled { get; }
    }

    public class WatchApplication : UIApplication
    {
        private volatile object _ticker;
        private bool _ambient;
        private AmbientTickType _ambientTickType = AmbientTickType.EveryMinute;

        public Window Window { get; } = new Window(360, 360);

        public event EventHandler Resumed;
        public event EventHandler Paused;
        public event EventHandler<TimeEventArgs> TimeTick;
        public event EventHandler<TimeEventArgs> AmbientTick;
        public event EventHandler<AmbientEventArgs> AmbientChanged;

        public void SetAmbientTickType(AmbientTickType ambientTickType) => _ambientTickType = ambientTickType;

        public AmbientTickType GetAmbientTickType() => _ambientTickType;

        public WatchTime GetCurrentTime() => new WatchTime(DateTime.Now);

        protected override void OnResume() => Resumed?.Invoke(this, EventArgs.Empty);

        protected override void OnPause() => Paused?.Invoke(this, EventArgs.Empty);

        protected virtual void OnTick(TimeEventArgs time) => TimeTick?.Invoke(this, time);

        protected virtual void OnAmbientTick(TimeEventArgs time) => AmbientTick?.Invoke(this, time);

        protected virtual void OnAmbientChanged(AmbientEventArgs mode) => AmbientChanged?.Invoke(this, mode);

        internal override void Foreground()
        {
            base.Foreground();
            object ticker = _ticker = new object();
            new Thread(() =>
            {
                while (_ticker == ticker)
                {
                    // Just past the start of the next second.
                    Thread.Sleep(1005 - DateTime.Now.Millisecond);
                    DateTime now = DateTime.Now;
                    Host.Post(() =>
                    {
                        if (_ticker == ticker)
                            Tick(now);
                    });
                }
            }) { IsBackground = true }.Start();
        }

        internal override void Background()
        {
            _ticker = null;
            base.Background();
        }

        private void Tick(DateTime now)
        {
            var args = new TimeEventArgs(new WatchTime(now));
            if (!_ambient)
                OnTick(args);
            else if (_ambientTickType == AmbientTickType.EveryMinute && now.Second == 0)
                OnAmbientTick(args);
        }

        internal override bool HandleEvent(string verb, string[] words)
        {
            switch (verb)
            {
                case "ambient" when words.Length == 1 && (words[0] == "on" || words[0] == "off"):
                    _ambient = words[0] == "on";
                    OnAmbientChanged(new AmbientEventArgs(_ambient));
                    return true;
                case "key" when words.Length == 1:
                    Window.PressKey(words[0]);
                    return true;
            }
            return base.HandleEvent(verb, words);
        }
    }
}
