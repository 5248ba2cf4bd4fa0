/*
 * Task kinds 0 to 2; Assigned is 0 and the default.
 */
namespace SurveyToGo.Logic
{
    public enum eTaskType : int
    {
        Assigned = 0,
        UserInitiated=1,
        Alternative=2,
    }
}
