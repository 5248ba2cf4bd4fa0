/*
 * Defines the KPI default score choice, the KPI scope and the position of the root score in the
 * performance report.
 */
namespace ALVATRA.ProjectProfile
{
    public enum eKPIDefaultScore //_KPIDefaultScoresOption_
    {
        MainScores = 0,
        SubScores,
        FirstHierarcheyItem,
    }

    public enum eKPIScopeMode //_KPIScopeMode_
    {
        All = 0,
        LastRound,
        FirstRound,
        ThisMonth,
        ThisYear,
        /// <summary>
        /// Default is the last scope, with the value 5.
        /// </summary>
        Default,
    }

    public enum eRootScorePos //_RootScorePositInPerformanceReport_
    {
        Beginning = 0,
        End
    }
}
