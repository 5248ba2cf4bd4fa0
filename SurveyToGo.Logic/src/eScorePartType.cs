/*
 * Byte-sized code that tells a Score part (0) from a Question part (1).
 */
namespace SurveyToGo.Logic
{
    public enum eScorePartType : byte
    {
        Score = 0,
        Question = 1,
    }
}
