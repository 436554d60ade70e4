using System;
using NUnit.Framework;

namespace Tizen.Pims.Calendar.Tests
{
    // 013's helpers: one per view (event, todo), each building real filters and checking the conditions they hold.
    internal static class CalendarTestHelper
    {
        /// <summary>
        /// The second argument becomes the top byte of every property id the helper makes.
        /// </summary>
        internal static readonly ViewTestHelper[] ViewTestHelpers =
        {
            new ViewTestHelper("tizen.calendar_view.event", 0x02),
            new ViewTestHelper("tizen.calendar_view.todo", 0x03),
        };
    }

    internal class ViewTestHelper
    {
        /// <summary>
        /// Value-type codes that Id places in bits 12 to 15 of a property id; each one is the type
        /// its name gives.
        /// </summary>
        private const uint Int = 0x1000, Str = 0x2000, Dbl = 0x3000, Lng = 0x4000, Time = 0x5000;
        private static readonly CalendarTime When = new CalendarTime(2024, 5, 17, 9, 30, 0);
        private readonly string _uri;
        private readonly uint _view;

        internal ViewTestHelper(string uri, uint view)
        {
            _uri = uri;
            _view = view;
        }

        internal void CalendarFilter_INIT_WITH_STRING() => Check(new CalendarFilter(_uri, Id(Str), CalendarFilter.StringMatchType.Contains, "Jake"), Text(Str, "Contains", "\"Jake\""));

        internal void CalendarFilter_INIT_WITH_INTEGER() => Check(new CalendarFilter(_uri, Id(Int), CalendarFilter.IntegerMatchType.Equal, 7), Text(Int, "Equal", "7"));

        internal void CalendarFilter_INIT_WITH_LONG() => Check(new CalendarFilter(_uri, Id(Lng), CalendarFilter.IntegerMatchType.GreaterThan, 1700000000000L), Text(Lng, "GreaterThan", "1700000000000"));

        internal void CalendarFilter_INIT_WITH_DOUBLE() => Check(new CalendarFilter(_uri, Id(Dbl), CalendarFilter.IntegerMatchType.LessThan, 2.5), Text(Dbl, "LessThan", "2.5"));

        /// <summary>
        /// The time condition is expected to render in ISO form, seconds included.
        /// </summary>
        internal void CalendarFilter_INIT_WITH_CALENDARTIME() => Check(new CalendarFilter(_uri, Id(Time), CalendarFilter.IntegerMatchType.Equal, When), Text(Time, "Equal", "2024-05-17T09:30:00"));

        internal void AddCondition_CHECK_RESULT_WITH_STRING() => CheckAdded(f => f.AddCondition(CalendarFilter.LogicalOperator.And, Id(Str), CalendarFilter.StringMatchType.StartsWith, "Ja"), "And", Text(Str, "StartsWith", "\"Ja\""));

        internal void AddCondition_CHECK_RESULT_WITH_INTEGER() => CheckAdded(f => f.AddCondition(CalendarFilter.LogicalOperator.Or, Id(Int), CalendarFilter.IntegerMatchType.GreaterThan, 3), "Or", Text(Int, "GreaterThan", "3"));

        internal void AddCondition_CHECK_RESULT_WITH_LONG() => CheckAdded(f => f.AddCondition(CalendarFilter.LogicalOperator.And, Id(Lng), CalendarFilter.IntegerMatchType.LessThan, 5000000000L), "And", Text(Lng, "LessThan", "5000000000"));

        internal void AddCondition_CHECK_RESULT_WITH_DOUBLE() => CheckAdded(f => f.AddCondition(CalendarFilter.LogicalOperator.Or, Id(Dbl), CalendarFilter.IntegerMatchType.Equal, 37.5), "Or", Text(Dbl, "Equal", "37.5"));

        internal void AddCondition_CHECK_RESULT_WITH_CALENDARTIME() => CheckAdded(f => f.AddCondition(CalendarFilter.LogicalOperator.And, Id(Time), CalendarFilter.IntegerMatchType.GreaterThan, When), "And", Text(Time, "GreaterThan", "2024-05-17T09:30:00"));

        internal void AddFilter_CHECK_RESULT()
        {
            var child = new CalendarFilter(_uri, Id(Str), CalendarFilter.StringMatchType.Exactly, "Jake");
            child.AddCondition(CalendarFilter.LogicalOperator.Or, Id(Dbl), CalendarFilter.IntegerMatchType.LessThan, 2.5);
            var filter = new CalendarFilter(_uri, Id(Int), CalendarFilter.IntegerMatchType.Equal, 1);
            filter.AddFilter(CalendarFilter.LogicalOperator.And, child);
            // Disposing the child before the check means the parent's text must not depend on the
            // child staying alive. The child's two conditions must appear in parentheses after the
            // And.
            child.Dispose();
            Check(filter, Text(Int, "Equal", "1") + " And (" + Text(Str, "Exactly", "\"Jake\"") + " Or " + Text(Dbl, "LessThan", "2.5") + ")");
        }

        // A property id of this view: the view in the top byte, the value type in 0xF000.
        private uint Id(uint type) => _view << 24 | type | 1;

        /// <summary>
        /// Renders the expected condition text. For the event view and Str, Id gives 0x02 &lt;&lt;
        /// 24 | 0x2000 | 1 = 0x02002001, so the text is 0x02002001 Contains "Jake".
        /// </summary>
        private string Text(uint type, string match, string value) => $"0x{Id(type):X8} {match} {value}";

        // Adds to a filter on an integer property; a value of another type than its property's is refused.
        private void CheckAdded(Action<CalendarFilter> add, string logicalOperator, string condition)
        {
            // The base filter is an integer Equal 1 condition, which starts every expected string.
            var filter = new CalendarFilter(_uri, Id(Int), CalendarFilter.IntegerMatchType.Equal, 1);
            add(filter);
            // An integer match on the string property must throw ArgumentException, and the
            // refused call must leave no trace in the text checked next.
            Assert.Throws<ArgumentException>(() => filter.AddCondition(CalendarFilter.LogicalOperator.And, Id(Str), CalendarFilter.IntegerMatchType.Equal, 1));
            Check(filter, Text(Int, "Equal", "1") + " " + logicalOperator + " " + condition);
        }

        private static void Check(CalendarFilter filter, string expected)
        {
            Assert.AreEqual(expected, filter.ToString());
            // The filter is disposed only after its text is read, so every filter passed in is
            // consumed here.
            filter.Dispose();
        }
    }
}
