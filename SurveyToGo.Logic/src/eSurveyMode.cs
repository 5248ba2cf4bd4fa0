/*
 * Byte-sized mode codes; the default value 0 is Draft, not NotSet, which is 5.
 */
namespace SurveyToGo.Logic
{
    public enum eSurveyMode : byte
    {
        Draft = 0,
        Test=1,
        Production=2,
        Closed=3,
        Phone=4,
        NotSet=5,
    }
}
