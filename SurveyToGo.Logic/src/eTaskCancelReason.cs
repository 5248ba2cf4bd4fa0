/*
 * Cancel reason codes: None is 0, four fixed reasons are 1 to 4, and UserDefinedReason_n equals n
 * + 4, so UserDefinedReason_9 is 13.
 */
namespace SurveyToGo.Logic
{
    public enum eTaskCancelReason : int
    {
        None = 0,
        LocationNotFound = 1,
        LocationClosed = 2,
        LocationDenied = 3,
        Other = 4,
        UserDefinedReason_1 = 5,
        UserDefinedReason_2 = 6,
        UserDefinedReason_3 = 7,
        UserDefinedReason_4 = 8,
        UserDefinedReason_5 = 9,
        UserDefinedReason_6 = 10,
        UserDefinedReason_7 = 11,
        UserDefinedReason_8 = 12,
        UserDefinedReason_9 = 13,
    }
}
