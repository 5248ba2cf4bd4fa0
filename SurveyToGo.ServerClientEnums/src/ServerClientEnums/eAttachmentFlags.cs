using System;

namespace SurveyToGo.ServerClientEnums
{
    /// <summary>
    /// Kinds of attachment kept in an attachment's Flags, beside the eResultAttachmentFlags bits.
    /// </summary>
    [Flags]
    public enum eAttachmentFlags
    {
        isResultAttachment = 0x10,     // attached to the whole result, not to an answer
        isNotAnswerAttachment = 0x20,  // attached to a question but not part of its answer
    }
}
