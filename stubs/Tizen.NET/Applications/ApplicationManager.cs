// Stand-in for Tizen.Applications.ApplicationManager: the package manager's enable / disable events,
// raised by the "enable APPID" / "disable APPID" host events (a Started then a Completed event each).
using System;

namespace Tizen.Applications
{
    public enum ApplicationEventState
    {
        Started = 0,
        Completed = 1,
    }

    public class ApplicationEnabledEventArgs : EventArgs
    {
        internal ApplicationEnabledEventArgs(string applicationId, ApplicationEventState state)
        {
            ApplicationId = applicationId;
            EventState = state;
        }

        public string ApplicationId { get; }
        public ApplicationEventState EventState { get; }
    }

    public class ApplicationDisabledEventArgs : EventArgs
    {
        internal ApplicationDisabledEventArgs(string applicationId, ApplicationEventState state)
        {
            ApplicationId = applicationId;
            EventState = state;
        }

        public string ApplicationId { get; }
        public ApplicationEventState EventState { get; }
    }

    /// <summary>
    /// Only the enable and disable events of Tizen's ApplicationManager are here; its other events,
    /// such as ApplicationLaunched and ApplicationTerminated, and its queries of installed
    /// applications are not.
    /// </summary>
    public static class ApplicationManager
    {
        public static event EventHandler<ApplicationEnabledEventArgs> ApplicationEnabled;
        public static event EventHandler<ApplicationDisabledEventArgs> ApplicationDisabled;

        internal static void Raise(string applicationId, bool enabled)
        {
            foreach (ApplicationEventState state in new[] { ApplicationEventState.Started, ApplicationEventState.Completed })
            {
                if (enabled)
                    ApplicationEnabled?.Invoke(null, new ApplicationEnabledEventArgs(applicationId, state));
                else
                    ApplicationDisabled?.Invoke(null, new ApplicationDisabledEventArgs(applicationId, state));
            }
        }
    }
}
