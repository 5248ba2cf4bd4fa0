namespace ALVATRA
{
    /// <summary>
    /// Kinds of SO items kept as external items in the client API folders.
    /// </summary>
    public enum eSOExternalTypes
    {
        Client = 1,
        Report = 3
    }
}
