/*
 * Declares QFlags, single-bit flags 0x1 to 0x10 combined by OR, with None as zero.
 */
using System;

namespace SurveyToGo.Logic
{
    [Flags]
    public enum QFlags : int
    {
        None = 0,
        IsReturned = 0x1,
        FirstTimeOpenedAfterReturned = 0x2,
        KeepTest=0x4,
        SavedForSurveyor=0x8,
        QAManualCalc = 0x10,
    }
}
