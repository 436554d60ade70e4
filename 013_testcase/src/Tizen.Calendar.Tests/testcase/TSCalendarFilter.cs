/*
 * Runs NUnit checks of CalendarFilter construction, AddCondition and AddFilter, with the expected
 * outcome tied to whether the device has the calendar feature. Most positive tests hand the work
 * to every ViewTestHelper in CalendarTestHelper.ViewTestHelpers by calling the helper method of
 * the same name. The three negative tests build filters directly and expect ArgumentException. A
 * one-time setup stores the feature flag in isCalendarSupported, and every test reads that flag to
 * accept NotSupportedException only when the feature is absent.
 */
using NUnit.Framework;
using System;
using Tizen.System;
using Tizen.Pims.Calendar;

namespace Tizen.Pims.Calendar.Tests
{
    [TestFixture]
    [Description("Tizen.Pims.Calendar.CalendarFilter Tests")]
    public class CalendarFilterTests
    {
        /// <summary>
        /// Log tag for every Debug message in this fixture, so the set-up, tear-down, test-name and
        /// error lines can be filtered together in the device log.
        /// </summary>
        private const string TAG = "Tizen.Calendar.Test";
        /// <summary>
        /// Starts false and is assigned once by OneTimeInit before any test runs. Tests read it
        /// only inside their NotSupportedException handlers, where a true value turns that
        /// exception into a failure.
        /// </summary>
        private bool isCalendarSupported = false;
        
        /// <summary>
        /// NUnit runs this once for the whole fixture, before the first test, so the feature flag
        /// is ready for every handler below.
        /// </summary>
        [OneTimeSetUp]
        public void OneTimeInit()
        {
            // Reads the calendar feature key from platform system information, and the bool is
            // written into the field through the out parameter. The method's return value is
            // ignored, so a failed lookup is not reported here.
            Information.TryGetValue("http://tizen.org/feature/calendar", out isCalendarSupported);
        }

        /// <summary>
        /// Runs before each test. It only logs, so no per-test state is built here, and each test
        /// creates and disposes its own filters.
        /// </summary>
        [SetUp]
        public void Init()
        {
            // Marks the start of each test in the log, which helps match helper failures to the
            // test that ran them.
            Tizen.Log.Debug(TAG, "Set up");
        }

        /// <summary>
        /// Runs after each test, whether it passed or failed. It only logs; filter cleanup is
        /// handled inside each test's finally block.
        /// </summary>
        [TearDown]
        public void Destroy()
        {
            Tizen.Log.Debug(TAG, "Tear Down");
        }
        //& purpose: Test Creation Filter with ConditionWithStringValue
        //& condition: Create CalendarFilter with conditions
        //& expected: return native equivalent of data type is same.
        //& type: auto
        [Test]
        [Category("P1")]
        [Description("Test creating a CalendarFilter with a condition for a string type property")]
        [Property("SPEC", "Tizen.Pims.Calendar.CalendarFilter.CalendarFilter C")]
        [Property("SPEC_URL", "-")]
        [Property("CRITERIA", "CONSTR")]
        [Property("AUTHOR", "Jane Doe, jane.doe@mail.example")]
        [Property("COVPARAM", "string, Uint, StringMatchType, string")]
        public void CalendarFilter_INIT_WITH_STRING()
        {
            // Logging the test name first separates this test's output from the helper calls that
            // follow.
            Tizen.Log.Debug(TAG, "CalendarFilter_INIT_WITH_STRING");

            // A NotSupportedException from any helper ends the loop at once, so later helpers are
            // not run; the test then passes only when the feature is absent.
            try
            {
                // Runs the string-condition construction check once for each helper in the shared
                // list. An empty list would let the test pass without exercising anything.
                foreach (ViewTestHelper helper in CalendarTestHelper.ViewTestHelpers)
                {
                    helper.CalendarFilter_INIT_WITH_STRING();
                }
            }
            catch (NotSupportedException)
            {
                // On a device that reports calendar support, this exception is unexpected, so
                // IsTrue(!true) fails the test with the given message.
                Assert.IsTrue(!isCalendarSupported, "Invalid NotSupportedException");
            }
            catch (Exception ex)
            {
                // The message is logged before failing so it also lands in the device log under
                // TAG. Assert.Fail then throws and reports the same text to NUnit.
                Tizen.Log.Debug(TAG, ex.Message);
                Assert.Fail(ex.Message);
            }
        }

        //& purpose: Test Creation Filter with ConditionWithIntegerValue
        //& condition: Create CalendarFilter with conditions
        //& expected: return native equivalent of data type is same.
        //& type: auto
        [Test]
        [Category("P1")]
        [Description("Test creating a CalendarFilter with a condition for an integer type property")]
        [Property("SPEC", "Tizen.Pims.Calendar.CalendarFilter.CalendarFilter C")]
        [Property("SPEC_URL", "-")]
        [Property("CRITERIA", "CONSTR")]
        [Property("AUTHOR", "Jane Doe, jane.doe@mail.example")]
        [Property("COVPARAM", "string, Uint, IntegerMatchType, int")]
        public void CalendarFilter_INIT_WITH_INTEGER()
        {
            Tizen.Log.Debug(TAG, "CalendarFilter_INIT_WITH_INTEGER");

            try
            {
                // Runs the integer-value construction check for each helper in turn. The first
                // exception stops the loop and is sorted by the handlers below.
                foreach (ViewTestHelper helper in CalendarTestHelper.ViewTestHelpers)
                {
                    helper.CalendarFilter_INIT_WITH_INTEGER();
                }
            }
            catch (NotSupportedException)
            {
                // Passes only when the feature flag is false. With support present, a
                // NotSupportedException from any helper counts as a failure.
                Assert.IsTrue(!isCalendarSupported, "Invalid NotSupportedException");
            }
            catch (Exception ex)
            {
                // Any other exception, including an assertion thrown inside a helper, is caught
                // here, logged and then re-raised as a failure with its message.
                Tizen.Log.Debug(TAG, ex.Message);
                Assert.Fail(ex.Message);
            }
        }

        //& purpose: Test Creation Filter with ConditionWithLongValue
        //& condition: Create CalendarFilter with conditions
        //& expected: return native equivalent of data type is same.
        //& type: auto
        [Test]
        [Category("P1")]
        [Description("Test creating a CalendarFilter with a condition for a long type property")]
        [Property("SPEC", "Tizen.Pims.Calendar.CalendarFilter.CalendarFilter C")]
        [Property("SPEC_URL", "-")]
        [Property("CRITERIA", "CONSTR")]
        [Property("AUTHOR", "Jane Doe, jane.doe@mail.example")]
        [Property("COVPARAM", "string, Uint, IntegerMatchType, Int64")]
        public void CalendarFilter_INIT_WITH_LONG()
        {
            Tizen.Log.Debug(TAG, "CalendarFilter_INIT_WITH_LONG");

            try
            {
                // Each helper runs its long-value (Int64) construction check. The control flow is
                // the same as in the integer test; only the helper method differs.
                foreach (ViewTestHelper helper in CalendarTestHelper.ViewTestHelpers)
                {
                    helper.CalendarFilter_INIT_WITH_LONG();
                }
            }
            catch (NotSupportedException)
            {
                // The same feature gate as the other tests: NotSupportedException is accepted only
                // when isCalendarSupported is false.
                Assert.IsTrue(!isCalendarSupported, "Invalid NotSupportedException");
            }
            catch (Exception ex)
            {
                Tizen.Log.Debug(TAG, ex.Message);
                Assert.Fail(ex.Message);
            }
        }

        //& purpose: Test Creation Filter with ConditionWithDoubleValue
        //& condition: Create CalendarFilter with conditions
        //& expected: return native equivalent of data type is same.
        //& type: auto
        [Test]
        [Category("P1")]
        [Description("Test creating a CalendarFilter with a condition for a double type property")]
        [Property("SPEC", "Tizen.Pims.Calendar.CalendarFilter.CalendarFilter C")]
        [Property("SPEC_URL", "-")]
        [Property("CRITERIA", "CONSTR")]
        [Property("AUTHOR", "Jane Doe, jane.doe@mail.example")]
        [Property("COVPARAM", "string, Uint, IntegerMatchType, Double")]
        public void CalendarFilter_INIT_WITH_DOUBLE()
        {
            Tizen.Log.Debug(TAG, "CalendarFilter_INIT_WITH_DOUBLE");

            try
            {
                // Runs the double-value construction check per helper. A failure in one helper
                // stops the remaining helpers from running.
                foreach (ViewTestHelper helper in CalendarTestHelper.ViewTestHelpers)
                {
                    helper.CalendarFilter_INIT_WITH_DOUBLE();
                }
            }
            catch (NotSupportedException)
            {
                // Accepts NotSupportedException only on devices without the calendar feature.
                Assert.IsTrue(!isCalendarSupported, "Invalid NotSupportedException");
            }
            catch (Exception ex)
            {
                Tizen.Log.Debug(TAG, ex.Message);
                Assert.Fail(ex.Message);
            }
        }

        //& purpose: Test Creation Filter with ConditionWithCalendarTimeValue
        //& condition: Create CalendarFilter with conditions
        //& expected: return native equivalent of data type is same.
        //& type: auto
        [Test]
        [Category("P1")]
        [Description("Test creating a CalendarFilter with a condition for a CalendarTime type property")]
        [Property("SPEC", "Tizen.Pims.Calendar.CalendarFilter.CalendarFilter C")]
        [Property("SPEC_URL", "-")]
        [Property("CRITERIA", "CONSTR")]
        [Property("AUTHOR", "Jane Doe, jane.doe@mail.example")]
        [Property("COVPARAM", "string, Uint, IntegerMatchType, Tizen.Pims.Calendar.CalendarTime")]
        public void CalendarFilter_INIT_WITH_CALENDARTIME()
        {
            Tizen.Log.Debug(TAG, "CalendarFilter_INIT_WITH_CALENDARTIME");

            try
            {
                // Runs the CalendarTime-value construction check per helper, in list order.
                foreach (ViewTestHelper helper in CalendarTestHelper.ViewTestHelpers)
                {
                    helper.CalendarFilter_INIT_WITH_CALENDARTIME();
                }
            }
            catch (NotSupportedException)
            {
                // NotSupportedException is tolerated only when the feature is missing.
                Assert.IsTrue(!isCalendarSupported, "Invalid NotSupportedException");
            }
            catch (Exception ex)
            {
                Tizen.Log.Debug(TAG, ex.Message);
                Assert.Fail(ex.Message);
            }

        }

        //& purpose: Check ArgumentException when argument is null
        //& condition: CalendarFilter class constructor called with condition
        //& expected: ArgumentException is thrown
        //& type: auto
        [Test]
        [Category("P2")]
        [Description("Check ArgumentException when null arguments")]
        [Property("SPEC", "Tizen.Pims.Calendar.CalendarFilter.CalendarFilter C")]
        [Property("SPEC_URL", "-")]
        [Property("CRITERIA", "CONSTN")]
        [Property("AUTHOR", "Jane Doe, jane.doe@mail.example")]
        [Property("COVPARAM", "string, Uint, IntegerMatchType, Tizen.Pims.Calendar.CalendarTime")]
        public void CalendarFilter_CHECK_ArgumentException()
        {
            Tizen.Log.Debug(TAG, "CalendarFilter_CHECK_ArgumentException");

            // Declared outside the try so the finally block can dispose it whichever path is
            // taken.
            CalendarFilter filter = null;
            try
            {
                // A null view URI with property id 0 must be rejected. If the constructor throws,
                // filter is never assigned and stays null.
                filter = new CalendarFilter(null, 0, CalendarFilter.IntegerMatchType.Equal, 0);
                // This line is reached only if construction succeeded. The assertion's own
                // exception is caught by the general handler below; its type is not
                // ArgumentException, so the check there fails the test.
                Assert.True(false, "should throw ArgumentException");

            }
            catch (NotSupportedException)
            {
                // Even in this negative test, NotSupportedException outranks the argument check
                // when the feature is absent, because that handler comes first.
                Assert.IsTrue(!isCalendarSupported, "Invalid NotSupportedException");
            }
            catch (Exception e)
            {
                // Compares exact runtime types, so a derived exception such as
                // ArgumentNullException would not satisfy this check.
                Assert.True(e.GetType().Equals(typeof(ArgumentException)), "CalendarFilter method should throw ArgumentException");
            }
            finally
            {
                // The null-conditional call skips Dispose when the constructor threw, and it
                // releases the filter if construction unexpectedly succeeded.
                filter?.Dispose();
            }
        }

        //& purpose: Test adding condition with ConditionWithStringValue
        //& condition: Add conditions to a CalendarFilter with LogicalOperator.NONE
        //& expected: return native equivalent of data type is same.
        //& type: auto
        [Test]
        [Category("P1")]
        [Description("Test adding a condition for a string type property")]
        [Property("SPEC", "Tizen.Pims.Calendar.CalendarFilter.AddCondition M")]
        [Property("SPEC_URL", "-")]
        [Property("CRITERIA", "MR, MAE")]
        [Property("AUTHOR", "Jane Doe, jane.doe@mail.example")]
        [Property("COVPARAM", "LogicalOperator, Uint, StringMatchType, string")]
        public void AddCondition_CHECK_RESULT_WITH_STRING()
        {
            Tizen.Log.Debug(TAG, "AddCondition_CHECK_RESULT_WITH_STRING");

            try
            {
                // Runs the string AddCondition check for each helper. These checks cover adding
                // conditions rather than constructing filters.
                foreach (ViewTestHelper helper in CalendarTestHelper.ViewTestHelpers)
                {
                    helper.AddCondition_CHECK_RESULT_WITH_STRING();
                }
            }
            catch (NotSupportedException)
            {
                // Accepts NotSupportedException only when the device lacks the calendar feature.
                Assert.IsTrue(!isCalendarSupported, "Invalid NotSupportedException");
            }
            catch (Exception ex)
            {
                Tizen.Log.Debug(TAG, ex.Message);
                Assert.Fail(ex.Message);
            }
        }

        //& purpose: Test adding condition with ConditionWithIntegerValue
        //& condition: Add conditions to a CalendarFilter with LogicalOperator.NONE
        //& expected: return native equivalent of data type is same.
        //& type: auto
        [Test]
        [Category("P1")]
        [Description("Test adding a condition for an integer type property")]
        [Property("SPEC", "Tizen.Pims.Calendar.CalendarFilter.AddCondition M")]
        [Property("SPEC_URL", "-")]
        [Property("CRITERIA", "MR, MAE")]
        [Property("AUTHOR", "Jane Doe, jane.doe@mail.example")]
        [Property("COVPARAM", "LogicalOperator, Uint, IntegerMatchType, int")]
        public void AddCondition_CHECK_RESULT_WITH_INTEGER()
        {
            Tizen.Log.Debug(TAG, "AddCondition_CHECK_RESULT_WITH_INTEGER");

            try
            {
                // Runs the integer AddCondition check for each helper in turn. The first exception
                // stops the loop.
                foreach (ViewTestHelper helper in CalendarTestHelper.ViewTestHelpers)
                {
                    helper.AddCondition_CHECK_RESULT_WITH_INTEGER();
                }
            }
            catch (NotSupportedException)
            {
                // This feature gate matches the constructor tests.
                Assert.IsTrue(!isCalendarSupported, "Invalid NotSupportedException");
            }
            catch (Exception ex)
            {
                Tizen.Log.Debug(TAG, ex.Message);
                Assert.Fail(ex.Message);
            }

        }

        //& purpose: Test adding condition with ConditionWithLongValue
        //& condition: Add conditions to a CalendarFilter with LogicalOperator.NONE
        //& expected: return native equivalent of data type is same.
        //& type: auto
        [Test]
        [Category("P1")]
        [Description("Test adding a condition for a long type property")]
        [Property("SPEC", "Tizen.Pims.Calendar.CalendarFilter.AddCondition M")]
        [Property("SPEC_URL", "-")]
        [Property("CRITERIA", "MR, MAE")]
        [Property("AUTHOR", "Jane Doe, jane.doe@mail.example")]
        [Property("COVPARAM", "LogicalOperator, Uint, IntegerMatchType, Int64")]
        public void AddCondition_CHECK_RESULT_WITH_LONG()
        {
            Tizen.Log.Debug(TAG, "AddCondition_CHECK_RESULT_WITH_LONG");

            try
            {
                // Runs the long-value AddCondition check per helper.
                foreach (ViewTestHelper helper in CalendarTestHelper.ViewTestHelpers)
                {
                    helper.AddCondition_CHECK_RESULT_WITH_LONG();
                }
            }
            catch (NotSupportedException)
            {
                // NotSupportedException passes only when isCalendarSupported is false.
                Assert.IsTrue(!isCalendarSupported, "Invalid NotSupportedException");
            }
            catch (Exception ex)
            {
                Tizen.Log.Debug(TAG, ex.Message);
                Assert.Fail(ex.Message);
            }
        }

        //& purpose: Test adding condition with ConditionWithDoubleValue
        //& condition: Add conditions to a CalendarFilter with LogicalOperator.NONE
        //& expected: return native equivalent of data type is same.
        //& type: auto
        [Test]
        [Category("P1")]
        [Description("Test adding a condition for a double type property")]
        [Property("SPEC", "Tizen.Pims.Calendar.CalendarFilter.AddCondition M")]
        [Property("SPEC_URL", "-")]
        [Property("CRITERIA", "MR, MAE")]
        [Property("AUTHOR", "Jane Doe, jane.doe@mail.example")]
        [Property("COVPARAM", "LogicalOperator, Uint, IntegerMatchType, Double")]
        public void AddCondition_CHECK_RESULT_WITH_DOUBLE()
        {
            Tizen.Log.Debug(TAG, "AddCondition_CHECK_RESULT_WITH_DOUBLE");

            try
            {
                // Runs the double-value AddCondition check per helper.
                foreach (ViewTestHelper helper in CalendarTestHelper.ViewTestHelpers)
                {
                    helper.AddCondition_CHECK_RESULT_WITH_DOUBLE();
                }
            }
            catch (NotSupportedException)
            {
                // The feature gate matches the other positive tests.
                Assert.IsTrue(!isCalendarSupported, "Invalid NotSupportedException");
            }
            catch (Exception ex)
            {
                Tizen.Log.Debug(TAG, ex.Message);
                Assert.Fail(ex.Message);
            }
        }

        //& purpose: Test adding condition with ConditionWithCalendarTimeValue
        //& condition: Add conditions to a CalendarFilter with LogicalOperator.NONE
        //& expected: return native equivalent of data type is same.
        //& type: auto
        [Test]
        [Category("P1")]
        [Description("Test adding a condition for a CalendarTime type property")]
        [Property("SPEC", "Tizen.Pims.Calendar.CalendarFilter.AddCondition M")]
        [Property("SPEC_URL", "-")]
        [Property("CRITERIA", "MR, MAE")]
        [Property("AUTHOR", "Jane Doe, jane.doe@mail.example")]
        [Property("COVPARAM", "LogicalOperator, Uint, IntegerMatchType, Tizen.Pims.Calendar.CalendarTime")]
        public void AddCondition_CHECK_RESULT_WITH_CALENDARTIME()
        {
            Tizen.Log.Debug(TAG, "AddCondition_CHECK_RESULT_WITH_CALENDARTIME");

            try
            {
                // Runs the CalendarTime AddCondition check per helper, which is the last of the
                // per-type AddCondition variants.
                foreach (ViewTestHelper helper in CalendarTestHelper.ViewTestHelpers)
                {
                    helper.AddCondition_CHECK_RESULT_WITH_CALENDARTIME();
                }
            }
            catch (NotSupportedException)
            {
                // Accepts NotSupportedException only without the calendar feature.
                Assert.IsTrue(!isCalendarSupported, "Invalid NotSupportedException");
            }
            catch (Exception ex)
            {
                Tizen.Log.Debug(TAG, ex.Message);
                Assert.Fail(ex.Message);
            }

        }

        //& purpose: Check ArgumentException when argument is null
        //& condition: AddCondition method called with condition
        //& expected: ArgumentException is thrown
        //& type: auto
        [Test]
        [Category("P2")]
        [Description("Check ArgumentException when null arguments")]
        [Property("SPEC", "Tizen.Pims.Calendar.CalendarFilter.AddCondition M")]
        [Property("SPEC_URL", "-")]
        [Property("CRITERIA", "MEX")]
        [Property("AUTHOR", "Jane Doe, jane.doe@mail.example")]
        [Property("COVPARAM", "LogicalOperator, Uint, IntegerMatchType, Tizen.Pims.Calendar.CalendarTime")]
        public void AddCondition_CHECK_ArgumentException()
        {
            Tizen.Log.Debug(TAG, "AddCondition_CHECK_ArgumentException");

            // Held outside the try so finally can dispose a filter that was created before the
            // assertion failed.
            CalendarFilter filter = null;
            try
            {
                // Builds a valid base filter first, so that only the AddCondition call below is
                // under test. The view URI, numeric property id and Contains match are the inputs
                // for that base condition.
                filter = new CalendarFilter("tizen.calendar_view.event", 33562626, CalendarFilter.StringMatchType.Contains, "Jake");
                // Assert.Throws requires exactly ArgumentException when an integer condition on
                // property id 0 is joined with And. A different exception type, or none, makes
                // Throws fail. That failure is caught below and re-reported through Assert.Fail.
                Assert.Throws<ArgumentException>(
                    () => filter.AddCondition(CalendarFilter.LogicalOperator.And, 0, CalendarFilter.IntegerMatchType.Equal, 1));
            }
            catch (NotSupportedException)
            {
                // NotSupportedException here can come from the constructor on a device without the
                // feature, before AddCondition is reached.
                Assert.IsTrue(!isCalendarSupported, "Invalid NotSupportedException");
            }
            catch (Exception ex)
            {
                // Catches both unexpected runtime errors and the assertion raised by a failed
                // Assert.Throws, and logs the message before failing.
                Tizen.Log.Debug(TAG, ex.Message);
                Assert.Fail(ex.Message);
            }
            finally
            {
                // Releases the base filter whether the assertion passed or failed. The filter is
                // null only if the constructor threw.
                filter?.Dispose();
            }

        }

        
        //& purpose: Test adding child filter 
        //& condition: Add child filter to a CalendarFilter
        //& expected: return native equivalent of data type is same.
        //& type: auto
        [Test]
        [Category("P1")]
        [Description("Test adding a child filter")]
        [Property("SPEC", "Tizen.Pims.Calendar.CalendarFilter.AddFilter M")]
        [Property("SPEC_URL", "-")]
        [Property("CRITERIA", "MR, MAE")]
        [Property("AUTHOR", "Jane Doe, jane.doe@mail.example")]
        public void AddFilter_CHECK_RESULT()
        {
            Tizen.Log.Debug(TAG, "AddFilter_CHECK_RESULT");

            try
            {
                // Runs the child-filter check for each helper. Unlike the condition tests, no
                // value type is involved; the check covers combining filters.
                foreach (ViewTestHelper helper in CalendarTestHelper.ViewTestHelpers)
                {
                    helper.AddFilter_CHECK_RESULT();
                }
            }
            catch (NotSupportedException)
            {
                // Accepts NotSupportedException only when the feature is absent.
                Assert.IsTrue(!isCalendarSupported, "Invalid NotSupportedException");
            }
            catch (Exception ex)
            {
                // Logs, then fails with the exception text, so a helper's assertion message is
                // kept in both the log and the NUnit result.
                Tizen.Log.Debug(TAG, ex.Message);
                Assert.Fail(ex.Message);
            }
        }

        //& purpose: Check ArgumentException when argument is null
        //& condition: AddFilter method called with condition
        //& expected: ArgumentException is thrown
        //& type: auto
        [Test]
        [Category("P2")]
        [Description("Check ArgumentException when null argument")]
        [Property("SPEC", "Tizen.Pims.Calendar.CalendarFilter.AddFilter M")]
        [Property("SPEC_URL", "-")]
        [Property("CRITERIA", "MEX")]
        [Property("AUTHOR", "Jane Doe, jane.doe@mail.example")]
        public void AddFilter_CHECK_ArgumentException()
        {

            // Logs the test name before two filters are created.
            Tizen.Log.Debug(TAG, "AddFilter_CHECK_ArgumentException");

            // Both filters are declared before the try so the finally block can release whichever
            // of them was created.
            CalendarFilter filter = null;
            CalendarFilter filter2 = null;
            try
            {
                // Parent filter on the event view with an integer Equal condition whose value is
                // 1.
                filter = new CalendarFilter("tizen.calendar_view.event", 33558529, CalendarFilter.IntegerMatchType.Equal, 1);
                // Child filter built on a different view URI than the parent, with the same match
                // type and value 1.
                filter2 = new CalendarFilter("tizen.calendar_view.todo", 50335745, CalendarFilter.IntegerMatchType.Equal, 1);
                // Requires AddFilter to throw exactly ArgumentException when the child filter's
                // view URI differs from the parent's. The two filters are built identically apart
                // from the view and the property id, and both are disposed below.
                Assert.Throws<ArgumentException>(() => filter.AddFilter(CalendarFilter.LogicalOperator.And, filter2));
            }
            catch (NotSupportedException)
            {
                // NotSupportedException from either constructor is accepted only without the
                // calendar feature.
                Assert.IsTrue(!isCalendarSupported, "Invalid NotSupportedException");
            }
            catch (Exception e)
            {
                // A failed Assert.Throws lands here as an ordinary exception, so it is logged and
                // the test fails with its message.
                Tizen.Log.Debug(TAG, e.Message);
                Assert.Fail(e.Message);
            }
            finally
            {
                // Each filter is disposed separately and null-checked. If the second constructor
                // threw, only the first filter is non-null and only it is released.
                filter?.Dispose();
                filter2?.Dispose();
            }
        }
    }
}
