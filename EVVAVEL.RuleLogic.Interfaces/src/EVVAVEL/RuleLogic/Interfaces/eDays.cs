namespace EVVAVEL.RuleLogic.Interfaces
{
    /// <summary>
    /// bit flags the allow for day of the week to be specified, in conjunction with <see cref="DaysAndHours"/>.
    /// </summary>
    [System.Flags]
    public enum eDays
    {
        /// <summary>
        /// None is also the value that makes GetMinutesTillOK return -1.
        /// </summary>
        None = 0,
        /// <summary>
        /// Bit n is DayOfWeek n, which IsDayOK relies on.
        /// </summary>
        Sunday = 1,
        Monday = 2,
        Tuesday = 4,
        Wednesday = 8,
        Thursday = 16,
        Friday = 32,
        Saturday = 64,
        All = Sunday | Monday | Tuesday | Wednesday | Thursday | Friday | Saturday,
	    AllButFridaySaturday = Sunday | Monday | Tuesday | Wednesday | Thursday,
	    AllButSaturdaySunday = Monday | Tuesday | Wednesday | Thursday | Friday,
    }
}
