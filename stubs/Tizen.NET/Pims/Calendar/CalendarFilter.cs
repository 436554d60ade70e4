// Stand-in for Tizen.Pims.Calendar.CalendarFilter: checks each property id (view in the top byte, value type in 0xF000) and keeps the conditions as text.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Tizen.Pims.Calendar
{
    public class CalendarFilter : IDisposable
    {
        private const uint IntType = 0x1000, StringType = 0x2000, DoubleType = 0x3000, LongType = 0x4000, TimeType = 0x5000;
        private static readonly Dictionary<string, uint> Views = new Dictionary<string, uint>
        {
            { "tizen.calendar_view.event", 0x02 },
            { "tizen.calendar_view.todo", 0x03 },
        };
        private readonly uint _view;
        private string _text;

        public CalendarFilter(string viewUri, uint propertyId, StringMatchType matchType, string matchValue)
            : this(viewUri) => _text = Condition(propertyId, StringType, matchType, "\"" + matchValue + "\"");

        public CalendarFilter(string viewUri, uint propertyId, IntegerMatchType matchType, int matchValue)
            : this(viewUri) => _text = Condition(propertyId, IntType, matchType, matchValue);

        public CalendarFilter(string viewUri, uint propertyId, IntegerMatchType matchType, long matchValue)
            : this(viewUri) => _text = Condition(propertyId, LongType, matchType, matchValue);

        public CalendarFilter(string viewUri, uint propertyId, IntegerMatchType matchType, double matchValue)
            : this(viewUri) => _text = Condition(propertyId, DoubleType, matchType, matchValue);

        public CalendarFilter(string viewUri, uint propertyId, IntegerMatchType matchType, CalendarTime matchValue)
            : this(viewUri) => _text = Condition(propertyId, TimeType, matchType, matchValue);

        private CalendarFilter(string viewUri)
        {
            if (viewUri == null || !Views.TryGetValue(viewUri, out _view))
                throw new ArgumentException("unknown view " + viewUri);
        }

        /// <summary>
        /// Fewer match types than Tizen's StringMatchType, which also has an ends-with match among
        /// others.
        /// </summary>
        public enum StringMatchType
        {
            Exactly,
            Contains,
            StartsWith,
        }

        /// <summary>
        /// Only three match types here; Tizen's IntegerMatchType also has GreaterThanOrEqual,
        /// LessThanOrEqual and NotEqual.
        /// </summary>
        public enum IntegerMatchType
        {
            Equal,
            GreaterThan,
            LessThan,
        }

        public enum LogicalOperator
        {
            And,
            Or,
        }

        public void AddCondition(LogicalOperator logicalOperator, uint propertyId, StringMatchType matchType, string matchValue)
            => Add(logicalOperator, Condition(propertyId, StringType, matchType, "\"" + matchValue + "\""));

        public void AddCondition(LogicalOperator logicalOperator, uint propertyId, IntegerMatchType matchType, int matchValue)
            => Add(logicalOperator, Condition(propertyId, IntType, matchType, matchValue));

        public void AddCondition(LogicalOperator logicalOperator, uint propertyId, IntegerMatchType matchType, long matchValue)
            => Add(logicalOperator, Condition(propertyId, LongType, matchType, matchValue));

        public void AddCondition(LogicalOperator logicalOperator, uint propertyId, IntegerMatchType matchType, double matchValue)
            => Add(logicalOperator, Condition(propertyId, DoubleType, matchType, matchValue));

        public void AddCondition(LogicalOperator logicalOperator, uint propertyId, IntegerMatchType matchType, CalendarTime matchValue)
            => Add(logicalOperator, Condition(propertyId, TimeType, matchType, matchValue));

        public void AddFilter(LogicalOperator logicalOperator, CalendarFilter filter)
        {
            if (filter == null || filter._view != _view)
                throw new ArgumentException("the filter is not on this filter's view");
            Add(logicalOperator, "(" + filter._text + ")");
        }

        // The conditions as "0xID Match value", joined by their logical operators; a child filter in parentheses.
        public override string ToString() => _text;

        /// <summary>
        /// Frees nothing in this stub, unlike Tizen's Dispose, which releases the native filter
        /// handle.
        /// </summary>
        public void Dispose()
        {
        }

        private void Add(LogicalOperator logicalOperator, string condition) => _text += " " + logicalOperator + " " + condition;

        private string Condition(uint propertyId, uint type, Enum matchType, object value)
        {
            if (propertyId >> 24 != _view || (propertyId & 0xF000) != type)
                throw new ArgumentException($"property 0x{propertyId:X8} is not a {type:X} property of view {_view}");
            if (value is CalendarTime time)
                value = time.LocalTime.ToString("s", CultureInfo.InvariantCulture);
            return string.Format(CultureInfo.InvariantCulture, "0x{0:X8} {1} {2}", propertyId, matchType, value);
        }
    }
}
