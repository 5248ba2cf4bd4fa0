/*
 * Topic bit flags with None as zero and contiguous single bits 0x1 to 0x100; for example UseBold |
 * UseItalic is 0x6.
 */
using System;

namespace SurveyToGo.Logic
{
    [Flags]
    public enum eTopicFlags : int
    {
        None = 0,
        DoNotRandom = 0x1,
        UseBold = 0x2,
        UseItalic = 0x4,
        UseUnderline = 0x8,
        Hidden = 0x10,
        CommentIsMandatory = 0x20,
        NotSelectable = 0x40,
        IsHeader = 0x80,
        DoNotRandomSubItems = 0x100,
    }
}
