/*
 * Defines logic options as bit flags in one int, each member a distinct single bit from 0x1
 * through 0x40000000, so options combine with bitwise OR.
 */
using System;


namespace SurveyToGo.Logic
{
    [Flags]
    public enum eLogicFlags : int
    {
        IncludeInSubjectSelectedAnswers = 0x1,
        CalculateExpression = 0x2,
        IsChapterHeader = 0x4,
        ScoreForUnanswered = 0x8,
        ExportAsText = 0x10,
        ExportBothWays = 0x20,
        DoNotRandom = 0x40,
        SupportClientSide = 0x80,
        ExportTopicsUnSplited = 0x100,
        DoNotReport = 0x200,
        DoNotShowToSurveyor = 0x400,
        IsSigleStopper = 0x800,
        ReclacOnReview = 0x1000,
        DoNotIncludeAsPerformance = 0x2000,
        DoNotReview = 0x4000,
        ReportAsLongText = 0x8000,
        ReportUnMergeAnswers = 0x10000,
        CalcOnlyOneTime = 0x20000,
        TreatAsTimeSpan = 0x40000,
        KeepCounterTimes = 0x80000,
        CountersStartAsZero = 0x100000,
        OtherSpecAtEnd = 0x200000,
        SupportGlobalMax = 0x400000,
        MustReachGlobalMax = 0x800000,
        DoNotIncludeAsDistrib = 0x1000000,
        DoNotIncludeAsVisit = 0x2000000,
        DoNotSmoothDistrib = 0x4000000,
        DoNotBreakToRangesDistrib = 0x8000000,
        KeepClickOrder = 0x10000000,
        AlwaysResetBeforeShow = 0x20000000,
        /// <summary>
        /// This is bit 30, the highest used; the int sign bit 0x80000000 has no member. No member
        /// is zero, so an empty set is the unnamed value 0.
        /// </summary>
        DoNotClearAnswerWhenGoingBack = 0x40000000,
    }
}
