/*
 * Dialog for assigning subjects of a survey instance to stores, or, in selection mode, for picking
 * subjects into a table the caller supplies. On Load it fetches the available stores from the
 * Assigner service. It then builds one hidden subject list per store plus two extra lists and
 * hands them all to the tree on the left. The lists report counts through TotalsChanged, which
 * drive the summary bar and button states, and any edit enables Apply. OK and Apply commit every
 * list, and Export writes the assigned rows of the selected list, with status and link, to a
 * spreadsheet file.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;

using SurveyToGo.Builder.Assigning;
using static SurveyToGo.WebServices.Assigner;
using SurveyToGo.WebServices.Services.Assigner;
using SurveyToGo.WebServices.Services.DBMain;
using SurveyToGo.SurveyModel;

namespace SurveyToGo.Builder.Assigning
{
	public class AssignerDlg : Form
	{
		#region Properties

		/// <summary>
		/// Engine of the survey instance; its InstanceID selects which stores are loaded.
		/// </summary>
		protected SurveyEngine mEngine;
		protected bool mSelectionMode;
		/// <summary>
		/// Set only by the selection-mode constructor and passed on to the tree; it is null in
		/// assigning mode.
		/// </summary>
		protected Hashtable mAssignedSubjects;

		private System.Windows.Forms.Panel panelTopBar;
		private TreeViewSubStores mTreeViewSubStores;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panelListSummary;
		private System.Windows.Forms.ColumnHeader colNotify;
		private System.Windows.Forms.ColumnHeader colUserName;
		private System.Windows.Forms.Panel panelDlgButtons;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelNumOfSubjects;
		private System.Windows.Forms.Panel panelList;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label labelNumAssigned;
		private System.Windows.Forms.Button buttonNewSubj;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Button buttonAssignAll;
		private System.Windows.Forms.Button buttonUnAssignAll;
		private System.Windows.Forms.Button buttonApply;
		private System.Windows.Forms.Button buttonShowLinks;
		private System.Windows.Forms.Button btnExport;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// There is no separate dirty field: the Apply button's Enabled state is the flag, so
		/// enabling or disabling that button changes what Apply does.
		/// </summary>
		protected bool Modified
		{
			get{return buttonApply.Enabled;}
			set{buttonApply.Enabled = value;}
		}

		#endregion

		public AssignerDlg(SurveyEngine inEngine, Hashtable inAssignedSubjects)
		{
			InitializeComponent();
			this.Text = "Subjects Stores";
			// Selection mode hides the top bar and Apply, and Apply never commits in this mode.
			mSelectionMode = true;
			mEngine = inEngine;
			mAssignedSubjects = inAssignedSubjects;

			panelTopBar.Visible = false;
			buttonApply.Visible = false;
		}

		/// <summary>
		/// Assigning mode: mSelectionMode keeps its default of false, so Apply commits, and the top
		/// bar and the Apply button stay visible.
		/// </summary>
		public AssignerDlg(string inSurveyName, SurveyEngine inEngine)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			mEngine = inEngine;
			Text = String.Format("Assigning Subjects - Survey: {0}, Instance: {1}", 
				inSurveyName, mEngine.InstanceID);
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssignerDlg));
			this.panelTopBar = new System.Windows.Forms.Panel();
			this.buttonNewSubj = new System.Windows.Forms.Button();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.mTreeViewSubStores = new SurveyToGo.Builder.Assigning.TreeViewSubStores();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panelListSummary = new System.Windows.Forms.Panel();
			this.btnExport = new System.Windows.Forms.Button();
			this.buttonAssignAll = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.labelNumAssigned = new System.Windows.Forms.Label();
			this.labelNumOfSubjects = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.buttonUnAssignAll = new System.Windows.Forms.Button();
			this.colUserName = new System.Windows.Forms.ColumnHeader();
			this.colNotify = new System.Windows.Forms.ColumnHeader();
			this.panelDlgButtons = new System.Windows.Forms.Panel();
			this.buttonShowLinks = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonApply = new System.Windows.Forms.Button();
			this.panelList = new System.Windows.Forms.Panel();
			this.panelTopBar.SuspendLayout();
			this.panelListSummary.SuspendLayout();
			this.panelDlgButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelTopBar
			// 
			this.panelTopBar.Controls.Add(this.buttonNewSubj);
			this.panelTopBar.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTopBar.Location = new System.Drawing.Point(0, 0);
			this.panelTopBar.Name = "panelTopBar";
			this.panelTopBar.Size = new System.Drawing.Size(817, 40);
			this.panelTopBar.TabIndex = 0;
			// 
			// buttonNewSubj
			// 
			this.buttonNewSubj.Enabled = false;
			this.buttonNewSubj.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonNewSubj.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonNewSubj.ImageIndex = 0;
			this.buttonNewSubj.ImageList = this.imageList1;
			this.buttonNewSubj.Location = new System.Drawing.Point(8, 4);
			this.buttonNewSubj.Name = "buttonNewSubj";
			this.buttonNewSubj.Size = new System.Drawing.Size(200, 32);
			this.buttonNewSubj.TabIndex = 10;
			this.buttonNewSubj.Text = "&Add Anonymous Execute";
			this.buttonNewSubj.Click += new System.EventHandler(this.buttonNewSubj_Click);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			// 
			// mTreeViewSubStores
			// 
			this.mTreeViewSubStores.AssignedSubjects = null;
			this.mTreeViewSubStores.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.mTreeViewSubStores.Dock = System.Windows.Forms.DockStyle.Left;
			this.mTreeViewSubStores.HideSelection = false;
			this.mTreeViewSubStores.ImageIndex = 0;
			this.mTreeViewSubStores.Indent = 20;
			this.mTreeViewSubStores.ItemHeight = 20;
			this.mTreeViewSubStores.Location = new System.Drawing.Point(0, 40);
			this.mTreeViewSubStores.Name = "mTreeViewSubStores";
			this.mTreeViewSubStores.SelectedImageIndex = 0;
			this.mTreeViewSubStores.SelectedNode = null;
			this.mTreeViewSubStores.Size = new System.Drawing.Size(176, 389);
			this.mTreeViewSubStores.TabIndex = 20;
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(176, 40);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 389);
			this.splitter1.TabIndex = 2;
			this.splitter1.TabStop = false;
			// 
			// panelListSummary
			// 
			this.panelListSummary.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelListSummary.Controls.Add(this.btnExport);
			this.panelListSummary.Controls.Add(this.buttonAssignAll);
			this.panelListSummary.Controls.Add(this.label1);
			this.panelListSummary.Controls.Add(this.labelNumAssigned);
			this.panelListSummary.Controls.Add(this.labelNumOfSubjects);
			this.panelListSummary.Controls.Add(this.label2);
			this.panelListSummary.Controls.Add(this.buttonUnAssignAll);
			this.panelListSummary.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelListSummary.Location = new System.Drawing.Point(179, 40);
			this.panelListSummary.Name = "panelListSummary";
			this.panelListSummary.Size = new System.Drawing.Size(638, 34);
			this.panelListSummary.TabIndex = 30;
			this.panelListSummary.Visible = false;
			// 
			// btnExport
			// 
			this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnExport.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnExport.Location = new System.Drawing.Point(341, 5);
			this.btnExport.Name = "btnExport";
			this.btnExport.Size = new System.Drawing.Size(88, 23);
			this.btnExport.TabIndex = 21;
			this.btnExport.Text = "Export";
			this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
			// 
			// buttonAssignAll
			// 
			this.buttonAssignAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonAssignAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonAssignAll.Location = new System.Drawing.Point(435, 5);
			this.buttonAssignAll.Name = "buttonAssignAll";
			this.buttonAssignAll.Size = new System.Drawing.Size(88, 23);
			this.buttonAssignAll.TabIndex = 10;
			this.buttonAssignAll.Text = "&Assign All";
			this.buttonAssignAll.Click += new System.EventHandler(this.buttonAssignAll_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(159, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Total Number Of Subjects:";
			// 
			// labelNumAssigned
			// 
			this.labelNumAssigned.AutoSize = true;
			this.labelNumAssigned.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelNumAssigned.Location = new System.Drawing.Point(262, 8);
			this.labelNumAssigned.Name = "labelNumAssigned";
			this.labelNumAssigned.Size = new System.Drawing.Size(14, 13);
			this.labelNumAssigned.TabIndex = 0;
			this.labelNumAssigned.Text = "0";
			// 
			// labelNumOfSubjects
			// 
			this.labelNumOfSubjects.AutoSize = true;
			this.labelNumOfSubjects.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelNumOfSubjects.Location = new System.Drawing.Point(166, 8);
			this.labelNumOfSubjects.Name = "labelNumOfSubjects";
			this.labelNumOfSubjects.Size = new System.Drawing.Size(14, 13);
			this.labelNumOfSubjects.TabIndex = 0;
			this.labelNumOfSubjects.Text = "0";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Location = new System.Drawing.Point(200, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(63, 13);
			this.label2.TabIndex = 0;
			this.label2.Text = "Assigned:";
			// 
			// buttonUnAssignAll
			// 
			this.buttonUnAssignAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonUnAssignAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonUnAssignAll.Location = new System.Drawing.Point(535, 5);
			this.buttonUnAssignAll.Name = "buttonUnAssignAll";
			this.buttonUnAssignAll.Size = new System.Drawing.Size(94, 23);
			this.buttonUnAssignAll.TabIndex = 20;
			this.buttonUnAssignAll.Text = "&Un-Assign All";
			this.buttonUnAssignAll.Click += new System.EventHandler(this.buttonAssignAll_Click);
			// 
			// colUserName
			// 
			this.colUserName.Text = "UserName";
			this.colUserName.Width = 113;
			// 
			// colNotify
			// 
			this.colNotify.Text = "Notify Field";
			this.colNotify.Width = 160;
			// 
			// panelDlgButtons
			// 
			this.panelDlgButtons.Controls.Add(this.buttonShowLinks);
			this.panelDlgButtons.Controls.Add(this.buttonOK);
			this.panelDlgButtons.Controls.Add(this.buttonCancel);
			this.panelDlgButtons.Controls.Add(this.buttonApply);
			this.panelDlgButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelDlgButtons.Location = new System.Drawing.Point(0, 429);
			this.panelDlgButtons.Name = "panelDlgButtons";
			this.panelDlgButtons.Size = new System.Drawing.Size(817, 40);
			this.panelDlgButtons.TabIndex = 5;
			// 
			// buttonShowLinks
			// 
			this.buttonShowLinks.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonShowLinks.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonShowLinks.Location = new System.Drawing.Point(32, 8);
			this.buttonShowLinks.Name = "buttonShowLinks";
			this.buttonShowLinks.Size = new System.Drawing.Size(104, 23);
			this.buttonShowLinks.TabIndex = 40;
			this.buttonShowLinks.Text = "&Show all links";
			this.buttonShowLinks.Click += new System.EventHandler(this.buttonShowLinks_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonOK.Location = new System.Drawing.Point(553, 8);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 50;
			this.buttonOK.Text = "&OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonCancel.Location = new System.Drawing.Point(641, 8);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 60;
			this.buttonCancel.Text = "&Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonApply
			// 
			this.buttonApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonApply.Enabled = false;
			this.buttonApply.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonApply.Location = new System.Drawing.Point(729, 8);
			this.buttonApply.Name = "buttonApply";
			this.buttonApply.Size = new System.Drawing.Size(75, 23);
			this.buttonApply.TabIndex = 70;
			this.buttonApply.Text = "&Apply";
			this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
			// 
			// panelList
			// 
			this.panelList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelList.Location = new System.Drawing.Point(179, 74);
			this.panelList.Name = "panelList";
			this.panelList.Size = new System.Drawing.Size(638, 355);
			this.panelList.TabIndex = 40;
			// 
			// AssignerDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(817, 469);
			this.Controls.Add(this.panelList);
			this.Controls.Add(this.panelListSummary);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.mTreeViewSubStores);
			this.Controls.Add(this.panelDlgButtons);
			this.Controls.Add(this.panelTopBar);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(704, 496);
			this.Name = "AssignerDlg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = " ";
			this.Load += new System.EventHandler(this.AssignerDlg_Load);
			this.panelTopBar.ResumeLayout(false);
			this.panelListSummary.ResumeLayout(false);
			this.panelListSummary.PerformLayout();
			this.panelDlgButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Event Handlers

		#region AssignerDlg

		private void AssignerDlg_Load(object sender, System.EventArgs e)
		{
			// The wait cursor covers the service call and the building of the lists.
			Cursor.Current = Cursors.WaitCursor;
			string errorMessage = string.Empty;
			try
			{
				// Service comes from the static import of the Assigner web service class.
				STGSubStore[] subStores = Service.GetAvailableSubStores(mEngine.InstanceID);
				if (subStores == null)
				{
					// A null result is how the service signals failure; the auth header flags tell
					// which message to show.
					if (SurveyToGo.WebServices.Assigner.AuthInfoHeader.NotAuthorized)
						errorMessage = "You are not authorized to retrieve free subjects list";
					else if (SurveyToGo.WebServices.Assigner.AuthInfoHeader.NotLoggedin)
						errorMessage = SurveyToGo.WebServices.Assigner.AuthInfoHeader.ErrorMessage;
					else
						errorMessage = "Error while retrieving subjects list";
				}
				else
				{	
					Init(subStores);

					// The node count is checked only after Init has handed the stores to the tree.
					if (mTreeViewSubStores.Nodes.Count == 0) //no subStores
					{
						// nothing can be assigned -> close this window
						MessageBox.Show("No subject stores are defined", "SurveyToGo");
						// With no nodes there is nothing to assign, so the dialog closes during
						// Load.
						Close();
					}
				}

			}
			catch (Exception ex)
			{
				// The cursor is reset before the error box is shown.
				Cursor.Current = Cursors.Default;
				errorMessage = ex.Message;
			}

			// An empty message means the load succeeded, or the dialog already closed because
			// there were no stores.
			if (errorMessage != string.Empty)
				MessageBox.Show(this, errorMessage, "SurveyToGo");

			Cursor.Current = Cursors.Default;

		}

		protected void Init(STGSubStore[] inSubStores)
		{
			// Two extra views come first: slot 0 is the anonymous list and slot 1 the free list,
			// so store views start at index 2. The tree's Nodes[0] and Nodes[1] are matched
			// against these slots in AssignerDlg_TotalsChanged, so this order must stay.
			ListViewSubjects[] subjects = new ListViewSubjects[inSubStores.Length + 2]; 
			subjects[0] = new ListViewSubjectsAnonymous();
			subjects[1] = new ListViewSubjectsFree();

			// Slots 0 and 1 already hold their special views, so only slots from 2 up get a plain
			// ListViewSubjects; every view then gets the same setup.
			for(int i=0; i<subjects.Length; i++)
			{
				if (i>1)
					subjects[i] = new ListViewSubjects();
				subjects[i].Visible = false;
				subjects[i].Location = new System.Drawing.Point(10, 10);
				subjects[i].Name = "ListViewSubjects" + i.ToString();
				subjects[i].Size = new System.Drawing.Size(200, 200);
				// Tab order follows the slot: with 3 stores the five views get 100, 110, 120, 130
				// and 140.
				subjects[i].TabIndex = (i*10)+100;
				// Every view reports to the same two handlers, so the summary bar and the Apply
				// state follow whichever list raised the event.
				subjects[i].TotalsChanged += new ListViewSubjects.TotalsEventHandler(AssignerDlg_TotalsChanged);
				subjects[i].Modified += new System.EventHandler(AssignerDlg_Modified);
				panelList.Controls.Add(subjects[i]);
			}

			mTreeViewSubStores.Init(inSubStores, mEngine, subjects, mSelectionMode, mAssignedSubjects);
		}

		#endregion
		
		#region Buttons

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}
	
		/// <summary>
		/// The dialog closes with OK only when Apply returns true; answering No to the confirmation
		/// keeps it open.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			if (Apply(false))
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		private void buttonApply_Click(object sender, System.EventArgs e)
		{
			// Passes true for refresh because the dialog stays open afterwards; OK passes false
			// because it closes right after committing.
			Apply(true);
		}

		protected bool Apply(bool inRefresh)
		{
			bool ret = true;
			// In selection mode nothing is committed and Apply always returns true. Modified is
			// the Apply button's Enabled state, so it is cleared only after a commit.
			if (Modified && !mSelectionMode)
			{
				string note = "This will commit (remove/assign subjects) all changes you have made.\nContinue?";
				if (MessageBox.Show(this, note, "SurveyToGo", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// Every control in panelList is cast to ListViewSubjects, so only subject
					// views may be added to this panel.
					foreach(ListViewSubjects lvs in panelList.Controls)
						lvs.CommitChanges(inRefresh);

					Modified = false;
				}
				else
					ret = false;
			}
			return ret;
		}

		#endregion

		#region ListViewSubjects

		private void AssignerDlg_TotalsChanged(int inTotal, int inAssigned)
		{
			// The add button starts disabled and is enabled only for the first two nodes, so
			// buttonNewSubj_Click always has a selected node.
			buttonNewSubj.Enabled = false;
			bool isAnonymousMode = false;
			if (mTreeViewSubStores.SelectedNode == mTreeViewSubStores.Nodes[0])
			{
				isAnonymousMode = true;
				buttonNewSubj.Enabled = true;
				buttonNewSubj.Text = "Add Anonymous Executes";
				buttonNewSubj.ImageIndex = 0;
			}
			else if (mTreeViewSubStores.SelectedNode == mTreeViewSubStores.Nodes[1])
			{
				isAnonymousMode = true;
				buttonNewSubj.Enabled = true;
				buttonNewSubj.Text = "Add Non-Store Subjects";
				buttonNewSubj.ImageIndex = 1;
			}


			if (mTreeViewSubStores.SelectedNode != null)
			{
				panelListSummary.Visible = true;
				labelNumAssigned.Text = inAssigned.ToString();
				labelNumOfSubjects.Text = inTotal.ToString();
				// With 3 of 5 assigned both bulk buttons are on; with 0 of 5 only Assign All is
				// on, and with 5 of 5 only Un-Assign All.
				buttonAssignAll.Enabled = (inAssigned < inTotal);
				buttonUnAssignAll.Enabled =(inAssigned > 0);
				// Export stays off for the anonymous and free lists, and whenever nothing is
				// assigned.
				btnExport.Enabled = inAssigned > 0 && !isAnonymousMode;
				
			}
			else
				panelListSummary.Visible = false;
		}

		private void buttonNewSubj_Click(object sender, System.EventArgs e)
		{
			// Acts on the selected node's own list, which is the anonymous or the free list, since
			// only those nodes enable this button.
			mTreeViewSubStores.SelectedNode.ListView.NewSubject();
		}

		private void buttonAssignAll_Click(object sender, System.EventArgs e)
		{
			// Assign All and Un-Assign All share this handler; the sender picks the direction.
			mTreeViewSubStores.ToggleAllSelections(sender.Equals(buttonAssignAll));
		}

		private void AssignerDlg_Modified(object sender, System.EventArgs e)
		{
			// Any edit in any list enables Apply, which is also the flag that Apply reads.
			Modified = true;
		}

		#endregion

		#region IAssigner

		public void CollectChanges(ArrayList ioAdded, ArrayList ioRemoved, ArrayList ioStoreNames)
		{
			// Forwards the three caller-owned lists to the tree unchanged; this dialog keeps no
			// change list of its own.
			mTreeViewSubStores.CollectChanges(ioAdded, ioRemoved, ioStoreNames);
		}

		#endregion

		#region Shows links
		private void buttonShowLinks_Click(object sender, System.EventArgs e)
		{
			string links = mTreeViewSubStores.GetLinks();
			// The links string from the tree is shown as is in a separate modal dialog.
			LinksListDlg frmLinks = new LinksListDlg(links);
			frmLinks.ShowDialog();
		}
		#endregion

		#region Print

		private void btnExport_Click(object sender, EventArgs e)
		{
			if (mTreeViewSubStores.SelectedNode != null)
			{
				DataTable dtSubjectList = mTreeViewSubStores.SelectedNode.ListView.GetTable();
				if (dtSubjectList != null)
				{
					DataView dvAssignedSubjects = new DataView(dtSubjectList);
					// Only subjects marked as assigned are exported; an empty result leaves the
					// export silent.
					dvAssignedSubjects.RowFilter = "STG_Assigned = 1";
					// ToTable makes a separate table, so the status and link columns added below
					// do not touch the list's own data.
					DataTable dtAssignedSubjects = dvAssignedSubjects.ToTable();

					if (dtAssignedSubjects.Rows.Count > 0)
					{
						// For example, a format of X{0} becomes the container X, the link
						// expression becomes 'X'+[stg_ticket], and a row with ticket T gets the
						// link XT.
						string container = mTreeViewSubStores.SelectedNode.ListView.GetLinkFmt();
						// NOTE:
						// Remove {0} because it will be replaced soon with STG_TICKET
						container = container.Replace("{0}", ""); 
						// Create a status column in the table
						dtAssignedSubjects.Columns.Add("STG_Status_Text", typeof(string));

						foreach (DataRow row in dtAssignedSubjects.Rows)
						{
							// Subjects not yet sent are reported as Not Started whatever their
							// stored status. STG_Sent must hold a bool, since a DBNull value fails
							// the cast.
							eExecuteResult result = ((bool)row[eExtraColNames.STG_Sent.ToString()]) ? (eExecuteResult)row[eExtraColNames.STG_Status.ToString()] : eExecuteResult.Null;
							// Results other than the three below are shown as "-".
							string status = "-";
							switch (result)
							{
								case eExecuteResult.Null:
									status = "Not Started";
									break;
								case eExecuteResult.Completed:
									status = "Completed";
									break;
								case eExecuteResult.Partial:
									status = "Partial";
									break;
							}
							row["STG_Status_Text"] = status;
						}

						// Create link column
						string columnFormat = string.Format("'{0}'+[{1}]", container, eExtraColNames.STG_Ticket.ToString().ToLower());
						// This is an expression column, so each row's link is computed from its
						// own ticket value.
						dtAssignedSubjects.Columns.Add(eExtraColNames.STG_LINK.ToString(), typeof(string), columnFormat);

						// Export table into Excel
						SaveFileDialog dlgExport = new SaveFileDialog();
						// Filter index 1 is .xls and index 2 is .xlsx; .xls is appended when the
						// user types no extension.
						dlgExport.Filter = "Excel Files (2003 *.xls)|*.xls|Excel Files (2007 *.xlsx)|*.xlsx";
						dlgExport.DefaultExt = "xls";
						try
						{
							if (dlgExport.ShowDialog() == DialogResult.OK)
							{
								// A false result from WriteFromTable ends the export with no
								// message.
								if (SPSGWrap.WorkbookWrap.WriteFromTable(dlgExport.FileName, dtAssignedSubjects, true))
								{
									if (MessageBox.Show("File was successfully saved.\r\nDo you want to open the file?", "Success", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
									{
										try
										{
											// Opens the saved file with its associated program; a
											// failure here only shows a message, and the file
											// stays saved.
											Process.Start(dlgExport.FileName);
										}
										catch (System.Exception ex)
										{
											MessageBox.Show(this, "Could not open target file.\n\n" + ex.Message, "Error");
										}
									}
								}
							}
						}
						catch (System.Exception ex)
						{
							// Errors from the save dialog or from writing are reported, and the
							// assigner dialog stays open.
							MessageBox.Show(ex.Message, "Error");
						}
					}
				}
			}
		}
		#endregion
		
		#endregion
	}
}
