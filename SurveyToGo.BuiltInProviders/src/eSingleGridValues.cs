namespace SurveyToGo.BuiltInProviders
{
    /// <summary>
    /// The value stored for each topic of a single-choice grid answer.
    /// </summary>
    public enum eSingleGridValues
    {
        NotFound = 0,
        Found = 1,
        FoundWithHelp = 2,
    }
}
