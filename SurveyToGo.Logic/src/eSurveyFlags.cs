/*
 * Survey-level bit flags stored in one int and combined by bitwise OR; each member is a single bit
 * and none is zero.
 */
using System;

namespace SurveyToGo.Logic
{
    [Flags]
    public enum eSurveyFlags : int
    {
        ShowHeaderPanel = 0x1,
        HideBack = 0x2,
        AcceptMultimedia = 0x4,
        DontAllowEarlyCompletion = 0x8,
        Review = 0x10,
        AddShortcut = 0x20,
        HideEnd = 0x40,
        ChpaterJumpsAreWild = 0x80,
        UseDescriptionInTitle = 0x100,
        ShowChapterLocation = 0x200,
        RunInLoop = 0x400,
        NotVisibleInList = 0x800,
        ShowQuestionIndices = 0x1000,
        UseShortIDAsIdx = 0x2000,
        DontAllowEdit = 0x4000,
        ShowSerialIndicator = 0x8000,
        NoAutomaticReportIndexGen = 0x10000,
        /// <summary>
        /// Bits 0x20000 and 0x40000 have no member, so the sequence jumps from 0x10000 to 0x80000
        /// here.
        /// </summary>
        PromptOnCancel = 0x80000,
        PromptOnFilter = 0x100000,
        PromptOnSubmit = 0x200000,
        DoNotAllowSurveyorSave = 0x400000,
        DoNotClearInvisible = 0x800000,
        HideYellowNote = 0x1000000,
        HideSaveButton = 0x2000000,
        DontAllowCancel = 0x4000000,
        /// <summary>
        /// Bit 0x8000000 also has no member; the jump is from DontAllowCancel at 0x4000000.
        /// </summary>
        HideFast = 0x10000000,
        DefaultUseCustomQPanelHeight = 0x20000000,
        DefaultUseCustomAPanelHeight = 0x40000000,
        
    }
}
