using System;
using System.Windows.Forms;
using SurveyToGo.SurveyModel;
using SurveyToGo.SurveyProperties;

namespace SurveyToGo.Builder
{
	/// <summary>
	/// One open survey in the main window: the survey tree (TreeViewSurvey) on the left and, on the
	/// right, the selected chapter's editor (ChapterEditControl) or else the survey's properties.
	/// </summary>
	public partial class MainFormControl : UserControl
	{
		private IDesignerContainer mContainer;
		private SurveyEngine mSurveyEngine;
		private SplitContainer splitMain;
		private SurveyPropertiesControl mSurveyProps;
		private TreeViewSurvey mTreeViewSurvey;
		private ChapterEditControl mChapterEdit;
		private QuesEditBase mQuesEdit;

		public MainFormControl(IDesignerContainer inContainer, SurveyEngine inSurveyEngine)
		{
			mContainer = inContainer;
			mSurveyEngine = inSurveyEngine;
			splitMain = new SplitContainer();
			splitMain.Dock = DockStyle.Fill;
			splitMain.Size = new System.Drawing.Size(900, 600);
			splitMain.FixedPanel = FixedPanel.Panel1;
			splitMain.SplitterDistance = 260;
			Controls.Add(splitMain);
			mTreeViewSurvey = new TreeViewSurvey();
			mTreeViewSurvey.Dock = DockStyle.Fill;
			splitMain.Panel1.Controls.Add(mTreeViewSurvey);
			mTreeViewSurvey.Init(mSurveyEngine);
			mTreeViewSurvey.Rebuild(true);
			mSurveyEngine.SelectedItemChanged += new EventHandler(mSurveyEngine_SelectedItemChanged);
			ShowSelectedItem();
		}

		public SurveyEngine SurveyEngine
		{
			get { return mSurveyEngine; }
		}

		public TreeViewSurvey TreeViewSurvey
		{
			get { return mTreeViewSurvey; }
		}

		private void mSurveyEngine_SelectedItemChanged(object sender, EventArgs e)
		{
			ShowSelectedItem();
		}

		/// <summary>
		/// A selected chapter shows its editor; anything else shows the survey's properties.
		/// </summary>
		private void ShowSelectedItem()
		{
			if (mSurveyEngine.SelectedItemType == eSelectedItemType.Chapter)
			{
				ShowChapterEdit();
			}
			else if (mSurveyEngine.SelectedItemType == eSelectedItemType.Question)
			{
				ShowQuestionEdit();
			}
			else
			{
				ShowPCProps();
			}
		}

		public QuesEditBase QuesEditControl
		{
			get { return mQuesEdit; }
		}

		/// <summary>
		/// Shows the editor of the selected question. Once made, the editor follows the engine's
		/// selection itself.
		/// </summary>
		public void ShowQuestionEdit()
		{
			if (null == mQuesEdit)
			{
				mQuesEdit = new QuesEditBase();
				mQuesEdit.Dock = DockStyle.Fill;
				mQuesEdit.Init(mSurveyEngine);
				mQuesEdit.SetEditorControl();
				mQuesEdit.Question = mSurveyEngine.CurrQuestion;
			}
			splitMain.Panel2.Controls.Clear();
			splitMain.Panel2.Controls.Add(mQuesEdit);
			mQuesEdit.Visible = true;
		}

		public ChapterEditControl ChapterEditControl
		{
			get { return mChapterEdit; }
		}

		/// <summary>
		/// Shows the editor of the selected chapter. Once made, the editor follows the engine's
		/// selection itself.
		/// </summary>
		public void ShowChapterEdit()
		{
			if (null == mChapterEdit)
			{
				mChapterEdit = new ChapterEditControl();
				mChapterEdit.Dock = DockStyle.Fill;
				mChapterEdit.Init(mSurveyEngine);
				mChapterEdit.SetEditorControl();
				mChapterEdit.Chapter = mSurveyEngine.CurrChapter;
			}
			splitMain.Panel2.Controls.Clear();
			splitMain.Panel2.Controls.Add(mChapterEdit);
		}

		/// <summary>
		/// True when this survey's tab is the one shown in the main window.
		/// </summary>
		public bool IsActiveSurvey
		{
			get { return mContainer.IsActiveSurvey(mSurveyEngine.Survey.ID); }
		}

		/// <summary>
		/// Shows the survey's properties (where its PC client settings are edited).
		/// </summary>
		public void ShowPCProps()
		{
			if (null == mSurveyProps)
			{
				mSurveyProps = new SurveyPropertiesControl(mSurveyEngine);
				mSurveyProps.SurveyPropsAction += new EventHandler<SurveyPropertiesControl.SurveyPropsControlArgs>(mSurveyProps_SurveyPropsAction);
				mSurveyProps.Dock = DockStyle.Fill;
			}
			splitMain.Panel2.Controls.Clear();
			splitMain.Panel2.Controls.Add(mSurveyProps);
		}
	}
}
