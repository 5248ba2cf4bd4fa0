/*
 * Four members valued zero to three, QuestionIDNum first, PeriodNum last.
 */
namespace ALVATRA
{
    public enum eSummaryCubeKnownColumns
    {
        QuestionIDNum,
        QuestionNum,
        Chapter,
        PeriodNum,
    }
}
