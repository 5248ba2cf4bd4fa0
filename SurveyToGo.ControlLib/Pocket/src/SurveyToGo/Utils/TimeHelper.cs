/*
 * Changes the device's time zone and local clock through two kernel32 calls. SetTimeZone builds a
 * TimeZoneInformation with GetTZI and passes it by reference. SetTime copies the fields of a
 * DateTime into a SystemTime for SetLocalTime.
 */
using System;
using System.Runtime.InteropServices;

namespace SurveyToGo.Utils
{
    class TimeHelper
    {
        /// <summary>
        /// SetLastError lets Marshal.GetLastWin32Error read this call's error code; the
        /// SetLocalTime import does not set it.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "SetTimeZoneInformation", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern int SetTimeZoneInformation([In] ref TimeZoneInformation lpTimeZoneInformation);

        [DllImport("kernel32.dll", EntryPoint = "SetLocalTime", CharSet = CharSet.Unicode)]
        static extern Boolean SetLocalTime([In] ref SystemTime lpTimeZoneInformation);

        public static void SetTimeZone(Win32TimeZone inTZ)
        {
            TimeZoneInformation aTZI = GetTZI(inTZ);
            SetTimeZoneInformation(ref aTZI);

            int i = Marshal.GetLastWin32Error();
        }

        /// <summary>
        /// Copies each field of the Win32TimeZone into the structure passed to
        /// SetTimeZoneInformation.
        /// </summary>
        public static TimeZoneInformation GetTZI(Win32TimeZone inTZ)
        {
            TimeZoneInformation aTZI = new TimeZoneInformation();
            aTZI.bias = inTZ.Bias;
            aTZI.daylightBias = inTZ.DayLightBias;
            aTZI.daylightDate = inTZ.DayLight;
            aTZI.standardDate = inTZ.Std;
            aTZI.daylightName = inTZ.DaylightName;
            aTZI.standardName = inTZ.StandardName;

            return aTZI;
        }

        /// <summary>
        /// inTime is taken as local time. The cast of DayOfWeek keeps the numbering where Sunday is
        /// 0, and every field, the year up to 9999 included, fits in a short.
        /// </summary>
        public static void SetTime(DateTime inTime)
        {
            SystemTime aST = new SystemTime();
            aST.Day = (short)inTime.Day;
            aST.DayOfWeek = (short)inTime.DayOfWeek;
            aST.Hour = (short)inTime.Hour;
            aST.Milliseconds = (short)inTime.Millisecond;
            aST.Minute = (short)inTime.Minute;
            aST.Month = (short)inTime.Month;
            aST.Second = (short)inTime.Second;
            aST.Year = (short)inTime.Year;

            SetLocalTime(ref aST);
        }
    }
}
