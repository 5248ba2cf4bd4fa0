/*
 * Chooses the time score graph type, with 0 for score over time and 2 for user selection.
 */
namespace ALVATRA.ProjectProfile
{
    public enum eTimeScoreGraphType
    {
        ScoreOverTime = 0,
        PeriodComparison,
        UserSelection,
    }
}
