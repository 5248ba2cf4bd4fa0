/*
 * A second set of rendering bit flags, combined with bitwise OR in one int, with None as zero.
 */
using System;

namespace SurveyToGo.Logic
{
    [Flags]
    public enum eRenderingFlags2 : int
    {
        None = 0,
        FlipScale = 0x1,
        TopicInline = 0x2,
        NoSeconds = 0x4,
        StartEmpty = 0x8,
        ListSourceLocation = 0x10,
        NoButton = 0x20,
        HideQuestionIndex = 0x40,
        ListSourceSubjectStore = 0x80,
        ListSourceStore = 0x100,
        /// <summary>
        /// Bits 0x200 through 0x1000 have no member, so the value jumps from ListSourceStore at
        /// 0x100 to 0x2000 here.
        /// </summary>
        ShowAsPaintOnImage = 0x2000,
        OverrideSurveyClearInvisible = 0x4000,
        ClearInvisible = 0x8000,
        OnlyNumericInput = 0x10000,
        OnlyIntegerInput = 0x20000,
        DontUseRTF = 0x40000,
        UseCustomQPanelHeight = 0x80000,
        HasRTF = 0x100000,
        UseCustomAPanelHeight = 0x200000,
        DisplayAttachmensInBody = 0x400000,
        DoNotAutoFitAttachments = 0x800000,
        UseScaleRandom = 0x1000000,
        AllowManualInput = 0x2000000,
        LimitCounter = 0x4000000,
        DoNotShowAttachToolBarInBody = 0x8000000,
        DoNotShowHScrollInList = 0x10000000,
        DoNotShowScrollInRTF = 0x20000000,
        /// <summary>
        /// Bit 30 is the highest used; the int sign bit has no member.
        /// </summary>
        NoRTFRTL = 0x40000000,
    }
}
