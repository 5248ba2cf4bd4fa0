/*
 * Selects survey parts as bits; Questions | Answers | Topics gives 7.
 */
using System;

namespace SurveyToGo.Logic
{
    [Flags]
    public enum eSurveyParts : int
    {
        Questions = 1,
        Answers=2,
        Topics=4,
        Chapters=8,
        BucketNames=16,
        Attachments=32,
        Scores=64,
        ScoreParts=128,
        ReportGroups=256,
        ChildSurveys=512,
        SurveyScales=1024,
        QuestionAttachments=2048,
        SurveyLanguages=4096,
        SurveyTexts = 8192,
      
        /// <summary>
        /// int.MaxValue sets all 31 low bits, covering every part above and any bit up to
        /// 0x40000000.
        /// </summary>
        All=int.MaxValue,
    }
}
