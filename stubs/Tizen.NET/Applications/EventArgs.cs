// Stand-in for the event arguments of Tizen.Applications' life cycle and system events.
using System;

namespace Tizen.Applications
{
    public enum LowMemoryStatus
    {
        None = 0,
        Normal = 1,
        SoftWarning = 2,
        HardWarning = 4,
    }

    public enum LowBatteryStatus
    {
        None = 0,
        PowerOff = 1,
        CriticalLow = 2,
    }

    public class AppControlReceivedEventArgs : EventArgs
    {
        public AppControlReceivedEventArgs(ReceivedAppControl appControl) => ReceivedAppControl = appControl;

        public ReceivedAppControl ReceivedAppControl { get; }
    }

    public class LocaleChangedEventArgs : EventArgs
    {
        public LocaleChangedEventArgs(string locale) => Locale = locale;

        public string Locale { get; }
    }

    public class RegionFormatChangedEventArgs : EventArgs
    {
        public RegionFormatChangedEventArgs(string region) => Region = region;

        public string Region { get; }
    }

    public class LowMemoryEventArgs : EventArgs
    {
        public LowMemoryEventArgs(LowMemoryStatus status) => LowMemoryStatus = status;

        public LowMemoryStatus LowMemoryStatus { get; }
    }

    public class LowBatteryEventArgs : EventArgs
    {
        public LowBatteryEventArgs(LowBatteryStatus status) => LowBatteryStatus = status;

        public LowBatteryStatus LowBatteryStatus { get; }
    }

    /// <summary>
    /// Has no DeviceOrientation value here, unlike Tizen's class of the same name.
    /// </summary>
    public class DeviceOrientationEventArgs : EventArgs
    {
    }
}
