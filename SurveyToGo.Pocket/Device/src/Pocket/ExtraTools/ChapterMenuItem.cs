/*
 * A drop-down toolbar button for one execute chapter: it shows the chapter's translated name, or
 * an explicit caption when one is given, and carries an IsGO flag.
 */
using System.Windows.Forms;
using SurveyToGo.Logic;
using SurveyToGo.ExecuteEngines;


namespace SurveyToGo.Pocket.ExtraTools
{
	/// <summary>
	/// Summary description for ChapterItem.
	/// </summary>
	public class ChapterMenuItem: ToolStripDropDownButton
	{
		public ChapterMenuItem() : base()
		{

		}

		
		public ChapterMenuItem(SurveyToGo.ExecuteEngines.ExecuteChapter inChapter, bool inIsGO) : this(inChapter, null, inIsGO)
		{

		}

		public ChapterMenuItem(SurveyToGo.ExecuteEngines.ExecuteChapter inChapter, string inText, bool inIsGO)
		{
			this.mChapter = inChapter;
			this.mIsGO=inIsGO;
			// BuildItem runs first so that a non-null inText overrides the translated name;
			// passing null keeps that name.
			BuildItem();
			if (inText!=null)
				this.Text = inText;
		}

		#region private members
		private SurveyToGo.ExecuteEngines.ExecuteChapter mChapter;
		private bool mIsGO;
		#endregion

		#region public properties
		public bool IsGO
		{get{return mIsGO;}}

		public SurveyToGo.Logic.Chapter Chapter		
		{
			get { return mChapter.LogicChapter; }
		}

		public SurveyToGo.ExecuteEngines.ExecuteChapter ExecuteChapter
		{
			get { return this.mChapter; }
			// Replacing the chapter does not rebuild Text, so the caption keeps the earlier
			// chapter's name until BuildItem runs again.
			set { this.mChapter = value;}
		}

		#endregion

		protected void BuildItem()
		{
			this.Text = mChapter.LogicChapter.TranslateName;
		}
	}
}
