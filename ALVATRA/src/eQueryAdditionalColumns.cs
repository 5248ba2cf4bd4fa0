/*
 * Single-member enum; Percent is zero, the default for the type.
 */
namespace ALVATRA
{
    public enum eQueryAdditionalColumns
    {
        Percent,
    }
}
