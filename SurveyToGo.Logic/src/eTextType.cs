/*
 * Implicit values: Default 0, Text 1, ReviewText 2, ReportText 3.
 */
namespace SurveyToGo.Logic
{
    public enum eTextType : int
    {
        Default = 0,
        Text,
        ReviewText,
        ReportText,
    }
}
