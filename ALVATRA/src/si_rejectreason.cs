namespace ALVATRA
{
    /// <summary>
    /// Reasons sent with results that are taken back from a project.
    /// </summary>
    public enum si_rejectreason
    {
        Survey_Deleted = 1
    }
}
