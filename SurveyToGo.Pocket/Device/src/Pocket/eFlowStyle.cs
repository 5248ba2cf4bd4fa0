/*
 * Enumerates flow styles: default, switch, top-down and left-right.
 */
namespace SurveyToGo.Pocket
{
    public enum eFlowStyle
    {
        Default,
        Switch,
        TopDown,
        LeftRight
    }
}
