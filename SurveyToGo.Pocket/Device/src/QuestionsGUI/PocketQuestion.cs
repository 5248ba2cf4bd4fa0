using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

using SurveyToGo.ExecuteEngines;
using SurveyToGo.Logic;
using SurveyToGo.ControlLib.Pocket;
using SurveyToGo.Pocket;

namespace SurveyToGo.QuestionsGUI
{
    /// <summary>
    /// The pocket question base class. 
    /// </summary>
    public class PocketQuestion : ExecuteQuestion
    {
        private InputPanelDI mInputPanel = null;
        private EventHandler mOnHeightChanged;
        private NavigatorControl.IdxChangeEventHandler mAnswered = null;
        private Timer mTimer;

        /// <summary>
        /// Whether or not question has been rendered the first time. If not render something first before
        /// entering.
        /// </summary>
        protected bool mRendered;

        //CONTROLS

        /// <summary>
        /// This is the main panel onto which the subject provides the answers.
        /// </summary>
        private MyScrollablePanel mAnswerPanel = null;

        /// <summary>
        /// The answer panel is usually a scrollable panel. The question panel is the panel that contains the question
        /// and instruction if needed.
        /// </summary>
        private MyScrollablePanel mQuesTextPanel = null;

        /// <summary>
        /// If a question's text is not Reg text then we need to use a RTFLabel. Both the question label and RTF Label
        /// can be seen at the same time.
        /// </summary>
        private RichTextBox mQuestionRTF = null;

        /// <summary>
        /// This control is used to display the question text when the question's text is regular.
        /// </summary>
        protected Label mQuestionLabel = null;
        
        /// <summary>
        /// Error label which is rendered in a red font.
        /// </summary>
        protected Label mErrorLabel = null;

        /// <summary>
        /// Instruction label.
        /// </summary>
        protected Label mInstructionLabel = null;

        /// <summary>
        /// When displayed this control allows users to indicate that they do not wish to answer the current question. .
        /// </summary>
        protected CheckBox mCheckNoAnswer = null;

        /// <summary>
        /// When displayed this control allows users to indicate they no longer wish to view more answer options.
        /// </summary>
        protected WrappingCheckBox mCheckEndOfList = null;

        /// <summary>
        /// Whether or not to use the SIP.
        /// </summary>
        private bool mUsesSIP = false;

        /// <summary>
        /// Whether or not to show Question Text Panel, set in Attach.
        /// </summary>
        private bool mShowQTextPanel = false;

        /// <summary>
        /// The parent container that has the question and is directly calling this questions methods.
        /// </summary>
        private IQuestionContainer mQControl = null;

        [DllImport("user32.dll", EntryPoint = "MessageBeep")]
        protected static extern int MessageBeep(uint n);

        /// <summary>
        /// This is used to raise an event, idx = <data>.
        /// </summary>
        public event EventHandler HeightChanged
        {
            add
            {
                mOnHeightChanged += value;
            }
            remove
            {
                mOnHeightChanged -= value;
            }
        }

        /// <summary>
        /// This is used to raise an event idx = <data>.
        /// </summary>
        public event NavigatorControl.IdxChangeEventHandler Answered
        {
            add
            {
                mAnswered += value;
            }
            remove
            {
                mAnswered -= value;
            }
        }

        /// <summary>
        /// This is used to raise an event. The data is the idx of <see cref="LogicQuestion"/> in it's parent survey.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnAnswered(IdxChangeEventArgs e)
        {
            // Answered is raised only for questions set to auto-advance. Otherwise answering never
            // moves the host on.
            if (mLogicQuestion.AutoAdvanceAfterAnswer && mAnswered != null)
            {
                mAnswered(this, e);
            }
        }

        /// <summary>
        /// The survey this question is a part of.
        /// </summary>
        public ObneVan ObneVan
        {
            get
            {
                return (ObneVan)base.Engine;
            }
        }

        /// <summary>
        /// This raises the <see cref="HeightChanged"/>Event.
        /// </summary>
        /// <param name="e"></param>
        protected void OnHeightChanged(EventArgs e)
        {
            if (mOnHeightChanged != null)
            {
                mOnHeightChanged(this, e);
            }
        }

        /// <summary>
        /// Resets the subject's last answer by deleting the answer from the database. This gets called
        /// from the <see cref="SurveyExecEngine"/> when the subject ticks the Check No Answer box. The rub
        /// is that a subject may have already seen a transition based on the last answer and we don't then
        /// track this 'new' answer to check for a transition.
        /// </summary>
        public override void ResetSubjectAnswer()
        {
            base.ResetSubjectAnswer();
        }

        /// <summary>
        /// Helper that sets whether or not the current question expects/needs the SIP to be shown. Set in <see cref="Attach"/>.
        /// This varible is checked in <see cref="Enter"/>.
        /// </summary>
        /// <param name="inValue">True if SIP should be shown when control is entered.</param>
        protected void SetSIP(bool inValue)
        {
            mUsesSIP = inValue;
        }

        /// <summary>
        /// Helper that returns the font to use for answers.
        /// </summary>
        public Font AnswerFont
        {
            get { return FontLib.PDAAnswerFonts.Tahoma9Regular; }
        }

        /// <summary>
        /// Called when a child survey is being opened.
        /// </summary>
        public virtual void OnOpeningChildSurvey()
        {
        }

        /// <summary>
        /// CTOR.
        /// </summary>
        /// <param name="inBaseQues">The logic question associated with this question.</param>
        public PocketQuestion(Logic.Question inBaseQues)
            : this(inBaseQues, null)
        {
        }

        /// <summary>
        /// CTOR.
        /// </summary>
        /// <param name="inBaseQues">The logic question associated with this question.</param>
        /// <param name="inEngine">The engine that has this question.</param>
        public PocketQuestion(SurveyToGo.Logic.Question inBaseQues, SurveyToGo.ExecuteEngines.ExecuteEngine inEngine)
            : base(inBaseQues, inEngine)
        {
            // Each tick calls RenderPPC, which turns the timer off again, so when the timer is
            // enabled it renders once after about 100 ms.
            mTimer = new Timer();
            mTimer.Interval = 100;
            mTimer.Tick += new EventHandler(mTimer_Tick);
        }

        /// <summary>
        /// This should be called first when the question is rendered. All questions inherit from this method.
        /// In PPC we add things like searchbars and other misc UI components not part of the derivied questions framework.
        /// This simplifies the rendering significantly. This method is called via <see cref="SurveyEnterEngine.HandleRender"/>.
        /// </summary>
        public virtual void Render()
        {
            // The no-answer box follows the stored answer. Attach hides the box itself, so this
            // only sets its state.
            mCheckNoAnswer.Checked = base.CurrSubjectAnswer.IsNullAnswer;
        }

        /// <summary>
        /// This can be implemented for derived questions. currently not called anywheres.
        /// </summary>
        public virtual void UpdateRender()
        {
        }

        /// <summary>
        /// This is implemented for derived questions. It's the clients responsibility to make sure
        /// the question's Page is set approriately.
        /// </summary>
        public virtual bool RenderCurrentPage()
        {
            return false;
        }

        /// <summary>
        /// This is called after ('eventually') the <see cref="Render()"/> method is called.
        /// Each derived question needs to override this and call the base class.
        /// This is called via <see cref="SurveyEnterEngine.HandleRender"/>.
        /// </summary>
        /// <param name="inFromRender">True if called from render, false if called from HandleEnter.</param>
        public virtual void Enter(bool inFromRender)
        {
            if (mRendered)
            {
                try
                {
                    // Focus goes to the answer panel only on a real enter, not on the Enter call
                    // made while rendering, and only if the question wants it.
                    if (!inFromRender && mAnswerPanel != null && this.ShouldFocus())
                    {
                        mAnswerPanel.Focus();
                    }
                }
                catch { }
                // The keyboard is shown or hidden only after rendering, following what the
                // question asked for through SetSIP.
                InputPanelDI.Visible = mUsesSIP;
            }
        }

        /// <summary>
        /// Helper that returns the SIP.
        /// </summary>
        protected InputPanelDI FormInputPanel
        {
            get { return mInputPanel; }
        }

        /// <summary>
        /// Helper that returns the max width including the scrollbar.
        /// </summary>
        protected int MaxWidth
        {
            get
            {
                int scrollWidth = 0;
                if (mAnswerPanel.ScrollVisible)
                {
                    scrollWidth = mAnswerPanel.ScrollWidth;
                }

                // Example: a panel 240 wide with a visible 13 pixel scrollbar at scale 1 gives 240
                // - 5 - 13 = 222.
                return mAnswerPanel.Width - Scaler.GetFactorX(5) - scrollWidth;
            }
        }

        /// <summary>
        /// Helper that returns the max height without the scrollbar.
        /// </summary>
        protected int MaxHeight
        {
            get
            {
                return mAnswerPanel.Height;
            }
        }

        /// <summary>
        /// Helper that returns the AnswerPanel.
        /// </summary>
        protected MyScrollablePanel AnswerPanel
        {
            get { return mAnswerPanel; }
        }      

        /// <summary>
        /// If not empty string a message/error is displayed in a red font.
        /// The label is adjusted so if the error changes the question will be repositioned
        /// accordingly.
        /// </summary>
        protected override string ErrorMsg
        {
            get
            {
                return mErrorText;
            }
            set
            {
                if (mErrorText != value)
                {
                    mErrorText = value;
                    bool adjust = false;

                    if (mErrorLabel != null)
                    {
                        if (mErrorText != String.Empty)
                        {
                            mErrorLabel.Visible = true;
                            adjust = true;

                            // Clearing the label first makes the next assignment a real change,
                            // even when the label already holds this text, so it still updates its
                            // layout.
                            mErrorLabel.Text = String.Empty;
                            mErrorLabel.Text = mErrorText;
                        }
                        else
                        {
                            // The layout is redone only if the label was actually showing.
                            // Clearing an error that was already hidden moves nothing.
                            adjust = mErrorLabel.Visible;
                            mErrorLabel.Visible = false;
                        }
                    }

                    // With no error label there is nothing to reposition, so the heights stay as
                    // they are.
                    if (mErrorLabel != null)
                    {
                        if (adjust)
                        {
                            this.AdjustHeights();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This is a question specific method regarding whether or not it should be focused.
        /// </summary>
        /// <returns></returns>
        public virtual bool ShouldFocus()
        {
            return false;
        }

        /// <summary>
        /// Derived inherited; called in <see cref="Dettach"/>.
        /// </summary>
        protected virtual void DetachSpecific()
        {
        }

        /// <summary>
        /// Called after we leave the question to give back the attached UI Parts.
        /// </summary>
        public void Dettach()
        {
            // Derived cleanup runs only for a rendered question. An attached but never rendered
            // one has nothing of its own to give back.
            if (mRendered)
            {
                this.DetachSpecific();
            }

            // Dropping these references and the Answered handlers stops a detached question from
            // touching or reporting through the host's shared controls.
            mQuestionLabel = null;
            mQuestionRTF = null;
            mErrorLabel = null;
            mInstructionLabel = null;
            mRendered = false;
            mAnswered = null;
            mQControl = null;
            mCheckEndOfList = null;
        }

        /// <summary>
        /// In effect the CTOR for the PPC -- gets the UI parts.
        /// </summary>
        /// <param name="inRTFLabel"></param>
        /// <param name="inQText"></param>
        /// <param name="inError"></param>
        /// <param name="inInstruction"></param>
        /// <param name="inAnswersPanel"></param>
        /// <param name="inQuesTextPanel"></param>
        /// <param name="inCheckNoAnswer"></param>
        /// <param name="inQControl"></param>
        /// <param name="inInputPanel"></param>
        /// <param name="inCheckEndOfList"></param>
        public void Attach(RichTextBox inRTFLabel, Label inQText, Label inError, Label inInstruction, MyScrollablePanel inAnswersPanel,
            MyScrollablePanel inQuesTextPanel, CheckBox inCheckNoAnswer, IQuestionContainer inQControl, InputPanelDI inInputPanel, WrappingCheckBox inCheckEndOfList)
        {
            mQControl = inQControl;
            mInputPanel = inInputPanel;
            mRendered = false;

            mQuestionLabel = inQText;
            mQuestionRTF = inRTFLabel;
            mErrorLabel = inError;
            mInstructionLabel = inInstruction;
            mCheckNoAnswer = inCheckNoAnswer;

            mCheckEndOfList = inCheckEndOfList;
            mCheckEndOfList.Font = AnswerFont;
            mCheckEndOfList.Text = UILogic.GetSurveyText(this.ObneVan, Logic.eUIPartsSubType.QuestionFormEndOfListText);

            mQuesTextPanel = inQuesTextPanel;
            mAnswerPanel = inAnswersPanel;
            // Right alignment goes on the panels before any sizing or text below, so the layout
            // that follows is worked out for the final text direction.
            mAnswerPanel.RightAligned = RTL; //do this first
            mQuesTextPanel.RightAligned = RTL;

            if (mQuestionRTF != null && RTL)
            {
                mQuestionRTF.RightToLeft = RightToLeft.No;
            }

            string ftext = String.Empty;
            ftext = this.FinalDisplayText;

            // Question text shows only when the logic question doesn't suppress it and there is
            // text. The panel is also kept for instructions alone.
            bool showQuesText = ((!mLogicQuestion.DoNotRenderText && (!String.IsNullOrEmpty(ftext))));
            // Instructions made only of whitespace count as none.
            bool showi = base.LogicQuestion.EffectiveShowInstructions && !String.IsNullOrEmpty(base.LogicQuestion.Instructions.Trim());
            mShowQTextPanel = showQuesText ? true : showi;

            if (UseRTF)
            {
                if (showQuesText)
                {
                    UIHelper.SetTextPropsPDA(base.LogicQuestion, mQuestionRTF);

                    mQuestionRTF.Rtf = ftext;
                    mQuestionRTF.Visible = true;
                    mQuestionLabel.Visible = false;
                }
                else
                {
                    mQuestionRTF.Rtf = String.Empty;
                    mQuestionRTF.Visible = true;
                }
            }
            else
            {
                if (showQuesText)
                {
                    UIHelper.SetTextPropsPDA(base.LogicQuestion, mQuestionLabel);

                    mQuestionLabel.Text = ftext;
                    mQuestionLabel.Visible = true;
                }
                else
                {
                    mQuestionLabel.Text = String.Empty;
                    mQuestionLabel.Visible = false;
                }
            }

            //This is the major difference with mobile
            //the panel's visible: assume question text can move out of
            //Question Text Height.
            mQuesTextPanel.Height = mShowQTextPanel ? this.QPanelHeightPixel : 0;
            mQuesTextPanel.Visible = mShowQTextPanel;

            //we do the instruction second since it's based partly on the question text
            //layout.
            UIHelper.SetInstructionTextProps(base.LogicQuestion, mInstructionLabel, true);

            if (showi)
            {
                mInstructionLabel.Text = base.LogicQuestion.TranslatedInstructionText;
                mInstructionLabel.Visible = true;
            }
            else
            {
                mInstructionLabel.Text = String.Empty;
                mInstructionLabel.Visible = false;
            }

            // The instruction goes just under the question label, so the label must have its final
            // layout before this line.
            mInstructionLabel.Top = mQuestionLabel.Bottom + Scaler.GetFactorX(1);

            //need to take into account instruction's height when dealing with
            //question's height
            int iboffset = String.IsNullOrEmpty(mInstructionLabel.Text) ? 0 : mInstructionLabel.Height;

            int width = mQControl.ContainerControl.Width;
            int height = mQControl.ContainerControl.Height;

            if (mShowQTextPanel)
            {
                //deal with questions text wraps

                //if the question label's text is taking more than the panel 
                //we don't want to change the panel's height it needs to stay the same
                //but the label should the 'drive' the needed panel scrolling

                int scollBarWidth = mQuesTextPanel.ScrollWidth;

                mQuestionLabel.Width = width - scollBarWidth - Scaler.GetFactorX(5);
                this.ResizeQuestionLabel();

                mInstructionLabel.Width = width - scollBarWidth - Scaler.GetFactorX(5);
                this.ResizeInstructionLabel();                

                // A fixed panel keeps its configured height whatever the text needs, and scrolling
                // covers the overflow.
                if (base.FixedQPanel)
                {
                    int qHeight = this.QPanelHeightPixel;
                    mQuesTextPanel.Height = qHeight + Scaler.GetFactorX(1);
                    mQuesTextPanel.SetLimit(mQuesTextPanel.Height - 1);

                    if (UseRTF)
                    {
                        // The RTF box gives up room for the instruction below it but keeps at
                        // least 35 scaled pixels. Example: a panel of 61, an instruction of 20 and
                        // a 1-pixel gap give max(40, 35) = 40.
                        int qiheight = iboffset > 0 ? iboffset + Scaler.GetFactorX(1) : 0;
                        int newHeight = Math.Max((mQuesTextPanel.Height - qiheight), Scaler.GetFactorY(35));
                        mQuesTextPanel.SetLimit(newHeight + iboffset);
                        mQuestionRTF.Bounds = new Rectangle(5, 0, width - Scaler.GetFactorX(5) - scollBarWidth, newHeight);

                        mInstructionLabel.Top = mQuestionRTF.Bottom + Scaler.GetFactorX(1);
                    }
                }
                else
                {                    
                    // Text and instructions taller than the panel either grow the panel, when
                    // question text scrolling is off, or keep its height and scroll.
                    if (mQuesTextPanel.Height < mInstructionLabel.Bottom)
                    {
                        mQuestionLabel.Width = width - scollBarWidth;
                        mInstructionLabel.Width = width - scollBarWidth;

                        if (!EffectiveShowQuestionTextScroll)
                        {
                            mQuestionLabel.Width = width - Scaler.GetFactorX(5);
                            mInstructionLabel.Width = width - Scaler.GetFactorX(5);

                            ResizeQuestionLabel();
                            ResizeInstructionLabel();
                            mQuesTextPanel.Height = mQuestionLabel.Bottom + iboffset + Scaler.GetFactorX(1);   
                        }
                        else
                        {
                            ResizeQuestionLabel();
                            ResizeInstructionLabel();
                        }

                        mQuesTextPanel.SetLimit(mQuestionLabel.Bottom + iboffset + Scaler.GetFactorX(1) - 1);
                    }
                    else
                    {
                        // When everything fits, the panel shrinks to end 1 scaled pixel under the
                        // question label plus the instruction height.
                        mQuesTextPanel.Height = mQuestionLabel.Bottom + iboffset + Scaler.GetFactorX(1);
                        mQuesTextPanel.SetLimit(mQuesTextPanel.Height - 1);
                    }
                }
            }

            try
            {
                //34321 added question specific remark
                if (this.UseRTF && mLogicQuestion.DoNotShowScrollInRTF)
                {
                    mQuestionRTF.ScrollBars = RichTextBoxScrollBars.None;
                }
            }
            catch { }

            // The error label sits 3 scaled pixels under the question panel only when that panel
            // is shown. Otherwise it starts right at the panel's bottom.
            mErrorLabel.Top = mQuesTextPanel.Bottom + (mShowQTextPanel ? Scaler.GetFactorY(3) : 0);
            mErrorLabel.Visible = false;

            if (mLogicQuestion.mExcluded)
            {
                // This assignment goes through ErrorMsg, so the label shows and the heights are
                // redone.
                this.ErrorMsg = "Excluded Question!";
            }

            mAnswerPanel.Top = GetAnswerPanelTop();
            mCheckNoAnswer.Visible = false;
            // The answer panel fills the container's remaining height but never drops below its
            // requested size. Example: height 300, top 120 and a requested 150 give 180.
            mAnswerPanel.Height = Math.Max(height - mAnswerPanel.Top, this.APanelHeightPixel);

            // When the requested size runs past the container, the container is grown to hold it
            // instead of cutting the panel off.
            if (mAnswerPanel.Bottom > height)
            {
                mQControl.ContainerControl.Height = mAnswerPanel.Bottom;
            }

            // The scroll limit is one pixel less than the panel height. The same height-minus-one
            // rule is applied in AdjustHeight and to the question text panel.
            mAnswerPanel.SetLimit(inAnswersPanel.Height - 1);

            // RenderPPC calls Render, marks the question rendered, then calls Enter(true). That is
            // why the end-of-list checkbox is positioned only after it runs: rendering can change
            // the answer panel's bottom.
            this.RenderPPC();

            if (this.ShowEndOfList)
            {
                mCheckEndOfList.Visible = true;
                // The checkbox top depends on the answer panel's bottom, so it is set after
                // RenderPPC.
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

        private int QPanelHeightPixel
        {
            get
            {
                return Scaler.GetFactorY(base.BaseQPanelHeight);
            }
        }

        private int GetAnswerPanelTop()
        {
            // A hidden error label takes up no space. The answer panel then starts where the label
            // would have been, and is moved below it only while an error shows.
            if (!mErrorLabel.Visible)
            {
                return mErrorLabel.Top;
            }
            // Example: an error label with Top 80 and Height 20 at scale 1 puts the answer panel
            // at 103.
            return mErrorLabel.Bottom + Scaler.GetFactorY(3);
        }

        private int GetAPanelMaxWithoutSIP()
        {
            // The available height is what the container allows below the answer panel's top,
            // minus the keyboard's height when an input panel is attached.
            int result = mQControl.GetMaxHeight() - GetAnswerPanelTop();
            if (mInputPanel != null)
            {
                result -= mInputPanel.Bounds.Height;
            }

            return result;
        }

        /// <summary>
        /// *FactoredPixels
        /// </summary>
        public override int QuestionAnswerRequestedSize
        {
            get
            {
                // Reported one pixel under the panel height, following the height-minus-one rule
                // used for scroll limits.
                return this.APanelHeightPixel - 1;
            }
        }

        //34311
        /// <summary>
        /// *FactoredPixels
        /// </summary>
        public override int QuestionAnswerRequestedSizeWithSIP
        {
            get
            {
                int result = APanelHeightPixel;
                if (base.IsAPanelAuto)
                {
                    // Auto-sized answer panels take whatever room is left once the keyboard is up,
                    // but never less than MinPanelHeight. Example: a max of 280, top 120 and a
                    // keyboard of 80 gives max(60, 80) = 80, reported as 79.
                    result = Math.Max(this.MinPanelHeight, this.GetAPanelMaxWithoutSIP());
                }

                return result - 1;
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
                int result = 0;
                if (this.IsAPanelMaxPage)
                {
                    // A full-page answer panel fills down to the container's maximum. Example: max
                    // 300 and top 120 give 180, and the floor of 60 scaled pixels applies only
                    // when less room is left.
                    result = Math.Max(this.MinPanelHeight, mQControl.GetMaxHeight() - GetAnswerPanelTop());
                }
                else
                {
                    result = Scaler.GetFactorY(base.BaseAPanelHeight); 
                }

                return result;
            }
        }

        private void mTimer_Tick(object sender, EventArgs e)
        {
            this.RenderPPC();
        }

        /// <summary>
        /// Helpers
        /// </summary>
        protected void RenderPPC()
        {
            // Stopping the timer first makes each tick a single render pass, and a direct call
            // cancels any pending tick.
            mTimer.Enabled = false;
            this.Render();
            // mRendered must be true before Enter, because Enter does nothing until the question
            // has been rendered.
            mRendered = true;
            Enter(true);
        }

        private void AdjustHeights()
        {
            // The bottom is captured before the move so HeightChanged is raised only when the
            // answer panel's bottom really shifts.
            int oldBottom = mAnswerPanel.Bottom;

            // This repeats the same error label placement Attach uses, so the relayout after an
            // error change matches the first layout.
            mErrorLabel.Top = mQuesTextPanel.Bottom + (mShowQTextPanel ? Scaler.GetFactorY(3) : 0);
            mAnswerPanel.Top = GetAnswerPanelTop();
            this.DoRelayout(null);

            if (oldBottom != mAnswerPanel.Bottom)
            {
                OnHeightChanged(EventArgs.Empty);
            }
        }

        public int CalcAnswerPanelHeight()
        {
            int bottom = 0;
            foreach (Control c in mAnswerPanel.Controls)
            {
                bottom = Math.Max(bottom,c.Bottom);
            }

            //std layout has 2 pixel on top and bottom.
            bottom -= Scaler.GetFactorY(4);
            return bottom;
        }

        private int GetEndOfListTop()
        {
            // The 3-pixel gap here is not scaled, unlike the gaps elsewhere.
            return mAnswerPanel.Bottom + 3;
        }

        public int GetBottom()
        {
            // Returns -1 when the bottom cannot be read, for example when the controls were
            // released by Dettach.
            int result = -1;
            try
            {
                if (this.ShowEndOfList)
                {
                    result = mCheckEndOfList.Bottom;
                }
                else
                {
                    result = mAnswerPanel.Bottom;
                }
            }
            catch { }

            return result;
        }

        private void AdjustHeight(int inMaxBottom)
        {
            int oldBottom = mAnswerPanel.Bottom;
            int ansHeight = mAnswerPanel.Height;

            if (this.EffectiveShowQuestionAnswerScroll)
            {
                // With answer scrolling on, the panel only shrinks, to the smaller of the laid-out
                // bottom and the requested height. A panel already shorter keeps its height.
                int answerHeight = Math.Min(inMaxBottom, this.APanelHeightPixel);
                if (ansHeight > answerHeight)
                {
                    mAnswerPanel.Height = answerHeight;
                    // The parent is sized to end exactly at the answer panel's bottom so the host
                    // scrolls over the real content.
                    mAnswerPanel.Parent.Height = mAnswerPanel.Bottom;

                //weird, but for some reason have to do this twice to fix minor scrolling bug.
                    mAnswerPanel.Height = answerHeight;
                }
            }
            else
            {
                // Without answer scrolling, the panel takes the full laid-out height and the
                // parent grows with it.
                mAnswerPanel.Height = inMaxBottom;
                mAnswerPanel.Parent.Height = mAnswerPanel.Bottom;
            }
            
            mAnswerPanel.SetLimit(inMaxBottom - 1);

            if (this.ShowEndOfList)
            {
                mCheckEndOfList.Top = GetEndOfListTop();
                // When the end-of-list checkbox is shown, it sits 3 pixels under the answer panel
                // and the parent has to end at the checkbox instead.
                mAnswerPanel.Parent.Height = mCheckEndOfList.Bottom;
            }

            // Listeners hear about a change only when the answer panel's bottom moved. A
            // repositioned checkbox alone raises nothing.
            if (oldBottom != mAnswerPanel.Bottom)
            {
                mAnswerPanel.SetLimit(inMaxBottom - 1);
                OnHeightChanged(EventArgs.Empty);
            }            
        }

        /// <summary>
        /// Helper that returns whether or not this question shows the SIP.
        /// </summary>
        public bool UsesSIP
        {
            get { return mUsesSIP; }
        }

        //29861
        protected override bool EndOfListTicked
        {
            get
            {
                // If the checkbox is missing or reading it fails, the list counts as ended.
                bool result = true;
                try
                {
                    result = mCheckEndOfList.Checked;
                }
                catch {}

                return result;
            }
        }

        //34313
        /// <summary>
        /// In some cases we may want to know who has focus? need a web mechanism.
        /// </summary>
        public virtual Control FocusedControl
        {
            get
            {
                return ControlUtil.FindFocusedControl(this.mAnswerPanel);
            }
        }

        protected virtual int ReArrangeAnswerPanel(RearrangeArgs inArgs)
        {
            return -1;
        }

        /// <summary>
        /// For now just recursively relayout the control. It would be better to do something
        /// smart based where the focus moves off.
        /// </summary>
        /// <param name="inArgs"></param>
        public void DoRelayout(RearrangeArgs inArgs = null)
        {
            // The value returned by the derived layout becomes the maximum answer bottom. The base
            // returns -1.
            int maxBottomUseWithSip = this.ReArrangeAnswerPanel(inArgs);
            this.AdjustHeight(maxBottomUseWithSip);

            // Scrolling to a control happens after heights are settled, so it uses the final panel
            // size.
            if (inArgs != null && inArgs.ShouldScrollControl)
            {
                this.AnswerPanel.ScrollControlToView(inArgs.ControlToScroll);
            }
        }

        protected bool Detaching
        {
            get
            {
                return mDetaching;
            }
        }

        /// <summary>
        /// This flag is static, so one call to SetDetach affects every question at once.
        /// </summary>
        private static bool mDetaching = false;
        internal static void SetDetach(bool inDetach)
        {
            mDetaching = inDetach;
        }

        /// <summary>
        /// Base class for arguments upon relayout.
        /// </summary>
        public class RearrangeArgs
        {
            public bool ShouldScrollControl;
            public Control ControlToScroll;
        }

        public enum eQuestionStrings
        {
            QuestionsAddComment = 0,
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
    }
}
