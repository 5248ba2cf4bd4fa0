/*
 * Plain codes 0 to 4, not bits, with None as 0.
 */
namespace SurveyToGo.Logic
{
    public enum eScoreBonus : int
    {
        None = 0,
        SubjectBonus=1,
        ScoreBonus=2,
        QuestionWeight=3,
        ScoreWeight=4,
    }
}
