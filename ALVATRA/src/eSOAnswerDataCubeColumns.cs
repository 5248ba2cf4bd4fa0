/*
 * Single-member enum; evScore is zero, the default for the type.
 */
namespace ALVATRA
{
    public enum eSOAnswerDataCubeColumns
    {
        evScore,
    }
}
