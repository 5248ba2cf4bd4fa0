/*
 * Single-member enum; ChapterID is zero, the default for the type.
 */
namespace ALVATRA
{
    public enum ePerformanceCubeKnownColumns
    {
        ChapterID,
    }
}
