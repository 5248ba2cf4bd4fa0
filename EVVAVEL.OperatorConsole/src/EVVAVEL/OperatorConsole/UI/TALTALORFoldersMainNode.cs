using SurveyToGo.ClientInterface.FileSystem;
using SurveyToGo.SMC.UI;

namespace EVVAVEL.OperatorConsole.UI
{
	/// <summary>
	/// The organisation's survey folders under the organisation node (folder view mode): a folder
	/// node titled "Surveys" for the root folder.
	/// </summary>
	public class TALTALORFoldersMainNode : FoldersMainNode
	{
		public TALTALORFoldersMainNode(IFolder inFolder, string inTitle)
			: base(inFolder)
		{
			this.Text = string.IsNullOrEmpty(inTitle) ? "Surveys" : inTitle;
		}
	}
}
