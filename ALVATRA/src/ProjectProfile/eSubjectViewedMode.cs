/*
 * Defines how viewed information is tracked, from Off (0) through per user and per role to Global.
 */
namespace ALVATRA.ProjectProfile
{
    public enum eSubjectViewedMode //_SO_V_70_
    {
        Off = 0,
        PerUser,
        PerRole,
        InternalExternal,
        Global,
    } //_HowToHandleViewedInfoOfObservation_
}
