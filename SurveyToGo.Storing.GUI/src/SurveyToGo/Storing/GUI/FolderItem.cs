/*
 * Wraps a store folder as a list-view row showing its name and description, and swaps its image
 * between index 3 and index 4 as the folder is marked cut or the cut is cancelled.
 */
using SurveyToGo.Logic;
using SurveyToGo.Storing;

namespace SurveyToGo.Storing.GUI
{
	public class FolderItem : StoringItem
	{
		protected ISurveyStoreFolder mFolder;

		#region Constructor, Destructor

		public FolderItem(ISurveyStoreFolder inFolder)
			: base()
		{
			Text = inFolder.Name;
			SubItems.Add(inFolder.Description);
			ImageIndex = 3;
			mFolder = inFolder;
		}

		#endregion
		
		#region Public Properties

		public ISurveyStoreFolder Folder
		{
			get { return mFolder; }
		}

		#endregion
		
		#region Overrides
		public override void CancelCut()
		{
			ImageIndex = 3;
		}

		public override void Cut()
		{
			ImageIndex = 4;
		}

		#endregion
	}
}
