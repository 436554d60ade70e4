// Stand-in for the results of Tizen.Applications.DataControl: each keeps the answer that the host
// prints to the consumer.
using System.Collections.Generic;
using System.Linq;

namespace Tizen.Applications.DataControl
{
    /// <summary>
    /// Only two of the Tizen result types are here; the Tizen enum also has OutOfMemory,
    /// InvalidParameter, PermissionDenied and MaxExceed.
    /// </summary>
    public enum ResultType
    {
        Success = 0,
        IoError = -5,
    }

    public enum ChangeType
    {
        Inserted = 1,
    }

    public class BulkData
    {
        private readonly List<Bundle> _data = new List<Bundle>();

        public void Add(Bundle data) => _data.Add(data);

        public int GetCount() => _data.Count;

        public Bundle GetData(int index) => _data[index];
    }

    public class BulkResultData
    {
        private readonly List<string> _results = new List<string>();

        public void Add(Bundle data, int result) => _results.Add(data.Encode() + " " + result);

        public override string ToString() => "[" + string.Join(", ", _results) + "]";
    }

    public class InsertResult
    {
        internal readonly string Answer;

        public InsertResult(long rowID, bool result) => Answer = "rowId " + rowID + " result " + result;
    }

    public class UpdateResult
    {
        internal readonly string Answer;

        public UpdateResult(bool result) => Answer = "result " + result;
    }

    public class DeleteResult
    {
        internal readonly string Answer;

        public DeleteResult(bool result) => Answer = "result " + result;
    }

    public class BulkInsertResult
    {
        internal readonly string Answer;

        public BulkInsertResult(BulkResultData bulkResultData, bool result) => Answer = bulkResultData + " result " + result;
    }

    public class DataChangeListenResult
    {
        internal readonly ResultType Result;

        public DataChangeListenResult(ResultType result) => Result = result;
    }

    public class MapGetResult
    {
        internal readonly string Answer;

        public MapGetResult(string[] valueList, bool result) => Answer = "[" + string.Join(", ", valueList ?? new string[0]) + "] result " + result;
    }

    public class MapAddResult
    {
        internal readonly string Answer;

        public MapAddResult(bool result) => Answer = "result " + result;
    }

    public class MapSetResult
    {
        internal readonly string Answer;

        public MapSetResult(bool result) => Answer = "result " + result;
    }

    public class MapRemoveResult
    {
        internal readonly string Answer;

        public MapRemoveResult(bool result) => Answer = "result " + result;
    }

    public class MapBulkAddResult
    {
        internal readonly string Answer;

        public MapBulkAddResult(BulkResultData bulkResultData, bool result) => Answer = bulkResultData + " result " + result;
    }
}
