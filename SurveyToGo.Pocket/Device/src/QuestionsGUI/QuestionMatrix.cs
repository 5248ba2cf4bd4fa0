/*
 * Shows a rating-scale matrix question: one panel per visible topic, each holding a row of radio
 * buttons for every value from RangeMin to RangeMax, plus an optional irrelevant column. Render
 * runs InitRender to create the controls, then UpdateRender to set the low/high caption texts. It
 * then checks radios from the stored answer, adds the panels and requests a relayout. The relayout
 * reaches ReArrangeControls through ReArrangeAnswerPanel, which positions the captions, panels,
 * radios and number labels. The arrays mRadioArrays, mNumLabelsArrays, mTopicPanels and
 * mTopicLabels are indexed by topic position and shared by all of these methods. answerChanged
 * rebuilds the answer from the checked radios, and SpecificWasAnsweredCorrectly validates it.
 */
using System;
using SurveyToGo.Logic;
using SurveyToGo.ControlLib.Pocket;
using SurveyToGo.Pocket;
using System.Windows.Forms;
using System.Drawing;
namespace SurveyToGo.QuestionsGUI
{
    public sealed class QuestionMatrix : PocketQuestion
    {
        WrappingRadioButton[][] mRadioArrays;
        Label[][] mNumLabelsArrays;
        DisposablePanel[] mTopicPanels;
        Label[] mTopicLabels;

        Label mLblLow;
        Label mLblHigh;

        bool mHasHighLow = true;

        public QuestionMatrix(Question inBaseQues): base(inBaseQues)
        {
            // Captions are shown when either the translated upper or lower text is non-blank after
            // trimming. This flag decides whether mLblLow and mLblHigh are ever created.
            mHasHighLow = (!String.IsNullOrEmpty(mLogicQuestion.TranslatedUpperText.Trim()) || !String.IsNullOrEmpty(mLogicQuestion.TranslatedLowerText.Trim()));
        }

        protected override void DetachSpecific()
        {
            base.DetachSpecific();

            // Clears every control reference so the detached question keeps no handles to its rows
            // or captions.
            this.mRadioArrays = null;
            this.mNumLabelsArrays = null;
            this.mTopicPanels = null;
            this.mTopicLabels = null;
            this.mLblLow = null;
            this.mLblHigh = null;
        }

        public void InitRender()
        {
            base.Render();

            // Arrays are sized to all topics, but entries are filled only for visible topics, so
            // hidden topics leave null slots that later loops skip by checking
            // InvisibleTopicIndices.
            int topicCount = Topics.Count;

            mRadioArrays = new WrappingRadioButton[topicCount][];
            mTopicPanels = new DisposablePanel[topicCount];
            mTopicLabels = new Label[topicCount];
            if (mLogicQuestion.ShowScaleNums)
            {
                mNumLabelsArrays = new Label[Topics.Count][];
            }

            if (mHasHighLow)
            {
                mLblLow = Collector.Create(new Label());
                mLblHigh = Collector.Create(new Label());
                if (RTL)
                {
                    mLblHigh.RightToLeft = RightToLeft.Yes;
                    mLblLow.RightToLeft = RightToLeft.No;
                }
            }

            WrappingRadioButton radio;
            Label numLabel;

            Rectangle smallButtonRectangle = Scaler.CreateRectangle(0, 0, 16, 16);
            Rectangle bigButtonRectangle = Scaler.CreateRectangle(0, 0, 18, 18);

            bool altRowColors = mLogicQuestion.AltRowColors;

            // One column per scale value plus one for the irrelevant column. For example, RangeMin
            // 1, RangeMax 5 with IsIrrelevantCol gives 5 + 1 = 6 columns.
            int max = (int)mLogicQuestion.RangeMax;
            int min = (int)mLogicQuestion.RangeMin;
            int matrixCount = (max - min + 1) + ((mLogicQuestion.IsIrrelevantCol) ? 1 : 0);




            if (mHasHighLow)
            {
                mLblLow.UseMnemonic = false;
                mLblHigh.UseMnemonic = false;
                mLblHigh.Font = AnswerFont;
                mLblLow.Font = AnswerFont;
                mLblLow.TextAlign = ContentAlignment.TopLeft;
                if (!RTL)
                {
                    mLblHigh.TextAlign = ContentAlignment.TopRight;
                }
            }
            
            Logic.Topic topic;

            // stuff counts only visible rows, so alternate shading ignores hidden topics. If topic
            // 0 is hidden, topic 1 gets stuff 0 and topic 2 gets stuff 1, which makes topic 2
            // light gray.
            int stuff = -1;
            for (int i = 0; i < Topics.Count; i++)
            {
                topic = Topics[i];
                if (!InvisibleTopicIndices.Contains(topic.Index))
                {

                    mRadioArrays[i] = new WrappingRadioButton[matrixCount];
                    if (mLogicQuestion.ShowScaleNums)
                    {
                        mNumLabelsArrays[i] = new Label[matrixCount];
                    }

                    stuff++;
                    mTopicPanels[i] = (DisposablePanel)Collector.Create(new DisposablePanel());
                    if (stuff % 2 == 1)
                    {
                        if (altRowColors)
                        {
                            mTopicPanels[i].BackColor = Color.LightGray;
                        }
                    }


                    Label topicLabel = null;

                    if (topic.EffectiveShowTopicLabel)
                    {
                        
                        
                        topicLabel = Collector.Create(new Label());
                        topicLabel.UseMnemonic = false;
                        topicLabel.Text = topic.FinalText;
                        UIHelper.SetTextPropsPDA(topic, topicLabel);
                        topicLabel.Location = new Point(Scaler.GetFactorX(4), 0);
                        topicLabel.Parent = mTopicPanels[i];
                        mTopicLabels[i] = topicLabel;
                    }

                    
                    // A NotSelectable topic gets a panel and label but no radios, so its row array
                    // stays full of nulls.
                    if (!topic.NotSelectable)
                    {
                        for (int j = min; j <= max; j++)
                        {
                            radio = Collector.Create(new WrappingRadioButton());
                            // With FlipScale the stored value is mirrored: for min 1 and max 5, j
                            // = 1 gets tag (5 - 1) + 1 = 5 and j = 5 gets tag 1. The array slot is
                            // still j - min, so on-screen order does not change.
                            radio.Tag = (mLogicQuestion.FlipScale) ? ((max - j) + min) : j;
                            radio.FlatStyle = FlatStyle.Flat;
                            radio.MinimumSize = radio.MaximumSize = new Size(smallButtonRectangle.Width, smallButtonRectangle.Height);
                            radio.Bounds = smallButtonRectangle;
                            radio.Click += new EventHandler(answerChanged);


                            radio.Parent = mTopicPanels[i];

                            if (mLogicQuestion.ShowScaleNums)
                            {
                                numLabel = Collector.Create(new Label());

                                // The number label shows the tag, not j, so under FlipScale it
                                // displays the mirrored value.
                                numLabel.Text = ((int)radio.Tag).ToString();

                                numLabel.MinimumSize = numLabel.MaximumSize = new Size(bigButtonRectangle.Width, bigButtonRectangle.Height);
                                numLabel.Bounds = bigButtonRectangle;
                                numLabel.Parent = mTopicPanels[i];
                                mNumLabelsArrays[i][j - min] = numLabel;
                            }

                            mRadioArrays[i][j - min] = radio;
                        }

                        if (mLogicQuestion.IsIrrelevantCol)
                        {
                            radio = Collector.Create(new WrappingRadioButton());
                            // A tag of -1 marks the irrelevant answer. It is stored in the last
                            // slot, matrixCount - 1, after the scale buttons.
                            radio.Tag = -1;
                            radio.BackColor = Color.Red;
                            radio.FlatStyle = FlatStyle.Flat;
                            radio.MinimumSize = radio.MaximumSize = new Size(smallButtonRectangle.Width, smallButtonRectangle.Height);
                            radio.Bounds = smallButtonRectangle;
                            radio.Click += new EventHandler(answerChanged);


                            radio.Parent = mTopicPanels[i];

                            mRadioArrays[i][matrixCount - 1] = radio;
                        }

                    }
                    mTopicPanels[i].Left = Scaler.GetFactorX(5);

                    
                }   
            }
        }

        protected override int ReArrangeAnswerPanel(RearrangeArgs inArgs)
        {
            return ReArrangeControls();
        }

        public int ReArrangeControls()
        {
            // cool ends as the bottom of the last visible panel plus padding. It stays -1 when
            // there are no panels or every topic is hidden.
            int cool = -1;
            int maxWidth = MaxWidth;


           int superMatrixWidth;
            int i;
           int max = (int)mLogicQuestion.RangeMax;
           int min = (int)mLogicQuestion.RangeMin;
           int j;


            WrappingRadioButton radio;
            Label numLabel;

            int currAppendWidth;

            int maxMin = max - min + 1;

            int currTop = 0;
            int irrOffset = 0;






            int yCoord = Scaler.GetFactorY(2);
            int yScaleTopicPad = Scaler.GetFactorY(5);

            int xScaleButtonWidth = Scaler.GetFactorX(20);

            int xScaleLeft = Scaler.GetFactorX(4);

            // Nothing is positioned until InitRender has built mTopicPanels.
            if (mTopicPanels != null)
            {
                int columnsCount = (max - min + 1) + ((mLogicQuestion.IsIrrelevantCol) ? 1 : 0);
                // Each column takes 20 scaled units. If the matrix is wider than MaxWidth, the
                // local maxWidth is widened to the matrix width. Panels then get AutoScroll, and
                // RTL positions are measured from the wider edge.
                superMatrixWidth = Scaler.GetFactorX(columnsCount * 20);
                if (maxWidth < superMatrixWidth -xScaleLeft)
                {
                    maxWidth = superMatrixWidth;
                }

                if (mLogicQuestion.ShowScaleNums)
                {
                    // Leaves 13 scaled units below each radio for the number labels placed at
                    // radio.Bottom + 1.
                    irrOffset = Scaler.GetFactorY(13);
                }
                



                int labelSpace;

                if (mHasHighLow)
                {
                    // The captions share at most the matrix width, each taking about half. In
                    // left-to-right layout, low starts at the left and high starts at the midpoint
                    // plus 16 scaled units.
                    labelSpace = (MaxWidth > superMatrixWidth) ? superMatrixWidth : MaxWidth; 
                    
                    
                    if (RTL)
                    {
                        mLblHigh.Left = MaxWidth - labelSpace + Scaler.GetFactorX(5);
                        mLblLow.Left = MaxWidth - labelSpace / 2 + Scaler.GetFactorX(21);
                        mLblHigh.TextAlign = ContentAlignment.TopRight;
                        mLblLow.TextAlign = ContentAlignment.TopRight;
                    }
                    else
                    {
                        mLblLow.Left = 5;
                        mLblHigh.Left = labelSpace / 2 + Scaler.GetFactorX(16);
                    }


                

                mLblLow.MinimumSize = mLblLow.MaximumSize = new Size(labelSpace / 2 - Scaler.GetFactorX(15), 0);
                mLblHigh.MinimumSize = mLblHigh.MaximumSize = new Size(labelSpace / 2 - Scaler.GetFactorX(16) + 5, 0);
                mLblLow.AutoSize = true;
                mLblHigh.AutoSize = true;

                // Rows start below the caption returned by MaxBottomLabels, plus 5 scaled units.
                yCoord = MaxBottomLabels() + Scaler.GetFactorY(5);
                }


                for (i = 0; i < mTopicPanels.Length; i++)
                {
                    if (!InvisibleTopicIndices.Contains(Topics[i].Index))
                    {

                        currTop = 0;
                        if (mTopicLabels[i] != null)
                        {
                            mTopicLabels[i].MinimumSize = mTopicLabels[i].MaximumSize = new Size(MaxWidth - Scaler.GetFactorX(8), 0);
                            mTopicLabels[i].AutoSize = true;
                            // Radios in this row sit below the topic label. Without a label,
                            // currTop stays 0 and radios sit at the panel top.
                            currTop = mTopicLabels[i].Bottom;


                            if (RTL)
                            {
                                mTopicLabels[i].Left = maxWidth - mTopicLabels[i].Width;
                            }

                        }
                        mTopicPanels[i].Top = yCoord;





                        if (Topics[i].NotSelectable)
                        {
                            // A non-selectable row is only as tall as its label; a selectable one
                            // adds 20 scaled units for the radios plus irrOffset.
                            mTopicPanels[i].Size = new Size(MaxWidth,  currTop);
                        }
                        else
                        {
                            mTopicPanels[i].Size = new Size(MaxWidth, currTop + Scaler.GetFactorY(20) + irrOffset);
                        }
                        if (maxWidth > MaxWidth)
                        {
                            mTopicPanels[i].AutoScroll = true;
                        }
                        else
                        {
                            mTopicPanels[i].AutoScroll = false;
                        }

                        if (!Topics[i].NotSelectable)
                        {
                            for (j = min; j <= max; j++)
                            {
                                radio = mRadioArrays[i][j - min];

                                currAppendWidth = ((j - min) * xScaleButtonWidth);

                                // Buttons step 20 scaled units apart. With a scale factor of 1 and
                                // min 1, max 5, left-to-right x values are 4, 24, 44, 64, 84. In
                                // RTL they count back from maxWidth - 20.
                                radio.Location = new Point((RTL) ? maxWidth-xScaleButtonWidth-currAppendWidth : xScaleLeft + currAppendWidth, currTop);
                                if (mLogicQuestion.ShowScaleNums)
                                {
                                    numLabel = mNumLabelsArrays[i][j - min];
                                    numLabel.Location = new Point(radio.Left, radio.Bottom+1);
                                }
                            }

                            if (mLogicQuestion.IsIrrelevantCol)
                            {
                                // maxMin equals the irrelevant column's slot. Its offset adds an
                                // extra xScaleLeft gap, so with the figures above it sits at 4 +
                                // (5 * 20 + 4) = 108.
                                radio = mRadioArrays[i][maxMin];

                                currAppendWidth = ((max+1 - min) * xScaleButtonWidth) + xScaleLeft;

                                radio.Location = new Point((RTL) ? maxWidth-xScaleButtonWidth-currAppendWidth : xScaleLeft + currAppendWidth, currTop);
                            }
                        }

                        yCoord += mTopicPanels[i].Height + yScaleTopicPad;

                        cool = mTopicPanels[i].Bottom + yScaleTopicPad;
                    }

                }




            }


            return cool;
        }

        public override void Render()
        {
            InitRender();
            UpdateRender();

            if (mHasHighLow)
            {
                AnswerPanel.Controls.Add(mLblLow);
                AnswerPanel.Controls.Add(mLblHigh);
            }
            int currChoiceNum;
            Topic topic;
            for (int j = 0; j < Topics.Count; j++)
            {
                topic = Topics[j];
                if (!InvisibleTopicIndices.Contains(topic.Index))
                {
                    // Only visible topics are restored. rb is null for NotSelectable rows, and a
                    // topic whose Index is past the stored ChoicesNums is left unchecked. Any
                    // exception while comparing also leaves the button unchecked rather than
                    // failing Render.
                    for (int i = 0; i < mRadioArrays[j].Length; i++)
                    {
                        WrappingRadioButton rb = mRadioArrays[j][i];
                        try
                        {

                            if (rb != null)
                            {
                                if (topic.Index < CurrSubjectAnswer.ChoicesNums.Length)
                                {
                                    currChoiceNum = CurrSubjectAnswer.ChoicesNums[topic.Index];
                                    rb.Checked = (currChoiceNum == (int)rb.Tag);
                                }
                                else
                                {
                                    rb.Checked = false;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            ex.ToString();
                            rb.Checked = false;
                        }
                    }

                    AnswerPanel.Controls.Add(mTopicPanels[j]);
                }
            }

            // Triggers the layout pass that positions the controls just added.
            DoRelayout(null);
        }

        private void answerChanged(object sender, EventArgs e)
        {
            // Ignored until the question is rendered, so clicks before then do not rebuild the
            // answer.
            if (mRendered)
            {

                ResetSubjectAnswer();

                // Rebuilds the whole answer on every click. It passes RangeMax + 1, a value above
                // the scale that SpecificWasAnsweredCorrectly counts as unanswered. Then it
                // records the first checked button of each row under that topic's Index.
                CurrSubjectAnswer.InitChoicesNums(Topics.Count, (int)mLogicQuestion.RangeMax+1, base.GetTopicsOrder());
                CurrSubjectAnswer.TopicScaleID = base.LogicQuestion.TopicScaleID; 

                Control[] controls;
                for (int j = 0; j < Topics.Count; j++)
                {
                    controls = mRadioArrays[j];
                    if (controls != null)
                    {
                        for (int i = 0; i < controls.Length; i++)
                        {
                            WrappingRadioButton rb = controls[i] as WrappingRadioButton;
                            if (rb != null && rb.Checked)
                            {
                                CurrSubjectAnswer.SetChoiceNum(Topics[j].Index, (int)rb.Tag);
                                break;
                            }
                        }
                    }
                }
                ErrorMsg = String.Empty;
            }
        }


        protected override void UpdateErrorMsgNew()
        {
            if (!WasAnsweredCorrectly)
            {
                ErrorMsg = UILogic.GetSurveyText(ObneVan, Logic.eUIPartsSubType.QuestionsErrMsgAnswerTopics);
            }
        }



        protected override bool SpecificWasAnsweredCorrectly
        {
            get 
            {
                // Valid only if there is one value per topic and no value is above RangeMax,
                // except at positions listed as invisible or unselectable. The irrelevant tag -1
                // is not above RangeMax, so it passes. Questions with no answer topics, or that
                // allow null, always pass.
                bool anser = ((CurrSubjectAnswer.ChoicesNums.Length == Topics.Count));
                int i = 0;
                foreach(int val  in CurrSubjectAnswer.ChoicesNums)
                {
                    if (val > (int)mLogicQuestion.RangeMax)
                      {
                          if (InvisibleTopicIndices.IndexOf(i) == -1)
                          {
                              if( Array.IndexOf(UnselecableTopicIndices, i) == -1 )
                              {
                                  anser = false;
                              }
                          }
                      }
                      ++i;
                }


                   return (IsQuestionWithNoAnswersTopics || anser || base.LogicQuestion.AllowNull);
            }
        }

        public override void UpdateRender()
        {
            if (mHasHighLow)
            {
                // With FlipScale the captions swap, so the left caption matches the mirrored
                // values the buttons store.
                if (mLogicQuestion.FlipScale)
                {
                    mLblLow.Text = mLogicQuestion.TranslatedUpperText;
                    mLblHigh.Text = mLogicQuestion.TranslatedLowerText;
                }
                else
                {
                    mLblLow.Text = mLogicQuestion.TranslatedLowerText;
                    mLblHigh.Text = mLogicQuestion.TranslatedUpperText;
                }
            }
        }

        /// <summary>
        /// Returns mLblHigh.Bottom when mLblHigh is taller than mLblLow, and otherwise
        /// mLblLow.Bottom. ReArrangeControls uses it to place the first row.
        /// </summary>
        int MaxBottomLabels()
        {
            int max = mLblLow.Bottom;

            if (mLblLow.Height < mLblHigh.Height)
            {
                max = mLblHigh.Bottom;
            }


            return max;
        }


    }
}
