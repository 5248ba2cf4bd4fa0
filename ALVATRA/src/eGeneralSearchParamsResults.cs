/*
 * Single-member enum; Execution takes the default value zero.
 */
namespace ALVATRA
{
    public enum eGeneralSearchParamsResults
    {
        Execution,
    }
}
