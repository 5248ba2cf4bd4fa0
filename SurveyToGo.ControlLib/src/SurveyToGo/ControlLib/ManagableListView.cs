/*
 * Shows a list view under a header made of a label and a toolbar with add, delete, up and down
 * buttons. Add and delete only raise the New and Delete events. Up and down reorder the selected
 * rows in place. Each click of one of these buttons then raises ContentsChanged. A context menu on
 * the header offers Excel export and import through SPSGWrap.WorkbookWrap. The menu works only
 * when a subclass turns on SupportsExport or SupportsImport and overrides GetTableToExport or
 * ImportFromDataTable.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace SurveyToGo.ControlLib
{
	public class ManagableListView : System.Windows.Forms.UserControl
	{
		protected System.Windows.Forms.ListView lvwItems;
		private System.Windows.Forms.Panel pnlTop;
		protected System.Windows.Forms.ToolBar tlbListCommands;
		private System.Windows.Forms.Panel pblBottom;
		private System.Windows.Forms.ToolBarButton tbtAdd;
		private System.Windows.Forms.ToolBarButton tbtDelete;
		private System.Windows.Forms.ToolBarButton tbtDown;
		private System.Windows.Forms.ToolBarButton tbtUp;
		private System.Windows.Forms.ImageList imlToolBar;
		private System.Windows.Forms.Label lblName;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem importToolStripMenuItem;

		/// <summary>
		/// New and Delete only announce the request; the control never adds or removes rows itself,
		/// so handlers must change lvwItems.
		/// </summary>
		public event EventHandler ContentsChanged;
		public event EventHandler New;
		public event EventHandler Delete;

		/// <summary>
		/// Visibility flags behind the Show properties; they start true to match the buttons that
		/// InitializeComponent adds.
		/// </summary>
		private bool mShowUpDown = true;
		private bool mShowNewDelete = true;
		private bool mShowButtons = true;

		public ManagableListView()
		{
			InitializeComponent();
		}
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManagableListView));
			this.lvwItems = new System.Windows.Forms.ListView();
			this.pnlTop = new System.Windows.Forms.Panel();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.importToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.lblName = new System.Windows.Forms.Label();
			this.tlbListCommands = new System.Windows.Forms.ToolBar();
			this.tbtAdd = new System.Windows.Forms.ToolBarButton();
			this.tbtDelete = new System.Windows.Forms.ToolBarButton();
			this.tbtUp = new System.Windows.Forms.ToolBarButton();
			this.tbtDown = new System.Windows.Forms.ToolBarButton();
			this.imlToolBar = new System.Windows.Forms.ImageList(this.components);
			this.pblBottom = new System.Windows.Forms.Panel();
			pnlTop.SuspendLayout();
			contextMenuStrip1.SuspendLayout();
			pblBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// lvwItems
			// 
			this.lvwItems.Activation = System.Windows.Forms.ItemActivation.TwoClick;
			this.lvwItems.AllowColumnReorder = true;
			this.lvwItems.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvwItems.FullRowSelect = true;
			this.lvwItems.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvwItems.HideSelection = false;
			this.lvwItems.Location = new System.Drawing.Point(0, 0);
			this.lvwItems.Name = "lvwItems";
			this.lvwItems.Size = new System.Drawing.Size(320, 72);
			this.lvwItems.TabIndex = 0;
			this.lvwItems.UseCompatibleStateImageBehavior = false;
			this.lvwItems.View = System.Windows.Forms.View.Details;
			// 
			// pnlTop
			// 
			this.pnlTop.ContextMenuStrip = this.contextMenuStrip1;
			this.pnlTop.Controls.Add(this.lblName);
			this.pnlTop.Controls.Add(this.tlbListCommands);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(320, 24);
			this.pnlTop.TabIndex = 1;
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportToolStripMenuItem,
            this.importToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(107, 48);
			this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
			// 
			// exportToolStripMenuItem
			// 
			this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
			this.exportToolStripMenuItem.Size = new System.Drawing.Size(106, 22);
			this.exportToolStripMenuItem.Text = "Export";
			this.exportToolStripMenuItem.Click += new System.EventHandler(this.exportToolStripMenuItem_Click);
			// 
			// importToolStripMenuItem
			// 
			this.importToolStripMenuItem.Name = "importToolStripMenuItem";
			this.importToolStripMenuItem.Size = new System.Drawing.Size(106, 22);
			this.importToolStripMenuItem.Text = "Import";
			this.importToolStripMenuItem.Click += new System.EventHandler(this.importToolStripMenuItem_Click);
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(1, 5);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(100, 15);
			this.lblName.TabIndex = 1;
			this.lblName.Text = "EditableListView:";
			// 
			// tlbListCommands
			// 
			this.tlbListCommands.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.tlbListCommands.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.tlbListCommands.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.tbtAdd,
            this.tbtDelete,
            this.tbtUp,
            this.tbtDown});
			this.tlbListCommands.ButtonSize = new System.Drawing.Size(16, 16);
			this.tlbListCommands.Divider = false;
			this.tlbListCommands.Dock = System.Windows.Forms.DockStyle.None;
			this.tlbListCommands.DropDownArrows = true;
			this.tlbListCommands.ImageList = this.imlToolBar;
			this.tlbListCommands.Location = new System.Drawing.Point(224, 0);
			this.tlbListCommands.Name = "tlbListCommands";
			this.tlbListCommands.ShowToolTips = true;
			this.tlbListCommands.Size = new System.Drawing.Size(94, 25);
			this.tlbListCommands.TabIndex = 0;
			this.tlbListCommands.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.tlbListCommands_ButtonClick);
			// 
			// tbtAdd
			// 
			this.tbtAdd.ImageIndex = 0;
			this.tbtAdd.Name = "tbtAdd";
			this.tbtAdd.ToolTipText = "Add";
			// 
			// tbtDelete
			// 
			this.tbtDelete.ImageIndex = 1;
			this.tbtDelete.Name = "tbtDelete";
			this.tbtDelete.ToolTipText = "Delete";
			// 
			// tbtUp
			// 
			this.tbtUp.ImageIndex = 2;
			this.tbtUp.Name = "tbtUp";
			this.tbtUp.ToolTipText = "Up";
			// 
			// tbtDown
			// 
			this.tbtDown.ImageIndex = 3;
			this.tbtDown.Name = "tbtDown";
			this.tbtDown.ToolTipText = "Down";
			// 
			// imlToolBar
			// 
			this.imlToolBar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlToolBar.ImageStream")));
			this.imlToolBar.TransparentColor = System.Drawing.Color.Magenta;
			this.imlToolBar.Images.SetKeyName(0, "");
			this.imlToolBar.Images.SetKeyName(1, "");
			this.imlToolBar.Images.SetKeyName(2, "");
			this.imlToolBar.Images.SetKeyName(3, "");
			// 
			// pblBottom
			// 
			this.pblBottom.Controls.Add(this.lvwItems);
			this.pblBottom.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pblBottom.Location = new System.Drawing.Point(0, 24);
			this.pblBottom.Name = "pblBottom";
			this.pblBottom.Size = new System.Drawing.Size(320, 72);
			this.pblBottom.TabIndex = 2;
			// 
			// ManagableListView
			// 
			this.Controls.Add(this.pblBottom);
			this.Controls.Add(this.pnlTop);
			this.Name = "ManagableListView";
			this.Size = new System.Drawing.Size(320, 96);
			pnlTop.ResumeLayout(false);
			pnlTop.PerformLayout();
			contextMenuStrip1.ResumeLayout(false);
			pblBottom.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		public bool ShowNewDelete
		{
			get
			{
				return mShowNewDelete;
			}
			set
			{
				if (mShowNewDelete != value)
				{
					mShowNewDelete = value;
					if (mShowNewDelete)
					{
						// Re-added buttons go to the end of the toolbar, after any up and down
						// buttons still present.
						this.tlbListCommands.Buttons.Add(this.tbtAdd);
						this.tlbListCommands.Buttons.Add(this.tbtDelete);
					}
					else
					{
						this.tlbListCommands.Buttons.Remove(this.tbtAdd);
						this.tlbListCommands.Buttons.Remove(this.tbtDelete);
					}
				}
			}
		}

		public bool ShowUpDown
		{
			get
			{
				return mShowUpDown;
			}
			set
			{
				if (mShowUpDown != value)
				{
					mShowUpDown = value;
					if (mShowUpDown)
					{
						this.tlbListCommands.Buttons.Add(this.tbtDown);
						this.tlbListCommands.Buttons.Add(this.tbtUp);
					}
					else
					{
						this.tlbListCommands.Buttons.Remove(this.tbtDown);
						this.tlbListCommands.Buttons.Remove(this.tbtUp);
					}
				}
			}
		}

		public bool ShowButtons
		{
			get
			{
				return mShowButtons;
			}
			set
			{
				if (mShowButtons != value)
				{
					// Hides the whole toolbar without changing which buttons it holds, so
					// ShowNewDelete and ShowUpDown keep their effect.
					this.tlbListCommands.Visible = mShowButtons = value;
				}
			}
		}

		/// <summary>
		/// Name of the list to put above
		/// </summary>
		public string ListName
		{
			get
			{
				return lblName.Text;
			}
			set
			{
				lblName.Text = value;
			}
		}

		private void tlbListCommands_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			bool blnContentChanged = false;

			// ContentsChanged is raised after any of the four buttons, even when a handler did
			// nothing or no row could move.
			if (e.Button == this.tbtAdd)
			{
				OnNew();
				blnContentChanged = true;
			}
			else if (e.Button == this.tbtDelete)
			{
				OnDelete();
				blnContentChanged = true;
			}
			else if (e.Button == this.tbtDown)
			{
				this.MoveSelectedItems(false);
				blnContentChanged = true;
			}
			else if (e.Button == this.tbtUp)
			{
				this.MoveSelectedItems(true);
				blnContentChanged = true;
			}

			if (blnContentChanged)
			{
				this.OnContentsChanged();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Windows.Forms.ListView ListView
		{
			get
			{
				return this.lvwItems;
			}
		}

		protected virtual void OnContentsChanged()
		{
			if (this.ContentsChanged != null)
			{
				this.ContentsChanged(this, EventArgs.Empty);
			}
		}

#region Miscelaneous

		public void MoveSelectedItems(bool inUp)
		{
			//we need to move the items from the lowest to highest index
			int[] intIndices = new int[lvwItems.SelectedIndices.Count];
			lvwItems.SelectedIndices.CopyTo(intIndices, 0);
			// Reversing makes the downward pass start at the highest selected index, so a moved
			// row never displaces one still waiting to move.
			if (!inUp) Array.Reverse(intIndices);

			for (int i=0; i < intIndices.Length; i++)
			{
				int intIndex = intIndices[i];
				int intMove = intIndex + (inUp ? -1 : 1);

				//check bounds
				if(intMove < i && inUp || !inUp && intMove >= lvwItems.Items.Count-i) continue;

				ListViewItem lvi = lvwItems.Items[intIndex];
				// Remove then insert; for a one-step move this leaves the row exactly at intMove.
				lvwItems.Items.RemoveAt(intIndex);
				lvwItems.Items.Insert(intMove, lvi);
			}
		}

		public void ClearItems()
		{
			lvwItems.Items.Clear();
		}

#endregion

#region Events

		public virtual void OnNew()
		{
			if (this.New != null)
			{
				this.New(this, EventArgs.Empty);
			}
		}

		public virtual void OnDelete()
		{
			if (this.Delete != null)
			{
				this.Delete(this, EventArgs.Empty);
			}
		}

#endregion

#region Import/Export

		protected virtual bool SupportsExport
		{
			get
			{
				return false;
			}
		}

		protected virtual bool SupportsImport
		{
			get
			{
				return false;
			}
		}

		protected virtual void DoExport()
		{
			try
			{
				// The table is built before the save dialog opens; the base class returns null
				// here.
				DataTable oTbl = this.GetTableToExport();
				using (SaveFileDialog oSaveDialog = new SaveFileDialog())
				{
					oSaveDialog.Filter = "Excel Files (2003 *.xls)|*.xls|Excel Files (2007 *.xlsx)|*.xlsx";
					oSaveDialog.Title = "Choose file";
					if (oSaveDialog.ShowDialog(this.ParentForm) == DialogResult.OK)
					{
						SPSGWrap.WorkbookWrap.WriteFromTable(oSaveDialog.FileName, oTbl);
					}
				}
			}
			catch { }
		}

		protected virtual void DoImport()
		{
			try
			{
				
				using (OpenFileDialog oOpenDialog = new OpenFileDialog())
				{
					DataSet oSet = null;
					oOpenDialog.Filter = "Excel Files (2003/2007 *.xls;*.xlsx)|*.xls;*.xlsx";
					oOpenDialog.Title = "Choose file";
					if (oOpenDialog.ShowDialog(this.ParentForm) == DialogResult.OK)
					{
						try 
						{
							// Only the first table read from the workbook is passed on, and
							// ContentsChanged is raised only when such a table exists.
							oSet = SPSGWrap.WorkbookWrap.ReadAsDataSet(oOpenDialog.FileName, true);
							if (oSet != null && oSet.Tables.Count > 0)
							{
								this.ImportFromDataTable(oSet.Tables[0]);
								this.OnContentsChanged();
							}
						}
						catch { }  //handle import type/file errors
					}
				}
			}
			catch { }
		}

		/// <summary>
		/// Override hooks: by default there is nothing to export and an imported table is
		/// discarded.
		/// </summary>
		protected virtual DataTable GetTableToExport()
		{
			return null;
		}

		protected virtual void ImportFromDataTable(DataTable tbl)
		{
		}

		#endregion

		#region Export/Import Click


		private void exportToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.DoExport();
		}

		private void importToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.DoImport();
		}

		private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			exportToolStripMenuItem.Visible = SupportsExport;
			importToolStripMenuItem.Visible = SupportsImport;
			// When neither operation is supported, the menu does not open at all, which is the
			// case for the base class.
			e.Cancel = !SupportsExport && !SupportsImport;
		}

		#endregion
	}
}
