using SurveyToGo.ClientInterface.FileSystem;
using SurveyToGo.SMC.UI;

namespace EVVAVEL.OperatorConsole.UI
{
	/// <summary>
	/// The tree's root in the file-system view: the root survey folder.
	/// </summary>
	public class SurveyFolderMainNode : FoldersMainNode
	{
		public SurveyFolderMainNode(IFolder inRootFolder)
			: base(inRootFolder)
		{
			this.Text = "Surveys";
		}
	}
}
