/*
 * Defines where the visit report shows its main score and which reports are allowed, as a bit set.
 */
namespace ALVATRA.ProjectProfile
{
    public enum eVisitReportMainScorePosition //_ShowScoreIdentityInObsReport_
    {
        None = 0,
        Top,
        MainReportTable
    }
    
    [System.Flags]
    public enum eReportsShow //_SO_V_56_
    {
        Performance = 0x01,
        Scores = 0x02,
        TimeScores = 0x04,
        Distribution = 0x08,
        Gauge = 0x10,
        QuestionScore = 0x20,
        Irregular = 0x40,
        AllQuestions = 0x80,
        TimePerf = 0x100,
        TimeQScore = 0x200,
        All = 0x7ffffff,
        /// <summary>
        /// 0x40000000 is bit 30, which lies outside All (0x7ffffff, bits 0 to 26). So All does not
        /// contain NoneOfTheReports, and the two never overlap.
        /// </summary>
        NoneOfTheReports = 0x40000000
    } //_LimitReports_
}
