/*
 * Hosts one PocketQuestion inside a white control by building its labels, checkboxes and panels,
 * then handing them to the question, which fills and lays them out. Init calls InitGui to create
 * the children and then sets fonts and checkbox positions. Render drops any earlier binding,
 * empties the spec panel, calls Attach and subscribes to the question's events. The Answered and
 * ShowKeyboard events are passed straight on. HeightChanged first sets this control's Height to
 * the question's bottom and then passes the event on. Through IQuestionContainer, the question
 * reads the page height from the hosting form and gets this control as its container.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using SurveyToGo.ControlLib.Pocket;
using static SurveyToGo.ControlLib.Pocket.FontLib;
using SurveyToGo.Logic;
using SurveyToGo.ExecuteEngines;
using SurveyToGo.PCQuestionsGUI;

namespace SurveyToGo.Pocket.Controls
{
	#region QuestionControl
	public class QuestionControl : 
        Control,
        IQuestionContainer
	{
        #region Events
        /// <summary>
        /// Raised after Height has been set from the question's bottom, so listeners see the new
        /// size.
        /// </summary>
        public event EventHandler HeightChanged;
        /// <summary>
        /// Raised with the same sender and arguments as the question's Answered event.
        /// </summary>
        public event NavigatorControl.IdxChangeEventHandler QuestionAnswered;
        public event PocketQuestion.ShowKeyboardDelegate ShowKeyboard;
        #endregion

        #region Members
        private CheckBox checkNoAnswer;
        private CheckBox checkEndOfList;
        private Label lblQText;
        private RichTextBox lblRTF;
        private Label lblError;
        private Label lblInstructions;
        private Panel panelQuestionSpec;
        /// <summary>
        /// The question that receives the child controls through Attach. InitGui, Render and the
        /// event handlers all read it.
        /// </summary>
        private PocketQuestion mQuestion;
        private Panel scrollPanelQuesText;
        /// <summary>
        /// The hosting form, which may be null. When it is set, Init moves the checkboxes above the
        /// banner, the RTF box takes this control's back color, and GetMaxHeight reads the page
        /// height from it.
        /// </summary>
        private QuestionsGUI.QuestionFormV2 mForm;
        #endregion

        #region Properties
        public PocketQuestion PocketQuestion
        {
            get
            {
                return this.mQuestion;
            }
        }
        #endregion

        #region CTORs
        public QuestionControl() : this(null as PocketQuestion)
        {
        }
        public QuestionControl(PocketQuestion inPocketQuestion) : this(inPocketQuestion, null as QuestionsGUI.QuestionFormV2)
        {
        }
        /// <summary>
        /// Both shorter constructors chain here with nulls. Child controls are not created until
        /// Init runs.
        /// </summary>
        public QuestionControl(PocketQuestion inPocketQuestion,
            QuestionsGUI.QuestionFormV2 inForm)
        {
            mQuestion = inPocketQuestion;
            mForm = inForm;
        }
        #endregion

        #region public methods
        /// <summary>
        /// Call this once, after Width and Height are final, because InitGui sizes every child from
        /// them. Fonts are applied only when they are not null, and the error label always gets a
        /// fixed underlined font.
        /// </summary>
        public void Init(PCInstanceProp inPCProps, Font inQFont, Font inIFont)
        {
            InitGui();
            if (mForm != null)
            {
                // Both checkboxes sit 18 pixels above the maximum question height, and 64 pixels
                // higher again when the banner shows. For example, if the maximum height is 300,
                // Top is 218 with the banner and 282 without it.
                checkEndOfList.Top = QuestionSizes.MaxQuestionHeight - 18
                    - (mForm.TopBannerVisible ? 64 : 0);
                checkNoAnswer.Top = QuestionSizes.MaxQuestionHeight - 18
                    - (mForm.TopBannerVisible ? 64 : 0);
            }
            if (inQFont != null && lblQText != null)
            {
                lblQText.Font = inQFont;
            }
            if (inQFont != null && lblRTF != null)
            {
                lblRTF.Font = inQFont;
            }
            if (lblError != null)
            {
                lblError.Font = SurveyToGo.ControlLib.Pocket.FontLib.PCQuestionFonts.Tahoma925UnderLine;
            }
            if (inIFont != null && lblInstructions != null)
            {
                lblInstructions.Font = inIFont;
            }
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Only the base behavior runs; children follow their Anchor settings.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize (e);
        }
        #endregion
        
        #region GUI & Render
        /// <summary>
        /// The labels and the end-of-list checkbox set MinimumSize and MaximumSize to the same
        /// width with height 0. With AutoSize on, their text wraps at that fixed width and only the
        /// height grows. InitGui reads mQuestion.UseRTF, so a question must be set before it runs.
        /// </summary>
        protected void InitGui()
        {
            panelQuestionSpec = ControlLib.Pocket.Collector.Create(new Panel());

            checkNoAnswer = ControlLib.Pocket.Collector.Create(new CheckBox());
            checkEndOfList = new CheckBox();

            checkEndOfList.TabStop = false;
            checkNoAnswer.TabStop = false;

            // The error
            lblError = ControlLib.Pocket.Collector.Create(new Label());
            lblError.TabStop = false;

            // The question text
            lblQText = ControlLib.Pocket.Collector.Create(new Label());
            lblQText.TabStop = false;

            // The question instructions
            lblInstructions = ControlLib.Pocket.Collector.Create(new Label());

            scrollPanelQuesText = ControlLib.Pocket.Collector.Create(new Panel());
            scrollPanelQuesText.TabStop = false;

            //
            // panelQuestionSpec
            //
            this.panelQuestionSpec.Location = new System.Drawing.Point(1, 76);
            // The width is the control width minus the panel delta. The right anchor keeps it
            // tracking later resizes.
            this.panelQuestionSpec.Size = new System.Drawing.Size(this.Width - QuestionSizes.kPCQuestionControlPanelsDelta, 56);
            this.panelQuestionSpec.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.panelQuestionSpec.TabStop = false;

            //
            // checkEndOfList
            //
            this.checkEndOfList.MinimumSize = this.checkEndOfList.MaximumSize = new System.Drawing.Size(this.Width - QuestionSizes.kPCQuestionControlLabelsDelta, 0);
            // This starting position, 20 pixels above the bottom, is replaced in Init when a form
            // is present.
            this.checkEndOfList.Location = new System.Drawing.Point(5, this.Height - 20);
            this.checkEndOfList.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.checkEndOfList.Text = "End of list";
            this.checkEndOfList.Visible = false;
            this.checkEndOfList.AutoSize = true;
            this.checkEndOfList.UseMnemonic = false;
            this.checkEndOfList.ForeColor = System.Drawing.Color.Blue;
            this.checkEndOfList.CheckedChanged +=new EventHandler(checkEndOfList_CheckedChanged);
            //
            // checkNoAnswer
            //
            this.checkNoAnswer.Location = new System.Drawing.Point(152, 222);
            this.checkNoAnswer.Size = new System.Drawing.Size(80, 16);
            this.checkNoAnswer.Text = "No Answer";
            this.checkNoAnswer.Visible = false;
            this.checkNoAnswer.CheckStateChanged += new EventHandler(checkNoAnswer_CheckStateChanged);

            //
            // scrollPanelQuesText
            //
            this.scrollPanelQuesText.Controls.Add(this.lblQText);
            // For RTF questions the rich text box goes into the same scroll panel next to
            // lblQText. Attach receives both.
            if (mQuestion.UseRTF)
            {
                this.InitRTFControl();
            }
            this.scrollPanelQuesText.Size = new System.Drawing.Size(this.Width - QuestionSizes.kPCQuestionControlPanelsDelta, 60);
            this.scrollPanelQuesText.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            //
            // lblInstructions
            //
            this.lblInstructions.MinimumSize = this.lblInstructions.MaximumSize = new System.Drawing.Size(this.Width - QuestionSizes.kPCQuestionControlLabelsDelta, 0);
            this.lblInstructions.Location = new System.Drawing.Point(5, 8);
            this.lblInstructions.AutoSize = true;
            this.lblInstructions.Size = new System.Drawing.Size(this.Width - QuestionSizes.kPCQuestionControlLabelsDelta, 1);
            this.lblInstructions.Text = "lblInstructions";
            this.lblInstructions.UseMnemonic = false;
            this.scrollPanelQuesText.Controls.Add(this.lblInstructions);
            //
            // lblError
            //
            this.lblError.MinimumSize = this.lblError.MaximumSize = new System.Drawing.Size(this.Width - QuestionSizes.kPCQuestionControlLabelsDelta, 0);
            this.lblError.ForeColor = System.Drawing.Color.Red;
            this.lblError.Location = new System.Drawing.Point(5, 60);
            this.lblError.AutoSize = true;
            this.lblError.Size = new System.Drawing.Size(this.Width - QuestionSizes.kPCQuestionControlLabelsDelta, 6);
            this.lblError.Text = "lblError";
            this.lblError.UseMnemonic= false;
            //
            // lblQText
            //
            this.lblQText.MinimumSize = this.lblQText.MaximumSize = new System.Drawing.Size(this.Width - QuestionSizes.kPCQuestionControlLabelsDelta, 0);
            this.lblQText.Location = new System.Drawing.Point(5, 8);
            this.lblQText.AutoSize = true;
            this.lblQText.Size = new System.Drawing.Size(this.Width - QuestionSizes.kPCQuestionControlLabelsDelta, 1);
            this.lblQText.Text = "lblQText";
            this.lblQText.UseMnemonic = false;
            //
            // QuestionControl
            //
            this.BackColor = System.Drawing.Color.White;
            // The question text, instructions and RTF box reach this control only through
            // scrollPanelQuesText. The spec panel starts empty and is filled by the question.
            this.Controls.Add(this.panelQuestionSpec);
            this.Controls.Add(this.checkNoAnswer);
            this.Controls.Add(this.checkEndOfList);
            this.Controls.Add(this.lblError);
            this.Controls.Add(this.scrollPanelQuesText);
            this.TabStop = false;
        }
        #endregion

        #region handlers
        /// <summary>
        /// Keeps the box checked once it is checked. Unchecking it sets Checked back to true, which
        /// fires this handler again with Checked true and stops there.
        /// </summary>
        void checkEndOfList_CheckedChanged(object sender, EventArgs e)
        {
            if (!checkEndOfList.Checked)
            {
                checkEndOfList.Checked = true;
            }
        }
        /// <summary>
        /// Builds a read-only, borderless, multiline box anchored on all sides, so it stretches
        /// with the scroll panel. It is created only for RTF questions, so lblRTF stays null
        /// otherwise.
        /// </summary>
        protected void InitRTFControl()
        {
            this.lblRTF = new RichTextBox();
            this.lblRTF.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) 
                | AnchorStyles.Left) | AnchorStyles.Right;
            this.lblRTF.Font = PCQuestionFonts.Tahoma975Bold;
            this.lblRTF.Location = new System.Drawing.Point(5, 8);
            this.lblRTF.Multiline = true;
            this.lblRTF.BorderStyle = BorderStyle.None;
            this.lblRTF.ReadOnly = true;
            this.lblRTF.Name = "lblRTF";
            this.lblRTF.Size = new System.Drawing.Size(this.Width - QuestionSizes.kPCQuestionControlLabelsDelta, 1);
            this.lblRTF.Text = "lblRTF";

            // if form exists
            // then correct the back colors of the controls
            if (mForm != null)
            {
                lblRTF.BackColor = BackColor;
            }

            this.scrollPanelQuesText.Controls.Add(this.lblRTF);
        }

        /// <summary>
        /// Does nothing until the question reports it has been rendered. It resets the width limits
        /// to the current Width, for example after a resize, and then asks the question to rebuild
        /// its text, recompute heights and relayout, in that order.
        /// </summary>
        public void ReRender()
        {
            if (mQuestion.Rendered)
            {
                
                Size size = new Size(this.Width - QuestionSizes.kPCQuestionControlLabelsDelta, 0);

                this.lblQText.MinimumSize = this.lblQText.MaximumSize = size;
                this.lblInstructions.MinimumSize = this.lblInstructions.MaximumSize = size;
                this.checkEndOfList.MinimumSize = this.checkEndOfList.MaximumSize = size;

                this.mQuestion.HandleQuestionText();
                this.mQuestion.AdjustHeights();
                this.mQuestion.DoRelayout(null);
            }
        }
        /// <summary>
        /// The question is detached and the spec panel is emptied and its contents disposed before
        /// Attach, so each render starts from an empty spec panel. A right-to-left question flips
        /// the control and anchors the error label to the top right.
        /// </summary>
        public void Render()
        {
            if (mQuestion != null)
            {
                mQuestion.Dettach();
            }
            this.Clear();
            Label lbl = this.lblQText;
            Label lbl1 = this.lblError;
            lbl1.Visible = false;
            this.lblInstructions.Visible = false;

            if (mQuestion.RTL)
            {
                RightToLeft = RightToLeft.Yes;
                this.lblError.Anchor = AnchorStyles.Top|AnchorStyles.Right;
            }
            else
            {
                this.RightToLeft = RightToLeft.No;
            }
            mQuestion.Attach(this.lblRTF,
                lbl,
                lbl1, 
                lblInstructions,
                this.panelQuestionSpec,
                this.scrollPanelQuesText,
                this.checkNoAnswer, 
                this.checkEndOfList,
                this);
            // Handlers from an earlier render are removed before they are added again.
            mQuestion.Answered -= new NavigatorControl.IdxChangeEventHandler(mQuestion_Answered);
            mQuestion.HeightChanged -= new System.EventHandler(this.mQuestion_HeightChanged);
            mQuestion.ShowKeyboard -= new PocketQuestion.ShowKeyboardDelegate(mQuestion_ShowKeyboard);
            mQuestion.Answered += new NavigatorControl.IdxChangeEventHandler(mQuestion_Answered);
            mQuestion.HeightChanged += new System.EventHandler(this.mQuestion_HeightChanged);
            mQuestion.ShowKeyboard += new PocketQuestion.ShowKeyboardDelegate(mQuestion_ShowKeyboard);
        }
        public void Detach()
        {
            if (mQuestion != null)
            {
                mQuestion.Dettach();
            }
        }
        /// <summary>
        /// Walks backward so RemoveAt never shifts an index not yet visited. Count is checked again
        /// on each pass, so an index past a shrunken collection is skipped. Each removed control is
        /// disposed.
        /// </summary>
        private void Clear()
        {
            Control removedCtrl;
            int originalCnt = this.panelQuestionSpec.Controls.Count;
            for (int ctrlIdx = originalCnt - 1; ctrlIdx > -1; ctrlIdx--)
            {
                if ((this.panelQuestionSpec.Controls.Count > ctrlIdx)
                    && (this.panelQuestionSpec.Controls[ctrlIdx] != null))
                {
                    removedCtrl = this.panelQuestionSpec.Controls[ctrlIdx];
                    this.panelQuestionSpec.Controls.RemoveAt(ctrlIdx);
                    removedCtrl.Dispose();
                }
            }
        }
        /// <summary>
        /// Removes the three handlers so the question no longer holds delegates that point at this
        /// control.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            if (disposing && mQuestion != null)
            {
                mQuestion.Answered -= new SurveyToGo.ControlLib.Pocket.NavigatorControl.IdxChangeEventHandler(mQuestion_Answered);
                mQuestion.HeightChanged -= new System.EventHandler(this.mQuestion_HeightChanged);
                mQuestion.ShowKeyboard -= new PocketQuestion.ShowKeyboardDelegate(mQuestion_ShowKeyboard);
            }
            base.Dispose (disposing);
        }
        #endregion

        #region Event Processing
        /// <summary>
        /// Passes the checkbox state straight to the question. Checked marks the answer as null,
        /// and unchecked clears that mark.
        /// </summary>
        private void checkNoAnswer_CheckStateChanged(object sender, EventArgs e)
        {
            mQuestion.SetAnswerNull(this.checkNoAnswer.Checked);
        }
        /// <summary>
        /// Passes the question's keyboard request on only when someone is subscribed.
        /// </summary>
        private void mQuestion_ShowKeyboard(bool inShowKeyboard)
        {
            if (ShowKeyboard != null)
            {
                ShowKeyboard(inShowKeyboard);
            }
        }
        /// <summary>
        /// Passes the answer on only when someone is subscribed.
        /// </summary>
        private void mQuestion_Answered(object sender, IdxChangeEventArgs e)
        {
            if (QuestionAnswered != null)
            {
                QuestionAnswered(sender, e);
            }
        }
        /// <summary>
        /// If reading the question's bottom throws, Height stays unchanged but the event is still
        /// raised. The outer catch also swallows exceptions thrown by subscribers, so a height
        /// change never escapes as an exception.
        /// </summary>
        private void OnHeightChanged(EventArgs e)
        {
            try
            {
				try
				{
					Height = mQuestion.GetBottom();
				}
				catch (Exception skip)
				{
                    skip.ToString();
				}
                if (this.HeightChanged != null)
                {
                    HeightChanged(this, e);
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }
        
        /// <summary>
        /// Returns the control that currently has focus inside the question. If there is none, it
        /// falls back to this whole control.
        /// </summary>
        public Control ScrolllControlToView()
        {
			Control scrollTo = this.mQuestion.FocusedControl;
			if (scrollTo == null)
			{
				scrollTo = this;
			}
			return scrollTo;
        }

        #endregion

        #region question container handlers
        /// <summary>
        /// Routes the question's height change through OnHeightChanged, which resizes and then
        /// notifies.
        /// </summary>
        private void mQuestion_HeightChanged(object sender, EventArgs e)
        {
            OnHeightChanged(e);
        }

        #endregion

        #region IQuestionContainer Members

        /// <summary>
        /// Reads the page height from the hosting form.
        /// </summary>
        public int GetMaxHeight()
        {
            return this.mForm.GetPageHeight();
        }

        /// <summary>
        /// The question treats this control itself as its container.
        /// </summary>
        public Control ContainerControl
        {
            get
            {
                return this;
            }
        }

        #endregion
    }
    #endregion
}
