/*
 * Shows a question in which each visible topic takes one answer from a shared answer list, either
 * as a drop-down per topic or as a column of radio buttons, with plain labels for unselectable
 * answers. InitRender builds a panel per visible topic. Render then restores the saved choice IDs,
 * extra texts and comments and adds the panels, and ReArrangeControls stacks the panels and the
 * controls inside them. Changing a combo, clicking a radio or clicking an add-comment link
 * rebuilds the whole choice-ID answer from all topics' controls and writes back the per-topic
 * extra text and comment arrays. Radio and label Tags hold the topic Index and the answer ID
 * joined by '_', and restoring and saving both split on it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SurveyToGo.ControlLib.Pocket;
using SurveyToGo.Logic;
using SurveyToGo.Pocket;
using SurveyToGo.Resources;
using SurveyToGo.Survey;

namespace SurveyToGo.QuestionsGUI
{
    public sealed class QuestionMultiTopcis : PocketQuestion
    {
        /// <summary>
        /// All per-topic control arrays are indexed by position in Topics, not by topic Index, so
        /// hidden topics leave null slots; the saved text arrays are indexed by topic Index.
        /// </summary>
        private ComboBox[] mCombos;
        
        private DisposablePanel[] mTopicPanels;
        
        private Label[] mTopicLabels;

        /// <summary>
        /// In radio mode, one array per topic with a slot for each answer in Answers order, so j
        /// matches the position in Answers; a hidden answer leaves a null slot. The whole array is
        /// null in combo mode and for hidden or NotSelectable topics.
        /// </summary>
        private Control[][] mRadioArrays;

        /// <summary>
        /// Null unless ShowAddComment is on; each link's Tag holds its topic Index as an int.
        /// </summary>
        private LinkLabel[] mCommentLabels;

        /// <summary>
        /// Splits a Tag such as "3_17" into "3" and "17"; only the second part, the answer ID, is
        /// read back.
        /// </summary>
        private char[] mSeparetor = new char[] { '_' };

        /// <summary>
        /// Indexed by topic Index, filled in Render from the saved AdditionalChoices and assigned
        /// back to the answer on every change.
        /// </summary>
        private string[] mAddtionalText;
        
        private string[] mAddtionalComment;

        /// <summary>
        /// Gap between topic panels, scaled once when the question is created.
        /// </summary>
        private int kTopicDiff = Scaler.GetFactorY(2);

        public QuestionMultiTopcis(Question inBaseQues) : base(inBaseQues)
        {
        }

        protected override void DetachSpecific()
        {
            base.DetachSpecific();
            mCombos = null;
            mTopicPanels = null;
            mTopicLabels = null;
            mRadioArrays = null;
            mCommentLabels = null;
            mAddtionalText = null;
            mAddtionalComment = null;
        }

        #region Implementation of PocketQuestion

        public void InitRender()
        {
            base.Render();
            int aSize = Topics.Count;
            mCombos = new ComboBox[aSize];
            mAddtionalText = new string[aSize];
            mAddtionalComment = new string[aSize];
            mTopicPanels = new DisposablePanel[aSize];
            mTopicLabels = new Label[aSize];
            mRadioArrays = new Control[aSize][];
            mCommentLabels = new LinkLabel[Topics.Count];
            bool altRowColors = mLogicQuestion.AltRowColors;
            int altRowIndex = -1;
            // The list of hidden answers is read once and reused for every topic.
            List<int> inVisibleIndices = InvisibleAnswerIndices;
            for (int i = 0; i < Topics.Count; i++)
            {
                var aTopic = Topics[i];
                // A hidden topic gets no panel, so every later loop must skip it before touching
                // mTopicPanels[i].
                if (InvisibleTopicIndices.Contains(aTopic.Index)) continue;

                // The row index counts only visible topics, so shading alternates over shown rows.
                altRowIndex++;
                mTopicPanels[i] = (DisposablePanel)Collector.Create(new DisposablePanel());

                if (altRowIndex % 2 == 1)
                {
                    if (altRowColors)
                        mTopicPanels[i].BackColor = Color.LightGray;
                }

                if (aTopic.EffectiveShowTopicLabel)
                {
                    Label aTopicLabel = Collector.Create(new Label());
                    aTopicLabel.UseMnemonic = false;
                    aTopicLabel.Text = aTopic.FinalText;
                    UIHelper.SetTextPropsPDA(aTopic, aTopicLabel);
                    aTopicLabel.Location = new Point(0, 0);
                    mTopicLabels[i] = aTopicLabel;
                    aTopicLabel.Parent = mTopicPanels[i];
                }

                if (!aTopic.NotSelectable)
                {

                    // RenderAsTable is handled exactly like RenderCombo: both give one
                    // DropDownList combo per topic, so only listed answers can be picked.
                    if (mLogicQuestion.RenderCombo || mLogicQuestion.RenderAsTable)
                    {
                        ComboBox aCombo = Collector.Create(new ComboBox());
                        aCombo.Visible = true;
                        aCombo.Font = AnswerFont;
                        aCombo.Height = Scaler.GetFactorY(16);
                        aCombo.SelectedIndexChanged += answerChanged;
                        aCombo.Parent = mTopicPanels[i];
                        if (RTL)
                            aCombo.RightToLeft = RightToLeft.Yes;
                        aCombo.DropDownStyle = ComboBoxStyle.DropDownList;
                        mCombos[i] = aCombo;

                        foreach (var aAnswer in Answers)
                        {
                            // inVisible is true when the answer is not in the hidden list.
                            bool inVisible = !inVisibleIndices.Contains(aAnswer.Index);
                            // Unselectable answers are still listed in the combo; answerChanged
                            // ignores a pick whose answer is NotSelectable.
                            if (inVisible)
                                aCombo.Items.Add(new AnswerItem(aAnswer));
                        }
                    }
                    else
                    {
                        mRadioArrays[i] = new Control[Answers.Count];
                        for (int j = 0; j < Answers.Count; j++)
                        {
                            var aAnswer = Answers[j];

                            bool inVisible = inVisibleIndices.IndexOf(aAnswer.Index) == -1;
                            Control aControl = null;
                            if (inVisible)
                            {
                                // An unselectable answer becomes a plain label in the radio list;
                                // its Tag is never read back, because restoring and saving only
                                // look at WrappingRadioButton controls.
                                if (aAnswer.NotSelectable)
                                {
                                    Label aLabel = null;
                                    aControl = aLabel = Collector.Create(new Label());
                                    aLabel.Text = aAnswer.FinalText;
                                    aLabel.Visible = inVisible;
                                    aLabel.Left = Scaler.GetFactorX(5);
                                    aLabel.TabStop = true;
                                    UIHelper.SetTextPropsPDA(aAnswer, aLabel);
                                    aLabel.FlatStyle = FlatStyle.Flat;
                                    aLabel.AutoSize = true;
                                    aLabel.Tag = aTopic.Index + "_" + aAnswer.ID;
                                    aLabel.Parent = mTopicPanels[i];
                                }
                                else
                                {
                                    WrappingRadioButton aRadio = null; 
                                    aControl = aRadio = Collector.Create(new WrappingRadioButton());
                                    aRadio.Text = aAnswer.FinalText;
                                    aRadio.Click += answerChanged_Radio;
                                    aRadio.Visible = inVisible;
                                    aRadio.Left = Scaler.GetFactorX(5);
                                    aRadio.TabStop = true;
                                    UIHelper.SetTextPropsPDA(aAnswer, aRadio);
                                    aRadio.AutoSize = true;
                                    aRadio.FlatStyle = FlatStyle.Flat;
                                    // The Tag is the topic Index, '_' and the answer ID, for
                                    // example "2_15"; Render and answerChanged_Radio parse the
                                    // part after '_' as the answer ID.
                                    aRadio.Tag = aTopic.Index + "_" + aAnswer.ID;
                                    aRadio.Parent = mTopicPanels[i];
                                }
                            }
                            mRadioArrays[i][j] = aControl;
                        }
                    }
                }

                if (base.LogicQuestion.ShowAddComment)
                {
                    LinkLabel aAddComment = new LinkLabel();
                    aAddComment.Text = ResMgr.GetString(eQuestionStrings.QuestionsAddComment);
                    aAddComment.TextAlign = RTL ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
                    aAddComment.Click += clickLabel_Click;
                    aAddComment.Font = FontLib.PDATopicFonts.Tahoma7BoldUnderLine;
                    // Boxed int; clickLabel_Click unboxes it with a cast to int.
                    aAddComment.Tag = aTopic.Index;
                    aAddComment.Height = Scaler.GetFactorY(16);
                    aAddComment.Left = 0;
                    mTopicPanels[i].Controls.Add(aAddComment);
                    mCommentLabels[i] = aAddComment;
                }

                mTopicPanels[i].Left = Scaler.GetFactorX(5);
            }
        }
        
        public override void Render()
        {
            InitRender();
            for (int i = 0; i < Topics.Count; i++)
            {
                var aTopic = Topics[i];

                // Extra text and comment slots are filled for every topic, hidden ones too, before
                // the visibility check, so answerChanged writes hidden topics' saved values back
                // unchanged. With an AdditionalChoices of length 2 and a topic Index of 3, the
                // slot gets an empty string.
                mAddtionalText[aTopic.Index] = string.Empty;
                if (CurrSubjectAnswer.AdditionalChoices.Length > aTopic.Index)
                {
                    mAddtionalText[aTopic.Index] = CurrSubjectAnswer.AdditionalChoices[aTopic.Index];
                }

                mAddtionalComment[aTopic.Index] = string.Empty;
                if (CurrSubjectAnswer.AdditonalComments.Length > aTopic.Index)
                {
                    mAddtionalComment[aTopic.Index] = CurrSubjectAnswer.AdditonalComments[aTopic.Index];
                }

                if (InvisibleTopicIndices.Contains(aTopic.Index))
                {
                    continue;
                }

                if (!aTopic.NotSelectable)
                {
                    if (mLogicQuestion.RenderCombo || mLogicQuestion.RenderAsTable)
                    {
                        // The selection is cleared first so a topic with no saved choice shows
                        // nothing; the first item whose AnswerId equals the saved ID at the topic
                        // Index is then selected.
                        mCombos[i].SelectedIndex = -1;
                        for (int j = 0; j < mCombos[i].Items.Count; j++)
                        {
                            if (CurrSubjectAnswer.ChoicesIDs.Length > aTopic.Index &&
                                ((AnswerItem)mCombos[i].Items[j]).AnswerId == CurrSubjectAnswer.ChoicesIDs[aTopic.Index])
                            {
                                mCombos[i].SelectedIndex = j;
                                break;
                            }
                        }
                    }
                    else
                    {
                        for (int j = 0; j < mRadioArrays[i].Length; j++)
                        {
                            if (mRadioArrays[i][j] != null)
                            {
                                WrappingRadioButton aRadio = mRadioArrays[i][j] as WrappingRadioButton;
                                try
                                {
                                    if (aRadio != null)
                                    {
                                        // When the saved IDs do not reach this topic's Index,
                                        // every radio of the topic is left unchecked.
                                        if (aTopic.Index < CurrSubjectAnswer.ChoicesIDs.Length)
                                        {
                                            string[] vals = aRadio.Tag.ToString().Split(mSeparetor);
                                            if (vals != null && vals.Length == 2)
                                            {
                                                // Example: a Tag of "2_15" and a saved ID of 15
                                                // checks this radio, and every other radio in the
                                                // topic is set unchecked.
                                                aRadio.Checked = CurrSubjectAnswer.ChoicesIDs[aTopic.Index] == int.Parse(vals[1]);
                                            }
                                        }
                                        else
                                        {
                                            aRadio.Checked = false;
                                        }
                                    }
                                }
                                catch (Exception exc)
                                {
                                    exc.ToString();
                                    aRadio.Checked = false;
                                }
                            }
                        }
                    }
                }

                AnswerPanel.Controls.Add(mTopicPanels[i]);
            }
            DoRelayout(null);
        }

        protected override int ReArrangeAnswerPanel(RearrangeArgs inArgs)
        {
            return ReArrangeControls();
        }

        private int ReArrangeControls()
        {
            //start from 2 because we don't want labels to be overlapping (sometimes)
            int height = -1;
            int t = 2;
            int radioTop = 0;
            List<int> InVisibleIndices = InvisibleAnswerIndices;
            if (mTopicPanels != null && mTopicPanels.Length > 0)
            {
                for (int i = 0; i < mTopicPanels.Length; i++)
                {
                        // Same positions as InitRender: hidden topics have null panels and must be
                        // skipped here.
                        if (InvisibleTopicIndices.Contains(Topics[i].Index))
                            continue;

                        mTopicPanels[i].Width = MaxWidth;
                        mTopicPanels[i].Top = t;
                        if (mTopicLabels[i] != null)
                        {
                            mTopicLabels[i].AutoSize = true;
                            // A fixed width with height 0 makes the auto-sized label wrap at the
                            // panel width and grow only downward.
                            mTopicLabels[i].MinimumSize = mTopicLabels[i].MaximumSize = new Size(MaxWidth - Scaler.GetFactorX(5), 0);
                        }
                        int aTmpHeigth  = (mTopicLabels[i] == null) ? 0 : mTopicLabels[i].Bottom;
                        int xStarts;

                        if (Topics[i].NotSelectable == true)
                        {
                            xStarts = aTmpHeigth;
                        }
                        else if (mLogicQuestion.RenderCombo || mLogicQuestion.RenderAsTable)
                        {
                            ComboBox aCombo = mCombos[i];
                            aCombo.Top = aTmpHeigth;
                            aCombo.Width = MaxWidth - 1;
                            xStarts = aCombo.Bottom;
                        }
                        else
                        {
                            // In radio mode each answer control is placed at radioTop, which then
                            // grows by that control's height plus 5 scaled pixels; null slots for
                            // hidden answers are skipped. Example: a label bottom of 20 and radios
                            // 18 and 30 high give tops 20 and 43 and a panel height of 78.
                            radioTop = aTmpHeigth;
                            for (int j = 0; j < Answers.Count; j++)
                            {
                                var aAnswer = Answers[j];
                                bool inVisible = InVisibleIndices.IndexOf(aAnswer.Index) == -1;
                                if (mRadioArrays[i][j] != null)
                                {
                                    Control aControl = mRadioArrays[i][j];
                                    aControl.Top = radioTop;
                                    aControl.MinimumSize = aControl.MaximumSize = new Size(MaxWidth - Scaler.GetFactorX(5), 0);
                                    if (aControl is WrappingRadioButton)
                                        ((WrappingRadioButton)aControl).AutoSize = true;

                                    if (inVisible)
                                        radioTop += aControl.Height + Scaler.GetFactorY(5);
                                }
                            }
                            xStarts = radioTop;
                        }

                        mTopicPanels[i].Height = xStarts;
                        if (base.LogicQuestion.ShowAddComment)
                        {
                            mCommentLabels[i].Width = MaxWidth - Scaler.GetFactorX(3);
                            if (mLogicQuestion.RenderCombo || mLogicQuestion.RenderAsTable)
                            {
                                // The link sits 2 scaled pixels under the combo, or under xStarts
                                // when the topic has no combo.
                                mCommentLabels[i].Top = (mCombos[i] != null ? mCombos[i].Bottom : xStarts) + Scaler.GetFactorY(2);
                            }
                            else
                            {
                                mCommentLabels[i].Top = radioTop + Scaler.GetFactorY(2);
                            }
                            // With comments on, the panel height is extended to end at the link's
                            // bottom.
                            mTopicPanels[i].Height = mCommentLabels[i].Bottom;
                        }

                        t += mTopicPanels[i].Height + kTopicDiff;
                        // Returns the bottom of the last visible panel plus the gap, or -1 when no
                        // topic is visible.
                        height = mTopicPanels[i].Bottom + kTopicDiff;
                }
            }
            return height;
        }

        private void answerChanged(object sender, EventArgs e)
        {
            if (!mRendered) return;
            // The answer is rebuilt from scratch: reset, fresh choice slots for all topics, the
            // scale IDs copied from the question, then each combo's selected answer stored under
            // its topic Index.
            ResetSubjectAnswer();
            base.CurrSubjectAnswer.InitChoicesIds(Topics.Count, GetTopicsOrder());
            base.CurrSubjectAnswer.ScaleID = base.LogicQuestion.ScaleID;
            base.CurrSubjectAnswer.TopicScaleID = base.LogicQuestion.TopicScaleID;
            for (int i = 0; i < Topics.Count; i++)
            {
                if (mCombos[i] != null && mCombos[i].SelectedIndex != -1)
                {
                    AnswerItem aItem = (AnswerItem)mCombos[i].SelectedItem;
                    if (aItem.Answer.NotSelectable == false)
                        base.CurrSubjectAnswer.SetChoiceID(Topics[i].Index, ((AnswerItem)mCombos[i].SelectedItem).AnswerId);
                }
            }
            // The extra texts and comments loaded in Render are written back on every change, so
            // they survive the reset above.
            base.CurrSubjectAnswer.AdditionalChoices = mAddtionalText;
            base.CurrSubjectAnswer.AdditonalComments = mAddtionalComment;
            ErrorMsg = string.Empty;
        }

        private void answerChanged_Radio(object sender, EventArgs e)
        {
            if (!mRendered) return;
            ResetSubjectAnswer();
            base.CurrSubjectAnswer.InitChoicesIds(Topics.Count, GetTopicsOrder());
            base.CurrSubjectAnswer.ScaleID = base.LogicQuestion.ScaleID;
            base.CurrSubjectAnswer.TopicScaleID = base.LogicQuestion.TopicScaleID;
            for (int i = 0; i < Topics.Count; i++)
            {
                // For each topic, the first checked radio wins; its Tag gives the answer ID stored
                // under the topic Index, and a Tag without exactly one '_' leaves that topic
                // unset.
                Control[] aTopics = mRadioArrays[i];
                if (aTopics != null)
                {
                    for (int j = 0; j < aTopics.Length; j++)
                    {
                        WrappingRadioButton aRadio = aTopics[j] as WrappingRadioButton;
                        if ((aRadio != null) && aRadio.Checked)
                        {
                            string[] vals = aRadio.Tag.ToString().Split(mSeparetor);
                            if (vals == null || vals.Length != 2)
                            {
                                break;
                            }

                            base.CurrSubjectAnswer.SetChoiceID(Topics[i].Index, int.Parse(vals[1]));
                            break;
                        }
                    }
                }
            }
            base.CurrSubjectAnswer.AdditionalChoices = mAddtionalText;
            base.CurrSubjectAnswer.AdditonalComments = mAddtionalComment;
            ErrorMsg = string.Empty;
        }

        #endregion

        protected override void UpdateErrorMsgNew()
        {
            if (!WasAnsweredCorrectly)
            {
                ErrorMsg = ResMgr.GetString(eQuestionStrings.QuestionsErrMsgAnswerTopics);
            }
        }

        protected override bool SpecificWasAnsweredCorrectly
        {
            get
            {
                // The slot count must equal the topic count, and a -1 at a position that is
                // neither hidden nor unselectable fails the check. Example: IDs [5, -1, 7] with
                // position 1 hidden pass.
                bool aResult = CurrSubjectAnswer.ChoicesIDs.Length == Topics.Count;
                int counter = 0;
                foreach (var aChoices in CurrSubjectAnswer.ChoicesIDs)
                {
                    if (aChoices == -1 && InvisibleTopicIndices.IndexOf(counter) == -1 && Array.IndexOf<int>(UnselecableTopicIndices, counter) == -1)
                    {
                        aResult = false;
                        break;
                    }
                    counter++;
                }
                // The result is still true when the question has no answer topics, when Answers is
                // empty or when AllowNull is set.
                return IsQuestionWithNoAnswersTopics || aResult || Answers.Count == 0 || LogicQuestion.AllowNull;
            }
        }
        
        private void clickLabel_Click(object sender, EventArgs e)
        {
            LinkLabel aSender = sender as LinkLabel;
            if (aSender != null)
            {
                int index = (int)aSender.Tag;
                // Reruns the save path that matches the render mode, so the current extra texts
                // and comments are written to the answer again.
                if (mLogicQuestion.RenderCombo || mLogicQuestion.RenderAsTable)
                    answerChanged(null, EventArgs.Empty);
                else
                    answerChanged_Radio(null, EventArgs.Empty);
            }
        } 
    }
}
