/*
 * Batch states: Active is 0, so it is the default value.
 */
namespace SurveyToGo.Logic
{
    public enum eTaskBatchStatus : int
    {
        Active = 0,
        NonActive = 1,
        Completed = 2,
    }
}
