using System.Collections.Generic;
using System.Linq;
using Tizen;
using Tizen.Applications;
using Tizen.Applications.DataControl;

namespace DataControlProviderTestApp
{
    /// <summary>
    /// SERVICE APP
    /// </summary>
    class App : ServiceApplication
    {
        protected override void OnCreate()
        {
            // The base service setup runs before any provider is created or started.
            base.OnCreate();
            // Each provider is registered under its own data ID, and a consumer reaches it only by
            // naming that ID: "Dictionary", "Dictionary1" or "Dictionary2".
            MyProvider provider = new MyProvider("Dictionary");
            // Each provider is started once, right after it is constructed, in the order
            // MyProvider, MyProvider1, MyProvider2. The instances are held only in locals of this
            // method.
            provider.Run();

            MyProvider1 provider1 = new MyProvider1("Dictionary1");
            provider1.Run();

            MyProvider2 provider2 = new MyProvider2("Dictionary2");
            provider2.Run();
        }

        /// <summary>
        /// The data provider class that is to be inherited. By implementing a data component, the data control provider application creates the database and performs
        /// functions such as adding, viewing, and modifying data.
        /// </summary>
        public class MyProvider : Provider
        {
            /// <summary>
            /// Every handler in this class reports success. Apart from logging, the incoming keys,
            /// values, queries and bundles do not change what is returned.
            /// </summary>
            private const string LogTag = "ProviderTestApp";
            public MyProvider(string dataId) : base(dataId)
            {
            }

            protected override BulkInsertResult OnBulkInsert(IEnumerable<string> queryList, BulkData bulkInsertData)
            {
                Log.Error(LogTag, "datacontrol  OnBulkInsert " + bulkInsertData.GetCount());
                // Each entry is expected to carry a string under "test". GetCount() is called
                // again on every pass of the loop.
                for (int i = 0; i < bulkInsertData.GetCount(); i++)
                {
                    Log.Error(LogTag, "datacontrol " + bulkInsertData.GetData(i).GetItem<string>("test"));
                }

                BulkResultData resultData = new BulkResultData();
                foreach (string item in queryList)
                {
                    // Query strings go out under the tag "gg", not LogTag, so a log filter on
                    // "ProviderTestApp" will not show them; MyProvider1 and MyProvider2 log them
                    // under their own LogTag.
                    Log.Error("gg", "provider !!! @@@@! OnBulkInsert " + item);
                }

                Bundle temp1 = new Bundle();
                temp1.AddItem("test", "test123");
                Bundle temp2 = new Bundle();
                temp2.AddItem("test", "test777");
                Bundle temp3 = new Bundle();
                temp3.AddItem("test", "test!!!!");
                // The reply always holds these three bundles, each with result 0, whatever was
                // sent. A bulk insert of 5 entries gets 3 results back, and so does one of 1
                // entry.
                resultData.Add(temp1, 0);
                resultData.Add(temp2, 0);
                resultData.Add(temp3, 0);

                return new BulkInsertResult(resultData, true);
            }

            protected override DataChangeListenResult OnDataChangeListenRequest(string requestAppID)
            {
                Log.Error(LogTag, "provider !!! @@@@! DataChangeListenRequestResult " + requestAppID);
                // Every requesting app ID is accepted, so any app that asks will receive the
                // notices sent by SendDataChange.
                return new DataChangeListenResult(ResultType.Success);
            }

            protected override InsertResult OnInsert(string query, Bundle insertData)
            {
                // rowId is 0 for every insert, so callers cannot tell rows apart by the returned
                // ID.
                long rowId = 0;
                bool success = true;

                Log.Error(LogTag, "provider !!! @@@@! OnInsert " + query);

                // Listeners are told of the insert before the result goes back to the caller, and
                // they receive the caller's own bundle. Only inserts raise a change notice here;
                // OnUpdate and OnDelete send none.
                SendDataChange(ChangeType.Inserted, insertData);
                return new InsertResult(rowId, success);

            }

            protected override UpdateResult OnUpdate(string query, string where, Bundle updateData)
            {
                bool success = true;

                // The where clause and updateData are ignored; the result is success for any
                // input.
                Log.Error(LogTag, "provider !!! @@@@! OnUpdate " + query);

                return new UpdateResult(success);

            }

            protected override DeleteResult OnDelete(string query, string where)
            {
                bool success = true;

                // The where clause is ignored; the result is success for any input.
                Log.Error(LogTag, "provider !!! @@@@! OnDelete " + query);

                return new DeleteResult(success);


            }

            /// <summary>
            /// Gets the value of a specific key.
            /// </summary>
            /// <param name="key">Key</param>
            /// <returns>The result of the value of the specific key that was retrieved from the data control provider application</returns>
            /// <since_tizen> 3 </since_tizen>
            protected override MapGetResult OnMapGet(string key)
            {
                Log.Error(LogTag, "provider !!! @@@@! OnMapGet ");
                // The same three values come back for any key, including one that was never added.
                string[] values = { "map1", "map2", "map3" };
                return new MapGetResult(values, true);
            }

            /// <summary>
            /// Adds a specific key-value pair that does not exist.
            /// </summary>
            /// <param name="key">Key</param>
            /// <param name="value">Value</param>
            /// <returns>The add result value of the specific key-value pair from the data control provider</returns>
            /// <since_tizen> 3 </since_tizen>
            protected override MapAddResult OnMapAdd(string key, string value)
            {
                Log.Error(LogTag, "provider !!! @@@@! OnMapAdd ");
                // Reports success for any key and value. Nothing is stored, so a later OnMapGet
                // returns the same three values as before.
                return new MapAddResult(true);
            }

            /// <summary>
            /// Resets the value of a specific key.
            /// </summary>
            /// <param name="key">Key</param>
            /// <param name="oldValue">Old value</param>
            /// <param name="newValue">New value</param>
            /// <returns>The Set result value of a specific key from the data control provider</returns>
            /// <since_tizen> 3 </since_tizen>
            protected override MapSetResult OnMapSet(string key, string oldValue, string newValue)
            {
                // Reports success even when oldValue does not match anything.
                Log.Error(LogTag, "provider !!! @@@@! OnMapSet ");
                return new MapSetResult(true);
            }

            /// <summary>
            /// Removes a specific key-value pair.
            /// </summary>
            /// <param name="key">Key</param>
            /// <param name="value">Value</param>
            /// <returns>The Remove result value of a specific key-value pair from the data control provider</returns>
            /// <since_tizen> 3 </since_tizen>
            protected override MapRemoveResult OnMapRemove(string key, string value)
            {
                // Reports success for any pair, including one that was never added.
                Log.Error(LogTag, "provider !!! @@@@! OnMapRemove ");
                return new MapRemoveResult(true);
            }

            /// <summary>
            /// Adds key-value pairs in bulk.
            /// </summary>
            /// <param name="bulkAddData">BulkData</param>
            /// <returns>The BulkAdd result value of the key-value pair from the data control provider</returns>
            /// <since_tizen> 3 </since_tizen>
            protected override MapBulkAddResult OnMapBulkAdd(BulkData bulkAddData)
            {
                Log.Error(LogTag, "provider !!! @@@@! OnMapBulkAdd ");
                // One result bundle with result 0 comes back however many pairs were sent. A bulk
                // add of 4 pairs gets 1 result.
                BulkResultData resultData = new BulkResultData();
                Bundle temp1 = new Bundle();
                temp1.AddItem("test", "test333");
                resultData.Add(temp1, 0);
                return new MapBulkAddResult(resultData, true);
            }
        }

        /// <summary>
        /// Behaves like MyProvider under its own data ID and log tag. It does not override
        /// OnMapBulkAdd, so map bulk adds to this provider get the base Provider handling instead
        /// of the single-bundle reply.
        /// </summary>
        public class MyProvider1 : Provider
        {
            private const string LogTag = "+datacontrol_ 1p";
            public MyProvider1(string dataId) : base(dataId)
            {
            }

            protected override BulkInsertResult OnBulkInsert(IEnumerable<string> queryList, BulkData bulkInsertData)
            {
                Log.Error(LogTag, "datacontrol  OnBulkInsert " + bulkInsertData.GetCount());
                for (int i = 0; i < bulkInsertData.GetCount(); i++)
                {
                    Log.Error(LogTag, "datacontrol " + bulkInsertData.GetData(i).GetItem<string>("test"));
                }

                BulkResultData resultData = new BulkResultData();
                foreach (string item in queryList)
                {
                    Log.Error(LogTag, "provider !!! @@@@! OnBulkInsert " + item);
                }

                Bundle temp1 = new Bundle();
                temp1.AddItem("test", "test123");
                Bundle temp2 = new Bundle();
                temp2.AddItem("test", "test777");
                Bundle temp3 = new Bundle();
                temp3.AddItem("test", "test!!!!");
                resultData.Add(temp1, 0);
                resultData.Add(temp2, 0);
                resultData.Add(temp3, 0);

                return new BulkInsertResult(resultData, true);
            }

            protected override DataChangeListenResult OnDataChangeListenRequest(string requestAppID)
            {
                Log.Error(LogTag, "provider !!! @@@@! DataChangeListenRequestResult " + requestAppID);
                return new DataChangeListenResult(ResultType.Success);
            }

            protected override InsertResult OnInsert(string query, Bundle insertData)
            {
                long rowId = 0;
                bool success = true;

                Log.Error(LogTag, "provider !!! @@@@! OnInsert " + query);

                // As in MyProvider, listeners get the caller's bundle before the insert result is
                // returned.
                SendDataChange(ChangeType.Inserted, insertData);
                return new InsertResult(rowId, success);

            }

            protected override UpdateResult OnUpdate(string query, string where, Bundle updateData)
            {
                bool success = true;

                Log.Error(LogTag, "provider !!! @@@@! OnUpdate " + query);

                return new UpdateResult(success);

            }

            protected override DeleteResult OnDelete(string query, string where)
            {
                bool success = true;

                Log.Error(LogTag, "provider !!! @@@@! OnDelete " + query);

                return new DeleteResult(success);


            }

            /// <summary>
            /// Gets the value of a specific key.
            /// </summary>
            /// <param name="key">Key</param>
            /// <returns>The result of the value of the specific key that was retrieved from the data control provider application</returns>
            /// <since_tizen> 3 </since_tizen>
            protected override MapGetResult OnMapGet(string key)
            {
                Log.Error(LogTag, "provider !!! @@@@! OnMapGet ");
                string[] values = { "map1", "map2", "map3" };
                return new MapGetResult(values, true);
            }

            /// <summary>
            /// Adds a specific key-value pair that does not exist.
            /// </summary>
            /// <param name="key">Key</param>
            /// <param name="value">Value</param>
            /// <returns>The add result value of the specific key-value pair from the data control provider</returns>
            /// <since_tizen> 3 </since_tizen>
            protected override MapAddResult OnMapAdd(string key, string value)
            {
                Log.Error(LogTag, "provider !!! @@@@! OnMapAdd ");
                return new MapAddResult(true);
            }

            /// <summary>
            /// Resets the value of a specific key.
            /// </summary>
            /// <param name="key">Key</param>
            /// <param name="oldValue">Old value</param>
            /// <param name="newValue">New value</param>
            /// <returns>The Set result value of a specific key from the data control provider</returns>
            /// <since_tizen> 3 </since_tizen>
            protected override MapSetResult OnMapSet(string key, string oldValue, string newValue)
            {
                Log.Error(LogTag, "provider !!! @@@@! OnMapSet ");
                return new MapSetResult(true);
            }

            /// <summary>
            /// Removes a specific key-value pair.
            /// </summary>
            /// <param name="key">Key</param>
            /// <param name="value">Value</param>
            /// <returns>The Remove result value of a specific key-value pair from the data control provider</returns>
            /// <since_tizen> 3 </since_tizen>
            protected override MapRemoveResult OnMapRemove(string key, string value)
            {
                Log.Error(LogTag, "provider !!! @@@@! OnMapRemove ");
                return new MapRemoveResult(true);
            }

        }

        /// <summary>
        /// Behaves like MyProvider1 under its own data ID and log tag. It also leaves OnMapBulkAdd
        /// to the base Provider.
        /// </summary>
        public class MyProvider2 : Provider
        {
            private const string LogTag = "+datacontrol_ 2p";
            public MyProvider2(string dataId) : base(dataId)
            {
            }

            protected override BulkInsertResult OnBulkInsert(IEnumerable<string> queryList, BulkData bulkInsertData)
            {
                Log.Error(LogTag, "datacontrol  OnBulkInsert " + bulkInsertData.GetCount());
                for (int i = 0; i < bulkInsertData.GetCount(); i++)
                {
                    Log.Error(LogTag, "datacontrol " + bulkInsertData.GetData(i).GetItem<string>("test"));
                }

                BulkResultData resultData = new BulkResultData();
                foreach (string item in queryList)
                {
                    Log.Error(LogTag, "provider !!! @@@@! OnBulkInsert " + item);
                }

                Bundle temp1 = new Bundle();
                temp1.AddItem("test", "test123");
                Bundle temp2 = new Bundle();
                temp2.AddItem("test", "test777");
                Bundle temp3 = new Bundle();
                temp3.AddItem("test", "test!!!!");
                resultData.Add(temp1, 0);
                resultData.Add(temp2, 0);
                resultData.Add(temp3, 0);

                return new BulkInsertResult(resultData, true);
            }

            protected override DataChangeListenResult OnDataChangeListenRequest(string requestAppID)
            {
                Log.Error(LogTag, "provider !!! @@@@! DataChangeListenRequestResult " + requestAppID);
                return new DataChangeListenResult(ResultType.Success);
            }

            protected override InsertResult OnInsert(string query, Bundle insertData)
            {
                long rowId = 0;
                bool success = true;

                Log.Error(LogTag, "provider !!! @@@@! OnInsert " + query);

                // As in MyProvider, listeners get the caller's bundle before the insert result is
                // returned.
                SendDataChange(ChangeType.Inserted, insertData);
                return new InsertResult(rowId, success);

            }

            protected override UpdateResult OnUpdate(string query, string where, Bundle updateData)
            {
                bool success = true;

                Log.Error(LogTag, "provider !!! @@@@! OnUpdate " + query);

                return new UpdateResult(success);

            }

            protected override DeleteResult OnDelete(string query, string where)
            {
                bool success = true;

                Log.Error(LogTag, "provider !!! @@@@! OnDelete " + query);

                return new DeleteResult(success);


            }

            /// <summary>
            /// Gets the value of a specific key.
            /// </summary>
            /// <param name="key">Key</param>
            /// <returns>The result of the value of the specific key that was retrieved from the data control provider application</returns>
            /// <since_tizen> 3 </since_tizen>
            protected override MapGetResult OnMapGet(string key)
            {
                Log.Error(LogTag, "provider !!! @@@@! OnMapGet ");
                string[] values = { "map1", "map2", "map3" };
                return new MapGetResult(values, true);
            }

            /// <summary>
            /// Adds a specific key-value pair that does not exist.
            /// </summary>
            /// <param name="key">Key</param>
            /// <param name="value">Value</param>
            /// <returns>The add result value of the specific key-value pair from the data control provider</returns>
            /// <since_tizen> 3 </since_tizen>
            protected override MapAddResult OnMapAdd(string key, string value)
            {
                Log.Error(LogTag, "provider !!! @@@@! OnMapAdd ");
                return new MapAddResult(true);
            }

            /// <summary>
            /// Resets the value of a specific key.
            /// </summary>
            /// <param name="key">Key</param>
            /// <param name="oldValue">Old value</param>
            /// <param name="newValue">New value</param>
            /// <returns>The Set result value of a specific key from the data control provider</returns>
            /// <since_tizen> 3 </since_tizen>
            protected override MapSetResult OnMapSet(string key, string oldValue, string newValue)
            {
                Log.Error(LogTag, "provider !!! @@@@! OnMapSet ");
                return new MapSetResult(true);
            }

            /// <summary>
            /// Removes a specific key-value pair.
            /// </summary>
            /// <param name="key">Key</param>
            /// <param name="value">Value</param>
            /// <returns>The Remove result value of a specific key-value pair from the data control provider</returns>
            /// <since_tizen> 3 </since_tizen>
            protected override MapRemoveResult OnMapRemove(string key, string value)
            {
                Log.Error(LogTag, "provider !!! @@@@! OnMapRemove ");
                return new MapRemoveResult(true);
            }

        }

        /// <summary>
        /// Only the base handling runs. App control requests do not reach the providers.
        /// </summary>
        protected override void OnAppControlReceived(AppControlReceivedEventArgs e)
        {
            //APP_CONTROL
            base.OnAppControlReceived(e);
        }

        protected override void OnDeviceOrientationChanged(DeviceOrientationEventArgs e)
        {
            //DEVICE_ORIENTATION_CHANGED
            base.OnDeviceOrientationChanged(e);
        }

        protected override void OnLocaleChanged(LocaleChangedEventArgs e)
        {
            //OS LANGUAGE CHANGED
            base.OnLocaleChanged(e);
        }

        protected override void OnLowBattery(LowBatteryEventArgs e)
        {
            //LOW_BATTERY_POWER_OFF
            base.OnLowBattery(e);

        }

        protected override void OnLowMemory(LowMemoryEventArgs e)
        {
            //LOW_MEMORY
            base.OnLowMemory(e);

        }

        protected override void OnRegionFormatChanged(RegionFormatChangedEventArgs e)
        {
            //OS REGION_FORMAT CHANGED
            base.OnRegionFormatChanged(e);

        }

        /// <summary>
        /// Only the base handling runs. No provider state is saved or released here.
        /// </summary>
        protected override void OnTerminate()
        {
            //APP_TERMINATE
            base.OnTerminate();
        }

        static void Main(string[] args)
        {
            // OnCreate and the other lifecycle overrides below are called from within app.Run.
            var app = new App();
            app.Run(args);
        }
    }
}
