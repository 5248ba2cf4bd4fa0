/*
 * A dialog listing the surveys assigned to a user, including those reached through a group, with
 * one row per survey. The constructor builds the list once from the user's effective assignments,
 * and each row is an AssigmentListViewItem that looks up client and project names and marks user
 * or group assignments with an icon.
 */
using System;
using System.Windows.Forms;

using SurveyToGo.ClientInterface.Security;
using SurveyToGo.ClientInterface.Instances;
using System.Collections.Generic;

namespace EVVAVEL.OperatorConsole.Users
{
    /// <summary>
    /// Shows the assigned surveys of the given user, including group assignments
    /// </summary>
    public class ViewAssigments : Form
    {
        private IUser mUser;

        public ViewAssigments(IUser inUser)
        {
            InitializeComponent();
             
            mUser = inUser;

            InitListView();
            
        }//ctor

		private void InitListView()
		{
			// Survey IDs already shown; only the first assignment per survey in the returned array
			// gets a row, so a survey assigned both directly and through a group is listed once.
			List<Guid> addedIds = new List<Guid>();
			listSurveys.Items.Clear();
		
			// Any exception stops the filling silently, leaving whatever rows were already added.
			try
			{
			
			IAssignedItemInfo[] infos = mUser.Assignments.GetEffectiveAssginedItems();
		
			if(infos != null)
			{
				foreach(IAssignedItemInfo info in infos)
				{
					if (false == addedIds.Contains(info.SurveyID))
					{
						addedIds.Add(info.SurveyID);
						listSurveys.Items.Add(new AssigmentListViewItem(info));
					}
				}
			}
			}
			catch{}
		}//InitListView

        /// <summary>
        /// components holds imageList1, so disposing it also releases the image list.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewAssigments));
            this.label1 = new System.Windows.Forms.Label();
            this.listSurveys = new System.Windows.Forms.ListView();
            this.colIcon = new System.Windows.Forms.ColumnHeader();
            this.colSurveyName = new System.Windows.Forms.ColumnHeader();
            this.colGroupName = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.colClientName = new System.Windows.Forms.ColumnHeader();
            this.colProjectName = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 23);
            this.label1.TabIndex = 1;
            this.label1.Text = "Assigned Surveys:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // listSurveys
            // 
            this.listSurveys.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listSurveys.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colIcon,
            this.colClientName,
            this.colProjectName,
            this.colSurveyName,
            this.colGroupName});
            this.listSurveys.FullRowSelect = true;
            this.listSurveys.HideSelection = false;
            this.listSurveys.Location = new System.Drawing.Point(15, 35);
            this.listSurveys.MultiSelect = false;
            this.listSurveys.Name = "listSurveys";
            this.listSurveys.Size = new System.Drawing.Size(546, 319);
            this.listSurveys.SmallImageList = this.imageList1;
            this.listSurveys.TabIndex = 2;
            this.listSurveys.UseCompatibleStateImageBehavior = false;
            this.listSurveys.View = System.Windows.Forms.View.Details;
            // 
            // colIcon
            // 
            this.colIcon.Text = "";
            this.colIcon.Width = 20;
            // 
            // colSurveyName
            // 
            this.colSurveyName.Text = "Survey Name";
            this.colSurveyName.Width = 166;
            // 
            // colGroupName
            // 
            this.colGroupName.Text = "Group Name";
            this.colGroupName.Width = 99;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "user.ico");
            this.imageList1.Images.SetKeyName(1, "group.ico");
            // 
            // colClientName
            // 
            this.colClientName.Text = "Client Name";
            this.colClientName.Width = 118;
            // 
            // colProjectName
            // 
            this.colProjectName.Text = "Project Name";
            this.colProjectName.Width = 128;
            // 
            // ViewAssigments
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(573, 366);
            this.Controls.Add(this.listSurveys);
            this.Controls.Add(this.label1);
            this.MinimizeBox = false;
            this.Name = "ViewAssigments";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Assignments";
            this.ResumeLayout(false);

		}
        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListView listSurveys;
        private System.Windows.Forms.ColumnHeader colSurveyName;
        private System.Windows.Forms.ColumnHeader colGroupName;
        private System.Windows.Forms.ImageList imageList1;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ColumnHeader colIcon;
        private System.Windows.Forms.ColumnHeader colClientName;
        private System.Windows.Forms.ColumnHeader colProjectName;
	}//ViewAssigments

	class AssigmentListViewItem : ListViewItem
	{
		private IAssignedItemInfo mAssignInfo = null;

		public AssigmentListViewItem(IAssignedItemInfo inAssignInfo) : base()
		{
			mAssignInfo = inAssignInfo;
			BuildItem();
		}//ctor

		private void BuildItem()
		{
			string projectName = String.Empty;
			string clientName = String.Empty;

			// Both names start empty and stay empty when the lookup leaves them unchanged.
			StaticUtils.GetSafeProjectAndClientNamesFromCache(mAssignInfo.SurveyID, ref clientName, ref projectName);
			
			// Client and Project
			this.SubItems.Add(projectName);
			this.SubItems.Add(clientName);

			this.SubItems.Add(mAssignInfo.SurveyName);

			// Image 0 is the user icon and image 1 the group icon in imageList1; only group rows
			// get a group name sub-item.
			if (mAssignInfo.IsUser)
			{
				this.ImageIndex = 0;
			}
			else

			{
				this.ImageIndex = 1;

				// add the group name
				this.SubItems.Add(mAssignInfo.GroupName);
			}
		}//BuildItem


	}//AssigmentListViewItem
}//namespace
