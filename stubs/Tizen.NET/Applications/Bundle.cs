// Stand-in for Tizen.Applications.Bundle: string items, encoded as a JSON object that Decode reverses.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace Tizen.Applications
{
    public class Bundle : IDisposable
    {
        private static readonly JsonSerializerOptions Options = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        private readonly Dictionary<string, string> _items = new Dictionary<string, string>();

        public void AddItem(string key, string value) => _items.Add(key, value);

        public object GetItem(string key) => _items[key];

        public T GetItem<T>(string key) => (T)(object)_items[key];

        // Its items as key value words (the form of launch extras and host event lines).
        internal IEnumerable<string> Words => _items.SelectMany(item => new[] { item.Key, item.Value });

        public string Encode() => JsonSerializer.Serialize(_items, Options);

        public static Bundle Decode(string bundleRaw)
        {
            var bundle = new Bundle();
            foreach (var item in JsonSerializer.Deserialize<Dictionary<string, string>>(bundleRaw))
                bundle.AddItem(item.Key, item.Value);
            return bundle;
        }

        public void Dispose()
        {
        }
    }
}
