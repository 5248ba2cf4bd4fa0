/*
 * Origin codes for a task comment, 0 (Unknown) through 4.
 */
namespace SurveyToGo.Logic
{
    public enum eTaskCommentOrigin:int
    {
        Unknown=0,
        PCClient=1,
        PPCClient=2,
        Studio=3,
        Android=4,
    }
}
