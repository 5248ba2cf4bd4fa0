/*
 * Shows a single-choice survey question on a pocket device, with the answers drawn as a drop-down
 * combo, a list box, an auto-complete text box with a companion list, link labels, or radio
 * buttons (plain labels for non-selectable answers). Render first calls InitRender to build the
 * controls for the chosen mode. It then restores the stored selection, adds the controls to
 * AnswerPanel and asks for a relayout, which comes back through ReArrangeAnswerPanel and
 * ReArrangeControls to place them and report the needed height. The selection handlers write the
 * chosen answer ID into CurrSubjectAnswer. They reveal the "other specify" box (numeric or text,
 * fixed at construction) when that answer needs it, and auto-advance unless the box is showing.
 * Every method tests the modes in the same order (combo, list, auto-complete, then links or
 * radios), so when several flags are set the first one wins.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using SurveyToGo.ControlLib.Pocket;
using SurveyToGo.Logic;
using SurveyToGo.Pocket;

namespace SurveyToGo.QuestionsGUI
{
    public sealed class QuestionAmerican : PocketQuestion
    {
        #region Members

        /// <summary>
        /// One entry per answer, in Answers order, so mRadios[n] always matches Answers[n]. An
        /// entry is null for a hidden answer, a Label for a non-selectable answer, and a
        /// WrappingRadioButton otherwise.
        /// </summary>
        private List<Control> mRadios;
        /// <summary>
        /// Same alignment as mRadios, for link mode: a LinkLabel for each visible answer and null
        /// for each hidden one.
        /// </summary>
        private ArrayList mLinks;
        private ComboBox mCombo;
        /// <summary>
        /// Used by list mode and also as the drop-down companion list of mTextBox in auto-complete
        /// mode.
        /// </summary>
        private ListBox mList;
        private AutoCompleteTextBox mTextBox;
        /// <summary>
        /// InitRender creates only one of these two boxes per render, picked by
        /// mIsOtherAnswerNumeric; the other stays null.
        /// </summary>
        private TextBox mTextBoxOtherAnswer;
        private SPNumEdit mNumBoxOtherAnswer;
        private LinkLabel mClickLabel;
        private string mComment = string.Empty;
        /// <summary>
        /// Free comment edited through mClickLabel; each edit is copied back to
        /// CurrSubjectAnswer.AnswerComment.
        /// </summary>
        private string mAnswerComment = string.Empty;

        /// <summary>
        /// Auto-complete items built from the visible answers. They are reused across renders until
        /// ResetQuestion, ClearQuestion or DetachSpecific sets this to null, so a change in answer
        /// visibility only shows up after one of those calls.
        /// </summary>
        private AutoCompleListItem[] mItems;
        /// <summary>
        /// On each tick it disables itself, so it fires once per start and moves focus into
        /// mTextBox.
        /// </summary>
        private Timer mTimer;
        /// <summary>
        /// Decides between the SPNumEdit box and the TextBox for the other-specify value everywhere
        /// in this class; it stays false when the question is null.
        /// </summary>
        bool mIsOtherAnswerNumeric = false;

        #endregion

        #region Constructor

        public QuestionAmerican(Question inBaseQues)
            : base(inBaseQues)
        {
            if (inBaseQues != null)
            {
                mIsOtherAnswerNumeric = inBaseQues.OnlyIntegerInput || inBaseQues.OnlyNumericInput;
            }
        }
        
        #endregion

        #region Public Methods

        /// <summary>
        /// Dropping the cached items forces the next InitRender to rebuild them from the current
        /// answers and visibility.
        /// </summary>
        public override void ResetQuestion()
        {
            mItems = null;
        }

        public override void ClearQuestion()
        {
            mItems = null;
        }

        /// <summary>
        /// Frees per-render state so the next InitRender starts from scratch.
        /// </summary>
        protected override void DetachSpecific()
        {
            base.DetachSpecific();

            // An other-answer box that still has a parent is not disposed here, but its field is
            // still set to null further down.
            if (mTextBoxOtherAnswer != null &&
                mTextBoxOtherAnswer.Parent == null) {
                mTextBoxOtherAnswer.Dispose();
                mTextBoxOtherAnswer = null;
            }

            if (mNumBoxOtherAnswer != null &&
                mNumBoxOtherAnswer.Parent == null) {
                mNumBoxOtherAnswer.Dispose();
                mNumBoxOtherAnswer = null;
            }

            if (mTimer != null)
            {
                // The Tick handler is unhooked before disposal, so it cannot run against a
                // detached question.
                mTimer.Tick -= new EventHandler(mTimer_Tick);
                mTimer.Dispose();
            }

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

        /// <summary>
        /// Order matters: the controls must exist (InitRender) before the stored answer is pushed
        /// into them, and they must be on AnswerPanel before DoRelayout places them.
        /// </summary>
        public override void Render()
        {
            InitRender();

            bool hasOtherSpec = false;
            int id = -1;
            // Any exception while reading the stored answer leaves id at -1, so no control is
            // preselected.
            try
            {
                id = (!CurrSubjectAnswer.IsEmpty()) ? CurrSubjectAnswer.IDAnswer : -1;
                mComment = CurrSubjectAnswer.AdditionalText;
                mAnswerComment = CurrSubjectAnswer.AnswerComment;
            }
            catch (Exception e)
            {
                e.ToString();
                id = -1;
            }
            if (mLogicQuestion.RenderCombo)
            {
                // Clearing first means that a stored ID missing from the items (hidden, or none
                // stored) leaves nothing selected. The SelectedIndexChanged handler fired here
                // only acts when mRendered is set.
                mCombo.SelectedIndex = -1;

                // The check covers every answer, hidden ones included. When it holds, the other
                // box is added to the panel but stays invisible until ReArrangeAnswerPanel shows
                // it.
                for (int n = 0; n < Answers.Count; n++)
                {
                    if (Answers[n].IsOtherSpecify)
                        hasOtherSpec = true;
                }

                // Items hold only the visible answers, so the match is made by AnswerId, not by
                // position. Example: items [A id 3, B id 7] with stored id 7 gives SelectedIndex
                // 1.
                for (int i = 0; i < mCombo.Items.Count; i++)
                {
                    AnswerItem item = (AnswerItem)mCombo.Items[i];
                    if (item.AnswerId == id)
                    {
                        mCombo.SelectedIndex = i;
                    }
                }
                                
                AnswerPanel.Controls.Add(mCombo);           
            }
            else if (mLogicQuestion.RenderList)
            {
                mList.SelectedIndex = -1;

                for (int n = 0; n < Answers.Count; n++)
                {
                    if (Answers[n].IsOtherSpecify)
                        hasOtherSpec = true;
                }

                for (int i = 0; i < mList.Items.Count; i++)
                {
                    AnswerItem item = (AnswerItem)mList.Items[i];
                    if (item.AnswerId == id)
                    {
                        mList.SelectedIndex = i;
                    }
                }
                
                AnswerPanel.Controls.Add(mList);
            }
            else if (mLogicQuestion.AutoComplete)
            {
                // hasOtherSpec stays false in auto-complete mode, so no other box is added, which
                // agrees with CheckOtherSpec always returning false here.
                mTextBox.SetSelected(id);
                AnswerPanel.Controls.Add(mTextBox);
                AnswerPanel.Controls.Add(mList);
            }
            else
            {
                if (LogicQuestion.RenderAsLinks == true)
                {
                    // Links keep no selected state to restore; ResetSubjectAnswer runs on every
                    // render instead, and hasOtherSpec is never set in this branch.
                    ResetSubjectAnswer();
                    foreach (LinkLabel link in mLinks)
                    {
                        AnswerPanel.Controls.Add(link);
                    }
                }
                else  //radio buttons
                {
                    Answer ans;
                    for (int n = 0; n < Answers.Count; n++)
                    {
                        ans = Answers[n];
                        // A radio is checked only when its answer ID equals the stored id. Labels
                        // for non-selectable answers are added but never checked.
                        bool show = (ans.ID == id);
                        if (ans.IsOtherSpecify)
                            hasOtherSpec = true;
                        if (mRadios[n] != null) {
                            if (mRadios[n] is WrappingRadioButton) {
                                ((WrappingRadioButton) mRadios[n]).Checked = show;
                            }
                            AnswerPanel.Controls.Add(mRadios[n]);
                        }
                    }
                }
            }
            if (LogicQuestion.ShowAddComment)
            {              
                AnswerPanel.Controls.Add(mClickLabel);
            }
            // Setting Text raises TextChanged, and mOtherAnswer_TextChanged writes it back only
            // once mRendered is set.
            if (hasOtherSpec)
            {
                if (mIsOtherAnswerNumeric)
                {
                    mNumBoxOtherAnswer.Text = CurrSubjectAnswer.AdditionalText;
                    AnswerPanel.Controls.Add(mNumBoxOtherAnswer);
                }
                else
                {
                    mTextBoxOtherAnswer.Text = CurrSubjectAnswer.AdditionalText;
                    AnswerPanel.Controls.Add(mTextBoxOtherAnswer);
                }
            }
            // Relayout with no scroll target.
            DoRelayout(null);
        }
       
        #endregion    

        #region Privates

        /// <summary>
        /// Shows the other box only when a valid answer is stored and CheckOtherSpec accepts it.
        /// SelectAll lets new typing replace the old text. Returns the height computed by
        /// ReArrangeControls.
        /// </summary>
        protected override int ReArrangeAnswerPanel(RearrangeArgs inArgs)
        {
            bool show = false;
            if (!CurrSubjectAnswer.IsEmpty() && CurrSubjectAnswer.IDAnswer >= 0)
            {
                show = CheckOtherSpec(CurrSubjectAnswer.IDAnswer);
            }
            if (show)
            {
                if (mIsOtherAnswerNumeric)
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
                if (mIsOtherAnswerNumeric)
                {
                    if (mNumBoxOtherAnswer != null)
                    {
                        mNumBoxOtherAnswer.Visible = false;
                    }
                }
                else
                {
                    if (mTextBoxOtherAnswer != null)
                    {
                        mTextBoxOtherAnswer.Visible = false;
                    }
                }
            }
            return ReArrangeControls(show);
        }

        /// <summary>
        /// Stacks controls from top to bottom with a y cursor and a scaled 5-unit gap, and returns
        /// the bottom of the last placed control, or -1 if nothing was placed. Example with radios
        /// of height 20 and padding 5: the first sits at 0 (y becomes 25), the second at 25 (y
        /// becomes 50), and requiredHeight is 45.
        /// </summary>
        private int ReArrangeControls(bool inShowOtherSpecify)
        {
            int requiredHeight = -1;
            int y = 0; int padding = Scaler.GetFactorY(5);
            if (mLogicQuestion.RenderCombo)
            {
                // The combo keeps its InitRender position, and the other box's Top was already set
                // there to combo.Bottom + padding, so only its bottom is read here.
                y = mCombo.Bottom + padding;
                mCombo.Width = MaxWidth;
                requiredHeight = mCombo.Bottom;

                if (inShowOtherSpecify)
                {
                    if (mIsOtherAnswerNumeric)
                    {
                        requiredHeight = y = mNumBoxOtherAnswer.Bottom + padding;
                    }
                    else
                    {
                        requiredHeight = y = mTextBoxOtherAnswer.Bottom + padding;
                    }
                }
            }
            else if (mLogicQuestion.RenderList)
            {
                // The list fills the requested size minus padding, minus 16 scaled units for the
                // comment label, and minus the other box and a gap when that box shows. Example:
                // 200 requested, padding 5, comment shown, box 20 high: size is 179 and the list
                // height is 179 - 20 - 5 = 154.
                int size = QuestionAnswerRequestedSize - padding;

                if (LogicQuestion.ShowAddComment)
                    size -= Scaler.GetFactorY(16);

                mList.Width = MaxWidth - Scaler.GetFactorX(5);

                if (inShowOtherSpecify)
                {
                    if (mIsOtherAnswerNumeric)
                    {
                        mList.Height = size - mNumBoxOtherAnswer.Height - padding;
                        mNumBoxOtherAnswer.Top = mList.Bottom + padding;
                        requiredHeight = y = mNumBoxOtherAnswer.Bottom;
                    }
                    else
                    {
                        mList.Height = size - mTextBoxOtherAnswer.Height - padding;
                        mTextBoxOtherAnswer.Top = mList.Bottom + padding;
                        requiredHeight = y = mTextBoxOtherAnswer.Bottom;
                    }
                }
                else
                {
                    mList.Height = size;
                    requiredHeight = y = mList.Bottom;
                }
            }
            else if (mLogicQuestion.AutoComplete)
            {
                // Auto-complete sizes against the space left with the SIP up; the 1-unit gaps
                // separate the text box from its list.
                int size = QuestionAnswerRequestedSizeWithSIP - 1;
                if (LogicQuestion.ShowAddComment)
                    size -= Scaler.GetFactorY(16);

                mTextBox.Top = y;
                mTextBox.Width = MaxWidth;
                mList.Top = mTextBox.Bottom + 1;
                mList.Width = MaxWidth;

                mList.Height = size - mTextBox.Height - 1;
                requiredHeight = y = mList.Bottom;
            }
            else
            {
                if (mLogicQuestion.RenderAsLinks)
                {
                    // An answer made invisible since InitRender still has its control placed at y,
                    // but y does not move past it.
                    List<int> il = InvisibleAnswerIndices;

                    for (int n = 0; n < Answers.Count; n++)
                    {
                        Answer ans = Answers[n];
                        bool show = (il.IndexOf(ans.Index) == -1);
                        LinkLabel ll = (LinkLabel)mLinks[n];
                        if (ll != null)
                        {
                            ll.Top = y;
                            // Setting the minimum and maximum width equal, with zero height, pins
                            // the width so AutoSize grows only the height for wrapped text.
                            ll.MinimumSize = ll.MaximumSize = new Size(MaxWidth - Scaler.GetFactorX(5), 0);
                            ll.AutoSize = true;
                            if (show)
                            {
                                y += ll.Height + padding;
                                requiredHeight = ll.Bottom;
                            }
                        }
                    }
                }
                else
                {
                    List<int> il = InvisibleAnswerIndices;

                    int tabIndex = 0;
                    for (int n = 0; n < Answers.Count; n++)
                    {
                        Answer ans = Answers[n];
                        bool show = (il.IndexOf(ans.Index) == -1);
                        Control radio = mRadios[n];
                        if (radio != null)
                        {
                            radio.Top = y;
                            // Tab order follows screen order, and the other box takes the index
                            // right after its checked radio.
                            radio.TabIndex = tabIndex++;
                            radio.MinimumSize = radio.MaximumSize = new Size(MaxWidth, 0);
                            if (radio is WrappingRadioButton) {
                                ((WrappingRadioButton)radio).AutoSize = true;
                            }
                            if (show)
                            {
                                y += radio.Height + padding;
                                requiredHeight = radio.Bottom;
                            }

                            // The other box is placed inline directly under the checked
                            // other-specify radio, not at the end of the list.
                            if (ans.IsOtherSpecify && radio is RadioButton && ((RadioButton)radio).Checked) {
                                if (mIsOtherAnswerNumeric) {
                                    mNumBoxOtherAnswer.Top = y;
                                    y += mNumBoxOtherAnswer.Height + padding;
                                    requiredHeight = mNumBoxOtherAnswer.Bottom;
                                    mNumBoxOtherAnswer.TabIndex = tabIndex++;
                                }
                                else
                                {
                                    mTextBoxOtherAnswer.Top = y;
                                    y += mTextBoxOtherAnswer.Height + padding;
                                    requiredHeight = mTextBoxOtherAnswer.Bottom;
                                    mTextBoxOtherAnswer.TabIndex = tabIndex++;
                                }
                            }
                        }
                    }
                }
            }

            // The comment label always goes last, so it sets the final requiredHeight.
            if (LogicQuestion.ShowAddComment)
            {
                mClickLabel.Width = MaxWidth - Scaler.GetFactorX(2);
                mClickLabel.Top = y;
                mClickLabel.Height = Scaler.GetFactorY(16);
                requiredHeight = mClickLabel.Bottom;
            }

            // Auto-complete always keeps the SIP up. Other modes show the input panel only while
            // the other box shows, and tie SetSIP to that box's focus.
            if (mLogicQuestion.AutoComplete)
            {
                SetSIP(true);
            }
            else
            {
                InputPanelDI.Visible = inShowOtherSpecify;
                if (mIsOtherAnswerNumeric)
                {
                    SetSIP(mNumBoxOtherAnswer.Focused);
                }
                else
                {
                    SetSIP(mTextBoxOtherAnswer.Focused);
                }
            }
            return requiredHeight;
        }

        /// <summary>
        /// Only builds the controls through Collector.Create; Render adds them to AnswerPanel. One
        /// of the two other boxes is always created, whether or not any answer is other-specify,
        /// because later code reads its position.
        /// </summary>
        private void InitRender()
        {
            base.Render();
            int padding = Scaler.GetFactorY(5);
            List<int> il = InvisibleAnswerIndices;
            
            if (LogicQuestion.ShowAddComment)
            {
                mClickLabel = new LinkLabel();
                mClickLabel.Text = SurveyToGo.Pocket.UILogic.GetSurveyText(ObneVan, SurveyToGo.Logic.eUIPartsSubType.QuestionsAddComment);
                mClickLabel.TextAlign = RTL ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
                mClickLabel.Click += new EventHandler(mClickLabel_Click);
                mClickLabel.Font = FontLib.PDAAnswerFonts.Tahoma7BoldUnderLine;
                mClickLabel.Left = Scaler.GetFactorX(7);
                mClickLabel.Width = MaxWidth - Scaler.GetFactorX(2);
                mClickLabel.Tag = 0;
            }

            //Other textbox
            if (mIsOtherAnswerNumeric)
            {
                mNumBoxOtherAnswer = Collector.Create(new SPNumEdit());
                mNumBoxOtherAnswer.Left = Scaler.GetFactorX(5);
                // Decimal input when OnlyNumericInput is set; otherwise the constructor's rule
                // means OnlyIntegerInput was set, so the input is Integer.
                mNumBoxOtherAnswer.InputType = LogicQuestion.OnlyNumericInput ? eSPNumEditType.Decimal : eSPNumEditType.Integer;
                mNumBoxOtherAnswer.TextChanged += new EventHandler(mOtherAnswer_TextChanged);
                mNumBoxOtherAnswer.Visible = false;
            }
            else
            {
                mTextBoxOtherAnswer = Collector.Create(new TextBox());
                mTextBoxOtherAnswer.Left = Scaler.GetFactorX(5);
                mTextBoxOtherAnswer.TextChanged += new EventHandler(mOtherAnswer_TextChanged);
                mTextBoxOtherAnswer.Visible = false;

                // A medium-size box is multiline and 80 scaled units tall, which ReArrangeControls
                // takes into account through Height.
                if (LogicQuestion.MediumSizeTextBox)
                {
                    mTextBoxOtherAnswer.Multiline = true;
                    mTextBoxOtherAnswer.Height = Scaler.GetFactorY(80);
                }
            }


            if (mLogicQuestion.RenderCombo)
            {
                mCombo = Collector.Create(new ComboBox());
                mCombo.Visible = true;
                mCombo.Location = Scaler.CreatePoint(5, 2);
                mCombo.Font = AnswerFont;
                if (RTL)
                    mCombo.RightToLeft = RightToLeft.Yes;

                mCombo.DropDownStyle = ComboBoxStyle.DropDownList;

                // Only visible answers become items, so an item's index can differ from its
                // answer's index in Answers.
                for (int n = 0; n < Answers.Count; n++)
                {
                    if (il.IndexOf(Answers[n].Index) == -1)
                        mCombo.Items.Add(new AnswerItem(Answers[n]));
                }
                mCombo.SelectedIndexChanged += new EventHandler(answerChanged_combo);

                if (mIsOtherAnswerNumeric)
                {
                    mNumBoxOtherAnswer.Top = mCombo.Bottom + padding;
                }
                else
                {
                    mTextBoxOtherAnswer.Top = mCombo.Bottom + padding;
                }
            }
            else if (mLogicQuestion.RenderList)
            {
                mList = Collector.Create(new ListBox());
                mList.Visible = true;
                mList.Location = Scaler.CreatePoint(5, 2);
                mList.Font = AnswerFont;
                mList.HorizontalScrollbar = !mLogicQuestion.DoNotShowHScrollInList;

                if (RTL)
                    mList.RightToLeft = RightToLeft.Yes;

                for (int n = 0; n < Answers.Count; n++)
                {
                    if (il.IndexOf(Answers[n].Index) == -1)
                        mList.Items.Add(new AnswerItem(Answers[n]));
                }
                mList.SelectedIndexChanged += new EventHandler(answerChanged_list);

                if (mIsOtherAnswerNumeric)
                {
                    mNumBoxOtherAnswer.Top = mList.Bottom + padding;
                }
                else
                {
                    mTextBoxOtherAnswer.Top = mList.Bottom + padding;
                }
            }
            else if (LogicQuestion.AutoComplete)
            {
                mTextBox = Collector.Create(new AutoCompleteTextBox());

                if (mLogicQuestion.AutoCompleteNotFullList)
                {
                    mTextBox.PartialList = true;
                    mTextBox.PartialListText = SurveyToGo.Pocket.UILogic.GetSurveyText(ObneVan, SurveyToGo.Logic.eUIPartsSubType.QuestionsAutoCompleteLong);
                }

                mTextBox.Visible = true;
                mTextBox.Location = Scaler.CreatePoint(5, 2);
                mTextBox.Font = AnswerFont;

                mTextBox.GotFocus += new EventHandler(mTextBox_GotFocus);

                mTextBox.IndexChanged += new AutoCompleteTextBox.IndexChangedHandler(mTextBox_IndexChanged);

                if (RTL)
                {
                    mTextBox.TextAlign = HorizontalAlignment.Right;
                    mTextBox.Multiline = true;
                }

                mList = Collector.Create(new ListBox());

                mTimer = new Timer();
                mTimer.Interval = 50;
                mTimer.Tick += new EventHandler(mTimer_Tick);

                mList.Location = new Point(Scaler.GetFactorX(5), mTextBox.Bottom + 1);
                mList.Height = Scaler.GetFactorY(110);

                // The cached array is reused when present, so visibility is not checked again
                // here.
                if (mItems == null)
                {
                    List<AutoCompleListItem> items = new List<AutoCompleListItem>();
                    
                    foreach (Answer ans in Answers)
                    {
                        if (il.IndexOf(ans.Index) == -1)
                        {
                            AutoCompleListItem ai = new AutoCompleListItem(ans.FinalText, ans.ID);
                            items.Add(ai);
                        }
                    }
                    mItems = items.ToArray();
                }

                // The text box takes the items and drives mList as its suggestion list.
                mTextBox.SetItemsAndListBox(mItems, mList, false);
                mList.HorizontalScrollbar = !mLogicQuestion.DoNotShowHScrollInList;

                if (mIsOtherAnswerNumeric)
                {
                    mNumBoxOtherAnswer.Top = mList.Bottom + padding;
                }
                else
                {
                    mTextBoxOtherAnswer.Top = mList.Bottom + padding;
                }
            }
            else
            {
                if (LogicQuestion.RenderAsLinks)
                {
                    mLinks = new ArrayList();
                    mLinks.Capacity = Answers.Count;
                    
                    for (int n = 0; n < Answers.Count; n++)
                    {
                        bool show = (il.IndexOf(Answers[n].Index) == -1);
                        LinkLabel ll = null;

                        if (show)
                        {
                            ll = Collector.Create(new LinkLabel());
                            ll.Text = string.Format(" {0} ",Answers[n].FinalText);
                            ll.Click += new EventHandler(answerChanged_Link);
                            ll.Visible = show;
                            ll.Left = Scaler.GetFactorX(5);
                            ll.TabStop = true;
                            // Scales the link's default height to the device factor.
                            ll.Height = Scaler.GetFactorY(ll.Height);
                            ll.Tag = Answers[n].ID;
                            ll.FlatStyle = FlatStyle.Flat;
                        }

                        mLinks.Add(ll);
                    }
                }

                else //radio buttons / wrapping radio buttons
                {
                    mRadios = new List<Control>();
                    mRadios.Capacity = Answers.Count;
                    for (int n = 0; n < Answers.Count; n++)
                    {
                        // Each answer adds an entry, null when hidden, to keep mRadios aligned
                        // with Answers in Render, ReArrangeControls and answerChanged_Radio.
                        bool show = (il.IndexOf(Answers[n].Index) == -1);
                        Control radio = null;
                        Answer ans = Answers[n];

                        if (show)
                        {
                            // A non-selectable answer becomes a Label with no Click handler, so it
                            // can never be chosen.
                            if (ans.NotSelectable)
                            {
                                Label nonSelectableLabel = null;
                                radio = nonSelectableLabel = Collector.Create(new Label());
                                nonSelectableLabel.Text = ans.FinalText;
                                nonSelectableLabel.Left = Scaler.GetFactorX(5);
                                Pocket.UIHelper.SetTextPropsPDA(ans, nonSelectableLabel);
                                nonSelectableLabel.FlatStyle = FlatStyle.Flat;
                                nonSelectableLabel.Tag = ans.ID;
                                nonSelectableLabel.AutoSize = true;
                            }
                            else
                            {
                                WrappingRadioButton wrapRadio = null;

                                radio = wrapRadio = Collector.Create(new WrappingRadioButton());
                                wrapRadio.Text = ans.FinalText;
                                wrapRadio.Click += new EventHandler(answerChanged_Radio);
                                wrapRadio.Left = Scaler.GetFactorX(5);
                                wrapRadio.TabStop = true;
                                Pocket.UIHelper.SetTextPropsPDA(ans, wrapRadio);
                                wrapRadio.AutoSize = true;
                                wrapRadio.FlatStyle = FlatStyle.Flat;
                                wrapRadio.Tag = ans.ID;
                            }
                        }

                        mRadios.Add(radio);
                    }
                }
            }
        }

        /// <summary>
        /// Link mode always passes. Otherwise an answer must exist and, when it is other-specify,
        /// AdditionalText must not be empty. Example: an other-specify answer with empty text
        /// yields false, and UpdateErrorMsgNew then shows the other-spec-empty message.
        /// </summary>
        protected override bool SpecificWasAnsweredCorrectly
        {
            get
            {
                return (LogicQuestion.RenderAsLinks) ||
                    IsQuestionWithNoAnswersTopics ||
                    (WasAnswered && (!CheckOtherSpec(CurrSubjectAnswer.IDAnswer) ||
                     CurrSubjectAnswer.AdditionalText != string.Empty));
            }
        }

        /// <summary>
        /// False when the ID is not found (ans stays null), and always false in auto-complete mode.
        /// </summary>
        private bool CheckOtherSpec(int inID)
        {
            Answer ans;
            Answers.FindByID(inID, out ans);

            return ans != null && ans.IsOtherSpecify && !LogicQuestion.AutoComplete;
        }

        /// <summary>
        /// The other-spec-empty text is used for every failure of WasAnsweredCorrectly.
        /// </summary>
        protected override void UpdateErrorMsgNew()
        {
            if (!WasAnsweredCorrectly)
            {
                ErrorMsg = SurveyToGo.Pocket.UILogic.GetSurveyText(ObneVan, SurveyToGo.Logic.eUIPartsSubType.QuestionsErrMsgOtherSpecEmpty);
            }
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// The edited text goes both to the field and to CurrSubjectAnswer, so it survives the next
        /// Render.
        /// </summary>
        private void mClickLabel_Click(object sender, EventArgs e)
        {
            mAnswerComment = SmallEdit.EditString(mAnswerComment, RTL);
            CurrSubjectAnswer.AnswerComment = mAnswerComment;
        }

        private void mTextBox_GotFocus(object sender, EventArgs e)
        {
            InputPanelDI.Visible = true;
        }

        private void mTimer_Tick(object sender, EventArgs e)
        {
            mTimer.Enabled = false;
            if (mLogicQuestion.AutoComplete)
            {
                mTextBox.Focus();
            }
        }

        /// <summary>
        /// Events raised while building or restoring (mRendered not set) are ignored. No selection,
        /// or a non-selectable item, leaves the answer reset and skips auto-advance.
        /// </summary>
        private void answerChanged_combo(object sender, EventArgs e)
        {
            if (mRendered)
            {
                ResetSubjectAnswer();
                CurrSubjectAnswer.ScaleID = LogicQuestion.ScaleID;
                bool showOtherSpec = false, autoAdvance = false;
                RearrangeArgs args = new RearrangeArgs();
                if (mCombo.SelectedIndex != -1)
                {
                    AnswerItem wi = mCombo.SelectedItem as AnswerItem;
                    if (!wi.Answer.NotSelectable)
                    {
                        CurrSubjectAnswer.IDAnswer = wi.AnswerId;
                        showOtherSpec = CheckOtherSpec(wi.AnswerId);
                        args.ShouldScrollControl = true;
                        args.ControlToScroll = mCombo;
                        autoAdvance = true;
                    }
                }

                // HandleOtherSpec copies any text already in the other box into the new answer and
                // makes the box the scroll target.
                if (showOtherSpec) {
                    HandleOtherSpec(args);
                }
                // The relayout must run before AutoAdvance, because it sets the other box's
                // Visible flag that AutoAdvance tests.
                DoRelayout(args);
                ErrorMsg = string.Empty;

                if (autoAdvance) {
                    AutoAdvance();
                }
            }
        }

        /// <summary>
        /// Same flow as answerChanged_combo, for the list box.
        /// </summary>
        private void answerChanged_list(object sender, EventArgs e)
        {
            if (mRendered)
            {
                ResetSubjectAnswer();
                RearrangeArgs args = new RearrangeArgs();
                bool showOtherSpec = false;
                bool autoAdvance = false;

                CurrSubjectAnswer.ScaleID = LogicQuestion.ScaleID;
                if (mList.SelectedIndex != -1)
                {
                    AnswerItem wi = mList.SelectedItem as AnswerItem;
                    if (!wi.Answer.NotSelectable)
                    {
                        CurrSubjectAnswer.IDAnswer = wi.AnswerId;
                        showOtherSpec = CheckOtherSpec(wi.AnswerId);
                        args.ShouldScrollControl = true;
                        args.ControlToScroll = mList;
                        autoAdvance = true;
                    }
                }
                
                if (showOtherSpec)
                {
                    HandleOtherSpec(args);
                }
                DoRelayout(args);
                ErrorMsg = string.Empty;
                if (autoAdvance)
                {
                    AutoAdvance();
                }
            }
        }

        /// <summary>
        /// If reading the Tag fails, the answer stays reset. OnAnswered is still raised with
        /// ForceAutoAdvance set.
        /// </summary>
        private void answerChanged_Link(object sender, EventArgs e)
        {
            if (mRendered)
            {
                ResetSubjectAnswer();
                try
                {
                    CurrSubjectAnswer.ScaleID = LogicQuestion.ScaleID;
                    LinkLabel ll = sender as LinkLabel;
                    int id = (int)ll.Tag;
                    CurrSubjectAnswer.IDAnswer = id;
                }
                catch { }
                ErrorMsg = string.Empty;
                SurveyToGo.ExecuteEngines.IdxChangeEventArgs idxChangeEvent = SurveyToGo.ExecuteEngines.IdxChangeEventArgs.CreateEmptyArgs();
                idxChangeEvent.ForceAutoAdvance = true;
                OnAnswered(idxChangeEvent);
            }
        }
        
        /// <summary>
        /// Skipped while a message box is showing or the question is detaching.
        /// </summary>
        private void answerChanged_Radio(object sender, EventArgs e)
        {
            if (mRendered && !MsgBox.IsShowing && !Detaching)
            {
                int oldAnswerId = -1;
                try
                {
                    oldAnswerId = (!CurrSubjectAnswer.IsEmpty()) ? CurrSubjectAnswer.IDAnswer : -1;
                }
                catch (Exception ex)
                {
                    ex.ToString();
                    oldAnswerId = -1;
                }
                ResetSubjectAnswer();
                RearrangeArgs args = new RearrangeArgs();
                int newAnswerId = -1;
                bool showOtherSpec = false;

                CurrSubjectAnswer.ScaleID = LogicQuestion.ScaleID;
                foreach (Control radio in mRadios)
                {
                    if (radio != null) {
                        RadioButton radioButton = radio as RadioButton;
                        // Only the clicked, checked radio counts; labels fail the RadioButton cast
                        // and are passed over.
                        if (radioButton != null && (sender.Equals(radioButton) && radioButton.Checked)) {
                            newAnswerId = (int) ((WrappingRadioButton) radio).Tag;
                            CurrSubjectAnswer.IDAnswer = newAnswerId;
                            showOtherSpec = CheckOtherSpec(newAnswerId);
                            args.ShouldScrollControl = true;
                            args.ControlToScroll = radioButton;
                            break;
                        }
                    }
                }

                if (showOtherSpec)
                {
                    HandleOtherSpec(args);
                }
                DoRelayout(args);
                ErrorMsg = string.Empty;
                // Auto-advance happens only when the ID changes, so re-clicking the checked radio
                // (old 4, new 4) does not advance.
                if (oldAnswerId != newAnswerId)
                {
                    AutoAdvance();
                }
            }
        }

        /// <summary>
        /// AutoAdvance runs even when Idx is -1 and no answer was chosen.
        /// </summary>
        private void mTextBox_IndexChanged(object sender, AutoCompleteTextBox.AutoCompleteEventArgs inArgs)
        {
            if (mRendered)
            {
                ResetSubjectAnswer();
                CurrSubjectAnswer.ScaleID = LogicQuestion.ScaleID;
                RearrangeArgs args = new RearrangeArgs();
                if (inArgs.Idx != -1)
                {
                    int id = inArgs.Item.IntID;
                    CurrSubjectAnswer.IDAnswer = id;
                    args.ShouldScrollControl = true;
                    args.ControlToScroll = mTextBox;
                }
                DoRelayout(args);
                ErrorMsg = string.Empty;
                AutoAdvance();
            }
        }

        /// <summary>
        /// Writes the box text into the answer only after rendering, so the restore in Render does
        /// not write it back.
        /// </summary>
        private void mOtherAnswer_TextChanged(object sender, EventArgs e)
        {
            if (mRendered)
            {
                CurrSubjectAnswer.AdditionalText = ((TextBox)sender).Text.Replace("\0", "");  //get rid of those null terminators that sneak in for some reason 
                ErrorMsg = string.Empty;
            }
        }

        /// <summary>
        /// Acts only when the matching box is on a panel. It then overrides the scroll target with
        /// the box, replacing the selection control.
        /// </summary>
        private void HandleOtherSpec(RearrangeArgs args) {
            if (mIsOtherAnswerNumeric)
            {
                if (mNumBoxOtherAnswer != null && mNumBoxOtherAnswer.Parent != null)
                {
                    CurrSubjectAnswer.AdditionalText = mNumBoxOtherAnswer.Text.Replace("\0", "");  //get rid of those null terminators that sneak in for some reason 
                    args.ShouldScrollControl = true;
                    args.ControlToScroll = mNumBoxOtherAnswer;
                }
            }
            else if (mTextBoxOtherAnswer != null && mTextBoxOtherAnswer.Parent != null)
            {
                CurrSubjectAnswer.AdditionalText = mTextBoxOtherAnswer.Text.Replace("\0", "");  //get rid of those null terminators that sneak in for some reason
                args.ShouldScrollControl = true;
                args.ControlToScroll = mTextBoxOtherAnswer;
            }
        }

        /// <summary>
        /// Advances only when the other box is hidden, so choosing an other-specify answer waits
        /// for the user to type. This relies on DoRelayout having already set Visible.
        /// </summary>
        private void AutoAdvance() {
            if (mIsOtherAnswerNumeric)
            {
                if (!mNumBoxOtherAnswer.Visible)
                {
                    OnAnswered(SurveyToGo.ExecuteEngines.IdxChangeEventArgs.CreateEmptyArgs());
                }
            }
            else if (!mTextBoxOtherAnswer.Visible)
            {
                OnAnswered(SurveyToGo.ExecuteEngines.IdxChangeEventArgs.CreateEmptyArgs());
            }
        }

        #endregion
    }
}
