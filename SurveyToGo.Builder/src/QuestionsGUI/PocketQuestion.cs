/*
 * Base for questions drawn on a pocket-device form, built on ExecuteQuestion. The hosting
 * container passes in its shared labels, panels and checkboxes through Attach. Attach lays out the
 * question text (RTF box or label), instructions, error label and answer panel, then calls the
 * virtual Render, which subclasses override to fill the answer panel; the end-of-list checkbox is
 * placed after that. Later relayouts go through DoRelayout: the subclass's ReArrangeAnswerPanel
 * returns the content bottom, AdjustHeight sizes the panel, and HeightChanged is raised when the
 * panel's bottom moves. Dettach drops the references to the shared controls and clears the
 * Answered handlers.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Threading;


using SurveyToGo.ControlLib.Pocket;
using SurveyToGo.ControlLib.Pocket.Themes;

using SurveyToGo.QuestionsGUI.Skins;
using SurveyToGo.QuestionsGUI.Skins.PPC.QMobile;
using SurveyToGo.Logic;
using SurveyToGo.ExecuteEngines;
using System.Drawing;
using SurveyToGo.Pocket;
using SurveyToGo.ControlLib;
using SurveyToGo.Resources;
using UserLogicInt.Pocket;

using GenericLib;
using System.Resources;
using System.Runtime.InteropServices;

namespace SurveyToGo.QuestionsGUI
{
	public class PocketQuestion : SurveyToGo.ExecuteEngines.ExecuteQuestion
	{
		#region Events

		public event System.EventHandler HeightChanged;
		/// <summary>
		/// Raised by OnAnswered, and only for questions set to auto-advance.
		/// </summary>
		public event NavigatorControl.IdxChangeEventHandler Answered;
		#endregion
		
		/// <summary>
		/// When AutoAdvanceAfterAnswer is false, no Answered event is raised at all, whatever
		/// handlers are attached.
		/// </summary>
		protected virtual void OnAnswered(IdxChangeEventArgs e)
		{
            if (mLogicQuestion.AutoAdvanceAfterAnswer)
            {
                if (Answered != null)
                {
                    Answered(this, e);
                }
            }
		}

		protected void OnHeightChanged(System.EventArgs e)
		{
			if (HeightChanged != null) 
			{
				HeightChanged(this, e);
			}
		}

		#region Reset
		public override void ResetSubjectAnswer()
		{
			base.ResetSubjectAnswer();
		}
		#endregion

		#region Private members
		/// <summary>
		/// A one-shot timer with a 100 ms interval. RenderPPC disables it as its first step, so
		/// each enable gives one deferred render.
		/// </summary>
		private System.Windows.Forms.Timer mTimer;
		/// <summary>
		/// Becomes true after Render finishes in Attach or RenderPPC, and false again in Attach and
		/// Dettach. Enter and Dettach check it.
		/// </summary>
		protected bool mRendered;
		private System.Windows.Forms.Panel mAnswerPanel;
		private System.Windows.Forms.Panel mQuesTextPanel;
		private System.Windows.Forms.RichTextBox mQuestionRTF;
		protected System.Windows.Forms.Label mQuestionLabel;
		protected System.Windows.Forms.Label mErrorLabel;
		protected System.Windows.Forms.Label mInstructionLabel;
		protected System.Windows.Forms.CheckBox mCheckNoAnswer;
		protected System.Windows.Forms.CheckBox mCheckEndOfList;
		private bool mUsesSIP;
		/// <summary>
		/// Computed in Attach and read again by AdjustHeights to offset the error label.
		/// </summary>
		private bool mShowQTextPanel;
		private IQuestionContainer mQControl;
		/// <summary>
		/// Static, so a single flag is shared by every question instance. It is set through
		/// SetDetach and read through Detaching.
		/// </summary>
		private static bool mDetaching;
		#endregion
		public enum eQuestionStrings
		{
			QuestionsAddComment,
			QuestionsAutoCompleteLong,
			QuestionsErrMsgSelectAnswer,
			QuestionsErrMsgCountTopics,
			QuestionsErrMsgRateTopics,
			QuestionsErrMsgNotAnswered,
			QuestionsErrMsgSelectBetween,
			QuestionsErrMsgGlobalMax,
			QuestionsErrMsgNotGlobalMax,
			QuestionsErrMsgAnswerTopics,
			QuestionsErrMsgTimeTopics,
			QuestionsErrMsgValueBetween,
			QuestionCounterResetText,
			QuestionCounterResetCaption,
			QuestionDateTimeNow,
			QuestionDateTimeToday,
			QuestionFreeTextClear,
			QuestionFreeTextLettersLeft,
			QuestionFreeTextToLong,
			QuestionNumericStore,
			QuestionNumericSwitch,
			QuestionNumericReset,
			QuestionNumericClear,
			QuestionNumericResetText,
			QuestionNumericResetCaption,
			QuestionScaleCurrRate,
			QuestionStopperStart,
			QuestionStopperStop,
			QuestionStopperResetText,
			QuestionStopperResetCaption,
			QuestionYesNoYes,
			QuestionYesNoNo,
			QuestionCounterResetButtonText,
			QuestionStopperLap,
            QuestionMultiNumericGlobalMax,
		}
        /// <summary>
        /// Calls the Win32 MessageBeep in user32.dll; the argument selects the system sound.
        /// </summary>
        [DllImport("user32.dll")]
        protected static extern int MessageBeep(uint n);

        #region Constructors
        public PocketQuestion(SurveyToGo.Logic.Question inBaseQues) : this(inBaseQues, null) { }
        #endregion Constructors
		
		#region Accessors
		public System.Drawing.Font AnswerFont
		{
			get
			{
				// The same fixed font is returned on every call; Attach applies it to the
				// end-of-list checkbox.
				return FontLib.PDAAnswerFonts.Tahoma9Regular;
			}
		}
		protected void SetSIP(bool inValue)
		{
			mUsesSIP = inValue;
		}
		#endregion
		public virtual void OnOpeningChildSurvey()
		{
		}

		/// <summary>
		/// The timer is created and wired here but not enabled, so no render happens until
		/// something enables it.
		/// </summary>
		public PocketQuestion(SurveyToGo.Logic.Question inBaseQues, SurveyToGo.ExecuteEngines.ExecuteEngine inEngine) : 
			base(inBaseQues, inEngine)
		{
			base.SetTextProps();

			mTimer = new System.Windows.Forms.Timer();
			mTimer.Interval = 100;
			mTimer.Tick += new EventHandler(this.mTimer_Tick);
		}

		#region virtual methods
		public virtual void Render()
		{
			// The base only mirrors the subject answer's null state onto the no-answer checkbox.
			// Attach must have run first, or mCheckNoAnswer is null.
			mCheckNoAnswer.Checked = this.CurrSubjectAnswer.IsNullAnswer;
		}
		public virtual void UpdateRender()
		{
		}

		public virtual bool RenderCurrentPage()
		{
			return false;
		}

		/// <summary>
		/// Focuses the answer panel only when rendered, not called from a render, and ShouldFocus
		/// returns true (false in the base). Any exception from Focus is swallowed.
		/// </summary>
		public virtual void Enter(bool inFromRender)
		{
			if (mRendered) 
			{
				try
				{
					if (! inFromRender) 
					{
						if (mAnswerPanel != null && ShouldFocus()) 
						{
							mAnswerPanel.Focus();
						}
					}
				}
                catch
                {
                }
			}

		}
		#endregion

		#region protected
		protected int MaxWidth
		{
			get
			{
				// Example: a 240-pixel panel with its vertical scrollbar showing gives 240 −
				// GetFactorX(5) − 20.
				int scrollbarwidth = 0;
				if (mAnswerPanel.VerticalScroll.Visible)
				{
					scrollbarwidth = 20;
				}

				return mAnswerPanel.Width - Scaler.GetFactorX(5) - scrollbarwidth;
			}
		}
		
		protected int MaxHeight
		{
			get
			{
				return mAnswerPanel.Height;
			}
		}
		protected System.Windows.Forms.Panel AnswerPanel
		{
			get
			{
				return mAnswerPanel;
			}
		}
		#endregion
		
		#region Error handling
		protected override string ErrorMsg
		{
			get
			{
				return mErrorText; 
			}
			set
			{
				// Acts only on a changed value. A non-empty message shows the label with that
				// text, and an empty one hides the label. The label is untouched while none is
				// attached.
				if (mErrorText != value) 
				{
					mErrorText = value;
					if (mErrorLabel != null) 
					{
						if (mErrorText != string.Empty) 
						{
							mErrorLabel.Visible = true;
							mErrorLabel.Text = string.Empty;
							mErrorLabel.Text = mErrorText;
						}
						else if (mErrorLabel.Visible) 
						{
								mErrorLabel.Visible = false;
						}
					}
				}
			}
		}
		#endregion
		
		#region Attach Dettach
		public virtual bool ShouldFocus()
		{
			return false;
		}

		protected virtual void DetachSpecific()
		{
		}

		/// <summary>
		/// DetachSpecific runs only for a rendered question. mCheckNoAnswer, mAnswerPanel and
		/// mQuesTextPanel keep their references.
		/// </summary>
		public void Dettach()
		{
			if (mRendered) 
			{
				DetachSpecific();
			}
			mQuestionLabel = null;
			mQuestionRTF = null;
			mErrorLabel = null;
			mInstructionLabel = null;
			mRendered = false;
			
			Answered = null;
			mQControl = null;
			mCheckEndOfList = null;
		}

		/// <summary>
		/// Every control argument and inQControl must be non-null. The order matters: text and
		/// instruction sizing come first, then the error label position, then the answer panel top
		/// and height (which depend on the error label), then Render, and only then the end-of-list
		/// checkbox.
		/// </summary>
		public void Attach(
			System.Windows.Forms.RichTextBox inRTFLabel,
							System.Windows.Forms.Label inQText,
			System.Windows.Forms.Label inError,
			System.Windows.Forms.Label inInstruction,
			System.Windows.Forms.Panel inAnswersPanel,
			System.Windows.Forms.Panel inQuesTextPanel,
			System.Windows.Forms.CheckBox inCheckNoAnswer,
			IQuestionContainer inQControl,
			System.Windows.Forms.CheckBox inCheckEndOfList)
		{
			mQControl = inQControl;
			mRendered = false;
			mQuestionLabel = inQText;
			mQuestionRTF = inRTFLabel;
			mErrorLabel = inError;
			mInstructionLabel = inInstruction;
			mCheckNoAnswer = inCheckNoAnswer;
			mCheckEndOfList = inCheckEndOfList;
			mCheckEndOfList.Font = this.AnswerFont;
			mCheckEndOfList.Text = ResMgr.GetString("QuestionFormEndOfListText");
			mQuesTextPanel = inQuesTextPanel;
			mAnswerPanel = inAnswersPanel;

			mAnswerPanel.RightToLeft = RTL ? RightToLeft.Yes : RightToLeft.No;
			mQuesTextPanel.RightToLeft = RTL ? RightToLeft.Yes : RightToLeft.No;
			// The no-answer checkbox is always laid out left-to-right, whatever the question's RTL
			// setting.
			mCheckNoAnswer.RightToLeft = RightToLeft.No;
			mCheckEndOfList.RightToLeft = RTL ? RightToLeft.Yes : RightToLeft.No;			

			// The question and instruction area
			string substitutedText = string.Empty;
			substitutedText = base.FinalDisplayText;
            
			// Question text is shown only when rendering is allowed and the substituted text is
			// non-empty. Instructions are shown only when enabled and not blank after trimming.
			bool showQuestionText = !mLogicQuestion.DoNotRenderText
										&& !string.IsNullOrEmpty(substitutedText);
			bool showInstructions = base.LogicQuestion.EffectiveShowInstructions
										&& ! string.IsNullOrEmpty(base.LogicQuestion.Instructions.Trim());

            mShowQTextPanel = showQuestionText || showInstructions;
            
			if (UseRTF)
			{
				if (showQuestionText)
				{
					UIHelper.SetTextPropsPDA(LogicQuestion, mQuestionRTF);

                    mQuestionRTF.Rtf = substitutedText;

                    mQuestionRTF.Visible = true;
			        mQuestionLabel.Visible = false;
                }
                else
                {
                    mQuestionRTF.Rtf = string.Empty;
                    mQuestionRTF.Visible = true;
                }
            }
			else
			{
				if (showQuestionText)
				{
					UIHelper.SetTextPropsPDA(LogicQuestion, mQuestionLabel);

					mQuestionLabel.Text = substitutedText;
					mQuestionLabel.Visible = true;
				}
				else
				{
					mQuestionLabel.Text = string.Empty;

                    mQuestionLabel.Visible = false;
				}
				mQuestionRTF.Visible = false;
			}
            // A first height taken from the configured panel height. The block below resizes it
            // once the labels are measured.
            mQuesTextPanel.Height = mShowQTextPanel ? this.QPanelHeightPixel : 0;

			mQuesTextPanel.Visible = mShowQTextPanel;

			UIHelper.SetInstructionTextProps(LogicQuestion, mInstructionLabel, true);

			if (showInstructions)
			{
				mInstructionLabel.Text = base.LogicQuestion.TranslatedInstructionText;
				mInstructionLabel.Visible = true;
			}
			else
			{
				mInstructionLabel.Text = string.Empty;
				mInstructionLabel.Visible = false;
			}
			// Instructions always sit under the question label, even in RTF mode. An empty
			// instruction text counts as zero height.
			mInstructionLabel.Top = mQuestionLabel.Bottom + Scaler.GetFactorX(1);
			int instructionHeight = string.IsNullOrEmpty(mInstructionLabel.Text) ? 0 : mInstructionLabel.Height;
			
			int instructionWidth = mQControl.ContainerControl.Width;
			int instructionMaxHeight = mQControl.ContainerControl.Height;

			if (mShowQTextPanel)
			{
				// Example: no fixed panel, a 30-pixel question label and 20-pixel instructions
				// give 30 + 20 + 10 = 60.
				int questionPanelHeight = ((base.FixedQPanel ? this.QPanelHeightPixel : mQuestionLabel.Height + instructionHeight)) + 10;
				if (base.EffectiveShowQuestionTextScroll)
				{
					if (base.FixedQPanel)
					{
						mQuesTextPanel.Height = questionPanelHeight;
						mQuestionRTF.Height = mQuesTextPanel.Height - instructionHeight - 10;
						mInstructionLabel.Top = mQuestionRTF.Bottom + 1;
						mQuesTextPanel.AutoScroll = false;
					}
					else
					{
						// Capped at the configured height, and scrolls only when the content is
						// taller. Example: configured 50 and content 60 give a 50-pixel panel with
						// AutoScroll on.
						mQuesTextPanel.Height = Math.Min(this.QPanelHeightPixel, questionPanelHeight);
						mQuesTextPanel.AutoScroll = this.QPanelHeightPixel < questionPanelHeight;
					}
				}
				else
				{
					mQuesTextPanel.Height = questionPanelHeight;
				}
				mQuesTextPanel.Visible = true;
			}

			// RTF handling.

			try
			{
				if (UseRTF)
				{
					// Any exception while setting the RTF scrollbars is ignored.
					if (base.UseRTF && mLogicQuestion.DoNotShowScrollInRTF)
					{
						mQuestionRTF.ScrollBars = RichTextBoxScrollBars.None;
					}
					else if (base.UseRTF)
					{
						mQuestionRTF.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Both;
					}
				}
			}
			catch
			{
			}

			// Sits three scaled pixels under the text panel, or flush against it when that panel
			// is hidden.
			mErrorLabel.Top = mQuesTextPanel.Bottom + (mShowQTextPanel ? Scaler.GetFactorY(3) : 0);
            mErrorLabel.Visible = false;

			if (mLogicQuestion.mExcluded) 
			{
				// This goes through ErrorMsg, which makes the label visible, so GetAnswerPanelTop
				// places the answer panel below the message.
				ErrorMsg = "Excluded Question!";
			}

            mAnswerPanel.Top = GetAnswerPanelTop();

			mCheckNoAnswer.Visible = false;
			// The panel fills the rest of the container but never gets smaller than
			// APanelHeightPixel.
			mAnswerPanel.Height = Math.Max(instructionMaxHeight - mAnswerPanel.Top, this.APanelHeightPixel);

            Render();

			mRendered = true;
			// checkendoflist top and visibility should be handled after rendering is done, since that code can set the endofList Text 
			if (ShowEndOfList)
			{
				mCheckEndOfList.Visible = true;
				mCheckEndOfList.Top = GetEndOfListTop();
			}
			else
			{
				mCheckEndOfList.Visible = false;
			}
		}

		private void ResizeQuestionLabel()
		{
		}

        private void ResizeInstructionLabel()
        {
        }

		/// <summary>
		/// The base question-panel height scaled to the device's vertical factor.
		/// </summary>
		private int QPanelHeightPixel
		{
			get
			{
				return Scaler.GetFactorY(base.BaseQPanelHeight);
			}
		}

		private int GetAnswerPanelTop()
		{
			if (mErrorLabel.Visible)
			{
				// While an error is showing, the answer panel starts three scaled pixels below it;
				// otherwise it takes the error label's place.
				return mErrorLabel.Bottom + Scaler.GetFactorY(3);
			}
			else
			{
				return mErrorLabel.Top;
			}
		}
		private int GetAPanelMaxWithoutSIP()
		{
			// The room left from the answer panel top down to the container's maximum height.
			int mins = mQControl.GetMaxHeight() - this.GetAnswerPanelTop();
			return mins;
		}
		public override int QuestionAnswerRequestedSize
		{
			get
			{
				// One pixel less than the answer panel height.
				return this.APanelHeightPixel - 1;
			}
		}
		public override int QuestionAnswerRequestedSizeWithSIP
		{
			get
			{
				int defaultHeight = this.APanelHeightPixel;
				if (base.IsAPanelAuto)
				{
					// For auto-height panels this uses the remaining room, floored at
					// MinPanelHeight.
					defaultHeight = Math.Max(MinPanelHeight, GetAPanelMaxWithoutSIP());
				}
				return defaultHeight - 1;
			}
		}
		private int MinPanelHeight
		{
			get
			{
				return Scaler.GetFactorY(60);
			}
		}
		private int APanelHeightPixel
		{
			get
			{
				int answerPanelHeight = 0;
				if (base.IsAPanelMaxPage)
				{
					// Example: a container maximum of 300 and an answer top of 120 give 180. With
					// an answer top of 280 the result 20 is raised to GetFactorY(60).
					answerPanelHeight = Math.Max(MinPanelHeight, mQControl.GetMaxHeight() - this.GetAnswerPanelTop());
				}
				else
				{
					answerPanelHeight = Scaler.GetFactorY(base.BaseAPanelHeight);
				}
				return answerPanelHeight;
			}
		}
        #region virtual methods

        private void mTimer_Tick(object sender, EventArgs e)
        {
            RenderPPC();
        }
        /// <summary>
        /// Disables the timer before rendering so the tick fires only once. Enter(true) then skips
        /// focusing.
        /// </summary>
        protected void RenderPPC()
        {
            mTimer.Enabled = false;
            Render();
            mRendered = true;
            Enter(true);
        }

		/// <summary>
		/// Repositions the error label and answer panel, relays out, and raises HeightChanged if
		/// the panel's bottom moved. AdjustHeight inside DoRelayout can raise it too.
		/// </summary>
		private void AdjustHeights()
		{
			ScrollableControl panAnswer = mAnswerPanel;
			int oldBootom = panAnswer.Bottom;
			mErrorLabel.Top = mQuesTextPanel.Bottom + (mShowQTextPanel ? Scaler.GetFactorY(3) : 0);
			mAnswerPanel.Top = GetAnswerPanelTop();
			DoRelayout(null);
			if (oldBootom != panAnswer.Bottom)
			{
				this.OnHeightChanged(EventArgs.Empty);
			}
		}

		public int CalcAnswerPanelHeight()
		{
			int answerPanelHeight = 0;
				// The tallest child bottom minus four scaled pixels. An empty panel gives a
				// negative value.
				foreach (Control c in mAnswerPanel.Controls)
				{
					answerPanelHeight = Math.Max(answerPanelHeight, c.Bottom);
				}
			answerPanelHeight -= Scaler.GetFactorY(4);
			return answerPanelHeight;
		}
		private int GetEndOfListTop()
		{
			// Three unscaled pixels under the answer panel.
			return mAnswerPanel.Bottom + 3;
		}
		public int GetBottom()
		{
			// Returns -1 when reading the controls throws, for example after Dettach.
			int temp = -1;
			try
			{
				if (ShowEndOfList)
				{
					temp = mCheckEndOfList.Bottom;
				}
				else
				{
					temp = mAnswerPanel.Bottom;
				}
			}
			catch
			{
			}
			return temp;
		}

		/// <summary>
		/// With answer scrolling on, the panel only shrinks, down to the smaller of inMaxBottom and
		/// APanelHeightPixel. Example: current 250, inMaxBottom 150, APanelHeightPixel 200 give
		/// 150. With scrolling off it takes inMaxBottom exactly. If the bottom moved, the subclass
		/// rearranges once more before HeightChanged is raised.
		/// </summary>
		private void AdjustHeight(int inMaxBottom)
		{

			Panel qAnswersPanel = mAnswerPanel;
			int qAnswerPanelBottom = qAnswersPanel.Bottom;
			int qAnswersHeight = qAnswersPanel.Height;
			if (base.EffectiveShowQuestionAnswerScroll)
			{
				int qAnswerPanelHeight = Math.Min(inMaxBottom, this.APanelHeightPixel);
				if (qAnswersHeight > qAnswerPanelHeight)
				{
					qAnswersPanel.Height = qAnswerPanelHeight;
				}
			}
			else
			{
				qAnswersPanel.Height = inMaxBottom;
			}
			qAnswersPanel.AutoScroll = true;
			if (ShowEndOfList)
			{
				mCheckEndOfList.Top = GetEndOfListTop();
			}

			if (qAnswerPanelBottom != qAnswersPanel.Bottom)
			{
				ReArrangeAnswerPanel(null);
				this.OnHeightChanged(EventArgs.Empty);
			}
		}
		#endregion

		#region Accessors
		public bool UsesSIP
		{
			get
			{
				return this.mUsesSIP;
			}
		}

		protected override bool EndOfListTicked
		{
			get
			{
				// Counts as ticked when reading the checkbox throws, for example once Dettach has
				// nulled it.
				bool retVal = true;
				try
				{
					retVal = mCheckEndOfList.Checked;
				}
				catch
				{
				}
				return retVal;
			}
		}
		public virtual Control FocusedControl
		{
			get
			{
				return ControlUtil.FindFocusedControl(mAnswerPanel);
			}
		}
		#endregion
		/// <summary>
		/// Passed through DoRelayout to ReArrangeAnswerPanel; the base override ignores it.
		/// </summary>
		public class RearrangeArgs
		{
			public bool ShouldScrollControl;
			public Control ControlToScroll;
		}
		/// <summary>
		/// Subclasses return the bottom of their arranged content, which AdjustHeight uses. The
		/// base returns -1.
		/// </summary>
		protected virtual int ReArrangeAnswerPanel(RearrangeArgs inArgs)
		{
			return -1;
		}
		public void DoRelayout(RearrangeArgs inArgs)
		{
			// Scrolls back to the top first, so the positions the subclass measures are not
			// shifted by the current scroll offset.
			this.mAnswerPanel.VerticalScroll.Value = 0;

			int maxbottom = ReArrangeAnswerPanel(inArgs);

			AdjustHeight(maxbottom);
		}

		protected bool Detaching
		{
			get
			{
				return mDetaching;
			}
		}

		/// <summary>
		/// Sets the flag shared by all questions, not just one instance.
		/// </summary>
		internal static void SetDetach(bool inDetach)
		{
			mDetaching = inDetach;
		}
		#endregion
	}
}
