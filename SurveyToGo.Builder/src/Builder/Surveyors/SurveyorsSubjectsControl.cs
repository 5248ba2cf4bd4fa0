/*
 * Shows a surveyor list on the left, a splitter, a subjects panel filling the rest and a
 * subject-details panel along the bottom. Init fills the surveyor list for the engine's InstanceID
 * and hands each SurveyorItem the engine and the shared subjects panel. CommitChanges and
 * ModifySelectedAssignment pass straight through to the surveyor list view. Init needs the
 * controls that the constructor's InitializeComponent call creates.
 */
using System.Windows.Forms;
using System.Drawing;

using SurveyToGo.SurveyModel;

namespace SurveyToGo.Builder.Surveyors
{
	public class SurveyorsSubjectsControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Panel panelSurveyors;
		private ListViewSurveyors listViewSurveyors;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Splitter splitterSurveyorsSubjects;
		/// <summary>
		/// Holds only label2 at design time; each SurveyorItem receives this same panel in Init.
		/// </summary>
		private System.Windows.Forms.Panel panelSubjects;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Panel panelSubjectDetails;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// Details view with checkboxes that allows one selected row at a time.
		/// </summary>
		private SurveyToGo.Builder.Assigning.ListViewSubjects listViewSubjectDetails;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public SurveyorsSubjectsControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed here, and only when disposing is true.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      this.components = new System.ComponentModel.Container();
      this.panelSurveyors = new System.Windows.Forms.Panel();
      this.label1 = new System.Windows.Forms.Label();
      this.listViewSurveyors = new SurveyToGo.Builder.Surveyors.ListViewSurveyors();
      this.splitterSurveyorsSubjects = new System.Windows.Forms.Splitter();
      this.panelSubjects = new System.Windows.Forms.Panel();
      this.label2 = new System.Windows.Forms.Label();
      this.panelSubjectDetails = new System.Windows.Forms.Panel();
      this.label3 = new System.Windows.Forms.Label();
      this.listViewSubjectDetails = new SurveyToGo.Builder.Assigning.ListViewSubjects();
      this.panelSurveyors.SuspendLayout();
      this.panelSubjects.SuspendLayout();
      this.panelSubjectDetails.SuspendLayout();
      this.SuspendLayout();
      // 
      // panelSurveyors
      // 
      this.panelSurveyors.Controls.Add(this.label1);
      this.panelSurveyors.Controls.Add(this.listViewSurveyors);
      this.panelSurveyors.Dock = System.Windows.Forms.DockStyle.Left;
      this.panelSurveyors.Location = new System.Drawing.Point(0, 0);
      this.panelSurveyors.Name = "panelSurveyors";
      this.panelSurveyors.Size = new System.Drawing.Size(208, 456);
      this.panelSurveyors.TabIndex = 0;
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.label1.Location = new System.Drawing.Point(4, 6);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(77, 16);
      this.label1.TabIndex = 34;
      this.label1.Text = "&Users/Groups:";
      // 
      // listViewSurveyors
      // 
      this.listViewSurveyors.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
        | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
      this.listViewSurveyors.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
      this.listViewSurveyors.HideSelection = false;
      this.listViewSurveyors.Location = new System.Drawing.Point(0, 24);
      this.listViewSurveyors.Name = "listViewSurveyors";
      this.listViewSurveyors.Size = new System.Drawing.Size(208, 432);
      this.listViewSurveyors.TabIndex = 33;
      this.listViewSurveyors.View = System.Windows.Forms.View.List;
      // 
      // splitterSurveyorsSubjects
      // 
      this.splitterSurveyorsSubjects.Location = new System.Drawing.Point(208, 0);
      this.splitterSurveyorsSubjects.Name = "splitterSurveyorsSubjects";
      this.splitterSurveyorsSubjects.Size = new System.Drawing.Size(3, 456);
      this.splitterSurveyorsSubjects.TabIndex = 1;
      this.splitterSurveyorsSubjects.TabStop = false;
      // 
      // panelSubjects
      // 
      this.panelSubjects.Controls.Add(this.label2);
      this.panelSubjects.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelSubjects.Location = new System.Drawing.Point(211, 0);
      this.panelSubjects.Name = "panelSubjects";
      this.panelSubjects.Size = new System.Drawing.Size(365, 392);
      this.panelSubjects.TabIndex = 2;
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.label2.Location = new System.Drawing.Point(4, 6);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(101, 16);
      this.label2.TabIndex = 34;
      this.label2.Text = "Assigned Subjects:";
      // 
      // panelSubjectDetails
      // 
      this.panelSubjectDetails.Controls.Add(this.label3);
      this.panelSubjectDetails.Controls.Add(this.listViewSubjectDetails);
      this.panelSubjectDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panelSubjectDetails.Location = new System.Drawing.Point(211, 392);
      this.panelSubjectDetails.Name = "panelSubjectDetails";
      this.panelSubjectDetails.Size = new System.Drawing.Size(365, 64);
      this.panelSubjectDetails.TabIndex = 3;
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.label3.Location = new System.Drawing.Point(4, 6);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(83, 16);
      this.label3.TabIndex = 34;
      this.label3.Text = "Subject Details:";
      // 
      // listViewSubjectDetails
      // 
      this.listViewSubjectDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
        | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
      this.listViewSubjectDetails.CheckBoxes = true;
      this.listViewSubjectDetails.FullRowSelect = true;
      this.listViewSubjectDetails.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
      this.listViewSubjectDetails.HideSelection = false;
      this.listViewSubjectDetails.Location = new System.Drawing.Point(0, 24);
      this.listViewSubjectDetails.MultiSelect = false;
      this.listViewSubjectDetails.Name = "listViewSubjectDetails";
      this.listViewSubjectDetails.Size = new System.Drawing.Size(365, 40);
      this.listViewSubjectDetails.TabIndex = 33;
      this.listViewSubjectDetails.View = System.Windows.Forms.View.Details;
      // 
      // SurveyorsSubjectsControl
      // 
      this.Controls.Add(this.panelSubjects);
      this.Controls.Add(this.panelSubjectDetails);
      this.Controls.Add(this.splitterSurveyorsSubjects);
      this.Controls.Add(this.panelSurveyors);
      this.Name = "SurveyorsSubjectsControl";
      this.Size = new System.Drawing.Size(576, 456);
      this.panelSurveyors.ResumeLayout(false);
      this.panelSubjects.ResumeLayout(false);
      this.panelSubjectDetails.ResumeLayout(false);
      this.ResumeLayout(false);

    }
		#endregion

		public void Init(SurveyEngine inEngine) 
		{
			// Fill the surveyor list first, because the loop below reads its items and would find
			// nothing to prepare otherwise.
			listViewSurveyors.Init(inEngine.InstanceID);
			// The foreach casts every item to SurveyorItem, so any other item type in the list
			// throws InvalidCastException.
			foreach (SurveyorItem sv in listViewSurveyors.Items)
			{
				// Every item is given the same panelSubjects.
				sv.InitListView(inEngine, panelSubjects);
			}

		}

		/// <summary>Sends the changed assignments of every surveyor to the server.</summary>
		public bool CommitChanges()
		{
			// Returns whatever the list view reports, unchanged.
			return listViewSurveyors.CommitChangesNew();
		}

		/// <summary>Picks the selected surveyor's subjects from the subject stores.</summary>
		public void ModifySelectedAssignment()
		{
			listViewSurveyors.ModifySelectedAssignment();
		}

	}
}
