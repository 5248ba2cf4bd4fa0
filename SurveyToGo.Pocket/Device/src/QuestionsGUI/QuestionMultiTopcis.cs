/*
 * Builds a question where each visible topic picks one answer from a shared answer list, either
 * through a drop-down or through a stack of radio buttons and plain labels, with an optional
 * comment link per topic. Render calls InitRender to build each topic's panel and controls into
 * arrays indexed by topic position, then restores saved choice IDs and extra text from
 * CurrSubjectAnswer, attaches the panels and requests a relayout that ReArrangeControls carries
 * out. Every combo change, radio click or edited comment rebuilds the whole answer from all
 * controls. A radio button's Tag is the string "topicIndex_answerID", and the answer ID is read
 * back by splitting on mSeparetor. SpecificWasAnsweredCorrectly requires a choice for each shown,
 * selectable topic unless the question allows none.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SurveyToGo.Logic;
using SurveyToGo.Pocket;
using SurveyToGo.ControlLib.Pocket;

namespace SurveyToGo.QuestionsGUI
{	public sealed class QuestionMultiTopcis : PocketQuestion
	{ // Fields
        /// <summary>
        /// Arrays are indexed by position in Topics, with null entries for hidden topics; for a
        /// visible topic, mCombos or mRadioArrays holds its controls depending on RenderCombo or
        /// RenderAsTable.
        /// </summary>
        private ComboBox[]  mCombos;
        private DisposablePanel[] mTopicPanels;
        private Label[] mTopicLabels;
        /// <summary>
        /// Each inner array is aligned with Answers by position: a hidden answer leaves null, a
        /// NotSelectable answer holds a Label, and any other answer holds a WrappingRadioButton.
        /// </summary>
        private Control[][] mRadioArrays;
        private LinkLabel[] mCommentLabels;
        /// <summary>
        /// Per-topic extra text and comments, held here between edits and assigned to
        /// CurrSubjectAnswer by both answerChanged handlers.
        /// </summary>
        private string[] mAddtionalText;
        private string[] mAddtionalComment;
        /// <summary>
        /// Splits the tag "topicIndex_answerID" into exactly two parts; index 1 is the answer ID.
        /// </summary>
        private char[] mSeparetor = {'_'};

        /// <summary>
        /// Unlike the constant in the text question, this gap is scaled.
        /// </summary>
        private int kTopicDiff = Scaler.GetFactorY(2);  // px Vertical difference between topic-panel-bottom and next topic-panel-top

        // Constructors
		public QuestionMultiTopcis(Question inBaseQues) : base(inBaseQues)
		{	}
		
		// Methods implementation
		protected override void DetachSpecific()
		{	base.DetachSpecific();
            // Only the references are dropped; handlers and layout use the arrays again only after
            // InitRender has rebuilt them.
            mCombos = null;
            mTopicPanels = null;
            mTopicLabels = null;
            mRadioArrays = null;
            mCommentLabels = null;
            mAddtionalText = null;
            mAddtionalComment = null;
		}

		public override void Render()
		{	InitRender();

            for (int i = 0; i < Topics.Count; i++)
            {
                Topic currTopic = Topics[i];
                // Not topic that is not necassery
                if (!this.InvisibleTopicIndices.Contains(currTopic.Index))
                {
                    // The extra text and comment default to empty and are taken from the saved
                    // arrays by Topic.Index only when those arrays are long enough.
                    mAddtionalText[i] = string.Empty;
                    if (CurrSubjectAnswer.AdditionalChoices.Length > currTopic.Index)
                    {
                        mAddtionalText[i] = CurrSubjectAnswer.AdditionalChoices[currTopic.Index];
                    }

                    mAddtionalComment[i] = string.Empty;
                    if (CurrSubjectAnswer.AdditonalComments.Length > currTopic.Index)
                    {
                        mAddtionalComment[i] = CurrSubjectAnswer.AdditonalComments[currTopic.Index];
                    }

                    if (!currTopic.NotSelectable)
                    {
                        if (mLogicQuestion.RenderCombo || mLogicQuestion.RenderAsTable)
                        {
                            // The combo holds only visible answers, so item positions differ from
                            // positions in Answers; the selection is restored by matching AnswerId
                            // to the saved ID, and stays cleared when nothing matches.
                            mCombos[i].SelectedIndex = -1;
                            for (int j = 0; j < mCombos[i].Items.Count; j++)
                            {
                                if ((CurrSubjectAnswer.ChoicesIDs.Length > currTopic.Index) &&
                                    (((AnswerItem)mCombos[i].Items[j]).AnswerId == CurrSubjectAnswer.ChoicesIDs[currTopic.Index]))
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
                                    WrappingRadioButton rab = mRadioArrays[i][j] as WrappingRadioButton;
                                    try
                                    {
                                        if (rab != null)
                                        {
                                            if (currTopic.Index < CurrSubjectAnswer.ChoicesIDs.Length)
                                            {
                                                // Only WrappingRadioButtons are checked against the
                                                // saved ID; labels for NotSelectable answers fail
                                                // the cast and are skipped.
                                                string[] tags = rab.Tag.ToString().Split(mSeparetor);
                                                if (tags != null && tags.Length == 2)
                                                {
                                                    rab.Checked = (CurrSubjectAnswer.ChoicesIDs[currTopic.Index] == int.Parse(tags[1]));
                                                }
                                            }
                                            else
                                            {
                                                rab.Checked = false;
                                            }
                                        }
                                    }
                                    catch (Exception exc)
                                    {
                                        exc.ToString();
                                        // A Tag whose ID part fails int.Parse leaves that button
                                        // unchecked instead of aborting rendering.
                                        rab.Checked = false;
                                    }
                                }
                            }
                        }
                    }

                    AnswerPanel.Controls.Add(mTopicPanels[i]);
                }
            }
            DoRelayout(null);
		}

        protected override int ReArrangeAnswerPanel(RearrangeArgs inArgs)
        {
            return ReArrangeControls();
        }

        private int ReArrangeControls()
        {
            // Tracks the bottom of the last visible panel plus the gap, and stays -1 when none is
            // visible.
            int ret = -1;
            int topY = 2;
            // Running y of the next radio control inside the current panel; it also places the
            // comment link in radio mode.
            int unSeVerLoc = 0;

            List<int> invAnswe = InvisibleAnswerIndices;
            if ((mTopicPanels != null) && (mTopicPanels.Length > 0))
            {
                for (int i = 0; i < mTopicPanels.Length; i++)
                {
                    if (!this.InvisibleTopicIndices.Contains(Topics[i].Index))
                    {
                        mTopicPanels[i].Width = MaxWidth;
                        mTopicPanels[i].Top = topY;
                        if (mTopicLabels[i] != null)
                        {
                            mTopicLabels[i].AutoSize = true;
                            // Fixing width to the panel width with height 0 lets AutoSize wrap the
                            // label and grow downwards, so Bottom reflects the wrapped height.
                            mTopicLabels[i].MinimumSize = mTopicLabels[i].MaximumSize = new Size(MaxWidth - Scaler.GetFactorX(5), 0);
                        }
                        int newTop;
                        int localTop = (mTopicLabels[i] == null) ? 0 : mTopicLabels[i].Bottom;
                        if (Topics[i].NotSelectable)
                        {
                            // A topic without answer controls is as tall as its label, or 0
                            // without one.
                            newTop = localTop;
                        }
                        else if (mLogicQuestion.RenderCombo || mLogicQuestion.RenderAsTable)
                        {
                            mCombos[i].Top = localTop;
                            mCombos[i].Width = MaxWidth - 1;
                            newTop = mCombos[i].Bottom;
                        }
                        else
                        {
                            // Radio controls stack under the label: with the label bottom at 20,
                            // two visible answers of height 18 and a scaled gap of 5, they sit at
                            // 20 and 43 and the panel height becomes 66.
                            unSeVerLoc = localTop;
                            for (int j = 0; j < Answers.Count; j++)
                            {
                                Answer asr = Answers[j];
                                bool bVisible = invAnswe.IndexOf(asr.Index) == -1;
                                if (mRadioArrays[i][j] != null)
                                {
                                    Control currR = mRadioArrays[i][j];
                                    currR.Top = unSeVerLoc;
                                    currR.MinimumSize = currR.MaximumSize = new Size(MaxWidth - Scaler.GetFactorX(5), 0);
                                    if (currR is WrappingRadioButton)
                                    {
                                        ((WrappingRadioButton)currR).AutoSize = true;
                                    }

                                    if (bVisible)
                                    {
                                        // Only visible answers advance the stack, so hidden
                                        // answers take no vertical space.
                                        unSeVerLoc += currR.Height + Scaler.GetFactorY(5);
                                    }
                                }
                            }
                            newTop = unSeVerLoc;
                        }

                        mTopicPanels[i].Height = newTop;

                        if (LogicQuestion.ShowAddComment)
                        {
                            mCommentLabels[i].Width = MaxWidth - Scaler.GetFactorX(3);
                            if (mLogicQuestion.RenderCombo || mLogicQuestion.RenderAsTable)
                            {
                                mCommentLabels[i].Top = newTop + Scaler.GetFactorY(2);
                            }
                            else
                            {
                                mCommentLabels[i].Top = unSeVerLoc + Scaler.GetFactorY(2);
                            }
                            // With the comment link shown, the panel grows to include the link
                            // placed just below the answer controls.
                            mTopicPanels[i].Height = mCommentLabels[i].Bottom;
                        }
                        // Panels stack down AnswerPanel: each next Top is this panel's height plus
                        // the gap.
                        topY += mTopicPanels[i].Height + kTopicDiff;	// add kTopicDiff to avoid bottom/top topic cross 
                        ret = mTopicPanels[i].Bottom + kTopicDiff;
                    }
                }
            }
            return ret;
        }

        private void answerChanged(object sender, EventArgs e)
        {
            if (mRendered)
            {
                // Rebuilds all choice IDs from every combo: a topic with no selection or a
                // NotSelectable answer keeps the value InitChoicesIds gave it, and the others get
                // the chosen AnswerId under Topic.Index.
                this.ResetSubjectAnswer();
                CurrSubjectAnswer.InitChoicesIds(Topics.Count, GetTopicsOrder());
                CurrSubjectAnswer.ScaleID = LogicQuestion.ScaleID;
                CurrSubjectAnswer.TopicScaleID = LogicQuestion.TopicScaleID;
                for (int i = 0; i < Topics.Count; i++)
                {
                    if (mCombos[i] != null)
                    {
                        if (mCombos[i].SelectedIndex != -1)
                        {
                            AnswerItem ansItem = (AnswerItem)mCombos[i].SelectedItem;
                            if (!ansItem.Answer.NotSelectable)
                            {
                                CurrSubjectAnswer.SetChoiceID(Topics[i].Index, ((AnswerItem)mCombos[i].SelectedItem).AnswerId);
                            }
                        }
                    }
                }

                // The extra text and comment arrays are assigned after the IDs, so a comment edit
                // is saved together with the current choices.
                CurrSubjectAnswer.AdditionalChoices = mAddtionalText;
                CurrSubjectAnswer.AdditonalComments = mAddtionalComment;
                // Any change clears the error message; UpdateErrorMsgNew sets it again if the
                // answer is still incomplete.
                this.ErrorMsg = string.Empty;
            }
        }

        private void answerChanged_Radio(object sender, EventArgs e)
        {
            if (mRendered)
            {
                // Same rebuild as answerChanged, but from radio buttons: the first checked button
                // per topic sets the ID parsed from its Tag, and a Tag that does not split into
                // two parts leaves that topic unset.
                this.ResetSubjectAnswer();
                CurrSubjectAnswer.InitChoicesIds(Topics.Count, GetTopicsOrder());
                CurrSubjectAnswer.ScaleID = LogicQuestion.ScaleID;
                CurrSubjectAnswer.TopicScaleID = LogicQuestion.TopicScaleID;

                for (int i = 0; i < Topics.Count; i++)
                {
                    Control[] localA = mRadioArrays[i];
                    if (localA != null)
                    {
                        for (int j = 0; j < localA.Length; j++)
                        {
                            WrappingRadioButton rab = localA[j] as WrappingRadioButton;
                            if (rab != null)
                            {
                                if (rab.Checked)
                                {
                                    string[] tags = rab.Tag.ToString().Split(mSeparetor);
                                    if (tags == null || tags.Length != 2)
                                    {
                                        break;
                                    }

                                    this.CurrSubjectAnswer.SetChoiceID(Topics[i].Index, int.Parse(tags[1]));
                                    break;
                                }
                            }
                        }
                    }
                }

                CurrSubjectAnswer.AdditionalChoices = mAddtionalText;
                CurrSubjectAnswer.AdditonalComments = mAddtionalComment;

                this.ErrorMsg = string.Empty;
            }
        }

		protected override void UpdateErrorMsgNew()
		{
			if(!this.WasAnsweredCorrectly)
			{
                ErrorMsg = UILogic.GetSurveyText(ObneVan, eUIPartsSubType.QuestionsErrMsgAnswerTopics);
			}
		}

		protected override bool SpecificWasAnsweredCorrectly
		{	get
			{	bool ret = (CurrSubjectAnswer.ChoicesIDs.Length == Topics.Count);
                int absIndex = 0;
				// absIndex counts positions in ChoicesIDs, which are compared with the invisible
				// and unselectable index lists; the first -1 on a shown, selectable position fails
				// the check. With IDs {5, -1, 7} and position 1 hidden, ret stays true.
				foreach(int tempIndex in CurrSubjectAnswer.ChoicesIDs)
				{	if(tempIndex == -1 && this.InvisibleTopicIndices.IndexOf(absIndex) == -1 
         && Array.IndexOf(UnselecableTopicIndices, absIndex) == -1)
					{	ret = false;
						break;
					}
					absIndex++;
				}
	
				// The check is also passed when the question has no answer topics, has no answers
				// at all, or AllowNull is set.
				return (this.IsQuestionWithNoAnswersTopics || ret || (Answers.Count == 0  || this.LogicQuestion.AllowNull));
			}
		}

        /// <summary>
        /// Base rendering runs first; then every array is sized to Topics.Count so positions line
        /// up with Topics, and only visible topics get a panel and controls.
        /// </summary>
        public void InitRender()
        {   base.Render();

            int mCtrlCount = Topics.Count;
            mCombos = new ComboBox[mCtrlCount];

            mAddtionalText = new string[mCtrlCount];
            mAddtionalComment = new string[mCtrlCount];

            mTopicPanels = new DisposablePanel[mCtrlCount];
            mTopicLabels = new Label[mCtrlCount];
            mRadioArrays = new Control[mCtrlCount][];
            mCommentLabels = new LinkLabel[Topics.Count];

            bool bAltRowColors = mLogicQuestion.AltRowColors;
            // Counts only visible topics, so alternate-row shading follows the rows actually
            // shown: with topic 1 hidden, topic 2 gets count 1 and is grey.
            int topicIndex = -1;
            List<int> invAnswe = InvisibleAnswerIndices;

            for (int i = 0; i < Topics.Count; i++)
            {
                Topic currTopic = Topics[i];
                if (!this.InvisibleTopicIndices.Contains(currTopic.Index))
                {
                    topicIndex++;

                    mTopicPanels[i] = (DisposablePanel)Collector.Create(new DisposablePanel());
                    if ((topicIndex % 2) == 1)
                    {
                        if (bAltRowColors)
                        {
                            mTopicPanels[i].BackColor = Color.LightGray;
                        }
                    }

                    if (currTopic.EffectiveShowTopicLabel)
                    {
                        Label lbl = Collector.Create(new Label());
                        lbl.UseMnemonic = false;
                        lbl.AutoSize = true;
                        lbl.Text = currTopic.FinalText;
                        UIHelper.SetTextPropsPDA(currTopic, lbl);
                        // The label sits at the panel's top; ReArrangeControls places the answer
                        // controls under its wrapped bottom.
                        lbl.Location = new Point(0, 0);
                        mTopicLabels[i] = lbl;
                        lbl.Parent = mTopicPanels[i];
                    }

                    if (!currTopic.NotSelectable)
                    {
                        if (mLogicQuestion.RenderCombo || mLogicQuestion.RenderAsTable)
                        {
                            ComboBox cmb = Collector.Create(new ComboBox());
                            cmb.Visible = true;
                            cmb.Font = AnswerFont;
                            cmb.Height = Scaler.GetFactorY(16);
                            // Selecting in any combo runs answerChanged, which rebuilds the answer
                            // for all topics.
                            cmb.SelectedIndexChanged += new System.EventHandler(answerChanged);
                            cmb.Parent = mTopicPanels[i];

                            if (this.RTL)
                            {
                                cmb.RightToLeft = RightToLeft.Yes;
                            }

                            // DropDownList restricts the combo to the listed items, so
                            // SelectedItem is always an AnswerItem or null.
                            cmb.DropDownStyle = ComboBoxStyle.DropDownList;
                            mCombos[i] = cmb;

                            foreach (Answer currAns in Answers)
                            {
                                bool bVisible = !invAnswe.Contains(currAns.Index);

                                if (bVisible)
                                {
                                    // Only visible answers are listed, so a hidden answer cannot
                                    // be chosen from the combo.
                                    cmb.Items.Add(new AnswerItem(currAns));
                                }
                            }
                        }
                        else
                        {
                            // Sized to Answers.Count so position j matches Answers[j], which
                            // ReArrangeControls relies on when reading visibility.
                            mRadioArrays[i] = new Control[Answers.Count];
                            for (int j = 0; j < Answers.Count; j++)
                            {
                                Answer currAns = Answers[j];
                                bool bVisible = invAnswe.IndexOf(currAns.Index) == -1;
                                Control rad = null;
                                if (bVisible)
                                {
                                    if (currAns.NotSelectable)
                                    {
                                        // A NotSelectable answer is shown as a plain label, so it
                                        // can never be checked or saved as a choice.
                                        Label lbl = Collector.Create(new Label());
                                        rad = lbl;
                                        lbl.Text = currAns.FinalText;
                                        lbl.Visible = bVisible;
                                        lbl.Left = Scaler.GetFactorX(5);
                                        lbl.TabStop = true;
                                        UIHelper.SetTextPropsPDA(currAns, lbl);
                                        lbl.FlatStyle = FlatStyle.Flat;
                                        lbl.AutoSize = true;
                                        lbl.Tag = currTopic.Index + mSeparetor[0].ToString() + currAns.ID;
                                        lbl.Parent = mTopicPanels[i];
                                    }
                                    else
                                    {
                                        WrappingRadioButton rab = Collector.Create(new WrappingRadioButton());
                                        rad = rab;
                                        rab.Text = currAns.FinalText;
                                        // Click, not CheckedChanged, triggers the rebuild, so
                                        // restoring Checked in Render does not rewrite the answer.
                                        rab.Click += new System.EventHandler(answerChanged_Radio);
                                        rab.Visible = bVisible;
                                        rab.Left = Scaler.GetFactorX(5);
                                        rab.TabStop = true;
                                        UIHelper.SetTextPropsPDA(currAns, rab);
                                        rab.AutoSize = true;
                                        rab.FlatStyle = FlatStyle.Flat;
                                        // The tag is built as topic Index, '_', answer ID; Render
                                        // and answerChanged_Radio parse index 1 back as the answer
                                        // ID.
                                        rab.Tag = currTopic.Index + mSeparetor[0].ToString() + currAns.ID;
                                        rab.Parent = mTopicPanels[i];
                                    }
                                }
                                mRadioArrays[i][j] = rad;
                            }
                        }
                    }

                    if (base.LogicQuestion.ShowAddComment)
                    {
                        LinkLabel linkLab = new LinkLabel();
                        linkLab.Text = UILogic.GetSurveyText(ObneVan, eUIPartsSubType.QuestionsAddComment);
                        linkLab.TextAlign = this.RTL ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
                        // The link opens the comment editor for this topic's position.
                        linkLab.Click += new EventHandler(clickLabel_Click);
                        linkLab.Font = SurveyToGo.ControlLib.Pocket.FontLib.PDATopicFonts.Tahoma7BoldUnderLine;
                        // Holds the topic position i, which clickLabel_Click uses as a position in
                        // mAddtionalComment.
                        linkLab.Tag = i;
                        linkLab.Height = Scaler.GetFactorY(16);
                        linkLab.Left = 0;
                        this.mTopicPanels[i].Controls.Add(linkLab);
                        mCommentLabels[i] = linkLab;
                    }
                    // Every visible panel is shifted right by a scaled 5 pixels from AnswerPanel's
                    // edge.
                    mTopicPanels[i].Left = Scaler.GetFactorX(5);
                }
            }
        }

        private void clickLabel_Click(object sender, EventArgs e)
        {
            LinkLabel lbl = sender as LinkLabel;
            if (lbl != null)
            {
                // Unboxes the position stored by InitRender; the cast requires Tag to hold an int.
                int topicIndex = (int)lbl.Tag;
                // Indexes by topic position, the same way Render fills the array.
                mAddtionalComment[topicIndex] = SmallEdit.EditString(mAddtionalComment[topicIndex], RTL);
                // Re-running the handler that matches the render mode stores the edited comment
                // along with the current choices.
                if (mLogicQuestion.RenderCombo || mLogicQuestion.RenderAsTable)
                {
                    answerChanged(null, EventArgs.Empty);
                }
                else
                {
                    answerChanged_Radio(null, EventArgs.Empty);
                }
            }
        }
	}
}
