/*
 * Packs a calendar year and month into one yyyymm integer or a "MMM-yyyy" label, and turns a month
 * into its first or last second, so a month can bound a date range.
 */
namespace SurveyToGo.ClientInterface
{
    using System;

    public class MonthYear
    {
        public int Year;
        public int Month;

        public MonthYear(DateTime inDateTime)
        {
            Year = inDateTime.Year;
            Month = inDateTime.Month;
        }

        public int Value
        {
            get
            {
                // Year 12, month 7 gives 1207, so Values sort in calendar order.
                return (Year * 100) + Month;
            }
        }

        public string StringValue
        {
            get
            {
                return new DateTime(Year, Month, 1).ToString("MMM-yyyy");
            }
        }

        public static string GetStringValueFromIntValue(int inVal)
        {
            // Reverses Value, so 1207 splits into year 12 and month 7; a month part of 0 or over
            // 12 makes the DateTime constructor throw.
            int year = inVal / 100, month = inVal % 100;
            return new DateTime(year, month, 1).ToString("MMM-yyyy");
        }

        public static DateTime GetDateTime(DateTime inDateTime, bool inStart)
        {
            return GetDateTime(new MonthYear(inDateTime), inStart);
        }

        public static DateTime GetDateTime(MonthYear inMonthYear, bool inStart)
        {
            DateTime zDateTime;
            
            if (inStart == true)
            {
                zDateTime = (inMonthYear == null ? DateTime.MinValue : new DateTime(inMonthYear.Year, inMonthYear.Month, 1));
            }
            else
            {
                // One second before the next month starts is 23:59:59 on the month's last day; a
                // null month leaves that end of the range open.
                zDateTime = (inMonthYear == null ? DateTime.MaxValue : new DateTime(inMonthYear.Year, inMonthYear.Month, 1).AddMonths(1).AddSeconds(-1));
            }
            return DateTime.SpecifyKind(zDateTime, DateTimeKind.Unspecified);
        }
    }
}
