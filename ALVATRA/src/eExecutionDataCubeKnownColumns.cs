/*
 * Six members valued zero to five, SubjectID first, MainCol last.
 */
namespace ALVATRA
{
    public enum eExecutionDataCubeKnownColumns
    {
        SubjectID,
        RoundID,
        EndDate,
        Period,
        Seria,
        MainCol,
    }
}
