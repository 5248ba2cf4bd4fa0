/*
 * Values 1 to 4 are sequential, not bits, so OR-combining them would collide: 1 | 2 equals 3.
 */
namespace SurveyToGo.Logic
{
    public enum ePCProfileProps
    {
        Tasks_DoNotShowExportButton = 1,
        Tasks_DoNotAllowMovingBetweenTasks = 2,
        Tasks_DoNotAllowSendingCancelRequests = 3,
        Tasks_DoNotAllowAddingComments = 4,
    }
}
