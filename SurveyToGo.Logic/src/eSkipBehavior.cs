/*
 * Implicit values: ecsbDefault is 0, ecsbClearRange 1, ecsbLeaveRange 2.
 */
namespace SurveyToGo.Logic 
{
    public enum eSkipBehavior : int
    {
        ecsbDefault = 0,
        ecsbClearRange,
        ecsbLeaveRange,
    }
}
