namespace SurveyToGo.About
{
    /// <summary>
    /// Outcome of asking the server for a newer version of the program.
    /// </summary>
    public enum eVerStatuses
    {
        UnKnown,        // the server could not be asked
        UpToDate,
        NewVerOfProg    // the server holds a newer install package
    }
}
