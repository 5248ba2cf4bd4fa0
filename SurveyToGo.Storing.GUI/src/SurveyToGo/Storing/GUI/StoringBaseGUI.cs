/*
 * A modal Windows Forms dialog for browsing a two-level survey store. The top level lists folders,
 * and opening a folder lists its surveys in the same list view. On load it creates the store and
 * lists the root folders. Opening a folder refills the list with survey items, filtered by the
 * deleted and results flags, and turns FoldersView off, which rebuilds the columns and the toolbar
 * state. Selection changes record mSelectedFolder or mSelectedSurvey, and open, delete, move and
 * rename act on those. Picking a survey sets DialogResult to OK so the caller can read
 * SelectedSurvey; cancelling or a failed load sets Cancel.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using SurveyToGo.WebServices;
using SurveyToGo.Storing.WebService;

namespace SurveyToGo.Storing.GUI
{
	public class StoringBaseGUI : System.Windows.Forms.Form
	{
		/// <summary>
		/// Created in OnLoad and cast to ISurveyStoreFolder to list and create root folders, so the
		/// store object must implement that interface too or the cast throws.
		/// </summary>
		protected ISurveyStore mSurveyStoreObj; 
		/// <summary>
		/// Set when a single FolderItem is selected and cleared when nothing is selected in folders
		/// view. It stays set while that folder's surveys are shown, so the survey list, reloads
		/// and renames all refer to it.
		/// </summary>
		protected ISurveyStoreFolder mSelectedFolder;
		/// <summary>
		/// Set when a SurveyItem is selected and cleared on an empty selection in survey view;
		/// OpenSurvey only closes the dialog when it is non-null.
		/// </summary>
		protected ISurveyStoreSurvey mSelectedSurvey;
		
		///Properties
		protected bool mFoldersView = true;
		/// <summary>
		/// Read by OpenFolder: deleted surveys are listed only when this is true.
		/// </summary>
		protected bool mShowDeleted;
		/// <summary>
		/// Read by OpenFolder: when true, surveys with no subjects are skipped.
		/// </summary>
		protected bool mOnlyResults;
		private System.Windows.Forms.ListView listViewLocal;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ImageList imageListStoring;
		private System.Windows.Forms.ToolBarButton tbBtnUpOneLvl;
		private System.Windows.Forms.ToolBarButton tbBtnDelete;
		private System.Windows.Forms.ToolBarButton tbBtnNewCategory;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label labelMyComputer;
		private System.Windows.Forms.Panel panelOpenSave;
		private System.Windows.Forms.ContextMenuStrip ctxtMenuList;
		private System.Windows.Forms.ToolStripMenuItem mitOpen;
		private System.Windows.Forms.ToolStripMenuItem mitDelete;
		private System.Windows.Forms.ToolStripMenuItem mitNewFolder;
		private System.Windows.Forms.ToolStripMenuItem mitMove;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ComboBox comboSurveyName;
		private System.Windows.Forms.Button buttonOK;
		protected System.Windows.Forms.ColumnHeader columnHeaderName;
		protected System.Windows.Forms.ColumnHeader columnHeaderDescription;
		protected System.Windows.Forms.ColumnHeader columnHeaderRersults;
		private System.Windows.Forms.ToolStripMenuItem mitRename;
		protected System.Windows.Forms.ColumnHeader columnHeaderStatus;

		public StoringBaseGUI()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Double-click and the OK button share OnOpen. Because OK is also the AcceptButton, Enter
		/// opens too. The form and the list share one KeyUp handler, and OK starts disabled until
		/// exactly one item is selected.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(StoringBaseGUI));
			this.listViewLocal = new System.Windows.Forms.ListView();
			this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDescription = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderRersults = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderStatus = new System.Windows.Forms.ColumnHeader();
			this.ctxtMenuList = new System.Windows.Forms.ContextMenuStrip();
			this.mitOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.mitDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.mitNewFolder = new System.Windows.Forms.ToolStripMenuItem();
			this.mitMove = new System.Windows.Forms.ToolStripMenuItem();
			this.mitRename = new System.Windows.Forms.ToolStripMenuItem();
			this.imageListStoring = new System.Windows.Forms.ImageList(this.components);
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.comboSurveyName = new System.Windows.Forms.ComboBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.tbBtnUpOneLvl = new System.Windows.Forms.ToolBarButton();
			this.tbBtnDelete = new System.Windows.Forms.ToolBarButton();
			this.tbBtnNewCategory = new System.Windows.Forms.ToolBarButton();
			this.labelMyComputer = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panelOpenSave = new System.Windows.Forms.Panel();
			this.panelOpenSave.SuspendLayout();
			this.SuspendLayout();
			// 
			// listViewLocal
			// 
			this.listViewLocal.AllowColumnReorder = true;
			this.listViewLocal.BackColor = System.Drawing.Color.GhostWhite;
			this.listViewLocal.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderDescription,
            this.columnHeaderRersults,
            this.columnHeaderStatus});
			this.listViewLocal.ContextMenuStrip = this.ctxtMenuList;
			this.listViewLocal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
			this.listViewLocal.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewLocal.HideSelection = false;
			this.listViewLocal.Location = new System.Drawing.Point(16, 58);
			this.listViewLocal.MultiSelect = false;
			this.listViewLocal.Name = "listViewLocal";
			this.listViewLocal.Size = new System.Drawing.Size(352, 200);
			this.listViewLocal.SmallImageList = this.imageListStoring;
			this.listViewLocal.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listViewLocal.TabIndex = 0;
			this.listViewLocal.View = System.Windows.Forms.View.Details;
			this.listViewLocal.DoubleClick += new System.EventHandler(this.OnOpen);
			this.listViewLocal.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listViewLocal_AfterLabelEdit);
			this.listViewLocal.SelectedIndexChanged += new System.EventHandler(this.listViewLocal_SelectedIndexChanged);
			this.listViewLocal.KeyUp += new System.Windows.Forms.KeyEventHandler(this.StoringBaseGUI_KeyUp);
			// 
			// columnHeaderName
			// 
			this.columnHeaderName.Text = "Name";
			this.columnHeaderName.Width = 104;
			// 
			// columnHeaderDescription
			// 
			this.columnHeaderDescription.Text = "Description";
			this.columnHeaderDescription.Width = 126;
			// 
			// columnHeaderRersults
			// 
			this.columnHeaderRersults.Text = "Results";
			// 
			// columnHeaderStatus
			// 
			this.columnHeaderStatus.Text = "Status";
			// 
			// ctxtMenuList
			// 
			this.ctxtMenuList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mitOpen,
            this.mitDelete,
            this.mitNewFolder,
            this.mitMove,
            this.mitRename});
			this.ctxtMenuList.Opening += new System.ComponentModel.CancelEventHandler(this.ctxtMenuList_Opening);
			// 
			// mitOpen
			// 
			this.mitOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
			this.mitOpen.Text = "&Open";
			this.mitOpen.Click += new System.EventHandler(this.mitOpen_Click);
			// 
			// mitDelete
			// 
			this.mitDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
			this.mitDelete.Text = "&Delete";
			this.mitDelete.Click += new System.EventHandler(this.mitDelete_Click);
			// 
			// mitNewFolder
			// 
			this.mitNewFolder.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
			this.mitNewFolder.Text = "&New Folder";
			this.mitNewFolder.Click += new System.EventHandler(this.mitNewFolder_Click);
			// 
			// mitMove
			// 
			this.mitMove.Text = "&Move to...";
			this.mitMove.Click += new System.EventHandler(this.mitMove_Click);
			// 
			// mitRename
			// 
			this.mitRename.Text = "&Rename";
			this.mitRename.Click += new System.EventHandler(this.mitRename_Click);
			// 
			// imageListStoring
			// 
			this.imageListStoring.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListStoring.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListStoring.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListStoring.ImageStream")));
			this.imageListStoring.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// buttonOK
			// 
			this.buttonOK.BackColor = System.Drawing.SystemColors.Control;
			this.buttonOK.Enabled = false;
			this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonOK.ForeColor = System.Drawing.SystemColors.ControlText;
			this.buttonOK.Location = new System.Drawing.Point(233, 2);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(56, 23);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "&Open";
			this.buttonOK.Click += new System.EventHandler(this.OnOpen);
			// 
			// buttonCancel
			// 
			this.buttonCancel.BackColor = System.Drawing.SystemColors.Control;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonCancel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.buttonCancel.Location = new System.Drawing.Point(297, 2);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(56, 23);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "&Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(0, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(75, 17);
			this.label1.TabIndex = 7;
			this.label1.Text = "&Survey Name:";
			// 
			// comboSurveyName
			// 
			this.comboSurveyName.ItemHeight = 13;
			this.comboSurveyName.Location = new System.Drawing.Point(77, 2);
			this.comboSurveyName.Name = "comboSurveyName";
			this.comboSurveyName.Size = new System.Drawing.Size(144, 21);
			this.comboSurveyName.TabIndex = 6;
			this.comboSurveyName.TextChanged += new System.EventHandler(this.comboSurveyName_TextChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1.Font = new System.Drawing.Font("Tahoma", 10F);
			this.groupBox1.Location = new System.Drawing.Point(8, 40);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(370, 254);
            this.groupBox1.TabIndex = 9;
			this.groupBox1.TabStop = false;
			// 
			// toolBar1
			// 
			this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.tbBtnUpOneLvl,
            this.tbBtnDelete,
            this.tbBtnNewCategory});
			this.toolBar1.ButtonSize = new System.Drawing.Size(16, 16);
			this.toolBar1.Divider = false;
			this.toolBar1.Dock = System.Windows.Forms.DockStyle.None;
			this.toolBar1.DropDownArrows = true;
			this.toolBar1.ImageList = this.imageListStoring;
			this.toolBar1.Location = new System.Drawing.Point(302, 36);
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.Size = new System.Drawing.Size(70, 26);
			this.toolBar1.TabIndex = 10;
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// tbBtnUpOneLvl
			// 
			this.tbBtnUpOneLvl.ImageIndex = 0;
			this.tbBtnUpOneLvl.ToolTipText = "Show Categories";
			// 
			// tbBtnDelete
			// 
			this.tbBtnDelete.Enabled = false;
			this.tbBtnDelete.ImageIndex = 1;
			this.tbBtnDelete.ToolTipText = "Delete Category";
			// 
			// tbBtnNewCategory
			// 
			this.tbBtnNewCategory.ImageIndex = 2;
			this.tbBtnNewCategory.ToolTipText = "Create a New Category";
			// 
			// labelMyComputer
			// 
			this.labelMyComputer.AutoSize = true;
			this.labelMyComputer.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelMyComputer.Font = new System.Drawing.Font("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelMyComputer.Location = new System.Drawing.Point(50, 12);
			this.labelMyComputer.Name = "labelMyComputer";
			this.labelMyComputer.Size = new System.Drawing.Size(119, 26);
			this.labelMyComputer.TabIndex = 11;
			this.labelMyComputer.Text = "My Surveys";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(8, 8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(42, 39);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 12;
			this.pictureBox1.TabStop = false;
			// 
			// panelOpenSave
			// 
			this.panelOpenSave.Controls.Add(this.comboSurveyName);
			this.panelOpenSave.Controls.Add(this.buttonOK);
			this.panelOpenSave.Controls.Add(this.buttonCancel);
			this.panelOpenSave.Controls.Add(this.label1);
			this.panelOpenSave.Location = new System.Drawing.Point(18, 262);
			this.panelOpenSave.Name = "panelOpenSave";
			this.panelOpenSave.Size = new System.Drawing.Size(353, 26);
			this.panelOpenSave.TabIndex = 13;
			// 
			// StoringBaseGUI
			// 
			this.AcceptButton = this.buttonOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.BackColor = System.Drawing.SystemColors.Control;
			this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(386, 304);
            this.Controls.Add(this.panelOpenSave);
			this.Controls.Add(this.listViewLocal);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.labelMyComputer);
			this.Controls.Add(this.toolBar1);
			this.Controls.Add(this.groupBox1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StoringBaseGUI";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Open Survey";
            this.Load += new System.EventHandler(this.StoringBaseGUI_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.StoringBaseGUI_KeyUp);
			this.panelOpenSave.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Properties
		//FoldersView determines whether or not we are viewing folders or surveys
		protected virtual bool FoldersView
		{
			get
			{
				return mFoldersView;
			}
			set
			{
				// Column widths are shares of the list's client width. For width 348: Name is 116.
				// In folders view Description is 348-116+2=234. In survey view Description is 116,
				// Results is 58 and Status is 348-290+2=60.
				mFoldersView = value;
				int Width = 0;
				columnHeaderName.Width = (2*listViewLocal.ClientSize.Width)/6;
				Width += columnHeaderName.Width;
				if (mFoldersView)
				{
					listViewLocal.Columns.Remove(columnHeaderRersults);
					listViewLocal.Columns.Remove(columnHeaderStatus);
					columnHeaderDescription.Width = listViewLocal.ClientSize.Width-columnHeaderName.Width+2;
					Width += columnHeaderDescription.Width;
				}
				else
				{
					// Contains guards keep repeated switches to survey view from adding the
					// Results and Status columns twice.
					if (!listViewLocal.Columns.Contains(columnHeaderRersults))
						listViewLocal.Columns.Add(columnHeaderRersults);
					if (!listViewLocal.Columns.Contains(columnHeaderStatus))
						listViewLocal.Columns.Add(columnHeaderStatus);
					columnHeaderDescription.Width = (2*listViewLocal.ClientSize.Width)/6;
					Width += columnHeaderDescription.Width;
					columnHeaderRersults.Width = listViewLocal.ClientSize.Width/6;
					Width += columnHeaderRersults.Width;
					columnHeaderStatus.Width = listViewLocal.ClientSize.Width - Width + 2;
				}				
				// Up is usable only from survey view and New Category only in folders view. Delete
				// stays off until a selection change enables it.
				tbBtnUpOneLvl.Enabled = !mFoldersView;
				tbBtnNewCategory.Enabled = mFoldersView;
				tbBtnDelete.Enabled = false;
				comboSurveyName.Enabled = !mFoldersView;
				tbBtnDelete.ToolTipText = (mFoldersView) ? "Delete Category" : "DeleteSurvey";
				// OK follows the current selection, so a folder preselected by OpenRoot leaves it
				// enabled.
				buttonOK.Enabled = listViewLocal.SelectedItems.Count == 1;
			}
		}
		protected virtual string SurveyName
		{
			get
			{
				string Name = comboSurveyName.Text;
				// Keeps only the text after the last backslash: "Work\Demo" gives "Demo". With no
				// backslash, LastIndexOf returns -1, the start is 0 and the whole text is
				// returned.
				Name = Name.Substring(Name.LastIndexOf(@"\")+1);
				return Name;
			}
		}		

		protected virtual ListView ListViewLocal
		{
			set
			{
				listViewLocal = value;
			}
			get
			{
				return listViewLocal;
			}
		}

		protected virtual string DialogCaption
		{
			set
			{
				this.Text = value;
			}
			get
			{
				return this.Text;
			}
		}

		protected virtual string buttonOkText
		{
			get
			{
				return buttonOK.Text;
			}
			set
			{
                buttonOK.Text = value;
			}
		}

		protected virtual Button OkButton
		{
			get
			{
				return buttonOK;
			}
		}

		protected virtual ComboBox ComboSurveyName
		{
			get
			{
				return comboSurveyName;
			}
		}

		public bool OpenSaveButtons
		{
			set
			{
				// Hiding the panel shrinks the group box by the panel's height, 254-26=228; 254
				// matches the designer height restored below.
				if (value == false)
				{
					panelOpenSave.Visible = false;
					groupBox1.Height = 254 - panelOpenSave.Height;
				}
				else
				{					
					this.panelOpenSave.Visible = true;
					this.groupBox1.Height = 254;
				}

			}
			get
			{
				return this.panelOpenSave.Visible;
			}
		}

		//If set to true the gui will show only surveys with results
		public bool ShowOnlyResults
		{
			get
			{
				return mOnlyResults;
			}
			set
			{
				// Reloads the list at once only in survey view; in folders view the flag takes
				// effect on the next OpenFolder.
				mOnlyResults = value;
				if (!FoldersView)
					OpenFolder();
			}
		}

		//If set to true the gui will display deleted surveys
		public bool ShowDeleted
		{
			get
			{
				return mShowDeleted;
			}
			set
			{
				mShowDeleted = value;
				if (!FoldersView)
					OpenFolder();
			}
		}

		public ISurveyStoreSurvey SelectedSurvey
		{
			get
			{
				return mSelectedSurvey;
			}
		}
		#endregion

		#region Events
        /// <summary>
        /// Any exception from OnLoad, including store creation or folder listing, shows a
        /// connection error and sets DialogResult to Cancel, which closes the modal dialog.
        /// </summary>
        private void StoringBaseGUI_Load(object sender, EventArgs e)
        {
            try
            {
                OnLoad();
                listViewLocal.Focus();
                listViewLocal.Select();
                Cursor.Current = Cursors.Default;
            }
            catch(Exception ex)
            {
                ex.ToString();
                Cursor.Current = Cursors.Default;
                MessageBox.Show("Error: Could not connect to main survey storage. Please check your settings.", "SurveyToGo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                OnCancel();
            }
        }


		private void OnLoad()
		{
			// The store is built with both constructor arguments null.
			mSurveyStoreObj = new WSStore((DBMain)null, (Assigner)null);
			
			OpenRoot();
			
			buttonOK.Select();
		}

		//Cancel method.
		protected void OnCancel()
		{
			this.DialogResult = DialogResult.Cancel;
		}

		//Called whenever Cancel button is clicked.  Calls cancel
		protected virtual void buttonCancel_Click(object sender, System.EventArgs e)
		{
			OnCancel();
		}
				
		#region Actions
		//Executes when the file is selected and User selects "Open" or double clicks on survey name
		protected virtual void OpenSurvey()
		{
			// Setting DialogResult closes the modal dialog; the caller then reads SelectedSurvey.
			if (mSelectedSurvey != null)
			{
				this.DialogResult = DialogResult.OK;
			}
		}

		protected virtual void OpenFolder()
		{
			OpenFolder(listViewLocal, mSelectedFolder);
		}

		/// <summary>
		/// A null folder leaves the list as it is. Each survey must pass both filters: a deleted
		/// survey is skipped unless ShowDeleted is set, and one with SubjectsCount 0 is skipped
		/// when ShowOnlyResults is set.
		/// </summary>
		protected virtual void OpenFolder(ListView inListView, ISurveyStoreFolder inFolder)
		{
			Cursor.Current = Cursors.WaitCursor;
			if (inFolder != null)
			{
				inListView.Items.Clear();
				foreach (ISurveyStoreSurvey storeSurvey in inFolder.Surveys)
				{
					if ((!storeSurvey.Deleted || ShowDeleted))
					{
						if ((storeSurvey.SubjectsCount > 0 || !ShowOnlyResults))
						{
							inListView.Items.Add(new SurveyItem(storeSurvey));
						}
					}
				}
				// The mode switches to survey view only when this form's own selected folder was
				// listed, so filling another ListView or another folder leaves FoldersView alone.
				if (inFolder == mSelectedFolder)
				{
					FoldersView = false;
				}
			}
			Cursor.Current = Cursors.Default;
		}

		protected virtual void OpenRoot()
		{
			listViewLocal.Items.Clear();
			foreach (ISurveyStoreFolder storeFolder in ((ISurveyStoreFolder)mSurveyStoreObj).Folders)
			{
				listViewLocal.Items.Add(new FolderItem(storeFolder));
			}
			// The first folder is selected before FoldersView is set, so the setter sees one
			// selected item and enables OK.
			if (listViewLocal.Items.Count>0)
				listViewLocal.Items[0].Selected = true;
			FoldersView = true;
		}

		/// <summary>
		/// In folders view opens the selected folder's surveys; in survey view confirms the
		/// selected survey.
		/// </summary>
		protected virtual void OnOpen(object sender, System.EventArgs e)
		{
			if (mFoldersView)
				OpenFolder();
			else
				OpenSurvey();
		}

		protected virtual void buttonUp_Click(object sender, System.EventArgs e)
		{
			OpenRoot();
		}

		protected virtual void buttonNewFolder_Click(object sender, System.EventArgs e)
		{
			CreateNewFolder("", "");
		}

		protected virtual void StoringBaseGUI_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Backspace returns to the root only from survey view; Delete deletes the current
			// selection in either view.
			if (e.KeyData == Keys.Back)
			{
				if (!FoldersView)
					OpenRoot();
			}
			else
				if (e.KeyData == Keys.Delete)
				DeleteItems();
		}
		#endregion
		#endregion

		//Updates what is selected in the gui lists.
		protected virtual void listViewLocal_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Delete is enabled and OK disabled first; the branches below then settle both from
			// the selection count.
			tbBtnDelete.Enabled = true;
			buttonOK.Enabled = false;
			if (listViewLocal.SelectedItems.Count == 0)
			{
				if (FoldersView)
				{
					mSelectedFolder = null;
				}
				else
				{
					mSelectedSurvey = null;
				}
				tbBtnDelete.Enabled = false;
				return;
			}

			if (listViewLocal.SelectedItems.Count == 1)
			{
				// An exact runtime type compare; any other item is cast to SurveyItem.
				if (listViewLocal.SelectedItems[0].GetType() == typeof(FolderItem))
				{
                    mSelectedFolder = ((FolderItem)listViewLocal.SelectedItems[0]).Folder;
                    
				}
				else
				{
					mSelectedSurvey = ((SurveyItem)listViewLocal.SelectedItems[0]).Survey;
                    
					// Copies the chosen survey's name into the name box, which raises its
					// TextChanged handler.
					comboSurveyName.Text = mSelectedSurvey.Name;
					
				}
				buttonOK.Enabled = true;
				
			}
		

		}

		/// <summary>
		/// Shows NewFolderDlg; Cancel aborts. A null result from the store means the name was
		/// refused, and the dialog is shown again prefilled with the entered name and description
		/// until it succeeds or is cancelled. An empty description is stored as "[No Description]".
		/// </summary>
		protected virtual void CreateNewFolder(string inFolderName, string inDescription)
		{
			string cDefaultDescription = "[No Description]";
			ISurveyStoreFolder newFolder;

			NewFolderDlg nFGUI = new NewFolderDlg(inFolderName, inDescription);
			if(nFGUI.ShowDialog() == DialogResult.Cancel)
				return;
			
			try
			{
				newFolder = ((ISurveyStoreFolder)mSurveyStoreObj).CreateNewFolder(nFGUI.CategoryName);
				if (newFolder == null)
				{
					MessageBox.Show(this, "Please choose a different name.", "Invalid Name");
					CreateNewFolder(nFGUI.CategoryName, nFGUI.CategoryDescription);
					return;
				}
				if (nFGUI.CategoryDescription != "")
				{
					cDefaultDescription = nFGUI.CategoryDescription;
				}
				newFolder.Description = cDefaultDescription;
				listViewLocal.Items.Add(new FolderItem(newFolder));
               
				

			}
			catch(Exception ex)
			{
				MessageBox.Show(this, ex.Message, "SurveyToGo");
			}	

		}

		protected virtual void buttonDelete_Click(object sender, System.EventArgs e)
		{
			DeleteItems();
		}

		protected virtual void comboSurveyName_TextChanged(object sender, System.EventArgs e)
		{
		}
	

		/// <summary>
		/// Matches the clicked button against the three toolbar buttons; other buttons do nothing.
		/// </summary>
		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			if (e.Button.Equals(tbBtnUpOneLvl))
			{
				OpenRoot();
				return;
			}
			else
				if (e.Button.Equals(tbBtnDelete))
			{
				DeleteItems();
				return;
			}
				else
					if (e.Button.Equals(tbBtnNewCategory))
			{
				CreateNewFolder("", "");
				return;
			}

		}

		/// <summary>
		/// The confirmation text scales with the count: for 3 selected surveys it asks "delete
		/// those 3 surveys?". No is the default button. Items are gathered first and removed from
		/// the list after the store deletions, so SelectedItems is not changed while it is
		/// enumerated. If a delete throws, the message is shown and no items are removed from the
		/// list.
		/// </summary>
		protected virtual void DeleteItems()
		{
			ArrayList deletedItems = new ArrayList();
			int numItems = ListViewLocal.SelectedItems.Count;
			string catMessage = "Removing a category will delete all the surveys inside it.\n\nContinue?";
			string catCaption = "Remove Category";
			string surMessage = "Are you sure you want to delete this survey?";
			string surCaption = "Delete Survey";
			if (numItems > 1)
			{
				catMessage = "Removing a folder will delete all the surveys inside it.\n\nAre you sure you want to delete those " + numItems + " folders?";
				catCaption = "Remove Folders";
				surMessage = "Are you sure you want to delete those " + numItems + " surveys?";
				surCaption = "Delete Surveys";
			}
			
			try
			{
				if (FoldersView)
				{
					if ( MessageBox.Show(this, catMessage, catCaption, 
						MessageBoxButtons.YesNo, MessageBoxIcon.Warning,
						MessageBoxDefaultButton.Button2)==DialogResult.Yes)
					{

						foreach (FolderItem selItem in listViewLocal.SelectedItems)
						{
							selItem.Folder.Delete();
							deletedItems.Add(selItem);
						}
						foreach (FolderItem delItem in deletedItems)
						{
							listViewLocal.Items.Remove(delItem);
						}
					}

				}
				else
				{
					if (MessageBox.Show(this, surMessage, surCaption, 
						MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2)==DialogResult.Yes)
					{
						foreach (SurveyItem selItem in listViewLocal.SelectedItems)
						{
							selItem.Survey.Delete();
							deletedItems.Add(selItem);
						}
						foreach (SurveyItem delItem in deletedItems)
						{	
							listViewLocal.Items.Remove(delItem);
							// Reloads the open folder after each removal so its survey collection
							// matches the store.
							mSelectedFolder.Reload();
						}
					}
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, ex.Message, "SurveyToGo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
			}
		}

		private void mitOpen_Click(object sender, System.EventArgs e)
		{
			if (mFoldersView)
				OpenFolder();
			else
				OpenSurvey();
		}

		private void mitDelete_Click(object sender, System.EventArgs e)
		{
			DeleteItems();
		}

		private void mitNewFolder_Click(object sender, System.EventArgs e)
		{
			CreateNewFolder("", "");
		}

		/// <summary>
		/// The target is matched by name against the root folders only. Each selected survey is
		/// moved to every root folder whose name matches, and moved items leave the list only after
		/// all moves finish.
		/// </summary>
		private void mitMove_Click(object sender, System.EventArgs e)
		{
			ArrayList movedItems = new ArrayList();
			SelectFolderDlg selectFolderDlg = new SelectFolderDlg();
			try
			{
				if (selectFolderDlg.ShowDialog(this) == DialogResult.OK) 
				{
					foreach (SurveyItem selItem in listViewLocal.SelectedItems)
					{						
						foreach (ISurveyStoreFolder diffFolder in ((ISurveyStoreFolder)mSurveyStoreObj).Folders)
						{
							if (diffFolder.Name == selectFolderDlg.SelectedFolder.Name)
							{
								selItem.Survey.Move(diffFolder);
								movedItems.Add(selItem);
							}
						}
					}
					foreach (SurveyItem movItem in movedItems)
					{	
						listViewLocal.Items.Remove(movItem);
					}

				}

			}
			catch(Exception ex)
			{
				MessageBox.Show(this, ex.Message, "SurveyToGo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
			}
		}

		private void mitRename_Click(object sender, System.EventArgs e)
		{
			// Label editing is turned on just for this edit; AfterLabelEdit turns it off again.
			// SelectedItems[0] needs a selection, and the menu shows Rename only when one folder
			// is selected.
			listViewLocal.LabelEdit = true;
			listViewLocal.SelectedItems[0].BeginEdit();
		}

		private void listViewLocal_AfterLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
		{
			// A null label means the edit was abandoned. Null, empty or unchanged names cancel the
			// edit. If the store rejects the rename, the error is shown and the old label is
			// restored.
			if (e.Label != null && e.Label != string.Empty && e.Label != mSelectedFolder.Name)
			{
				try
				{
					mSelectedFolder.Name = e.Label;
				}
				catch (Exception ex)
				{
					MessageBox.Show(this, ex.Message, "SurveyToGO");
					e.CancelEdit = true;
				}
			}
			else
			{
				e.CancelEdit = true;
			}
			listViewLocal.LabelEdit = false;
		}

		/// <summary>
		/// With no selection only New Folder shows. With one, Open, Delete and Rename show in
		/// folders view, and Open, Delete and Move in survey view. With more than one, Delete
		/// shows, plus Move in survey view. Move and Rename build on the values set just above, so
		/// this order matters.
		/// </summary>
		private void UpdateCtxtMenuList()
		{
			foreach( ToolStripMenuItem mit in ctxtMenuList.Items)
			{
				mit.Visible = !(listViewLocal.SelectedItems.Count == 0);
				mit.Enabled = !(listViewLocal.SelectedItems.Count == 0);
			}
			mitNewFolder.Visible = (listViewLocal.SelectedItems.Count == 0);
			mitNewFolder.Enabled = (listViewLocal.SelectedItems.Count == 0);
			mitOpen.Visible = (listViewLocal.SelectedItems.Count == 1);
			mitOpen.Enabled = (listViewLocal.SelectedItems.Count == 1);
			mitMove.Visible = (mitMove.Visible && !FoldersView);
			mitMove.Enabled = (mitMove.Enabled && !FoldersView);
			mitRename.Visible = (mitOpen.Visible && FoldersView);
			mitRename.Enabled = (mitOpen.Enabled && FoldersView);
			
		}
		
		/// <summary>
		/// Runs each time before the menu opens, so entries match the current selection and view.
		/// </summary>
		private void ctxtMenuList_Opening(object sender, System.EventArgs e)
		{
			UpdateCtxtMenuList();
		}
	}
}
