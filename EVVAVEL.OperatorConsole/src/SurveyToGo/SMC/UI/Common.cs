/*
 * UI enums: message kinds for when no user group, subject store or location store is shown, and
 * surveyor-location display modes.
 */
using System.Web.UI;
using System.Web;
using System.Windows.Forms;

using STG;


namespace SurveyToGo.SMC.UI
{
	#region public enum eLabelMessageType
	public enum eLabelMessageType 
	{
		NoUserGroupShown,
		NoSubjectStoreShown,
		NoLocationStoreShown
	}

	#endregion

    #region public enum eSurveyorLocationTypes

    public enum eSurveyorLocationTypes
    {
        ShowLatestLocations,
        ShowRoute
    }

    #endregion
}
