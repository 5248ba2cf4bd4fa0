/*
 * Single-member enum; VisitID is zero, the default for the type.
 */
namespace ALVATRA
{
    public enum eVisitsViewCubeKnownColumns
    {
        VisitID,
    }
}
