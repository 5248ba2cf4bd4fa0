/*
 * Defines rendering options as bit flags, one distinct bit per option from 0x1 to 0x40000000,
 * combined by bitwise OR into one int.
 */
using System;

namespace SurveyToGo.Logic
{
    [Flags]
    public enum eRenderingFlags : int
    {
        /// <summary>
        /// No member is zero, so a value with no options set is the unnamed 0; for example
        /// RenderAsCombo | AutoAdvanceAfterAnswer gives 0x3.
        /// </summary>
        RenderAsCombo = 0x1,
        AutoAdvanceAfterAnswer = 0x2,
        DontRender = 0x4,
        SingleLineTextBox = 0x8,
        MediumSizeTextBox = 0x10,
        StartsANewPage = 0x20,
        ShowNumericPanel = 0x40,
        ShowAsPassword = 0x80,
        ShowAddComment = 0x100,
        SmallRender = 0x200,
        AutoComplete = 0x400,
        ShowAsCalc = 0x800,
        HideNavBack = 0x1000,
        AutoCompleteNotFullList = 0x2000,
        CustomQuestion = 0x4000,
        RenderList = 0x8000,
        RenderFirstItemLeft = 0x10000,
        RenderFirstItemTop = 0x20000,
        FreezeTopicHeader = 0x40000,
        DoNotRenderText = 0x80000,
        ShowAsSignature = 0x100000,
        AnswerFromList = 0x200000,
        ShowSmallDTPicker = 0x400000,
        RenderAsGraphic = 0x800000,
        RenderAsLinks = 0x1000000,
        NotIncludeInPrint = 0x2000000,
        RenderAsLinkCloud = 0x4000000,
        AddNotInListItem = 0x8000000,
        RenderAsButtons = 0x10000000,
        EnforceImage = 0x20000000,
        /// <summary>
        /// This is bit 30, the highest usable bit below the int sign bit.
        /// </summary>
        ListSourceUL = 0x40000000,
        
    }
}
