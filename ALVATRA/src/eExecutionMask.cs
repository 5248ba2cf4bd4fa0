/*
 * Bit flags: RowIsDeleted is 1 and TextQuestionAnswer is 2, combinable.
 */
namespace ALVATRA
{
    [System.Flags]
    public enum eExecutionMask
    {
        RowIsDeleted = 1,
        TextQuestionAnswer = 2,
    }
}
