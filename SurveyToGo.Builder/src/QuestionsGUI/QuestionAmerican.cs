/*
 * Renders a single-choice question in one of five mutually exclusive modes picked from the
 * question settings: a drop-down combo, a list box, an auto-complete text box with a suggestion
 * list, clickable links, or radio buttons with plain labels for non-selectable answers. Render
 * calls InitRender to build fresh controls for the chosen mode plus one "other specify" editor,
 * numeric or text depending on the input flags, then restores the stored selection, adds the
 * controls to AnswerPanel and requests a relayout. ReArrangeAnswerPanel shows or hides the editor
 * from the current answer, and ReArrangeControls stacks everything top to bottom. Each selection
 * handler resets the subject answer, stores the chosen answer ID, copies editor text when an
 * other-specify answer is picked, relays out, and then lets AutoAdvance report the answer only
 * while the editor is hidden. DetachSpecific disposes the unparented editors, unhooks the timer
 * and drops every control reference.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using SurveyToGo.Logic;
using SurveyToGo.Pocket;
using SurveyToGo.ControlLib.Pocket;
using SurveyToGo.CoreLib;
using SurveyToGo.Resources;
using SurveyToGo.ExecuteEngines;


namespace SurveyToGo.QuestionsGUI
{
    /// <summary>
    /// Which control fields are non-null depends on the render mode chosen in InitRender; code for
    /// one mode only touches that mode's fields, plus whichever other-specify editor
    /// mIsOtherAnswerNumeric selects.
    /// </summary>
    public sealed class QuestionAmerican : PocketQuestion
    {
        /// <summary>
        /// Kept parallel to Answers by position: entry i belongs to Answers[i], holding a
        /// WrappingRadioButton, a Label for a non-selectable answer, or null for a hidden answer,
        /// so index-based loops stay aligned.
        /// </summary>
        private List<Control> mRadios;
        /// <summary>
        /// Same positional layout as mRadios for links mode: a LinkLabel per visible answer and
        /// null for each hidden one.
        /// </summary>
        private ArrayList mLinks;
        private ComboBox mCombo;
        /// <summary>
        /// Used both as the list in list mode and as the suggestion list handed to the
        /// auto-complete text box.
        /// </summary>
        private ListBox mList;
        private AutoCompleteTextBox mTextBox;
        private TextBox mTextBoxOtherAnswer;
        private SPNumEdit mNumBoxOtherAnswer;
        private LinkLabel mClickLabel;
        /// <summary>
        /// Auto-complete items cached across renders; InitRender builds them only when this is
        /// null, and ResetQuestion and ClearQuestion null it so the next render rebuilds them from
        /// the current answers and visibility.
        /// </summary>
        private AutoCompleListItem[] mItems;
        private Timer mTimer;
        /// <summary>
        /// Fixed at construction; decides which of the two editors InitRender creates, so the other
        /// editor field stays null for the lifetime of this object.
        /// </summary>
        private bool mIsOtherAnswerNumeric;

        /// <summary>
        /// Both comment strings are copied from the current subject answer at each Render.
        /// </summary>
        private string mComment = string.Empty;
        private string mAnswerComment = string.Empty;
        
        public QuestionAmerican( Question inBaseQues )
            : base( inBaseQues )
        {
            // With no base question the flag keeps its default false, so the text editor is used.
            if( inBaseQues != null )
            {
                // Either integer-only or numeric-only input switches the other-specify editor to
                // the numeric edit control.
                mIsOtherAnswerNumeric = inBaseQues.OnlyIntegerInput || inBaseQues.OnlyNumericInput;//QPP-5949
            }
        }

        /// <summary>
        /// Dropping the cache makes the next InitRender rebuild the auto-complete items.
        /// </summary>
        public override void ResetQuestion()
        {
            mItems = null;
        }

        public override void ClearQuestion()
        {
            mItems = null;
        }

        //QPP-25731
        protected override void DetachSpecific()
        {
            // The base detach runs first, before this class releases its own controls.
            base.DetachSpecific();

            if( mTextBoxOtherAnswer != null )
            {
                // An editor still attached to a parent is not disposed here; only unparented ones,
                // such as the editor of a mode where it was never added, are disposed, but the
                // reference is dropped below either way.
                if( mTextBoxOtherAnswer.Parent == null )
                {
                    mTextBoxOtherAnswer.Dispose();
                    mTextBoxOtherAnswer = null;
                }
            }

            if( mNumBoxOtherAnswer != null )
            {
                if( mNumBoxOtherAnswer.Parent == null )
                {
                    mNumBoxOtherAnswer.Dispose();
                    mNumBoxOtherAnswer = null;
                }
            }

            if( mTimer != null )
            {
                // The handler is removed before disposal so the timer no longer points back at
                // this question.
                mTimer.Tick -= new EventHandler( mTimer_Tick );
                mTimer.Dispose();
            }
            // Every control reference is cleared, so the next Render must rebuild all of them
            // through InitRender.
            mRadios = null;
            mLinks = null;
            mCombo = null;
            mList = null;
            mTextBox = null;
            mTextBoxOtherAnswer = null;
            mNumBoxOtherAnswer = null;
            mItems = null;
            mClickLabel = null;
        }

        public override void Render()
        {
            // Controls are recreated on every render; nothing below reuses controls from a
            // previous render except the cached mItems.
            InitRender();

            bool showOtherSpecify = false;
            // -1 stands for "no stored selection" in the matching loops below.
            int selectedAnswerId = -1;
            try
            {
                // An empty answer maps to -1; otherwise the stored answer ID is used, e.g. an
                // answer with IDAnswer 30 gives selectedAnswerId 30.
                selectedAnswerId = ( !CurrSubjectAnswer.IsEmpty() ? CurrSubjectAnswer.IDAnswer : -1 );
                mComment = CurrSubjectAnswer.AdditionalText;
                mAnswerComment = CurrSubjectAnswer.AnswerComment;
            }
            catch( Exception e )
            {
                // Any failure reading the current answer is swallowed and treated as no selection,
                // so nothing is preselected.
                e.ToString();
                selectedAnswerId = -1;
            }

            // The mode flags are tested in this order, so RenderCombo wins over RenderList, which
            // wins over AutoComplete; links and radios are the fallback.
            if( mLogicQuestion.RenderCombo )
            {
                // Cleared first so that when the stored ID matches no item, for example because
                // that answer is hidden, the combo shows no selection.
                mCombo.SelectedIndex = -1;
                // This marks the editor for adding when any answer is other-specify, even a hidden
                // or unselected one; whether it is visible is decided later in
                // ReArrangeAnswerPanel.
                for( int i = 0; i < Answers.Count; i++ )
                {
                    if( Answers[ i ].IsOtherSpecify )
                    {
                        showOtherSpecify = true;
                    }
                }
                // The combo holds only visible answers, so positions differ from Answers and
                // matching is by ID: with IDs 10, 20, 30 and 20 hidden, the items are 10 and 30,
                // and a stored 30 gives SelectedIndex 1.
                for( int i = 0; i < mCombo.Items.Count; i++ )
                {
                    if( ( (AnswerItem)mCombo.Items[ i ] ).AnswerId == selectedAnswerId )
                    {
                        mCombo.SelectedIndex = i;
                    }
                }
                // Added after the selection is set so the panel receives the combo already showing
                // the stored choice.
                AnswerPanel.Controls.Add( mCombo );
            }
            else if( mLogicQuestion.RenderList )
            {
                // Same reset-then-match-by-ID scheme as the combo, because hidden answers are left
                // out of the list items too.
                mList.SelectedIndex = -1;
                for( int i = 0; i < Answers.Count; i++ )
                {
                    if( Answers[ i ].IsOtherSpecify )
                    {
                        showOtherSpecify = true;
                    }
                }
                for( int i = 0; i < mList.Items.Count; i++ )
                {
                    if( ( (AnswerItem)mList.Items[ i ] ).AnswerId == selectedAnswerId )
                    {
                        mList.SelectedIndex = i;
                    }
                }
                AnswerPanel.Controls.Add( mList );
            }
            else if( mLogicQuestion.AutoComplete )
            {
                // The auto-complete box restores the selection by answer ID.
                mTextBox.SetSelected( selectedAnswerId );
                AnswerPanel.Controls.Add( mTextBox );
                // The suggestion list is added next to the text box because SetItemsAndListBox
                // ties the two together in InitRender.
                AnswerPanel.Controls.Add( mList );
            }
            else
            {
                if( LogicQuestion.RenderAsLinks == true )
                {
                    // Links mode does not restore selectedAnswerId; it resets the subject answer
                    // instead, and each click answers and advances at once.
                    ResetSubjectAnswer();
                    foreach( LinkLabel link in mLinks )
                    {
                        AnswerPanel.Controls.Add( link );
                    }
                }
                else
                {
                    // Walks Answers and mRadios by the same index, which holds because InitRender
                    // added one entry, possibly null, per answer.
                    for( int i = 0; i < Answers.Count; i++ )
                    {
                        Answer tmpAnswer = Answers[ i ];
                        bool tmpIsSelected = ( tmpAnswer.ID == selectedAnswerId );

                        if( tmpAnswer.IsOtherSpecify )
                        {
                            showOtherSpecify = true;
                        }

                        if( mRadios[ i ] != null )
                        {
                            // Labels for non-selectable answers are added to the panel but have no
                            // checked state to restore.
                            if( mRadios[ i ] is WrappingRadioButton )
                            {
                                ( (WrappingRadioButton)mRadios[ i ] ).Checked = tmpIsSelected;
                            }
                            AnswerPanel.Controls.Add( mRadios[ i ] );
                        }
                    }
                }
            }
            
            if(LogicQuestion.ShowAddComment)
            {
                AnswerPanel.Controls.Add(mClickLabel);                
            } 
            
            // The editor starts hidden, as set in InitRender; the stored additional text is put
            // back before it is added, which also raises its TextChanged handler.
            if( showOtherSpecify )
            {
                if( mIsOtherAnswerNumeric )
                {
                    mNumBoxOtherAnswer.Text = CurrSubjectAnswer.AdditionalText;
                    AnswerPanel.Controls.Add( mNumBoxOtherAnswer );
                }
                else
                {
                    mTextBoxOtherAnswer.Text = CurrSubjectAnswer.AdditionalText;
                    AnswerPanel.Controls.Add( mTextBoxOtherAnswer );
                }
            }

            DoRelayout( null );
        }

        /// <summary>
        /// Decides whether the other-specify editor is visible from the current answer, then lets
        /// ReArrangeControls position everything and returns the lowest bottom it reports.
        /// </summary>
        protected override int ReArrangeAnswerPanel( RearrangeArgs inArgs )
        {
            int bottom = -1;
            bool showOtherSpecify = false;

            // An empty answer or a negative answer ID leaves the editor hidden.
            if( !CurrSubjectAnswer.IsEmpty() )
            {
                if( CurrSubjectAnswer.IDAnswer >= 0 )
                {
                    // CheckOtherSpec is always false in auto-complete mode, so the editor never
                    // shows there.
                    showOtherSpecify = CheckOtherSpec( CurrSubjectAnswer.IDAnswer );
                }
            }

            if( showOtherSpecify )
            {
                // While an other-specify answer is chosen, each relayout shows, focuses and
                // selects the editor text, so typing replaces the existing text; its width follows
                // MaxWidth.
                if( mIsOtherAnswerNumeric )
                {
                    mNumBoxOtherAnswer.Visible = true;
                    mNumBoxOtherAnswer.Focus();
                    mNumBoxOtherAnswer.SelectAll();
                    mNumBoxOtherAnswer.Width = MaxWidth;
                }
                else
                {
                    mTextBoxOtherAnswer.Visible = true;
                    mTextBoxOtherAnswer.Focus();
                    mTextBoxOtherAnswer.SelectAll();
                    mTextBoxOtherAnswer.Width = MaxWidth;
                }
            }
            else
            {
                if( mIsOtherAnswerNumeric )
                {
                    // The null checks matter after DetachSpecific, which clears both editor
                    // fields.
                    if( mNumBoxOtherAnswer != null )
                    {
                        mNumBoxOtherAnswer.Visible = false;
                    }
                }
                else
                {
                    if( mTextBoxOtherAnswer != null )
                    {
                        mTextBoxOtherAnswer.Visible = false;
                    }
                }
            }

            bottom = ReArrangeControls(showOtherSpecify);

            return bottom;
        }

        /// <summary>
        /// Places the mode's controls from top down and returns the bottom of the last placed
        /// control, or -1 when nothing visible was placed and no comment link is shown.
        /// </summary>
        private int ReArrangeControls(bool inShowOtherSpecify)
        {
            int bottom = -1;
            int top = 0;
            // Gap between stacked controls, scaled by the screen factor.
            int vSpacing = Scaler.GetFactorY(5);
            //set the top and width positions of the answers
            if( mLogicQuestion.RenderCombo )
            {
                // The combo keeps the location set in InitRender, where the editor's Top was also
                // placed just under it; here only the running top and bottom are advanced.
                top = mCombo.Bottom + vSpacing;
                mCombo.Width = MaxWidth;
                bottom = mCombo.Bottom;
                if( inShowOtherSpecify )
                {
                    if( mIsOtherAnswerNumeric )
                    {
                        // With the editor showing, both top and bottom move past it including one
                        // spacing, so the comment link lands below the editor.
                        bottom = top = mNumBoxOtherAnswer.Bottom + vSpacing;
                    }
                    else
                    {
                        bottom = top = mTextBoxOtherAnswer.Bottom + vSpacing;
                    }
                }
            }
            else if( mLogicQuestion.RenderList )
            {
                // The list fills the requested answer area: e.g. with a requested size of 200,
                // spacing 5, the comment link shown (16) and a 20-high editor, the list gets 200 -
                // 5 - 16 - (20 + 5) = 154.
                int tmpListHeight = QuestionAnswerRequestedSize - vSpacing;
                if (base.LogicQuestion.ShowAddComment)
                {
                    tmpListHeight -= Scaler.GetFactorY(16);
                }
                mList.Width = MaxWidth - Scaler.GetFactorX(5);
                if( inShowOtherSpecify )
                {
                    if( mIsOtherAnswerNumeric )
                    {
                        mList.Height = tmpListHeight - (mNumBoxOtherAnswer.Height + vSpacing);
                        // The editor is repositioned under the resized list, because the list
                        // height changes with the space taken by the editor and comment link.
                        mNumBoxOtherAnswer.Top = mList.Bottom + vSpacing;                        
                        top = bottom = mNumBoxOtherAnswer.Bottom;
                    }
                    else
                    {
                        mList.Height = tmpListHeight - (mTextBoxOtherAnswer.Height + vSpacing);
                        mTextBoxOtherAnswer.Top = mList.Bottom + vSpacing;
                        top = bottom = mTextBoxOtherAnswer.Bottom;
                    }
                }
                else
                {
                    mList.Height = tmpListHeight;
                    top = bottom = mList.Bottom;
                }
            }
            else if( mLogicQuestion.AutoComplete )
            {
                // Auto-complete sizes itself from the area left with the SIP shown; the suggestion
                // list sits 1 pixel under the text box and takes the remaining height.
                int tmpListHeight = QuestionAnswerRequestedSizeWithSIP - 1;
                if (base.LogicQuestion.ShowAddComment)
                {
                    tmpListHeight -= Scaler.GetFactorY(16);
                }
                mTextBox.Top = top;
                mTextBox.Width = MaxWidth;
                mList.Top = mTextBox.Bottom + 1;
                mList.Width = MaxWidth;
                mList.Height = tmpListHeight - (mTextBox.Height + 1);
                top = bottom = mList.Bottom;
            }
            else
            {
                if( LogicQuestion.RenderAsLinks == true )
                {
                    LinkLabel tmpLabel;
                    Answer tmpAnswer;
                    bool tmpVisible;
                    List<int> invisibles = InvisibleAnswerIndices;

                    for( int i = 0; i < Answers.Count; i++ )
                    {
                        tmpAnswer = Answers[ i ];
                        // Visibility is checked by the answer's Index value, not by loop position
                        // i.
                        tmpVisible = ( invisibles.IndexOf( tmpAnswer.Index ) == -1 );

                        tmpLabel = (LinkLabel)mLinks[ i ];
                        // Null entries are hidden answers that never got a link.
                        if( tmpLabel != null )
                        {
                            tmpLabel.Top = top;
                            // Equal minimum and maximum widths with a zero height and AutoSize
                            // make the label wrap its text to the panel width and grow in height
                            // as needed.
                            tmpLabel.MinimumSize = tmpLabel.MaximumSize = new Size( MaxWidth - Scaler.GetFactorX(5),0);
                            tmpLabel.AutoSize = true;
                            // Only visible entries advance the running top; an entry whose answer
                            // is now hidden keeps its position but takes no space.
                            if(tmpVisible)
                            {
                                top += tmpLabel.Height + vSpacing;
                                bottom = tmpLabel.Bottom;
                            }
                        }
                    }
                }
                else
                {
                    Control tmpControl;
                    Answer tmpAnswer;
                    bool tmpVisible;
                    List<int> invisibles = InvisibleAnswerIndices;
                    // Tab order follows display order, and the editor takes the tab index right
                    // after its radio button.
                    int tabIndex = 0;
                    for( int i = 0; i < Answers.Count; i++ )
                    {
                        tmpAnswer = Answers[ i ];
                        tmpVisible = ( invisibles.IndexOf( tmpAnswer.Index ) == -1 );

                        tmpControl = mRadios[ i ];
                        if( tmpControl != null )
                        {
                            tmpControl.Top = top;
                            tmpControl.TabIndex = tabIndex++;
                            // Same fixed-width, free-height sizing as the links, so long answer
                            // texts wrap.
                            tmpControl.MinimumSize = tmpControl.MaximumSize = new Size( MaxWidth, 0 );
                            if( tmpControl is WrappingRadioButton )
                            {
                                ( (WrappingRadioButton)tmpControl ).AutoSize = true;
                            }
                            if(tmpVisible)
                            {
                                top += tmpControl.Height + vSpacing;
                                bottom = tmpControl.Bottom;
                            }
                            // The editor is placed directly under the checked other-specify radio,
                            // inside the list rather than at its end: with radios A, Other, C and
                            // Other checked, the order becomes A, Other, editor, C.
                            if( tmpAnswer.IsOtherSpecify && tmpControl is RadioButton && ( (RadioButton)tmpControl ).Checked )
                            {
                                if( mIsOtherAnswerNumeric )
                                {
                                    mNumBoxOtherAnswer.Top = top;                                    
                                    top += mNumBoxOtherAnswer.Height + vSpacing;
                                    bottom = mNumBoxOtherAnswer.Bottom;
                                    mNumBoxOtherAnswer.TabIndex = tabIndex++;
                                }
                                else
                                {
                                    mTextBoxOtherAnswer.Top = top;
                                    top += mTextBoxOtherAnswer.Height + vSpacing;
                                    bottom = mTextBoxOtherAnswer.Bottom;
                                    mTextBoxOtherAnswer.TabIndex = tabIndex++;
                                }
                            }
                        }
                    }
                }
            }

            // The comment link always goes last, below whatever was placed, with a fixed scaled
            // height of 16.
            if (base.LogicQuestion.ShowAddComment)
            {
                mClickLabel.Width = MaxWidth - Scaler.GetFactorX(2);
                mClickLabel.Top = top;
                mClickLabel.Height = Scaler.GetFactorY(16);
                bottom = mClickLabel.Bottom;
            }

            // SetSIP gets true in auto-complete mode; otherwise it follows whether the
            // other-specify editor currently has focus.
            if( mLogicQuestion.AutoComplete )
            {
                SetSIP( true );
            }
            else
            {
                if( mIsOtherAnswerNumeric )
                {
                    SetSIP( mNumBoxOtherAnswer.Focused );
                }
                else
                {
                    SetSIP( mTextBoxOtherAnswer.Focused );
                }
            }

            return bottom;            
        }
        
        /// <summary>
        /// Runs the base render first, then creates the other-specify editor, the optional comment
        /// link and the controls of exactly one render mode.
        /// </summary>
        private void InitRender()
        {
            base.Render();            
            int vSpacing = Scaler.GetFactorY(5);
            List<int> invisibles = InvisibleAnswerIndices;
            
            // A new comment link is built on each render.
            if (base.LogicQuestion.ShowAddComment)
            {
                mClickLabel = new LinkLabel();
                mClickLabel.Text = ResMgr.GetString((Enum)eQuestionStrings.QuestionsAddComment);
                mClickLabel.TextAlign = RTL ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;//QPP-7606 We set a ContentAlignment according to RTL value.
                mClickLabel.Click += new EventHandler(mClickLabel_Click);
                mClickLabel.Font = FontLib.PDAAnswerFonts.Tahoma7BoldUnderLine;
                mClickLabel.Left = Scaler.GetFactorX(7);
                mClickLabel.Width = MaxWidth - Scaler.GetFactorX(2);
                mClickLabel.Tag = 0;
            }

            // Only one editor is created, so the field for the other kind stays null.
            if( mIsOtherAnswerNumeric )
            {
                mNumBoxOtherAnswer = Collector.Create( new SPNumEdit() );
                mNumBoxOtherAnswer.Left = Scaler.GetFactorX(5);
                // This branch runs only when one of the two input flags is set; numeric-only gives
                // a numeric editor, otherwise integer input is used.
                mNumBoxOtherAnswer.InputType = ( LogicQuestion.OnlyNumericInput ) ? eSPNumEditType.enterNumeric : eSPNumEditType.enterInteger;
                mNumBoxOtherAnswer.TextChanged += new EventHandler( mOtherAnswer_TextChanged );
                mNumBoxOtherAnswer.Visible = false;
            }
            else
            {
                mTextBoxOtherAnswer = Collector.Create( new TextBox() );
                mTextBoxOtherAnswer.Left = Scaler.GetFactorX(5);
                mTextBoxOtherAnswer.TextChanged += new EventHandler( mOtherAnswer_TextChanged );
                mTextBoxOtherAnswer.Visible = false;
                // The medium-size option turns the text editor into a multiline box 80 scaled
                // units high.
                if (base.LogicQuestion.MediumSizeTextBox)
                {
                    mTextBoxOtherAnswer.Multiline = true;                    
                    mTextBoxOtherAnswer.Height = Scaler.GetFactorY((int) 80);
                }
            }

            if( mLogicQuestion.RenderCombo )
            {
                mCombo = Collector.Create( new ComboBox() );
                mCombo.Visible = true;
                mCombo.Location = Scaler.CreatePoint( 5, 2 );
                mCombo.Font = AnswerFont;
                if( RTL ) mCombo.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                // DropDownList stops free typing, so a selection always maps to one of the
                // AnswerItem entries.
                mCombo.DropDownStyle = ComboBoxStyle.DropDownList;

                // Hidden answers are left out, which is why later code matches combo items by
                // AnswerId rather than by position.
                for( int i = 0; i < Answers.Count; i++ )
                {
                    if(invisibles.IndexOf(base.Answers[i].Index) == -1)
                    {
                        mCombo.Items.Add(new AnswerItem(base.Answers[i]));
                    }                    
                }

                // The handler is attached after the items are filled.
                mCombo.SelectedIndexChanged += new EventHandler( this.answerChanged_combo );
                if( mIsOtherAnswerNumeric )
                {
                    // Initial editor position just under the combo; ReArrangeControls keeps this
                    // position in combo mode.
                    mNumBoxOtherAnswer.Top = mCombo.Bottom + vSpacing;
                }
                else
                {
                    mTextBoxOtherAnswer.Top = mCombo.Bottom + vSpacing;
                }
            }
            else if( mLogicQuestion.RenderList )
            {
                mList = Collector.Create( new ListBox() );
                mList.Visible = true;
                mList.Location = Scaler.CreatePoint( 5, 2 );
                mList.Font = AnswerFont;
                // The horizontal scrollbar is on unless the question turns it off.
                mList.HorizontalScrollbar = !mLogicQuestion.DoNotShowHScrollInList;
                if( RTL ) mList.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                
                for( int i = 0; i < Answers.Count; i++ )
                {
                    if(invisibles.IndexOf(base.Answers[i].Index) == -1)
                    {
                        mList.Items.Add(new AnswerItem(base.Answers[i]));
                    }
                }
                
                mList.SelectedIndexChanged += new EventHandler(this.answerChanged_list);
                if( mIsOtherAnswerNumeric )
                {
                    mNumBoxOtherAnswer.Top = mList.Bottom + vSpacing;
                }
                else
                {
                    mTextBoxOtherAnswer.Top = mList.Bottom + vSpacing;
                }
            }
            else if( mLogicQuestion.AutoComplete )
            {
                mTextBox = Collector.Create( new AutoCompleteTextBox() );
                // A partial-list setting gives the text box a partial list and the long
                // auto-complete message as its text.
                if (mLogicQuestion.AutoCompleteNotFullList)
                {
                    mTextBox.PartialList = true;
                    mTextBox.PartialListText = ResMgr.GetString((Enum)PocketQuestion.eQuestionStrings.QuestionsAutoCompleteLong);
                }
                mTextBox.Visible = true;
                mTextBox.Location = Scaler.CreatePoint( 5, 2 );
                mTextBox.Font = AnswerFont;
                mTextBox.GotFocus += new EventHandler( mTextBox_GotFocus );
                mTextBox.IndexChanged += new AutoCompleteTextBox.IndexChangedHandler( mTextBox_IndexChanged );
                if( RTL )
                {
                    mTextBox.TextAlign = HorizontalAlignment.Right;
                    mTextBox.Multiline = true;
                }

                mList = Collector.Create( new ListBox() );
                mTimer = new Timer();
                mTimer.Interval = 50; //ms
                mTimer.Tick += new EventHandler( mTimer_Tick );
                // The suggestion list starts 1 pixel below the text box with a scaled height of
                // 110, later resized by ReArrangeControls.
                mList.Location = new Point( Scaler.GetFactorX(5), mTextBox.Bottom + 1 );
                mList.Height = Scaler.GetFactorY(110);

                // The cached items are reused when present, so visibility is taken as it was when
                // the cache was last built.
                if( mItems == null )
                {
                    List<AutoCompleListItem> tmpList = new List<AutoCompleListItem>();                    
                    foreach( Answer answer in Answers )
                    {
                        if(invisibles.IndexOf(answer.Index) == -1)
                        {
                            // Each item pairs the answer text with its ID, which comes back as
                            // IntID in mTextBox_IndexChanged.
                            AutoCompleListItem tmpNewItem = new AutoCompleListItem(answer.FinalText, answer.ID);                            
                            tmpList.Add( tmpNewItem );
                        }                        
                    }
                    mItems = tmpList.ToArray();
                }
                mTextBox.SetItemsAndListBox( mItems, mList, false );
                mList.HorizontalScrollbar = !mLogicQuestion.DoNotShowHScrollInList;

                if( mIsOtherAnswerNumeric )
                {
                    mNumBoxOtherAnswer.Top = mList.Bottom + vSpacing;
                }
                else
                {
                    mTextBoxOtherAnswer.Top = mList.Bottom + vSpacing;
                }
            }            
            else
            {
                if( LogicQuestion.RenderAsLinks == true )
                {
                    mLinks = new ArrayList();
                    mLinks.Capacity = Answers.Count;
                    bool visible;
                    LinkLabel tmpLink;
                    for( int i = 0; i < Answers.Count; i++ )
                    {
                        // Hidden answers still get a null slot so mLinks stays aligned with
                        // Answers.
                        visible = (invisibles.IndexOf(base.Answers[i].Index) == -1);
                        tmpLink = null;
                        if(visible)
                        {                            
                            tmpLink = Collector.Create(new LinkLabel());
                            // The answer text is padded with a space on each side.
                            tmpLink.Text = string.Format(" {0} ", Answers[i].FinalText);
                            tmpLink.Click += new EventHandler(this.answerChanged_Link);
                            tmpLink.Visible = visible;
                            tmpLink.Left = Scaler.GetFactorX(5);
                            tmpLink.TabStop = true;
                            // The default link height is passed through the screen scaler.
                            tmpLink.Height = Scaler.GetFactorY(tmpLink.Height);
                            // The answer ID in Tag is read back as an int in answerChanged_Link.
                            tmpLink.Tag = Answers[i].ID;
                            tmpLink.FlatStyle = FlatStyle.Flat;
                            
                        }
                        mLinks.Add(tmpLink);
                    }
                }
                else
                {                    
                    mRadios = new List<Control>();
                    mRadios.Capacity = Answers.Count;

                    bool visible;
                    Answer tmpAnswer;
                    for( int i = 0; i < Answers.Count; i++ )
                    {
                        tmpAnswer = Answers[ i ];
                        visible = (invisibles.IndexOf(tmpAnswer.Index) == -1);
                        Control newQuestion = null;
                        if(visible)
                        {
                            // Non-selectable answers are shown as plain labels, so they cannot be
                            // chosen in radio mode.
                            if( tmpAnswer.NotSelectable )
                            {
                                Label tmpLabel;
                                newQuestion = tmpLabel = Collector.Create( new Label() );
                                tmpLabel.Text = tmpAnswer.FinalText;
                                tmpLabel.Left = Scaler.GetFactorX(5);
                                UIHelper.SetTextPropsPDA( tmpAnswer, tmpLabel );
                                tmpLabel.FlatStyle = FlatStyle.Flat;
                                tmpLabel.Tag = tmpAnswer.ID;
                                tmpLabel.AutoSize = true;
                            }
                            else
                            {
                                WrappingRadioButton tmpButton;
                                newQuestion = tmpButton = Collector.Create( new WrappingRadioButton() );
                                tmpButton.Text = tmpAnswer.FinalText;
                                tmpButton.Click += new EventHandler( answerChanged_Radio );
                                tmpButton.Left = Scaler.GetFactorX(5);
                                tmpButton.TabStop = true;
                                UIHelper.SetTextPropsPDA( tmpAnswer, tmpButton );
                                tmpButton.AutoSize = true;
                                tmpButton.FlatStyle = FlatStyle.Flat;
                                // The answer ID in Tag is what answerChanged_Radio stores as the
                                // chosen answer.
                                tmpButton.Tag = tmpAnswer.ID;
                            }
                        }
                        mRadios.Add( newQuestion );
                    }
                }
            }
        }
        
        /// <summary>
        /// Links mode and questions with no answer topics always pass; otherwise the question must
        /// be answered and, when the chosen answer is other-specify, its additional text must be
        /// non-empty, e.g. picking "Other" with empty text fails and UpdateErrorMsgNew sets the
        /// select-answer message.
        /// </summary>
        protected override bool SpecificWasAnsweredCorrectly
        {
            get
            {
                bool tmpResult = LogicQuestion.RenderAsLinks ||
                                    IsQuestionWithNoAnswersTopics ||
                                    ( WasAnswered && ( ( !CheckOtherSpec( CurrSubjectAnswer.IDAnswer ) || CurrSubjectAnswer.AdditionalText != string.Empty ) ) );
                return tmpResult;
            }
        }

        /// <summary>
        /// True only when the ID names an existing answer flagged other-specify and the question is
        /// not auto-complete; an unknown ID leaves ans null and gives false.
        /// </summary>
        private bool CheckOtherSpec( int inID )
        {
            Answer ans;
            this.Answers.FindByID( inID, out ans );
            return ( ( ans != null ) && ( ans.IsOtherSpecify ) && !LogicQuestion.AutoComplete );
        }

        protected override void UpdateErrorMsgNew()
        {
            // The message is set only on failure; a passing check leaves ErrorMsg unchanged here.
            if( !WasAnsweredCorrectly )
            {
                ErrorMsg = ResMgr.GetString( (Enum)PocketQuestion.eQuestionStrings.QuestionsErrMsgSelectAnswer );
            }
        }
                
        #region Event Handlers

        private void mClickLabel_Click(object sender, EventArgs e)
        {
        }

        private void mTextBox_GotFocus(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Disables itself on the first tick, so each enabling gives one delayed focus on the
        /// auto-complete box.
        /// </summary>
        private void mTimer_Tick(object sender, EventArgs e)
        {
            mTimer.Enabled = false;
            if( mLogicQuestion.AutoComplete )
            {
                mTextBox.Focus();
            }
        }

        private void answerChanged_combo(object sender, EventArgs e)
        {
            // QPP-7629/7630
            if( mRendered == false )
                return;

            // The answer is reset before anything is stored, so an empty selection or a
            // non-selectable item leaves it empty and skips auto-advance.
            ResetSubjectAnswer();
            CurrSubjectAnswer.ScaleID = LogicQuestion.ScaleID;

            bool doAutoAdvance = false;
            bool showOtherSpecify = false;
            PocketQuestion.RearrangeArgs tmpArgs = new PocketQuestion.RearrangeArgs();
            if( mCombo.SelectedIndex != -1 )
            {
                AnswerItem tmpAnswer = mCombo.SelectedItem as AnswerItem;
                // Non-selectable answers are still listed in the combo; choosing one stores
                // nothing.
                if( tmpAnswer.Answer.NotSelectable == false )
                {
                    CurrSubjectAnswer.IDAnswer = tmpAnswer.AnswerId;
                    showOtherSpecify = CheckOtherSpec( tmpAnswer.AnswerId );
                    tmpArgs.ShouldScrollControl = true;
                    tmpArgs.ControlToScroll = mCombo;
                    doAutoAdvance = true;
                }
            }

            if( showOtherSpecify )
            {
                // Copies the current editor text into the new answer, since the answer was just
                // reset, and makes the editor the scroll target.
                HandleOtherSpec( tmpArgs );
            }

            // Relayout runs before AutoAdvance so the editor's visibility is already updated when
            // AutoAdvance checks it.
            DoRelayout( tmpArgs );

            ErrorMsg = string.Empty;
            if( doAutoAdvance )
            {
                AutoAdvance();
            }
        }

        private void answerChanged_list(object sender, EventArgs e)
        {
            // QPP-7629/7630
            if( mRendered == false )
                return;

            // Same flow as the combo handler: reset, store the ID when the item is selectable,
            // fill the other-specify text, relayout, then auto-advance.
            ResetSubjectAnswer();
            RearrangeArgs tmpArgs = new RearrangeArgs();
            bool showOtherSpecify = false;
            bool doAutoAdvance = false;
            CurrSubjectAnswer.ScaleID = LogicQuestion.ScaleID;
            if( mList.SelectedIndex != -1 )
            {
                AnswerItem tmpAnswer = mList.SelectedItem as AnswerItem;
                if( tmpAnswer.Answer.NotSelectable == false )
                {
                    CurrSubjectAnswer.IDAnswer = tmpAnswer.AnswerId;
                    showOtherSpecify = CheckOtherSpec( tmpAnswer.AnswerId );
                    tmpArgs.ShouldScrollControl = true;
                    tmpArgs.ControlToScroll = mList;
                    doAutoAdvance = true;
                }
            }

            if( showOtherSpecify )
            {
                HandleOtherSpec( tmpArgs );
            }

            DoRelayout( tmpArgs );            
            ErrorMsg = string.Empty;
            if( doAutoAdvance )
            {
                AutoAdvance();
            }
        }

        private void answerChanged_Link(object sender, EventArgs e)
        {
            // QPP-7629/7630
            if( mRendered == false )
                return;

            ResetSubjectAnswer();
            try
            {
                
                // Any failure while setting the scale or reading the link's Tag is swallowed,
                // leaving the answer in its reset state.
                CurrSubjectAnswer.ScaleID = LogicQuestion.ScaleID;

                LinkLabel tmpSender = sender as LinkLabel;
                int tmpID = (int)tmpSender.Tag;

                CurrSubjectAnswer.IDAnswer = tmpID;
            }
            catch { }
            ErrorMsg = string.Empty;
            // Links always report the answer with forced auto-advance, whatever the editor state.
            IdxChangeEventArgs tmpArgs = IdxChangeEventArgs.CreateEmptyArgs();
            tmpArgs.ForceAutoAdvance = true;
            OnAnswered(tmpArgs);
        }

        private void answerChanged_Radio( object sender, EventArgs e )
        {
            // QPP-7629/7630
            if( (mRendered == false) ||
                MsgBox.IsShowing ||
                Detaching == true )
                return;

            // The previous answer ID is kept so that auto-advance happens only when the choice
            // changes; clicking an already checked radio does not advance.
            int oldValue = -1;
            try
            {
                oldValue = ( !CurrSubjectAnswer.IsEmpty() ? CurrSubjectAnswer.IDAnswer : -1 );
            }
            catch( Exception exc )
            {
                exc.ToString();
                oldValue = -1;
            }

            ResetSubjectAnswer();

            PocketQuestion.RearrangeArgs tmpArgs = new PocketQuestion.RearrangeArgs();
            int newValue = -1;
            bool showOtherSpecify = false;

            CurrSubjectAnswer.ScaleID = LogicQuestion.ScaleID;
            // Finds the clicked, checked radio; label entries and hidden slots are skipped, and
            // the loop stops at the first match.
            foreach( Control tmpControl in mRadios )
            {
                if( tmpControl == null ) continue;
                RadioButton tmpButton = tmpControl as RadioButton;
                if( tmpButton != null )
                {
                    // If the sender is not found checked, newValue stays -1 and the answer stays
                    // reset.
                    if( sender.Equals( tmpButton ) && tmpButton.Checked )
                    {
                        newValue = (int)( (WrappingRadioButton)tmpButton ).Tag;
                        CurrSubjectAnswer.IDAnswer = newValue;
                        showOtherSpecify = CheckOtherSpec( newValue );
                        tmpArgs.ShouldScrollControl = true;
                        tmpArgs.ControlToScroll = tmpButton;
                        break;
                    }
                }
            }

            if( showOtherSpecify )
            {
                HandleOtherSpec( tmpArgs );
            }
            DoRelayout( tmpArgs );
            ErrorMsg = string.Empty;
            // E.g. old value 20 and a click on answer 30 gives 30 != 20, so the answer is reported
            // unless the editor is showing.
            if( oldValue != newValue )
            {
                AutoAdvance();
            }
        }
                
        private void mTextBox_IndexChanged(object sender, AutoCompleteTextBox.AutoCompleteEventArgs inArgs)
        {
            // QPP-7629/7630
            if( mRendered == false )
                return;

            ResetSubjectAnswer();
            CurrSubjectAnswer.ScaleID = LogicQuestion.ScaleID;
            
            PocketQuestion.RearrangeArgs tmpArgs = new PocketQuestion.RearrangeArgs();

            // Idx -1 means no matching item, so the answer stays empty; AutoAdvance is still
            // called, and since the editor never shows in auto-complete mode, it reports the
            // answer.
            if( inArgs.Idx != -1 )
            {
                int tmpVal = inArgs.Item.IntID;

                CurrSubjectAnswer.IDAnswer = tmpVal;
                tmpArgs.ShouldScrollControl = true;
                tmpArgs.ControlToScroll = mTextBox;
            }
            DoRelayout( tmpArgs );
            ErrorMsg = string.Empty;
            AutoAdvance();
        }        

        private void mOtherAnswer_TextChanged(object sender, EventArgs e)
        {
            // QPP-7629/7630
            if( mRendered == false )
                return;

            // Null characters are stripped before the text is stored as the answer's additional
            // text.
            CurrSubjectAnswer.AdditionalText = ( (TextBox)sender ).Text.Replace("\0", "");
            ErrorMsg = string.Empty;
        }

        private void HandleOtherSpec(RearrangeArgs args)
        {
            if( mIsOtherAnswerNumeric )
            {
                // The text is copied only from an editor that is in the panel, i.e. one that
                // Render added because some answer is other-specify.
                if( mNumBoxOtherAnswer != null && mNumBoxOtherAnswer.Parent != null )
                {
                    CurrSubjectAnswer.AdditionalText = mNumBoxOtherAnswer.Text.Replace("\0", "");
                    args.ShouldScrollControl = true;
                    args.ControlToScroll = mNumBoxOtherAnswer;
                }
            }
            else
            {
                if( mTextBoxOtherAnswer != null && mTextBoxOtherAnswer.Parent != null )
                {
                    CurrSubjectAnswer.AdditionalText = mTextBoxOtherAnswer.Text.Replace("\0", "");
                    args.ShouldScrollControl = true;
                    args.ControlToScroll = mTextBoxOtherAnswer;
                }
            }
        }

        /// <summary>
        /// Reports the answer only while the other-specify editor is hidden, so picking an
        /// other-specify answer waits for its text instead of moving on.
        /// </summary>
        private void AutoAdvance()
        {
            if( mIsOtherAnswerNumeric )
            {
                if( mNumBoxOtherAnswer.Visible == false )
                {
                    OnAnswered( IdxChangeEventArgs.CreateEmptyArgs() );
                }
            }
            else
            {
                if( mTextBoxOtherAnswer.Visible == false )
                {
                    OnAnswered( IdxChangeEventArgs.CreateEmptyArgs() );
                }
            }
        }

        #endregion
    }
}
