/*
 * Single-member enum whose only value, Pulse, is zero.
 */
namespace ALVATRA
{
    public enum eMeasurement
    {
        Pulse,
    }
}
