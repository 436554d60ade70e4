// Stand-in for Tizen.Applications.AppControl and ReceivedAppControl: the extra data of a launch
// request; a reply to the launcher is printed by the host.
using System.Collections.Generic;

namespace Tizen.Applications
{
    public enum AppControlReplyResult
    {
        AppStarted = 1,
        Succeeded = 0,
        Failed = -1,
        Canceled = -2,
    }

    public class AppControl
    {
        public ExtraDataCollection ExtraData { get; } = new ExtraDataCollection();

        public class ExtraDataCollection
        {
            private readonly Dictionary<string, string> _data = new Dictionary<string, string>();

            public void Add(string key, string value) => _data[key] = value;

            public T Get<T>(string key) => (T)(object)_data[key];

            public bool TryGet(string key, out string value) => _data.TryGetValue(key, out value);

            // The extra data as a Bundle (a widget instance's content at launch).
            internal Bundle ToBundle()
            {
                var bundle = new Bundle();
                foreach (KeyValuePair<string, string> item in _data)
                    bundle.AddItem(item.Key, item.Value);
                return bundle;
            }
        }
    }

    public class ReceivedAppControl : AppControl
    {
        public void ReplyToLaunchRequest(AppControl replyRequest, AppControlReplyResult result)
        {
            Host.Print("reply to launcher: " + result);
        }
    }
}
