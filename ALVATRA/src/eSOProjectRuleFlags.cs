namespace ALVATRA
{
    /// <summary>
    /// Bits of SOProjectRule.Flags.
    /// </summary>
    [System.Flags]
    public enum eSOProjectRuleFlags
    {
        Invisible = 1,
        IsDefault = 2
    }
}
