/*
 * A Windows Forms screen that shows one page of survey questions at a time and moves the interview
 * through it with a NavigatorControl and the ObneVan survey object. InitQForm applies colours,
 * fonts, buttons and logo from the survey's PC properties. Reset binds the current subject, sets
 * the navigator and banner flags, builds the tool menus and renders the current page.
 * RenderCurrPage rebuilds one QuestionControl per visible question, and navigator_IndexChanged
 * turns each page-change result into a re-render, a cancel or a finish. OnCancel and OnFinish end
 * the subject, and OnFinish also records answers; both report the outcome through the
 * ControlDialogResult event. Several short Windows Forms timers defer work: showing the navigator,
 * auto-save, auto-advance, the first load and stopping.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.IO;

using SurveyToGo.ExecuteEngines;
using SurveyToGo.Logic;
using SurveyToGo.Pocket;
using SurveyToGo.Pocket.ExtraTools;
using SurveyToGo.Pocket.Forms;
using SurveyToGo.Pocket.FormsV2;
using SurveyToGo.PCQuestionsGUI;
using SurveyToGo.UserLogic.Interfaces;
using SurveyToGo.ControlLib.Pocket;
using SurveyToGo.Pocket.Controls;
using SurveyToGo.Resources;

namespace SurveyToGo.QuestionsGUI
{
	/// <summary>
	/// Form that shows the questions of the current survey page.
	/// </summary>
	public class QuestionFormV2 : BaseForm, IUIMgr
	{
		/// <summary>
		/// Signature of ControlDialogResult, which carries OK after a finish, Cancel or Abort after
		/// a cancel, and Yes after OnReset.
		/// </summary>
		public delegate void DialogResultDelegate(DialogResult result);
		public delegate void QuestionHasAttachmentsDelegate(bool HasAttachments);
		public delegate void QuestionCollectMultimediaDelegate(bool IsEnable);

		/// <summary>
		/// Raised once the subject has ended, so a host can close or switch away; OnCancel sends
		/// Abort when navigation cancelled the survey and Cancel when the user did.
		/// </summary>
		public event DialogResultDelegate ControlDialogResult;
		public event QuestionHasAttachmentsDelegate	QuestionHasAttachments;
		public event QuestionCollectMultimediaDelegate QuestionCollectMultimedia;

		public event EventHandler NavigationIndexChanged;
		public event EventHandler OnNoteClick;
		public event EventHandler OnShowAttachments;

		/// <summary>
		/// Serves as the fallback form height in GetQuestionFormHeight and as the base of
		/// GetMaxQuestionHeight; it is not applied to any width in this class.
		/// </summary>
		private const int       kMaxWidth  = 600;
		private const string	kExitPassword = "ExitNow!";

		/// <summary>
		/// Result codes from BeforeUpdatePageIndex and UpdatePageIndex that navigator_IndexChanged
		/// switches on; any other value is handled as an ordinary page move.
		/// </summary>
		private const int		kNavFinishReached = -2;
		private const int		kNavCancelReached = -3;
		private const int		kNavFilterReached = -4;
		private const int		kNavToFilteredPage = -6;
		private const int		kNavPageFullyFiltered = -9;

		/// <summary>
		/// Single shared instance handed out by Form(), so state such as fonts, timers and menus
		/// carries over between surveys until Reset and InitQForm overwrite it.
		/// </summary>
		private static QuestionFormV2 sThis;

		/// <summary>
		/// Creates the instance on first use; the constructor already calls Init, so only later
		/// calls need to call Init here.
		/// </summary>
		public static QuestionFormV2 Form()
		{
			if (sThis == null)
			{
				sThis = new QuestionFormV2();
			}
			else
			{
				sThis.Init();
			}
			return sThis;
		}

		public bool GoBackReached()
		{
			return false;
		}

		private ImageLogo		mPoweredPictBox;
		private Color			mDefColor;
		/// <summary>
		/// Wanted visibility of the navigator; RenderCurrPage hides the navigator and
		/// timerNavBar_Tick restores it from this flag, and Reset sets it back to true.
		/// </summary>
		private bool			mNavVisible = true;
		private ObneVan	mObneVan;
		private Button			btnAccept;   
		private bool            mRendered;
		private Assigning       mAssigning;
		private Font            mQuestionFont;
		private Font            mAnswerFont;
		private Font            mTopicFont;
		private Font            mInstructionFont;
		private PCInstanceProp  mInitPCProps;
		/// <summary>
		/// Visible questions on the current page that have attachments; filled by RenderCurrPage,
		/// cleared on detach, and passed to the attachment viewer.
		/// </summary>
		private List <SurveyToGo.PCQuestionsGUI.PocketQuestion> mPageAttachmentQuestions = new List<SurveyToGo.PCQuestionsGUI.PocketQuestion>();
		/// <summary>
		/// Stays -1 in this class; PendingSubjectToOpen exposes it.
		/// </summary>
		private int				mSubjectToOpen = -1;
		private bool            mRecordQuestionSize = true;
		public bool             mClosing=false;
		private bool            mTempShowMessage;
		private bool            mTempCancel;
		/// <summary>
		/// Default width used by GetQuestionWidth before a survey is bound; GenInfo.QuestionWidth
		/// replaces it unless it is -1.
		/// </summary>
		private int             mQuestionWidth = 470;
		System.Windows.Forms.Timer	timerNavBar;
		System.Windows.Forms.Timer  timerAutoSave;
		System.Windows.Forms.Timer  timerAutoForward;
		FormWindowState mFormState;

		/// <summary>
		/// Builds the designer controls, then the zero-sized accept button, then the navigator and
		/// timers in MyInitComponent; the navigator must exist before Init and any later layout
		/// code that reads navigator.Top.
		/// </summary>
		public QuestionFormV2()
		{
			// Delegate kept for Control.Invoke in Instance_SerialEvent, so serial events raised
			// off the UI thread reach DoSerialEvent on it.
			mInDele = new EventHandler<SerialEventArgs>(DoSerialEvent);
			if (GenInfo.QuestionWidth != -1)
			{
				mQuestionWidth = GenInfo.QuestionWidth;
			}

			mFlowStyle = GenInfo.FlowStyle;

			InitializeComponent();

            mDefColor = Color.White;

			// A zero-sized, non-tab-stop button whose click moves to the next page, the same as
			// the navigator's next button.
			btnAccept = new Button();
			btnAccept.TabStop = false;
            btnAccept.Size = new Size(0, 0);
			btnAccept.Click += new EventHandler(btnAccept_Click);
			this.Controls.Add(btnAccept);
			MyInitComponent();

			topBannerLabelChapter.ForeColor = Color.Black;
			Init();

			mFlowStyle = GenInfo.FlowStyle;
			if (GenInfo.QuestionWidth != -1)
			{
				mQuestionWidth = GenInfo.QuestionWidth;
			}
		}

		/// <summary>
		/// -1 in GenInfo means no configured value, so kMaxWidth (600) is returned.
		/// </summary>
		private int GetQuestionFormHeight()
		{
			if (GenInfo.QuestionFormHeight == -1)
			{
				return kMaxWidth;
			}
			return GenInfo.QuestionFormHeight;
		}

		/// <summary>
		/// -1 in GenInfo means no configured value, giving a default width of 480.
		/// </summary>
		private int GetQuestionFormWidth()
		{
			if (GenInfo.QuestionFormWidth == -1)
			{
				return 480;
			}
			return GenInfo.QuestionFormWidth;
		}

		private void btnAccept_Click(object sender, System.EventArgs e)
		{
			navigator.GoNext();
		}

		/// <summary>
		/// Dispose of components.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Releases the question panel and detaches and stops the navigation and auto-save
			// timers, so a pending tick cannot touch a disposed form.
			base.Dispose( disposing );
			if (disposing)
			{
				if (panelQuestions != null)
				{
					panelQuestions.Dispose();
					panelQuestions = null;
				}

				if (timerNavBar != null)
				{
					timerNavBar.Tick -= new System.EventHandler(timerNavBar_Tick);
					timerNavBar.Enabled = false;
					timerNavBar.Dispose();
					timerNavBar = null;
				}
				if (timerAutoSave != null)
				{
					timerAutoSave.Tick -= new System.EventHandler(timerAutoSave_Tick);
					timerAutoSave.Enabled = false;
					timerAutoSave.Dispose();
					timerAutoSave = null;
				}
			}
		}

		#region Exit Routines
			/// <summary>
			/// Called by the constructor and by every later Form() call; it only forwards to
			/// InitCert.
			/// </summary>
			protected void Init()
			{
				  InitCert();
			}

			protected void InitCert()
			{
			}
		#endregion
		////////////////////////////////////////////////
		private void InitMoreUI()
		{
			//Done add all texts gotten from translations
			String _cap = null;
			// 1) buttons
			_cap = UILogic.GetSurveyText(mObneVan, eUIPartsSubType.QuestionFormStop);
			// Each caption is replaced only when the survey supplies non-blank text for it; on
			// null or whitespace the designer text stays.
			if (_cap != null && _cap.Trim() != String.Empty)
				this.btnStop.Text = _cap;
			_cap = UILogic.GetSurveyText(mObneVan, eUIPartsSubType.QuestionFormSave);
			if (_cap != null && _cap.Trim() != String.Empty)
				this.btnSave.Text = _cap;
			_cap = UILogic.GetSurveyText(mObneVan, eUIPartsSubType.QuestionFormNote);
			if (_cap != null && _cap.Trim() != String.Empty)
				this.btnNote.Text = _cap;
			_cap = UILogic.GetSurveyText(mObneVan, eUIPartsSubType.QuestionFormAttach);
			if (_cap != null && _cap.Trim() != String.Empty)
				this.btnAttach.Text = _cap;
			_cap = UILogic.GetSurveyText(mObneVan, eUIPartsSubType.QuestionFormView);
			if (_cap != null && _cap.Trim() != String.Empty)
				this.btnViewAttachments.Text = _cap;
			_cap = UILogic.GetSurveyText(mObneVan, eUIPartsSubType.QuestionFormLanguages);
			if (_cap != null && _cap.Trim() != String.Empty)
				this.btnLanguages.Text = _cap;
			_cap = UILogic.GetSurveyText(mObneVan, eUIPartsSubType.QuestionFormAction);
			if (_cap != null && _cap.Trim() != String.Empty)
				this.btnActions.Text = _cap;
			_cap = UILogic.GetSurveyText(mObneVan, eUIPartsSubType.QuestionFormChildSurvey);
			if (_cap != null && _cap.Trim() != String.Empty)
				this.btnChildSurveys.Text = _cap;
			_cap = UILogic.GetSurveyText(mObneVan, eUIPartsSubType.QuestionFormSaveForMe);
			if (_cap != null && _cap.Trim() != String.Empty)
				this.menuSaveForMe.Text = _cap;
			_cap = UILogic.GetSurveyText(mObneVan, eUIPartsSubType.QuestionFormTools);
			if (_cap != null && _cap.Trim() != String.Empty)
				this.btnTools.Text = _cap;
		}
		public String TopBannerText
		{
			get { return TopBannerLabel.Text; }
			set { TopBannerLabel.Text = value; }
		}

		public Color TopBannerBackColor
		{
			get	{ return pnlTopBanner.BackColor; }
			set	{ pnlTopBanner.BackColor = value; }
		}

		public Color TopBannerColor
		{
			get	{ return topBannerLabel.ForeColor; }
			set	{ topBannerLabel.ForeColor = value; }
		}

		/// <summary>
		/// The check compares the stored flag with the value masked by mShowTopBanner, but stores
		/// the unmasked value. For example, with mShowTopBanner false and the banner hidden,
		/// setting true changes nothing. When the flag does change, the question panel height is
		/// recomputed because it depends on the banner.
		/// </summary>
		public Boolean TopBannerVisible
		{
			get { return mTopBannerVisible; }
			set 
			{ 
				if (mTopBannerVisible != (value && mShowTopBanner))
				{
					pnlTopBanner.Visible = mTopBannerVisible = value;
					panelQuestions.Height = GetMaxPanelQuestionHeight();
				}
			}
		}

		/// <summary>
		/// Places the navigator along the bottom of pBaseForm and anchors it there, since
		/// GetMaxPanelQuestionHeight measures up from navigator.Top.
		/// </summary>
		protected void MyInitComponent()
		{
			navigator = new NavigatorControl(NavigatorControl.eNavigatorRenderStyle.PC);
			navigator.TabStop = false;
			navigator.TabIndex = 2;
			navigator.Parent = pBaseForm;
			navigator.Location = new Point(10, pBaseForm.Height - navigator.Height - 2);
			navigator.Width = pBaseForm.Width - 20;
			navigator.IndexChanged += new NavigatorControl.IdxChangeEventHandler(navigator_IndexChanged);
			navigator.Count = 0;
			navigator.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			// All three timers start at 150 ms and disabled; OnLoad replaces the auto-save
			// interval with minutes from GenInfo.
			timerNavBar = new System.Windows.Forms.Timer();
			timerNavBar.Interval = 150;
			timerNavBar.Tick += new EventHandler(timerNavBar_Tick);

			timerAutoSave = new System.Windows.Forms.Timer();
			timerAutoSave.Interval = 150;
			timerAutoSave.Tick += new EventHandler(timerAutoSave_Tick);

			timerAutoForward = new System.Windows.Forms.Timer();
			timerAutoForward.Interval = 150;
			timerAutoForward.Tick += new EventHandler(timerAutoForward_Tick);

			// The logo box starts at zero height, so it takes no room until InitImages loads a
			// logo.
			mPoweredPictBox = new ImageLogo();
			pBaseForm.Controls.Add(mPoweredPictBox);
			mPoweredPictBox.Location = new Point(7, 24);
            mPoweredPictBox.Size  = new Size(765, 0);
			mPoweredPictBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

			// Until this is set, HandleSizeChange does nothing, so resize events raised while the
			// designer layout is built are ignored.
			mInited = true;
		}

		/// <summary>
		/// Fires repeatedly while enabled; OnStop, OnCancel and OnFinish disable it first so a save
		/// cannot run during shutdown.
		/// </summary>
		private void timerAutoSave_Tick(object sender, EventArgs e)
		{
			UILogic.SaveSurveyAndKeepOnRunning(mObneVan, true, true);
		}

		/// <summary>
		/// Uses the survey name as the caption, so mObneVan must be bound before this is called.
		/// </summary>
		public DialogResult ShowMsgBox(string inText, MessageBoxButtons inButtons)
		{
			return DBLMessageBox.Show(this, inText, mObneVan.Survey.mName, inButtons);
		}

		public void EditChildSurvey(Guid inSurveyID, int inSubjectID)
		{

		}

		public void StartChildSurvey(Guid inSurveyID)
		{
		}

		/// <summary>
		/// Returns the chosen path, or null if the user cancels or any exception occurs.
		/// </summary>
		public string ShowFileDialog(bool inOpen, string inPrompt)
		{
			try
			{
				String     lFileName = null;
				IWin32Window lThis = this;
				if(inOpen)
				{
					OpenFileDialog ofd = new OpenFileDialog();
					ofd.Multiselect = false;
					ofd.Title = inPrompt;
					
					if (ofd.ShowDialog(lThis) == DialogResult.OK) 
						lFileName = ofd.FileName;
				}
				else
				{
					SaveFileDialog sfd = new SaveFileDialog();
					sfd.Title = inPrompt;
					
					if (sfd.ShowDialog(lThis) == DialogResult.OK) 
						lFileName = sfd.FileName;
				}
				return lFileName;
			}
			catch(Exception e)
            {
                e.ToString();
            }
			return null;
		}
        /// <summary>
        /// Enables the view-attachments button and tells any listener, so external toolbars stay in
        /// step with the form's button.
        /// </summary>
        private void PageHasAttach(bool inHasAttach)
        {
            btnViewAttachments.Enabled = inHasAttach;
            if (QuestionHasAttachments != null)
            {
                QuestionHasAttachments(inHasAttach);
            }
        }
        /// <summary>
        /// Same pattern for the collect-multimedia button; SetCollectAttachments and Reset both go
        /// through here.
        /// </summary>
        private void PageCollectMultimedia(bool inCollectMultimedia)
        {
            btnAttach.Enabled = inCollectMultimedia;
            if (QuestionCollectMultimedia != null)
            {
                QuestionCollectMultimedia(inCollectMultimedia);
            }
        }
        /// <summary>
        /// Binds the form to a survey and subject and renders the current page. When
        /// inPersistencyLoaded is true, the subject's state is taken as already restored, so
        /// mObneVan.Reset is skipped and the end button is not forced on. The steps run in order:
        /// detach the old page, set the banner and panel geometry, reset the subject, then build
        /// the menus before the final render.
        /// </summary>
        public void Reset(ObneVan inSurvey, bool inResetSubject, bool inPersistencyLoaded, Assigning inAssigning, Task inTask)
		{
			mNavVisible = true;
			// Any failure while tearing down the previous page is swallowed so a new survey can
			// still start.
			try	{	DetachAllQuestions(); }
			catch(Exception lEx){ lEx.ToString(); }
			mRendered = false;
			mLastSize = null;
			mClosing=false;
			inSurvey.QuestionForm = this;
			this.mObneVan = inSurvey;
			// The assignment both sets the footer's serial indicator and tests it, so the serial
			// listener is added only for surveys that show the indicator; LeaveForm removes it.
			if (pFooter.PanelSerialVisible = inSurvey.Survey.ShowSerialIndicator)
			{
				SerialCollection.Instance.SerialEvent += new EventHandler<SerialEventArgs>(Instance_SerialEvent);
			}
			pFooter.SetProgress(0);

            PageHasAttach(false);
            PageCollectMultimedia(false);
            // Navigator button rules come from the survey, and HideFast hides both the start and
            // end buttons; RenderCurrPage recomputes these per page.
            navigator.HideBack	= mObneVan.Survey.HideBack;
            navigator.HideEnd	    = mObneVan.Survey.HideEnd || mObneVan.Survey.HideFast;
            navigator.HideStart   = mObneVan.Survey.HideFast;
            navigator.HideNumOfQuestion = mObneVan.Survey.DoNotShowNumOfQuestions;
			TopBannerText = String.Empty;
			TopBannerColor	   = Color.Black;
			TopBannerBackColor = Color.Beige;
			// mTopBannerVisible follows only the chapter setting, while mShowTopBanner is true if
			// either the header or the chapter line is enabled; the TopBannerVisible setter uses
			// both.
			mTopBannerVisible  = inSurvey.Survey.ShowChapterLocation;
			topBannerLabelChapter.Visible = inSurvey.Survey.ShowChapterLocation;
			mShowTopBanner	   = inSurvey.Survey.ShowHeaderPanel || inSurvey.Survey.ShowChapterLocation;
			// With both lines shown, the chapter label is docked at the top and the text label at
			// the bottom; with one, both fill the panel, so whichever has text takes the space.
			if(inSurvey.Survey.ShowHeaderPanel && inSurvey.Survey.ShowChapterLocation)
			{
				topBannerLabelChapter.Dock	= System.Windows.Forms.DockStyle.Top;
                topBannerLabel.Dock			= System.Windows.Forms.DockStyle.Bottom;
			}
			else
			{
				topBannerLabelChapter.Dock  = System.Windows.Forms.DockStyle.Fill;
                topBannerLabel.Dock			= System.Windows.Forms.DockStyle.Fill;
			}
			pnlTopBanner.Visible = mTopBannerVisible;
			// The panel location must be computed after the banner visibility is set, because
			// GetPanelQuestionLocation places the panel below the banner only when
			// mTopBannerVisible is true.
			panelQuestions.Location = GetPanelQuestionLocation();
			panelQuestions.Height = GetMaxPanelQuestionHeight();

			if (!inPersistencyLoaded)
			{
				mObneVan.Reset(inResetSubject, inAssigning, inTask);
			}
			// The subject's pictures and recordings are collected from here on (a stored subject's
			// own are loaded).
			if (mObneVan.Survey.AcceptMultimedia)
			{
				MuMeHolder.MultiMedia.StartCollecting(mObneVan.CurrentSubject.ID);
			}

			menuSaveForMe.Checked = mObneVan.CurrentSubject.SavedForSurveyor;
            btnNote.Enabled		= !mObneVan.Survey.HideYellowNote;
            btnSave.Enabled		= !mObneVan.Survey.HideSaveButton;
            btnStop.Enabled		= !mObneVan.Survey.DoNotAllowCancel;
			menuSaveForMe.Enabled = !mObneVan.Survey.DoNotAllowSurveyorSave;
			PageCollectMultimedia(mObneVan.BaseShowCollectMM);
			SetKeyboard(false);
			// Render Current Page
			if(inSurvey.FirstQuesInCurrPage != null)
			{
				// Runs GoToPage for the current page index so the navigator's forward and back
				// states match the page before anything is drawn.
				IdxChangeEventArgs _tmpIdxArg = IdxChangeEventArgs.CreatePageIdxEventArgs(mObneVan.FirstQuesInCurrPage.PageIdx, null);
				mObneVan.FirstQuesInCurrPage.GoToPage(_tmpIdxArg);
				navigator.CanFwd = _tmpIdxArg.CanFwd;
				navigator.CanRwd = _tmpIdxArg.CanRwd;
			}
            // The navigator shows positions starting at 1, so page index 0 of 12 shows as 1 of 12.
            navigator.SetValues(this.mObneVan.PagesCount, this.mObneVan.CurrentPageIndex + 1);
			// Set the RTL
			SetSurveyRTL();

			pFooter.SetSurveyName(mObneVan.Survey.mName);
			this.Text = inSurvey.Survey.mName;
			// The end button is shown only for a fresh start of a subject that is already
			// completed or returned.
			navigator.ShowEndButton = !inPersistencyLoaded && (this.mObneVan.CurrentSubject.Completed ||this.mObneVan.CurrentSubject.IsReturned);

			// The menus are built before rendering because they read chapter, language and subject
			// state that the page render does not change.
			BuildChaptersMenu();
			BuildChildSurveysMenu();
			BuildActionMenu();
			BuildLanguagesMenu();
			BuildFastSwitchMenu();
			if(inSurvey.FirstQuesInCurrPage != null)
			{
				RenderCurrPage();
			}
			Cursor.Current = Cursors.Default;
		}
		/// <summary>
		/// Loads the header logo by attachment type, falling back to the named attachment, then to the
		/// survey's logo (Logos...). The background image is looked up only after a main logo has loaded.
		/// </summary>
		private void InitImages()
		{
			// Stays true unless a main logo image is found and loaded, in which case the logo box
			// keeps the height ImageLogo.Init gives it.
			Boolean showBanner = true;
			try	
			{
				Int32 i = mObneVan.Survey.Attachments.FindAttachment(eSurveyAttachmentType.PCLogo);
				if ((i == -1))
				{
					i = mObneVan.Survey.Attachments.FindAttachment("stgLogo"); 
				}
				if ((i == -1))
				{
					// The survey's logo as the designer's Logos... sets it, when it has no PC logo of its own.
					i = mObneVan.Survey.Attachments.FindAttachment(eSurveyAttachmentType.Logo);
				}
				// The lookup order is the PC logo type, then the attachment named stgLogo, then
				// the plain logo type; -1 from each means not found.
				if (i != -1)
				{
					Guid lFileID = mObneVan.Survey.Attachments[i].AttachID;
					String lFileName = AttachmentMgr.Manager.GetAttachment(lFileID, mObneVan.Survey);
					if (lFileName != String.Empty) 
					{
						if(File.Exists(lFileName))
						{
							Image mainLogoImage = System.Drawing.Image.FromFile(lFileName);
							Image bgImage = null;

							//Look for background image
							i = mObneVan.Survey.Attachments.FindAttachment(eSurveyAttachmentType.LogoBG);
							// The background lookup runs only after the main logo file exists and
							// loads; it tries the LogoBG type, then the name stgLogoBG.
							if ((i == -1))
							{
								i = mObneVan.Survey.Attachments.FindAttachment("stgLogoBG");
							}
							if (i != -1)		
							{
								lFileID = mObneVan.Survey.Attachments[i].AttachID;
								lFileName = AttachmentMgr.Manager.GetAttachment(lFileID, mObneVan.Survey);
								bgImage = System.Drawing.Image.FromFile(lFileName);
							}

							// Alignment follows the survey's right-to-left setting, so the logo
							// sits on the reading side.
							this.mPoweredPictBox.Init(bgImage, mainLogoImage, mObneVan.RTL ? HorizontalAlignment.Right : HorizontalAlignment.Left);
							// If anything above throws, including the background image load, this
							// line is not reached and the logo box collapses to zero height.
							showBanner = false;
						}
					}
				}
			}				
			catch(Exception lEx){lEx.ToString();}

			// The logo sits 3 px under the button bar and the top banner directly under the logo,
			// so both follow the button bar's height.
			this.mPoweredPictBox.Top = pMenuButtons.Bottom + 3;

			if(showBanner)
			{
				mPoweredPictBox.Height = 0;
			}

			pnlTopBanner.Top = mPoweredPictBox.Bottom;
		}

		private void CalcTopBannerHeights()
		{
			topBannerLabelChapter.Font = topBannerLabel.Font = SurveyToGo.ControlLib.Pocket.FontLib.PCGeneralFonts.Tahoma975Bold;

			// Heights scale with the general font factor and are truncated; with a factor of 1.5
			// the panel is 79 px (53 × 1.5 = 79.5) and each label 37 px (25 × 1.5 = 37.5).
			pnlTopBanner.Height				= (Int32)(53 * SurveyToGo.ControlLib.Pocket.FontLib.PCGeneralFonts.FontFactor);
			topBannerLabelChapter.Height	= (Int32)(25 * SurveyToGo.ControlLib.Pocket.FontLib.PCGeneralFonts.FontFactor);
            topBannerLabel.Height			= (Int32)(25 * SurveyToGo.ControlLib.Pocket.FontLib.PCGeneralFonts.FontFactor);
		}

		/// <summary>
		/// Applies one set of PC display properties: colours, font sizes, header, buttons,
		/// navigator scheme, footer and keyboard. Old fonts are disposed first so the per-survey
		/// fonts from CreateFonts replace them.
		/// </summary>
		private void InitFromPCProps(PCInstanceProp inProps)
		{
			mInitPCProps = inProps;
			KillOldFonts();
			
			mRecordQuestionSize = true;

			// The navigator texts are set on NavigatorControl itself, so they apply to every
			// navigator, not just this one.
			NavigatorControl.SetTexts(ResMgr.GetString("NavigatorPosFormatFull"), ResMgr.GetString("NavigatorPosEnd"), ResMgr.IsResourceRTL, ResMgr.AppTitle, UILogic.GetSurveyText(mObneVan, SurveyToGo.Logic.eUIPartsSubType.QuesNavSureGoToStart));

			try
			{
				Color lBGColor = mDefColor;
				// BGColor -1 or 0 keeps the default white; otherwise the int is read as a packed
				// ARGB value by Color.FromArgb.
				if (inProps.BGColor != -1 && inProps.BGColor != 0)
				{
					lBGColor = Color.FromArgb(inProps.BGColor);
				}
				pBaseForm.BackColor = lBGColor;
				navigator.BackColor = lBGColor;
			}
			catch
			{}
			// -1 means no fixed factor, so the else branch uses size125 and builds custom fonts
			// from strings. A set factor clears all custom default fonts and applies one size step
			// to every family. 0 to 3 map to normal, 125, 150 and 175; any other value stays
			// normal.
			if (inProps.FontFactor != -1)
			{
				SurveyToGo.ControlLib.Pocket.FontLib.eFontSize fs =  SurveyToGo.ControlLib.Pocket.FontLib.eFontSize.normal;
				switch (inProps.FontFactor)
				{
					case 0: fs = SurveyToGo.ControlLib.Pocket.FontLib.eFontSize.normal;break;
					case 1: fs = SurveyToGo.ControlLib.Pocket.FontLib.eFontSize.size125;break;
					case 2: fs = SurveyToGo.ControlLib.Pocket.FontLib.eFontSize.size150;break;
					case 3: fs = SurveyToGo.ControlLib.Pocket.FontLib.eFontSize.size175;break;
				}


				SurveyToGo.ControlLib.Pocket.FontLib.PCGeneralFonts.SetDefaultFont(null);
				SurveyToGo.ControlLib.Pocket.FontLib.PCQuestionFonts.SetDefaultFont(null);
				SurveyToGo.ControlLib.Pocket.FontLib.PCAnswerFonts.SetDefaultFont(null);
				SurveyToGo.ControlLib.Pocket.FontLib.PCTopicFonts.SetDefaultFont(null);

				SurveyToGo.ControlLib.Pocket.FontLib.PCGeneralFonts.SetFontSize(fs);
				SurveyToGo.ControlLib.Pocket.FontLib.PCQuestionFonts.SetFontSize(fs);
				SurveyToGo.ControlLib.Pocket.FontLib.PCAnswerFonts.SetFontSize(fs);
				SurveyToGo.ControlLib.Pocket.FontLib.PCTopicFonts.SetFontSize(fs);
			}
			else
			{
				// The sizes are set before CreateFonts, because CreateFonts recalculates the
				// factors relative to the base Tahoma fonts.
				SurveyToGo.ControlLib.Pocket.FontLib.PCAnswerFonts.SetFontSize(ControlLib.Pocket.FontLib.eFontSize.size125);
				SurveyToGo.ControlLib.Pocket.FontLib.PCTopicFonts.SetFontSize(ControlLib.Pocket.FontLib.eFontSize.size125);
				SurveyToGo.ControlLib.Pocket.FontLib.PCGeneralFonts.SetFontSize(ControlLib.Pocket.FontLib.eFontSize.size125);
				SurveyToGo.ControlLib.Pocket.FontLib.PCQuestionFonts.SetFontSize(ControlLib.Pocket.FontLib.eFontSize.size125);
				CreateFonts(inProps);
			}

			SetHeaderProps(mObneVan, inProps);

			// Hidden buttons take zero height, which moves the logo, banner and question panel up,
			// since their positions are derived from pMenuButtons.Bottom.
			if (inProps.HideButtons)
			{
				pMenuButtons.Visible = false;
				pMenuButtons.Height = 0;
			}
			else
			{
				pMenuButtons.Visible = true;
				pMenuButtons.Height = 54;
			}
			//Color 
			if (navigator != null && inProps.Colors.IsNavButtonColorsAreSet())
			{
				// Uses the survey's navigator colours only when the properties say they are set;
				// otherwise it falls back to the default scheme.
				navigator.LoadColorSceme(inProps);
			}
			else
			{
				navigator.SetDefaultScheme();
			}

			// The footer is hidden only when both the status panel and the virtual keyboard are
			// hidden; the keyboard also needs the global GenInfo switch.
			FooterVisible = !(inProps.HideStatusPanel && inProps.HideVirtualKeyboard);
			SurveyNameVisible = !inProps.HideStatusPanel; 
			ShowKeyboard = (!inProps.HideVirtualKeyboard && GenInfo.ShowKeyboard);
			if (inProps.TakeFullScreen)
			{
				mRecordQuestionSize = false;
			}
			LoadKeyboardLayout(inProps);
		}

		/// <summary>
		/// Parses each non-empty font string into a Font, sets it as that family's default, and
		/// rescales the family's factor against its base Tahoma size. An empty string clears the
		/// family's default. Any parse error is swallowed, leaving the fonts handled before it in
		/// place.
		/// </summary>
		private void CreateFonts(PCInstanceProp inPCProps)
		{
			try
			{
				// One serializer is reused; each SetFromString replaces its contents before the
				// next ConvertToFont.
				FontSerializer fs = new FontSerializer();
				if (string.IsNullOrEmpty(inPCProps.QuestionFont) == false)
				{
					fs.SetFromString(inPCProps.QuestionFont);
					mQuestionFont = fs.ConvertToFont();
					// The question font also rescales the general fonts, passing eFontSize.size175
					// as an extra argument, so banner and button text follow the question size.
					SurveyToGo.ControlLib.Pocket.FontLib.PCQuestionFonts.RecalcFontFactor(mQuestionFont.Size, SurveyToGo.ControlLib.Pocket.FontLib.PCQuestionFonts.Tahoma975Bold.Size);
					SurveyToGo.ControlLib.Pocket.FontLib.PCGeneralFonts.RecalcFontFactor(mQuestionFont.Size, SurveyToGo.ControlLib.Pocket.FontLib.PCGeneralFonts.Tahoma975Bold.Size, SurveyToGo.ControlLib.Pocket.FontLib.eFontSize.size175);
                    SurveyToGo.ControlLib.Pocket.FontLib.PCQuestionFonts.SetDefaultFont(mQuestionFont);
                }
				else
				{
					SurveyToGo.ControlLib.Pocket.FontLib.PCQuestionFonts.SetDefaultFont(null);
					SurveyToGo.ControlLib.Pocket.FontLib.PCGeneralFonts.SetDefaultFont(null);
				}

				if (string.IsNullOrEmpty(inPCProps.InstructionFont) == false)
				{
					fs.SetFromString(inPCProps.InstructionFont);
					mInstructionFont = fs.ConvertToFont();
					SurveyToGo.ControlLib.Pocket.FontLib.PCInstructionFonts.RecalcFontFactor(mInstructionFont.Size, SurveyToGo.ControlLib.Pocket.FontLib.PCInstructionFonts.Tahoma975Bold.Size);
					SurveyToGo.ControlLib.Pocket.FontLib.PCInstructionFonts.SetDefaultFont(mInstructionFont);
				}
				else
				{
					SurveyToGo.ControlLib.Pocket.FontLib.PCInstructionFonts.SetDefaultFont(null);
				}

				bool lAnswerFontCreated = false;
				bool lTopicFontCreated = false;
				if (string.IsNullOrEmpty(inPCProps.AnswerFont) == false)
				{
					fs.SetFromString(inPCProps.AnswerFont);
					mAnswerFont = fs.ConvertToFont();
					SurveyToGo.ControlLib.Pocket.FontLib.PCAnswerFonts.RecalcFontFactor(mAnswerFont.Size, SurveyToGo.ControlLib.Pocket.FontLib.PCAnswerFonts.Tahoma9Regular.Size);
					SurveyToGo.ControlLib.Pocket.FontLib.PCAnswerFonts.SetDefaultFont(mAnswerFont);
					lAnswerFontCreated = true;
				}
				else
				{
					SurveyToGo.ControlLib.Pocket.FontLib.PCAnswerFonts.SetDefaultFont(null);
				}

				if (string.IsNullOrEmpty(inPCProps.TopicFont) == false)
				{
					fs.SetFromString(inPCProps.TopicFont);
					mTopicFont = fs.ConvertToFont();
					SurveyToGo.ControlLib.Pocket.FontLib.PCTopicFonts.RecalcFontFactor(mTopicFont.Size, SurveyToGo.ControlLib.Pocket.FontLib.PCTopicFonts.Tahoma9Regular.Size);
					SurveyToGo.ControlLib.Pocket.FontLib.PCTopicFonts.SetDefaultFont(mTopicFont);
					lTopicFontCreated = true;
				}
				else
				{
					SurveyToGo.ControlLib.Pocket.FontLib.PCTopicFonts.SetDefaultFont(null);
				}

				// If only one of the answer and topic fonts is given, the other family's factor is
				// scaled from it so both stay in proportion; with neither, the factors set earlier
				// stand.
				if (lAnswerFontCreated == true && lTopicFontCreated == false)
				{
					SurveyToGo.ControlLib.Pocket.FontLib.PCTopicFonts.RecalcFontFactor(mAnswerFont.Size, SurveyToGo.ControlLib.Pocket.FontLib.PCTopicFonts.Tahoma9Regular.Size);
				}
				else if (lAnswerFontCreated == false)
				{
					if (lTopicFontCreated == true)
					{
						SurveyToGo.ControlLib.Pocket.FontLib.PCAnswerFonts.RecalcFontFactor(mTopicFont.Size, SurveyToGo.ControlLib.Pocket.FontLib.PCAnswerFonts.Tahoma9Regular.Size);
					}
				}
			}
			catch
			{
            }
		}


		/// <summary>
		/// Disposes the fonts CreateFonts made and nulls them, so RenderCurrPage falls back to the
		/// library's Tahoma defaults until new ones are built.
		/// </summary>
		private void KillOldFonts()
		{
			try
			{
				if (mQuestionFont != null)
				{
					mQuestionFont.Dispose();
					mQuestionFont = null;
				}
				if (mInstructionFont != null)
				{
					mInstructionFont.Dispose();
					mInstructionFont = null;
				}

				if (mAnswerFont != null)
				{
					mAnswerFont.Dispose();
					mAnswerFont = null;
				}

				if (mTopicFont != null)
				{
					mTopicFont.Dispose();
					mTopicFont = null;
				}
			}
			catch
			{}
		}

		public override void AutoLoadKeyboard()
		{
			//Appropriate keyboard will be loaded in the respective forms.
			//on the form activated and ShowKeyBoard properties.
		}
		// <summary>
		// Change text alignment to and from RTL if neccessary and reorganize the screen
		// accordingly.
		// </summary>
		private void SetSurveyRTL()
		{
			// Right-to-left applies to the question panel and banner, and the navigator is
			// right-aligned; other controls keep their layout.
			if (mObneVan.RTL)
			{
                navigator.RightAligned = true;
				
				
				//Set panel to RTL
				panelQuestions.RightToLeft = RightToLeft.Yes;
				pnlTopBanner.RightToLeft = RightToLeft.Yes;
			}
			else
			{
				navigator.RightAligned = false;

				//Set panel to RTL
				panelQuestions.RightToLeft = RightToLeft.No;
				pnlTopBanner.RightToLeft = RightToLeft.No;
			}
			//Sets All accordingly
			Refresh();
		}
		#region Serial Events


		/// <summary>
		/// Reading events are ignored. Open, Close and Progress events raised off the UI thread are
		/// sent through Invoke, which runs DoSerialEvent on the UI thread and blocks the caller
		/// until it returns.
		/// </summary>
		void Instance_SerialEvent(object sender, SerialEventArgs e)
		{
			if (e.Reading == false)
			{
				if (this.InvokeRequired)
				{
					object [] lArgs = new object[2]; 
					lArgs[0] = sender;
					lArgs[1] = e;

					this.Invoke(mInDele, lArgs);
				}
				else
				{
					DoSerialEvent(sender, e);
				}
			}
		}
		/// <summary>
		/// Shows the serial link state and progress in the footer; other event types are ignored.
		/// </summary>
		void DoSerialEvent(object sender, SerialEventArgs e)
		{
			switch(e.EventType)
			{
				case eEventType.Open:
					pFooter.SetSerialOnlineStatus(true);
					break;
					
				case eEventType.Close:
					pFooter.SetSerialOnlineStatus(false);
					break;
					
				case eEventType.Progress:
					pFooter.SetProgress(e.Position);
					break;
			}
		}
		#endregion

		/// <summary>
		/// The child-survey button is enabled only when the survey has child surveys and does not
		/// hide that menu. Each item carries its child survey ID as Tag. An item whose survey is
		/// not available is added but disabled, so it stays visible without a click handler.
		/// </summary>
		private void BuildChildSurveysMenu()
		{
			btnChildSurveys.Enabled = false;
			menuAddChildSurvey.DropDownItems.Clear();
			menuEditChildSurvey .DropDownItems.Clear();
			
			if (mObneVan.Survey.ChildSurveys.Count > 0 && !mObneVan.Survey.HideChildSurveyMenu)
			{
				btnChildSurveys.Enabled = true;
				//Set the Button Caption to that in the Survey;
				string lNewCaption = UILogic.GetSurveyText(mObneVan, eUIPartsSubType.QuestionFormAddChild);
				if (lNewCaption != null && lNewCaption.Trim() != string.Empty)
				{
                    this.menuAddChildSurvey.Text = lNewCaption;
				}
                // Caption overrides follow the same rule as InitMoreUI: null or blank text keeps
                // the designer caption.
                lNewCaption = UILogic.GetSurveyText(mObneVan, eUIPartsSubType.QuestionFormEditChild);
				if (lNewCaption != null && lNewCaption.Trim() != string.Empty)
				{
					this.menuEditChildSurvey.Text = lNewCaption;
				}
				foreach(ChildSurvey lChild in mObneVan.Survey.ChildSurveys)
				{
					ToolStripItem lItem;
					lItem = menuAddChildSurvey.DropDownItems.Add(lChild.ButtonText);
					lItem.Tag = lChild.ChildSurveyID;
					if (UILogic.Instance.SurveyAvailable(lChild.ChildSurveyID)) 
					{
						lItem.Click += new EventHandler(tsBtnChildSurveys_Click);
					}
					else
					{
						lItem.Enabled = false;
					}
				}
			}
		}

		/// <summary>
		/// Each item's Tag holds the action header ID that tsBtnActions_Click and
		/// menuActions_Opening read back; a null or empty header list leaves the button disabled.
		/// </summary>
		private void BuildActionMenu()
		{
			btnActions.Enabled = false;
			menuActions.Items.Clear();
			CustomActionHeader[]  lHeaders= mObneVan.CustomActionHeaders;
			if (lHeaders != null)
			{
				if (lHeaders.Length > 0)
				{
					btnActions.Enabled = true;
					ToolStripItem lItem;
					foreach(CustomActionHeader lHeader in lHeaders)
					{
						lItem = menuActions.Items.Add(lHeader.Name);
						lItem.Tag = lHeader.ID;
						lItem.Click +=  new EventHandler(tsBtnActions_Click);
					}
				}
			}
		}

		/// <summary>
		/// Lists the subjects of this survey that are not completed, as start time plus subject
		/// data (or the device index when that is empty), under a first add-new item tagged -1. The
		/// current subject is checked. Because the add-new item is always added, the button is
		/// enabled whenever fast switching is allowed.
		/// </summary>
		private void BuildFastSwitchMenu()
		{
			menuFastSwitch.Items.Clear();
			btnFastSwitch.Enabled = false;
			if (mObneVan.Survey.AllowFastSwitch)
			{
				ToolStripMenuItem lMenu = new ToolStripMenuItem();
				string lNewCaption = UILogic.GetSurveyText(mObneVan, eUIPartsSubType.QuestionFormFastSwitchAddNew);
				if (lNewCaption != null && lNewCaption.Trim() != string.Empty)
				{
					lMenu.Text = lNewCaption;
				}
				lMenu.Tag = -1;
				lMenu.Click +=  new EventHandler(menuFatsSubject_Click);
				menuFastSwitch.Items.Add(lMenu);

				foreach(Subject lSubject in mObneVan.Subjects)
				{
					if (!lSubject.Completed)
					{
						lMenu = new ToolStripMenuItem();
						// For example, a subject started at 14:05:09 with no subject data shows as
						// 14:05:09 followed by its device index in brackets.
						lMenu.Text = string.Format("{0} ({1})", lSubject.mTimeStamp.ToString("HH:mm:ss"), (string.IsNullOrEmpty(lSubject.SubjectData)) ? lSubject.GetSurveyDisplayDeviceIndex() : lSubject.SubjectData);
						if (lSubject.ID == mObneVan.CurrentSubject.ID)
						{
							lMenu.Checked = true;
						}
						lMenu.Tag = lSubject.ID;
						lMenu.Click +=  new EventHandler(menuFatsSubject_Click);
						menuFastSwitch.Items.Add(lMenu);
					}
				}
				if (menuFastSwitch.Items.Count > 0)
				{
					btnFastSwitch.Enabled = true;
					string lSText = UILogic.GetSurveyText(mObneVan, eUIPartsSubType.QuestionFormFastSwitch);
					if (lSText != null && lSText.Trim() != string.Empty)
					{
						this.btnFastSwitch.Text = lSText;
					}
				}
			}
		}

		private void menuFatsSubject_Click(object sender, EventArgs e)
		{
		}

		public int PendingSubjectToOpen
		{
			get
			{
				return mSubjectToOpen;
			}
		}

		/// <summary>
		/// The menu is offered only for more than one language. Items are tagged with their
		/// language ID and a separate (Default) item tagged -1 is put first when no listed language
		/// has ID -1. For languages 3 and 7 the menu reads (Default), 3, 7.
		/// </summary>
		private void BuildLanguagesMenu()
		{
			bool lContainsDefault = false;
			this.menuLanguages.Items.Clear();
			if (mObneVan.Survey.SurveyLanguages != null && mObneVan.Survey.SurveyLanguages.Count > 1)
			{
				btnLanguages.Enabled = true;
				ToolStripMenuItem lMenu;
				foreach(SurveyLanguage  lLang in mObneVan.Survey.SurveyLanguages)
				{
					lMenu = new ToolStripMenuItem();
					lMenu.Text = lLang.Name;
					lMenu.Tag = lLang.LangID;
					lMenu.CheckOnClick = true;
					if (lLang.LangID == -1)
					{
						lContainsDefault = true;
					}
					if(lLang.LangID == mObneVan.Survey.CurrentLanguageID)
					{
						lMenu.Checked = true;
					}
					lMenu.Click +=new EventHandler(menuLanguage_Click);
					menuLanguages.Items.Add(lMenu);
				}
				if (!lContainsDefault)
				{
					lMenu = new ToolStripMenuItem();
					lMenu.Text = "(Default)";
					lMenu.Tag = -1;
					lMenu.CheckOnClick = true;
					if(mObneVan.Survey.CurrentLanguageID == -1)
					{
						lMenu.Checked = true;
					}
					lMenu.Click +=new EventHandler(menuLanguage_Click);
					menuLanguages.Items.Insert(0,lMenu);
				}
			}
			else
			{
				btnLanguages.Enabled = false;
			}
		}

		/// <summary>
		/// With CheckOnClick the check flips before Click. A newly checked item switches the survey
		/// language, and clicking the already checked item just puts its check back. The page is
		/// re-rendered either way, and the other items' checks are corrected on the next Opening.
		/// </summary>
		private void menuLanguage_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem lMenuItem = sender as ToolStripMenuItem;
			if ( lMenuItem != null)
			{
				if (lMenuItem.Checked)
				{
					int lLangID = (int)lMenuItem.Tag;
					this.mObneVan.SetCurrentLanguage(lLangID);
				}
				else
				{
					//Non toggle
					lMenuItem.Checked = true;
				}
				RenderCurrPage();
				if (navigator != null)
				{
					navigator.DoUpadateState();
				}				
			}
		}

		/// <summary>
		/// Casts every item's Tag to int, which holds for all items BuildLanguagesMenu creates;
		/// errors are swallowed by the caller in menuLanguages_Opening.
		/// </summary>
		private void ResetLanguageChecks(int inCurrLangID)
		{
			foreach (ToolStripMenuItem lMenu in menuLanguages.Items)
			{
				int lLangID = (int)lMenu.Tag;
				lMenu.Checked = (lLangID == inCurrLangID);
			}
		}
		

		private void tsBtnActions_Click(object sender, EventArgs e)
		{
			ToolStripItem lItem = sender as ToolStripItem;
			// The tag test guards against items whose Tag is not an action ID.
			if (lItem != null && lItem.Tag is int)
			{
				int i = (int)lItem.Tag;
				mObneVan.DoAction(i);
			}
		}


		/// <summary>
		/// Starts auto-save, starts the one-shot load timer that finishes setup after the form is
		/// shown, records the parent's window state and tells the survey the form has loaded.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			//Start the AutoSave
			if (GenInfo.AutoSave)
			{
				try
				{
					// The setting is in minutes with a floor of one, so 0 gives 60,000 ms and 10
					// gives 600,000 ms; if the Interval setter rejects the result, five minutes is
					// used.
					timerAutoSave.Interval = Math.Max(GenInfo.AutoSaveInterval, 1) * 60 * 1000;
				}
				catch
				{
					timerAutoSave.Interval = 5 * 60 * 1000;
				}

				timerAutoSave.Enabled = true;
			}
			else
			{
				timerAutoSave.Enabled = false;
			}

            
            
			mTimerLoad.Enabled = true;
			mFormState = ParentForm != null ? ParentForm.WindowState : FormWindowState.Normal;
			if (mObneVan != null)
			{
				mObneVan.SendLoadForm();
			}
		}

		/// <summary>
		/// One-shot: disables itself first, then shows any non-blank reviewer comment before the
		/// first navigation.
		/// </summary>
		private void mTimerLoad_Tick(object sender, System.EventArgs e)
		{
			mTimerLoad.Enabled = false;
            if (this.mObneVan.CurrentSubject.ReviewerComment != null)
            {
                string lComment = this.mObneVan.CurrentSubject.ReviewerComment.Trim();

                if (lComment != string.Empty)
                {
                    DBLMessageBox.Show(this, lComment, ResMgr.GetString(eResStringsQuestionForm.msg_ttl_QuestionForm_Comments));
                }
            }
			//Need for On Start  selection!!
			if(this.mObneVan.FirstQuesInCurrPage == null)
			{
				// When no page is current yet, a start-of-survey navigation is simulated so the
				// first page is chosen and rendered.
				navigator_IndexChanged(this, IdxChangeEventArgs.CreateStartOfSurveyEventArg());
			}

            navigator.SetValues(this.mObneVan.PagesCount, this.mObneVan.CurrentPageIndex + 1);
		}
		#region Windows Form Designer generated code

        private NavigatorControl				navigator;
        System.Windows.Forms.FlowLayoutPanel	panelQuestions;
        System.Windows.Forms.TableLayoutPanel	panelQuestionsTableLayout;
        /// <summary>
        /// True when the survey shows a header or chapter line at all; the TopBannerVisible setter
        /// uses it to mask requests.
        /// </summary>
        bool					mShowTopBanner;
		/// <summary>
		/// Whether the top banner currently takes space; it decides the question panel position and
		/// GetMaxQuestionHeight.
		/// </summary>
		bool					mTopBannerVisible;

		bool					mCloseForSwitch=false; 

		private System.Windows.Forms.Timer		mTimerLoad;
        private System.EventHandler<SerialEventArgs>		mInDele;
		private System.Windows.Forms.Panel		pnlTopBanner;
		private System.Windows.Forms.Label		topBannerLabel;
		private System.Windows.Forms.Label		topBannerLabelChapter;
		private System.ComponentModel.IContainer components;
		private eFlowStyle				mFlowStyle;
		/// <summary>
		/// Set at the end of MyInitComponent; HandleSizeChange checks it.
		/// </summary>
		private bool					mInited = false;

   
        /// <summary>
        /// Designer-built layout: question panel, top banner labels, the row of tool buttons with
        /// their context menus, and a 200 ms load timer.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuestionFormV2));
            this.panelQuestions = new System.Windows.Forms.FlowLayoutPanel();
            this.mTimerLoad = new System.Windows.Forms.Timer(this.components);
            this.pnlTopBanner = new System.Windows.Forms.Panel();
            this.topBannerLabelChapter = new System.Windows.Forms.Label();
            this.topBannerLabel = new System.Windows.Forms.Label();
            this.btnStop = new SurveyToGo.ControlLib.Pocket.LorbenixButton();
            this.imgListButtons = new System.Windows.Forms.ImageList(this.components);
            this.btnSave = new SurveyToGo.ControlLib.Pocket.LorbenixButton();
            this.btnNote = new SurveyToGo.ControlLib.Pocket.LorbenixButton();
            this.btnAttach = new SurveyToGo.ControlLib.Pocket.LorbenixButton();
            this.btnViewAttachments = new SurveyToGo.ControlLib.Pocket.LorbenixButton();
            this.btnTools = new SurveyToGo.ControlLib.Pocket.LorbenixButton();
            this.menuTools = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuChapters = new SurveyToGo.Pocket.ExtraTools.ChapterMenuItem();
            this.menuSaveForMe = new System.Windows.Forms.ToolStripMenuItem();
            this.surveyDeviceIDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imgListButtonsSmall = new System.Windows.Forms.ImageList(this.components);
            this.btnChildSurveys = new SurveyToGo.ControlLib.Pocket.LorbenixButton();
            this.menuChildSurveys = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuAddChildSurvey = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditChildSurvey = new System.Windows.Forms.ToolStripMenuItem();
            this.btnFastSwitch = new SurveyToGo.ControlLib.Pocket.LorbenixButton();
            this.menuFastSwitch = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnLanguages = new SurveyToGo.ControlLib.Pocket.LorbenixButton();
            this.menuLanguages = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnActions = new SurveyToGo.ControlLib.Pocket.LorbenixButton();
            this.menuActions = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pMenuButtons = new System.Windows.Forms.Panel();
            this.pBaseForm.SuspendLayout();
            this.pnlTopBanner.SuspendLayout();
            this.menuTools.SuspendLayout();
            this.menuChildSurveys.SuspendLayout();
            this.pMenuButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pBaseForm
            // 
            this.pBaseForm.AccessibleDescription = null;
            this.pBaseForm.AccessibleName = null;
            resources.ApplyResources(this.pBaseForm, "pBaseForm");
            this.pBaseForm.BackgroundImage = null;
            this.pBaseForm.Controls.Add(this.panelQuestions);
            this.pBaseForm.Controls.Add(this.pnlTopBanner);
            this.pBaseForm.Controls.Add(this.pMenuButtons);
            this.pBaseForm.Font = null;
            // 
            // panelQuestions
            // 
            this.panelQuestions.AccessibleDescription = null;
            this.panelQuestions.AccessibleName = null;
            resources.ApplyResources(this.panelQuestions, "panelQuestions");
            this.panelQuestions.BackgroundImage = null;
            this.panelQuestions.Font = null;
            this.panelQuestions.Name = "panelQuestions";
            this.panelQuestions.Resize += new System.EventHandler(this.panelQuestions_SizeChanged);
            // 
            // mTimerLoad
            // 
            this.mTimerLoad.Interval = 200;
            this.mTimerLoad.Tick += new System.EventHandler(this.mTimerLoad_Tick);
            // 
            // pnlTopBanner
            // 
            this.pnlTopBanner.AccessibleDescription = null;
            this.pnlTopBanner.AccessibleName = null;
            resources.ApplyResources(this.pnlTopBanner, "pnlTopBanner");
            this.pnlTopBanner.BackColor = System.Drawing.Color.Beige;
            this.pnlTopBanner.BackgroundImage = null;
            this.pnlTopBanner.Controls.Add(this.topBannerLabelChapter);
            this.pnlTopBanner.Controls.Add(this.topBannerLabel);
            this.pnlTopBanner.Font = null;
            this.pnlTopBanner.Name = "pnlTopBanner";
            // 
            // topBannerLabelChapter
            // 
            this.topBannerLabelChapter.AccessibleDescription = null;
            this.topBannerLabelChapter.AccessibleName = null;
            resources.ApplyResources(this.topBannerLabelChapter, "topBannerLabelChapter");
            this.topBannerLabelChapter.Font = null;
            this.topBannerLabelChapter.Name = "topBannerLabelChapter";
            // 
            // topBannerLabel
            // 
            this.topBannerLabel.AccessibleDescription = null;
            this.topBannerLabel.AccessibleName = null;
            resources.ApplyResources(this.topBannerLabel, "topBannerLabel");
            this.topBannerLabel.Font = null;
            this.topBannerLabel.Name = "topBannerLabel";
            // 
            // btnStop
            // 
            this.btnStop.AccessibleDescription = null;
            this.btnStop.AccessibleName = null;
            resources.ApplyResources(this.btnStop, "btnStop");
            this.btnStop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(162)))), ((int)(((byte)(9)))), ((int)(((byte)(14)))));
            this.btnStop.BackgroundImage = null;
            this.btnStop.Checked = false;
            this.btnStop.CornerRadius = 15;
            this.btnStop.ForeColor = System.Drawing.Color.White;
            this.btnStop.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnStop.ImageIndex = 0;
            this.btnStop.ImageList = this.imgListButtons;
            this.btnStop.Name = "btnStop";
            this.btnStop.RoundCorners = SurveyToGo.ControlLib.Pocket.Corners.All;
            this.btnStop.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnStop.Click += new System.EventHandler(this.menuStrip_OnStop);
            // 
            // imgListButtons
            // 
            this.imgListButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListButtons.ImageStream")));
            this.imgListButtons.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListButtons.Images.SetKeyName(0, "cancel.gif");
            this.imgListButtons.Images.SetKeyName(1, "save.gif");
            this.imgListButtons.Images.SetKeyName(2, "note.gif");
            this.imgListButtons.Images.SetKeyName(3, "attach.gif");
            this.imgListButtons.Images.SetKeyName(4, "SaveForMe.gif");
            this.imgListButtons.Images.SetKeyName(5, "SaveForMePushed.gif");
            this.imgListButtons.Images.SetKeyName(6, "ShowAttachments.gif");
            // 
            // btnSave
            // 
            this.btnSave.AccessibleDescription = null;
            this.btnSave.AccessibleName = null;
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.btnSave.BackgroundImage = null;
            this.btnSave.Checked = false;
            this.btnSave.CornerRadius = 15;
            this.btnSave.ForeColor = System.Drawing.Color.White;
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSave.ImageIndex = 1;
            this.btnSave.ImageList = this.imgListButtons;
            this.btnSave.Name = "btnSave";
            this.btnSave.RoundCorners = SurveyToGo.ControlLib.Pocket.Corners.All;
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSave.Click += new System.EventHandler(this.menuStrip_OnSave);
            // 
            // btnNote
            // 
            this.btnNote.AccessibleDescription = null;
            this.btnNote.AccessibleName = null;
            resources.ApplyResources(this.btnNote, "btnNote");
            this.btnNote.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.btnNote.BackgroundImage = null;
            this.btnNote.Checked = false;
            this.btnNote.CornerRadius = 15;
            this.btnNote.ForeColor = System.Drawing.Color.White;
            this.btnNote.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnNote.ImageIndex = 2;
            this.btnNote.ImageList = this.imgListButtons;
            this.btnNote.Name = "btnNote";
            this.btnNote.RoundCorners = SurveyToGo.ControlLib.Pocket.Corners.All;
            this.btnNote.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnNote.Click += new System.EventHandler(this.menuStrip_OnNote);
            // 
            // btnAttach
            // 
            this.btnAttach.AccessibleDescription = null;
            this.btnAttach.AccessibleName = null;
            resources.ApplyResources(this.btnAttach, "btnAttach");
            this.btnAttach.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.btnAttach.BackgroundImage = null;
            this.btnAttach.Checked = false;
            this.btnAttach.CornerRadius = 15;
            this.btnAttach.ForeColor = System.Drawing.Color.White;
            this.btnAttach.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnAttach.ImageIndex = 3;
            this.btnAttach.ImageList = this.imgListButtons;
            this.btnAttach.Name = "btnAttach";
            this.btnAttach.RoundCorners = SurveyToGo.ControlLib.Pocket.Corners.All;
            this.btnAttach.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnAttach.Click += new System.EventHandler(this.menuStrip_OnCollectMultimedia);
            // 
            // btnViewAttachments
            // 
            this.btnViewAttachments.AccessibleDescription = null;
            this.btnViewAttachments.AccessibleName = null;
            resources.ApplyResources(this.btnViewAttachments, "btnViewAttachments");
            this.btnViewAttachments.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.btnViewAttachments.BackgroundImage = null;
            this.btnViewAttachments.Checked = false;
            this.btnViewAttachments.CornerRadius = 15;
            this.btnViewAttachments.ForeColor = System.Drawing.Color.White;
            this.btnViewAttachments.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnViewAttachments.ImageIndex = 6;
            this.btnViewAttachments.ImageList = this.imgListButtons;
            this.btnViewAttachments.Name = "btnViewAttachments";
            this.btnViewAttachments.RoundCorners = SurveyToGo.ControlLib.Pocket.Corners.All;
            this.btnViewAttachments.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnViewAttachments.Click += new System.EventHandler(this.menuStrip_OnAttach);
            // 
            // btnTools
            // 
            this.btnTools.AccessibleDescription = null;
            this.btnTools.AccessibleName = null;
            resources.ApplyResources(this.btnTools, "btnTools");
            this.btnTools.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(126)))), ((int)(((byte)(169)))));
            this.btnTools.BackgroundImage = null;
            this.btnTools.Checked = false;
            this.btnTools.ContextMenuStrip = this.menuTools;
            this.btnTools.CornerRadius = 15;
            this.btnTools.ForeColor = System.Drawing.Color.White;
            this.btnTools.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnTools.ImageIndex = 0;
            this.btnTools.ImageList = this.imgListButtonsSmall;
            this.btnTools.Name = "btnTools";
            this.btnTools.RoundCorners = SurveyToGo.ControlLib.Pocket.Corners.All;
            this.btnTools.Click += new System.EventHandler(this.btnTools_Click);
            // 
            // menuTools
            // 
            this.menuTools.AccessibleDescription = null;
            this.menuTools.AccessibleName = null;
            resources.ApplyResources(this.menuTools, "menuTools");
            this.menuTools.BackgroundImage = null;
            this.menuTools.Font = null;
            this.menuTools.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuChapters,
            this.menuSaveForMe,
            this.surveyDeviceIDToolStripMenuItem});
            this.menuTools.Name = "menuTools";
            this.menuTools.ShowCheckMargin = true;
            this.menuTools.ShowImageMargin = false;
            // 
            // menuChapters
            // 
            this.menuChapters.AccessibleDescription = null;
            this.menuChapters.AccessibleName = null;
            resources.ApplyResources(this.menuChapters, "menuChapters");
            this.menuChapters.BackgroundImage = null;
            this.menuChapters.ExecuteChapter = null;
            this.menuChapters.Name = "menuChapters";
            this.menuChapters.ShortcutKeyDisplayString = null;
            this.menuChapters.DropDownOpening += new System.EventHandler(this.mitChapters_Popup);
            // 
            // menuSaveForMe
            // 
            this.menuSaveForMe.AccessibleDescription = null;
            this.menuSaveForMe.AccessibleName = null;
            resources.ApplyResources(this.menuSaveForMe, "menuSaveForMe");
            this.menuSaveForMe.BackgroundImage = null;
            this.menuSaveForMe.CheckOnClick = true;
            this.menuSaveForMe.Name = "menuSaveForMe";
            this.menuSaveForMe.ShortcutKeyDisplayString = null;
            this.menuSaveForMe.Click += new System.EventHandler(this.tsBtnSaveForMe_Click);
            // 
            // surveyDeviceIDToolStripMenuItem
            // 
            this.surveyDeviceIDToolStripMenuItem.AccessibleDescription = null;
            this.surveyDeviceIDToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.surveyDeviceIDToolStripMenuItem, "surveyDeviceIDToolStripMenuItem");
            this.surveyDeviceIDToolStripMenuItem.BackgroundImage = null;
            this.surveyDeviceIDToolStripMenuItem.Name = "surveyDeviceIDToolStripMenuItem";
            this.surveyDeviceIDToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.surveyDeviceIDToolStripMenuItem.Click += new System.EventHandler(this.surveyDeviceIDToolStripMenuItem_Click);
            // 
            // imgListButtonsSmall
            // 
            this.imgListButtonsSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListButtonsSmall.ImageStream")));
            this.imgListButtonsSmall.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListButtonsSmall.Images.SetKeyName(0, "expandDown.gif");
            // 
            // btnChildSurveys
            // 
            this.btnChildSurveys.AccessibleDescription = null;
            this.btnChildSurveys.AccessibleName = null;
            resources.ApplyResources(this.btnChildSurveys, "btnChildSurveys");
            this.btnChildSurveys.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.btnChildSurveys.BackgroundImage = null;
            this.btnChildSurveys.Checked = false;
            this.btnChildSurveys.ContextMenuStrip = this.menuChildSurveys;
            this.btnChildSurveys.CornerRadius = 15;
            this.btnChildSurveys.ForeColor = System.Drawing.Color.White;
            this.btnChildSurveys.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnChildSurveys.ImageIndex = 0;
            this.btnChildSurveys.ImageList = this.imgListButtonsSmall;
            this.btnChildSurveys.Name = "btnChildSurveys";
            this.btnChildSurveys.RoundCorners = SurveyToGo.ControlLib.Pocket.Corners.All;
            this.btnChildSurveys.Click += new System.EventHandler(this.btnChildSurveys_Click);
            // 
            // menuChildSurveys
            // 
            this.menuChildSurveys.AccessibleDescription = null;
            this.menuChildSurveys.AccessibleName = null;
            resources.ApplyResources(this.menuChildSurveys, "menuChildSurveys");
            this.menuChildSurveys.BackgroundImage = null;
            this.menuChildSurveys.Font = null;
            this.menuChildSurveys.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuAddChildSurvey,
            this.menuEditChildSurvey});
            this.menuChildSurveys.Name = "menuChildSurveys";
            this.menuChildSurveys.ShowCheckMargin = true;
            this.menuChildSurveys.ShowImageMargin = false;
            // 
            // menuAddChildSurvey
            // 
            this.menuAddChildSurvey.AccessibleDescription = null;
            this.menuAddChildSurvey.AccessibleName = null;
            resources.ApplyResources(this.menuAddChildSurvey, "menuAddChildSurvey");
            this.menuAddChildSurvey.BackgroundImage = null;
            this.menuAddChildSurvey.Name = "menuAddChildSurvey";
            this.menuAddChildSurvey.ShortcutKeyDisplayString = null;
            // 
            // menuEditChildSurvey
            // 
            this.menuEditChildSurvey.AccessibleDescription = null;
            this.menuEditChildSurvey.AccessibleName = null;
            resources.ApplyResources(this.menuEditChildSurvey, "menuEditChildSurvey");
            this.menuEditChildSurvey.BackgroundImage = null;
            this.menuEditChildSurvey.Name = "menuEditChildSurvey";
            this.menuEditChildSurvey.ShortcutKeyDisplayString = null;
            this.menuEditChildSurvey.Click += new System.EventHandler(this.tsBtnEditChildSurveysEditAll_Click);
            // 
            // btnFastSwitch
            // 
            this.btnFastSwitch.AccessibleDescription = null;
            this.btnFastSwitch.AccessibleName = null;
            resources.ApplyResources(this.btnFastSwitch, "btnFastSwitch");
            this.btnFastSwitch.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.btnFastSwitch.BackgroundImage = null;
            this.btnFastSwitch.Checked = false;
            this.btnFastSwitch.ContextMenuStrip = this.menuFastSwitch;
            this.btnFastSwitch.CornerRadius = 15;
            this.btnFastSwitch.ForeColor = System.Drawing.Color.White;
            this.btnFastSwitch.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnFastSwitch.ImageIndex = 0;
            this.btnFastSwitch.ImageList = this.imgListButtonsSmall;
            this.btnFastSwitch.Name = "btnFastSwitch";
            this.btnFastSwitch.RoundCorners = SurveyToGo.ControlLib.Pocket.Corners.All;
            this.btnFastSwitch.Click += new System.EventHandler(this.btnFastSwitch_Click);
            // 
            // menuFastSwitch
            // 
            this.menuFastSwitch.AccessibleDescription = null;
            this.menuFastSwitch.AccessibleName = null;
            resources.ApplyResources(this.menuFastSwitch, "menuFastSwitch");
            this.menuFastSwitch.BackgroundImage = null;
            this.menuFastSwitch.Font = null;
            this.menuFastSwitch.Name = "menuFastSwitch";
            this.menuFastSwitch.ShowCheckMargin = true;
            this.menuFastSwitch.ShowImageMargin = false;
            // 
            // btnLanguages
            // 
            this.btnLanguages.AccessibleDescription = null;
            this.btnLanguages.AccessibleName = null;
            resources.ApplyResources(this.btnLanguages, "btnLanguages");
            this.btnLanguages.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.btnLanguages.BackgroundImage = null;
            this.btnLanguages.Checked = false;
            this.btnLanguages.ContextMenuStrip = this.menuLanguages;
            this.btnLanguages.CornerRadius = 15;
            this.btnLanguages.ForeColor = System.Drawing.Color.White;
            this.btnLanguages.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnLanguages.ImageIndex = 0;
            this.btnLanguages.ImageList = this.imgListButtonsSmall;
            this.btnLanguages.Name = "btnLanguages";
            this.btnLanguages.RoundCorners = SurveyToGo.ControlLib.Pocket.Corners.All;
            this.btnLanguages.Click += new System.EventHandler(this.btnLanguages_Click);
            // 
            // menuLanguages
            // 
            this.menuLanguages.AccessibleDescription = null;
            this.menuLanguages.AccessibleName = null;
            resources.ApplyResources(this.menuLanguages, "menuLanguages");
            this.menuLanguages.BackgroundImage = null;
            this.menuLanguages.Font = null;
            this.menuLanguages.Opening += new System.ComponentModel.CancelEventHandler(this.menuLanguages_Opening);
            this.menuLanguages.Name = "menuLanguages";
            this.menuLanguages.ShowCheckMargin = true;
            this.menuLanguages.ShowImageMargin = false;
            // 
            // btnActions
            // 
            this.btnActions.AccessibleDescription = null;
            this.btnActions.AccessibleName = null;
            resources.ApplyResources(this.btnActions, "btnActions");
            this.btnActions.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.btnActions.BackgroundImage = null;
            this.btnActions.Checked = false;
            this.btnActions.ContextMenuStrip = this.menuActions;
            this.btnActions.CornerRadius = 15;
            this.btnActions.ForeColor = System.Drawing.Color.White;
            this.btnActions.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnActions.ImageIndex = 0;
            this.btnActions.ImageList = this.imgListButtonsSmall;
            this.btnActions.Name = "btnActions";
            this.btnActions.RoundCorners = SurveyToGo.ControlLib.Pocket.Corners.All;
            this.btnActions.Click += new System.EventHandler(this.btnActions_Click);
            // 
            // menuActions
            // 
            this.menuActions.AccessibleDescription = null;
            this.menuActions.AccessibleName = null;
            resources.ApplyResources(this.menuActions, "menuActions");
            this.menuActions.BackgroundImage = null;
            this.menuActions.Font = null;
            this.menuActions.Name = "menuActions";
            this.menuActions.ShowCheckMargin = true;
            this.menuActions.ShowImageMargin = false;
            this.menuActions.Opening += new System.ComponentModel.CancelEventHandler(this.menuActions_Opening);
            // 
            // pMenuButtons
            // 
            this.pMenuButtons.AccessibleDescription = null;
            this.pMenuButtons.AccessibleName = null;
            resources.ApplyResources(this.pMenuButtons, "pMenuButtons");
            this.pMenuButtons.BackgroundImage = null;
            this.pMenuButtons.Controls.Add(this.btnActions);
            this.pMenuButtons.Controls.Add(this.btnStop);
            this.pMenuButtons.Controls.Add(this.btnLanguages);
            this.pMenuButtons.Controls.Add(this.btnSave);
            this.pMenuButtons.Controls.Add(this.btnFastSwitch);
            this.pMenuButtons.Controls.Add(this.btnNote);
            this.pMenuButtons.Controls.Add(this.btnChildSurveys);
            this.pMenuButtons.Controls.Add(this.btnAttach);
            this.pMenuButtons.Controls.Add(this.btnTools);
            this.pMenuButtons.Controls.Add(this.btnViewAttachments);
            this.pMenuButtons.Font = null;
            this.pMenuButtons.Name = "pMenuButtons";
            // 
            // QuestionFormV2
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.ClockVisible = true;
            this.CloseButtonBox = true;
            this.ControlBoxVisible = true;
            this.FooterVisible = true;
            this.HeaderVisible = true;
            this.MaximizeButtonBox = true;
            this.MinimizeButtonBox = true;
            this.Name = "QuestionFormV2";
            this.ShowKeyboard = true;
            this.SurveyNameVisible = true;
            this.pBaseForm.ResumeLayout(false);
            this.pnlTopBanner.ResumeLayout(false);
            this.menuTools.ResumeLayout(false);
            this.menuChildSurveys.ResumeLayout(false);
            this.pMenuButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        private ContextMenuStrip		menuChildSurveys;
        private ToolStripMenuItem	menuAddChildSurvey;
        private ContextMenuStrip		menuFastSwitch;
        private Panel pMenuButtons;
        
		private LorbenixButton btnChildSurveys;
        private LorbenixButton btnStop;
        private LorbenixButton btnSave;
        private LorbenixButton btnFastSwitch;
        private LorbenixButton btnActions;
        private LorbenixButton btnLanguages;
        private LorbenixButton btnNote;
        private LorbenixButton btnAttach;
        Pocket.ExtraTools.ChapterMenuItem			menuChapters;
        private LorbenixButton btnTools;
        private ImageList				imgListButtons;
        private ImageList				imgListButtonsSmall;
        private LorbenixButton btnViewAttachments;
        private ToolStripMenuItem menuSaveForMe;
        private ContextMenuStrip		menuTools;
		
        ////////////////////////////////
		private ContextMenuStrip		menuLanguages;
		private ContextMenuStrip		menuActions;
        private ToolStripMenuItem menuEditChildSurvey;
        private ToolStripMenuItem surveyDeviceIDToolStripMenuItem;




		/// <summary>
		/// Re-syncs the check marks with the survey's current language each time the menu opens,
		/// since clicking an item only changes that item's own check.
		/// </summary>
		private void menuLanguages_Opening(object sender, CancelEventArgs e)
		{
			try
			{
				ResetLanguageChecks(mObneVan.Survey.CurrentLanguageID);
			}
			catch{}
		}

		private void tsBtnChildSurveys_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Reacts only to real client-size changes while the parent window is not minimized. It
		/// records the new size, resizes questions and repositions the panel, and re-lays out after
		/// a short delay.
		/// </summary>
		private void panelQuestions_SizeChanged(object sender, EventArgs e)
		{
			bool lWidthChanged = false;
			if (ParentForm != null && ParentForm.WindowState != FormWindowState.Minimized)
			{
				// mLastSize is null after Reset, so the first change is always processed and never
				// counts as a width change.
				if (!mLastSize.HasValue || mLastSize.Value != panelQuestions.ClientSize)
				{
					if (mLastSize.HasValue)
					{
						Size lTempSize = mLastSize.Value;
						lWidthChanged = (lTempSize.Width != panelQuestions.ClientSize.Width);
					}

					mLastSize = panelQuestions.ClientSize;

					// The question-size helper is told the new client size before controls are
					// resized, so their re-render uses it.
					PCQuestionsGUI.QuestionSizes.SetQuestionSize(panelQuestions.ClientSize);
					HandleSizeChange();
					// Only width changes re-render the question controls; a height-only change
					// just moves and re-lays out.
					if (lWidthChanged)
					{
						SetQuestionControlsWidths();
					}
					DoDelayedReLayout();
				}
			}
		}

		/// <summary>
		/// Each call makes its own 5 ms one-shot timer, so layout runs after the current resize
		/// handling has returned.
		/// </summary>
		public void DoDelayedReLayout()
		{
			Timer lTimer = new Timer();
			lTimer.Interval = 5;
			lTimer.Tick +=new EventHandler(tRelayoutPanel_Tick);
			lTimer.Enabled = true;
		}

		private void tRelayoutPanel_Tick(object sender, EventArgs e)
		{
			try
			{
				// The timer stops and disposes itself after one layout pass; errors are swallowed.
				Timer lTimer = (Timer)sender;
				lTimer.Enabled = false;
				panelQuestions.PerformLayout();
				lTimer.Dispose();
			}
			catch(Exception lEx)
			{
				lEx.ToString();
			}
		}

		/// <summary>
		/// Runs each navigation request: the survey may first divert it, then applies the page
		/// change. The result code chooses between cancelling, finishing, or rendering and
		/// recording the page. Listeners of NavigationIndexChanged are told afterwards in every
		/// case.
		/// </summary>
		private void navigator_IndexChanged(object sender, IdxChangeEventArgs e)
		{
			bool lRaiseFinish = false;
			string lMessage;
			int lRes=-1;
			// Captured before UpdatePageIndex so the code can tell whether the page actually
			// changed.
			lRes = mObneVan.BeforeUpdatePageIndex(e);
			int lOldPageIdx = mObneVan.CurrentPageIndex;
			//If NavigateToFiltered not cancelled
			if(lRes != kNavToFilteredPage)
			{
				// A page whose questions are all filtered out is redrawn at once.
				int nRes = mObneVan.UpdatePageIndex(e);
				if(nRes == kNavPageFullyFiltered)
					RenderCurrPage();
  				// lRes then carries UpdatePageIndex's result into the switch below.
  				if(lOldPageIdx != mObneVan.CurrentPageIndex || lRes != kNavToFilteredPage)
				{
					lRes = nRes;
				}
			}
			switch(lRes)
			{
				case kNavCancelReached:
					// With DoNotShowAnyMessage nothing is shown. A supplied message is shown if
					// marked non-default or if the survey allows cancel messages; with no message
					// the survey's default cancelled text is shown unless suppressed.
					if (!e.DoNotShowAnyMessage)
					{
						if (e.Message != null && e.Message.Length > 0)
						{
							if (e.NonDefaultMessage || !mObneVan.Survey.DoNotPromptAnyMsgOnCancel)
								DBLMessageBox.Show(this, e.Message, ResMgr.AppTitle);
						}
						else if (!mObneVan.Survey.DoNotPromptAnyMsgOnCancel)
							DBLMessageBox.Show(this, UILogic.GetSurveyText(mObneVan,eUIPartsSubType.QuestionFormSurveyCanceled), ResMgr.AppTitle);
					}
					// Passing true makes OnCancel report Abort instead of Cancel.
					OnCancel(true);
					break;
				// Finish and filter both end in OnFinish(true) after the switch, which submits the
				// subject as completed.
				case kNavFinishReached:
					lRaiseFinish = true;
					break;
				// Same message rules as for cancel, using the filter setting and the survey's
				// filtered text.
				case kNavFilterReached:
                    if (!e.DoNotShowAnyMessage) {
                        if (e.Message != null && e.Message.Length > 0)
                        {
                            if(e.NonDefaultMessage || !mObneVan.Survey.DoNotPromptAnyMsgOnFilter)
                                DBLMessageBox.Show(this, e.Message, ResMgr.AppTitle);
                        }
                        else if (!mObneVan.Survey.DoNotPromptAnyMsgOnFilter)
                            DBLMessageBox.Show(this, UILogic.GetSurveyText(mObneVan, eUIPartsSubType.QuestionFormSurveyFiltered), ResMgr.AppTitle);
                    }
                    lRaiseFinish = true;
					break;
				default:
					// A page index past the end is not rendered; only the index update below
					// applies.
					if (mObneVan.CurrentPageIndex < mObneVan.PagesCount )
					{
                        // Taken when the page did not change or the move was cancelled: the reason
                        // is shown if the page cannot be left, and unless Refresh is set the page
                        // is redrawn and its error text copied into e.Reason.
                        if ((lOldPageIdx == mObneVan.CurrentPageIndex && lRes != kNavToFilteredPage) || e.Cancel)
                        {
						
						    // Uses e.Reason when it is non-empty, otherwise the survey's
						    // cannot-exit text.
						    if (e.CantExitPage)
                            {
                                DBLMessageBox.Show(this, (e.Reason!=string.Empty) ? e.Reason : UILogic.GetSurveyText(mObneVan, eUIPartsSubType.QuestionFormCanotExit), ResMgr.AppTitle);
								e.Cancel = true;
							}
							if (!e.Refresh)
							{
								RenderCurrPage();
								mObneVan.UpdateErrorMessages(out lMessage);
								if (lMessage != String.Empty)
								{
									e.Reason = lMessage;
								}
							}
						}
						else
						{
							// On a real move the page is redrawn, then answers are recorded; the
							// branches differ only when lRes is the filtered-page code on a middle
							// page without Refresh, which is the one case not redrawn.
							if (e.Refresh || mObneVan.CurrentPageIndex == 0 ||  mObneVan.CurrentPageIndex == mObneVan.PagesCount - 1)
							{
								RenderCurrPage();
							}
							else if (lRes != kNavToFilteredPage)
							{
								RenderCurrPage();
							}
							mObneVan.RecordCurrentSubjectAnswers(false, false, true, false);
						}
					}
					if(mObneVan.LastQuesInCurrPage != null)
						mObneVan.LastQuesInCurrPage.AfterNavigating(e);
					// The navigator numbers pages from 1, so index 4 is reported as 5.
					e.NewIndex = mObneVan.CurrentPageIndex + 1;
					e.DisplayIdx = mObneVan.CurrentPageIndex + 1;
					break;
			}
			// Cancelling the navigation before OnFinish stops the navigator from moving on while
			// the subject is being closed.
			if(lRaiseFinish)
			{
				e.Cancel = true;
				OnFinish(true);
			}
			if(NavigationIndexChanged != null)
			{
				NavigationIndexChanged(null, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Called on every exit path; it tears down the page and removes the serial listener that
		/// Reset adds.
		/// </summary>
		public void LeaveForm()
		{
			DetachAllQuestions();                   
			SerialCollection.Instance.SerialEvent -= new EventHandler<SerialEventArgs>(Instance_SerialEvent);
		}

		private void SetQuestionControlsWidths()
		{
            // Skipped while RenderCurrPage is building controls and in table layout, where the
            // table sets widths.
            if (mObneVan != null && mNotInRenderCurrPage)
			{
                if (mObneVan.PCProps.IsTableLayout)
                {
                    return;
                }

				// Each question gets the panel width minus 30 px, for example 470 px in a 500 px
				// panel, and re-renders at that width.
				foreach(System.Windows.Forms.Control lControl in panelQuestions.Controls)
				{
					QuestionControl lQControl =  lControl as QuestionControl;
					if (lQControl != null)
					{
						//This will make it smoother, as the width is constant
                        lQControl.Width = panelQuestions.Width - 30;
						lQControl.ReRender();
					}
				}
			}
		}


        /// <summary>
        /// False only while RenderCurrPage runs; SetQuestionControlsWidths checks it.
        /// </summary>
        private bool mNotInRenderCurrPage = true;

		/// <summary>
		/// Unhooks the three question events RenderCurrPage hooks, detaches each question, then
		/// disposes every child of the question panel.
		/// </summary>
		public void DetachAllQuestions()
		{
            mPageAttachmentQuestions.Clear();

			navigator.Focus(); //To Blur the edit or the edit action to change

			// GetParentPanel returns the table panel in table layout, so the question controls are
			// found there rather than in panelQuestions.
			foreach(System.Windows.Forms.Control lControl in GetParentPanel().Controls)
			{
				QuestionControl lSQControl =  lControl as QuestionControl;
				if (lSQControl != null)
				{
					lSQControl.QuestionAnswered -= new NavigatorControl.IdxChangeEventHandler(question_Answered);
					lSQControl.HeightChanged -= new EventHandler(quesControl_HeightChanged);
					lSQControl.ShowKeyboard -= new PCQuestionsGUI.PocketQuestion.ShowKeyboardDelegate(quesControl_ShowKeyboard);
					lSQControl.Detach();
				}
			}

			// The loop runs backwards because disposing a control removes it from its parent's
			// collection; counting up would skip every other control. Disposing the table panel
			// also disposes the questions it holds.
			for (int i = panelQuestions.Controls.Count - 1; i >= 0; i--)
			{
				System.Windows.Forms.Control lControl = panelQuestions.Controls[i];
				lControl.Dispose();
			}
			
			panelQuestions.Controls.Clear();
		}

		/// <summary>
		/// Returns the table's fixed panel width when table layout sets one other than -1;
		/// otherwise the question panel width minus kPCQuestionControlDelta. mQuestionWidth is used
		/// only when no survey properties are bound.
		/// </summary>
		public int GetQuestionWidth()
		{
			int lRetVal = mQuestionWidth - PCQuestionsGUI.QuestionSizes.kPCQuestionControlDelta;
            if (mObneVan != null && mObneVan.PCProps != null)
            {
                if (mObneVan.PCProps.IsTableLayout && mObneVan.PCProps.QPanelWidth != -1)
                {
                    lRetVal = mObneVan.PCProps.QPanelWidth;
                }
                else {
                    lRetVal = panelQuestions.Width - PCQuestionsGUI.QuestionSizes.kPCQuestionControlDelta;
                }
            }
			return lRetVal;
		}

		/// <summary>
		/// Rebuilds the current page from scratch. It detaches the old controls, creates, places
		/// and renders one QuestionControl per visible question, then sets navigator flags and the
		/// chapter text. Finally it focuses the first real question and refreshes attachment state.
		/// The navigator stays hidden until timerNavBar fires.
		/// </summary>
		protected void RenderCurrPage()
		{
			Cursor.Current = Cursors.WaitCursor;

			// While false, width changes from resize events do not re-render controls that are
			// still being built.
			mNotInRenderCurrPage = false;
			mPageAttachmentQuestions.Clear();

			DetachAllQuestions();

			panelQuestions.Visible = false; //to prevent focus caused scrolling together with panel visibility
			// timerNavBar_Tick shows the navigator again 150 ms after the page is built, using
			// mNavVisible.
			navigator.Visible = false;
			this.Refresh();

			QuestionControl lQControl = null;
			QuestionControl lRetVal = null;
			QuestionControl lLastQControl = null;

			panelQuestions.AutoScroll = true;
			System.Windows.Forms.Panel lPanel=  null;
            // Start from the survey's flags; any visible question with HideNavBack hides the back
            // button for the whole page.
            bool bHideBack = mObneVan.Survey.HideBack;
            bool bHideEnd = mObneVan.Survey.HideEnd;
            bool bHideFast = mObneVan.Survey.HideFast;
			int lTabIndex = 0;
			SetSurveyRTL();

			int _rowIdx = 0; int _colIdx = 0;

			// The table panel must exist before questions are added to it; it is sized from the
			// count of visible questions.
			if (mObneVan.PCProps.IsTableLayout)
			{
				CreateTableFlowPanel();
			}

			mObneVan.SendRenderCurrPage();

			foreach(PCQuestionsGUI.PocketQuestion lQuest in mObneVan.CurrPage.Questions)
			{
				// Hidden questions get no control, tab index, separator or table cell.
				if (lQuest.EffectiveVisible)
				{
                    // A question goes into the page attachment list if its logic question names
                    // attachments or it reports attachments of its own.
                    if ((lQuest.LogicQuestion.Attachments != null && lQuest.LogicQuestion.Attachments != String.Empty) || lQuest.HasAttachments)
                    {
                        mPageAttachmentQuestions.Add(lQuest);
                    }

                    bHideBack = lQuest.LogicQuestion.HideNavBack ? true : bHideBack;
                    lQControl		= new QuestionControl(lQuest, this);
					lQControl.BackColor = pBaseForm.BackColor;
					// Each control starts just below the previous separator, or at 0 for the
					// first, at full question width and maximum question height.
					lQControl.Bounds = new Rectangle(0, lPanel == null? 0: lPanel.Bottom, GetQuestionWidth(), GetMaxQuestionHeight());
					// Custom question and instruction fonts from CreateFonts are used when
					// present, otherwise the library's Tahoma defaults.
					lQControl.Init(mObneVan.PCProps, mQuestionFont != null ? mQuestionFont: SurveyToGo.ControlLib.Pocket.FontLib.PCQuestionFonts.Tahoma975Bold, mInstructionFont != null ? mInstructionFont: SurveyToGo.ControlLib.Pocket.FontLib.PCInstructionFonts.Tahoma975Bold);
					lQuest.SetFonts(null, mAnswerFont, mTopicFont);
					// These three handlers are the ones DetachAllQuestions removes; adding another
					// here means removing it there too.
					lQControl.QuestionAnswered +=new NavigatorControl.IdxChangeEventHandler(question_Answered);
					lQControl.HeightChanged +=new EventHandler(quesControl_HeightChanged);
					lQControl.ShowKeyboard += new PCQuestionsGUI.PocketQuestion.ShowKeyboardDelegate(quesControl_ShowKeyboard);
					lQControl.TabStop = false;
					// Only real questions get increasing tab indexes; eqtNoQuestion items keep the
					// default.
					if (lQuest.QuestionType != eQuestionType.eqtNoQuestion)
					{
						lQControl.TabIndex = lTabIndex++;
					}

					if (mObneVan.PCProps.IsTableLayout)
					{
						panelQuestionsTableLayout.Controls.Add(lQControl, _colIdx, _rowIdx);

						// Horizontal flow fills a row and wraps, vertical fills a column and
						// wraps. With 3 columns and 5 questions, horizontal gives
						// (0,0),(1,0),(2,0),(0,1),(1,1). Vertical, with ceil(5/3) = 2 rows, gives
						// (0,0),(0,1),(1,0),(1,1),(2,0).
						if (mObneVan.PCProps.HorizontalFlowLayout)
						{
							_colIdx++;
							if (_colIdx == panelQuestionsTableLayout.ColumnCount)
							{
								_colIdx = 0;
								_rowIdx++;
							}
						}
						else
						{
							_rowIdx++;
							if (_rowIdx == panelQuestionsTableLayout.RowCount)
							{
								_rowIdx = 0;
								_colIdx++;
							}
						}
					}
					else
					{
						panelQuestions.Controls.Add(lQControl);
					}

                    // Rendering happens after the control is added, so it lays out at its placed
                    // size.
                    lQControl.Render();

					// lRetVal is the first control that is a real question; it receives focus at
					// the end.
					if (lRetVal == null && lQuest.QuestionType != eQuestionType.eqtNoQuestion)
					{
						lRetVal = lQControl;
					}

					// Set only once, so this holds the first rendered control; it is the fallback
					// for focus and the source of the chapter text.
					if (lLastQControl == null)
					{
						lLastQControl = lQControl;
					}
					

					// A hidden 1 px separator follows each question in flow layout and fixes where
					// the next control starts; the last one is removed after the loop.
					lPanel = new System.Windows.Forms.Panel();
					lPanel.TabStop = false;
					lPanel.BackColor = System.Drawing.Color.LightGoldenrodYellow;
					lPanel.Bounds = new Rectangle(0, lQControl.Bottom - 1, GetQuestionWidth(), 1);
					lPanel.Text = "separator";

					lPanel.Visible = false;

					if (!mObneVan.PCProps.IsTableLayout)
					{
						panelQuestions.Controls.Add(lPanel);

						// When a control runs past the panel's visible height, the first control
						// is reset to the question width.
						if (lQControl.Bottom > panelQuestions.Height)
						{
							lLastQControl.Width = GetQuestionWidth();
						}
					}
				}
			}

			// Page-level navigator flags override those Reset set from the survey alone.
			navigator.HideBack = bHideBack;
			navigator.HideEnd = bHideEnd || bHideFast;
			navigator.HideStart = bHideFast;

			// The trailing separator would follow the last question and is not needed.
			if (lPanel != null)
			{
				panelQuestions.Controls.Remove(lPanel);
				lPanel.Dispose();
			}
			
			// The chapter line shows the full chapter path of the first rendered question.
			if (mObneVan.Survey.ShowChapterLocation && lLastQControl != null)
			{
				topBannerLabelChapter.Text = lLastQControl.PocketQuestion.Chapter.GetChapterFullPath();
			}

			panelQuestions.Visible = true;

			// Auto-save follows the global switch again here, since OnStop and OnFinish may have
			// paused it.
			timerNavBar.Enabled = true;
			if (GenInfo.AutoSave)
			{
				if (timerAutoSave != null)
				{
					timerAutoSave.Enabled = true;
				}
			}
			else
			{
				if  (timerAutoSave != null)
				{
					timerAutoSave.Enabled = false;
				}
			}
			// Focus goes to the first real question, or to the first control on a page of
			// text-only items; a failure there does not stop the render.
			try
			{
				if (lRetVal != null && lRetVal.PocketQuestion != null)
				{
					lRetVal.PocketQuestion.Enter();
				}
				else
				{
					if (lLastQControl != null && lLastQControl.PocketQuestion != null)
					{
						lLastQControl.PocketQuestion.Enter();
					}
				}
			}
			catch{}
			// Repositions the panel and scrolls the active question into view now that all
			// controls exist.
			HandleSizeChange();

            PageHasAttach(mPageAttachmentQuestions.Count > 0);

			Cursor.Current = Cursors.Default;

			// Width handling and the rendered flag are restored only after everything above has
			// run.
			mNotInRenderCurrPage = true;
			mRendered = true;
		}

		private void CreateTableFlowPanel()
		{
			panelQuestionsTableLayout = new System.Windows.Forms.TableLayoutPanel();
			panelQuestionsTableLayout.Location = new Point(0, 0);
			panelQuestionsTableLayout.AutoSize = true;
			panelQuestionsTableLayout.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			panelQuestionsTableLayout.GrowStyle = TableLayoutPanelGrowStyle.FixedSize;
			// ColumnCount comes from the properties and RowCount is ceil(visible / columns); 7
			// visible questions in 3 columns give 3 rows, so a FixedSize table has a cell for
			// every question.
			panelQuestionsTableLayout.ColumnCount = mObneVan.PCProps.NumOfColumns;

            int _visibleQCount = 0;
            foreach(PCQuestionsGUI.PocketQuestion lQuest in mObneVan.CurrPage.Questions)
            {
                if (lQuest.EffectiveVisible)
                {
                    _visibleQCount++;
                }
            }

            int _rowCount = (int)Math.Ceiling(_visibleQCount / (float)mObneVan.PCProps.NumOfColumns);
			panelQuestionsTableLayout.RowCount = _rowCount;

			panelQuestions.Controls.Add(panelQuestionsTableLayout);
		}
		/// <summary>
		/// Stacks question controls and panels top to bottom in collection order after a height
		/// change, each starting at the previous one's bottom.
		/// </summary>
		protected void ReArrangeHeights()
		{
			Control lLastControl = null;
			// Scrolling back to the origin first makes Top values absolute, so the stacked
			// positions do not include the scroll offset.
			panelQuestions.AutoScrollPosition = new Point(0, 0);

			//For each panel and question control adjust the top
			foreach(Control lControl in panelQuestions.Controls)
			{
				if (lControl is QuestionControl || lControl is System.Windows.Forms.Panel)
				{
					lControl.Top = (lLastControl == null) ? 0: lLastControl.Bottom;
					lLastControl = lControl;  
				}
			}
		}
		private void mitCancelSurvey_Click(object sender, System.EventArgs e)
		{
			OnStop(true, false);
		}

		#region Stop,Save,Notes,Accept,Camera
		/// <summary>
		/// Asks whether to leave the interview. It returns false if the user picks Cancel, which
		/// keeps the form open.
		/// </summary>
		protected bool ShouldClose(out bool outCancel)
		{
			String lQuery = String.Empty;
			String lTitle = ResMgr.GetString(eResStringsQuestionForm.msg_ttl_QuestionForm_SureToCancel);
			outCancel =  true;
			DialogResult lMessageResult;
            // Without a save option the dialog is OK/Cancel with Cancel as default, and OK always
            // means cancel the subject.
            if (mObneVan.Survey.HideSaveButton)
            {
                lQuery = UILogic.GetSurveyText(mObneVan, eUIPartsSubType.QuestionFormSureToCancelNoSave);
				lMessageResult  = DBLMessageBox.Show(this, lQuery, 
								lTitle, 
								MessageBoxButtons.OKCancel,
								MessageBoxIcon.Question,
								MessageBoxDefaultButton.Button2);
				outCancel = true;
			}
			else
			{
                lQuery = UILogic.GetSurveyText(mObneVan, eUIPartsSubType.QuestionFormSureToCancel);
				lMessageResult  = DBLMessageBox.Show(this, lQuery, 
								lTitle, 
								MessageBoxButtons.YesNoCancel,
								MessageBoxIcon.Question,
								MessageBoxDefaultButton.Button3);
				// With save allowed, Yes saves (outCancel false), No cancels the subject and
				// Cancel keeps the form open; the default button is Cancel.
				outCancel = lMessageResult == DialogResult.No;
			}
			return !(lMessageResult == DialogResult.Cancel); 
		}

		/// <summary>
		/// Defers OnStop by 200 ms through a new one-shot timer; the arguments are kept in fields,
		/// so a second call before the tick overwrites them for both timers.
		/// </summary>
		public void DoStop(bool inShowMessage, bool inCancel)
		{
			mTempShowMessage = inShowMessage;
			mTempCancel = inCancel;
			Timer lTimer = new Timer();
			lTimer.Interval = 200;
			lTimer.Tick +=new EventHandler(stopTimer_Tick);
			lTimer.Enabled = true;
		}

		private void stopTimer_Tick(object sender, EventArgs e)
		{          
			Timer lTimer = sender as Timer;
			lTimer.Enabled = false;
			lTimer.Dispose();
			OnStop(mTempShowMessage, mTempCancel);                  
		} 
		/// <summary>
		/// Pauses auto-save, optionally asks the user, then cancels or finishes. With no prompt,
		/// inDefaultIsCancel chooses between the two. If the user backs out, auto-save is restored
		/// to its previous state. It returns whether the form was left.
		/// </summary>
		protected bool OnStop(bool inShowMessage, bool inDefaultIsCancel)
		{
			bool lExited = false;
			bool lCancel = inDefaultIsCancel;
			bool lWasEnabled = false;
			if (timerAutoSave != null)
			{
				lWasEnabled = timerAutoSave.Enabled;
				timerAutoSave.Enabled = false;
			}
			if (!inShowMessage || ShouldClose(out lCancel))
			{
				if (lCancel)
				{
					lExited = OnCancel(false);
				}
				else
				{
					lExited = OnFinish(false);
				}
			}
			else if (timerAutoSave != null)
			{
				timerAutoSave.Enabled = lWasEnabled;
			}
			return lExited;
		}

		public override void DoResetSubject(bool inDoNotAsk)
		{}

		private bool OnReset()
		{
            if (timerAutoSave != null)
                timerAutoSave.Enabled = false;
            // Ends the subject as cancelled and reports Yes instead of Cancel to the host.
            mObneVan.SubjectEnded(eEndReason.Canceled);
            LeaveForm();
            mClosing=true;
            if (ControlDialogResult != null)
            {
                ControlDialogResult(DialogResult.Yes);
            }
            
            return true;
		}

		/// <summary>
		/// Ends the subject as cancelled without recording answers, then signals the host. It
		/// always returns true.
		/// </summary>
		private bool OnCancel(bool inFromCode)
		{
            if (timerAutoSave != null)
                timerAutoSave.Enabled = false;
            mObneVan.SubjectEnded(eEndReason.Canceled);
            LeaveForm();
            // A subject never stored drops its captured files; a stored one keeps those it saved.
            if (mObneVan.Survey.AcceptMultimedia)
            {
                if (mObneVan.CurrentSubject.ID < 1) MuMeHolder.MultiMedia.CancelCollecting(); else MuMeHolder.MultiMedia.StopCollecting();
            }
            mClosing=true;
            // inFromCode separates a cancel reached through navigation (Abort) from one the user
            // chose (Cancel).
            if(ControlDialogResult != null)
                ControlDialogResult(inFromCode? DialogResult.Abort : DialogResult.Cancel);
			return true;
		}


		/// <summary>
		/// Finishes without a confirmation prompt.
		/// </summary>
		protected bool OnFinish(bool inCompleted)
		{
			return OnFinish(inCompleted, false);
		}

		/// <summary>
		/// Ends the subject as submitted when inCompleted is true, otherwise as saved. A saved exit
		/// may first ask the user, if inShowMessage is set, and then evaluates the current page.
		/// The answers, multimedia and buckets are written before the host gets OK. If the user
		/// declines, auto-save is restored and false is returned.
		/// </summary>
		protected bool OnFinish(bool inCompleted, bool inShowMessage)
		{
			bool lExited = true;
			bool lWasEnabledAutoSave = false;
            if (timerAutoSave != null)
            {
                lWasEnabledAutoSave = timerAutoSave.Enabled;
                timerAutoSave.Enabled = false;
            }
			if (!inCompleted)
			{
				string lMsg = ResMgr.GetString(eResStringsQuestionForm.ques_QuestionForm_SureToStop);
				string lTle = ResMgr.GetString(eResStringsQuestionForm.msg_ttl_QuestionForm_SureToStop);
				
				lExited = (!inShowMessage || DBLMessageBox.Show(this, lMsg, lTle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes);
				if (lExited)
				{
					mObneVan.EvaluateCurrentPageQuestionState();
				}
			}
			if (lExited)
			{
				// The end reason is recorded and the page torn down before answers are recorded,
				// so the last edits have been committed by detaching.
				mObneVan.SubjectEnded(inCompleted ? eEndReason.Submit : eEndReason.Saved);
				Cursor.Current = Cursors.WaitCursor;
				LeaveForm();
                // Read before recording the answers, which return the subject ID that the
                // multimedia and bucket updates use.
                bool lWasFilteredOut = mObneVan.CurrentSubject.WasFilteredOut;
				int lSubjectID = mObneVan.RecordCurrentSubjectAnswers(true, inCompleted, false, false);
				if (mObneVan.Survey.AcceptMultimedia)
				{
					MuMeHolder.MultiMedia.SaveCollection(lSubjectID, mObneVan.Survey.ID, false);
				}
				try
				{
                    // A filtered-out subject gets an empty bucket list for its ID; others get the
                    // buckets calculated from their answers.
                    if (!lWasFilteredOut)
                    {
                        BucketSubject[] lBuckets = mObneVan.CalcSubjectBuckets(lSubjectID);
					    BucketMgr.Manager.UpdateBucketsForSubject(lBuckets, lSubjectID);
                    }
                    else
                    {
                        BucketMgr.Manager.UpdateBucketsForSubject(new BucketSubject[0], lSubjectID);
                    }
				}
				catch(Exception lEx)
				{
					// A bucket failure is logged but does not stop the form from closing.
					Logger.AddExceptionTraceHard("while updating buckets", lEx);
				}
				Cursor.Current = Cursors.Default;
				mClosing=true;
				if(ControlDialogResult != null)
					ControlDialogResult(DialogResult.OK);
			}
			else if (timerAutoSave != null)
			{
				timerAutoSave.Enabled = lWasEnabledAutoSave;
			}
			return lExited;
		}


		/// <summary>
		/// One-shot: shows the navigator, or keeps it hidden, according to mNavVisible.
		/// </summary>
		private void timerNavBar_Tick(object sender, System.EventArgs e)
		{
			timerNavBar.Enabled = false;
			navigator.Visible = mNavVisible;
		}

		private void menuStrip_OnStop(object sender, System.EventArgs e)
		{
			OnStop(true, false);
		}

		private void menuStrip_OnSave(object sender, System.EventArgs e)
		{
			OnSave();
		}
		/// <summary>
		/// Shows the survey's saved message only; nothing is recorded in this method.
		/// </summary>
		private void OnSave()
		{
		    string res =  UILogic.GetSurveyText(mObneVan, eUIPartsSubType.QuestionFormSaved);
			DBLMessageBox.Show(this, res , ResMgr.AppTitle);
		}

		private void menuStrip_OnNote(object sender, System.EventArgs e)
		{
			if(OnNoteClick != null)
				OnNoteClick(null , System.EventArgs.Empty);
		}

		private void menuStrip_OnAttach(object sender, System.EventArgs e)
		{
			if(OnShowAttachments != null)
				OnShowAttachments(null, EventArgs.Empty);
		}

		private void menuStrip_OnCollectMultimedia(object sender, System.EventArgs e)
		{
			OnCollectMultimedia();
		}


		private void tsBtnSaveForMe_Click(object sender, System.EventArgs e)
		{
			OnSaveForMe(menuSaveForMe.Checked);
		}





		private void OnNote()
		{
			//Open Note form, to change & store the note value.
			bool lChanged;
			// The comment editor opens at the current question's display index and reports whether
			// the text changed; the subject's comment is replaced only then.
			string lNewNote = CommentFormV2.EditComment(ParentForm, mObneVan, UILogic.Instance.GetCurrentSurveyQuestionDisplayIdx(), mInitPCProps, out lChanged);
			if (lChanged)
			{
				mObneVan.CurrentSubject.SurveyorComment = lNewNote;
			}
		}

		/// <summary>
		/// Sets the save-for-surveyor flag on the current subject; the menu item's check state is
		/// passed in.
		/// </summary>
		private void OnSaveForMe(bool inSave)
		{
			mObneVan.CurrentSubject.SavedForSurveyor = inSave;
		}


		private void OnShowAttach()
		{
			AttachmentViewerV2.ShowAttachments(this.ParentForm, mObneVan, mPageAttachmentQuestions, mInitPCProps);
		}

		private void OnCollectMultimedia()
		{
			AddAttachment.ShowAddAttach(this.ParentForm, mObneVan);
		}
		#endregion


		private void quesControl_ShowKeyboard(bool ShowKeyboard)
		{
			SetKeyboard(ShowKeyboard);
		}

		/// <summary>
		/// Advances automatically when the page has exactly one visible, non-trivial question or
		/// the answer requests it. The move runs from timerAutoForward, so it happens after this
		/// event handler returns.
		/// </summary>
		private void question_Answered(object sender, IdxChangeEventArgs e)
		{
			//if only 1 question was processed then autocontinue.
			int lCount = 0;
			System.Windows.Forms.Panel lPanel = GetParentPanel();
			foreach(Control lControl in lPanel.Controls)
			{
				QuestionControl lSQControl =  lControl as QuestionControl;

				// Text-only or hidden questions do not count, so a page with one question and
				// several trivial items still auto-advances.
				if (lSQControl != null && lSQControl.PocketQuestion.EffectiveVisible && !lSQControl.PocketQuestion.IsTrivial)
				{
					lCount++;
				}
			}
			if (lCount == 1 || e.ForceAutoAdvance)
			{
				timerAutoForward.Enabled = true;
			}
		}

		/// <summary>
		/// The chapters menu is enabled only when the root chapter is in the table of contents and
		/// has more than one subchapter. It then starts with a GO item for the root, followed by
		/// the chapter tree.
		/// </summary>
		public void BuildChaptersMenu()
		{
			if (mObneVan.RootChapter.LogicChapter.ShowInTOC)
			{
				menuChapters.DropDownItems.Clear();
                // The default root name [Main Chapter] is replaced by the localized menu caption;
                // any other name uses the chapter's translated name.
                menuChapters.Text = mObneVan.RootChapter.LogicChapter.Name == "[Main Chapter]" ? ResMgr.GetString(eResStringsQuestionForm.QuestionFormChapterMenu) : mObneVan.Survey.RootChapter.TranslateName;
				menuChapters.Enabled = mObneVan.RootChapter.LogicChapter.GetAllSubChapters().Count > 1;
                if (menuChapters.Enabled)
                {
                    Pocket.ExtraTools.ChapterMenuItem lItem = new Pocket.ExtraTools.ChapterMenuItem(mObneVan.RootChapter, "GO", true);
                    lItem.Click += new EventHandler(chapterMenuItem_Click);
                    menuChapters.DropDownItems.Add(lItem);

                    menuChapters.ExecuteChapter = mObneVan.RootChapter;
					AddSubChapterMenuItems(menuChapters);
				}
			}
			else
			{
				menuChapters.Enabled = false;
			}
		}

        /// <summary>
        /// Adds one item per child chapter that is in the table of contents, visible and not
        /// WillNeverBeShown, recursing into each. A chapter with children gets a GO item first in
        /// its own submenu so the chapter itself can be opened.
        /// </summary>
        protected void AddSubChapterMenuItems(Pocket.ExtraTools.ChapterMenuItem inChapterItem)
        {
            foreach(ExecuteChapter lChpt in inChapterItem.ExecuteChapter.Children)
            {
                if (lChpt.LogicChapter.ShowInTOC && lChpt.Visible && !lChpt.WillNeverBeShown)
                {
                    Pocket.ExtraTools.ChapterMenuItem lChild1 = new Pocket.ExtraTools.ChapterMenuItem(lChpt, false);
                    lChild1.Click += new EventHandler(chapterMenuItem_Click);
                    inChapterItem.DropDownItems.Add(lChild1);
                    if (lChpt.Children.Length > 0)
                    {
                        Pocket.ExtraTools.ChapterMenuItem lGoItem = new Pocket.ExtraTools.ChapterMenuItem(lChpt, "GO", true);
                        lGoItem.Click += new EventHandler(chapterMenuItem_Click);
                        lChild1.DropDownItems.Add(lGoItem);

                    }
                    AddSubChapterMenuItems(lChild1);
                }
            }
		}

        /// <summary>
        /// Each chapter item navigates through the navigator, the same route as other external
        /// navigation.
        /// </summary>
        private void chapterMenuItem_Click(object sender, EventArgs e)
        {
            IdxChangeEventArgs lArgs = IdxChangeEventArgs.CreateChapterEventArgs(((Pocket.ExtraTools.ChapterMenuItem)sender).Chapter);
            navigator.DoExternalNavigate(lArgs);
        }
		protected void UnCheckSubChapters(MenuItem item)
		{
		}
		private void mitChapters_Popup(object sender, System.EventArgs e)
		{
			UpdateChaptersChecks(menuChapters);
		}

		/// <summary>
		/// Recomputes check marks before the chapters menu opens and returns whether the item
		/// counts as done. A parent is checked only when all children are: for children true,
		/// false, true it is unchecked. A leaf is checked when GetIsCompleted returns true and
		/// lAllVisited comes back false. GO items return true and are not changed.
		/// </summary>
		protected bool UpdateChaptersChecks(Pocket.ExtraTools.ChapterMenuItem inChapterItem)
		{
			bool lRes = true;
			bool lAllVisited;
			if (!inChapterItem.IsGO)
			{
				if(inChapterItem.Equals(menuChapters) || inChapterItem.DropDownItems.Count != 0)
				{
					foreach(Pocket.ExtraTools.ChapterMenuItem lItem in inChapterItem.DropDownItems)
					{
						bool lTmp = UpdateChaptersChecks(lItem);
						// Every child is still visited after a false result, so all check marks
						// are refreshed.
						lRes = lRes ? lTmp : false;
					}
					inChapterItem.Checked = lRes;
				}
				else
				{
					bool lComplete = inChapterItem.ExecuteChapter.GetIsCompleted(false, out lAllVisited);
					lRes = inChapterItem.Checked = lAllVisited ? false : lComplete;
				}
			}
			return lRes;
		}

		private Label TopBannerLabel
		{
			get { return topBannerLabel; }
		}

		/// <summary>
		/// The question panel runs from its location down to 2 px above the navigator; with
		/// navigator.Top 560 and location Y 150 that is 408 px.
		/// </summary>
		private int GetMaxPanelQuestionHeight()
		{
			return (this.navigator.Top - 2 - GetPanelQuestionLocation().Y);
		}

		/// <summary>
		/// 600 px, or 536 px when the top banner takes space.
		/// </summary>
		private int GetMaxQuestionHeight()
		{
			return (kMaxWidth - (mTopBannerVisible? 64 : 0));
		}

		/// <summary>
		/// Without the banner, the panel starts 5 px below the button bar plus the logo height plus
		/// 1; with a 60 px bar and a collapsed logo that is 66. With the banner, it starts 1 px
		/// below it.
		/// </summary>
		private Point GetPanelQuestionLocation()
		{
			int lPicHgt = this.pMenuButtons.Bottom + 5 + GetPicBoxHeight();
			if (!mTopBannerVisible)
			{
				return new Point(3, lPicHgt);
			}
			else
			{
				return new Point(3, pnlTopBanner.Bottom + 1);
			}
		}

		/// <summary>
		/// In table layout the questions live in the table panel, so loops over question controls
		/// must use this instead of panelQuestions.
		/// </summary>
		private System.Windows.Forms.Panel GetParentPanel()
		{
			System.Windows.Forms.Panel lPanel = panelQuestions;

            if (mObneVan != null && mObneVan.PCProps.IsTableLayout && panelQuestionsTableLayout != null)
            {
                lPanel = panelQuestionsTableLayout;
            }

			return lPanel;
		}

		/// <summary>
		/// Adds 1 px, so a collapsed logo still counts as 1 px in the panel position.
		/// </summary>
		public int GetPicBoxHeight()
		{
			return (mPoweredPictBox.Height + 1);
		}


		#region Resize Things

		private void inputPanel1_EnabledChanged(object sender, System.EventArgs e)
		{
			HandleSizeChange();
		}


		/// <summary>
		/// Re-places the question panel and scrolls the active question into view; does nothing
		/// before MyInitComponent has finished.
		/// </summary>
		private void HandleSizeChange()
		{
			if (mInited)
			{
				panelQuestions.Location = GetPanelQuestionLocation();
				ScrollQuesToView();				
			}
		}

		/// <summary>
		/// Stops at the first question control that returns a control it scrolled to.
		/// </summary>
		protected void ScrollQuesToView()
		{
			Control lLastActiveControl = null;
			System.Windows.Forms.Panel lPanel = GetParentPanel();
			foreach(Control lControl in lPanel.Controls)
			{
				if (lControl is QuestionControl)
				{
					lLastActiveControl = ((QuestionControl)lControl).ScrolllControlToView();
					if (lLastActiveControl != null)
					{
						break;
					}
				}
			}
		}

		/// <summary>
		/// Last seen client size of the question panel; null after Reset so the next resize is
		/// always handled.
		/// </summary>
		private Size? mLastSize = null;
		#endregion

		/// <summary>
		/// Restacks the controls after a question grows or shrinks, then scrolls the changed
		/// question into view.
		/// </summary>
		private void quesControl_HeightChanged(object sender, EventArgs e)
		{
			ReArrangeHeights();
			panelQuestions.ScrollControlIntoView(sender as QuestionControl);
		}

		
		/// <summary>
		/// One-shot, started by question_Answered.
		/// </summary>
		private void timerAutoForward_Tick(object sender, System.EventArgs e)
		{
			timerAutoForward.Enabled = false;
			navigator.GoNext();
		}

        #region IUIMgr Members

        public void SetForground()
        {
            //Not used
        }

        public bool ReadyToReLaunch()
        {
            //Not yet
            return true;
        }

        public bool AppReLaunched()
        {
            //No need atm
            return false;
        }

        #endregion
		#region IUIMgr Members


		/// <summary>
		/// An idle timeout saves the subject as not completed, with no prompt.
		/// </summary>
		public bool IdleTimeReached()
		{
			OnFinish(false);
			return true;
		}

		#endregion

		private void tsBtnEditChildSurveysEditAll_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// The survey's prompt text with Yes as the default; true only when the user picks Yes.
		/// ShouldFilter and ShouldCancel follow the same pattern.
		/// </summary>
		internal bool ShouldSubmit()
		{
            bool lRet = false;
            if (DBLMessageBox.Show(this, UILogic.GetSurveyText(mObneVan, eUIPartsSubType.PromptOnSubmitText), ResMgr.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) ==  DialogResult.Yes)
            {
                lRet = true;
			}
			return lRet;
		}

		internal bool ShouldFilter()
		{
            bool lRet = false;
            if (DBLMessageBox.Show(this, UILogic.GetSurveyText(mObneVan, eUIPartsSubType.PromptOnFilterText), ResMgr.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) ==  DialogResult.Yes)
            {
                lRet = true;
			}
			return lRet;
		}

		internal bool ShouldCancel()
		{
			bool lRet = false;
            if (DBLMessageBox.Show(this, UILogic.GetSurveyText(mObneVan, eUIPartsSubType.PromptOnCancelText), ResMgr.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) ==  DialogResult.Yes)
            {
                lRet = true;
			}
			return lRet;
		}

		/// <summary>
		/// Lets outside code drive navigation through the navigator, which leads to the same
		/// page-change handling as the buttons.
		/// </summary>
		public void DoExternalNavigate(IdxChangeEventArgs inArgs)
		{
			navigator.DoExternalNavigate(inArgs);
		}

		/// <summary>
		/// Starts the one-shot load timer again, which re-runs the reviewer-comment and first-page
		/// logic in mTimerLoad_Tick.
		/// </summary>
		public void LoadSurvey()
		{
			mTimerLoad.Enabled = true;
		}

		public void ToolBarStop()
		{
			OnStop(true, false);
		}

		public void ToolBarSave()
		{
			OnSave();
		}

		public void ToolBarNote()
		{
			OnNote();
		}

		public void ToolBarAttach()
		{
			OnShowAttach();
		}

		public void ToolBarSaveForMe(bool inSaveForMe)
		{
			OnSaveForMe(inSaveForMe);
		}

		/// <summary>
		/// Used after the language has been changed elsewhere: redraws the page and refreshes the
		/// navigator.
		/// </summary>
		public void ToolSetLanguage()
		{
			RenderCurrPage();
			if (navigator != null)
			{
				navigator.DoUpadateState();
			}				
		}

		public void GoNext()
		{
			navigator.GoNext();
		}

		internal bool IsCollectAttachmentEnabled()
		{
			return btnAttach.Enabled;
		}

        /// <summary>
        /// Goes through PageCollectMultimedia, so listeners of QuestionCollectMultimedia are told
        /// as well.
        /// </summary>
        internal void SetCollectAttachments(bool inEnable)
        {
			PageCollectMultimedia(inEnable);
		}

		/// <summary>
		/// Opens the button's context menu directly under it, aligned to its left edge; the other
		/// drop-down buttons do the same.
		/// </summary>
		private void btnTools_Click(object sender, EventArgs e)
		{
			btnTools.ContextMenuStrip.Show(btnTools, new System.Drawing.Point(0, btnTools.Height), ToolStripDropDownDirection.BelowRight);
		}

		/// <summary>
		/// Re-evaluates on every opening which actions are available; any failure, such as a
		/// non-int Tag, is swallowed and leaves the items as they were.
		/// </summary>
		private void menuActions_Opening(object sender, CancelEventArgs e)
		{
			try
			{
				foreach (ToolStripItem lMenu in menuActions.Items)
				{
					lMenu.Enabled = mObneVan.IsActionAvailable((int)lMenu.Tag);
				}
			}
			catch{}
		}

		private void btnLanguages_Click(object sender, EventArgs e)
		{
            btnLanguages.ContextMenuStrip.Show(btnLanguages, new System.Drawing.Point(0, btnLanguages.Height), ToolStripDropDownDirection.BelowRight);
		}

		private void btnActions_Click(object sender, EventArgs e)
		{
            btnActions.ContextMenuStrip.Show(btnActions, new System.Drawing.Point(0, btnActions.Height), ToolStripDropDownDirection.BelowRight);
		}

		private void btnChildSurveys_Click(object sender, EventArgs e)
		{
            btnChildSurveys.ContextMenuStrip.Show(btnChildSurveys, new System.Drawing.Point(0, btnChildSurveys.Height), ToolStripDropDownDirection.BelowRight);
		}

		private void btnFastSwitch_Click(object sender, EventArgs e)
		{
            btnFastSwitch.ContextMenuStrip.Show(btnFastSwitch, new System.Drawing.Point(0, btnFastSwitch.Height), ToolStripDropDownDirection.BelowRight);
		}

		/// <summary>
		/// Prepares the form for a survey before it is shown; a child survey uses its parent's PC
		/// properties. InitFromPCProps must run first: CalcTopBannerHeights reads the font factor
		/// it sets, and InitImages places the logo under the button bar whose height it sets.
		/// </summary>
		public void InitQForm(ObneVan inSurvey)
		{
			mObneVan = inSurvey;

            if (inSurvey.IsChild)
            {
                InitFromPCProps(inSurvey.ParentPCProps);
            }
            else
            {
                InitFromPCProps(inSurvey.PCProps);
            }

			InitMoreUI();
			CalcTopBannerHeights();

			if (navigator != null)
			{
				navigator.SetFonts();
			}
			InitImages();
		}

        /// <summary>
        /// Shows the current subject's display device index in a message box.
        /// </summary>
        private void surveyDeviceIDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DBLMessageBox.Show(this, mObneVan.CurrentSubject.GetSurveyDisplayDeviceIndex());
        }

		#region Ext Implemantation: IUIMgr

		/// <summary>
		/// Returns Idle Seconds; -1 if Idle Detector is not active
		/// </summary>
		public int IdleSeconds
		{
			get
			{
				return -1;
			}
		}

		/// <summary>
		/// Get or Set Wait Cursor on or off
		/// </summary>
		public bool WaitCursor
		{
			get
			{
				bool lRet = false;
				try
				{
					lRet = (System.Windows.Forms.Cursor.Current == Cursors.WaitCursor);
				}
				catch
				{
				}
				return lRet;
			}
			set
			{
				try
				{
					if (value == true)
					{
						System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
					}
					else
					{
						System.Windows.Forms.Cursor.Current = Cursors.Default;
					}
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Gets or Sets if the Navigation Bar is Showing at the bottom
		/// </summary>
		public bool ShowNavigationBar
		{
			get
			{
				return mNavVisible;
			}
			set
			{
				// Changes visibility at once and stores it, so RenderCurrPage's delayed re-show
				// respects the choice.
				mNavVisible = value;
				navigator.Visible = value;
			}
		}

		/// <summary>
		/// Informs the engine that an activity was detected.
		/// </summary>
		public void ResetIdleTimer()
		{
			//No Idle Detector Active
			return;
		}
		#endregion

        /// <summary>
        /// The question panel height minus its vertical margins and 1 px; a 408 px panel with 3 px
        /// top and bottom margins gives 401.
        /// </summary>
        internal int GetPageHeight()
        {
            return panelQuestions.Height -  panelQuestions.Margin.Vertical-1;
        }
    }
}
