/*
 * Bit flags for days of the week, one bit per day from Sunday (1) to Saturday (64). All is 127,
 * and the two workweek sets are 31 and 62.
 */
using System;

namespace EVVAVEL.OperatorConsole.Rules
{
    [FlagsAttribute()]
    public enum eUIDays
    {
        None=0,
        Sunday=1,
        Monday=2,
        Tuesday=4,
        Wednesday=8,
        Thursday=16,
        Friday=32,
        Saturday=64,
        All=Sunday|Monday|Tuesday|Wednesday|Thursday|Friday|Saturday,
        AllButFridaySaturday=Sunday|Monday|Tuesday|Wednesday|Thursday,
        AllButSaturdaySunday=Monday|Tuesday|Wednesday|Thursday|Friday,
    }
}
