/*
 * Ways a tool strip colour picker can be displayed: image, text, underline combinations, or none.
 */
namespace SurveyToGo.ControlLib
{
    public enum ToolStripColorPickerDisplayType
    {
        NormalImage,
        NormalImageAndText,
        UnderLineAndImage,
        UnderLineAndText,
        UnderLineTextAndImage,
        UnderLineOnly,
        None,
        Text
    }
}
