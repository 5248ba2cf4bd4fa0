namespace SurveyToGo.Logic
{
    /// <summary>
    /// Column positions of a Score row: each value is the index of its column in Score's sTypes
    /// and sNames, so the order must follow those arrays.
    /// </summary>
    public enum eScoreElements : int
    {
        SurveyID = 0,
        ScoreID = 1,
        Name = 2,
        ReportName = 3,
        Flags = 4,
        IsRoot = 5,
        ReportOrder = 6,
        Deleted = 7,
        ItemOrder = 8,
        IsSubScore = 9,
        IsQA = 10,
    }
}
