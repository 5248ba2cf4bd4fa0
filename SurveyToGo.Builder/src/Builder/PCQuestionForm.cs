/*
 * Shows a live preview of the survey engine's current question or chapter in the builder. Init
 * subscribes to engine events, and InitOptions reads the auto-preview option. Until both have run,
 * the handlers do nothing, because EffectiveActive needs mIsActive and mAutoPreview to be true.
 * Most changes lead to RenderQuestion, which clones the question, picks a PocketQuestion subclass
 * by question type and attaches it to the designer's labels, panels and checkboxes. A navigator
 * control below the container turns 1-based positions into engine question indexes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SurveyToGo.PCQuestionsGUI;
using SurveyToGo.SurveyModel;

namespace SurveyToGo.Builder
{
    public partial class PCQuestionForm : UserControl, IQuestionContainer
    {
        /// <summary>
        /// Set by Init. Only OnVisibleChanged checks it for null; other methods assume Init has
        /// already run.
        /// </summary>
        protected SurveyEngine mSurveyEngine;
        /// <summary>
        /// The renderer for the question on screen. It is detached before it is replaced, and in
        /// Done and Reset, but the field itself is not cleared.
        /// </summary>
        protected PocketQuestion mQuestion;
        private ControlLib.Pocket.NavigatorControl navigator;
        /// <summary>
        /// Copied from OptionsMgr.AutoPreview in InitOptions. It defaults to false, so nothing
        /// renders through EffectiveActive until then.
        /// </summary>
        protected bool mAutoPreview;

        protected bool mIsActive;
       
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsActive
        {
            get
            {
                return mIsActive;
            }
            set
            {
                mIsActive = value;
            }
        }

        public PCQuestionForm()
        {
            InitializeComponent();
            // The navigator is created here instead of in the designer. It is placed at y 350, the
            // container's initial height, so it sits just below the question area.
            navigator = new ControlLib.Pocket.NavigatorControl(SurveyToGo.ControlLib.Pocket.NavigatorControl.eNavigatorRenderStyle.PC);
            navigator.Location = new System.Drawing.Point(2, 350);
            navigator.Width = this.ClientSize.Width - 2;
            navigator.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.navigator.IndexChanged += new ControlLib.Pocket.NavigatorControl.IdxChangeEventHandler(this.navigator_IndexChanged);
            // Stays at zero until Reset or NumOfQuestionsChanged reads the survey's question
            // count.
            this.navigator.Count = 0;
            this.navigator.DisplayCount = 0;
            // Navigator positions are 1-based; navigator_IndexChanged subtracts one before calling
            // the engine.
            this.navigator.Index = 1;
            this.navigator.DisplayIdx = 1;
            navigator.TabStop = false;
            


            // Added to pMain, not to the scrolling pMainContainer. ResizeControls caps the
            // container height at navigator.Top, so the two do not overlap.
            this.pMain.Controls.Add(navigator);
        }

        /// <summary>
        /// RenderQuestion clears this flag while it toggles Visible, so OnVisibleChanged does not
        /// start a second render. The finally block sets it back to true.
        /// </summary>
        protected bool mHandleVisibilityChange = true;

        /// <summary>
        /// Must run before InitOptions, Reset or any navigator event, because those use
        /// mSurveyEngine without a null check.
        /// </summary>
        public void Init(SurveyEngine inSurveyEngine)
        {
            mSurveyEngine = inSurveyEngine;
            mSurveyEngine.ChapterDataChanged += mSurveyEngine_ChapterDataChanged;
            mSurveyEngine.QuestionDataChanged += mSurveyEngine_QuestionDataChanged;
            mSurveyEngine.QuestionStructChanged += mSurveyEngine_QuestionStructChanged;
            mSurveyEngine.QuestionTypeChanged += mSurveyEngine_QuestionTypeChanged;
            mSurveyEngine.QuestionExclutionChanged += mSurveyEngine_QuestionExclutionChanged;
            mSurveyEngine.SelectedItemChanged += mSurveyEngine_SelectedItemChanged;
            mSurveyEngine.SurveyLoaded += mSurveyEngine_SurveyLoaded;
            // Adding and removing a question share one handler, which only refreshes the navigator
            // counts.
            mSurveyEngine.QuestionAdded += NumOfQuestionsChanged;
            mSurveyEngine.QuestionRemoved += NumOfQuestionsChanged;
            mSurveyEngine.SurveyLanguageChanged += new System.EventHandler(mSurveyEngine_SurveyLanguageChanged);
        }
        /// <summary>
        /// Runs when the control is shown and when it is hidden. It renders the current question if
        /// there is one, otherwise the current chapter. Exceptions are swallowed.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (mHandleVisibilityChange)
            {
                try
                {
                    if ((mSurveyEngine != null) && (mSurveyEngine.CurrQuestion != null))
                    {
                        RenderQuestion(mSurveyEngine.CurrQuestion);
                    }
                    else if ((mSurveyEngine != null) && (mSurveyEngine.CurrChapter != null))
                    {
                        RenderChapter(mSurveyEngine.CurrChapter);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Re-renders only when a question is current and auto-preview is on. Turning the option
        /// off leaves the last preview in place.
        /// </summary>
        public void InitOptions()
        {
            mAutoPreview = OptionsMgr.AutoPreview;
            if ((mSurveyEngine.CurrQuestion != null) && (mAutoPreview))
            {
                RenderQuestion(mSurveyEngine.CurrQuestion);
            }
        }

        public virtual void UpdateChapter(Logic.Chapter inChapter)
        {
            try
            {
                if (EffectiveActive)
                {
                    RenderChapter(inChapter);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Turns the chapter into a synthetic header question and sends it through the normal
        /// question rendering path.
        /// </summary>
        private void RenderChapter(Logic.Chapter inChapter)
        {
            Logic.Question Ques = Logic.Question.CreateChapterHeader(inChapter, 1);
            RenderQuestion(Ques);
        }
        public virtual void RenderQuestion(Logic.Question inQues)
        {
            try
            {
                pMain.SuspendLayout();
                pQuestionText.SuspendLayout();

                // The renderer works on a copy, so changes to the displayed question do not reach
                // inQues. The ID is then set from the source so the copy reports the same ID.
                Logic.Question LogicQuestion = inQues.Clone(null, true);
                LogicQuestion.ID = inQues.ID;

                // These fixed heights are reset on every call, even when the rebuild branch below
                // is skipped.
                pMain.Height = 232;
                pAnswers.Height = 162;

                // The renderer is rebuilt only while the control is active and visible. Otherwise
                // only the sizing and anchoring after this block are done.
                if (EffectiveActive && Visible)
                {
                    mHandleVisibilityChange = false;
                    // The control is hidden while the controls are rebuilt. It becomes visible
                    // again at the end of the branch, or in the default case.
                    this.Visible = false;
                    navigator.Visible = true;
                    pMain.Visible = true;
                    if (mQuestion != null)
                        mQuestion.Dettach();

                    // Answer controls left by the old renderer are disposed before the new one
                    // adds its own.
                    ClearPanel();
                    switch (LogicQuestion.QuestionType)
                    {
                        case Logic.eQuestionType.eqtAmerican:
                            mQuestion = new QuestionAmerican(LogicQuestion);
                            break;
                        case Logic.eQuestionType.eqtFreeText:
                            mQuestion = new QuestionFreeText(LogicQuestion);
                            break;
                        case Logic.eQuestionType.eqtNumeric:
                            // A numeric question uses one of two renderers, depending on whether
                            // it shows the numeric panel.
                            if (LogicQuestion.ShowNumericPanel)
                            {
                                mQuestion = new QuestionNumeric(LogicQuestion);
                            }
                            else
                            {
                                mQuestion = new QuestionNumericNoPanel(LogicQuestion);
                            }
                            break;
                        case Logic.eQuestionType.eqtYesNo:
                            mQuestion = new QuestionYesNo(LogicQuestion);
                            break;
                        case Logic.eQuestionType.eqtMultiSelect:
                            mQuestion = new QuestionMSelect(LogicQuestion);
                            break;
                        case Logic.eQuestionType.eqtScale:
                            mQuestion = new QuestionScale(LogicQuestion);
                           break;
                        case Logic.eQuestionType.eqtRating:
                            mQuestion = new QuestionRating(LogicQuestion);
                           break;
                        case Logic.eQuestionType.eqtMatrix:
                            mQuestion = new QuestionMatrix(LogicQuestion);
                           break;
                        case Logic.eQuestionType.eqtMultiTopics:
                            mQuestion = new QuestionMultiTopcis(LogicQuestion);
                           break;
                        case Logic.eQuestionType.eqtNoQuestion:
                            mQuestion = new QuestionNoQuestion(LogicQuestion);
                           break;
                       case Logic.eQuestionType.eqtDateTime:
                            mQuestion = new QuestionDateTime(LogicQuestion);
                            break;
                       case Logic.eQuestionType.eqtCounters:
                            mQuestion = new QuestionCounters(LogicQuestion);
                            break;
                       case Logic.eQuestionType.eqtStopper:
                            mQuestion = new QuestionStopper(LogicQuestion);
                            break;
                        case Logic.eQuestionType.eqtMultiText:
                            mQuestion = new QuestionMultiText(LogicQuestion);
                            break;
                        case Logic.eQuestionType.eqtMultiNumeric:
                            mQuestion = new QuestionMultiNumeric(LogicQuestion);
                            break;
                        case Logic.eQuestionType.eqtMultimedia:
                            mQuestion = new QuestionMultimedia(LogicQuestion);
                            break;

                        // Any type without a renderer shows the done screen, which hides pMain. It
                        // then restores visibility and layout and returns early; the finally block
                        // still resets mHandleVisibilityChange.
                        default:
                            Done();
                            Visible = true;
                            pMain.ResumeLayout();
                            pQuestionText.ResumeLayout();
                            return;
                    }

                    if (!mQuestion.UseRTF)
                    {
                        lblRTF.Visible = false;
                    }
                    
                    // Passes this as the container, so the renderer can call GetMaxHeight and
                    // ContainerControl on this control.
                    mQuestion.Attach(lblRTF, lblQText, lblError, lblInstructions, pAnswers, pQuestionText, checkNoAnswer, checkEndOfList ,this);
                    navigator.RightAligned = mQuestion.RTL;
                    
                    // The question is laid out before Visible is set back to true.
                    mQuestion.DoRelayout(null);
                    Visible = true;
                }
                // Runs on every call, so the widths follow pMain even when no rebuild happened.
                ResizeControls();

                // Uses the source question's EffectiveRTL, not the clone's.
                SetMainPanel(inQues);
                pMain.ResumeLayout();
                pQuestionText.ResumeLayout();
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
            finally
            {
                mHandleVisibilityChange = true;
            }
        }
        /// <summary>
        /// In RTL, the container is anchored right and moved flush with the right edge. For
        /// example, with Width 471, ResizeControls sets the container width to 466, so Left becomes
        /// 5.
        /// </summary>
        private void SetMainPanel(Logic.Question inQues)
        {
            if (inQues.EffectiveRTL)
            {
                pMainContainer.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                pMainContainer.Left = Width - pMainContainer.Width;
            }
            else
            {
                pMainContainer.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                pMainContainer.Left = 0;
            }
        }
        public virtual void UpdateQuestion(Logic.Question inQues)
        {
            try
            {
                if (EffectiveActive)
                {
                    //Check if LblText visiblity will change - in such case render all the question GUI
                    if (lblQText.Visible==inQues.EffectiveUseRTF)
                    {
                        RenderQuestion(inQues);
                    }
                    else
                    {
                        //usually the heigh will be the same so no need for relayout
                        //We do not really need to rerender all the question GUI...
                        int hOld = lblQText.Height;
                        // The text is replaced in place. The label's height is compared afterwards
                        // to see whether the new text wraps onto a different number of lines.
                        lblQText.Text = inQues.TranslatedText;
                        {
                            try
                            {
                                // Any exception from setting Rtf is ignored, so the plain-text
                                // update still stands.
                                lblRTF.Rtf = inQues.TranslatedRtfText;
                            }
                            catch { }
                        }
                        // For example, if the new text wraps from one line to two, the auto-sized
                        // label grows and the whole question is rendered again.
                        if( lblQText.Height != hOld )
                        {
                            RenderQuestion(inQues);
                        }
                       
                    }
                    // UpdateRender runs after either path, including right after a full render.
                    if ((mQuestion!=null)&&(Visible))
                    {
                        mQuestion.UpdateRender();
                    }
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Works on a copy of the control list, because disposing a WinForms control removes it
        /// from its parent's Controls collection while the loop is still running over it.
        /// </summary>
        protected void ClearPanel()
        {
            try
            {
                foreach (Control ctl in new System.Collections.ArrayList(pAnswers.Controls))
                {
                    if (ctl != null)
                    {
                        try
                        {
                            ctl.Dispose();
                        }
                        catch (Exception ex)
                        {
                            ex.ToString();
                        }
                    }
                }
                // Clears whatever is still in the collection after the dispose loop.
                pAnswers.Controls.Clear();
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }
        public virtual void Done()
        {
            try
            {
                if (mQuestion != null)
                {
                    mQuestion.Dettach();
                }
                DisplayDoneScreen();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Overridable. The base version only hides pMain; the next RenderQuestion call shows it
        /// again.
        /// </summary>
        protected virtual void DisplayDoneScreen()
        {
            pMain.Visible = false;
        }

        /// <summary>
        /// Sets the navigator to the survey's question count and moves it back to position 1. It
        /// detaches the renderer but does not clear the answer panel.
        /// </summary>
        public virtual void Reset()
        {
            try
            {
                navigator.DisplayCount = mSurveyEngine.Survey.Questions.Count;
                navigator.Count = mSurveyEngine.Survey.Questions.Count;
                navigator.Index = 1;
                navigator.DisplayIdx = 1;
                if (mQuestion != null)
                {
                    mQuestion.Dettach();
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }

        #region Handle Navigator Events

        /// <summary>
        /// For example, NewIndex 3 calls GotoQuestion(2). A position past the last question goes to
        /// the survey level instead.
        /// </summary>
        void navigator_IndexChanged(object sender, ExecuteEngines.IdxChangeEventArgs e)
        {
            if (e.NewIndex - 1 < mSurveyEngine.Survey.Questions.Count)
                mSurveyEngine.GotoQuestion(e.NewIndex - 1);
            else
                mSurveyEngine.GotoSurvey();

            // The displayed number comes from the engine's resulting index, not from the
            // navigator's request.
            e.DisplayIdx = mSurveyEngine.CurrQuestionIdx + 1;
        }
        #endregion

        #region Handle Engine Notifications
        void mSurveyEngine_ChapterDataChanged(Logic.Chapter inChapter)
        {
            if (EffectiveActive)
            {
                // UpdateChapter checks EffectiveActive again before it renders.
                UpdateChapter(inChapter);
            }
        }
        void mSurveyEngine_QuestionDataChanged(Logic.Question inQuestion)
        {
            if (EffectiveActive)
            {
                UpdateQuestion(inQuestion);
            }
        }



        /// <summary>
        /// Structure changes always rebuild the renderer. Data-only changes go through
        /// UpdateQuestion, which may avoid a full render.
        /// </summary>
        void mSurveyEngine_QuestionStructChanged(Logic.Question inQuestion)
        {
            if (EffectiveActive)
            {
                RenderQuestion(inQuestion);
            }
        }
        void mSurveyEngine_QuestionTypeChanged(Logic.Question inQuestion)
        {
            if (EffectiveActive)
            {
                RenderQuestion(inQuestion);
            }
        }
        /// <summary>
        /// True only when the control has been activated and the auto-preview option is on.
        /// </summary>
        private bool EffectiveActive
        {
            get { return mIsActive&&mAutoPreview; }
        }
        void mSurveyEngine_QuestionExclutionChanged(Logic.Question inQuestion)
        {
            if (EffectiveActive)
            {
                // Re-renders only when the changed question, matched by mIdx, is the one on
                // screen.
                if ((mQuestion != null) && (mQuestion.mIdx == inQuestion.mIdx))
                {
                    RenderQuestion(inQuestion);
                }
            }
        }
        void mSurveyEngine_SelectedItemChanged(object sender, EventArgs e)
        {
            DoShowCurrentItem();
        }
        /// <summary>
        /// Used by both selection changes and language changes. None hides the control. Chapter and
        /// Question render the item and then show the control. Exceptions are swallowed.
        /// </summary>
        private void DoShowCurrentItem()
        {
            if (EffectiveActive)
            {

                try
                {
                    switch (mSurveyEngine.SelectedItemType)
                    {
                        case eSelectedItemType.None:
                            this.Visible = false;
                            break;
                        case eSelectedItemType.Chapter:
                            UpdateChapter(mSurveyEngine.CurrChapter);
                            this.Visible = true;
                            break;
                        case eSelectedItemType.Question:
                            RenderQuestion(mSurveyEngine.CurrQuestion);
                            // Keeps the navigator position in step with the selection, using the
                            // same 1-based offset as navigator_IndexChanged.
                            navigator.Index = mSurveyEngine.CurrQuestionIdx + 1;
                            navigator.DisplayIdx = navigator.Index;
                            this.Visible = true;
                            break;
                    }
                }
                catch
                {
                }
            }
        }

        void mSurveyEngine_SurveyLoaded(object sender, EventArgs e)
        {
            Reset();
        }

        void NumOfQuestionsChanged(Logic.Question inQuestion)
        {
            // Only the counts change; the navigator's current position is left as it is.
            navigator.DisplayCount = mSurveyEngine.Survey.Questions.Count;
            navigator.Count = mSurveyEngine.Survey.Questions.Count;
        }

        #endregion

        /// <summary>
        /// Does nothing until a renderer exists. RTL anchoring uses the renderer's LogicQuestion,
        /// which is the cloned copy.
        /// </summary>
        private void pMain_Resize(object sender, EventArgs e)
        {
            if (EffectiveActive && Visible)
            {
                if (mQuestion != null)
                {
                    ResizeControls();
                    SetMainPanel(mQuestion.LogicQuestion);
                }
            }
        }

        void mSurveyEngine_SurveyLanguageChanged(object sender, EventArgs e)
        {
            DoShowCurrentItem();
        }
        
        /// <summary>
        /// Widths come from pMain. For example, when pMain is 471 wide the container is 466, the
        /// answer and question-text panels are 448, checkEndOfList is 443 and lblQText is 443.
        /// Setting both the minimum and maximum width makes auto-sized labels wrap at a fixed
        /// width.
        /// </summary>
        private void ResizeControls()
        {
            pMainContainer.Width = pMain.Width - 5;
            
            pAnswers.Width = pMainContainer.Width - 18;
            pQuestionText.Width = pMainContainer.Width - 18;
            lblInstructions.MinimumSize = lblInstructions.MaximumSize = new Size(pMainContainer.Width - 18, 0);
            checkEndOfList.MinimumSize = checkEndOfList.MaximumSize = new Size(pMainContainer.Width - 23, 0);

            pMainContainer.MaximumSize = new Size(0, navigator.Top);
            lblQText.MinimumSize = lblQText.MaximumSize = new Size(pQuestionText.Width - 5, 0);
            // The renderer is re-laid out only after it has rendered, so calls made during
            // construction skip it.
            if ((mQuestion != null) && (mQuestion.Rendered))
            {
               {
                   mQuestion.HandleQuestionText();
               }
                mQuestion.AdjustHeights();
                mQuestion.DoRelayout(null);
            }

        }

        #region IQuestionContainer Members

        /// <summary>
        /// The height left for a renderer inside the container. For example, 350 minus the 20-pixel
        /// placeholder minus 5 gives 325.
        /// </summary>
        public int GetMaxHeight()
        {
            return pMainContainer.Height - navBarPlaceHolder.Height - 5;
        }

        #endregion

        #region IQuestionContainer Members

        public Control ContainerControl
        {
            get
            {
                return this;
            }
        }

        #endregion
    }
}
