/*
 * Shows a modal dialog that copies an existing project to a chosen client under a new name. The
 * caller constructs it, calls Init with the provider, the source project and the source client,
 * then shows it. Init loads the client drop-down from the provider and preselects the source
 * client. On Load, the panel of location, hierarchy, notification and rule options is hidden for
 * Simple projects. The OK handler checks the name and the client, then SaveACopy passes them and
 * all ten checkbox values to a project manager. Only a successful copy closes the dialog with
 * DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using ALVATRA;

namespace EVVAVEL.OperatorConsole.Projects
{
    /// <summary>
    /// This form is used for allowing operator to copy a project (to another client).
    /// </summary>
    public class CopyProject : Form
    {
        #region Windows Designer Members

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Drop-down list style lets the operator pick only one of the loaded SOClient items. With
        /// no DisplayMember set, each item shows its ToString text.
        /// </summary>
        private ComboBox ddlClients;
        private Label lblTitle;
        private Label lblClient;
        private TextBox txtProjectName;
        private Label lblProjectName;
        private CheckBox chkCopyRights;
        private CheckBox chkUseLocation;
        private CheckBox chkCopyLocation;
        private CheckBox chkUseHierarchy;
        private CheckBox chkCopyHierarchy;
        private CheckBox chkCopyActiveSurveys;
        private CheckBox chkCopyNotifications;
        private CheckBox chkCopyRules;
        private CheckBox chkCopySurveyors;
        private CheckBox chkCopyRounds;
        private Button btnCreateCopy;
        private Button btnCancel;
        /// <summary>
        /// Groups six option checkboxes so that one Visible change on Load hides them all together.
        /// </summary>
        private Panel pnlFullProject;

        #endregion Windows Designer Members

        /// <summary>
        /// These three fields are set only by Init and stay null until it runs.
        /// </summary>
        private SOProject mOrigProject;
        private SOClient mOrigClient;
        private ALVATRAProvider mALVATRA;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every checkbox starts checked, so by default every copy option is on. OK is wired to
        /// btnCreateCopy_Click. Cancel carries DialogResult.Cancel and is also the form's
        /// CancelButton, so it and the Esc key close the dialog without copying.
        /// </summary>
        private void InitializeComponent()
        {
            this.ddlClients = new System.Windows.Forms.ComboBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblClient = new System.Windows.Forms.Label();
            this.txtProjectName = new System.Windows.Forms.TextBox();
            this.lblProjectName = new System.Windows.Forms.Label();
            this.chkCopyRights = new System.Windows.Forms.CheckBox();
            this.chkUseLocation = new System.Windows.Forms.CheckBox();
            this.chkCopyLocation = new System.Windows.Forms.CheckBox();
            this.chkUseHierarchy = new System.Windows.Forms.CheckBox();
            this.chkCopyHierarchy = new System.Windows.Forms.CheckBox();
            this.chkCopyActiveSurveys = new System.Windows.Forms.CheckBox();
            this.chkCopyNotifications = new System.Windows.Forms.CheckBox();
            this.chkCopyRules = new System.Windows.Forms.CheckBox();
            this.chkCopySurveyors = new System.Windows.Forms.CheckBox();
            this.chkCopyRounds = new System.Windows.Forms.CheckBox();
            this.btnCreateCopy = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlFullProject = new System.Windows.Forms.Panel();
            this.pnlFullProject.SuspendLayout();
            this.SuspendLayout();
            // 
            // ddlClients
            // 
            this.ddlClients.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlClients.FormattingEnabled = true;
            this.ddlClients.Location = new System.Drawing.Point(112, 77);
            this.ddlClients.Name = "ddlClients";
            this.ddlClients.Size = new System.Drawing.Size(187, 21);
            this.ddlClients.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(15, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(257, 52);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "Choose the customer you wish to copy the project to.\r\nChoose the new project name" +
                ".\r\nSet the copy options and actions.\r\nPress OK to create the new project.";
            // 
            // lblClient
            // 
            this.lblClient.AutoSize = true;
            this.lblClient.Location = new System.Drawing.Point(15, 80);
            this.lblClient.Name = "lblClient";
            this.lblClient.Size = new System.Drawing.Size(51, 13);
            this.lblClient.TabIndex = 2;
            this.lblClient.Text = "Customer";
            // 
            // txtProjectName
            // 
            this.txtProjectName.Location = new System.Drawing.Point(112, 104);
            this.txtProjectName.Name = "txtProjectName";
            this.txtProjectName.Size = new System.Drawing.Size(187, 20);
            this.txtProjectName.TabIndex = 1;
            // 
            // lblProjectName
            // 
            this.lblProjectName.AutoSize = true;
            this.lblProjectName.Location = new System.Drawing.Point(15, 107);
            this.lblProjectName.Name = "lblProjectName";
            this.lblProjectName.Size = new System.Drawing.Size(71, 13);
            this.lblProjectName.TabIndex = 4;
            this.lblProjectName.Text = "Project Name";
            // 
            // chkCopyRights
            // 
            this.chkCopyRights.AutoSize = true;
            this.chkCopyRights.Checked = true;
            this.chkCopyRights.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCopyRights.Location = new System.Drawing.Point(18, 130);
            this.chkCopyRights.Name = "chkCopyRights";
            this.chkCopyRights.Size = new System.Drawing.Size(206, 17);
            this.chkCopyRights.TabIndex = 2;
            this.chkCopyRights.Text = "Copy security settings and permissions";
            this.chkCopyRights.UseVisualStyleBackColor = true;
            // 
            // chkUseLocation
            // 
            this.chkUseLocation.AutoSize = true;
            this.chkUseLocation.Checked = true;
            this.chkUseLocation.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUseLocation.Location = new System.Drawing.Point(0, 3);
            this.chkUseLocation.Name = "chkUseLocation";
            this.chkUseLocation.Size = new System.Drawing.Size(167, 17);
            this.chkUseLocation.TabIndex = 3;
            this.chkUseLocation.Text = "Attach new project to location";
            this.chkUseLocation.UseVisualStyleBackColor = true;
            // 
            // chkCopyLocation
            // 
            this.chkCopyLocation.AutoSize = true;
            this.chkCopyLocation.Checked = true;
            this.chkCopyLocation.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCopyLocation.Location = new System.Drawing.Point(0, 26);
            this.chkCopyLocation.Name = "chkCopyLocation";
            this.chkCopyLocation.Size = new System.Drawing.Size(181, 17);
            this.chkCopyLocation.TabIndex = 4;
            this.chkCopyLocation.Text = "Make a new copy of the location";
            this.chkCopyLocation.UseVisualStyleBackColor = true;
            // 
            // chkUseHierarchy
            // 
            this.chkUseHierarchy.AutoSize = true;
            this.chkUseHierarchy.Checked = true;
            this.chkUseHierarchy.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUseHierarchy.Location = new System.Drawing.Point(0, 49);
            this.chkUseHierarchy.Name = "chkUseHierarchy";
            this.chkUseHierarchy.Size = new System.Drawing.Size(173, 17);
            this.chkUseHierarchy.TabIndex = 5;
            this.chkUseHierarchy.Text = "Attach new project to hierarchy";
            this.chkUseHierarchy.UseVisualStyleBackColor = true;
            // 
            // chkCopyHierarchy
            // 
            this.chkCopyHierarchy.AutoSize = true;
            this.chkCopyHierarchy.Checked = true;
            this.chkCopyHierarchy.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCopyHierarchy.Location = new System.Drawing.Point(0, 72);
            this.chkCopyHierarchy.Name = "chkCopyHierarchy";
            this.chkCopyHierarchy.Size = new System.Drawing.Size(187, 17);
            this.chkCopyHierarchy.TabIndex = 6;
            this.chkCopyHierarchy.Text = "Make a new copy of the hierarchy";
            this.chkCopyHierarchy.UseVisualStyleBackColor = true;
            // 
            // chkCopyActiveSurveys
            // 
            this.chkCopyActiveSurveys.AutoSize = true;
            this.chkCopyActiveSurveys.Checked = true;
            this.chkCopyActiveSurveys.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCopyActiveSurveys.Location = new System.Drawing.Point(18, 153);
            this.chkCopyActiveSurveys.Name = "chkCopyActiveSurveys";
            this.chkCopyActiveSurveys.Size = new System.Drawing.Size(121, 17);
            this.chkCopyActiveSurveys.TabIndex = 7;
            this.chkCopyActiveSurveys.Text = "Copy active surveys";
            this.chkCopyActiveSurveys.UseVisualStyleBackColor = true;
            // 
            // chkCopyNotifications
            // 
            this.chkCopyNotifications.AutoSize = true;
            this.chkCopyNotifications.Checked = true;
            this.chkCopyNotifications.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCopyNotifications.Location = new System.Drawing.Point(0, 94);
            this.chkCopyNotifications.Name = "chkCopyNotifications";
            this.chkCopyNotifications.Size = new System.Drawing.Size(109, 17);
            this.chkCopyNotifications.TabIndex = 8;
            this.chkCopyNotifications.Text = "Copy notifications";
            this.chkCopyNotifications.UseVisualStyleBackColor = true;
            // 
            // chkCopyRules
            // 
            this.chkCopyRules.AutoSize = true;
            this.chkCopyRules.Checked = true;
            this.chkCopyRules.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCopyRules.Location = new System.Drawing.Point(0, 117);
            this.chkCopyRules.Name = "chkCopyRules";
            this.chkCopyRules.Size = new System.Drawing.Size(75, 17);
            this.chkCopyRules.TabIndex = 9;
            this.chkCopyRules.Text = "Copy rules";
            this.chkCopyRules.UseVisualStyleBackColor = true;
            // 
            // chkCopySurveyors
            // 
            this.chkCopySurveyors.AutoSize = true;
            this.chkCopySurveyors.Checked = true;
            this.chkCopySurveyors.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCopySurveyors.Location = new System.Drawing.Point(18, 176);
            this.chkCopySurveyors.Name = "chkCopySurveyors";
            this.chkCopySurveyors.Size = new System.Drawing.Size(98, 17);
            this.chkCopySurveyors.TabIndex = 10;
            this.chkCopySurveyors.Text = "Copy surveyors";
            this.chkCopySurveyors.UseVisualStyleBackColor = true;
            // 
            // chkCopyRounds
            // 
            this.chkCopyRounds.AutoSize = true;
            this.chkCopyRounds.Checked = true;
            this.chkCopyRounds.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCopyRounds.Location = new System.Drawing.Point(18, 199);
            this.chkCopyRounds.Name = "chkCopyRounds";
            this.chkCopyRounds.Size = new System.Drawing.Size(85, 17);
            this.chkCopyRounds.TabIndex = 11;
            this.chkCopyRounds.Text = "Copy rounds";
            this.chkCopyRounds.UseVisualStyleBackColor = true;
            // 
            // btnCreateCopy
            // 
            this.btnCreateCopy.Location = new System.Drawing.Point(151, 365);
            this.btnCreateCopy.Name = "btnCreateCopy";
            this.btnCreateCopy.Size = new System.Drawing.Size(78, 23);
            this.btnCreateCopy.TabIndex = 12;
            this.btnCreateCopy.Text = "OK";
            this.btnCreateCopy.UseVisualStyleBackColor = true;
            this.btnCreateCopy.Click += new System.EventHandler(this.btnCreateCopy_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(243, 365);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(78, 23);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // pnlFullProject
            // 
            this.pnlFullProject.Controls.Add(this.chkUseLocation);
            this.pnlFullProject.Controls.Add(this.chkCopyLocation);
            this.pnlFullProject.Controls.Add(this.chkUseHierarchy);
            this.pnlFullProject.Controls.Add(this.chkCopyHierarchy);
            this.pnlFullProject.Controls.Add(this.chkCopyNotifications);
            this.pnlFullProject.Controls.Add(this.chkCopyRules);
            this.pnlFullProject.Location = new System.Drawing.Point(18, 219);
            this.pnlFullProject.Name = "pnlFullProject";
            this.pnlFullProject.Size = new System.Drawing.Size(200, 137);
            this.pnlFullProject.TabIndex = 14;
            // 
            // CopyProject
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(333, 400);
            this.Controls.Add(this.pnlFullProject);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnCreateCopy);
            this.Controls.Add(this.chkCopyRounds);
            this.Controls.Add(this.chkCopySurveyors);
            this.Controls.Add(this.chkCopyActiveSurveys);
            this.Controls.Add(this.chkCopyRights);
            this.Controls.Add(this.lblProjectName);
            this.Controls.Add(this.txtProjectName);
            this.Controls.Add(this.lblClient);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.ddlClients);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CopyProject";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Copy Project";
            this.Load += new System.EventHandler(CopyProject_Load);
            this.pnlFullProject.ResumeLayout(false);
            this.pnlFullProject.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public CopyProject()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The method initializes this dialog.
        /// </summary>
        /// <param name="inALVATRA">ALVATRA handle, for various actions.</param>
        /// <param name="inOrigProject">The original project parent object.</param>
        public void Init(ALVATRAProvider inALVATRA, SOProject inOrigProject, SOClient inOrigClient)
        {
            // Init must be called before the dialog is shown, because the Load handler reads
            // mOrigProject and FillClientsList uses mALVATRA and mOrigClient.
            mALVATRA = inALVATRA;
            mOrigProject = inOrigProject;
            mOrigClient = inOrigClient;
            FillClientsList();
        }

        /// <summary>
        /// The method fills the client list.
        /// </summary>
        private void FillClientsList()
        {
            // Clearing first keeps a second Init call from adding the clients twice.
            ddlClients.Items.Clear();
            SOClient[] clients;
            string strErr;
            // If GetClients fails, the list stays empty and strErr is dropped, so the OK handler
            // then reports that no client is chosen.
            if (mALVATRA.GetClients(true, out clients, out strErr))
            {
                foreach (SOClient client in clients)
                {
                    // Items.Add returns the new item's index, which is used below to select it.
                    int i = ddlClients.Items.Add(client);
                    // The original client is preselected. If it is not in the returned list,
                    // nothing is selected.
                    if (client.ClientId == mOrigClient.ClientId)
                    {
                        // If several returned clients share the original ClientId, the last one
                        // added stays selected.
                        ddlClients.SelectedIndex = i;
                    }
                }
            }
        }

        /// <summary>
        /// The method saves a copy of the project, using the project manager.
        /// </summary>
        /// <param name="inDestClient">The client to copy the project to.</param>
        /// <param name="inProjectName">The name of the new project.</param>
        private bool SaveACopy(SOClient inDestClient, string inProjectName)
        {
            bool bRes = false;

            // A new manager is built on the shared provider for each copy attempt.
            ASProjectManager projManager = new ASProjectManager(mALVATRA);
            // The wait cursor is reset in the finally block, so it is restored even when the copy
            // throws.
            Cursor = Cursors.WaitCursor;

            try
            {
                // The flags follow the manager's parameter order. A fixed false sits between the
                // surveyors and rounds flags, and no checkbox sets it.
                if (projManager.CreateCopyOfProject(mOrigProject, inProjectName, inDestClient, chkCopyRights.Checked,
                    chkUseLocation.Checked, chkCopyLocation.Checked, chkUseHierarchy.Checked, chkCopyHierarchy.Checked, chkCopyActiveSurveys.Checked,
                    chkCopyNotifications.Checked, chkCopyRules.Checked, chkCopySurveyors.Checked, false, chkCopyRounds.Checked, out string strErr))
                {
                    MessageBox.Show("Finished copying project successfully");
                    bRes = true;
                }
                else
                {
                    // On failure the text the manager returned through strErr is shown as it is.
                    MessageBox.Show(strErr);
                }
            }
            catch (Exception)
            {
                // Exception details are not shown, only this generic message, and the method
                // returns false.
                MessageBox.Show("Unexpected error while copying project");
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            // This is true only when the manager reported success and nothing threw.
            return bRes;
        }

        /// <summary>
        /// Event when button is clicked.
        /// </summary>
        private void btnCreateCopy_Click(object sender, EventArgs e)
        {
            bool bOk = true;
            // A name made only of whitespace counts as empty, and the trimmed name is what gets
            // saved.
            if (string.IsNullOrEmpty(txtProjectName.Text.Trim()))
            {
                MessageBox.Show("Please fill project name");
                bOk = false;
            }

            // The client is checked only after the name passes, so the operator sees one message
            // at a time.
            if (bOk && ddlClients.SelectedIndex == -1)
            {
                MessageBox.Show("Please choose destination client");
                bOk = false;
            }

            // Every item added by FillClientsList is an SOClient, so this cast yields the chosen
            // client.
            if (bOk && SaveACopy(ddlClients.SelectedItem as SOClient, txtProjectName.Text.Trim()))
            {
                // Setting DialogResult closes the modal dialog. On a failed copy it stays open so
                // the operator can change options and retry.
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Load runs when the dialog is first shown, after Init has set mOrigProject.
        /// </summary>
        private void CopyProject_Load(object sender, EventArgs e)
        {
            // Hiding the panel leaves its checkboxes in their designer default (checked), and
            // SaveACopy still passes their Checked values for online projects.
            if (mOrigProject.ProjectType == eProjectType.Simple)
            {
                pnlFullProject.Visible = false;
            }
        }
    }
}
