/*
 * Three implicit values: Empty is 0, Small 1, Full 2.
 */
namespace SurveyToGo.Logic
{
    public enum ePositionFormat : int
    {
        Empty = 0,
        Small,
        Full,
    }
}
