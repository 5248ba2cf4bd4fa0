/*
 * Shows a live preview of whichever survey question or chapter is selected, and keeps it in step
 * with the SurveyEngine through the events Init subscribes to. Init must run before anything that
 * touches mSurveyEngine, and InitOptions must run before any preview appears, because
 * EffectiveActive needs both mIsActive and mAutoPreview. RenderQuestion clones the question and
 * builds a type-specific PocketQuestion object for the copy. It then attaches that object to the
 * shared labels, panels and checkboxes and lays it out again. The navigator at the bottom works
 * with 1-based positions, and these are mapped to the engine's 0-based question index in both
 * directions.
 */
#region using
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using SurveyToGo.SurveyModel;
using SurveyToGo.ControlLib;
using SurveyToGo.ControlLib.Pocket;
using SurveyToGo.QuestionsGUI;
using SurveyToGo.Logic;
using SurveyToGo.ExecuteEngines;
#endregion

namespace SurveyToGo.Builder
{
    public class QuestionPanel : System.Windows.Forms.UserControl, SurveyToGo.QuestionsGUI.IQuestionContainer
    {
        #region members
        /// <summary>
        /// Set only by Init. Most handlers and InitOptions use it without a null check, so Init has
        /// to come first.
        /// </summary>
        protected SurveyEngine mSurveyEngine;
        /// <summary>
        /// The renderer currently attached to the shared controls. RenderQuestion, Reset and Done
        /// detach it before it is replaced or abandoned.
        /// </summary>
        protected PocketQuestion mQuestion;

        /// <summary>
        /// Copied from OptionsMgr.AutoPreview only in InitOptions. It stays false until then, which
        /// keeps EffectiveActive false and blocks all previews.
        /// </summary>
        protected bool mAutoPreview ;
        #endregion
        #region Initialization and data member persistency
        /// <summary>
        /// Created in the constructor rather than in InitializeComponent, so the designer never
        /// sees it.
        /// </summary>
        private SurveyToGo.ControlLib.Pocket.NavigatorControl navigator;
        private System.Windows.Forms.Label lblQText;
        private System.Windows.Forms.Label lblError;
        private System.Windows.Forms.Label lblInstruction ;
        private System.Windows.Forms.RichTextBox lblRTF;
        private SurveyToGo.ControlLib.Pocket.MyScrollablePanel panelQuestionSpec;
        private System.Windows.Forms.Label navBarPlaceHolder;
        private System.Windows.Forms.CheckBox checkNoAnswer;
        private SurveyToGo.ControlLib.Pocket.WrappingCheckBox checkEndOfList;
        private System.Windows.Forms.Panel panelMain;
        private SurveyToGo.ControlLib.Pocket.MyScrollablePanel panelQuesText;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Combined with mAutoPreview in EffectiveActive; neither flag alone enables rendering.
        /// </summary>
        protected bool mIsActive = true;
        /// <summary>
        /// RenderQuestion clears this while it hides and reshows the control, so OnVisibleChanged
        /// does not start a nested render.
        /// </summary>
        protected bool mHandleVisabilityChange = true;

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

        public QuestionPanel()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // With UseMnemonic off, an '&' in question, error or instruction text is shown
            // literally instead of becoming an access-key underline.
            lblQText.UseMnemonic = false;
            lblError.UseMnemonic = false;
            lblInstruction.UseMnemonic = false;

            navigator = new SurveyToGo.ControlLib.Pocket.NavigatorControl(SurveyToGo.ControlLib.Pocket.NavigatorControl.eNavigatorRenderStyle.PPC);
            // Placed at y 240, just below the 232-pixel-high panelMain, with a 5-pixel margin on
            // each side.
            navigator.Bounds = new Rectangle(5,240,this.Width - 10,20);
            navigator.IndexChanged += new SurveyToGo.ControlLib.Pocket.NavigatorControl.IdxChangeEventHandler(navigator_IndexChanged);
            // Starts empty at position 1. Reset and NumOfQuestionsChanged set the real counts once
            // a survey exists.
            navigator.Count = 0;
            navigator.DisplayCount = 0; 
            navigator.Index = 1;
            navigator.DisplayIdx = navigator.Index;
            this.Controls.Add(navigator);
        }

        public void Init(SurveyEngine inSurveyEngine)
        {
            mSurveyEngine = inSurveyEngine;

            // Adding and removing questions both go to NumOfQuestionsChanged. The other events
            // lead to re-rendering or updating the preview.
            mSurveyEngine.ChapterDataChanged += new SurveyEngine.ChapterEventHandler(mSurveyEngine_ChapterDataChanged);
            mSurveyEngine.QuestionDataChanged += new SurveyEngine.QuestionEventHandler ( mSurveyEngine_QuestionDataChanged);
            mSurveyEngine.QuestionStructChanged += new SurveyEngine.QuestionEventHandler ( mSurveyEngine_QuestionStructChanged );
            mSurveyEngine.QuestionTypeChanged += new SurveyEngine.QuestionEventHandler ( mSurveyEngine_QuestionTypeChanged);
            mSurveyEngine.QuestionExclutionChanged += new SurveyEngine.QuestionEventHandler( mSurveyEngine_QuestionExclutionChanged); 
			mSurveyEngine.SurveyLanguageChanged+=new EventHandler(mSurveyEngine_SurveyLanguageChanged);
            mSurveyEngine.SelectedItemChanged += new EventHandler(mSurveyEngine_SelectedItemChanged);
            mSurveyEngine.SurveyLoaded += new EventHandler(mSurveyEngine_SurveyLoaded);

            mSurveyEngine.QuestionAdded += new SurveyEngine.QuestionEventHandler(NumOfQuestionsChanged);
            mSurveyEngine.QuestionRemoved += new SurveyEngine.QuestionEventHandler(NumOfQuestionsChanged);

        }

		/// <summary>
		/// Shows the current item again so that translated text replaces the old language.
		/// </summary>
		private void mSurveyEngine_SurveyLanguageChanged(object sender, EventArgs e)
		{
			DoShowCurrentItem();
		}
      
        /// <summary>
        /// Runs on every visibility change. It renders the current question if there is one,
        /// otherwise a header for the current chapter, and ignores any exception.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged (e);
            if (mHandleVisabilityChange)
            {
                try
                {
                    if (mSurveyEngine != null && mSurveyEngine.CurrQuestion != null)
                    {
                        RenderQuestion(mSurveyEngine.CurrQuestion);
                    }
                    else if (mSurveyEngine != null && mSurveyEngine.CurrChapter != null)
                    {
                        RenderChapter(mSurveyEngine.CurrChapter);
                    }
                }
                catch { }
            }
        }

        public void InitOptions()
        {
			// Only a current question gets an immediate preview here; a selected chapter waits for
			// the next engine event.
			mAutoPreview = OptionsMgr.AutoPreview; 
			if(mSurveyEngine.CurrQuestion != null && mAutoPreview)
			{
				RenderQuestion(mSurveyEngine.CurrQuestion);
			}
        }
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.navBarPlaceHolder = new System.Windows.Forms.Label();
            this.panelMain = new System.Windows.Forms.Panel();
            this.panelQuestionSpec = new SurveyToGo.ControlLib.Pocket.MyScrollablePanel();
            this.lblError = new System.Windows.Forms.Label();
            this.lblInstruction = new System.Windows.Forms.Label();
            this.checkNoAnswer = new System.Windows.Forms.CheckBox();
            this.checkEndOfList = new SurveyToGo.ControlLib.Pocket.WrappingCheckBox();
            this.panelQuesText = new SurveyToGo.ControlLib.Pocket.MyScrollablePanel();
            this.lblQText = new System.Windows.Forms.Label();
            this.lblRTF = new System.Windows.Forms.RichTextBox();
            this.panelMain.SuspendLayout();
            this.panelQuesText.SuspendLayout();
            this.SuspendLayout();
            // 
            // navBarPlaceHolder
            // 
            this.navBarPlaceHolder.Location = new System.Drawing.Point(5, 239);
            this.navBarPlaceHolder.Name = "navBarPlaceHolder";
            this.navBarPlaceHolder.Size = new System.Drawing.Size(217, 20);
            this.navBarPlaceHolder.TabIndex = 1;
            this.navBarPlaceHolder.Text = "Nav_Bar_Place_Holder";
            this.navBarPlaceHolder.Visible = false;
            //panelMain
            this.panelMain.AutoScroll = true;
            this.panelMain.Controls.Add(this.panelQuestionSpec);
            this.panelMain.Controls.Add(this.lblError);
            this.panelMain.Controls.Add(this.checkNoAnswer);
            this.panelMain.Controls.Add(this.checkEndOfList);
            this.panelMain.Controls.Add(this.panelQuesText);
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Text = "Humkultum";
            this.panelMain.Size = new System.Drawing.Size(240, 232);
            this.panelMain.TabIndex = 0;
            // 
            // panelQuestionSpec
            // 
            this.panelQuestionSpec.AutoScroll = true;
            this.panelQuestionSpec.Location = new System.Drawing.Point(0, 48);
            this.panelQuestionSpec.Name = "panelQuestionSpec";
            this.panelQuestionSpec.Size = new System.Drawing.Size(223, 162);
            this.panelQuestionSpec.TabIndex = 1;
            // 
            // lblError
            // 
            this.lblError.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblError.BackColor = System.Drawing.Color.LightSalmon;
            this.lblError.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblError.Location = new System.Drawing.Point(5, 32);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(215, 16);
            this.lblError.TabIndex = 2;
            this.lblError.Text = "labelEx2";
            this.lblError.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblError.Visible = false;
            // 
            // checkEndOfList
            // 
            this.checkEndOfList.AutoSize = true;
            this.checkEndOfList.Location = new System.Drawing.Point(5, 210);
            this.checkEndOfList.Name = "checkEndOfList";
            this.checkEndOfList.MinimumSize = checkEndOfList.MaximumSize = new System.Drawing.Size(218, 0);
            this.checkEndOfList.Size = new System.Drawing.Size(218, 17);
            this.checkEndOfList.TabIndex = 3;
            this.checkEndOfList.ForeColor = System.Drawing.Color.Blue;
            this.checkEndOfList.Text = "End of list";
            this.checkEndOfList.UseVisualStyleBackColor = true;
            this.checkEndOfList.Visible = false;
            // 
            // checkNoAnswer
            // 
            this.checkNoAnswer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkNoAnswer.Location = new System.Drawing.Point(8, 216);
            this.checkNoAnswer.Name = "checkNoAnswer";
            this.checkNoAnswer.Size = new System.Drawing.Size(100, 16);
            this.checkNoAnswer.TabIndex = 4;
            this.checkNoAnswer.Text = "No Answer";
            this.checkNoAnswer.Visible = false;
            this.checkNoAnswer.CheckStateChanged += new System.EventHandler(this.checkNoAnswer_CheckStateChanged);
            // 
            // panelQuesText
            // 
            this.panelQuesText.AutoScroll = true;
            this.panelQuesText.Controls.Add(this.lblQText);
            this.panelQuesText.Controls.Add(this.lblRTF);
            this.panelQuesText.Controls.Add(this.lblInstruction);
            this.panelQuesText.Location = new System.Drawing.Point(0, 0);
            this.panelQuesText.Name = "panelQuesText";
            this.panelQuesText.Size = new System.Drawing.Size(223, 29);
            this.panelQuesText.TabIndex = 5;
            //lblQText
            this.lblQText.MinimumSize = lblQText.MaximumSize = new System.Drawing.Size(220, 0);
            this.lblQText.AutoSize = true;
            this.lblQText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblQText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblQText.Location = new System.Drawing.Point(5, 8);
            this.lblQText.Name = "lblQText";
            this.lblQText.Size = new System.Drawing.Size(215, 14);
            this.lblQText.TabIndex = 3;
            this.lblQText.Text = "labelEx1";
            //lblInstruction
            this.lblInstruction.MinimumSize = lblInstruction.MaximumSize = new System.Drawing.Size(220, 0);
            this.lblInstruction.AutoSize = true;
            this.lblInstruction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInstruction.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblInstruction.Location = new System.Drawing.Point(5, 8);
            this.lblInstruction.Name = "lblInstruction";
            this.lblInstruction.Size = new System.Drawing.Size(215, 14);
            this.lblInstruction.TabIndex = 5;
            this.lblInstruction.Text = "lblInstruction";
            this.lblInstruction.Visible = false;
            //lblRTF
            this.lblRTF.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRTF.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblRTF.Location = new System.Drawing.Point(5, 8);
            this.lblRTF.Multiline = true;
            this.lblRTF.BorderStyle = BorderStyle.None;
            this.lblRTF.ReadOnly = true;
            this.lblRTF.BackColor = System.Drawing.SystemColors.Window;
            this.lblRTF.Name = "lblRTF";
            this.lblRTF.Size = new System.Drawing.Size(215, 14);
            this.lblRTF.TabIndex = 3;
            this.lblRTF.Text = "lblRTF";
            this.lblRTF.Visible = false;
            // 
            // QuestionPanel
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.navBarPlaceHolder);
            this.Location = new System.Drawing.Point(40, 78);
            this.Name = "QuestionPanel";
            this.Size = new System.Drawing.Size(241, 267);
            this.panelMain.ResumeLayout(false);
            this.panelQuesText.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Gui communication
        #region Question change

        /// <summary>
        /// The navigator is 1-based. With 5 questions, NewIndex 3 calls GotoQuestion(2), while
        /// NewIndex 6 fails the 5 &lt; 5 test and calls GotoSurvey. The displayed index is then
        /// read back from the engine rather than taken from the event.
        /// </summary>
        protected virtual void navigator_IndexChanged(object sender,IdxChangeEventArgs e)
        {
            if ( (e.NewIndex - 1) < mSurveyEngine.Survey.Questions.Count)
            {
                mSurveyEngine.GotoQuestion ( e.NewIndex - 1 );
            }
            else
            {
                mSurveyEngine.GotoSurvey();
            }
            //get question index from engine itself, just in case survey was resinitialized
            e.DisplayIdx = mSurveyEngine.CurrQuestionIdx + 1;
        }

        #endregion
        #region Question managment
        /// <summary>
        /// Children are copied into an array first, because disposing a WinForms control removes it
        /// from its parent's Controls collection. Disposing while enumerating the live collection
        /// would skip items. Clear then removes anything that is left.
        /// </summary>
        protected void ClearPanel()
        {
            try
            {
                Control[] lControls = new Control[panelQuestionSpec.Controls.Count];
                panelQuestionSpec.Controls.CopyTo(lControls, 0);
                foreach( Control lControl in lControls)
                {
                    if (lControl != null)
                    {
                        try
                        {
                            lControl.Dispose();
                        }
                        catch (Exception inException)
                        {
                            inException.ToString();
                        }

                    }
                }
                panelQuestionSpec.Controls.Clear();
            }
            catch(Exception inException)
            {
                inException.ToString();
            }
        }

        /// <summary>
        /// Called when a survey loads. It sizes the navigator to the new question count, returns it
        /// to position 1 and detaches the old renderer. It neither clears nor re-renders the panel.
        /// </summary>
        virtual public void Reset()
        {
            try
            {
                navigator.DisplayCount = mSurveyEngine.Survey.Questions.Count;
                navigator.Count = mSurveyEngine.Survey.Questions.Count;
                navigator.Index = 1;
                navigator.DisplayIdx = 1;

                if(mQuestion != null)
                {
                    mQuestion.Dettach();
                }
            }
            catch(Exception inException)
            {
                inException.ToString();
            }
        }
         
        virtual public void RenderQuestion(Question inQues)
        {
            bool visabilityState = Visible;
            try
            {
                // Does nothing while the panel is hidden or preview is off. OnVisibleChanged
                // renders the current item once the panel becomes visible again.
                if (EffectiveActive && Visible)			
                {
                    mHandleVisabilityChange = false;
                    // The control is hidden and layout suspended while the renderer is rebuilt.
                    // The original visibility, captured in visabilityState, is restored on both
                    // exit paths.
                    Visible = false;
                    panelMain.SuspendLayout();
                    panelQuesText.SuspendLayout();

                    // The renderer works on a copy. The ID is set on the copy so that it carries
                    // the same identity as the source question.
                    Question lClonedQuest = inQues.Clone(null, true);
                    lClonedQuest.ID = inQues.ID;

                    // Heights go back to the designer sizes, 232 and 162, so every render starts
                    // from the same geometry.
                    panelMain.Height = 231 + 1;
                    panelQuestionSpec.Height = 161 + 1;
                    navigator.Visible = true;
                    panelMain.Visible = true;

                    if (mQuestion != null)
                    {
                        mQuestion.Dettach();
                    }
                
                    ClearPanel();

                    switch (lClonedQuest.QuestionType)
                    {
                        case eQuestionType.eqtAmerican:
                            mQuestion = new SurveyToGo.QuestionsGUI.QuestionAmerican(lClonedQuest);
                            break;
                        case eQuestionType.eqtFreeText:
                            mQuestion = new QuestionFreeText(lClonedQuest);
                            break;
                        case eQuestionType.eqtNumeric:
                            // Numeric questions use one of two renderers, chosen by
                            // ShowNumericPanel.
                            if (lClonedQuest.ShowNumericPanel)
                            {
                                mQuestion = new SurveyToGo.QuestionsGUI.QuestionNumeric(lClonedQuest);
                            }
                            else
                            {
                                mQuestion = new SurveyToGo.QuestionsGUI.QuestionNumericNoPanel(lClonedQuest);
                            }
                            break;
                        case eQuestionType.eqtYesNo:
                            mQuestion = new SurveyToGo.QuestionsGUI.QuestionYesNo(lClonedQuest);
                            break;
                        case eQuestionType.eqtMultiSelect:
                            mQuestion = new SurveyToGo.QuestionsGUI.QuestionMSelect(lClonedQuest);
                            break;
                        case eQuestionType.eqtScale:
                            mQuestion = new QuestionScale(lClonedQuest);
                            break;
                        case eQuestionType.eqtRating:
                            mQuestion = new QuestionRating(lClonedQuest);
                            break;
                        case eQuestionType.eqtMatrix:
                            mQuestion = new QuestionMatrix(lClonedQuest);
                            break;
                        case eQuestionType.eqtMultiTopics:
                            mQuestion = new QuestionMultiTopcis(lClonedQuest);
                            break;
                        case eQuestionType.eqtNoQuestion:
                            mQuestion = new QuestionNoQuestion(lClonedQuest);
                            break;
                        case eQuestionType.eqtDateTime:
                            mQuestion = new QuestionDateTime(lClonedQuest);
                            break;
                        case eQuestionType.eqtCounters:
                            mQuestion = new QuestionCounters(lClonedQuest);
                            break;
                        case eQuestionType.eqtStopper:
                            mQuestion = new QuestionStopper(lClonedQuest);
                            break;
                        case eQuestionType.eqtMultiText:
                            mQuestion = new QuestionMultiText(lClonedQuest);
                            break;
                        case eQuestionType.eqtMultiNumeric:
                            mQuestion = new QuestionMultiNumeric(lClonedQuest);
                            break;
                        case eQuestionType.eqtMultimedia:
                            mQuestion = new QuestionMultimedia(lClonedQuest);
                            break;
                        // An unhandled question type runs Done, which hides panelMain. Layout and
                        // visibility are restored before the early return, and finally still
                        // re-enables visibility handling.
                        default:
                            Done();
                            panelQuesText.ResumeLayout();
                            panelMain.ResumeLayout();
                            this.Visible = visabilityState;
                            return;
                    }
                    // Hands all shared display controls and this container to the renderer, then
                    // mirrors its right-to-left setting on the navigator.
                    mQuestion.Attach(lblRTF, lblQText, lblError, lblInstruction, panelQuestionSpec, panelQuesText, checkNoAnswer, this, null, checkEndOfList);
                    navigator.RightAligned = mQuestion.RTL;
                    mQuestion.DoRelayout(null);

                    panelQuesText.ResumeLayout();
                    panelMain.ResumeLayout();
                    this.Visible = visabilityState;
                }
            }
            catch (Exception inException)
            {
                // Exceptions are swallowed; finally turns visibility handling back on even when
                // rendering fails.
                inException.ToString();
            }
            finally
            {
                mHandleVisabilityChange = true;
            }
        }

        /// <summary>
        /// Exceptions from rendering are ignored, as in the other update paths.
        /// </summary>
        virtual public void UpdateChapter(Chapter inChapter)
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

        private void RenderChapter(Chapter inChapter)
        {
            // A chapter is previewed by rendering a header question built from it.
            Question lChapterHeader = Question.CreateChapterHeader( inChapter, 1 );
            RenderQuestion(lChapterHeader);
        }

        virtual public void UpdateQuestion(Question inQues)
        {
            try
            {
                if (EffectiveActive)
                {
                    // The XOR is true when the question-text mode no longer matches the label. For
                    // example, label visible with EffectiveUseRTF true gives true ^ false, a full
                    // render. Label visible with RTF off gives true ^ true, an in-place text
                    // update.
                    if ( lblQText.Visible ^ !inQues.EffectiveUseRTF )
                    {
                        RenderQuestion(inQues);
                    }
                    else
                    {
                        // lblQText auto-sizes within a fixed 220-pixel width, so longer text grows
                        // its height. A height change forces a full render so the controls below
                        // are laid out again.
                        int lPrevHeight = lblQText.Height;
                        lblQText.Text = inQues.TranslatedText;
                        try
                        {
                            // RichTextBox.Rtf throws on text that is not valid RTF. The error is
                            // ignored, leaving the previous RTF content in place.
                            lblRTF.Rtf = inQues.TranslatedRtfText;
                        }
                        catch {};

                        if (lblQText.Height != lPrevHeight)
                        {
                            RenderQuestion(inQues);
                        }
                    }

                    // The renderer refreshes only while the panel is visible, after whichever text
                    // or render path ran above.
                    if(mQuestion != null && this.Visible)
                    {
                        mQuestion.UpdateRender ();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Detaches the renderer and then shows the done screen. Any exception stops the sequence
        /// silently.
        /// </summary>
        virtual public void Done()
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
        /// Hiding panelMain leaves only the navigator. The method is virtual so a derived panel can
        /// show something else instead.
        /// </summary>
        protected virtual void DisplayDoneScreen()
        {
            panelMain.Visible = false;
        }

        private void checkNoAnswer_CheckStateChanged(object sender, System.EventArgs e)
        {
            // Uses mQuestion without a null check.
            mQuestion.SetAnswerNull(checkNoAnswer.Checked);
        }
        #endregion

        /// <summary>
        /// The usable height offered to the container is 5 pixels less than panelMain.
        /// </summary>
        public int GetMaxHeight()
        {
            return (panelMain.Height-5);
        }

        #region QuestionContainer Overrides
        /// <summary>
        /// The control the renderer sees as its container is this panel itself.
        /// </summary>
        public Control ContainerControl
        {
            get { return this; }
        }
        #endregion
        #endregion

        #region event handling
        private void mSurveyEngine_ChapterDataChanged(Chapter inChapter)
        {
            if (this.EffectiveActive)
            {
                UpdateChapter(inChapter);
            }
        }

        private void mSurveyEngine_QuestionDataChanged ( Question inQuestion )
        {
            if (this.EffectiveActive)
            {
                UpdateQuestion ( inQuestion );
            }
        }

        private void mSurveyEngine_QuestionStructChanged ( Question inQuestion )
        {
            if (this.EffectiveActive)
            {
                RenderQuestion ( inQuestion );
            }
        }

        private void mSurveyEngine_QuestionTypeChanged( Question inQuestion )
        {
            if (this.EffectiveActive)
            {
                RenderQuestion ( inQuestion );
            }
        }

        /// <summary>
        /// True only when the panel is active and auto-preview was enabled through InitOptions.
        /// </summary>
        private bool EffectiveActive
        {
            get
            {
                return (mIsActive && mAutoPreview);
            }
        }

        private void mSurveyEngine_SelectedItemChanged(object sender, EventArgs e)
        {
            DoShowCurrentItem();
        }

        /// <summary>
        /// Shared by selection and language changes. No selection hides the panel, a chapter shows
        /// its header, and a question renders and then moves the navigator to the engine's index
        /// plus one. Exceptions are ignored.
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
                            navigator.Index = mSurveyEngine.CurrQuestionIdx + 1;
                            navigator.DisplayIdx = navigator.Index;
                            this.Visible = true;
                            break;
                    }
                }
                catch { }
            }
        }

        private void mSurveyEngine_SurveyLoaded(object sender, EventArgs e)
        {
            Reset();
        }

        private void mSurveyEngine_QuestionExclutionChanged(Question inQuestion)
        {
            // Re-renders only when the exclusion change concerns the question currently shown,
            // matched by mIdx.
            if (EffectiveActive && mQuestion!=null && mQuestion.mIdx==inQuestion.mIdx)
            {
                RenderQuestion(inQuestion);
            }
        }

        /// <summary>
        /// Runs for both additions and removals. It resizes the navigator and leaves its current
        /// position unchanged.
        /// </summary>
        private void NumOfQuestionsChanged(Question inQuestion)
        {
            navigator.DisplayCount = mSurveyEngine.Survey.Questions.Count;
            navigator.Count = mSurveyEngine.Survey.Questions.Count;
        }
        #endregion


    }
}
