/*
 * Renders a question in which each topic takes one answer, either as a table of radio buttons or
 * as a vertical stack of per-topic panels holding a combo box or radio buttons, and writes the
 * picks back into CurrSubjectAnswer. Render first calls InitRender to build every control, then
 * restores the saved choices, adds the controls to AnswerPanel and calls DoRelayout;
 * ReArrangeAnswerPanel positions the vertical panels. A flipped table turns answers into rows and
 * topics into columns, and the row/column helpers absorb that swap so controls are still stored
 * per topic in mRadioArrays. Each selectable control carries a "topicIndex_answerID" tag, which
 * both the restore step and the click handler split to read the answer ID. The control arrays, the
 * cached row and column lists and the brush are shared state that DetachSpecific drops.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using SurveyToGo.Logic;
using SurveyToGo.Pocket;
using SurveyToGo.ControlLib.Pocket;

namespace SurveyToGo.PCQuestionsGUI
{
    /// <summary>
    /// Displays a multi topic question
    /// </summary>
    public sealed class QuestionMultiTopcis : PocketQuestion
    {
        /// <summary>
        /// Used twice: as the modulus that picks every other visible topic panel for shading in
        /// vertical mode, and as the pixel gap between stacked topic panels in ReArrangeControls.
        /// </summary>
        private const int kTopicDiff = 2;

        /// <summary>
        /// holds the combo boxes for a multi topic questions
        /// </summary>
        private ComboBox[] mCombos;

        /// <summary>
        /// holds the vertical panels for topics
        /// </summary>
        private SurveyToGo.QuestionsGUI.DisposablePanel[] mTopicPanels;
        /// <summary>
        /// Indexed by row position; entries stay null for hidden rows and for rows whose label is
        /// not shown.
        /// </summary>
        private Label[] mTopicLabels;
        /// <summary>
        /// Additional choice text keyed by topic Index; Render copies it from CurrSubjectAnswer and
        /// both change handlers hand this same array back to it.
        /// </summary>
        private String[] mAddtionalText;
        /// <summary>
        /// Additional comments keyed by topic Index, loaded and handed back the same way as
        /// mAddtionalText.
        /// </summary>
        private String[] mAddtionalComments;
        /// <summary>
        /// Comment links by row position; filled only when ShowAddComment is on and the table is
        /// not flipped.
        /// </summary>
        private LinkLabel[] mCommentLabels;

        /// <summary>
        /// Holds the groups of radio buttons on this question.
        /// each element is a group. 1D is the answer, 2D is the topic
        /// </summary>
        private Control[][] mRadioArrays;

        /// <summary>
        /// Created only when RenderAsTable is set; stays null in vertical mode.
        /// </summary>
        private DBTableLayout mTableLayoutPanel;
        /// <summary>
        /// Filled lazily by Rows and Columns and cleared on detach, so the flip setting is read
        /// once per render.
        /// </summary>
        private List<IAnswer> mRows;
        private List<IAnswer> mColumns;
        /// <summary>
        /// Light gray brush for alternate table rows; created only for tables with AltRowColors and
        /// disposed in DetachSpecific.
        /// </summary>
        private Brush mBrush;

        /// <summary>
        /// Splits a radio tag such as "2_105" into topic index and answer ID; only the second part
        /// is read.
        /// </summary>
        private char[] mSeparetor = { '_' };

        /// <summary>
        /// Creator
        /// </summary>
        /// <param name="inBaseQues"></param>
        public QuestionMultiTopcis(Question inBaseQues)
            : base(inBaseQues) { }

        #region Detach

        /// <summary>
        /// Called by base member only
        /// </summary>
        protected override void DetachSpecific()
        {
            // The base teardown runs first; the fields are then dropped so a later Render rebuilds
            // every control, and clearing mRows and mColumns makes Rows and Columns read the flip
            // setting again.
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

            // The brush holds a GDI handle, so it is disposed rather than just dropped; it is null
            // unless a table with alternating colors was rendered.
            if (mBrush != null)
            {
                mBrush.Dispose();
                mBrush = null;
            }
        }

        #endregion Detach

        #region Row/Column Swapping

        /// <summary>
        /// use flip only if it is a table
        /// </summary>
        private bool EffectiveFlip
        {
            get
            {
                // FlipTable is ignored unless the question renders as a table, so combo and
                // vertical layouts always use topics as rows.
                return mLogicQuestion.RenderAsTable && mLogicQuestion.FlipTable;
            }
        }

        /// <summary>
        /// returns the count of rows that are going to be shown
        /// </summary>
        private int VisibleRowCount
        {
            get
            {
                // With a flip, answers are the rows, so the visible row count is the visible
                // answer count; without one it is the visible topic count.
                return EffectiveFlip ? VisibleAnswerCount:VisibleTopicCount;
            }
        }

        /// <summary>
        /// returns the count of column that are going to be shown
        /// </summary>
        private int VisibleColumnCount
        {
            get
            {
                return EffectiveFlip ? VisibleTopicCount:VisibleAnswerCount;
            }
        }

        /// <summary>
        /// Gets the list of invisible row indices
        /// </summary>
        private List<int> InvisibleRows
        {
            get
            {
                // These lists hold item Index values, not list positions; callers compare them
                // with IAnswer.Index.
                return EffectiveFlip ? InvisibleAnswerIndices:InvisibleTopicIndices;
            }
        }

        /// <summary>
        /// Gets the list of invisible column indices
        /// </summary>
        private List<int> InvisibleColumns
        {
            get
            {
                return EffectiveFlip ? InvisibleTopicIndices:InvisibleAnswerIndices;
            }
        }

        /// <summary>
        /// Gets the rows list
        /// </summary>
        private List<IAnswer> Rows
        {
            get
            {
                if (mRows == null)
                {
                    // Built on first use and reused until DetachSpecific clears it, so a flip
                    // change takes effect only after a detach.
                    mRows = EffectiveFlip ? Answers.GetIAnswerList():Topics.GetIAnswerList();
                }

                return mRows;
            }
        }

        /// <summary>
        /// Gets the columns list
        /// </summary>
        private List<IAnswer> Columns
        {
            get
            {
                if (mColumns == null)
                {
                    // Mirror of Rows: topics become the columns when flipped, answers otherwise.
                    mColumns = EffectiveFlip ? Topics.GetIAnswerList():Answers.GetIAnswerList();
                }

                return mColumns;
            }
        }

        /// <summary>
        /// Returns the ID in "row_column" format
        /// </summary>
        /// <param name="inRow"></param>
        /// <param name="inColumn"></param>
        /// <returns></returns>
        private string MakeUpTag(IAnswer inRow, IAnswer inColumn)
        {
            // Either way the tag is topic Index, underscore, answer ID: when flipped the column is
            // the topic and the row the answer. For topic Index 2 and answer ID 105 both paths
            // give "2_105", which Render and answerChanged_Radio split to read 105.
            return EffectiveFlip ? inColumn.Index + "_" + inRow.ID:inRow.Index + "_" + inColumn.ID;
        }

        /// <summary>
        /// Stores the radio button at its topic/answer position
        /// </summary>
        /// <param name="inRow"></param>
        /// <param name="inColumn"></param>
        /// <param name="inRadio"></param>
        private void SetRadioButton(int inRow, int inColumn, Control inRadio)
        {
            if (inRadio != null)
            {
                // mRadioArrays is always keyed by topic position first, so the flip decides which
                // loop index is the topic. Example: flipped, row 3 (an answer) and column 1 (a
                // topic) store at mRadioArrays[1][3].
                int secondIndex = EffectiveFlip ? inColumn:inRow;
                int firstIndex  = EffectiveFlip ? inRow:inColumn;

                //Controls are set in the order of columns (for each one) if any exist
                if (mRadioArrays[secondIndex] == null)
                {
                    // The inner array is sized to the full answer count, so hidden or
                    // non-selectable answers leave null slots; a topic for which no radio is ever
                    // created keeps a null array.
                    mRadioArrays[secondIndex] =
                        new Control[Answers.Count];
                }

                mRadioArrays[secondIndex][firstIndex] = inRadio;
            }
        }

        #endregion Row/Column Swapping

        /// <summary>
        /// Initializes members, creates user input controls.
        /// </summary>
        public void InitRender()
        {
            // Calls the base Render directly, since this class's own Render override calls
            // InitRender and would otherwise recurse.
            base.Render();

            int topicCount = Topics.Count;
            int rowCount = Rows.Count;
            List<int> invisibleColumns = InvisibleColumns;
            bool alternateRowColors = mLogicQuestion.AltRowColors;
            // A topic column width of zero or less falls back to 27 percent of the table width.
            float topicPercentage = base.LogicQuestion.TopicPercentage > 0 ?
                base.LogicQuestion.TopicPercentage:27f;
  
            if (mLogicQuestion.RenderAsTable)
            {
                #region init table

                // Table mode: row 0 holds the answer headers, column 0 the topic labels, and each
                // visible row and column gets one cell after that.
                mTableLayoutPanel = new DBTableLayout();
                mTableLayoutPanel.AutoSize = true;
                mTableLayoutPanel.Location = new System.Drawing.Point(5, 12);
                // AutoSize lets the table grow past this starting size, while MaximumSize caps
                // only the width at MaxWidth, a zero height meaning no height limit.
                mTableLayoutPanel.Size = new Size(MaxWidth - 5, QuestionAnswerRequestedSize - 12);
                mTableLayoutPanel.MaximumSize = new Size(MaxWidth, 0);

                if (alternateRowColors)
                {
                    // Only the brush and the paint handler are set here; the shading itself
                    // happens in mTableLayoutPanel_CellPaint.
                    mBrush = new SolidBrush(Color.LightGray);
                    mTableLayoutPanel.CellPaint += new TableLayoutCellPaintEventHandler(mTableLayoutPanel_CellPaint);
                }

                int columns = VisibleColumnCount;
                
                mTableLayoutPanel.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
                // One extra column for the topic labels; the comment column, if any, is added
                // after the headers.
                mTableLayoutPanel.ColumnCount = columns + 1;
                mTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, topicPercentage));
                mTableLayoutPanel.RowCount = 1;

                if (columns > 0)
                {
                    // The width left after the topic column is split evenly. Example:
                    // topicPercentage 27 and 4 visible columns give 73 / 4 = 18.25 percent each;
                    // with MaxWidth 400 the header label cap is 400 * 0.73 / 4 = 73 pixels.
                    float percentageRest = ((float)(100.0f - topicPercentage)) / columns;
                    float MaxWidthForC = MaxWidth;
                    MaxWidthForC *= ((100.0f - topicPercentage)/100.0f);
                    MaxWidthForC /= columns;
                     
                    Size MaxAnsSize = new Size((int)(MaxWidthForC), 0);
                    
                    // Header cells start at column 1 because column 0 is the topic column; the
                    // index advances only for visible columns, so hidden ones leave no gap.
                    int columnIndex = 1;

                    bool isVisible = true;

                    for (int i = 0; i < Columns.Count; i++)
                    {
                        IAnswer column = Columns[i];

                        isVisible = invisibleColumns.IndexOf(column.Index) == -1;

                        if (isVisible)
                        {
                            mTableLayoutPanel.ColumnStyles.Add(
                                new ColumnStyle(SizeType.Percent, percentageRest));

                            Label storedAnswer = new Label();
                            storedAnswer.Anchor = System.Windows.Forms.AnchorStyles.None;
                            storedAnswer.Text = column.FinalText;
                            storedAnswer.AutoSize = true;
                            storedAnswer.MaximumSize = MaxAnsSize;
                            UIHelper.SetTextPropsPCForI(null, column, storedAnswer);

                            mTableLayoutPanel.Controls.Add(storedAnswer, columnIndex++, 0);
                        }
                    }
                }

                // createa additional comments column
                if (base.LogicQuestion.ShowAddComment &&
                        !EffectiveFlip)
                {
                    // Appended after all answer columns, so later code reaches it as ColumnCount -
                    // 1. It is skipped when flipped because topics are then columns and a
                    // per-topic link needs a row.
                    mTableLayoutPanel.ColumnCount += 1;
                    mTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
                }
            #endregion
            }
            else
            {
                // Vertical mode: one combo and one panel slot per row; here rows are always
                // topics, since the flip applies only to tables.
                mCombos = new ComboBox[rowCount];
                mTopicPanels = new SurveyToGo.QuestionsGUI.DisposablePanel[rowCount];
            }

            // Topic-keyed arrays use the topic count and row-keyed ones the row count; the two
            // differ only in a flipped table.
            mAddtionalText = new string[topicCount];
            mAddtionalComments = new string[topicCount];
            mTopicLabels = new Label[rowCount];
            mCommentLabels = new LinkLabel[topicCount];
            // Inner arrays are created later, by SetRadioButton in table mode or directly in the
            // vertical radio branch.
            mRadioArrays = new Control[topicCount][];

            Label lablel = null;
            ComboBox combo;
            LinkLabel labelLink;
            IAnswer item;
            bool isVisibleRow;
            // Starts at -1 so the first visible row gets 0; each visible row increments it, which
            // drives the alternate panel shading below.
            int radioFlatStyle = -1;
            int dbTableLayoutPanelRow = 0;
            Size topicMax = new Size(0, 0);
            float percentageRowPercent;

            // Integer division: the header row and each visible row share 100 percent, so 3
            // visible rows give 100 / 4 = 25 and 6 give 100 / 7 = 14, the fraction being dropped.
            percentageRowPercent = (100 / (VisibleRowCount+1));


            topicMax.Width = (int)(MaxWidth * (topicPercentage / 100.0f));
            // This first style belongs to header row 0; each visible data row adds its own style
            // in the loop.
            if(mLogicQuestion.RenderAsTable)
                mTableLayoutPanel.RowStyles.Add(
                    new RowStyle(SizeType.Percent, (int)percentageRowPercent));

            //Loop through every T/SQ
            for (int i = 0; i < Rows.Count; i++)
            {
                item = Rows[i];

                // Hidden rows create no controls and leave null slots in every row-keyed array;
                // the loop index i still matches their position in Rows.
                isVisibleRow = InvisibleRows.Contains(item.Index) == false;
                if (isVisibleRow)
                {
                    radioFlatStyle++;
                    lablel = null;
                    if (item.EffectiveShowLabel)
                    {
                        lablel = Collector.Create<Label>(new Label());
                        lablel.UseMnemonic = false;
                        lablel.Text = item.FinalText;
                        lablel.AutoSize = true;
                        lablel.Location = new Point(0, 0);
                        UIHelper.SetTextPropsPCForI(null, item, lablel);
                        // Stored by list position i, which ReArrangeControls uses to size the
                        // label; a row without a shown label keeps a null entry.
                        mTopicLabels[i] = lablel;
                    }

                    if (mLogicQuestion.RenderAsTable)
                    {
                        #region render as table

                        // The table row counter moves only for visible rows, so hidden rows leave
                        // no empty table row and row 0 stays the header.
                        dbTableLayoutPanelRow++;

                        if (lablel != null)
                        {
                            lablel.MaximumSize = topicMax;
                            lablel.Anchor = System.Windows.Forms.AnchorStyles.Left;
                            lablel.BackColor = Color.Transparent;
                        }

                        mTableLayoutPanel.RowCount += 1;
                        mTableLayoutPanel.RowStyles.Add(
                            new RowStyle(SizeType.Percent, (int)percentageRowPercent));

                        if (lablel != null)
                        {
                            mTableLayoutPanel.Controls.Add(lablel, 
                                0, dbTableLayoutPanelRow);
                        }

                        // A non-selectable row keeps its label but gets no radio cells, and its
                        // slot in mRadioArrays is never set.
                        if (item.NotSelectable == false)
                        {
                            bool isVisible;
                            int tcIndex  = 1;
                            IAnswer column;

                            for (int j = 0; j < Columns.Count; j++)
                            {
                                column = Columns[j];

                                isVisible = invisibleColumns.IndexOf(column.Index) == -1;

                                Control currRadio = null;
                                if (isVisible)
                                {
                                    // A visible but non-selectable column leaves its cell empty,
                                    // yet tcIndex still advances below so later radios stay under
                                    // their headers.
                                    if (column.NotSelectable == false)
                                    {
                                        WrappingRadioButton newRadio = null;

                                        currRadio = newRadio = Collector.Create<WrappingRadioButton>(
                                            new WrappingRadioButton(true));
                                        newRadio.UseMnemonic = false;
                                        newRadio.BackColor = Color.Transparent;
                                        newRadio.Anchor = System.Windows.Forms.AnchorStyles.None;
                                        // With AutoCheck off a click does not change the check
                                        // state by itself; answerChanged_Radio clears the others
                                        // in the topic's row or column and checks the clicked one.
                                        newRadio.AutoCheck = false;
                                        newRadio.Dock = System.Windows.Forms.DockStyle.Fill;
                                        newRadio.CheckAlign = ContentAlignment.MiddleCenter;
                                        newRadio.TabStop = true;
                                        // The tag ties the radio to its topic Index and answer ID,
                                        // whatever the flip.
                                        newRadio.Tag = MakeUpTag(item, column);
                                        newRadio.Click += new EventHandler(answerChanged_Radio);
                                        
                                        mTableLayoutPanel.Controls.Add(
                                            newRadio, tcIndex, dbTableLayoutPanelRow);
                                    }

                                    tcIndex++;
                                }

                                // Called for every column, hidden ones included; a null control is
                                // ignored, so only created radios land in mRadioArrays.
                                SetRadioButton(i, j, currRadio);
                            }
                        }
                        #endregion render as table
                    }
                    else
                    {
                        #region render vertically

                        // Each visible row gets its own panel holding its label, its combo or
                        // radios and its comment link; ReArrangeControls later stacks and sizes
                        // them.
                        mTopicPanels[i] = Collector.Create<QuestionsGUI.DisposablePanel>(
                            new QuestionsGUI.DisposablePanel());
                        // Shades every second visible panel: with radioFlatStyle values 0, 1, 2, 3
                        // the second and fourth panels turn LightGray when AltRowColors is set.
                        if (radioFlatStyle % kTopicDiff == 1)
                        {
                            if (alternateRowColors)
                            {
                                mTopicPanels[i].BackColor = Color.LightGray;
                            }
                        }
                        
                        if (lablel != null)
                        {
                            lablel.Parent = mTopicPanels[i];
                        }
                        
                        if (item.NotSelectable == false)
                        {
                            if (mLogicQuestion.RenderCombo)
                            {
                                combo = Collector.Create<ComboBox>(new ComboBox());
                                combo.Visible = true;
                                combo.Font = AnswerFont;
                                combo.SelectedIndexChanged += new EventHandler(answerChanged);
                                combo.Parent = mTopicPanels[i];
                                if (RTL)
                                {
                                    combo.RightToLeft = RightToLeft.Yes;
                                }

                                combo.DropDownStyle = ComboBoxStyle.DropDownList;

                                mCombos[i] = combo;

                                // Only visible answers become items, so an item's list position
                                // can differ from the answer's position in Columns; Render and
                                // answerChanged match by AnswerId instead.
                                foreach (Answer currAnswer in Columns)
                                {
                                    bool isVisible = !invisibleColumns.Contains(currAnswer.Index);
                                    if (isVisible)
                                    {
                                        combo.Items.Add(new AnswerItem(currAnswer));
                                    }
                                }
                            }
                            else
                            {
                                // Sized to all columns so j stays aligned with Columns; hidden
                                // columns leave null slots.
                                this.mRadioArrays[i] = new Control[Columns.Count];

                                for (int j = 0; j < Columns.Count; j++)
                                {
                                    //Create 2 Topic num radio buttons by answer count
                                    IAnswer column = Columns[j];

                                    Control currRadio = null;

                                    bool isVisible = invisibleColumns.IndexOf(column.Index) == -1;
                                    if (isVisible)
                                    {
                                        // A non-selectable answer is shown as a plain label with
                                        // the same tag format; code that reads checked radios
                                        // skips it because it is not a WrappingRadioButton.
                                        if (column.NotSelectable)
                                        {
                                            Label notSelLabel = null;
                                            currRadio = notSelLabel = Collector.Create<Label>(new Label());
                                            notSelLabel.UseMnemonic = false;
                                            notSelLabel.Text = column.FinalText;
                                            notSelLabel.Visible = isVisible;
                                            notSelLabel.Left = 5;
                                            notSelLabel.TabStop = true;
                                            UIHelper.SetTextPropsPCForI(null, column, notSelLabel);
                                            notSelLabel.AutoSize = true;
                                            notSelLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;

                                            notSelLabel.Tag = MakeUpTag(item, Columns[j]);
                                        }
                                        else
                                        {
                                            WrappingRadioButton newRadio = null;
                                            currRadio = newRadio = Collector.Create<WrappingRadioButton>(new WrappingRadioButton());
                                            newRadio.UseMnemonic = false;
                                            newRadio.Text = column.FinalText;
                                            newRadio.Click += new EventHandler(answerChanged_Radio);
                                            newRadio.Visible = isVisible;
                                            newRadio.Left = 5;
                                            newRadio.TabStop = true;
                                            UIHelper.SetTextPropsPCForI(null, column, newRadio);
                                            newRadio.AutoSize = true;
                                            newRadio.FlatStyle = System.Windows.Forms.FlatStyle.Flat;

                                            newRadio.Tag = MakeUpTag(item, Columns[j]);
                                        }

                                        // All of a topic's radios and labels share that topic's
                                        // panel as parent.
                                        currRadio.Parent = mTopicPanels[i];
                                    }

                                    mRadioArrays[i][j] = currRadio;
                                }
                            }
                        }

                        #endregion render vertically
                    }

                    // additional comments
                    if (base.LogicQuestion.ShowAddComment &&
                        !EffectiveFlip)
                    {
                        // In table mode the link goes into the last column added earlier; in
                        // vertical mode it joins the topic panel and is placed by
                        // ReArrangeControls.
                        labelLink = new LinkLabel();
                        labelLink.Text = Resources.ResMgr.GetString(PocketQuestion.eQuestionStrings.QuestionsAddComment);
                        labelLink.TextAlign = RTL ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
                        labelLink.Click += new EventHandler(clickLabel_Click);
                        labelLink.Font = ControlLib.Pocket.FontLib.PCTopicFonts.Tahoma7BoldUnderLine;
                        // The row item's Index is stored as a boxed int, which clickLabel_Click
                        // unboxes.
                        labelLink.Tag = item.Index;
                        mCommentLabels[i] = labelLink;
                        if (base.LogicQuestion.RenderAsTable)
                        {
                            if (!EffectiveFlip)
                            {
                                mTableLayoutPanel.Controls.Add(labelLink,
                                    mTableLayoutPanel.ColumnCount - 1, dbTableLayoutPanelRow);
                            }
                        }
                        else
                        {

                            mTopicPanels[i].Controls.Add(labelLink);
                        }
                    }

                    if (!mLogicQuestion.RenderAsTable)
                    {
                        // Only the horizontal offset is set here; Top, Width and Height come from
                        // ReArrangeControls.
                        mTopicPanels[i].Left = 5;
                    }
                }
            }
        }

        /// <summary>
        /// Renders the object
        /// </summary>
        public override void Render()
        {
            // InitRender builds all controls; the rest of Render restores the saved answer into
            // them and attaches them to AnswerPanel.
            InitRender();
            // show topic and answerrows
            String[] splited;
            for (int i = 0; i < Topics.Count; i++)
            {
                Topic topic = Topics[i];

                // Additional text and comments default to empty and are copied only when the saved
                // arrays reach this topic's Index, so a shorter saved answer never indexes out of
                // range.
                mAddtionalText[topic.Index] = String.Empty;
                if (CurrSubjectAnswer.AdditionalChoices.Length > topic.Index)
                {
                    mAddtionalText[topic.Index] = CurrSubjectAnswer.AdditionalChoices[topic.Index];
                }
                mAddtionalComments[topic.Index] = String.Empty;
                if (CurrSubjectAnswer.AdditonalComments.Length > topic.Index)
                {
                    mAddtionalComments[topic.Index] = CurrSubjectAnswer.AdditonalComments[topic.Index];
                }

                bool isVisible = InvisibleTopicIndices.Contains(topic.Index) == false;
                if (isVisible)
                {
                    if (topic.NotSelectable == false)
                    {
                        if (this.mLogicQuestion.RenderCombo)
                        {
                            // Clearing first means a topic with no saved choice, or a saved ID not
                            // among the visible items, shows nothing. Setting SelectedIndex raises
                            // SelectedIndexChanged, which answerChanged acts on only when
                            // mRendered is true.
                            mCombos[i].SelectedIndex = -1;

                            for (int j = 0; j < mCombos[i].Items.Count; j++)
                            {
                                
                                // ChoicesIDs is keyed by topic Index; the item whose AnswerId
                                // equals the saved ID is selected, so saved ID 105 selects the
                                // item wrapping answer 105 wherever it sits in the list.
                                if (CurrSubjectAnswer.ChoicesIDs.Length > topic.Index &&
                                        ((AnswerItem)mCombos[i].Items[j]).AnswerId == 
                                        this.CurrSubjectAnswer.ChoicesIDs[topic.Index])
                                {
                                    mCombos[i].SelectedIndex = j;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // mRadioArrays[i] is keyed by topic position, so this reads the right
                            // controls in table and vertical mode, flipped or not.
                            for (int j = 0; j < mRadioArrays[i].Length; j++)
                            {
                                WrappingRadioButton currRadio = mRadioArrays[i][j] as WrappingRadioButton;

                                if (currRadio != null)
                                {
                                    try
                                    {
                                        // Without a saved choice for this topic the radio is
                                        // cleared; otherwise the answer ID after the underscore is
                                        // compared with the saved one, so tag "2_105" with saved
                                        // ID 105 is checked.
                                        if (topic.Index < CurrSubjectAnswer.ChoicesIDs.Length)
                                        {
                                            splited = currRadio.Tag.ToString().Split(mSeparetor);

                                            if (splited != null && splited.Length == 2)
                                                currRadio.Checked =
                                                    (CurrSubjectAnswer.ChoicesIDs[topic.Index] == int.Parse(splited[1]));
                                        }
                                        else
                                            currRadio.Checked = false;
                                    }
                                    catch (Exception ex)
                                    {
                                        // A tag that does not parse leaves the radio unchecked
                                        // instead of stopping the render.
                                        ex.ToString();
                                        currRadio.Checked = false;
                                    }
                                }
                            }
                        }
                    }

                    // Vertical panels are added one by one; hidden topics never got a panel and
                    // are skipped above.
                    if (!this.mLogicQuestion.RenderAsTable)
                    {
                        AnswerPanel.Controls.Add(this.mTopicPanels[i]);
                    }
                }
            }

            if (mLogicQuestion.RenderAsTable)
            {
                // The table is added once, after all its cells were filled.
                this.AnswerPanel.Controls.Add(this.mTableLayoutPanel);
            }

            DoRelayout(null);
        }

        /// <summary>
        /// re-arranges the panel, base definition
        /// </summary>
        /// <param name="inArgs"></param>
        /// <returns></returns>
        protected override int ReArrangeAnswerPanel(RearrangeArgs inArgs)
        {
            // The arguments are not used; the layout depends only on the current controls and
            // MaxWidth.
            return ReArrangeControls();
        }

        /// <summary>
        /// Moves/Removes visual components
        /// </summary>
        private int ReArrangeControls()
        {
            // Stays -1 when there is no table and no visible topic panel; otherwise it ends as the
            // table's bottom or the last panel's bottom plus the gap.
            int maxBottomForToExt = -1;
            int panelTop = 12;
            int topTopicsTop = 0;
            List<int> invisibleColumns = InvisibleColumns;

            if (mLogicQuestion.RenderAsTable)
            {
                // Setting both the minimum and the maximum to MaxWidth wide with zero height pins
                // the table width to the current MaxWidth and leaves its height free.
                mTableLayoutPanel.MaximumSize = 
                    mTableLayoutPanel.MinimumSize = new Size(MaxWidth, 0);

                maxBottomForToExt = mTableLayoutPanel.Bottom;
            }

            #region Not table rearrange

            // mTopicPanels is null in table mode, so this block runs only for the vertical layout.
            if (mTopicPanels != null && mTopicPanels.Length > 0)
            {
                //Loop through every T/SQ
                for (int i = 0; i < mTopicPanels.Length; i++)
                {
                    // Hidden rows have no panel; skipping them also keeps panelTop from advancing,
                    // so visible panels stack without gaps.
                    if (!InvisibleRows.Contains(Rows[i].Index))
                    {
                        //Adjust the overal panel
                        mTopicPanels[i].Width = MaxWidth;
                        mTopicPanels[i].Top = panelTop;

                        //Adjust the text with the new points
                        if (mTopicLabels[i] != null)
                        {
                            mTopicLabels[i].AutoSize = true;
                            // Pinning both sizes to MaxWidth - 5 wide makes the auto-sized label
                            // wrap at that width and grow only in height.
                            mTopicLabels[i].MinimumSize = mTopicLabels[i].MaximumSize = 
                                new Size((MaxWidth - 5), 0);
                        }

                        int labelBottom = (mTopicLabels[i] == null) ? 0: mTopicLabels[i].Bottom;

                        // A non-selectable topic ends 2 pixels below its label, a combo topic ends
                        // at the combo's bottom, and a radio topic ends at the running total
                        // computed below.
                        if (Rows[i].NotSelectable)
                        {
                            mTopicPanels[i].Height = labelBottom + 2;
                        }
                        else if (this.LogicQuestion.RenderCombo)
                        {
                            // The combo sits right under the label, or at the panel top when there
                            // is no label, and spans nearly the full width.
                            mCombos[i].Top = labelBottom;
                            mCombos[i].Width = MaxWidth - 1;

                            mTopicPanels[i].Height = mCombos[i].Bottom;
                        }
                        else
                        {
                            // Radios stack from the label's bottom with a 5 pixel gap. Example:
                            // label bottom 20 and two radios of height 17 give tops 20 and 42 and
                            // a panel height of 64.
                            topTopicsTop = labelBottom;

                            //Readjust the left auto-sized TextBox on the radio group
                            for (int j = 0; j < Columns.Count; j++)
                            {
                                IAnswer column = Columns[j];
                                bool isVisible = invisibleColumns.IndexOf(column.Index) == -1;

                                Control currRadio = mRadioArrays[i][j];
                                if (currRadio != null)
                                {
                                    // Non-selectable answer labels are in mRadioArrays too, so
                                    // they wrap and stack like the radios.
                                    currRadio.MinimumSize = 
                                        currRadio.MaximumSize = new Size((MaxWidth - 5), 0);
                                    currRadio.Top = topTopicsTop;

                                    if (isVisible)
                                    {
                                        topTopicsTop += currRadio.Height + 5;
                                        maxBottomForToExt = currRadio.Bottom;
                                    }
                                }
                            }

                            mTopicPanels[i].Height = topTopicsTop;
                        }

                        // additional comments
                        if (base.LogicQuestion.ShowAddComment &&
                            !EffectiveFlip)
                        {
                            // The link sits 2 pixels below the label, the combo or the last radio,
                            // and the panel grows to include it.
                            mCommentLabels[i].Width = MaxWidth - 3;
                            if (Rows[i].NotSelectable)
                            {
                                mCommentLabels[i].Top = labelBottom + 2;
                            }
                            else if (this.LogicQuestion.RenderCombo)
                            {
                                mCommentLabels[i].Top = mCombos[i].Bottom + 2;
                            }
                            else
                            {
                                mCommentLabels[i].Top = topTopicsTop + 2;
                            }
                            mTopicPanels[i].Height = mCommentLabels[i].Bottom;
                            
                        }

                        // The next panel starts kTopicDiff (2) pixels below this one. Example: a
                        // panel at top 12 with height 64 puts the next at 78, and the return value
                        // becomes 78 if it is the last.
                        panelTop += mTopicPanels[i].Height + kTopicDiff;
                        maxBottomForToExt = mTopicPanels[i].Bottom + kTopicDiff;
                    }
                }
            }
            #endregion
            return maxBottomForToExt;
        }
    
        #region Events

        private void answerChanged(object sender, EventArgs e)
        {
            // Acts only when mRendered is true; otherwise selection changes leave the saved answer
            // untouched.
            if (mRendered)
            {
                // The answer is rebuilt from every combo rather than patched for the one that
                // changed: it is reset, its choices are initialised with the topic count and
                // GetTopicsOrder(), and the scale IDs are copied from the question.
                this.ResetSubjectAnswer();
                this.CurrSubjectAnswer.InitChoicesIds(Topics.Count, GetTopicsOrder());
                this.CurrSubjectAnswer.ScaleID = LogicQuestion.ScaleID;
                this.CurrSubjectAnswer.TopicScaleID = mLogicQuestion.TopicScaleID;

                for (int i = 0; i < Topics.Count; i++)
                {
                    // Topics without a combo (hidden or non-selectable) or with no selection keep
                    // their unset choice; a selected non-selectable answer is not recorded either.
                    if (mCombos[i] != null && mCombos[i].SelectedIndex != -1)
                    {
                        AnswerItem selectedAnswer = ((AnswerItem)mCombos[i].SelectedItem);

                        if (selectedAnswer != null && !selectedAnswer.Answer.NotSelectable)
                        {
                            this.CurrSubjectAnswer.SetChoiceID(Topics[i].Index, 
                                ((AnswerItem)mCombos[i].SelectedItem).AnswerId);
                        }
                    }
                }

                // The arrays loaded in Render are handed back, so additional text and comments
                // survive the reset above.
                this.CurrSubjectAnswer.AdditionalChoices = mAddtionalText;
                this.CurrSubjectAnswer.AdditonalComments = mAddtionalComments;
                ErrorMsg = String.Empty;
            }
        }

        private void answerChanged_Radio(object sender, EventArgs e)
        {
            if (mRendered)
            {
                this.ResetSubjectAnswer();
                this.CurrSubjectAnswer.InitChoicesIds(Topics.Count, GetTopicsOrder());
                this.CurrSubjectAnswer.ScaleID = LogicQuestion.ScaleID;
                this.CurrSubjectAnswer.TopicScaleID = mLogicQuestion.TopicScaleID;
                
                Control[] radioBtns;

                // reset from it's row or column
                RadioButton tb = sender as RadioButton;

                // Only tables need manual exclusivity, since their radios have AutoCheck off; the
                // clicked radio's cell position tells which row or column is the topic's group.
                if (mLogicQuestion.RenderAsTable && tb != null)
                {
                    TableLayoutPanelCellPosition tlp = mTableLayoutPanel.GetCellPosition(tb);

                    if (EffectiveFlip)
                    {
                        // Flipped: the topic is a column, so every other radio in that column is
                        // cleared; starting at 1 skips the header row.
                        for (int i = 1; i < mTableLayoutPanel.RowCount; i++)
                        {
                            if (i != tlp.Row)
                            {
                                RadioButton tbtn = mTableLayoutPanel.GetControlFromPosition(
                                    tlp.Column, i) as RadioButton;

                                if (tbtn != null)
                                {
                                    tbtn.Checked = false;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Not flipped: the topic is a row, so the other cells in it are cleared;
                        // column 0 holds the topic label and the comment column a link, which the
                        // cast turns into null.
                        for (int i = 1; i < mTableLayoutPanel.ColumnCount; i++)
                        {
                            if (i != tlp.Column)
                            {
                                RadioButton tbtn = mTableLayoutPanel.GetControlFromPosition(
                                    i, tlp.Row) as RadioButton;

                                if (tbtn != null)
                                {
                                    tbtn.Checked = false;
                                }
                            }
                        }
                    }

                    // Checked is set explicitly because AutoCheck is off.
                    tb.Checked = true;

                }

                //Get which radio button was checked
                for (int i = 0; i < Topics.Count; i++)
                {
                    // With the check states settled, each topic records the answer ID of its first
                    // checked radio; topics with a null array stay unset.
                    radioBtns = mRadioArrays[i];
                    if (radioBtns != null)
                    {
                        for (int j = 0; j < radioBtns.Length; j++)
                        {
                            WrappingRadioButton currRadio = radioBtns[j] as WrappingRadioButton;

                            if (currRadio != null && currRadio.Checked)
                            {
                                // Tag "2_105" splits into two parts and records answer ID 105 for
                                // this topic; any other shape ends the scan of this topic without
                                // recording.
                                String[] splited = currRadio.Tag.ToString().Split(mSeparetor);

                                if (splited != null && splited.Length == 2)
                                    this.CurrSubjectAnswer.SetChoiceID(Topics[i].Index, int.Parse(splited[1]));
                                else
                                    break;

                                break;
                            }
                        }
                    }
                }


                // As in answerChanged, the arrays loaded in Render are reattached after the reset.
                this.CurrSubjectAnswer.AdditionalChoices = mAddtionalText;
                this.CurrSubjectAnswer.AdditonalComments = mAddtionalComments;
                ErrorMsg = String.Empty;
            }
        }

        #endregion Events
        
        /// <summary>
        /// Returns the not answered dialog message
        /// </summary>
        protected override void UpdateErrorMsgNew()
        {
            // When the question counts as answered, ErrorMsg is left as it is; the change handlers
            // clear it.
            if (!WasAnsweredCorrectly)
            {
                ErrorMsg = Resources.ResMgr.GetString(
                    PocketQuestion.eQuestionStrings.QuestionsErrMsgAnswerTopics);
            }
        }

        /// <summary>
        /// Returns true if all the choice IDs are filled.
        /// </summary>
        protected override bool SpecificWasAnsweredCorrectly
        {
            get
            {
                // The choice list must hold one entry per topic; then any -1 entry fails unless
                // its position is listed as a hidden or unselectable topic index. Example: 3
                // topics, choices [12, -1, 7] and topic 1 hidden gives true.
                bool correctAns = CurrSubjectAnswer.ChoicesIDs.Length == Topics.Count;

                if (correctAns)
                {
                    for (int i = 0; i < CurrSubjectAnswer.ChoicesIDs.Length; i++)
                    {
                        if (CurrSubjectAnswer.ChoicesIDs[i] == -1)
                        {
                            if (InvisibleTopicIndices.IndexOf(i) == -1 &&
                                Array.IndexOf<int>(UnselecableTopicIndices, i) == -1)
                            {
                                correctAns = false;
                                break;
                            }
                        }
                    }
                }

                // Any of these overrides the check: a question flagged as having no-answer topics,
                // a question with no answers, or AllowNull.
                return IsQuestionWithNoAnswersTopics ||
                    correctAns || Answers.Count == 0 || LogicQuestion.AllowNull;
            }
        }

        /// <summary>
        /// Handles a click on the additional comment link
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void clickLabel_Click(object sender, EventArgs e)
        {
            LinkLabel lBut = sender as LinkLabel;
            if (lBut != null)
            {
                // The Tag was set to the row item's Index in InitRender, so this cast unboxes an
                // int.
                int ansIndex = (int)lBut.Tag;
            }
        }

        /// <summary>
        /// Paints the cells for alternating colors
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mTableLayoutPanel_CellPaint(object sender, TableLayoutCellPaintEventArgs e)
        {
            // Runs for every painted cell and writes a trace line each time.
            Trace.WriteLine("mTableLayoutPanel_CellPaint");

            //darken every other row
            if (e.Row % 2 == 1)
            {
                // Row 0 is the header, so odd rows 1, 3, 5 are the first, third and fifth data
                // rows; only that cell's bounds are filled with mBrush.
                Graphics g = e.Graphics;
                Rectangle r = e.CellBounds;

                g.FillRectangle(mBrush, r);
            }
        }
    }
}
