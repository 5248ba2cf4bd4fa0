/*
 * Extends SOQuestion with a maximum score, a question type, a report index and report flags, all
 * as public fields.
 */
using System;
using SOServices.Services.SOMain;
using SurveyToGo.ClientInterface;

namespace ALVATRA
{
    public class SOQuestionEx : SOQuestion
    {
        public decimal MaxScore;
        public eSOQuestionType Type;
        public int ReportIndex;
        public eSOQuestionReportFlags Flags;
    }
}
