/*
 * Enum with a single member, All, whose value is zero.
 */
namespace ALVATRA
{
    public enum eAnsDCLocItemClass
    {
        All,
    }
}
