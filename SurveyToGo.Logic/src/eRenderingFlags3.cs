/*
 * A third set of rendering bit flags with None as zero and contiguous single bits from 0x1 to
 * 0x400000.
 */
using System;

namespace SurveyToGo.Logic
{
    [Flags]
    public enum eRenderingFlags3 : int
    {
        None = 0,
        DoNotUseSurveyRTL = 0x1, // 0x1,
        RenderAsTable = 0x2, // 0x2,


        DoNotShowWhenNoAnswersTopics = 0x4,
        NoUseBold = 0x8,
        UseUnderline = 0x10,
        UseItalic = 0x20,
        ShowTotalNumeric = 0x40,
        DoNotAutoStartAttachment = 0x80,

        CollectPictures = 0x100,
        CollectSounds = 0x200,

        /// <summary>
        /// A second bold, underline and italic group at 0x400 to 0x1000, separate from the 0x8 to
        /// 0x20 group, so both groups can be set independently.
        /// </summary>
        InsUseBold = 0x400,
        InsUseUnderline = 0x800,
        InsUseItalic = 0x1000,

        DoNotUseSurveyShowInstruction = 0x2000,
        ShowInstruction = 0x4000,
        HideMMAction = 0x8000,
        FullScreenVideo = 0x10000,
        FullVolumeVideo = 0x20000,
        VideosInSequence = 0x40000,
        MustWatchFullVideo = 0x80000,
        DoNotShowVideoControls = 0x100000,
        ShowEndOfList = 0x200000,
        FlipTable = 0x400000,
    }
}
