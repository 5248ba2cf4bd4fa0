/*
 * Binds one survey question to WinForms controls supplied by a host container and stacks them top
 * to bottom: question-text panel with optional instruction, error label, answer panel, then an
 * optional end-of-list checkbox. Attach stores the controls, fills the text area through
 * HandleQuestionText, sets the tops, calls Render and marks the question rendered; Dettach drops
 * most references again. Subclasses arrange their answer controls in ReArrangeAnswerPanel, and
 * DoRelayout feeds that result to AdjustHeight, which sizes the answer panel and its parent.
 * AdjustHeights re-stacks the parts after the text or error area changes and raises HeightChanged
 * when the answer panel's bottom moves.
 */
namespace SurveyToGo.PCQuestionsGUI
{
	using System;	
	using System.Drawing;
	using System.Windows.Forms;
	using System.Runtime.InteropServices;
	
	using SurveyToGo.Logic;
	using SurveyToGo.ControlLib.Pocket;
	using SurveyToGo.Pocket;

	public class PocketQuestion : SurveyToGo.ExecuteEngines.ExecuteQuestion
	{
		#region pocket only
		/// <summary>
		/// Native beep from user32, declared for use by subclasses.
		/// </summary>
		[DllImport("user32.dll")]
		protected static extern int MessageBeep(uint n);
		
		public delegate void ShowKeyboardDelegate(bool ShowKeyboard);
		private ShowKeyboardDelegate mShowKeyboardHandler;
		/// <summary>
		/// Raised only through SetKeyBoard, which also checks GenInfo.AutoPopUpKeyboard.
		/// </summary>
		public event ShowKeyboardDelegate ShowKeyboard
		{
			add { mShowKeyboardHandler += value; }
			remove { mShowKeyboardHandler -= value; }
		}
		
		private System.EventHandler mHeightChangedHandler;
		public event System.EventHandler HeightChanged
		{
			add { mHeightChangedHandler += value; }
			remove { mHeightChangedHandler -= value; }
		}
		
		private NavigatorControl.IdxChangeEventHandler mAnsweredHandler;
		/// <summary>
		/// Unlike the other two events, these subscribers are cleared by Dettach, so they must
		/// subscribe again after the next Attach.
		/// </summary>
		public event NavigatorControl.IdxChangeEventHandler Answered
		{
			add { mAnsweredHandler += value; }
			remove { mAnsweredHandler -= value; }
		}
		
		protected virtual void OnAnswered(SurveyToGo.ExecuteEngines.IdxChangeEventArgs e)
		{
			// The event is raised only when the question is set to auto-advance after an answer;
			// otherwise the notification is dropped.
			if(mLogicQuestion.AutoAdvanceAfterAnswer && mAnsweredHandler != null)
				mAnsweredHandler(this,e);
		}

		protected void OnHeightChanged(EventArgs e)
		{
			if (mHeightChangedHandler != null)
				mHeightChangedHandler(this,e);
		}

		public override void ResetSubjectAnswer()
		{
			base.ResetSubjectAnswer();
		}

	  public Pocket.ObneVan ObneVan
	  {
	    // Plain cast: an engine of another type throws InvalidCastException, and a null engine
	    // yields null.
	    get { return (Pocket.ObneVan) Engine; }
	  }

	  public SurveyToGo.Logic.Survey Survey
	  {
	    get { return Engine.Survey; }
	  }


	  public virtual void OnOpenChildSurvey()
		{
		}
		#endregion
		
		public Font AnswerFont
		{
			get
			{
				Font f = mAnswerFont;
				// Falls back to Tahoma 9 when SetFonts has not supplied a font or supplied null.
				if (mAnswerFont == null)
					f = FontLib.PCAnswerFonts.Tahoma9Regular;
				return f;
			}
		}

		public Font TopicFont
		{
			get
			{
				Font f = mTopicFont;
				if (mTopicFont == null)
					f = FontLib.PCTopicFonts.Tahoma9Regular;
				return f;
			}
		}

		/// <summary>
		/// inDefaultFont is not stored; only the answer and topic fonts are kept.
		/// </summary>
		public void SetFonts(Font inDefaultFont, Font inAnswerFont, Font inTopicFont)
		{
			mAnswerFont = inAnswerFont;
			mTopicFont = inTopicFont;
		}

		#region GUI Elements		 
		/// <summary>
		/// Set true by Attach after Render and by RenderPPC, and cleared by Dettach; Enter and
		/// Dettach check it.
		/// </summary>
		protected bool mRendered = false;
		private Panel mAnswerPanel;
		private Panel mQuesTextPanel;
		private RichTextBox mQuestionRTF;
		protected Label mQuestionLabel;
		protected Label mErrorLabel;		
		protected Label mInstructionLabel;
		protected CheckBox mCheckNoAnswer;
		protected CheckBox mCheckEndOfList;
		protected bool mUsesSIP = false;
		private Font mAnswerFont = null;
		private Font mTopicFont = null;
		/// <summary>
		/// Computed in HandleQuestionText; when true, the error label sits 3 pixels below the text
		/// panel instead of touching it.
		/// </summary>
		private bool mShowQTextPanel = false;
		/// <summary>
		/// Supplies the maximum height used when the answer panel fills the page; null before
		/// Attach and after Dettach.
		/// </summary>
		private IQuestionContainer mQControl = null;
		private Timer mTimer;
		#endregion
		
		public PocketQuestion(Logic.Question inBaseQues) : this(inBaseQues,null)
		{
			
		}

		public PocketQuestion(Logic.Question inBaseQues, ExecuteEngines.ExecuteEngine inEngine)
			: base(inBaseQues,inEngine)
		{
			// Each tick runs RenderPPC, which disables the timer first, so one enabling yields one
			// render.
			this.mTimer = new Timer();
			this.mTimer.Interval = 100;
			this.mTimer.Tick += new EventHandler(this.mTimer_Tick);
		}

		public virtual void Render()
		{
			// The base only syncs the no-answer checkbox with the stored answer; Attach calls this
			// before mRendered becomes true.
			if(mCheckNoAnswer != null)
				mCheckNoAnswer.Checked = CurrSubjectAnswer.IsNullAnswer;
		}

		public bool Rendered
		{
			get{return mRendered;}
		}

		public virtual void UpdateRender()
		{}
		
		public virtual bool RenderCurrentPage()
		{
			return false;
		}
		
		public virtual void Enter()
		{
			// Does nothing until rendered; it then focuses the text panel if it still exists and
			// requests the keyboard according to mUsesSIP.
			if (mRendered)
			{
				if (mQuesTextPanel != null && ! mQuesTextPanel.IsDisposed)
					mQuesTextPanel.Focus();
				SetKeyBoard(mUsesSIP);
			}
		}

		#region question parts related layouting
		/// <summary>
		/// Override this method in child classes to arrange controls in
		/// AnswerPanel. Do NOT call AdjustHeight() and do NOT use the
		/// Bottom property of the AnswerPanel as this will be done after 
		/// ReArrangeAnswerPanel has returned.
		/// </summary>
		/// <param name="inArgs">
		/// Custom argument specific to question type. For example grid question
		/// needs to know where the question text etc ends in the q panel because
		/// in 'hilite' case the q text will be placed to the top of the answer
		/// panel area.
		/// </param>
		/// <returns>The height passed on to AdjustHeight()</returns>
		protected virtual int ReArrangeAnswerPanel(RearrangeArgs inArgs)
		{
			// DoRelayout passes this value unchanged to AdjustHeight.
			return -1;
		}

		/// <summary>
		/// Has no members, so any type-specific data must come from a derived class.
		/// </summary>
		public class RearrangeArgs
		{
			public RearrangeArgs()
			{}
		}

		public void DoRelayout(RearrangeArgs inArgs)
		{
			// Arranging must finish before sizing, since AdjustHeight reads the bottom the
			// arrangement returns.
			int h = ReArrangeAnswerPanel(inArgs);
			AdjustHeight(h);
		}

		protected int MaxWidth
		{
			get
			{
				int margin_right = 20;
				// Leaves 5 pixels on the left and 20 on the right; a 240-pixel panel gives 215.
				return mAnswerPanel.Width - 5 - margin_right;
			}
		}

		protected Panel AnswerPanel
		{
			get { return mAnswerPanel; }
		}
		#endregion



	    protected override string ErrorMsg
		{
			get {return mErrorText;}
			set
			{
				if (mErrorText != value)
				{
					mErrorText = value;
					// Holds the label's visibility before the change; it is compared with the new
					// visibility below.
					bool visibility_changed = mErrorLabel != null &&
						mErrorLabel.Visible;

					if (mErrorLabel != null)
					{					
						if (mErrorText != string.Empty)
						{
							mErrorLabel.Visible = true;
							mErrorLabel.AutoSize = true;
							mErrorLabel.Text = mErrorText;
						}
						else
							mErrorLabel.Visible = false;
					}
					// Re-stacking and focusing happen only when visibility flips: showing a first
					// message moves the answer panel down, while swapping one message for another
					// leaves the layout alone.
					if (mErrorLabel != null &&
						visibility_changed != mErrorLabel.Visible)
					{
						AdjustHeights();
						mErrorLabel.Focus();
					}	
				}
			}
		}
		#region unhook controls and forget them again

		/// <summary>
		/// Override this method in child classes to unhook the sub controls
		/// which had been hooked up to the events of this class.
		/// </summary>
		protected virtual void DetachSpecific()
		{}

		/// <summary>
		/// DetachSpecific runs only if Render has completed, so subclasses unhook only what they
		/// hooked; the panels and the no-answer checkbox stay referenced.
		/// </summary>
		public void Dettach()
		{
			if (mRendered)
				DetachSpecific();

			mQuestionLabel = null;
			mQuestionRTF = null;
			mErrorLabel = null;		
			mInstructionLabel = null;
			mRendered = false;
			mAnsweredHandler = null;
			mQControl = null;
			mCheckEndOfList = null;
		}
		#endregion

		/// <summary>
		/// Expects every control except the RTF box to be non-null. Order matters here: the text
		/// panel is sized before the error label is placed under it, and the error label's
		/// visibility is settled before the answer panel top is taken from it.
		/// </summary>
		public void Attach(RichTextBox inRTFLabel, Label inQText, Label inError, Label inInstruction, 
			Panel inAnswersPanel,Panel inQuesTextPanel, 
			CheckBox inCheckNoAnswer, CheckBox inCheckEndOfList, 
			IQuestionContainer inQControl)
		{
			mQControl = inQControl;
			mRendered = false;
			mQuestionLabel = inQText;
			mQuestionRTF = inRTFLabel;
			mErrorLabel = inError;
			mInstructionLabel = inInstruction;
			mCheckNoAnswer = inCheckNoAnswer;
			mCheckEndOfList = inCheckEndOfList;
			mQuesTextPanel = inQuesTextPanel;
			// Uses AnswerFont, so SetFonts must come before Attach to take effect here.
			mCheckEndOfList.Font = AnswerFont;
			mCheckEndOfList.Text = UILogic.GetSurveyText(ObneVan,
				Logic.eUIPartsSubType.QuestionFormEndOfListText);

			mAnswerPanel = inAnswersPanel;
			mAnswerPanel.RightToLeft = 
				RTL ? RightToLeft.Yes : RightToLeft.No;
			mQuesTextPanel.RightToLeft = 
				RTL ? RightToLeft.Yes : RightToLeft.No;
			mCheckEndOfList.RightToLeft = 
				RTL ? RightToLeft.Yes : RightToLeft.No;
			if (mQuestionRTF != null)
			{
				// The rich text box is kept left-to-right even in RTL surveys, and the no-answer
				// checkbox always is.
				if (RTL)
					mQuestionRTF.RightToLeft = RightToLeft.No;
			}
			mCheckNoAnswer.RightToLeft = RightToLeft.No;


			HandleQuestionText();

			// Any exception while hiding the scrollbars is discarded and attaching continues.
			try
			{
				if (UseRTF)
					if (mLogicQuestion.DoNotShowScrollInRTF)
						mQuestionRTF.ScrollBars = RichTextBoxScrollBars.None;
			}
			catch
			{}
			#region set tops
			mErrorLabel.Top = mQuesTextPanel.Bottom + (mShowQTextPanel ? 3 : 0);

			mErrorLabel.Visible = false;

			// Goes through the ErrorMsg setter, which shows the label, so the answer panel below
			// is pushed down.
			if (mLogicQuestion.mExcluded)
				ErrorMsg = "Excluded Question!";

			mAnswerPanel.Top = GetAnswerPanelTop();
			mCheckNoAnswer.Visible = false;
			// The height is never less than the configured answer-panel height.
			mAnswerPanel.Height = Math.Max(mCheckNoAnswer.Bottom - mAnswerPanel.Top,
				APanelHeightPixel);
			#endregion
			// Render runs while mRendered is still false; the flag is set only after it returns.
			Render();
			mRendered = true;

			mQuesTextPanel.TabIndex = 0;
			mAnswerPanel.TabIndex = 1;

			if (ShowEndOfList)
			{
				mCheckEndOfList.Visible = true;
				mCheckEndOfList.Top = GetEndOfListTop();			
			}
			else				
				mCheckEndOfList.Visible = false;
		}

		/// <summary>
		/// Fills either the rich text box or the plain label with the display text, sets up the
		/// instruction label, then sizes the text panel. The panel is shown when there is question
		/// text to render or an instruction to display.
		/// </summary>
		public void HandleQuestionText()
		{
			string q_text = string.Empty;

			q_text = FinalDisplayText;

			bool show_qtext_panel = ! mLogicQuestion.DoNotRenderText &&
				!string.IsNullOrEmpty(q_text);
			bool show_instruction =
			  LogicQuestion.EffectiveShowInstructions &&
					!string.IsNullOrEmpty(LogicQuestion.Instructions.Trim());
			
			mShowQTextPanel = (show_qtext_panel ? true : show_instruction);

			#region set up question text and instruction label
			if (UseRTF)
			{
				UIHelper.SetTextPropsPC(ObneVan.PCProps,
				  LogicQuestion,
					this.mQuestionRTF);
				
				if (show_qtext_panel)
				{
					mQuestionRTF.Rtf = q_text;
					mQuestionRTF.Visible = true;
					mQuestionLabel.Visible = false;
					mQuestionRTF.ZoomFactor = 1.0f;
					mQuestionRTF.ZoomFactor = FontLib.PCQuestionFonts.RTFFactor;
				}
				else
				{
					mQuestionRTF.Rtf = string.Empty;
					mQuestionRTF.Visible = false;
				}
			}
			else
			{
				UIHelper.SetTextPropsPC(ObneVan.PCProps,
          LogicQuestion,
					this.mQuestionLabel);				

				if (show_qtext_panel)
				{
					mQuestionLabel.Text = q_text;
					mQuestionLabel.Visible = true;
				}
				else
				{
					mQuestionLabel.Text = string.Empty;
					mQuestionLabel.Visible = false;
				}
			}
			#endregion
			#region set size of the Q Panel
			// Provisional height; the sizing section at the end replaces it whenever the panel is
			// shown.
			this.mQuesTextPanel.Height = mShowQTextPanel ? 
				QPanelHeightPixel : 0;
			this.mQuesTextPanel.Visible = mShowQTextPanel;
			#endregion
			#region setup intruction

			
			UIHelper.SetInstructionTextProps(LogicQuestion, mInstructionLabel, false);
			
			if (show_instruction)
			{
				mInstructionLabel.Text = LogicQuestion.TranslatedInstructionText;
				mInstructionLabel.Visible = true;
			}
			else
			{
				mInstructionLabel.Text = string.Empty;
				mInstructionLabel.Visible = false;
			}
			
			// Even in RTF mode the hidden plain label's bottom is used; the fixed-panel RTF branch
			// below moves the instruction under the RTF box instead.
			mInstructionLabel.Top = show_qtext_panel ?
				this.mQuestionLabel.Bottom + Scaler.GetFactorX(10) : 0;
			#endregion

			#region adjust the heights of the panel and the elements in it

			// A label contributes height only when it has text.
			int h_inst = String.IsNullOrEmpty(mInstructionLabel.Text) ? 0 : mInstructionLabel.Height;
      int h_ques = String.IsNullOrEmpty(mQuestionLabel.Text) ? 0 : mQuestionLabel.Height;
			if (mShowQTextPanel)
			{
				int scrollbar_width = 13;
				#region explicit
				// Fixed mode: the panel gets its configured height plus a scaled 10. The RTF box
				// takes what remains after the instruction and a 10-pixel gap, never under 28,
				// leaving 13 pixels for a scrollbar and 5 for margin. For example, a 110-pixel
				// panel with a 30-pixel instruction gives the box 110 - 40 = 70.
				if (FixedQPanel)
				{
					//adjust the panel heights
					int panel_max_height = QPanelHeightPixel;
					mQuesTextPanel.Height = panel_max_height + Scaler.GetFactorX(10);
					if (UseRTF)
					{                  
						mQuesTextPanel.AutoScroll = h_inst > 0;
						int h_qtext_max = h_inst > 0 ?  
							h_inst + 10 : 0;
						int h_qtext = Math.Max(mQuesTextPanel.Height - h_qtext_max,28);

						mQuestionRTF.Bounds = new Rectangle(5,0, 
              mQuesTextPanel.Width-(scrollbar_width+ 5), 
              h_qtext);
						mInstructionLabel.Top = this.mQuestionRTF.Bottom + 10;
					}
				}
				#endregion
				#region compute
				else
				{
					//adjust the heights of the controls in the panel
					int panel_desired_height = h_ques +  
            h_inst + 
            10 + 
            (h_inst > 0 ? 10 : 0);
					if (EffectiveShowQuestionTextScroll)
					{
						mQuesTextPanel.Height = Math.Min(
							QPanelHeightPixel,
							panel_desired_height);
						mQuesTextPanel.AutoScroll = 
							QPanelHeightPixel < panel_desired_height;
					}
					else
						mQuesTextPanel.Height = panel_desired_height;
				}
				#endregion
			}
			#endregion
		}

		#region heights
		int QPanelHeightPixel
		{
			// Base height times the panel font factor, truncated toward zero.
			get{return (int) ( BaseQPanelHeight * 
				FontLib.PCGeneralFonts.PanelFactor);}
		}
		#endregion

		#region tops
		int GetAnswerPanelTop()
		{
			// A hidden error label takes no space, so the answer panel takes its top; a visible
			// one leaves a 3-pixel gap.
			if (!mErrorLabel.Visible)
				return mErrorLabel.Top;
			else
				return mErrorLabel.Bottom + 3;		
		}
		#endregion

		#region heights related to tops
		public override int QuestionAnswerRequestedSize
		{
			// One pixel less than the answer-panel height.
			get{return APanelHeightPixel - 1;}
		}

		int MinPanelHeight
		{
			get { return FontLib.PCGeneralFonts.
						ScaleByPanel(60); }
		}

		int APanelHeightPixel
		{
			get
			{
				int panel_height = 0;
				// Fill-page mode uses the container's maximum height below the answer panel, never
				// less than a scaled 60. For example, a maximum of 400 with the panel top at 120
				// gives 280.
				if (IsAPanelMaxPage)
				{
					panel_height = Math.Max(
						MinPanelHeight,
						mQControl.GetMaxHeight() - GetAnswerPanelTop());
				}
				else
					panel_height = FontLib.PCGeneralFonts.
						ScaleByPanel(BaseAPanelHeight);
				return panel_height;
			}
		}
		#endregion

		#region events
		private void mTimer_Tick(object sender,EventArgs e)
		{
			RenderPPC();					
		}
		#endregion
		#region render
		/// <summary>
		/// Disables the timer, renders, re-stacks and sets mRendered before Enter, because Enter
		/// does nothing until that flag is true.
		/// </summary>
		protected void RenderPPC()
		{	
			mTimer.Enabled = false;
			Render();
			AdjustHeights();
			mRendered = true;
			Enter();
		}
	
		#region height & tops

		public void AdjustHeights()
		{
			// Records the old bottom so HeightChanged fires only when the stack actually moved;
			// the answer panel's height is not changed here.
			int h_old = mAnswerPanel.Bottom;
			mErrorLabel.Top = mQuesTextPanel.Bottom + (mShowQTextPanel ? 3 : 0);
			mAnswerPanel.Top = GetAnswerPanelTop();
			if (ShowEndOfList)
				mCheckEndOfList.Top = GetEndOfListTop();			
			if (h_old != mAnswerPanel.Bottom)
				OnHeightChanged(EventArgs.Empty);

		}

		/// <summary>
		/// Returns the lowest child bottom plus 8 pixels of padding; an empty panel gives 8.
		/// </summary>
		protected int CalcAnswerPanelHeight()
		{
			int max_bottom = 0;
			foreach(Control c in mAnswerPanel.Controls)
				max_bottom = Math.Max(max_bottom,c.Bottom);

			max_bottom += 8;
			return max_bottom;
		}
		protected void AdjustHeight(int inMaxBottom)
		{
			// With scrolling, the height is capped at the smaller of content and configured
			// height, and it only shrinks, never grows. For example, with 500 of content, a 300
			// cap and a current height of 320, the panel becomes 300 and scrolls.
			if (EffectiveShowQuestionAnswerScroll)
			{
				int h_curr = mAnswerPanel.Height;
				int h_max = Math.Min(inMaxBottom,APanelHeightPixel);

				if (h_curr >= h_max)
				{
					mAnswerPanel.Height = h_max;
					mAnswerPanel.Parent.Height = mAnswerPanel.Bottom;
					// Re-applied after resizing the parent, in case resizing the parent changed
					// the panel.
					mAnswerPanel.Height = h_max;
				}
				mAnswerPanel.AutoScroll = true;
			}
			else
			{
				mAnswerPanel.Height = inMaxBottom;
				mAnswerPanel.Parent.Height = mAnswerPanel.Bottom;
			}
			if (ShowEndOfList)
			{
				mCheckEndOfList.Top = GetEndOfListTop();
				// The checkbox sits 3 pixels below the answer panel, and the parent is stretched
				// to include it.
				mAnswerPanel.Parent.Height = mCheckEndOfList.Bottom;
			}
		}

		private int GetEndOfListTop()
		{
			return mAnswerPanel.Bottom + 3;
		}

		public int GetBottom()
		{
			// Gives -1 when the controls cannot be read, for example before Attach.
			int ret = -1;
			try
			{
				if (ShowEndOfList)
					ret = mCheckEndOfList.Bottom;
				else
					ret = mAnswerPanel.Bottom;
			}
			catch{}
			return ret;
		}
		#endregion
		#endregion

		#region focused control
		public virtual Control FocusedControl
		{
			get
			{
				// Null until Attach has supplied the answer panel.
				if (mAnswerPanel == null)
					return null;
				else
					return ControlUtil.FindFocusedControl(mAnswerPanel);
			}		
		}
		#endregion

		protected void OnSmallEditClick(string inComment, bool inRTL)
		{
			ObneVan.OnQuestionSmallEditClick(this, inComment, inRTL);
		}

		#region end of list handling
		protected override bool EndOfListTicked
		{
			get
			{
				// Counts as ticked when the checkbox cannot be read, for example after Dettach.
				bool ret = true;
				try
				{
					ret = mCheckEndOfList.Checked;
				}
				catch{}
				return ret;
			}
		}
		#endregion

		#region Comments for this question type
		public virtual void SetAnswerComment(string inComment)
		{}
		#endregion

		public void SetKeyBoard(bool inShowKeyboard)
		{
			// Requires both a subscriber and the global auto-popup setting.
			if (mShowKeyboardHandler != null && GenInfo.AutoPopUpKeyboard)
			{
				mShowKeyboardHandler(inShowKeyboard);
			}
		}

		/// <summary>
		/// Members carry explicit, contiguous values from 0 to 34.
		/// </summary>
		public enum eQuestionStrings
		{
			QuestionsAddComment =0,
			QuestionsAutoCompleteLong=1,
			QuestionsErrMsgSelectAnswer =2,
			QuestionsErrMsgCountTopics=3,
			QuestionsErrMsgRateTopics=4,
			QuestionsErrMsgNotAnswered=5,
			QuestionsErrMsgSelectBetween=6,
			QuestionsErrMsgAnswerTopics=7,
			QuestionsErrMsgTimeTopics=8,
			QuestionsErrMsgValueBetween=9,
			QuestionsErrMsgGlobalMax=10,
			QuestionsErrMsgNotGlobalMax=11,
			QuestionCounterResetText=12,
			QuestionCounterResetCaption=13,
			QuestionDateTimeNow=14,
			QuestionDateTimeToday=15,
			QuestionFreeTextClear=16,
			QuestionFreeTextLettersLeft=17,
			QuestionFreeTextToLong=18,
			QuestionNumericStore=19,
			QuestionNumericSwitch=20,
			QuestionNumericReset=21,
			QuestionNumericClear=22,
			QuestionNumericResetText=23,
			QuestionNumericResetCaption=24,
			QuestionScaleCurrRate=25,
			QuestionStopperStart=26,
			QuestionStopperStop=27,
			QuestionStopperResetText=28,
			QuestionStopperResetCaption=29,
			QuestionYesNoYes=30,
			QuestionYesNoNo=31,
			QuestionCounterResetButtonText= 32,
			QuestionStopperLap = 33,
			QuestionMultiNumericGlobalMax = 34
		}

	}
}
