// Stand-in for Tizen.Pims.Calendar.CalendarTime: a local date and time.
using System;

namespace Tizen.Pims.Calendar
{
    public class CalendarTime
    {
        public CalendarTime(int year, int month, int day, int hour, int minute, int second)
        {
            LocalTime = new DateTime(year, month, day, hour, minute, second, DateTimeKind.Local);
        }

        public DateTime LocalTime { get; }
    }
}
