/*
 * Font style choices; Default is 0 and the rest follow implicitly, 1 to 7.
 */
namespace SurveyToGo.Logic
{
    public enum eQuestionFontStyle
    {
        Default = 0,
        Regular,
        Italic,
        Underline,
        BoldItalic,
        BoldUnderline,
        BoldItalicUnderline,
        ItalicUnderline,
    }
}
