/*
 * Shows a multi-topic question in which each topic takes one answer from a shared answer list. It
 * can draw a table of radio buttons, which can be flipped so that answers become rows. It can also
 * draw one panel per topic, holding either a combo box or a stacked radio list. Render calls
 * InitRender to build the controls into arrays indexed by row position, pushes the current subject
 * answer and per-topic comments into them, adds them to the answer panel and relayouts.
 * ReArrangeControls then stacks the panels and returns the bottom. Each change handler rebuilds
 * the whole subject answer, keyed by topic Index and answer ID. A comment link's click leads
 * through OnSmallEditClick to SetAnswerComment, which stores the text and reruns the handler.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using SurveyToGo.Pocket;

using L = SurveyToGo.Logic;
using SurveyToGo.ControlLib;
using SurveyToGo.ControlLib.Pocket;
using static SurveyToGo.ControlLib.Pocket.FontLib;

namespace SurveyToGo.PCQuestionsGUI
{
    /// <summary>
    /// Topic answers and comment texts are keyed by topic Index. Most control arrays are keyed by
    /// position in Rows, which is the same as position in Topics except in a flipped table.
    /// </summary>
    public sealed class QuestionMultiTopcis : PocketQuestion
    {
        private const int kTopicDiff = 2;

        #region Fileds
        /// <summary>
        /// Splits the radio Tag built by MakeUpTag, "topicIndex_answerID", into two parts; only the
        /// second part is read back as the answer ID.
        /// </summary>
        private char[] mSeparetor = new char[] { '_' };
        #region Combo
        /// <summary>
        /// One combo per row position, filled only in the non-table combo mode; entries stay null
        /// for hidden or unselectable topics.
        /// </summary>
        ComboBox[] mCombos;
        #endregion

        #region Radio
        /// <summary>
        /// One panel per row position in the non-table modes, holding the topic's label, its combo
        /// or radio list, and its comment link; entries for hidden topics stay null.
        /// </summary>
        DisposablePanel[] mTopicPanels;
        #endregion

        /// <summary>
        /// Topic labels by row position; null where the topic hides its label or is hidden.
        /// </summary>
        private Label[] mTopicLabels;
        /// <summary>
        /// Indexed by topic Index. These same array instances are assigned to the subject answer on
        /// every change, so text written into them reaches the answer at the next change.
        /// </summary>
        private string[] mAddtionalText;
        private string[] mAddtionalComments;
        /// <summary>
        /// Comment links by row position, created only when ShowAddComment is on and the table is
        /// not flipped.
        /// </summary>
        LinkLabel[] mCommentLabels;
        #endregion
        #region Radio
        /// <summary>
        /// Jagged array, outer by topic position and inner by answer position, holding each cell's
        /// radio or label. Null entries mark hidden columns, unselectable answers in table mode,
        /// and topics that got no controls.
        /// </summary>
        Control[][] mRadioArrays;
        #endregion

        #region TableProp
        DBTableLayout mTableLayoutPanel;
        /// <summary>
        /// Rows and Columns are built on first read and cached here; only DetachSpecific clears
        /// them.
        /// </summary>
        private List<L.IAnswer> mRows;
        private List<L.IAnswer> mColumns;
        /// <summary>
        /// Light gray fill for odd table rows, created only with AltRowColors in table mode and
        /// disposed in DetachSpecific.
        /// </summary>
        Brush mBrush;
        #endregion    
        #region Constructors

        public QuestionMultiTopcis(L.Question inBaseQues) : base(inBaseQues)
        {
        }

        #endregion

        #region DetachSpecific

        /// <summary>
        /// Drops every control reference and the cached Rows and Columns, so the next render
        /// rebuilds them from the current flip setting; the brush is the only object disposed here.
        /// </summary>
        protected override void DetachSpecific()
        {
            base.DetachSpecific();
            mCombos = null;
            mTopicPanels = null;
            mTopicLabels = null;
            mRadioArrays = null;
            mCommentLabels = null;
            mAddtionalText = null;
            mAddtionalComments = null;
            mTableLayoutPanel = null;
            mColumns = null;
            mRows = null;
            if (mBrush != null)
            {
                mBrush.Dispose();
                mBrush = null;
            }
        }

        #endregion

        #region Prop getters

        /// <summary>
        /// Flipping applies only when rendering as a table, so in the panel modes Rows always
        /// returns the topics and Columns the answers.
        /// </summary>
        private bool EffectiveFlip
        {
            get
            {
                return mLogicQuestion.RenderAsTable && mLogicQuestion.FlipTable;
            }
        }
        /// <summary>
        /// The row and column accessors below swap topics and answers when flipped, so the layout
        /// code can think only in rows and columns.
        /// </summary>
        private int VisibleRowCount
        {
            get
            {
                if (!EffectiveFlip) return VisibleTopicCount;
                return VisibleAnswerCount;
            }
        }

        private int VisibleColumnCount
        {
            get
            {
                if (!EffectiveFlip) return VisibleAnswerCount;
                return VisibleTopicCount;
            }
        }

        private List<int> InvisibleRows
        {
            get
            {
                if (!EffectiveFlip) return InvisibleTopicIndices;
                return InvisibleAnswerIndices;
            }
        }
        private List<int> InvisibleColumns
        {
            get
            {
                if (!EffectiveFlip) return InvisibleAnswerIndices;
                return InvisibleTopicIndices;
            }
        }
        /// <summary>
        /// Built once and cached, so a change to FlipTable after the first read has no effect here
        /// until DetachSpecific clears the cache.
        /// </summary>
        private List<L.IAnswer> Rows
        {
            get
            {
                if (mRows == null)
                {
                    mRows = EffectiveFlip ? this.Answers.GetIAnswerList() : Topics.GetIAnswerList();
                }
                return mRows;
            }
        }

        private List<L.IAnswer> Columns
        {
            get
            {
                if (mColumns == null )
                {
                    mColumns = EffectiveFlip ? Topics.GetIAnswerList() : this.Answers.GetIAnswerList();
                }
                return mColumns;
            }
        }
     
        /// <summary>
        /// Always produces "topicIndex_answerID". When flipped, the row is the answer and the
        /// column the topic, so the roles are swapped; for example, topic Index 2 with answer ID 14
        /// gives "2_14" in both layouts.
        /// </summary>
        private string MakeUpTag(L.IAnswer inRow, L.IAnswer inColumn)
        {
            if (!EffectiveFlip)
                return inRow.Index.ToString() + "_" + inColumn.ID.ToString();

            return inColumn.Index.ToString() + "_" + inRow.ID.ToString();
        }

        /// <summary>
        /// Stores a table cell's control under topic position, then answer position, swapping the
        /// loop's row and column indices when flipped so that answerChanged_Radio can walk topics
        /// the same way in both layouts. A null control is not stored, and a topic with no radios
        /// keeps a null inner array.
        /// </summary>
        private void SetRadioButton(int inRow, int inColumn, Control inRadio)
        {
            if (inRadio == null) return;
            int r = this.EffectiveFlip ? inColumn : inRow;
            int c = this.EffectiveFlip ? inRow : inColumn;
            if (mRadioArrays[r] == null)
            {
                // Inner arrays are sized by Answers.Count, which covers the column index when not
                // flipped and the row index when flipped.
                mRadioArrays[r] = new Control[this.Answers.Count];
            }
            mRadioArrays[r][c] = inRadio;
        }
        #endregion
        #region Render stuff
        /// <summary>
        /// Builds all controls without placing them on the answer panel; Render adds them
        /// afterwards. In table mode, row 0 holds the column headers, and each later row holds a
        /// topic label in column 0 and radios in the following columns. Otherwise one panel is
        /// built per row.
        /// </summary>
        public void InitRender()
        {
            base.Render();
            int tTopicCount = this.Topics.Count;
            // Rows.Count includes hidden rows, so the per-row arrays can be indexed by position in
            // Rows.
            int remainingTopicsCount = Rows.Count;
            List<int> tInvisibleAnswers = InvisibleColumns;
            bool mDoAltColors = mLogicQuestion.AltRowColors;
            // Width of the topic column in percent; any value not above zero falls back to 27.
            float mTopicWidthinPercent = base.LogicQuestion.TopicPercentage > 0 ? base.LogicQuestion.TopicPercentage : 27;
            #region RenderAsTable
            if (mLogicQuestion.RenderAsTable)
            {
                mTableLayoutPanel = new DBTableLayout();
                mTableLayoutPanel.AutoSize = true;
                mTableLayoutPanel.Location = new System.Drawing.Point(5, 12);
                mTableLayoutPanel.Size = new System.Drawing.Size(MaxWidth - 5, QuestionAnswerRequestedSize - 12);
                // Width is capped at MaxWidth while height 0 leaves height unbounded, so AutoSize
                // grows the table downward only.
                mTableLayoutPanel.MaximumSize = new System.Drawing.Size(MaxWidth, 0);
                if (mDoAltColors)
                {
                    mBrush = new SolidBrush(Color.LightGray);
                    // Odd rows are filled by mTableLayoutPanel_CellPaint with the brush created
                    // above.
                    mTableLayoutPanel.CellPaint += new TableLayoutCellPaintEventHandler(mTableLayoutPanel_CellPaint);
                }
                var answerCount = VisibleColumnCount;
                mTableLayoutPanel.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
                // One column for the topic labels plus one for each visible answer.
                mTableLayoutPanel.ColumnCount = answerCount + 1;
                mTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, mTopicWidthinPercent));
                mTableLayoutPanel.RowCount = 1;
                if (answerCount > 0)
                {
                    // Splits the remaining width evenly. With 27 percent for topics and 4 visible
                    // columns, each column gets 73 / 4 = 18.25 percent. With MaxWidth 300, a
                    // header label may be at most 300 * 0.73 / 4 = 54.75, truncated to 54 pixels
                    // wide.
                    float tIndividualWidth = (100 - mTopicWidthinPercent) / (answerCount);
                    float maxLabelwidth = MaxWidth;
                    maxLabelwidth *= (100 - mTopicWidthinPercent) / 100;
                    maxLabelwidth /= answerCount;
                    var maxLabelSize = new System.Drawing.Size((int)(maxLabelwidth), 0);
                    // Hidden columns are skipped without taking a table column, so colIndex
                    // numbers only the visible columns, starting at 1.
                    int colIndex = 1;
                    bool shouldShowColumn = true;
                    for (int i = 0; i < Columns.Count; i++)
                    {
                        L.IAnswer vAnswer = Columns[i];
                        shouldShowColumn = tInvisibleAnswers.IndexOf(vAnswer.Index) == -1;

                        if (shouldShowColumn)
                        {
                            mTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, tIndividualWidth));
                            Label lbl = new Label();
                            lbl.Anchor = AnchorStyles.None;
                            lbl.Text = vAnswer.FinalText;
                            lbl.AutoSize = true;
                            lbl.MaximumSize = maxLabelSize;
                            SurveyToGo.Pocket.UIHelper.SetTextPropsPCForI(ObneVan.PCProps, vAnswer, lbl);
                            mTableLayoutPanel.Controls.Add(lbl, colIndex++, 0);
                        }
                    }
                }
                // Adds a column at the right end for the per-topic comment links, only when the
                // table is not flipped.
                if (base.LogicQuestion.ShowAddComment && !EffectiveFlip)
                {
                    mTableLayoutPanel.ColumnCount += 1;
                    mTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
                }
            }
            #endregion
            #region NOTRenderAsTable
            else
            {
                // Non-table arrays are sized by the full row count, hidden rows included, so they
                // line up with positions in Rows.
                mCombos = new ComboBox[remainingTopicsCount];
                mTopicPanels = new DisposablePanel[remainingTopicsCount];
            }
            #endregion
            #region RenderAllCommon
            // These arrays are sized by topic count. The text and comment arrays are indexed by
            // topic Index, as stored, and the others by topic position, so Render can fill them by
            // walking Topics.
            mAddtionalText = new string[tTopicCount];
            mAddtionalComments = new string[tTopicCount];
            mTopicLabels = new Label[remainingTopicsCount];
            mCommentLabels = new LinkLabel[tTopicCount];
            mRadioArrays = new Control[tTopicCount][];
            #endregion
            #region RenderAll
            Label tempLabel;
            ComboBox tempCombo;
            LinkLabel tempCommentlink;
            L.IAnswer tempTopic;
            bool tempIsTopicVisible;
            int tTopicIndex = -1;
            TableLayoutPanel mTableLayoutPanelReference = mTableLayoutPanel;
            int mTableLayoutPanelRowCount = 0;
            // Topic labels in the table may be at most the topic column's share of MaxWidth; for
            // example, 27 percent of 300 is 81 pixels.
            var maxLabelSize2 = new System.Drawing.Size((int)(this.MaxWidth * (mTopicWidthinPercent / 100)), 0);
            // Integer percent per row, header included: 3 visible rows give 100 / 4 = 25, and 6
            // visible rows give 100 / 7 = 14.
            var heightForRowNew = 100 / (this.VisibleRowCount + 1);
            #region RenderAsTable
            if (mLogicQuestion.RenderAsTable)
            {
                // Row style for the header row 0, which was added before the loop.
                mTableLayoutPanelReference.RowStyles.Add(new RowStyle(SizeType.Percent, heightForRowNew));
            }
            #endregion
            for (int i = 0; i < Rows.Count; i++)
            {
                tempTopic = Rows[i];
                // Hidden rows are skipped but i still advances, so the arrays keep positions from
                // Rows while tTopicIndex counts only visible rows.
                if (InvisibleRows.Contains(tempTopic.Index)) continue;
                // Zero-based number of the visible row, used to shade every second panel.
                tTopicIndex++;
                tempLabel = null;

                #region EmuSmallComment
                if (tempTopic.EffectiveShowLabel)
                {
                    tempLabel = Collector.Create(new Label());
                    tempLabel.UseMnemonic = false;
                    tempLabel.Text = tempTopic.FinalText;
                    tempLabel.AutoSize = true;
                    tempLabel.Location = new System.Drawing.Point(0, 0);

                    SurveyToGo.Pocket.UIHelper.SetTextPropsPCForI(ObneVan.PCProps, tempTopic, tempLabel);
                    mTopicLabels[i] = tempLabel;
                }
                #endregion
                #region RenderAsTableAgain
                if (mLogicQuestion.RenderAsTable)
                {
                    // Pre-incrementing keeps row 0 for the headers, so the first visible topic
                    // lands in table row 1.
                    ++mTableLayoutPanelRowCount;
                    #region TempLabelisNotNull
                    if (tempLabel != null)
                    {
                        tempLabel.MaximumSize = maxLabelSize2;
                        tempLabel.Anchor = AnchorStyles.Left;
                        tempLabel.BackColor = Color.Transparent;
                    }
                    #endregion
                    mTableLayoutPanelReference.RowCount += 1;                    
                    mTableLayoutPanelReference.RowStyles.Add(new RowStyle(SizeType.Percent, heightForRowNew));

                    #region TempLabeladdToTable
                    if (tempLabel != null)
                    {
                        mTableLayoutPanelReference.Controls.Add(tempLabel, 0, mTableLayoutPanelRowCount);
                    }
                    #endregion

                    bool shouldShowColumn2;
                    // An unselectable row gets only its label; no radios are created and
                    // SetRadioButton is not called for it.
                    if (!tempTopic.NotSelectable)
                    {
                        L.IAnswer vAnswer;
                        int tControlIndex = 1;
                        for (int m = 0; m < Columns.Count; m++)
                        {
                            vAnswer = Columns[m];
                            shouldShowColumn2 = tInvisibleAnswers.IndexOf(vAnswer.Index) == -1;
                            Control tCtrlRadio = null;
                            if (shouldShowColumn2)
                            {
                                if (vAnswer.NotSelectable == false)
                                {
                                    WrappingRadioButton tempButton;
                                    // Check state is handled in answerChanged_Radio, which
                                    // unchecks the other cells of the same topic and then checks
                                    // the clicked one.
                                    tCtrlRadio = tempButton = Collector.Create(new WrappingRadioButton(true));
                                    tempButton.UseMnemonic = false;
                                    tempButton.BackColor = Color.Transparent;
                                    tempButton.Anchor = AnchorStyles.None;

                                    tempButton.AutoCheck = false; //prevent radio remain check status.

                                    tempButton.Dock = DockStyle.Fill;
                                    tempButton.CheckAlign = ContentAlignment.MiddleCenter;
                                    tempButton.TabStop = true;
                                    // The tag carries the answer ID that the collection loop and
                                    // Render read back.
                                    tempButton.Tag = MakeUpTag(tempTopic, vAnswer);
                                    tempButton.Click += new EventHandler(answerChanged_Radio);
                                    mTableLayoutPanelReference.Controls.Add(tempButton, tControlIndex, mTableLayoutPanelRowCount);
                                }
                                // Advances for every visible column, even an unselectable one with
                                // no radio, so later radios stay under their own header.
                                tControlIndex++;
                            }
                            // Called for each column, hidden ones included; SetRadioButton ignores
                            // the null controls.
                            SetRadioButton(i, m, tCtrlRadio);
                        }
                    }
                }
                #endregion
                #region RenderAsTableNOT
                else
                {
                    mTopicPanels[i] = (DisposablePanel)Collector.Create(new DisposablePanel());
                    // Shades every second visible topic (visible positions 1, 3, 5 and so on) when
                    // AltRowColors is on.
                    if (tTopicIndex % 2 == 1)
                    {
                        if (mDoAltColors)
                        {
                            mTopicPanels[i].BackColor = Color.LightGray;
                        }
                    }
                    if (tempLabel != null)
                    {
                        tempLabel.Parent = mTopicPanels[i];
                    }
                    #region Topic_is_Not_SELECTABLE
                    if (tempTopic.NotSelectable == false)
                    {
                        #region RenderCombo
                        if (mLogicQuestion.RenderCombo)
                        {
                            tempCombo = Collector.Create(new ComboBox());
                            tempCombo.Visible = true;
                            tempCombo.Font = AnswerFont;
                            tempCombo.SelectedIndexChanged += new System.EventHandler(this.answerChanged);
                            tempCombo.Parent = mTopicPanels[i];
                            #region RTL
                            if (this.RTL)
                            {
                                tempCombo.RightToLeft = RightToLeft.Yes;
                            }
                            #endregion
                            tempCombo.DropDownStyle = ComboBoxStyle.DropDownList;
                            mCombos[i] = tempCombo;
                            // Only visible answers become items, so item positions can differ from
                            // Columns positions; Render therefore matches items by AnswerId.
                            foreach (L.Answer vAnswer in this.Columns)
                            {
                                tempIsTopicVisible = !tInvisibleAnswers.Contains(vAnswer.Index);
                                if (tempIsTopicVisible)
                                {
                                    tempCombo.Items.Add(new AnswerItem(vAnswer));
                                }
                            }
                        }
                        #endregion
                        #region RenderNonCombo
                        else
                        {
                            Control lTempControl;

                            // Sized by Columns.Count so that index m matches Columns; hidden
                            // columns leave null entries.
                            mRadioArrays[i] = new Control[Columns.Count];
                            for (int m = 0; m < Columns.Count; m++)
                            {
                                var vAnswer = Columns[m];
                                lTempControl = null;
                                tempIsTopicVisible = tInvisibleAnswers.IndexOf(vAnswer.Index) == -1;
                                if (tempIsTopicVisible)
                                {
                                    // Unselectable answers show as plain text labels, which the
                                    // radio loops skip because they are not WrappingRadioButton.
                                    if (vAnswer.NotSelectable)
                                    {
                                        Label tempLitealLabel;
                                        lTempControl = tempLitealLabel = Collector.Create(new Label());
                                        tempLitealLabel.UseMnemonic = false;
                                        tempLitealLabel.Text = vAnswer.FinalText;
                                        tempLitealLabel.Visible = tempIsTopicVisible;
                                        tempLitealLabel.Left = 5;
                                        tempLitealLabel.TabStop = true;
                                        SurveyToGo.Pocket.UIHelper.SetTextPropsPCForI(ObneVan.PCProps, vAnswer, tempLitealLabel);
                                        tempLitealLabel.AutoSize = true;
                                        tempLitealLabel.FlatStyle = FlatStyle.Flat;
                                        tempLitealLabel.Tag = MakeUpTag(tempTopic, this.Columns[m]);
                                    }
                                    else
                                    {
                                        WrappingRadioButton tempRadio;
                                        lTempControl = tempRadio = Collector.Create(new WrappingRadioButton());
                                        tempRadio.UseMnemonic = false;
                                        tempRadio.Text = vAnswer.FinalText;
                                        tempRadio.Click += new EventHandler(answerChanged_Radio);
                                        tempRadio.Visible = tempIsTopicVisible;
                                        tempRadio.Left = 5;
                                        tempRadio.TabStop = true;
                                        SurveyToGo.Pocket.UIHelper.SetTextPropsPCForI(ObneVan.PCProps, vAnswer, tempRadio);
                                        tempRadio.AutoSize = true;
                                        tempRadio.FlatStyle = FlatStyle.Flat;
                                        tempRadio.Tag = MakeUpTag(tempTopic, this.Columns[m]);
                                    }
                                    lTempControl.Parent = mTopicPanels[i];
                                }
                                mRadioArrays[i][m] = lTempControl;
                            }
                        }
                        #endregion
                    }
                    #endregion
                }
                #endregion
                #region SHOW_ADD_COMMENT
                // Comment links exist only when not flipped; the table only has a comment column
                // in that case, and in the panel modes EffectiveFlip is always false.
                if (base.LogicQuestion.ShowAddComment && !EffectiveFlip)
                {
                    tempCommentlink = new LinkLabel();
                    tempCommentlink.Text = UILogic.GetSurveyText(ObneVan, Logic.eUIPartsSubType.QuestionsAddComment);
                    tempCommentlink.TextAlign = base.RTL ? System.Drawing.ContentAlignment.MiddleRight : System.Drawing.ContentAlignment.MiddleLeft;
                    tempCommentlink.Click += clickLabel_Click;
                    tempCommentlink.Font = PCTopicFonts.Tahoma7BoldUnderLine;
                    // A boxed int that clickLabel_Click casts back.
                    tempCommentlink.Tag = tempTopic.Index;
                    mCommentLabels[i] = tempCommentlink;
                    #region RenderAsTable_ADD_COMMENT
                    if (mLogicQuestion.RenderAsTable)
                    {
                        if (!EffectiveFlip)
                        {
                            mTableLayoutPanelReference.Controls.Add(tempCommentlink, mTableLayoutPanelReference.ColumnCount, mTableLayoutPanelRowCount);
                        }
                    }
                    #endregion
                    #region RenderAsTable_ADD_COMMENT__NOT
                    else
                    {
                        mTopicPanels[i].Controls.Add(tempCommentlink);
                    }
                    #endregion
                }
                #endregion
                #region RenderAsTable_ADD_COMMENT__NOT_FOR_ALL
                if (!mLogicQuestion.RenderAsTable)
                {
                    mTopicPanels[i].Left = 5;
                }
                #endregion
            }
            #endregion
        }
        /// <summary>
        /// Order matters. InitRender must run first to create the arrays this loop fills; then the
        /// stored answer is pushed into the controls; only then are the panels or the table added
        /// and DoRelayout run.
        /// </summary>
        public override void Render()
        {
            #region Base.Render()
            InitRender();
            #endregion
            // Walks Topics by position and uses that position for mCombos, mRadioArrays and
            // mTopicPanels, which matches the Rows position in the panel modes.
            for (int i = 0; i < Topics.Count; i++)
            {
                var tTopic = Topics[i];
                // Hidden topics' texts are kept too, as the arrays are written back whole.
                mAddtionalText[tTopic.Index] = string.Empty;
                // A stored array shorter than a topic's Index leaves an empty string instead of
                // reading past its end.
                if (CurrSubjectAnswer.AdditionalChoices.Length > tTopic.Index)
                {
                    mAddtionalText[tTopic.Index] = this.CurrSubjectAnswer.AdditionalChoices[tTopic.Index];
                }
                mAddtionalComments[tTopic.Index] = string.Empty;
                if (CurrSubjectAnswer.AdditonalComments.Length > tTopic.Index)
                {
                    mAddtionalComments[tTopic.Index] = CurrSubjectAnswer.AdditonalComments[tTopic.Index];
                }
                #region IF NOT INVISIBLE
                if (!InvisibleTopicIndices.Contains(tTopic.Index))
                {
                    #region IS_SELECTABLE
                    if (tTopic.NotSelectable == false)
                    {
                        #region RENDER_AS_COMBO
                        if (mLogicQuestion.RenderCombo)
                        {
                            // Clears the selection first, so a topic with no stored choice, or
                            // whose choice matches no visible item, stays unselected.
                            mCombos[i].SelectedIndex = -1;
                            for (int j = 0; j < mCombos[i].Items.Count; j++)
                            {
                                if (CurrSubjectAnswer.ChoicesIDs.Length > tTopic.Index &&
                                    ((AnswerItem)(mCombos[i].Items[j])).AnswerId == CurrSubjectAnswer.ChoicesIDs[tTopic.Index])
                                {
                                    mCombos[i].SelectedIndex = j;
                                    break;
                                }
                            }
                        }
                        #endregion
                        #region RENDER_NOT_COMBO
                        else
                        {
                            // A topic with no radios has a null inner array, which this condition
                            // guards against.
                            for (int j = 0; mRadioArrays[i] != null && j < mRadioArrays[i].Length; j++)
                            {
                                var TempRadio = mRadioArrays[i][j] as WrappingRadioButton;
                                if (TempRadio != null)
                                {
                                    try
                                    {
                                        // A radio is checked only when the answer ID in its tag
                                        // equals the topic's stored choice; for example, stored ID
                                        // 14 checks the radio tagged "2_14" and clears the others.
                                        if (tTopic.Index < CurrSubjectAnswer.ChoicesIDs.Length)
                                        {
                                            string[] tIdsLsit = TempRadio.Tag.ToString().Split(mSeparetor);
                                            if (tIdsLsit != null && tIdsLsit.Length == 2)
                                            {
                                                TempRadio.Checked = (CurrSubjectAnswer.ChoicesIDs[tTopic.Index] == int.Parse(tIdsLsit[1]));
                                            }
                                        }
                                        else
                                        {
                                            TempRadio.Checked = false;
                                        }
                                    }
                                    catch (Exception exp)
                                    {
                                        exp.ToString();
                                        TempRadio.Checked = false;
                                    }
                                }
                            }
                        }
                        #endregion
                    }
                    #endregion
                    #region RenderAsTable NOT
                    if (!mLogicQuestion.RenderAsTable)
                    {
                        // Only the panels of visible topics are added, so hidden topics show no
                        // controls.
                        base.AnswerPanel.Controls.Add(mTopicPanels[i]);
                    }
                    #endregion

                }
                #endregion
            }
            #region RenderAsTable
            if (mLogicQuestion.RenderAsTable)
            {
                base.AnswerPanel.Controls.Add(mTableLayoutPanel);
            }
            #endregion
            #region RELAYOUT
            DoRelayout(null);
            #endregion
        }
        #endregion
        #region ReArrangeAnswerPanel
        /// <summary>
        /// Passes on ReArrangeControls' bottom y coordinate.
        /// </summary>
        protected override int ReArrangeAnswerPanel(RearrangeArgs inArgs)
        {
            return ReArrangeControls();
        }

        /// <summary>
        /// In the panel modes, stacks topic panels from y = 12 with 2 pixels between them and
        /// returns the last panel's bottom plus 2. In table mode, which allocates no topic panels,
        /// it only fixes the table's width and returns its bottom. Returns -1 when there is nothing
        /// to place.
        /// </summary>
        private int ReArrangeControls()
        {
            int Bottom = -1;
            int mTopOffset = 12;
            List<int> tInvisibleAnswers = InvisibleColumns;
            #region RenderAsTable
            if (mLogicQuestion.RenderAsTable)
            {
                // Equal minimum and maximum width force the table to exactly MaxWidth, while a
                // height of 0 leaves the height free.
                mTableLayoutPanel.MaximumSize = mTableLayoutPanel.MinimumSize = new System.Drawing.Size(MaxWidth, 0);
                Bottom = mTableLayoutPanel.Bottom;
            }
            #endregion
            #region TopicPanels
            if (mTopicPanels != null && mTopicPanels.Length > 0)
            {
                int tTempPanel_Bottom = 0;
                int tTempLebel_Bottom;
                for (int i = 0; i < mTopicPanels.Length; i++)
                {
                    // Hidden rows are neither moved nor counted in the running offset.
                    if (InvisibleRows.Contains(Rows[i].Index)) continue;

                    mTopicPanels[i].Width = MaxWidth;
                    mTopicPanels[i].Top = mTopOffset;
                    #region tempLabel
                    if (mTopicLabels[i] != null)
                    {
                        mTopicLabels[i].AutoSize = true;
                        // Equal minimum and maximum width make the auto-sized label wrap at
                        // MaxWidth - 5, so its Bottom reflects the wrapped height.
                        mTopicLabels[i].MinimumSize = mTopicLabels[i].MaximumSize = new System.Drawing.Size(MaxWidth - 5, 0);
                    }
                    #endregion
                    // The label's Bottom is relative to its panel; 0 means the controls start at
                    // the panel's top.
                    tTempLebel_Bottom = mTopicLabels[i] == null ? 0 : mTopicLabels[i].Bottom;
                    #region IsSelectable
                    if (!Rows[i].NotSelectable)
                    {
                        if (mLogicQuestion.RenderCombo == true)
                        {
                            mCombos[i].Top = tTempLebel_Bottom;
                            mCombos[i].Width = this.MaxWidth - 1;
                            mTopicPanels[i].Height = mCombos[i].Bottom;
                        }
                        else
                        {
                            // Radios stack under the label with 5 pixels between them. A label
                            // bottom of 20 and two 17-pixel radios give tops of 20 and 42 and a
                            // panel height of 64.
                            tTempPanel_Bottom = tTempLebel_Bottom;
                            bool lShouldShowColumn;
                            Control lTempControl;
                            L.IAnswer lAnswer;
                            for (int m = 0; m < Columns.Count; m++)
                            {
                                lAnswer = Columns[m];
                                lShouldShowColumn = tInvisibleAnswers.IndexOf(lAnswer.Index) == -1;
                                lTempControl = mRadioArrays[i][m];

                                if (lTempControl != null)
                                {
                                    lTempControl.MinimumSize = lTempControl.MaximumSize = new System.Drawing.Size(MaxWidth - 5, 0);
                                    lTempControl.Top = tTempPanel_Bottom;
                                    if (lShouldShowColumn)
                                    {
                                        tTempPanel_Bottom += lTempControl.Height + 5;
                                        Bottom = lTempControl.Bottom;
                                    }
                                }
                            }
                            mTopicPanels[i].Height = tTempPanel_Bottom;
                        }
                    }
                    else
                    {
                        // An unselectable topic's panel is sized to its label plus 2 pixels.
                        mTopicPanels[i].Height = tTempLebel_Bottom + 2;
                    }
                    #endregion
                    #region IsSelectable_ADD_COMMENT
                    // The comment link sits 2 pixels below the combo or below the radio stack, and
                    // the panel grows to the link's bottom.
                    if (base.LogicQuestion.ShowAddComment && !EffectiveFlip)
                    {
                        mCommentLabels[i].Width = MaxWidth - 3;
                        if (mLogicQuestion.RenderCombo)
                        {
                            mCommentLabels[i].Top = mCombos[i] != null ? mCombos[i].Bottom + 2 : tTempLebel_Bottom + 2;
                        }
                        else
                        {
                            mCommentLabels[i].Top = tTempPanel_Bottom + 2;
                        }
                        mTopicPanels[i].Height = mCommentLabels[i].Bottom;
                    }
                    #endregion
                    #region POST
                    // The next panel starts 2 pixels below this one; panel heights of 64 and 40
                    // give tops of 12 and 78.
                    mTopOffset += mTopicPanels[i].Height + 2;
                    Bottom = mTopicPanels[i].Bottom + 2;
                    #endregion
                }  //for loop
            }
            #endregion
            return Bottom;
        }
        #endregion

        #region Answer changed events

        /// <summary>
        /// Rebuilds all topic choices from the combos each time one changes, rather than updating
        /// only the sender. Also called by SetAnswerComment in combo mode, with a null sender, to
        /// store an edited comment.
        /// </summary>
        private void answerChanged(object sender, System.EventArgs e)
        {
            // Does nothing until mRendered is set; after that the answer is reset and refilled
            // from every combo.
            if (mRendered)
            {
                ResetSubjectAnswer();
                // Passes the full topic count and order; SetChoiceID below keys each entry by
                // topic Index.
                CurrSubjectAnswer.InitChoicesIds(this.Topics.Count, GetTopicsOrder());
                CurrSubjectAnswer.ScaleID = base.LogicQuestion.ScaleID;
                CurrSubjectAnswer.TopicScaleID = mLogicQuestion.TopicScaleID;
                for (int i = 0; i < this.Topics.Count; i++)
                {
                    // Combos are read by topic position i. Hidden, unselectable and unselected
                    // topics have a null combo or index -1 and get no SetChoiceID call.
                    if (mCombos[i] != null && mCombos[i].SelectedIndex != -1)
                    {
                        var tAnswerItem = (AnswerItem)(mCombos[i].SelectedItem);
                        if (tAnswerItem != null)
                        {
                            // An answer marked NotSelectable is not recorded as a choice.
                            if (!tAnswerItem.Answer.NotSelectable)
                            {
                                CurrSubjectAnswer.SetChoiceID(Topics[i].Index, ((AnswerItem)(mCombos[i].SelectedItem)).AnswerId);
                            }
                        }
                    }
                }

                // Hands over the same arrays the comment editor writes into, so an edited comment
                // is stored along with the choices.
                CurrSubjectAnswer.AdditionalChoices = mAddtionalText;
                CurrSubjectAnswer.AdditonalComments = mAddtionalComments;
                this.ErrorMsg = string.Empty;
            }
        }

        /// <summary>
        /// Rebuilds the whole answer from every radio's Checked state. With a null sender, as from
        /// SetAnswerComment, the table toggling is skipped and only the collection runs.
        /// </summary>
        private void answerChanged_Radio(object sender, System.EventArgs e)
        {
            if (mRendered)
            {
                ResetSubjectAnswer();
                CurrSubjectAnswer.InitChoicesIds(this.Topics.Count, GetTopicsOrder());
                CurrSubjectAnswer.ScaleID = base.LogicQuestion.ScaleID;
                CurrSubjectAnswer.TopicScaleID = mLogicQuestion.TopicScaleID;

                #region RenderAsTable
                // Table radios have AutoCheck off, so the exclusive check within one topic is done
                // here through cell positions.
                if (mLogicQuestion.RenderAsTable)
                {
                    var tempRadio = sender as RadioButton;
                    if (tempRadio != null)
                    {
                        var tablePosition = this.mTableLayoutPanel.GetCellPosition(tempRadio);
                        if (EffectiveFlip)
                        {
                            // Flipped: topics are columns, so the topic's other radios are in the
                            // same column; the loop starts at 1 to skip the header row.
                            for (int i = 1; i < this.mTableLayoutPanel.RowCount; i++)
                            {
                                if (i != tablePosition.Row)
                                {
                                    var radioForUnCheck = this.mTableLayoutPanel.GetControlFromPosition(tablePosition.Column, i) as RadioButton;
                                    if (radioForUnCheck != null)
                                    {
                                        radioForUnCheck.Checked = false;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Not flipped: topics are rows, so the same row is cleared from column
                            // 1, past the topic labels. The comment link is not a RadioButton, so
                            // the cast skips it.
                            for (int i = 1; i < this.mTableLayoutPanel.ColumnCount; i++)
                            {
                                if (i != tablePosition.Column)
                                {
                                    var radioForUnCheck = this.mTableLayoutPanel.GetControlFromPosition(i, tablePosition.Row) as RadioButton;
                                    if (radioForUnCheck != null)
                                    {
                                        radioForUnCheck.Checked = false;
                                    }
                                }
                            }
                        }
                        tempRadio.Checked = true;
                    }
                }
                #endregion
                #region CollectChoices
                // For each topic position, the first checked radio's tag gives the answer ID,
                // which is stored under the topic's Index; a topic with nothing checked gets no
                // choice.
                for (int i = 0; i < this.Topics.Count; i++)
                {
                    var RadioArrayForTopic = mRadioArrays[i];
                    if (RadioArrayForTopic != null)
                    {
                        for (int j = 0; j < RadioArrayForTopic.Length; j++)
                        {
                            var tempRadio = RadioArrayForTopic[j] as WrappingRadioButton;
                            if (tempRadio != null && tempRadio.Checked)
                            {
                                string[] tIdsLsit = tempRadio.Tag.ToString().Split(mSeparetor);
                                if (tIdsLsit != null && tIdsLsit.Length == 2)
                                {
                                    CurrSubjectAnswer.SetChoiceID(this.Topics[i].Index, int.Parse(tIdsLsit[1]));
                                }
                                else
                                {
                                    break;
                                }
                                break;
                            }
                        }
                    }
                }
                #endregion

                CurrSubjectAnswer.AdditionalChoices = mAddtionalText;
                CurrSubjectAnswer.AdditonalComments = mAddtionalComments;
                this.ErrorMsg = string.Empty;
            }
        }

        #endregion

        #region Error

        /// <summary>
        /// Sets the topics error text when the answer is incomplete; it does not clear ErrorMsg
        /// otherwise, which the change handlers do.
        /// </summary>
        protected override void UpdateErrorMsgNew()
        {
            if (!this.WasAnsweredCorrectly)
            {
                this.ErrorMsg = SurveyToGo.Pocket.UILogic.GetSurveyText(this.ObneVan, Logic.eUIPartsSubType.QuestionsErrMsgAnswerTopics);
            }
        }

        /// <summary>
        /// Valid when there is one choice slot per topic and every -1 slot belongs to a hidden or
        /// unselectable topic, or when one of the overrides on the return line holds. Example: 3
        /// topics with choices {5, -1, 7} pass only if slot 1 is a hidden or unselectable topic.
        /// </summary>
        protected override bool SpecificWasAnsweredCorrectly
        {
            get
            {
                bool retval = (CurrSubjectAnswer.ChoicesIDs.Length == this.Topics.Count);
                int topicIndex = 0;
                foreach (int choiceID in CurrSubjectAnswer.ChoicesIDs)
                {
                    // topicIndex is the slot position, compared against the lists of hidden and
                    // unselectable topic indices.
                    if (choiceID == -1 && this.InvisibleTopicIndices.IndexOf(topicIndex) == -1 &&
                        Array.IndexOf(this.UnselecableTopicIndices, topicIndex) == -1)
                    {
                        retval = false;
                        break;
                    }
                    topicIndex++;
                }

                // Any one of these overrides accepts the answer even when choices are missing.
                return this.IsQuestionWithNoAnswersTopics || retval || Answers.Count == 0 || base.LogicQuestion.AllowNull;
            }
        }

        #endregion
        /// <summary>
        /// Remembers which topic's comment is being edited in pcEmuSmallCommentIdx and opens the
        /// small editor with its current text; the edited text comes back through SetAnswerComment.
        /// </summary>
        private void clickLabel_Click(object sender, System.EventArgs e)
        {
            var tempLabel = sender as LinkLabel;
            if (tempLabel != null)
            {
                // The tag holds the topic Index, by which mAddtionalComments is indexed.
                var tempIndex = (int)tempLabel.Tag;
                this.pcEmuSmallCommentIdx = tempIndex;
                this.OnSmallEditClick(mAddtionalComments[tempIndex], this.RTL);
            }
        }

        /// <summary>
        /// Fills odd table rows. Row 0 is the header, so the first, third and later odd data rows
        /// are shaded. A trace line is written on every cell paint.
        /// </summary>
        private void mTableLayoutPanel_CellPaint(object sender, TableLayoutCellPaintEventArgs e)
        {
            Trace.WriteLine("mTableLayoutPanel_CellPaint");
            if (e.Row % 2 == 1)
            {
                var tempGraph = e.Graphics;
                var tempRectangle = e.CellBounds;
                tempGraph.FillRectangle(this.mBrush, tempRectangle);
            }
        }
        /// <summary>
        /// Topic Index of the comment last opened through a link; -1 until a link is clicked, and
        /// not reset after saving.
        /// </summary>
        int pcEmuSmallCommentIdx = -1;
        /// <summary>
        /// Stores the edited text for the remembered topic, then reruns the matching change handler
        /// with a null sender, so the comment arrays are written back together with the rebuilt
        /// choices.
        /// </summary>
        public override void SetAnswerComment(string inComment)
        {
            if (this.pcEmuSmallCommentIdx != -1)
            {
                mAddtionalComments[pcEmuSmallCommentIdx] = inComment;
            }
            if (mLogicQuestion.RenderCombo)
                answerChanged(null, EventArgs.Empty);
            else
                answerChanged_Radio(null, EventArgs.Empty);
        }
    }

    /// <summary>
    /// A TableLayoutPanel with DoubleBuffered set, so its cells paint through an off-screen buffer.
    /// </summary>
    class DBTableLayout : TableLayoutPanel
    {
        public DBTableLayout()
        {
            DoubleBuffered = true;
        }
    }
}
