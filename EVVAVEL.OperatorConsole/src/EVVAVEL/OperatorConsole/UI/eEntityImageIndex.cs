using STG.CommonControls.UI;

namespace EVVAVEL.OperatorConsole.UI
{
	/// <summary>
	/// Tree images of the user categories (indices into the tree's image list, eImageID).
	/// </summary>
	public enum eEntityImageIndex
	{
		Users = eImageID.User
	}
}
