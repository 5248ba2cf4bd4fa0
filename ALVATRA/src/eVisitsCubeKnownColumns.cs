/*
 * Four members valued zero to three, VisitID first, IsForDemo last.
 */
namespace ALVATRA
{
    public enum eVisitsCubeKnownColumns
    {
        VisitID,
        Completed,
        IsForTest,
        IsForDemo,
    }
}
