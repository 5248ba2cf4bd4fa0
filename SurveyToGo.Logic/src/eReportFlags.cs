/*
 * Reporting bit flags; None is zero, and setting both bits gives 0x3.
 */
using System;

namespace SurveyToGo.Logic
{
    [Flags]
    public enum eReportFlags : int
    {
        None = 0,
        DoNotReportAnswer = 0x1,
        DoNotReportOtherSpec = 0x2,
    }
}
