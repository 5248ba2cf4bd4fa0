/*
 * Topic reporting flags: None is 0 and DoNotReportTopic is bit 0x1.
 */
using System;

namespace SurveyToGo.Logic
{
    [Flags]
    public enum eTopicReportFlags : int
    {
        None = 0,
        DoNotReportTopic = 0x1,
    }
}
