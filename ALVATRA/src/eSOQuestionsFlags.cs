/*
 * Bit flags enum whose only flag, Choice, is bit value 1.
 */
namespace ALVATRA
{
    [System.Flags]
    public enum eSOQuestionsFlags
    {
        Choice = 1,
    }
}
