/*
 * Lists icon identifiers for surveys, pages, chapters and each question kind; without explicit
 * values the members are numbered 0 to 18 in declaration order.
 */
namespace SurveyToGo.Pocket.ExtraTools
{    
    public enum eImageListIcons
    {
        Survey,
        Page,
        QuestionAmerican,
        Chapter,
        SelectedPage,
        QuestionNumeric,
        QuestionFreeText,
        QuestionMSelect,
        QuestionRating,
        QuestionScale,
        QuestionMatrix,
        QuestionMTopics,
        QuestionDateTime,
        QuestionCounters,
        QuestionStopper,
        QuestionExpression,
        QuestionMultiText,
        QuestionMultiNumeric,
        QuestionMultimedia
    }
}
