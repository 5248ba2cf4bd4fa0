/*
 * Gives show or hide settings a user-selection choice with a default. Show is 0.
 */
namespace ALVATRA.ProjectProfile
{
    public enum eShowHideUserSelectWithDefault
    {
        Show = 0,
        Hide,
        UserSelectionDefaultTrue,
        UserSelectionDefaultFalse,
    }
}                   
