namespace SurveyToGo.Pocket.ControlsV2
{
    /// <summary>
    /// Resource keys for the texts shown in the form header. The names must match resource entries.
    /// </summary>
    public enum eHeaderStrings
    {
        HeaderComments
    }
}
