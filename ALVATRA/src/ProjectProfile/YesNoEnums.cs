/*
 * Defines yes or no settings with a user-selection state, with or without a default. Yes is 0, so
 * an unset value reads as Yes.
 */
namespace ALVATRA.ProjectProfile
{
    public enum eYesNo
    {
        Yes = 0,
        No,
        UserSelection
    }

    public enum eYesNoUserSelectWithDefault
    {
        Yes = 0,
        No,
        UserSelectionDefaultTrue,
        UserSelectionDefaultFalse,
    }
}
