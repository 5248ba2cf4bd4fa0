using System;
using System.Windows.Forms;
using SurveyToGo.Logic;
using SurveyToGo.SurveyModel;
using SurveyToGo.SurveyProperties;
using SurveyToGo.Builder.Scores;
using SurveyToGo.Builder.PeviewControls;
using PropsArgs = SurveyToGo.SurveyProperties.SurveyPropertiesControl.SurveyPropsControlArgs;
using PropsAction = SurveyToGo.SurveyProperties.SurveyPropertiesControl.eSurveyPropsAction;

namespace SurveyToGo.Builder
{
	/// <summary>
	/// One open survey in the main window: the survey's info bar (name, mode, language) on top, the survey tree (TreeViewSurvey) on the left; in the
	/// middle the question navigation bar (QuesEditorNavBarControl) over the selected chapter's
	/// editor (ChapterEditControl) or else the survey's properties (042); on the right the PC and
	/// Pocket PC previews. Its SurveyEngine is made here, with the main window's clipboard, and
	/// every panel is joined to it before a survey is created or loaded into it, so all of them
	/// see the survey load.
	/// </summary>
	public partial class MainFormControl : UserControl
	{
		private IDesignerContainer mContainer;
		private SurveyEngine mSurveyEngine;
		private SplitContainer splitMain;
		private SplitContainer splitEditor;
		private Panel panelEditor;
		private QuesEditorNavBarControl mNavBar;
		private SurveyPropertiesControl mSurveyProps;
		private TreeViewSurvey mTreeViewSurvey;
		private SurveyInfoBarControl mInfoBar;
		private ChapterEditControl mChapterEdit;
		private ScoresControl mScores;
		private TabControl tabPreviews;
		private PreviewControlPC mPreviewPC;
		private PeviewControlPPC mPreviewPPC;
		private Guid mUIKey = Guid.NewGuid();
		private QuesEditBase mQuesEdit;

		public MainFormControl(IDesignerContainer inContainer, ISurveyClipboardHolder inClipboardHolder)
		{
			mContainer = inContainer;
			mSurveyEngine = new SurveyEngine(inClipboardHolder);

			splitMain = new SplitContainer();
			splitMain.Dock = DockStyle.Fill;
			splitMain.Size = new System.Drawing.Size(1180, 700);
			splitMain.FixedPanel = FixedPanel.Panel1;
			splitMain.SplitterDistance = 260;
			splitEditor = new SplitContainer();
			splitEditor.Dock = DockStyle.Fill;
			splitEditor.Size = new System.Drawing.Size(916, 700);
			splitEditor.FixedPanel = FixedPanel.Panel2;
			splitEditor.SplitterDistance = 456;
			splitMain.Panel2.Controls.Add(splitEditor);
			Controls.Add(splitMain);
			mInfoBar = new SurveyInfoBarControl();
			mInfoBar.Dock = DockStyle.Top;
			mInfoBar.Init(mSurveyEngine);
			Controls.Add(mInfoBar);

			mTreeViewSurvey = new TreeViewSurvey();
			mTreeViewSurvey.Dock = DockStyle.Fill;
			splitMain.Panel1.Controls.Add(mTreeViewSurvey);
			mTreeViewSurvey.Init(mSurveyEngine);

			panelEditor = new Panel();
			panelEditor.Dock = DockStyle.Fill;
			mNavBar = new QuesEditorNavBarControl();
			mNavBar.Dock = DockStyle.Top;
			mNavBar.Init(mSurveyEngine);
			mNavBar.NewQuestion += new QuesEditorNavBarControl.EditNavBarEventHandler(mNavBar_NewQuestion);
			mNavBar.DeleteQuestion += new QuesEditorNavBarControl.EditNavBarEventHandler(mNavBar_DeleteQuestion);
			splitEditor.Panel1.Controls.Add(panelEditor);
			splitEditor.Panel1.Controls.Add(mNavBar);

			mSurveyProps = new SurveyPropertiesControl(mSurveyEngine);
			mSurveyProps.Dock = DockStyle.Fill;
			mSurveyProps.SurveyPropsAction += new EventHandler<PropsArgs>(mSurveyProps_SurveyPropsAction);
			panelEditor.Controls.Add(mSurveyProps);

			tabPreviews = new TabControl();
			tabPreviews.Dock = DockStyle.Fill;
			mPreviewPC = new PreviewControlPC();
			mPreviewPC.Dock = DockStyle.Fill;
			mPreviewPC.Init(mSurveyEngine, this);
			mPreviewPPC = new PeviewControlPPC();
			mPreviewPPC.Dock = DockStyle.Fill;
			mPreviewPPC.Init(mSurveyEngine, this);
			TabPage lPagePC = new TabPage("PC Preview");
			lPagePC.Controls.Add(mPreviewPC);
			TabPage lPagePPC = new TabPage("Pocket PC Preview");
			lPagePPC.Controls.Add(mPreviewPPC);
			tabPreviews.TabPages.Add(lPagePC);
			tabPreviews.TabPages.Add(lPagePPC);
			splitEditor.Panel2.Controls.Add(tabPreviews);

			mSurveyEngine.SelectedItemChanged += new EventHandler(mSurveyEngine_SelectedItemChanged);
			mSurveyEngine.SurveyLoaded += new EventHandler(mSurveyEngine_SurveyLoaded);
			mSurveyEngine.SurveyRenamed += new EventHandler(mSurveyEngine_TitleChanged);
			mSurveyEngine.SurveySaved += new EventHandler(mSurveyEngine_TitleChanged);
			mSurveyEngine.SurveyChanged += new EventHandler(mSurveyEngine_SurveyChanged);
			mSurveyEngine.SurveyLanguageChanged += new EventHandler(mSurveyEngine_SurveyLanguageChanged);
			mSurveyEngine.InvalidQuestions += new SurveyEngine.ErrorMsgEventHandler(mSurveyEngine_InvalidQuestions);
			mSurveyEngine.StartEmulatorFromQuestion += new SurveyEngine.QuestionEventHandler(mSurveyEngine_StartEmulatorFromQuestion);
		}

		/// <summary>
		/// The key the main window knows this survey's tab by (a survey's ID changes when it is
		/// first stored, and new surveys have none).
		/// </summary>
		public Guid UIKey
		{
			get { return mUIKey; }
		}

		public SurveyEngine SurveyEngine
		{
			get { return mSurveyEngine; }
		}

		public TreeViewSurvey TreeViewSurvey
		{
			get { return mTreeViewSurvey; }
		}

		public QuesEditorNavBarControl NavBar
		{
			get { return mNavBar; }
		}

		public SurveyPropertiesControl SurveyProperties
		{
			get { return mSurveyProps; }
		}

		public PreviewControlPC PreviewPC
		{
			get { return mPreviewPC; }
		}

		public PeviewControlPPC PreviewPPC
		{
			get { return mPreviewPPC; }
		}

		public ChapterEditControl ChapterEditControl
		{
			get { return mChapterEdit; }
		}

		/// <summary>
		/// The survey's tab title: its name, starred while it has unsaved changes.
		/// </summary>
		public string Title
		{
			get { return mSurveyEngine.Survey.mName + (mSurveyEngine.SurveyIsDirty ? " *" : string.Empty); }
		}

		private void mSurveyEngine_SurveyLoaded(object sender, EventArgs e)
		{
			mTreeViewSurvey.Rebuild(true);
			ShowSelectedItem();
			mContainer.SetTitle(mUIKey, Title);
		}

		private void mSurveyEngine_TitleChanged(object sender, EventArgs e)
		{
			mContainer.SetTitle(mUIKey, Title);
			mContainer.UpdateToolBarAndMenu();
		}

		private void mSurveyEngine_SurveyChanged(object sender, EventArgs e)
		{
			mContainer.SetTitle(mUIKey, Title);
		}

		private void mSurveyEngine_SurveyLanguageChanged(object sender, EventArgs e)
		{
			mContainer.LockMenuItems(mSurveyEngine.IsDefaultLanguageSet());
		}

		private void mSurveyEngine_InvalidQuestions(string inErrorMsg)
		{
			MessageBox.Show(this, inErrorMsg, Program.cProgramName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		/// <summary>
		/// The survey tree's "Start Question in Emulator": the PC preview runs the survey from that
		/// question.
		/// </summary>
		private void mSurveyEngine_StartEmulatorFromQuestion(Question inQuestion)
		{
			tabPreviews.SelectedIndex = 0;
			mPreviewPC.StartPCEmulator(mSurveyEngine.Survey.Questions.IndexOf(inQuestion));
		}

		private void mNavBar_NewQuestion()
		{
			AddQuestion();
		}

		/// <summary>
		/// Adds a question (single choice, the type a new question starts with) after the current
		/// one, in the current chapter.
		/// </summary>
		public Question AddQuestion()
		{
			return mSurveyEngine.AddNewQuestion(eQuestionType.eqtAmerican);
		}

		private void mNavBar_DeleteQuestion()
		{
			mTreeViewSurvey.DeleteSelectedItems();
		}

		/// <summary>
		/// The properties panel's links: each is handed to the editor the designer holds for it.
		/// </summary>
		private void mSurveyProps_SurveyPropsAction(object sender, PropsArgs e)
		{
			switch (e.Action)
			{
				case PropsAction.EditLanguages:
					EditLanguages.DoEditLanguages(this, mSurveyEngine);
					break;
				case PropsAction.EditScores:
					ShowScores();
					break;
				case PropsAction.EditUDFs:
					if (null != mSurveyEngine.SurveyStore)
						using (SurveyToGo.UserDefinedFields.GUI.UDFForm lForm = new SurveyToGo.UserDefinedFields.GUI.UDFForm(null, null, mSurveyEngine.SurveyStore))
							if (lForm.ShowDialog(this) == DialogResult.OK)
								new SurveyToGo.UserDefinedFields.UDFManager(null).SetUDF(new SurveyToGo.UserDefinedFields.UDFDescriptor[] { lForm.Descriptor });
					break;
				case PropsAction.EditDefaultQuota:
					mContainer.ShowQuotaEditor(mUIKey);
					break;
				case PropsAction.HelpSetQuota:
					mContainer.ShowFloatingHelp(eDesignerHelp.LearnHowToSetupQuotas);
					break;
				case PropsAction.HelpScriptType:
					mContainer.ShowFloatingHelp(eDesignerHelp.LearnAboutScriptTypes);
					break;
				case PropsAction.WebCommand:
					mContainer.DoWebCommand(e.Command);
					break;
				case PropsAction.EditSuveyLogos:
					using (Attachments.ManageSurveyLogos lDlg = new Attachments.ManageSurveyLogos(mSurveyEngine))
						lDlg.ShowDialog(FindForm());
					break;
				case PropsAction.EditAttachments:
					AddSurveyAttachment();
					break;
				case PropsAction.EditSurveyScales:
					AnswerScales.AnswerScalesEditor.EditAnswerScales(FindForm(), mSurveyEngine);
					break;
			}
		}

		/// <summary>
		/// The properties panel's "Attachments...": a picture of the server's attachments (or one
		/// uploaded from a file there) is added to the survey, for its questions to show.
		/// </summary>
		private void AddSurveyAttachment()
		{
			Attachment lAttach;
			SrvAttachHeader lHeader;
			if (CreateSurveyAttachmentLink.Show(FindForm(), mSurveyEngine.Survey, null, eSurveyAttachmentType.Picture, null, null, out lAttach, out lHeader))
			{
				mSurveyEngine.AddAttachment(lAttach);
				mSurveyEngine.DoSurveyAttachmentsChanged();
			}
		}

		private void mSurveyEngine_SelectedItemChanged(object sender, EventArgs e)
		{
			ShowSelectedItem();
		}

		/// <summary>
		/// A selected chapter or question shows its editor; anything else shows the survey's properties.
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

		private void ShowInEditor(Control inControl)
		{
			foreach (Control lControl in panelEditor.Controls)
				lControl.Visible = (lControl == inControl);
			if (!panelEditor.Controls.Contains(inControl))
				panelEditor.Controls.Add(inControl);
			inControl.Visible = true;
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
			ShowInEditor(mChapterEdit);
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
			ShowInEditor(mQuesEdit);
		}

		/// <summary>
		/// Shows the survey's scores (the properties panel's Scores link).
		/// </summary>
		public void ShowScores()
		{
			if (null == mScores)
			{
				mScores = new ScoresControl();
				mScores.Dock = DockStyle.Fill;
			}
			mScores.MyInit(mSurveyEngine);
			ShowInEditor(mScores);
		}

		/// <summary>
		/// True when this survey's tab is the one shown in the main window.
		/// </summary>
		public bool IsActiveSurvey
		{
			get { return mContainer.IsActiveSurvey(mUIKey); }
		}

		/// <summary>
		/// Shows the survey's properties (where its PC client settings are edited).
		/// </summary>
		public void ShowPCProps()
		{
			ShowInEditor(mSurveyProps);
		}
	}
}
