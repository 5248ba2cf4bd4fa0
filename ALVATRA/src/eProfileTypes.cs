namespace ALVATRA
{
    /// <summary>
    /// Kinds of stored profiles: the field application's project variables and the reports web site.
    /// </summary>
    public enum eProfileTypes
    {
        ProjVariables = 1,
        WebSite = 2
    }
}
