/*
 * Declares one public integer constant, kGeneralJumpIdx, readable without creating a ULConsts.
 */
namespace SurveyToGo.UserLogic.Interfaces
{
    public class ULConsts
    {
        public const int kGeneralJumpIdx = -1977;
    }
}
