/*
 * Chooses between the default visit report file name (0) and a custom one (1).
 */
namespace ALVATRA.ProjectProfile
{
    public enum eVisitReportFileName //_VisitReportFileName_
    {
        Default = 0,
        Custom,
    }
}
