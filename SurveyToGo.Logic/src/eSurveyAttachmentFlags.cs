/*
 * Two attachment bits, 0x1 and 0x2; no member names the empty value 0.
 */
using System;

namespace SurveyToGo.Logic
{
    [Flags]
    public enum eSurveyAttachmentFlags : int
    {
        DoNotCopy = 0x1,
        NotVisible = 0x2,
    }
}
