using STG.CommonControls.UI;

namespace SurveyToGo.SMC.SurveyManager
{
	/// <summary>
	/// The image of a user (active) or group (status unknown) row in the survey's access list, as
	/// UserGroupListViewItem takes it: an index of the tree's image list.
	/// </summary>
	public static class eInstanceStatus
	{
		public const int Active = (int)eImageID.User;
		public const int Unknown = (int)eImageID.Group;
	}
}
