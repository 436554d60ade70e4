// Stand-in for Tizen.Applications.DataControl.Provider. The host's "sql" / "map" / "listen" events are
// a consumer's requests: an insert, update or delete reaches the provider as the SQL statement built
// on the table named by the data id; the provider's answer is printed as "host: ...". A request that
// the provider does not override answers failure.
using System.Collections.Generic;
using System.Linq;

namespace Tizen.Applications.DataControl
{
    /// <summary>
    /// Tizen's Provider also answers select requests through OnSelect, which this stub lacks, so a
    /// "sql DATAID select" event gets "unknown request" from Answer.
    /// </summary>
    public abstract class Provider
    {
        // The app id of the consumer: the host itself.
        private const string Consumer = "host";
        private static readonly Dictionary<string, Provider> Running = new Dictionary<string, Provider>();
        private bool _listened;

        public Provider(string dataID) => DataID = dataID;

        public string DataID { get; }

        public void Run() => Running[DataID] = this;

        public void SendDataChange(ChangeType type, Bundle changedData)
        {
            if (_listened)
                Host.Print("data change to " + Consumer + ": " + DataID + " " + type + " " + changedData.Encode());
        }

        /// <summary>
        /// In Tizen, OnInsert, OnUpdate and OnDelete are abstract and every provider must override
        /// them; here they are virtual and answer failure when not overridden.
        /// </summary>
        protected virtual InsertResult OnInsert(string query, Bundle insertData) => new InsertResult(0, false);

        protected virtual UpdateResult OnUpdate(string query, string where, Bundle updateData) => new UpdateResult(false);

        protected virtual DeleteResult OnDelete(string query, string where) => new DeleteResult(false);

        protected virtual BulkInsertResult OnBulkInsert(IEnumerable<string> queryList, BulkData bulkInsertData) => new BulkInsertResult(new BulkResultData(), false);

        protected virtual DataChangeListenResult OnDataChangeListenRequest(string requestAppID) => new DataChangeListenResult(ResultType.IoError);

        protected virtual MapGetResult OnMapGet(string key) => new MapGetResult(null, false);

        protected virtual MapAddResult OnMapAdd(string key, string value) => new MapAddResult(false);

        protected virtual MapSetResult OnMapSet(string key, string oldValue, string newValue) => new MapSetResult(false);

        protected virtual MapRemoveResult OnMapRemove(string key, string value) => new MapRemoveResult(false);

        protected virtual MapBulkAddResult OnMapBulkAdd(BulkData bulkAddData) => new MapBulkAddResult(new BulkResultData(), false);

        // "sql DATAID insert|update|delete|bulkinsert ...", "map DATAID get|add|set|remove|bulkadd ...", "listen DATAID".
        internal static void HandleRequest(string kind, string[] words)
        {
            if (!Running.TryGetValue(words[0], out Provider provider))
            {
                Host.Print(words[0] + ": no provider");
                return;
            }
            string request = kind == "listen" ? "listen" : kind + " " + words[1];
            Host.Print(provider.DataID + " " + request + ": " + provider.Answer(request, words.Skip(2).ToArray()));
        }

        private string Answer(string request, string[] a)
        {
            switch (request)
            {
                case "sql insert":
                    return OnInsert(InsertQuery(a), BundleOf(a)).Answer;
                case "sql update":
                    string set = string.Join(", ", Pairs(a.Skip(1).ToArray()).Select(p => p.Key + " = '" + p.Value + "'"));
                    return OnUpdate("UPDATE " + DataID + " SET " + set + " WHERE " + a[0], a[0], BundleOf(a.Skip(1).ToArray())).Answer;
                case "sql delete":
                    return OnDelete("DELETE FROM " + DataID + " WHERE " + a[0], a[0]).Answer;
                case "sql bulkinsert":
                    return OnBulkInsert(Pairs(a).Select(p => InsertQuery(new[] { p.Key, p.Value })).ToList(), BulkDataOf(a)).Answer;
                case "listen":
                    ResultType result = OnDataChangeListenRequest(Consumer).Result;
                    _listened |= result == ResultType.Success;
                    return result.ToString();
                case "map get":
                    return OnMapGet(a[0]).Answer;
                case "map add":
                    return OnMapAdd(a[0], a[1]).Answer;
                case "map set":
                    return OnMapSet(a[0], a[1], a[2]).Answer;
                case "map remove":
                    return OnMapRemove(a[0], a[1]).Answer;
                case "map bulkadd":
                    return OnMapBulkAdd(BulkDataOf(a)).Answer;
            }
            return "unknown request";
        }

        private static IEnumerable<KeyValuePair<string, string>> Pairs(string[] a) =>
            Enumerable.Range(0, a.Length / 2).Select(i => new KeyValuePair<string, string>(a[2 * i], a[2 * i + 1]));

        private string InsertQuery(string[] a) =>
            "INSERT INTO " + DataID + " (" + string.Join(", ", Pairs(a).Select(p => p.Key)) + ") VALUES (" + string.Join(", ", Pairs(a).Select(p => "'" + p.Value + "'")) + ")";

        private static Bundle BundleOf(string[] a)
        {
            var bundle = new Bundle();
            foreach (var pair in Pairs(a))
                bundle.AddItem(pair.Key, pair.Value);
            return bundle;
        }

        // One bundle a key value pair.
        private static BulkData BulkDataOf(string[] a)
        {
            var data = new BulkData();
            foreach (var pair in Pairs(a))
                data.Add(BundleOf(new[] { pair.Key, pair.Value }));
            return data;
        }
    }
}
