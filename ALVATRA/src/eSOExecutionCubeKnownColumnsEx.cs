/*
 * Continues after eSOExecutionCubeKnownColumns.Last; its own Last closes this range.
 */
namespace ALVATRA
{
    public enum eSOExecutionCubeKnownColumnsEx
    {
        OrderCol = eSOExecutionCubeKnownColumns.Last,
        ScheduleDate,
        Last,
    }
}
