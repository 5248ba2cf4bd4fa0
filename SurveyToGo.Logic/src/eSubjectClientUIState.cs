/*
 * Three explicit states: Filtered 0, Partial 1, Completed 2; Filtered is the default value.
 */
namespace SurveyToGo.Logic
{
    public enum eSubjectClientUIState
    {
        Filtered = 0,
        Partial=1,
        Completed=2,
    }
}
