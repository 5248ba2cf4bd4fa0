namespace EVVAVEL.OperatorConsole
{
    partial class TransferHelper
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabIsSurveyor = new System.Windows.Forms.TabPage();
            this.btnLoadIsSurveyors = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.lstIsSurveyorGroups = new System.Windows.Forms.CheckedListBox();
            this.lblIsSurveyorGroups = new System.Windows.Forms.Label();
            this.lstIsSurveyorUsers = new System.Windows.Forms.CheckedListBox();
            this.lblIsSurveyorsUsers = new System.Windows.Forms.Label();
            this.tabSimpleProjects = new System.Windows.Forms.TabPage();
            this.btnSimpleLoadLists = new System.Windows.Forms.Button();
            this.btnSimpleUpdate = new System.Windows.Forms.Button();
            this.txtSimpleProject = new System.Windows.Forms.TextBox();
            this.lblSimpleProject = new System.Windows.Forms.Label();
            this.txtSimpleClient = new System.Windows.Forms.TextBox();
            this.ddlSimpleClients = new System.Windows.Forms.ComboBox();
            this.lblSimpleClient = new System.Windows.Forms.Label();
            this.lblSimpleSurveys = new System.Windows.Forms.Label();
            this.lstSimpleSurveys = new System.Windows.Forms.CheckedListBox();
            this.btnSingleSurvey = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabIsSurveyor.SuspendLayout();
            this.tabSimpleProjects.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabIsSurveyor);
            this.tabControl1.Controls.Add(this.tabSimpleProjects);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(476, 375);
            this.tabControl1.TabIndex = 0;
            // 
            // tabIsSurveyor
            // 
            this.tabIsSurveyor.Controls.Add(this.btnLoadIsSurveyors);
            this.tabIsSurveyor.Controls.Add(this.btnUpdate);
            this.tabIsSurveyor.Controls.Add(this.lstIsSurveyorGroups);
            this.tabIsSurveyor.Controls.Add(this.lblIsSurveyorGroups);
            this.tabIsSurveyor.Controls.Add(this.lstIsSurveyorUsers);
            this.tabIsSurveyor.Controls.Add(this.lblIsSurveyorsUsers);
            this.tabIsSurveyor.Location = new System.Drawing.Point(4, 22);
            this.tabIsSurveyor.Name = "tabIsSurveyor";
            this.tabIsSurveyor.Padding = new System.Windows.Forms.Padding(3);
            this.tabIsSurveyor.Size = new System.Drawing.Size(468, 349);
            this.tabIsSurveyor.TabIndex = 0;
            this.tabIsSurveyor.Text = "Is Surveyor";
            this.tabIsSurveyor.UseVisualStyleBackColor = true;
            // 
            // btnLoadIsSurveyors
            // 
            this.btnLoadIsSurveyors.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLoadIsSurveyors.Location = new System.Drawing.Point(304, 318);
            this.btnLoadIsSurveyors.Name = "btnLoadIsSurveyors";
            this.btnLoadIsSurveyors.Size = new System.Drawing.Size(75, 23);
            this.btnLoadIsSurveyors.TabIndex = 5;
            this.btnLoadIsSurveyors.Text = "Load Lists";
            this.btnLoadIsSurveyors.UseVisualStyleBackColor = true;
            this.btnLoadIsSurveyors.Click += new System.EventHandler(this.btnLoadIsSurveyors_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdate.Location = new System.Drawing.Point(385, 318);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(75, 23);
            this.btnUpdate.TabIndex = 4;
            this.btnUpdate.Text = "Update";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // lstIsSurveyorGroups
            // 
            this.lstIsSurveyorGroups.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.lstIsSurveyorGroups.CheckOnClick = true;
            this.lstIsSurveyorGroups.FormattingEnabled = true;
            this.lstIsSurveyorGroups.Location = new System.Drawing.Point(233, 24);
            this.lstIsSurveyorGroups.Name = "lstIsSurveyorGroups";
            this.lstIsSurveyorGroups.Size = new System.Drawing.Size(195, 274);
            this.lstIsSurveyorGroups.Sorted = true;
            this.lstIsSurveyorGroups.TabIndex = 3;
            // 
            // lblIsSurveyorGroups
            // 
            this.lblIsSurveyorGroups.AutoSize = true;
            this.lblIsSurveyorGroups.Location = new System.Drawing.Point(230, 3);
            this.lblIsSurveyorGroups.Name = "lblIsSurveyorGroups";
            this.lblIsSurveyorGroups.Size = new System.Drawing.Size(44, 13);
            this.lblIsSurveyorGroups.TabIndex = 2;
            this.lblIsSurveyorGroups.Text = "Groups:";
            // 
            // lstIsSurveyorUsers
            // 
            this.lstIsSurveyorUsers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.lstIsSurveyorUsers.CheckOnClick = true;
            this.lstIsSurveyorUsers.FormattingEnabled = true;
            this.lstIsSurveyorUsers.Location = new System.Drawing.Point(11, 24);
            this.lstIsSurveyorUsers.Name = "lstIsSurveyorUsers";
            this.lstIsSurveyorUsers.Size = new System.Drawing.Size(195, 274);
            this.lstIsSurveyorUsers.Sorted = true;
            this.lstIsSurveyorUsers.TabIndex = 1;
            // 
            // lblIsSurveyorsUsers
            // 
            this.lblIsSurveyorsUsers.AutoSize = true;
            this.lblIsSurveyorsUsers.Location = new System.Drawing.Point(8, 3);
            this.lblIsSurveyorsUsers.Name = "lblIsSurveyorsUsers";
            this.lblIsSurveyorsUsers.Size = new System.Drawing.Size(37, 13);
            this.lblIsSurveyorsUsers.TabIndex = 0;
            this.lblIsSurveyorsUsers.Text = "Users:";
            // 
            // tabSimpleProjects
            // 
            this.tabSimpleProjects.Controls.Add(this.btnSingleSurvey);
            this.tabSimpleProjects.Controls.Add(this.btnSimpleLoadLists);
            this.tabSimpleProjects.Controls.Add(this.btnSimpleUpdate);
            this.tabSimpleProjects.Controls.Add(this.txtSimpleProject);
            this.tabSimpleProjects.Controls.Add(this.lblSimpleProject);
            this.tabSimpleProjects.Controls.Add(this.txtSimpleClient);
            this.tabSimpleProjects.Controls.Add(this.ddlSimpleClients);
            this.tabSimpleProjects.Controls.Add(this.lblSimpleClient);
            this.tabSimpleProjects.Controls.Add(this.lblSimpleSurveys);
            this.tabSimpleProjects.Controls.Add(this.lstSimpleSurveys);
            this.tabSimpleProjects.Location = new System.Drawing.Point(4, 22);
            this.tabSimpleProjects.Name = "tabSimpleProjects";
            this.tabSimpleProjects.Padding = new System.Windows.Forms.Padding(3);
            this.tabSimpleProjects.Size = new System.Drawing.Size(468, 349);
            this.tabSimpleProjects.TabIndex = 1;
            this.tabSimpleProjects.Text = "Simple Projects";
            this.tabSimpleProjects.UseVisualStyleBackColor = true;
            // 
            // btnSimpleLoadLists
            // 
            this.btnSimpleLoadLists.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSimpleLoadLists.Location = new System.Drawing.Point(290, 318);
            this.btnSimpleLoadLists.Name = "btnSimpleLoadLists";
            this.btnSimpleLoadLists.Size = new System.Drawing.Size(75, 23);
            this.btnSimpleLoadLists.TabIndex = 9;
            this.btnSimpleLoadLists.Text = "Load Lists";
            this.btnSimpleLoadLists.UseVisualStyleBackColor = true;
            this.btnSimpleLoadLists.Click += new System.EventHandler(this.btnSimpleLoadLists_Click);
            // 
            // btnSimpleUpdate
            // 
            this.btnSimpleUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSimpleUpdate.Location = new System.Drawing.Point(371, 318);
            this.btnSimpleUpdate.Name = "btnSimpleUpdate";
            this.btnSimpleUpdate.Size = new System.Drawing.Size(75, 23);
            this.btnSimpleUpdate.TabIndex = 8;
            this.btnSimpleUpdate.Text = "Update";
            this.btnSimpleUpdate.UseVisualStyleBackColor = true;
            this.btnSimpleUpdate.Click += new System.EventHandler(this.btnSimpleUpdate_Click);
            // 
            // txtSimpleProject
            // 
            this.txtSimpleProject.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSimpleProject.Location = new System.Drawing.Point(292, 124);
            this.txtSimpleProject.Name = "txtSimpleProject";
            this.txtSimpleProject.Size = new System.Drawing.Size(154, 20);
            this.txtSimpleProject.TabIndex = 7;
            // 
            // lblSimpleProject
            // 
            this.lblSimpleProject.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSimpleProject.AutoSize = true;
            this.lblSimpleProject.Location = new System.Drawing.Point(289, 105);
            this.lblSimpleProject.Name = "lblSimpleProject";
            this.lblSimpleProject.Size = new System.Drawing.Size(43, 13);
            this.lblSimpleProject.TabIndex = 5;
            this.lblSimpleProject.Text = "Project:";
            // 
            // txtSimpleClient
            // 
            this.txtSimpleClient.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSimpleClient.Location = new System.Drawing.Point(292, 69);
            this.txtSimpleClient.Name = "txtSimpleClient";
            this.txtSimpleClient.Size = new System.Drawing.Size(154, 20);
            this.txtSimpleClient.TabIndex = 4;
            // 
            // ddlSimpleClients
            // 
            this.ddlSimpleClients.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ddlSimpleClients.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlSimpleClients.FormattingEnabled = true;
            this.ddlSimpleClients.Location = new System.Drawing.Point(292, 42);
            this.ddlSimpleClients.Name = "ddlSimpleClients";
            this.ddlSimpleClients.Size = new System.Drawing.Size(154, 21);
            this.ddlSimpleClients.TabIndex = 3;
            // 
            // lblSimpleClient
            // 
            this.lblSimpleClient.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSimpleClient.AutoSize = true;
            this.lblSimpleClient.Location = new System.Drawing.Point(289, 24);
            this.lblSimpleClient.Name = "lblSimpleClient";
            this.lblSimpleClient.Size = new System.Drawing.Size(54, 13);
            this.lblSimpleClient.TabIndex = 2;
            this.lblSimpleClient.Text = "Customer:";
            // 
            // lblSimpleSurveys
            // 
            this.lblSimpleSurveys.AutoSize = true;
            this.lblSimpleSurveys.Location = new System.Drawing.Point(8, 3);
            this.lblSimpleSurveys.Name = "lblSimpleSurveys";
            this.lblSimpleSurveys.Size = new System.Drawing.Size(48, 13);
            this.lblSimpleSurveys.TabIndex = 1;
            this.lblSimpleSurveys.Text = "Surveys:";
            // 
            // lstSimpleSurveys
            // 
            this.lstSimpleSurveys.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lstSimpleSurveys.CheckOnClick = true;
            this.lstSimpleSurveys.FormattingEnabled = true;
            this.lstSimpleSurveys.Location = new System.Drawing.Point(11, 24);
            this.lstSimpleSurveys.Name = "lstSimpleSurveys";
            this.lstSimpleSurveys.Size = new System.Drawing.Size(264, 259);
            this.lstSimpleSurveys.Sorted = true;
            this.lstSimpleSurveys.TabIndex = 0;
            // 
            // btnSingleSurvey
            // 
            this.btnSingleSurvey.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSingleSurvey.Location = new System.Drawing.Point(290, 289);
            this.btnSingleSurvey.Name = "btnSingleSurvey";
            this.btnSingleSurvey.Size = new System.Drawing.Size(156, 23);
            this.btnSingleSurvey.TabIndex = 10;
            this.btnSingleSurvey.Text = "Create Single Survey Projects";
            this.btnSingleSurvey.UseVisualStyleBackColor = true;
            this.btnSingleSurvey.Click += new System.EventHandler(this.btnSingleSurvey_Click);
            // 
            // TransferHelper
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(476, 375);
            this.Controls.Add(this.tabControl1);
            this.Name = "TransferHelper";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Transfer Helper";
            this.tabControl1.ResumeLayout(false);
            this.tabIsSurveyor.ResumeLayout(false);
            this.tabIsSurveyor.PerformLayout();
            this.tabSimpleProjects.ResumeLayout(false);
            this.tabSimpleProjects.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabIsSurveyor;
        private System.Windows.Forms.TabPage tabSimpleProjects;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.CheckedListBox lstIsSurveyorGroups;
        private System.Windows.Forms.Label lblIsSurveyorGroups;
        private System.Windows.Forms.CheckedListBox lstIsSurveyorUsers;
        private System.Windows.Forms.Label lblIsSurveyorsUsers;
        private System.Windows.Forms.Button btnLoadIsSurveyors;
        private System.Windows.Forms.TextBox txtSimpleClient;
        private System.Windows.Forms.ComboBox ddlSimpleClients;
        private System.Windows.Forms.Label lblSimpleClient;
        private System.Windows.Forms.Label lblSimpleSurveys;
        private System.Windows.Forms.CheckedListBox lstSimpleSurveys;
        private System.Windows.Forms.TextBox txtSimpleProject;
        private System.Windows.Forms.Label lblSimpleProject;
        private System.Windows.Forms.Button btnSimpleLoadLists;
        private System.Windows.Forms.Button btnSimpleUpdate;
        private System.Windows.Forms.Button btnSingleSurvey;
    }
}
