/*
 * Hosts the on-screen view of a single survey question. The constructor builds a fixed set of
 * child controls: a scrollable text panel holding the question label, the instruction label and an
 * optional rich-text box, plus an error label, a panel for question-specific controls and two
 * checkboxes. Render then hands these controls to the PocketQuestion through Attach, which fills
 * them. The question's Answered and HeightChanged events are re-raised to this control's
 * subscribers. WidthChange resizes the children and recomputes the text panel's scroll limit.
 * SetInputPanel has to be called before Render, because Render passes the stored input panel to
 * Attach.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SurveyToGo.ControlLib.Pocket;
using SurveyToGo.ControlLib.Pocket.FontLib;

namespace SurveyToGo.Pocket.Controls
{
	public class QuestionControl : System.Windows.Forms.Control, SurveyToGo.QuestionsGUI.IQuestionContainer
	{
		public event EventHandler HeightChanged;
		public event NavigatorControl.IdxChangeEventHandler QuestionAnswered;

		/// <summary>
		/// Stays null until SetInputPanel is called; Render passes whatever is stored at that
		/// moment to the question.
		/// </summary>
		private InputPanelDI mInputPanel;
		private SurveyToGo.QuestionsGUI.PocketQuestion mQuestion;
		private System.Windows.Forms.CheckBox checkNoAnswer;
		private WrappingCheckBox checkEndOfList;
		private System.Windows.Forms.Label lblQText;
		private System.Windows.Forms.Label lblError;
		private System.Windows.Forms.Label lblInstruction;
		private System.Windows.Forms.RichTextBox lblRTF;
		/// <summary>
		/// The text panel holds the question and instruction labels; the spec panel receives the
		/// question's own controls, which Clear disposes on each Render.
		/// </summary>
		private MyScrollablePanel scrollPanelQuesText, panelQuestionSpec;
		/// <summary>
		/// Null when built through the shorter constructors; Init then skips the banner check, and
		/// GetMaxHeight dereferences it.
		/// </summary>
		private SurveyToGo.QuestionsGUI.QuestionForm mForm;
	
		public SurveyToGo.QuestionsGUI.PocketQuestion PocketQuestion
		{
			get {
				return mQuestion;
			}
		}

		public QuestionControl() : this(null, null)
		{
		}

		public QuestionControl(SurveyToGo.QuestionsGUI.PocketQuestion inPocketQuestion) : this(inPocketQuestion, null)
		{
		}

		/// <summary>
		/// Init runs here, so every child control exists before any other member is called.
		/// </summary>
		public QuestionControl(SurveyToGo.QuestionsGUI.PocketQuestion inPocketQuestion, SurveyToGo.QuestionsGUI.QuestionForm inForm) : base()
		{
			mQuestion = inPocketQuestion;
			mForm = inForm;
			Init();
		}

		public void SetInputPanel (InputPanelDI inPanel)
		{
			mInputPanel = inPanel;
		}

		/// <summary>
		/// The No Answer box sits at 190 when the form shows its top banner and at 222 otherwise;
		/// without a form it keeps the 222 set in InitGui.
		/// </summary>
		protected void Init() 
		{
			InitGui();
			if(mForm != null)
			{
				if(mForm.TopBannerVisible == true)
				{
					checkNoAnswer.Top = 190;
				}
				else
				{
					checkNoAnswer.Top = 222;
				}
			}
		}

		#region Initialization Gui
		/// <summary>
		/// Left empty without calling the base method, so this control raises no Resize event of
		/// its own; size changes reach the children only through WidthChange.
		/// </summary>
		protected override void  OnResize(EventArgs e)
		{
		}

		/// <summary>
		/// Lays out the children in fixed pixels for a 240 by 240 area, while the scroll bar widths
		/// go through Scaler.
		/// </summary>
		protected void InitGui()
		{
			panelQuestionSpec = Collector.Create (new MyScrollablePanel ());
			panelQuestionSpec.ScrollWidth = Scaler.GetFactorX (13);
			checkNoAnswer = Collector.Create (new System.Windows.Forms.CheckBox ());
			checkEndOfList = Collector.Create (new WrappingCheckBox ());
			lblError = Collector.Create (new System.Windows.Forms.Label ());
			lblQText = Collector.Create (new System.Windows.Forms.Label ());
			lblInstruction = Collector.Create (new System.Windows.Forms.Label ());
			scrollPanelQuesText = Collector.Create (new MyScrollablePanel ());
			scrollPanelQuesText.ScrollWidth = Scaler.GetFactorX (13);
			panelQuestionSpec.IndexEx = -1;
			panelQuestionSpec.Bounds = new Rectangle (0, 76, 226, 144);
			panelQuestionSpec.RightAligned = false;
			
			checkNoAnswer.Bounds = new Rectangle (152, 222, 80, 16);
			checkNoAnswer.Text = "No Answer";
			checkNoAnswer.Visible = false;
			checkNoAnswer.CheckStateChanged += new EventHandler (checkNoAnswer_CheckStateChanged);

				checkEndOfList.Visible = false;
				checkEndOfList.TabStop = false;
				checkEndOfList.AutoSize = true;
				checkEndOfList.CheckStateChanged += new EventHandler(checkEndOfList_CheckedChanged);
				checkEndOfList.ForeColor = Color.Blue;
				checkEndOfList.Location = new System.Drawing.Point(Scaler.GetFactorX(5), this.Height - 20);
				checkEndOfList.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
				checkEndOfList.UseMnemonic = false;	
				// The chained assignment also sets lblError.MaximumSize; a fixed width with height
				// 0 lets AutoSize grow only the height, so text wraps.
				checkEndOfList.MinimumSize = lblError.MaximumSize = new Size(220, 0);
				checkEndOfList.AutoSize = true;
				
				scrollPanelQuesText.Controls.Add (lblQText);
				// The rich-text box is created only for RTF questions and shares lblQText's
				// position at (5, 8).
				if (mQuestion != null && mQuestion.UseRTF) 
				{
					this.InitRTFControl();
				} 

				scrollPanelQuesText.IndexEx = -1;
				scrollPanelQuesText.RightAligned = false;
				scrollPanelQuesText.Size = new System.Drawing.Size(226, 60);
				
				lblInstruction.Location = new System.Drawing.Point (5, 60);
				lblInstruction.MinimumSize = lblInstruction.MaximumSize = new Size(220, 0);
				lblInstruction.AutoSize = true;
				lblInstruction.Size = new System.Drawing.Size (220, 16);
				lblInstruction.Text = "lblInstruction";
				lblInstruction.UseMnemonic = false;
				scrollPanelQuesText.Controls.Add(lblInstruction);
				
				lblError.ForeColor = System.Drawing.Color.Red;
				lblError.Location = new System.Drawing.Point (5, 60);
				lblError.MinimumSize = lblError.MaximumSize = new Size(220, 0);
				lblError.AutoSize = true;
				lblError.Size = new System.Drawing.Size (220, 16);
				lblError.Text = "lblError";
				lblError.UseMnemonic = false;

				lblQText.Location = new Point (5, 8);
				lblQText.MinimumSize = lblQText.MaximumSize = new Size(220, 0);
				lblQText.AutoSize = true;
				lblQText.Size = new System.Drawing.Size (220, 16);
				lblQText.Text = "lblQText";
				lblQText.UseMnemonic = false;

				// lblInstruction and lblQText live inside scrollPanelQuesText, while lblError is
				// added directly to this control.
				Controls.Add (panelQuestionSpec);
				Controls.Add (checkNoAnswer);
				Controls.Add (checkEndOfList);
				Controls.Add (lblError);
				Controls.Add (scrollPanelQuesText);

			Size = new Size(240, 240);
		}

		/// <summary>
		/// Unchecking sets Checked back to true, so the box stays checked once checked; that
		/// assignment raises the event again and ends in the else branch.
		/// </summary>
		void checkEndOfList_CheckedChanged(object sender, EventArgs e)
		{
			if (checkEndOfList.Checked == false)
			{
				checkEndOfList.Checked = true;
			}
			else
			{
				return;
			}
		}

		protected void InitRTFControl()
		{
			lblRTF = SurveyToGo.ControlLib.Pocket.Collector.Create(new RichTextBox());
			lblRTF.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right);
			lblRTF.Font = FontLib.PDAQuestionFonts.Tahoma975Bold;
			lblRTF.Bounds = new System.Drawing.Rectangle (5, 8, 220, 16);
			lblRTF.Multiline = true;
			lblRTF.BorderStyle = System.Windows.Forms.BorderStyle.None;
			lblRTF.ReadOnly = true;
			lblRTF.BackColor = System.Drawing.SystemColors.Window;
			lblRTF.Name = "lblRTF";
			lblRTF.TabIndex = 3;
			lblRTF.Text = "lblRTF";
			scrollPanelQuesText.Controls.Add(lblRTF);
		}

		#endregion

		/// <summary>
		/// Detaches any earlier binding and disposes the spec panel's old controls before Attach
		/// fills them again. mQuestion must be non-null here, because RTL is read without a check.
		/// </summary>
		public void Render()
		{
			if (mQuestion != null)
			{
				mQuestion.Dettach ();
			}
			this.Clear();

			lblError.Font = FontLib.PDAQuestionFonts.Tahoma925UnderLine;
			
			Label lblQu = this.lblQText;
			Label lblE = this.lblError;
			Label lblI = this.lblInstruction;
			// For right-to-left questions the question label moves to the left edge and the whole
			// control switches its RightToLeft mode.
			if (mQuestion.RTL)
			{
				lblQu.Left = 0;
			}
			if (mQuestion.RTL)
			{
				this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			}
			else
			{
				this.RightToLeft = System.Windows.Forms.RightToLeft.No;
			}
			// The error label starts hidden; showing it is left to the question after Attach.
			lblE.Visible = false;
			mQuestion.Attach (this.lblRTF, lblQu, lblE, lblI, this.panelQuestionSpec, scrollPanelQuesText, checkNoAnswer, this, this.mInputPanel, this.checkEndOfList);
			mQuestion.Answered += new NavigatorControl.IdxChangeEventHandler(mQuestion_Answered);
			
			mQuestion.HeightChanged += new EventHandler(mQuestion_HeightChanged);
		}

		/// <summary>
		/// Unbinds the question from the controls but keeps the event handlers, which Dispose
		/// removes.
		/// </summary>
		public void Detach()
		{
			if (mQuestion != null)
			{
				mQuestion.Dettach ();
			}
		}


		/// <summary>
		/// Walks backwards because disposing a child removes it from its parent's collection and
		/// shifts later indices; the count check covers a dispose that removes more than one entry.
		/// </summary>
		private void Clear()
		{
			Control c = null;
			int z = panelQuestionSpec.Controls.Count;
			for (int i = z - 1; i >= 0 ; i--)
			{
				if (panelQuestionSpec.Controls.Count > i)
				{
					if( panelQuestionSpec.Controls[i] != null)
					{
						c = panelQuestionSpec.Controls[i] as Control;
						c.Dispose();
					}
				}
			}
			
			panelQuestionSpec.Controls.Clear();
		}

		#region Event Handlers
		/// <summary>
		/// Removing a newly created delegate works because delegates compare equal by target and
		/// method.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				mQuestion.Answered -= new NavigatorControl.IdxChangeEventHandler(mQuestion_Answered);
				mQuestion.HeightChanged -= new EventHandler(mQuestion_HeightChanged);
			}
			base.Dispose (disposing);
		}
		
		#region CheckboxEventHandler
		/// <summary>
		/// The checkbox state is forwarded directly as the question's null-answer flag.
		/// </summary>
		private void checkNoAnswer_CheckStateChanged(object sender, EventArgs e)
		{
			mQuestion.SetAnswerNull (checkNoAnswer.Checked);
		}
		#endregion

		private void mQuestion_Answered(object sender, SurveyToGo.ExecuteEngines.IdxChangeEventArgs e)
		{
			if (QuestionAnswered != null)
			{
				QuestionAnswered(sender, e);
			}
		}

		/// <summary>
		/// Height follows the question's GetBottom; a failure there is swallowed so HeightChanged
		/// still fires, and the outer catch also swallows exceptions thrown by subscribers.
		/// </summary>
		private void OnHeightChanged(EventArgs e) 
		{
			try
			{
				try
				{
					this.Height = mQuestion.GetBottom();
				}
				catch (Exception x)
				{
					x.ToString();
				}
				
				if (HeightChanged != null) 
				{
					HeightChanged (this, e);
				}
			}
			catch (Exception x)
			{
				x.ToString();
			}
		}

		/// <summary>
		/// Scrolls the spec panel to the question's focused control and returns it, or returns null
		/// when the question has none.
		/// </summary>
		public Control ScrolllControlToView()
		{
			Control c = mQuestion.FocusedControl;
			if (c != null)
			{
				panelQuestionSpec.ScrollControlToView (c);
			}
			return c;
		}

		private void mQuestion_HeightChanged(object sender, EventArgs e) 
		{
			OnHeightChanged(e);
		}
		#endregion

		/// <summary>
		/// If GetFactorX(5) returns 5 and both scroll widths are 13, a width of 240 with the
		/// question-text scroll shown gives w1 = 240 for the text panel, w3 = 240 - 5 - 13 = 222
		/// for the labels, and w4 = 222 for the rich-text box.
		/// </summary>
		public void WidthChange(int inNewWidth, bool inReArrangeControls)
		{
			
			
			bool panelChanged = false;
			bool labelsChanged = false;

			int w1 = inNewWidth + 0;			
			int w2 = inNewWidth - (panelQuestionSpec.ScrollVisible ? (panelQuestionSpec.ScrollWidth + 1) : 0);
			int w3 = inNewWidth - Scaler.GetFactorX(5);
			int w4 = inNewWidth - Scaler.GetFactorX(5) - panelQuestionSpec.ScrollWidth; 
			if (mQuestion.EffectiveShowQuestionTextScroll)
			{
				w3 -= scrollPanelQuesText.ScrollWidth;
			}

			if (w1 != scrollPanelQuesText.Width)
			{
				scrollPanelQuesText.Width = w1;
			}
			if (w2 != panelQuestionSpec.Width)
			{
				this.panelQuestionSpec.Width = inNewWidth;
				panelChanged = true;
			}

			Size s = new Size(w3, 0);
			// For RTF questions the text lives in lblRTF, so lblQText is left at its old width.
			if (!mQuestion.UseRTF && w3 != this.lblQText.Width)
			{
				lblQText.MinimumSize = lblQText.MaximumSize = s;
				labelsChanged = true;
			}
			if (checkEndOfList.Width != w3)
			{
				checkEndOfList.MinimumSize = checkEndOfList.MaximumSize = s;
			}
			if (w3 != lblInstruction.Width)
			{
				lblInstruction.MinimumSize = lblInstruction.MaximumSize = s;
				labelsChanged = true;
			}

				
			// A new label width can change the wrapped label heights, so the instruction label
			// moves one scaled unit below the question text, and the text panel's scroll limit is
			// set to the bottom of the last visible label.
			if (labelsChanged == true)
			{
				if (labelsChanged == true)
				{
					if (this.lblInstruction.Visible == true)
					{

						if (!mQuestion.UseRTF)
						{
							lblInstruction.Top = lblQText.Bottom + Scaler.GetFactorX(1);
						}
						scrollPanelQuesText.SetLimit (lblInstruction.Bottom + Scaler.GetFactorX(1) - 1);
					}
					else
					{
						if (!mQuestion.UseRTF)
							{
								this.scrollPanelQuesText.SetLimit (lblQText.Bottom + Scaler.GetFactorX(1) - 1);
							}
					}
				}

			}

			// The rich-text box is sized from the spec panel's scroll width instead of the text
			// panel's.
			if (mQuestion.UseRTF && w4 != lblRTF.Width)
			{
				lblRTF.Width = w4;
			}
			// The question relays out its controls only when the caller asks for it and the spec
			// panel actually changed width.
			if (inReArrangeControls) {
				if (panelChanged == true) {
					mQuestion.DoRelayout (null);
				}
			}
		}
		#region IQuestionContainer Members
		/// <summary>
		/// The available height comes from the page height of the owning form.
		/// </summary>
		public int GetMaxHeight()
		{
			return mForm.GetPageHeight();
		}

		#endregion
	

		public Control ContainerControl
		{
			get
			{
				return this as Control;
			}
		}
	}
}
