/*
 * Single-member enum: ExecutionCount takes the default value zero.
 */
namespace ALVATRA
{
    public enum eExecutionDataCubeFacts
    {
        ExecutionCount,
    }
}
