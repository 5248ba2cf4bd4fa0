using System;

namespace EVVAVEL.RuleLogic.Interfaces
{

    /// <summary>
    /// A class to store a notification send dates and times, includes UTCDiff between subject and profile
    /// </summary>
    public class DaysAndHours
    {
        /// <summary>
        /// Result of checking one time against the allowed days and window: BeforeTime means today
        /// is allowed but the window has not opened yet.
        /// </summary>
        enum eDayComp
        {
            OK,
            WrongDay,
            BeforeTime,
            AfterTime,
        }

        /// <summary>
        /// days of the week to send in or eDays.None for no send
        /// </summary>
        public eDays Days;

        /// <summary>
        /// time (hour) to start in addition to days or -1 for no limit
        /// </summary>
        public int StartHour;

        /// <summary>
        /// time (minute) to start in addition to days
        /// </summary>
        public int StartMinute;

        /// <summary>
        /// time (hour) to end in addition to days or -1 for no limit
        /// </summary>
        public int EndHour;

        /// <summary>
        /// time (minute) to end in addition to days
        /// </summary>
        public int EndMinute;

        /// <summary>
        /// defferance between subejct and profile time zones.
        /// </summary>
        public int UTCDiff;

        private DaysAndHours() {}

        /// <summary>
        /// Create an instance of the class that allows all hours on selected days.
        /// </summary>
        /// <param name="inDays">days to allow</param>
        /// <returns>instance of the class</returns>
        public static DaysAndHours Create(eDays inDays)
        {
            DaysAndHours ret = new DaysAndHours();
            ret.Days = inDays;
            // -1 on start and end hours means no time limit; IsDayOK then checks only the day.
            ret.StartHour = -1;
            ret.StartMinute = -1;
            ret.EndHour = -1;
            ret.EndMinute = -1;
            ret.UTCDiff = 0;
            return ret;
        }

        /// <summary>
        /// Create an instance of the class that allows specific hours on selected days.
        /// </summary>
        /// <param name="inDays">days to allow</param>
        /// <param name="inStartHour">hour to start allow send</param>
        /// <param name="inStartMinute">minute to start allow send</param>
        /// <param name="inEndHour">hour to end allow send</param>
        /// <param name="inEndMinute">hour to end allow send</param>
        /// <param name="inUTCDiffMins">difference in UTC between subject and profile.</param>
        /// <returns>instance of the class</returns>
        public static DaysAndHours Create(eDays inDays, int inStartHour, int inStartMinute, int inEndHour, int inEndMinute, int inUTCDiffMins)
        {
            DaysAndHours ret = new DaysAndHours();
            ret.Days = inDays;
            ret.StartHour = inStartHour;
            ret.StartMinute = inStartMinute;
            ret.EndHour = inEndHour;
            ret.EndMinute = inEndMinute;
            ret.UTCDiff = inUTCDiffMins;
            return ret;
        }

        /// <summary>
        /// This static functions uses an instance of the class and figures out in how many minutes the
        /// notification is OK to send.  it uses DateTime.UTC.AddMinutes(inDAndH.UTCDiff) as base time
        /// and then operates based on the exact setting of Days, StartHour... The function 
        /// tries up to 10 days before giving up.
        /// </summary>
        /// <param name="inDAndH">instance for days and hours data</param>
        /// <returns>-1 if no days are allowed, or number of minutes till OK.</returns>
        public static int GetMinutesTillOK(DaysAndHours inDAndH)
        {
            int ret = -1;
            if (inDAndH != null)
            {
                if (inDAndH.Days != eDays.None)
                {
                    // The search runs in the shifted clock (UTC plus UTCDiff minutes), and the
                    // answer is a difference, so the shift cancels out in the result.
                    DateTime curTime = DateTime.UtcNow.AddMinutes(inDAndH.UTCDiff);
                    DateTime newTime = curTime;
                    ret = 0;
                    int tryCounter = 0;
                    eDayComp OK = inDAndH.IsDayOK(newTime);
                    // At most 10 moves; if no allowed time turns up, it returns the offset of the
                    // last time tried, which is not allowed.
                    while (OK != eDayComp.OK && tryCounter < 10)
                    {
                        tryCounter++;
                        // Jumps to today's start time; a -1 start is clamped to 00:00.
                        if (OK == eDayComp.BeforeTime)
                            newTime = new DateTime(newTime.Year, newTime.Month, newTime.Day, Math.Max(inDAndH.StartHour, 0), Math.Max(inDAndH.StartMinute, 0), 0);
                        else if (OK == eDayComp.WrongDay || OK == eDayComp.AfterTime)
                        {
                            // After the window, or on a wrong day, it moves to the next day's
                            // start. Example: window 09:00-17:00 and it is 18:00 Friday with
                            // Mon-Fri allowed, so it tries Sat 09:00, then Sun 09:00, then Mon
                            // 09:00.
                            newTime = newTime.AddDays(1d);
                            newTime = new DateTime(newTime.Year, newTime.Month, newTime.Day, Math.Max(inDAndH.StartHour, 0), Math.Max(inDAndH.StartMinute, 0), 0);
                        }
                        OK = inDAndH.IsDayOK(newTime);
                    }
                    // Convert.ToInt32 rounds to the nearest minute, so leftover seconds can make
                    // the result one minute off either way.
                    ret = Convert.ToInt32(newTime.Subtract(curTime).TotalMinutes);
                }
            }
            else
                ret = 0;

            return ret;
        }

        private eDayComp IsDayOK(DateTime inTime)
		{
			eDayComp ret = eDayComp.WrongDay;
            // DayOfWeek runs from Sunday=0, which matches the eDays bits (Sunday=1, Monday=2 ...).
            eDays dayAsDays = (eDays)(1 << (int)inTime.DayOfWeek);
            if ((dayAsDays & Days) != eDays.None)
            {
                // The start test compares hour and minute apart: 09:30 passes a 09:15 start
                // because the hour is equal and 30 >= 15, or any later hour.
                if (StartHour < 0 || ((inTime.Hour == StartHour && inTime.Minute >= StartMinute) || inTime.Hour > StartHour))
                {
                    // The end is inclusive to the minute; the code assumes a window that does not
                    // cross midnight, since an end before the start can never be OK.
                    if (EndHour < 0 || ((inTime.Hour == EndHour && inTime.Minute <= EndMinute) || inTime.Hour < EndHour))
						ret = eDayComp.OK;
					else
						ret = eDayComp.AfterTime;
                }
				else
					ret = eDayComp.BeforeTime;
            }
            return ret;
        }
    }
}
