/*
 * No explicit values, so UserUnique is 0, Ticket 1, SubjectID 2, InstanceID 3.
 */
namespace SurveyToGo.Logic
{
    public enum eUrlEnhancers : int
    {
        UserUnique,
        Ticket,
        SubjectID,
        InstanceID,
    }
}
