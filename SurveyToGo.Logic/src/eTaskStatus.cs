/*
 * Task states numbered 0 to 6; New is 0 and the default.
 */
namespace SurveyToGo.Logic
{
    public enum eTaskStatus : int
    {
        New = 0,
        InProgress=1,
        Assigned=2,
        CancelRequest=3,
        Completed=4,
        Canceled=5,
        ReturnToSurveyor=6,
    }
}
