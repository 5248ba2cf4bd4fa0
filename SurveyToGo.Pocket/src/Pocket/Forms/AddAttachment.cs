/*
 * Shows a screen that lists the multimedia attachments in a grid and lets the user add, view and
 * remove them. ShowAddAttach hosts the screen inside a temporary dialog window. The constructor
 * fills the grid, sets up the header and saves the running interview. Each grid row wraps one item
 * of the shared MuMeHolder.MultiMedia.CurrCollection in an AttachmentItem, whose properties feed
 * the bound columns. Adding goes through ObneVan.AttachWithPrompt and removing through
 * ObneVan.RemoveAttachment. After either one, LoadAttachments rebuilds the grid from the
 * collection instead of editing rows in place.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SurveyToGo.Logic;
using SurveyToGo.ControlLib.Pocket;
using SurveyToGo.Pocket.FormsV2;
using SurveyToGo.QuestionsGUI;
using SurveyToGo.Resources;
using ServerClientEnums = SurveyToGo.ServerClientEnums;

namespace SurveyToGo.Pocket.Forms
{
    public class AddAttachment : BaseForm
    {
        #region class AttachmentItem
        /// <summary>
        /// Read-only view of one collection item for data binding; each property is read from the
        /// wrapped item when the grid asks for it, so nothing is cached here.
        /// </summary>
        private class AttachmentItem
        {
            private MuMeHolder.CollectionItem mCollItem;

            /// <summary>
            /// Divisors for the Size text: 1024 bytes per Kb and 1048576 bytes per Mb.
            /// </summary>
            private int kKilo = 1024;
            private int kMega = 1024 * 1024;

            public AttachmentItem(MuMeHolder.CollectionItem inCollItem)
            {
                mCollItem = inCollItem;
            }

            /// <summary>
            /// The designer columns bind to these property names through DataPropertyName
            /// (AttachName, Type, Modified, Size, colPath). Renaming a property here leaves its
            /// column empty.
            /// </summary>
            public string AttachName
            {
                get { return Path.GetFileName(mCollItem.Name); }
            }

            public ServerClientEnums.eAttachmentType Type
            {
                get { return mCollItem.GetAttachType(); }
            }

            /// <summary>
            /// Bytes below 1 MiB show in Kb and larger ones in Mb, with two decimals. For example,
            /// 512000 bytes gives "500.00 Kb" and 3145728 gives "3.00 Mb". The division is in
            /// double, so nothing is truncated.
            /// </summary>
            public string Size
            {
                get
                {
                    string tR = String.Empty;
                    double size = mCollItem.GetFileSize();
                    if (size < kMega)
                        tR = string.Format("{0:F2} Kb", size / kKilo);
                    else
                        tR = string.Format("{0:F2} Mb", size / kMega);
                    return tR;
                }
            }

            public string Modified
            {
                get {
                    return mCollItem.GetFileDate().ToString(); }
            }

            /// <summary>
            /// The full item path, bound to colFullPath. Removing and viewing also use it to
            /// identify the attachment, because grid row indexes skip files that no longer exist.
            /// </summary>
            public string colPath
            {
                get { return mCollItem.ItemPath; }
            }
        }
        #endregion

        #region static Members
        #endregion

        #region Members
        private ObneVan mObneVan;
        private PCInstanceProp mPCProps;
        #endregion

        #region static Methods
        /// <summary>
        /// Puts the screen in a new Form sized to its current Size and shows it modally over
        /// inParent. tAdd is taken out of tWindow.Controls before the using blocks end, so
        /// disposing tWindow does not also dispose tAdd, which the outer using disposes.
        /// </summary>
        public static void ShowAddAttach(Form inParent, ObneVan inSurvey)
        {
            using (AddAttachment tAdd = new AddAttachment(inSurvey, inSurvey.PCProps))
            using (Form tWindow = new Form())
            {
                tWindow.Text = inSurvey.Survey.mName;
                tWindow.StartPosition = FormStartPosition.CenterParent;
                tWindow.ShowInTaskbar = false;
                tWindow.ClientSize = tAdd.Size;
                tAdd.Dock = DockStyle.Fill;
                tWindow.Controls.Add(tAdd);
                tWindow.ShowDialog(inParent);
                tWindow.Controls.Remove(tAdd);
            }
        }
        #endregion

        #region Constructors
        private AddAttachment(ObneVan inObneVan, PCInstanceProp inPCProps)
        {
            InitializeComponent();

            // LoadAttachments reads only the shared multimedia collection, so it can run before
            // mObneVan is assigned.
            LoadAttachments(-1);

            mObneVan = inObneVan;
            mPCProps = inPCProps;

            pHeader.SetWelcomeMessage(this.Text);
            pHeader.SetUserName("");
            // InitializeComponent sets FooterVisible to true, so this line must follow it to hide
            // the footer.
            this.FooterVisible = false;

            // This replaces the designer's 8.25 pt header font, so it must stay after
            // InitializeComponent.
            gridSuyrveys.ColumnHeadersDefaultCellStyle.Font = new Font("Tahoma", 12.0f, FontStyle.Bold);
            // Uses the survey and properties fields, so it must come after they are assigned
            // above.
            SetHeaderProps(mObneVan, mPCProps);

            // Saves the interview in progress each time the screen opens.
            UILogic.SaveSurveyAndKeepOnRunning(mObneVan, false, false);
        }
        #endregion

        #region Methods
        #endregion

        #region Event Handlers
        private System.Windows.Forms.DataGridView gridSuyrveys;
        private LorbenixButton btnRemove;
        private LorbenixButton btnOK;
        private LorbenixButton btnAdd;
        private Label labelExHelp;
        private System.ComponentModel.IContainer components;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colFileType;
        private DataGridViewTextBoxColumn colTime;
        private DataGridViewTextBoxColumn colFileSize;
        private DataGridViewTextBoxColumn colFullPath;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem recordToolStripMenuItem;
        private ToolStripMenuItem attachFileToolStripMenuItem;
        private ImageList myImages;
        private LorbenixButton btnView;
        private ToolStripMenuItem takePictureToolStripMenuItem;

        /// <summary>
        /// Rebuilds the grid from the current collection, listing only items whose file exists. A
        /// negative or out-of-range index selects the last row, so -1 highlights the newest
        /// attachment. An empty list selects nothing.
        /// </summary>
        public void LoadAttachments(int inRowIdx)
        {
            List<AttachmentItem> tAttachList = new List<AttachmentItem>();

            // Items whose file is missing are left out, so a grid index need not match the item's
            // position in the collection.
            foreach (MuMeHolder.CollectionItem ci in MuMeHolder.MultiMedia.CurrCollection)
            {
                if (ci.Exists == true)
                {
                    AttachmentItem myAttachmentItem = new AttachmentItem(ci);
                    tAttachList.Add(myAttachmentItem);
                }
            }
            // Without this, the grid would add a column for every public property on top of the
            // designer columns.
            this.gridSuyrveys.AutoGenerateColumns = false;
            // Binds to an array snapshot. Later changes to the collection do not show until
            // LoadAttachments runs again.
            this.gridSuyrveys.DataSource = tAttachList.ToArray();

            // Select the row
            if (inRowIdx >= 0 && inRowIdx < this.gridSuyrveys.Rows.Count)
            {
                this.gridSuyrveys.Rows[inRowIdx].Selected = true;
            }
            else if (this.gridSuyrveys.Rows.Count > 0)
            {
                this.gridSuyrveys.Rows[this.gridSuyrveys.Rows.Count - 1].Selected = true;
            }
        }

        /// <summary>
        /// This method and the four below do no work and return fixed values that do not depend on
        /// the screen's state.
        /// </summary>
        public void SetForground()
        {
        }

        public bool ReadyToReLaunch()
        {
            return (true);
        }

        public bool AppReLaunched()
        {
            return (false);
        }

        public bool IdleTimeReached()
        {
            return (true);
        }

        public bool GoBackReached()
        {
            return (false);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The menu opens upward from the button's top-left corner.
            this.btnAdd.ContextMenuStrip.Show(this.btnAdd, new System.Drawing.Point(0, 0), ToolStripDropDownDirection.AboveRight);
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // With no row selected, nothing is asked or removed.
            if (this.gridSuyrveys.SelectedRows.Count > 0)
            {
                if (DBLMessageBox.Show(
                    this,
                    UILogic.GetSurveyText(mObneVan, eUIPartsSubType.SureYouWantToClear),
                    "SurveyToGo",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    // With MultiSelect off, this loop runs at most once. idx ends as the grid
                    // index of the removed row.
                    int idx = 0;
                    for (int iRow = 0; iRow < this.gridSuyrveys.SelectedRows.Count; iRow++)
                    {
                        // The attachment is removed by its path, not by its grid index.
                        this.mObneVan.RemoveAttachment(((AttachmentItem)this.gridSuyrveys.SelectedRows[iRow].DataBoundItem).colPath);
                        idx = this.gridSuyrveys.SelectedRows[iRow].Index;
                    }

                    // We put the selection on the previous index.
                    idx--;
                    // The grid is rebound after removal, so it shows the collection as it is now,
                    // not the removed row.
                    LoadAttachments(idx);
                }
            }
        }

        private void recordToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void attachFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string tErrorMessage;
            // tErrorMessage is read only when the call returns false.
            bool result = this.mObneVan.AttachWithPrompt(true, ResMgr.GetString(eResStringsQuestionForm.QuestionFormPromptCollectMultimedia), null, null, true, out tErrorMessage );
            // On failure, the out message from AttachWithPrompt is shown and the grid is left as
            // it was.
            if(result == true)
            {
                // -1 puts the selection on the last row.
                LoadAttachments(-1);
            }
            else
            {
                DBLMessageBox.Show(this, tErrorMessage);
            }
        }

        private void btnView_Click(object sender, EventArgs e)
        {
            ViewAttachment();
        }

        private void ViewAttachment()
        {
            // Does nothing when no row is selected or the selected row has no bound item.
            if (this.gridSuyrveys.RowCount > 0 && this.gridSuyrveys.SelectedRows.Count > 0 && this.gridSuyrveys.SelectedRows[0].DataBoundItem != null)
            {
                // SelectedRows[0] is enough because the grid allows only one selected row.
                String tPath = ((AttachmentItem)this.gridSuyrveys.SelectedRows[0].DataBoundItem).colPath;
                ServerClientEnums.eAttachmentType tType = ((AttachmentItem)this.gridSuyrveys.SelectedRows[0].DataBoundItem).Type;
                // The viewer is picked from the attachment type, not the file extension.
                eViewerType tViewType = AttachmentTypeHandler.GetViewerType(tType);
                string tName = ((AttachmentItem)this.gridSuyrveys.SelectedRows[0].DataBoundItem).AttachName;
                AttachmentViewerV2.ShowAttachmentForAddAttachment(tPath, tViewType, tName);
            }
        }

        /// <summary>
        /// A double-click on any cell opens the same viewer as the View button.
        /// </summary>
        private void gridSuyrveys_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            ViewAttachment();
        }

        private void takePictureToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Disposes the designer container, which owns the context menu and the image list, and
        /// then lets BaseForm dispose the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Builds the read-only grid with five columns bound by property name. The fill weights 25,
        /// 10, 10, 10 and 45 split the width, with the path column getting the most. MultiSelect is
        /// off and FullRowSelect is on, which the remove and view code relies on. The Add button
        /// carries the context menu with its three items. The layout and texts come from the form's
        /// resources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle alternatingRowsStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle columnHeadersStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowHeadersStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowsStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle nameCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle fileTypeCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle fileSizeCellStyle = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddAttachment));
            this.gridSuyrveys = new System.Windows.Forms.DataGridView();
            this.colName = new DataGridViewTextBoxColumn();
            this.colFileType = new DataGridViewTextBoxColumn();
            this.colTime = new DataGridViewTextBoxColumn();
            this.colFileSize = new DataGridViewTextBoxColumn();
            this.colFullPath = new DataGridViewTextBoxColumn();
            this.labelExHelp = new Label();
            this.btnOK = new LorbenixButton();
            this.btnRemove = new LorbenixButton();
            this.btnAdd = new LorbenixButton();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.recordToolStripMenuItem = new ToolStripMenuItem();
            this.attachFileToolStripMenuItem = new ToolStripMenuItem();
            this.takePictureToolStripMenuItem = new ToolStripMenuItem();
            this.myImages = new ImageList(this.components);
            this.btnView = new LorbenixButton();
            this.pBaseForm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSuyrveys)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            //
            // pBaseForm
            //
            this.pBaseForm.Controls.Add(this.btnView);
            this.pBaseForm.Controls.Add(this.labelExHelp);
            this.pBaseForm.Controls.Add(this.btnOK);
            this.pBaseForm.Controls.Add(this.btnRemove);
            this.pBaseForm.Controls.Add(this.btnAdd);
            this.pBaseForm.Controls.Add(this.gridSuyrveys);
            resources.ApplyResources(this.pBaseForm, "pBaseForm");
            //
            // gridSuyrveys
            //
            this.gridSuyrveys.AllowUserToAddRows = false;
            this.gridSuyrveys.AllowUserToDeleteRows = false;
            this.gridSuyrveys.AllowUserToResizeRows = false;
            alternatingRowsStyle.BackColor = Color.FromArgb(228, 255, 253);
            this.gridSuyrveys.AlternatingRowsDefaultCellStyle = alternatingRowsStyle;
            resources.ApplyResources(this.gridSuyrveys, "gridSuyrveys");
            this.gridSuyrveys.BackgroundColor = SystemColors.Window;
            this.gridSuyrveys.BorderStyle = BorderStyle.Fixed3D;
            this.gridSuyrveys.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.gridSuyrveys.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            columnHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            columnHeadersStyle.BackColor = Color.FromArgb(235, 235, 235);
            columnHeadersStyle.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
            columnHeadersStyle.ForeColor = SystemColors.WindowText;
            columnHeadersStyle.SelectionBackColor = SystemColors.Highlight;
            columnHeadersStyle.SelectionForeColor = SystemColors.HighlightText;
            columnHeadersStyle.WrapMode = DataGridViewTriState.True;
            this.gridSuyrveys.ColumnHeadersDefaultCellStyle = columnHeadersStyle;
            this.gridSuyrveys.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.gridSuyrveys.Columns.AddRange(new DataGridViewColumn[] {
                this.colName,
                this.colFileType,
                this.colTime,
                this.colFileSize,
                this.colFullPath});
            this.gridSuyrveys.EnableHeadersVisualStyles = false;
            this.gridSuyrveys.GridColor = Color.FromArgb(195, 195, 195);
            this.gridSuyrveys.MultiSelect = false;
            this.gridSuyrveys.Name = "gridSuyrveys";
            this.gridSuyrveys.ReadOnly = true;
            this.gridSuyrveys.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            rowHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowHeadersStyle.BackColor = Color.FromArgb(235, 235, 235);
            rowHeadersStyle.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
            rowHeadersStyle.ForeColor = SystemColors.WindowText;
            rowHeadersStyle.SelectionBackColor = SystemColors.Highlight;
            rowHeadersStyle.SelectionForeColor = SystemColors.HighlightText;
            rowHeadersStyle.WrapMode = DataGridViewTriState.True;
            this.gridSuyrveys.RowHeadersDefaultCellStyle = rowHeadersStyle;
            this.gridSuyrveys.RowHeadersVisible = false;
            this.gridSuyrveys.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            rowsStyle.Font = new Font("Tahoma", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.gridSuyrveys.RowsDefaultCellStyle = rowsStyle;
            this.gridSuyrveys.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridSuyrveys.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(this.gridSuyrveys_CellMouseDoubleClick);
            //
            // colName
            //
            this.colName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colName.DataPropertyName = "AttachName";
            nameCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            nameCellStyle.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(177)));
            this.colName.DefaultCellStyle = nameCellStyle;
            this.colName.DividerWidth = 1;
            this.colName.FillWeight = 25F;
            resources.ApplyResources(this.colName, "colName");
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            //
            // colFileType
            //
            this.colFileType.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colFileType.DataPropertyName = "Type";
            fileTypeCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.colFileType.DefaultCellStyle = fileTypeCellStyle;
            this.colFileType.DividerWidth = 1;
            this.colFileType.FillWeight = 10F;
            resources.ApplyResources(this.colFileType, "colFileType");
            this.colFileType.Name = "colFileType";
            this.colFileType.ReadOnly = true;
            //
            // colTime
            //
            this.colTime.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colTime.DataPropertyName = "Modified";
            this.colTime.DividerWidth = 1;
            this.colTime.FillWeight = 10F;
            resources.ApplyResources(this.colTime, "colTime");
            this.colTime.Name = "colTime";
            this.colTime.ReadOnly = true;
            //
            // colFileSize
            //
            this.colFileSize.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colFileSize.DataPropertyName = "Size";
            fileSizeCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.colFileSize.DefaultCellStyle = fileSizeCellStyle;
            this.colFileSize.DividerWidth = 1;
            this.colFileSize.FillWeight = 10F;
            resources.ApplyResources(this.colFileSize, "colFileSize");
            this.colFileSize.Name = "colFileSize";
            this.colFileSize.ReadOnly = true;
            //
            // colFullPath
            //
            this.colFullPath.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colFullPath.DataPropertyName = "colPath";
            this.colFullPath.DividerWidth = 1;
            this.colFullPath.FillWeight = 45F;
            resources.ApplyResources(this.colFullPath, "colFullPath");
            this.colFullPath.Name = "colFullPath";
            this.colFullPath.ReadOnly = true;
            //
            // labelExHelp
            //
            resources.ApplyResources(this.labelExHelp, "labelExHelp");
            this.labelExHelp.Name = "labelExHelp";
            //
            // btnOK
            //
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackColor = Color.FromArgb(26, 126, 169);
            this.btnOK.Checked = false;
            this.btnOK.CornerRadius = 15;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.ForeColor = Color.White;
            this.btnOK.ImageAlign = ContentAlignment.MiddleRight;
            this.btnOK.Name = "btnOK";
            this.btnOK.RoundCorners = Corners.TopLeft | Corners.TopRight | Corners.BottomLeft | Corners.BottomRight;
            //
            // btnRemove
            //
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.BackColor = Color.FromArgb(26, 126, 169);
            this.btnRemove.Checked = false;
            this.btnRemove.CornerRadius = 15;
            this.btnRemove.ForeColor = Color.White;
            this.btnRemove.ImageAlign = ContentAlignment.MiddleRight;
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.RoundCorners = Corners.TopLeft | Corners.TopRight | Corners.BottomLeft | Corners.BottomRight;
            this.btnRemove.Click += new EventHandler(this.btnRemove_Click);
            //
            // btnAdd
            //
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.BackColor = Color.FromArgb(26, 126, 169);
            this.btnAdd.Checked = false;
            this.btnAdd.ContextMenuStrip = this.contextMenuStrip1;
            this.btnAdd.CornerRadius = 15;
            this.btnAdd.ForeColor = Color.White;
            this.btnAdd.ImageAlign = ContentAlignment.MiddleRight;
            this.btnAdd.ImageIndex = 0;
            this.btnAdd.ImageList = this.myImages;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.RoundCorners = Corners.TopLeft | Corners.TopRight | Corners.BottomLeft | Corners.BottomRight;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            //
            // contextMenuStrip1
            //
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
                this.recordToolStripMenuItem,
                this.attachFileToolStripMenuItem,
                this.takePictureToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            //
            // recordToolStripMenuItem
            //
            this.recordToolStripMenuItem.Name = "recordToolStripMenuItem";
            resources.ApplyResources(this.recordToolStripMenuItem, "recordToolStripMenuItem");
            this.recordToolStripMenuItem.Click += new EventHandler(this.recordToolStripMenuItem_Click);
            //
            // attachFileToolStripMenuItem
            //
            this.attachFileToolStripMenuItem.Name = "attachFileToolStripMenuItem";
            resources.ApplyResources(this.attachFileToolStripMenuItem, "attachFileToolStripMenuItem");
            this.attachFileToolStripMenuItem.Click += new EventHandler(this.attachFileToolStripMenuItem_Click);
            //
            // takePictureToolStripMenuItem
            //
            this.takePictureToolStripMenuItem.Name = "takePictureToolStripMenuItem";
            resources.ApplyResources(this.takePictureToolStripMenuItem, "takePictureToolStripMenuItem");
            this.takePictureToolStripMenuItem.Click += new EventHandler(this.takePictureToolStripMenuItem_Click);
            //
            // myImages
            //
            this.myImages.ImageStream = ((ImageListStreamer)(resources.GetObject("myImages.ImageStream")));
            this.myImages.TransparentColor = Color.Transparent;
            this.myImages.Images.SetKeyName(0, "expand.gif");
            //
            // btnView
            //
            resources.ApplyResources(this.btnView, "btnView");
            this.btnView.BackColor = Color.FromArgb(26, 126, 169);
            this.btnView.Checked = false;
            this.btnView.CornerRadius = 15;
            this.btnView.ForeColor = Color.White;
            this.btnView.ImageAlign = ContentAlignment.MiddleRight;
            this.btnView.Name = "btnView";
            this.btnView.RoundCorners = Corners.TopLeft | Corners.TopRight | Corners.BottomLeft | Corners.BottomRight;
            this.btnView.Click += new EventHandler(this.btnView_Click);
            //
            // AddAttachment
            //
            resources.ApplyResources(this, "$this");
            this.ClockVisible = true;
            this.CloseButtonBox = true;
            this.ControlBoxVisible = true;
            this.FooterVisible = true;
            this.HeaderVisible = true;
            this.MaximizeButtonBox = true;
            this.MinimizeButtonBox = true;
            this.Name = "AddAttachment";
            this.ShowKeyboard = true;
            this.SurveyNameVisible = true;
            this.pBaseForm.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridSuyrveys)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
