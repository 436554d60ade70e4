/*
 * Runs the data-control provider app with consumer lines from the host and checks two things for
 * each request: the line the provider logs and the host's report of the answer. One run registers
 * a change listener first, and the other does not.
 */
using NUnit.Framework;

namespace Tests
{
    // 021 DataControlProviderTestApp: the host's consumer requests reach its three providers.
    public class DataControlTests
    {
        [Test]
        public void ProvidersAnswerSqlAndMapRequests()
        {
            // "listen Dictionary1" comes first so that the later insert into Dictionary1 is
            // reported as a data change. An sql line names the provider, then the operation, then
            // column and value pairs. Update puts its where clause first: "update id=1 word bye"
            // becomes UPDATE Dictionary SET word = 'bye' WHERE id=1.
            string output = AppRun.Run("DataControlProviderTestApp", new string[0],
                "listen Dictionary1",
                "sql Dictionary1 insert word hello",
                "sql Dictionary update id=1 word bye",
                "sql Dictionary2 delete id=2",
                "sql Dictionary bulkinsert test a test b",
                "map Dictionary2 get k",
                "map Dictionary add k v",
                "map Dictionary set k v w",
                "map Dictionary remove k w",
                "map Dictionary bulkadd k v");

            // In each of these expectations, the provider's log line is followed directly by the
            // host's line for the same request, so a request's handling and its answer must be
            // printed next to each other.
            StringAssert.Contains("E/+datacontrol_ 1p: provider !!! @@@@! DataChangeListenRequestResult host\nhost: Dictionary1 listen: Success", output);
            StringAssert.Contains("OnInsert INSERT INTO Dictionary1 (word) VALUES ('hello')\nhost: data change to host: Dictionary1 Inserted {\"word\":\"hello\"}\nhost: Dictionary1 sql insert: rowId 0 result True", output);
            StringAssert.Contains("OnUpdate UPDATE Dictionary SET word = 'bye' WHERE id=1\nhost: Dictionary sql update: result True", output);
            StringAssert.Contains("E/+datacontrol_ 2p: provider !!! @@@@! OnDelete DELETE FROM Dictionary2 WHERE id=2\nhost: Dictionary2 sql delete: result True", output);
            // The bulk insert sent "test a test b", and the provider logs "a" and "b" in that
            // order.
            StringAssert.Contains("E/ProviderTestApp: datacontrol a\nE/ProviderTestApp: datacontrol b", output);
            // The bulk results the host reports hold three entries whose values were not in the
            // request, each paired with 0.
            StringAssert.Contains("host: Dictionary sql bulkinsert: [{\"test\":\"test123\"} 0, {\"test\":\"test777\"} 0, {\"test\":\"test!!!!\"} 0] result True", output);
            // A get of key k from Dictionary2 is answered with three values.
            StringAssert.Contains("host: Dictionary2 map get: [map1, map2, map3] result True", output);
            StringAssert.Contains("host: Dictionary map add: result True", output);
            StringAssert.Contains("host: Dictionary map set: result True", output);
            StringAssert.Contains("host: Dictionary map remove: result True", output);
            StringAssert.Contains("host: Dictionary map bulkadd: [{\"test\":\"test333\"} 0] result True", output);
        }

        [Test]
        public void UnlistenedInsertNotifiesNobodyAndUnoverriddenRequestFails()
        {
            // This run has no listen line first. The expectations are that the insert prints no
            // data-change line at all, that a bulk add to Dictionary1 reports an empty list with
            // False, and that a provider name nobody owns gets "no provider".
            string output = AppRun.Run("DataControlProviderTestApp", new string[0], "sql Dictionary insert word hello", "map Dictionary1 bulkadd k v", "map Nothing get k");

            StringAssert.DoesNotContain("data change", output);
            StringAssert.Contains("host: Dictionary1 map bulkadd: [] result False", output);
            StringAssert.Contains("host: Nothing: no provider", output);
        }
    }
}
