/*
 * Four members valued zero to three, ReportGroupOrder first, ShowInProjectScoreReport last.
 */
namespace ALVATRA
{
    public enum eReportGroupInfoKnownCube
    {
        ReportGroupOrder,
        ReportGroupLabel,
        IsSpecial,
        ShowInProjectScoreReport,
    }
}
