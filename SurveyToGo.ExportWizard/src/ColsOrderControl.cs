/*
 * Lets the user choose which export columns to include and in what order, using two list views:
 * the available list on the left and the included list on the right, with a button panel between
 * them. Build fills both lists from an ExportInfo's flat column array. Negative values in that
 * array decode to extra columns or scores, and other values are treated as question IDs.
 * GetColsArray reads the included list back, in display order, through ExportInfo.GetArrays. The
 * add, remove, up and down buttons and the context menu only move items between and within the two
 * lists, guided by the shared mAddingMode flags, and selection changes in either list set which
 * buttons are enabled.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SurveyToGo.Logic;

namespace SurveyToGo.ExportWizard
{
    /// <summary>
    /// The available list is docked left, then the splitter and the button panel, and the included
    /// list fills the remaining space.
    /// </summary>
    public class ColsOrderControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Each position value is a single bit and matches the MergeIndex of its menu item (1, 2,
        /// 4, 8). Duplicate is a separate bit that can be combined with one position.
        /// </summary>
        [Flags]
        protected enum eAddingMode
        {
            ToStart = 0x1,
            BeforeSelected = 0x2,
            AfterSelected = 0x4,
            ToEnd = 0x8,
            Duplicate = 0x10,
        }
        protected bool mRestrictSPSS=false;
        public bool RestrictSPSS
        {
            get { return mRestrictSPSS; }
            set 
            {
                if(mRestrictSPSS != value)
                {
                    mRestrictSPSS = value;
                    // Only switching this on is pushed to the included items; switching it off
                    // leaves them as they are.
                    if (mRestrictSPSS)
                    {
                        foreach (QuesColItem colItem in listViewColsAfter.Items)
                            colItem.RestrictSPSS = true;
                    }
                }
            }
        }
        protected DataSet mDataSet;
        /// <summary>
        /// This default matches mitMoveAfter being checked in the designer.
        /// </summary>
        protected eAddingMode mAddingMode = eAddingMode.AfterSelected;
        /// <summary>
        /// Both lists share this one comparer. Its ColIdx is overwritten on every header click, so
        /// the column clicked last applies to whichever list sorts next.
        /// </summary>
        protected QuesColItemItemComparer mQuesColItemComparer= new QuesColItemItemComparer();

        private System.Windows.Forms.Button buttonDown;
        private System.Windows.Forms.Button buttonUp;
        private System.Windows.Forms.ListView listViewCols;
        private System.Windows.Forms.ListView listViewColsAfter;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.ColumnHeader colHeaderIdx;
        private System.Windows.Forms.ColumnHeader colHeaderText;
        private System.Windows.Forms.ColumnHeader colHeaderVarName;
        private System.Windows.Forms.ColumnHeader colHeaderQuesType;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnRemove;
        /// <summary>
        /// The designer attaches this menu to both btnAdd and listViewColsAfter, so its
        /// SourceControl tells the handlers which of the two opened it.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip ctxtMenuAdd;
        private System.Windows.Forms.ToolStripMenuItem mitMoveBefore;
        private System.Windows.Forms.ToolStripMenuItem mitMoveAfter;
        private System.Windows.Forms.ToolStripMenuItem mitMoveToStart;
        private System.Windows.Forms.ToolStripMenuItem mitMoveToEnd;
        private System.Windows.Forms.ToolTip toolTipAdd;
        private System.Windows.Forms.ToolStripMenuItem mitCreateCopy;
        private System.Windows.Forms.ToolStripSeparator mitSep;
        /// <summary> 
        /// /// Required designer variable.
        /// /// </summary>
        private System.ComponentModel.IContainer components;

        public ColsOrderControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // These override the designer's Nonclickable headers so that ColumnClick fires and
            // sorting works.
            listViewColsAfter.AllowColumnReorder = true;
            listViewColsAfter.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Clickable;
            listViewCols.AllowColumnReorder = true;
            listViewCols.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Clickable;
            // Anchoring on all four sides makes the control stretch with its parent.
            Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        }

        /// <summary> 
        /// /// Clean up any resources being used.
        /// /// </summary>

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// /// Required method for Designer support - do not modify 
        /// /// the contents of this method with the code editor.
        /// /// </summary>


        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColsOrderControl));
            this.listViewCols = new System.Windows.Forms.ListView();
            this.colHeaderIdx = new System.Windows.Forms.ColumnHeader();
            this.colHeaderText = new System.Windows.Forms.ColumnHeader();
            this.colHeaderVarName = new System.Windows.Forms.ColumnHeader();
            this.colHeaderQuesType = new System.Windows.Forms.ColumnHeader();
            this.buttonDown = new System.Windows.Forms.Button();
            this.buttonUp = new System.Windows.Forms.Button();
            this.listViewColsAfter = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.ctxtMenuAdd = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mitCreateCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mitSep = new System.Windows.Forms.ToolStripSeparator();
            this.mitMoveToStart = new System.Windows.Forms.ToolStripMenuItem();
            this.mitMoveBefore = new System.Windows.Forms.ToolStripMenuItem();
            this.mitMoveAfter = new System.Windows.Forms.ToolStripMenuItem();
            this.mitMoveToEnd = new System.Windows.Forms.ToolStripMenuItem();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.toolTipAdd = new System.Windows.Forms.ToolTip(this.components);
            this.ctxtMenuAdd.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // listViewCols
            // 
            this.listViewCols.AllowColumnReorder = true;
            this.listViewCols.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colHeaderIdx,
            this.colHeaderText,
            this.colHeaderVarName,
            this.colHeaderQuesType});
            this.listViewCols.Dock = System.Windows.Forms.DockStyle.Left;
            this.listViewCols.FullRowSelect = true;
            this.listViewCols.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewCols.HideSelection = false;
            this.listViewCols.Location = new System.Drawing.Point(0, 0);
            this.listViewCols.Name = "listViewCols";
            this.listViewCols.Size = new System.Drawing.Size(264, 204);
            this.listViewCols.TabIndex = 0;
            this.listViewCols.UseCompatibleStateImageBehavior = false;
            this.listViewCols.View = System.Windows.Forms.View.Details;
            this.listViewCols.SelectedIndexChanged += new System.EventHandler(this.listViewCols_SelectedIndexChanged);
            this.listViewCols.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listViewCols_ItemCheck);
            this.listViewCols.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewCols_ColumnClick);
            // 
            // colHeaderIdx
            // 
            this.colHeaderIdx.Text = "Idx";
            this.colHeaderIdx.Width = 39;
            // 
            // colHeaderText
            // 
            this.colHeaderText.Text = "Text";
            this.colHeaderText.Width = 68;
            // 
            // colHeaderVarName
            // 
            this.colHeaderVarName.Text = "Title";
            // 
            // colHeaderQuesType
            // 
            this.colHeaderQuesType.Text = "Type";
            this.colHeaderQuesType.Width = 95;
            // 
            // buttonDown
            // 
            this.buttonDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonDown.BackColor = System.Drawing.Color.Transparent;
            this.buttonDown.Enabled = false;
            this.buttonDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonDown.ForeColor = System.Drawing.SystemColors.Control;
            this.buttonDown.Image = ((System.Drawing.Image)(resources.GetObject("buttonDown.Image")));
            this.buttonDown.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.buttonDown.Location = new System.Drawing.Point(6, 172);
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.Size = new System.Drawing.Size(24, 24);
            this.buttonDown.TabIndex = 82;
            this.toolTipAdd.SetToolTip(this.buttonDown, "Move Column(s) Down");
            this.buttonDown.UseVisualStyleBackColor = false;
            this.buttonDown.Click += new System.EventHandler(this.buttonUpDown_Click);
            // 
            // buttonUp
            // 
            this.buttonUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonUp.BackColor = System.Drawing.Color.Transparent;
            this.buttonUp.Enabled = false;
            this.buttonUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonUp.ForeColor = System.Drawing.SystemColors.Control;
            this.buttonUp.Image = ((System.Drawing.Image)(resources.GetObject("buttonUp.Image")));
            this.buttonUp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonUp.Location = new System.Drawing.Point(6, 156);
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.Size = new System.Drawing.Size(24, 32);
            this.buttonUp.TabIndex = 81;
            this.toolTipAdd.SetToolTip(this.buttonUp, "Move Column(s) Up");
            this.buttonUp.UseVisualStyleBackColor = false;
            this.buttonUp.Click += new System.EventHandler(this.buttonUpDown_Click);
            // 
            // listViewColsAfter
            // 
            this.listViewColsAfter.AllowColumnReorder = true;
            this.listViewColsAfter.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.listViewColsAfter.ContextMenuStrip = this.ctxtMenuAdd;
            this.listViewColsAfter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewColsAfter.FullRowSelect = true;
            this.listViewColsAfter.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewColsAfter.HideSelection = false;
            this.listViewColsAfter.Location = new System.Drawing.Point(305, 0);
            this.listViewColsAfter.Name = "listViewColsAfter";
            this.listViewColsAfter.Size = new System.Drawing.Size(143, 204);
            this.listViewColsAfter.TabIndex = 83;
            this.listViewColsAfter.UseCompatibleStateImageBehavior = false;
            this.listViewColsAfter.View = System.Windows.Forms.View.Details;
            this.listViewColsAfter.SelectedIndexChanged += new System.EventHandler(this.listViewCols_SelectedIndexChanged);
            this.listViewColsAfter.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewColsAfter_ColumnClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Idx";
            this.columnHeader1.Width = 39;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Text";
            this.columnHeader2.Width = 112;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Title";
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Type";
            this.columnHeader4.Width = 95;
            // 
            // ctxtMenuAdd
            // 
            this.ctxtMenuAdd.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mitCreateCopy,
            this.mitSep,
            this.mitMoveToStart,
            this.mitMoveBefore,
            this.mitMoveAfter,
            this.mitMoveToEnd});
            this.ctxtMenuAdd.Name = "ctxtMenuAdd";
            this.ctxtMenuAdd.Size = new System.Drawing.Size(188, 120);
            this.ctxtMenuAdd.Opening += new System.ComponentModel.CancelEventHandler(this.ctxtMenuAdd_Opening);
            // 
            // mitCreateCopy
            // 
            this.mitCreateCopy.Name = "mitCreateCopy";
            this.mitCreateCopy.Size = new System.Drawing.Size(187, 22);
            this.mitCreateCopy.Text = "Create copy and move:";
            this.mitCreateCopy.Click += new System.EventHandler(this.mitAddingMode_Click);
            // 
            // mitSep
            // 
            this.mitSep.Name = "mitSep";
            this.mitSep.Size = new System.Drawing.Size(184, 6);
            // 
            // mitMoveToStart
            // 
            this.mitMoveToStart.MergeIndex = 1;
            this.mitMoveToStart.Name = "mitMoveToStart";
            this.mitMoveToStart.Size = new System.Drawing.Size(187, 22);
            this.mitMoveToStart.Text = "To Start";
            this.mitMoveToStart.Click += new System.EventHandler(this.mitAddingMode_Click);
            // 
            // mitMoveBefore
            // 
            this.mitMoveBefore.MergeIndex = 2;
            this.mitMoveBefore.Name = "mitMoveBefore";
            this.mitMoveBefore.Size = new System.Drawing.Size(187, 22);
            this.mitMoveBefore.Text = "Before Selected";
            this.mitMoveBefore.Click += new System.EventHandler(this.mitAddingMode_Click);
            // 
            // mitMoveAfter
            // 
            this.mitMoveAfter.Checked = true;
            this.mitMoveAfter.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mitMoveAfter.MergeIndex = 4;
            this.mitMoveAfter.Name = "mitMoveAfter";
            this.mitMoveAfter.Size = new System.Drawing.Size(187, 22);
            this.mitMoveAfter.Text = "After Selected";
            this.mitMoveAfter.Click += new System.EventHandler(this.mitAddingMode_Click);
            // 
            // mitMoveToEnd
            // 
            this.mitMoveToEnd.MergeIndex = 8;
            this.mitMoveToEnd.Name = "mitMoveToEnd";
            this.mitMoveToEnd.Size = new System.Drawing.Size(187, 22);
            this.mitMoveToEnd.Text = "To End";
            this.mitMoveToEnd.Click += new System.EventHandler(this.mitAddingMode_Click);
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.SystemColors.HotTrack;
            this.splitter1.Location = new System.Drawing.Point(264, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(4, 204);
            this.splitter1.TabIndex = 84;
            this.splitter1.TabStop = false;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btnRemove);
            this.panelButtons.Controls.Add(this.btnAdd);
            this.panelButtons.Controls.Add(this.buttonDown);
            this.panelButtons.Controls.Add(this.buttonUp);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelButtons.Location = new System.Drawing.Point(268, 0);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(37, 204);
            this.panelButtons.TabIndex = 85;
            // 
            // btnRemove
            // 
            this.btnRemove.BackColor = System.Drawing.Color.Transparent;
            this.btnRemove.Enabled = false;
            this.btnRemove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRemove.ForeColor = System.Drawing.SystemColors.Control;
            this.btnRemove.Image = ((System.Drawing.Image)(resources.GetObject("btnRemove.Image")));
            this.btnRemove.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnRemove.Location = new System.Drawing.Point(6, 36);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(24, 24);
            this.btnRemove.TabIndex = 84;
            this.toolTipAdd.SetToolTip(this.btnRemove, "Remove Column(s)");
            this.btnRemove.UseVisualStyleBackColor = false;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.Color.Transparent;
            this.btnAdd.ContextMenuStrip = this.ctxtMenuAdd;
            this.btnAdd.Enabled = false;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdd.ForeColor = System.Drawing.SystemColors.Control;
            this.btnAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd.Image")));
            this.btnAdd.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnAdd.Location = new System.Drawing.Point(6, 12);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(24, 24);
            this.btnAdd.TabIndex = 83;
            this.toolTipAdd.SetToolTip(this.btnAdd, "Add Column(s) (Before selected. Right-Click to change)");
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // toolTipAdd
            // 
            this.toolTipAdd.AutoPopDelay = 5000;
            this.toolTipAdd.InitialDelay = 100;
            this.toolTipAdd.ReshowDelay = 100;
            this.toolTipAdd.ShowAlways = true;
            // 
            // ColsOrderControl
            // 
            this.Controls.Add(this.listViewColsAfter);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.listViewCols);
            this.Name = "ColsOrderControl";
            this.Size = new System.Drawing.Size(448, 204);
            this.ctxtMenuAdd.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private void listViewCols_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            // Setting the sorter sorts the list at once. Clearing it first makes the same comparer
            // instance sort again on every header click. Clearing it afterwards keeps later
            // inserts and up/down moves from being re-sorted.
            mQuesColItemComparer.ColIdx = e.Column;
            listViewCols.ListViewItemSorter = null;
            listViewCols.ListViewItemSorter = mQuesColItemComparer;
            listViewCols.ListViewItemSorter = null;
        }
        /// <summary>
        /// This is the same one-shot sort as for the available list. Because the sorter is cleared
        /// afterwards, the sorted order simply becomes the included order that GetColsArray later
        /// reads.
        /// </summary>
        private void listViewColsAfter_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            mQuesColItemComparer.ColIdx = e.Column;
            listViewColsAfter.ListViewItemSorter = null;
            listViewColsAfter.ListViewItemSorter = mQuesColItemComparer;
            listViewColsAfter.ListViewItemSorter = null;
        }


        /// <summary>
        /// Both lists are cleared and rebuilt from scratch. The included list receives columns in
        /// the order of ColsArrayFlat. The available list receives every fixed extra column and
        /// every question whose value is absent from that array. If no column array can be obtained
        /// even after the default load, both lists stay empty.
        /// </summary>
        public void Build(ExportInfo inExportInfo)
        {
            // ColsArrayFlat is expected to be non-null, because its Length is read before any null
            // check.
            int[] cols = inExportInfo.ColsArrayFlat;
            SurveyToGo.Logic.Survey survey = inExportInfo.Survey;

            // Загружаем "лишние" колонки
            SurveyToGo.Logic.Score[] scores = survey.Scores.GetNonQAScores();

            // Пересобираем таблицу колонок в которой перемешиваем ранее загруженное
            listViewCols.Items.Clear();
            listViewColsAfter.Items.Clear();
            // An empty column array falls back to the defaults; the null check below covers a null
            // result from LoadDefualtCols.
            if (cols.Length == 0)
            {
                cols = inExportInfo.LoadDefualtCols(survey);
            }

            if (cols != null && cols.Length > 0)
            {
                // colsOmmited feeds the available list and colsIncluded the included list. Each is
                // added in a single AddRange at the end.
                List<QuesColItem> colsOmmited = new List<QuesColItem>();
                List<QuesColItem> colsIncluded = new List<QuesColItem>();

                // Values from -9 to -1 match neither branch and are skipped.
                foreach (int col in cols)
                {
                    Question ques;
                    // Extra columns are stored as negative multiples of ten, with hc = col / -10 -
                    // 1. For example, -10 gives 0, -310 gives 30 and -320 gives 31. Values 0..30
                    // are the fixed extra columns; from 31 on they index the non-QA scores.
                    if (col <= -10)
                    {
                        // Fixed extras keep their raw encoded value in the item. Score items
                        // instead get 31 + hc, their decoded number, plus the score name and a
                        // "Score: [...]" label. For example, -330 gives hc 32, score index 1 and
                        // item number 32.
                        int hc = col / -10 - 1;
                        if (hc < 31)
                            colsIncluded.Add(new QuesColItem(col));
                        else
                        {
                            hc = hc - 31;
                            // A score index past the current score list is dropped without notice.
                            if (hc >= 0 && hc < scores.Length)
                                colsIncluded.Add(new QuesColItem(31 + hc, scores[hc].Name, String.Format("Score: [{0}]", scores[hc].Name)));
                        }

                    }
                    else if (col >= 0)
                    {
                        // An ID with no matching question in the survey is dropped.
                        ques = survey.Questions.GetQuestionByID(col);
                        if (ques != null)
                            colsIncluded.Add(new QuesColItem(ques));
                    }
                }

                for (int c = 0; c < 31; ++c)
                {
                    // This yields -10 for c = 0 up to -310 for c = 30, the same encoding Build
                    // decodes above. Only fixed extras missing from cols go to the available list;
                    // scores are never offered there.
                    int ec = (c + 1) * -10;
                    if (Array.IndexOf(cols, ec) == -1)
                    {
                        colsOmmited.Add(new QuesColItem(ec));
                    }
                }

                // Non-exportable questions are also listed here. listViewCols_SelectedIndexChanged
                // keeps them from staying selected, so they cannot be added.
                foreach (SurveyToGo.Logic.Question question in survey.Questions)
                {
                    if (Array.IndexOf(cols, question.ID) == -1)
                        colsOmmited.Add(new QuesColItem(question));
                }

                if (colsIncluded.Count > 0)
                    listViewColsAfter.Items.AddRange(colsIncluded.ToArray());
                if (colsOmmited.Count > 0)
                    listViewCols.Items.AddRange(colsOmmited.ToArray());
            }

        }

        /// <summary>
        /// Each included item's Info is passed on as is. The shape of the returned jagged array is
        /// decided by ExportInfo.GetArrays.
        /// </summary>
        public int[][] GetColsArray(ExportInfo inExportInfo)
        {
            List<ColInfo> lColumns = new List<ColInfo>();
            foreach (QuesColItem lCol in listViewColsAfter.Items)
            {
                lColumns.Add(lCol.Info);
            }
            // The order of the included list is the export order.
            return inExportInfo.GetArrays(lColumns);
        }

        /// <summary>
        /// Both arrow buttons share this handler, and the sender decides the direction. A click on
        /// buttonUp reaches the second branch, which does nothing when the block already starts at
        /// index 0.
        /// </summary>
        private void buttonUpDown_Click(object sender, System.EventArgs e)
        {
            try
            {
                int length = listViewColsAfter.SelectedItems.Count;
                if (length > 0)
                {
                    // Down moves the item just below the selection to just above it, so the
                    // selected block shifts by one as a whole. For example, with 2..4 selected,
                    // item 5 is reinserted at 2 and the selection becomes 3..5. This assumes a
                    // contiguous selection, which UpdateUpDownBtnsState requires before enabling
                    // the buttons.
                    if (sender.Equals(buttonDown) && listViewColsAfter.SelectedItems[length - 1] != listViewColsAfter.Items[listViewColsAfter.Items.Count - 1])
                    {
                        ListViewItem item = listViewColsAfter.Items[listViewColsAfter.SelectedIndices[length - 1] + 1];
                        listViewColsAfter.Items.Remove(item);
                        listViewColsAfter.Items.Insert(listViewColsAfter.SelectedIndices[0], item);
                    }
                    else if (listViewColsAfter.SelectedItems[0] != listViewColsAfter.Items[0])
                    {
                        // After this removal the selected indices drop by one, so last + 1 is the
                        // block's old last index. For example, with 2..4 selected, item 1 ends up
                        // at 4.
                        ListViewItem item = listViewColsAfter.Items[listViewColsAfter.SelectedIndices[0] - 1];
                        listViewColsAfter.Items.Remove(item);
                        listViewColsAfter.Items.Insert(listViewColsAfter.SelectedIndices[length - 1] + 1, item);
                    }
                    // The block's last item is scrolled into view. The buttons are then
                    // re-evaluated, since the block may now sit at either end.
                    listViewColsAfter.SelectedItems[length - 1].EnsureVisible();
                    UpdateUpDownBtnsState(listViewColsAfter);
                }
            }
            catch (Exception ex) { ex.ToString(); }
        }

        /// <summary>
        /// Both lists raise this handler, so the sender tells which list changed. Add depends only
        /// on the available list's selection.
        /// </summary>
        private void listViewCols_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            UpdateUpDownBtnsState(sender);
            btnAdd.Enabled = listViewCols.SelectedItems.Count > 0;
            // Remove applies only when the included list raised the event.
            btnRemove.Enabled = listViewColsAfter.SelectedItems.Count > 0 && sender.Equals(listViewColsAfter);
            // Non-exportable questions cannot stay selected in the available list, so they are
            // never added.
            foreach (QuesColItem ques in listViewCols.SelectedItems)
                if (!ques.Question.IsExportable)
                    ques.Selected = false;
        }

        /// <summary>
        /// Up and Down are enabled only for a contiguous selection in the included list, and only
        /// when the included list raised the event.
        /// </summary>
        protected void UpdateUpDownBtnsState(object sender)
        {
            int count = listViewColsAfter.SelectedItems.Count;
            bool selected = count>0;
            int firstSelIndex = selected?listViewColsAfter.SelectedIndices[0]:-1;
            // When nothing is selected, this value is not used.
            int lastSelIndex = selected ? listViewColsAfter.SelectedIndices[count - 1] : count;
            // The selection is contiguous only when its span equals its count. For example,
            // indices 2,3,4 give 4 - 2 + 1 = 3.
            bool unSelectedIn = selected ? lastSelIndex - firstSelIndex + 1 == count : false;
            unSelectedIn=unSelectedIn && sender.Equals(listViewColsAfter);
            // For example, with 5 items and indices 3..4 selected, Down is off because 4 is the
            // last index, and Up is on because 3 > 0.
            buttonDown.Enabled = unSelectedIn? !(lastSelIndex == listViewColsAfter.Items.Count - 1):false;
            buttonUp.Enabled = unSelectedIn? firstSelIndex > 0:false;
        }

        private void listViewCols_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {
            // Checking a non-exportable question is reverted to unchecked.
            if (e.NewValue == CheckState.Checked && !((QuesColItem)listViewCols.Items[e.Index]).Question.IsExportable)
            {
                MessageBox.Show(this, "Can not include columns for questions of type 'Empty' or 'MultiMedia'", "SurveyToGo");
                e.NewValue = CheckState.Unchecked;
            }
        }

        /// <summary>
        /// For example, a client width of 300 with widths of 39, 60 and 95 leaves 300 - 39 - 95 -
        /// 60 - 15 = 91 for the Text column.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The Text column takes the width left over by the other three columns, less 15
            // pixels.
            colHeaderText.Width = listViewCols.ClientSize.Width - colHeaderIdx.Width - colHeaderQuesType.Width - colHeaderVarName.Width - 15;
        }

        /// <summary>
        /// Clearing Duplicate makes the button always move items out of the available list, using
        /// whichever position mode was last chosen.
        /// </summary>
        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            DuplicateItem = false;
            AddSelectedItems();
        }

        /// <summary>
        /// The source list and the insert position both come from mAddingMode. For example, in
        /// AfterSelected mode with included indices 2..4 selected, addingPos starts at 5 and two
        /// moved items land at 5 and 6. With nothing selected, AfterSelected appends at the end and
        /// BeforeSelected inserts at 0.
        /// </summary>
        private void AddSelectedItems()
        {
            List<QuesColItem> toBeMoved;
            // In duplicate mode, new items are built from the included list's selection and the
            // originals stay in place.
            if (DuplicateItem)
            {
                // Each selected included item yields a new item built from its Question, so the
                // copy is a separate ListViewItem that can sit in the same list.
                toBeMoved = new List<QuesColItem>(listViewColsAfter.SelectedItems.Count);
                foreach (QuesColItem quesIn in listViewColsAfter.SelectedItems)
                    toBeMoved.Add(new QuesColItem(quesIn.Question));
            }
            else
            {
                // Non-exportable selections are skipped here as well as in the selection handler.
                toBeMoved = new List<QuesColItem>(listViewCols.SelectedItems.Count);
                foreach (QuesColItem quesIn in listViewCols.SelectedItems)
                    if (quesIn.Question.IsExportable)
                        toBeMoved.Add(quesIn);
            }
            // 0 is the ToStart position, and the default case leaves it unchanged.
            int addingPos = 0;
            int selCnt = listViewColsAfter.SelectedIndices.Count;
            string toolTipText = "Add Column(s) (To beginning of list. Right-Click to change)";
            // Duplicate is masked out so only the position decides. ToStart falls to default and
            // inserts at 0.
            switch (mAddingMode & ~eAddingMode.Duplicate)
            {
                case eAddingMode.ToEnd:
                    addingPos = listViewColsAfter.Items.Count;
                    toolTipText = "Add Column(s) (To end of list. Right-Click to change)";
                    break;
                case eAddingMode.BeforeSelected:
                    addingPos = (selCnt > 0) ? listViewColsAfter.SelectedIndices[0] : 0;
                    toolTipText = "Add Column(s) (Before selected. Right-Click to change)";
                    break;
                case eAddingMode.AfterSelected:
                    addingPos = (selCnt > 0) ? listViewColsAfter.SelectedIndices[selCnt - 1] + 1 : listViewColsAfter.Items.Count;
                    toolTipText = "Add Column(s) (After selected. Right-Click to change)";
                    break;
                default:
                    break;
            }
            // The tooltip follows the position mode of the last plain add. A duplicate add leaves
            // it unchanged.
            if (!DuplicateItem)
            {
                toolTipAdd.SetToolTip(btnAdd, toolTipText);
            }
            foreach (QuesColItem item in toBeMoved)
            {
                if (!DuplicateItem)
                {
                    // A ListViewItem can belong to only one ListView, so it must leave the
                    // available list before being inserted.
                    listViewCols.Items.Remove(item);
                }
                // addingPos is advanced after each insert so the moved items keep their order as
                // one block.
                listViewColsAfter.Items.Insert(addingPos, item);
                // Nothing here clears the existing selection in the included list, so the
                // selection grows by the inserted items.
                item.Selected = true;
                addingPos++;
            }
        }

        private void btnRemove_Click(object sender, System.EventArgs e)
        {
            // The selection is copied first because removing items changes SelectedItems while it
            // is being enumerated.
            List<QuesColItem> toBeMoved = new List<QuesColItem>(listViewColsAfter.SelectedItems.Count);
            foreach (QuesColItem quesIn in listViewColsAfter.SelectedItems)
                toBeMoved.Add(quesIn);
            foreach (QuesColItem item in toBeMoved)
            {
                listViewColsAfter.Items.Remove(item);
                // The item goes back to the available list only if no item equal to it by
                // QuesColItem.Equals is already there, so a removed copy does not appear twice.
                if (!ListContains(listViewCols, item))
                    listViewCols.Items.Add(item);
                item.Selected = true;
            }
        }

        /// <summary>
        /// Choosing a menu item both sets the mode and performs the add at once. When the menu was
        /// opened from btnAdd, DuplicateItem ends up false and items are moved from the available
        /// list. When it was opened over the included list, the selected included items are copied.
        /// </summary>
        private void mitAddingMode_Click(object sender, System.EventArgs e)
        {
            // Иначе в DuplicateItem будет неверно установлен флаг
            DuplicateItem = ctxtMenuAdd.SourceControl == listViewColsAfter;
            // The copy item keeps the current position mode and only sets Duplicate.
            if (sender != mitCreateCopy)
            {
                // MergeIndex holds the eAddingMode value of each position item (1, 2, 4, 8). This
                // cast clears the Duplicate bit, so the next line sets it again.
                mAddingMode = (eAddingMode)((ToolStripMenuItem)sender).MergeIndex;
                DuplicateItem = ctxtMenuAdd.SourceControl == listViewColsAfter;
                // The separator fails the type test and is skipped. The copy item is a
                // ToolStripMenuItem too, so it is unchecked here, and only the clicked position
                // item stays checked.
                foreach (ToolStripItem item in ctxtMenuAdd.Items)
                    if (item.GetType() == typeof(ToolStripMenuItem))
                        ((ToolStripMenuItem)item).Checked = item.Equals(sender);
            }
            AddSelectedItems();
        }

        /// <summary>
        /// Duplicate is stored as a bit inside mAddingMode. The setter clears only that bit and
        /// then sets it again if needed, leaving the position bits untouched.
        /// </summary>
        private bool DuplicateItem
        {
            get { return (mAddingMode & eAddingMode.Duplicate) != 0; }
            set
            {
                mAddingMode &= ~eAddingMode.Duplicate;
                if (value)
                    mAddingMode |= eAddingMode.Duplicate;
            }
        }

        /// <summary>
        /// This runs before each showing, so the copy item and the separator follow whichever
        /// control the menu was opened from.
        /// </summary>
        private void ctxtMenuAdd_Opening(object sender, System.EventArgs e)
        {
            // Create copy is offered only when the menu opens over the included list.
            mitCreateCopy.Visible = ctxtMenuAdd.SourceControl == listViewColsAfter;
            mitSep.Visible = mitCreateCopy.Visible;
            // Before and After need a selected anchor in the included list.
            bool selCnt = listViewColsAfter.SelectedItems.Count > 0;
            mitMoveAfter.Enabled = selCnt;
            mitMoveBefore.Enabled = selCnt;
        }

        /// <summary>
        /// Linear scan that compares with QuesColItem.Equals rather than by reference. It returns
        /// false for an empty list.
        /// </summary>
        bool ListContains(ListView listView, QuesColItem inItem)
        {
            bool result = false;
            foreach (QuesColItem oItem in listView.Items)
            {
                if (oItem.Equals(inItem))
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// True when the available list holds no exportable question, which includes an empty list,
        /// such as before Build runs or after everything has been added.
        /// </summary>
        public bool AllQuestionsIncluded
        {
            get
            {
                bool result = true;
                foreach (QuesColItem oItem in listViewCols.Items)
                {
                    // Extra columns are ignored; only exportable questions still in the available
                    // list count as left out.
                    if (!oItem.IsExtraCol && oItem.Question.IsExportable)
                    {
                        result = false;
                        break;
                    }
                }
                return result;
            }
        }
    }
}
