/*
 * Group or User; identically named enums in other namespaces are separate types.
 */
namespace EVVAVEL.OperatorConsole.Rights
{
    #region public enum eSurveyorsType
    public enum eSurveyorsType
    {
        Group, User
    }
    #endregion

}
