/*
 * A dialog that either creates a new survey from an Excel file and a server-side survey template,
 * or rebuilds the data of an existing survey. The constructor used sets the mode. Load fills the
 * project list, and choosing a project (or passing one in) loads that project's templates and
 * transactions and enables the inputs. The create click builds a Main.SurveyCreator and routes its
 * progress events to the two progress bars and the status log. It then logs in, obtains a survey
 * ID, deserializes the template's transformation properties and calls CreateSurveyData. Finally it
 * attaches the new survey to the project or updates the existing survey's version, and exposes the
 * outcome through Successfull.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WebServiceTransformer
{
	/// <summary>
	/// Summary description for CreateNewForm.
	/// </summary>
	public class CreateNewForm : System.Windows.Forms.Form
	{
        private const string kConfigXMLsDirectory = "ConfigXMLsDirectory";

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.TextBox textBoxStatus;
        private System.Windows.Forms.OpenFileDialog openExcelFileDialog;
        private System.Windows.Forms.Button buttonCreateNew;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxSurveyName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ProgressBar pbProducts;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label labelEntireProcess;
        private System.Windows.Forms.ProgressBar pbEntireProcess;
        /// <summary>
        /// True when built with a folder ID and false when built with a survey ID; it decides
        /// between the create and update paths in loading, enabling and the click handler.
        /// </summary>
        private bool mNewSurvey;
        private Label labelInnerProcess;
        /// <summary>
        /// Set only by the survey-ID constructor; in update mode it is the survey whose data is
        /// rebuilt and whose GUID names the cache file.
        /// </summary>
        private System.Guid mSurveyID;
        private ALVATRA.ALVATRAProvider mProvider;
        /// <summary>
        /// Filled from the project combo, from mDefaultProject, or in update mode from the loaded
        /// survey; template and transaction loading and AttachSurveysToProject all read it, so it
        /// must be set before they run.
        /// </summary>
        private System.Guid mProjectID;
        private System.Windows.Forms.ComboBox comboBoxConfigFile;
        private System.Windows.Forms.CheckBox checkBoxExpand;
        private System.Windows.Forms.Button buttonClose;
        /// <summary>
        /// Set only in update mode from the loaded survey; the click handler uses it to fetch the
        /// template instead of reading the config combo.
        /// </summary>
        private int mSurveyTemplateID;
        private System.Windows.Forms.ComboBox comboBoxProjects;
        private System.Windows.Forms.Label lblSelectProject;
        private System.Windows.Forms.ComboBox cmbTransaction;
        private System.Windows.Forms.Label label5;
        private SurveyToGo.ControlLib.FilePath filePath1;
        private System.ComponentModel.Container components;
        /// <summary>
        /// When non-null, LoadProjects hides the project picker and uses this project directly.
        /// </summary>
        private ALVATRA.SOProject mDefaultProject = null;

        /// <summary>
        /// Stays -1 when the survey-ID constructor is used; the value is passed unchanged to each
        /// Main.SurveyCreator.
        /// </summary>
        private int mFolderID = -1;

        /// <summary>
        /// Cleared at the start of each click, then set only by the final attach or version-update
        /// call, or cleared by an exception. Callers read it through Successfull after the dialog
        /// closes.
        /// </summary>
        private bool mSuccessfull = false;

        /// <summary>
        /// Read this after the dialog closes, because buttonClose sets DialogResult.OK whatever the
        /// outcome.
        /// </summary>
        public bool Successfull
        {
            get { return mSuccessfull; }
        }

        /// <summary>
        /// Chains to the folder constructor first, so the controls exist and new-survey mode is set
        /// before the default project is stored; the project is applied later, during Load.
        /// </summary>
        public CreateNewForm(int inFolderID, ALVATRA.SOProject inProject, ALVATRA.ALVATRAProvider inProvider)
            : this(inFolderID, inProvider)
        {
            this.mDefaultProject = inProject;
        }
        public CreateNewForm(int inFolderID, ALVATRA.ALVATRAProvider inProvider)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            mNewSurvey = true;
            this.mFolderID = inFolderID;
            this.mProvider = inProvider;
		}
        /// <summary>
        /// Update mode: no folder is given, so mFolderID keeps its -1 default.
        /// </summary>
        public CreateNewForm(Guid inSurveyID, ALVATRA.ALVATRAProvider inProvider)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            mNewSurvey = false;
            this.mSurveyID = inSurveyID;
            this.mProvider = inProvider;
        }
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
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

        /// <summary>
        /// The designer leaves checkBoxExpand checked, so unchecking it here raises CheckedChanged,
        /// which collapses the window to 325 and sets the button text to "Expand". Projects load
        /// before InitUpdateForm, so the update setup runs last and its disabling of the combos
        /// wins.
        /// </summary>
        private void CreateNewForm_Load(object sender, System.EventArgs e)
        {
            this.checkBoxExpand.Checked = false;
            LoadProjects();
            if (!mNewSurvey)
            {
                InitUpdateForm();
            }
        }

        /// <summary>
        /// Hides the name box, since an existing survey keeps its name. It looks the survey up by
        /// GUID and copies its project and template IDs only when exactly one survey comes back;
        /// otherwise this method does not enable the create button.
        /// </summary>
        private void InitUpdateForm()
        {
            this.Text = "Update Survey";
            this.buttonCreateNew.Text = "Update Survey";
            this.label3.Visible = false;
            this.textBoxSurveyName.Visible = false;
            this.comboBoxProjects.Enabled = false;

            string lError;
            ALVATRA.SOSurvey[] lSurverys;

            if (mProvider.GetSOSurveysByIDs(new System.Guid[] { mSurveyID }, out lSurverys, out lError))
            {
                if (lSurverys != null && lSurverys.Length == 1)
                {
                    this.mProjectID = lSurverys[0].ProjectID;
                    this.mSurveyTemplateID = lSurverys[0].SurveyTemplateID;

                    EnableFormAfterProjectSelection();
                }
               
            }

            // Disabled in every case, because in update mode the template comes from the survey
            // and no transaction is attached.
            this.comboBoxConfigFile.Enabled = false;
            this.cmbTransaction.Enabled = false;
        }

        /// <summary>
        /// Exceptions are swallowed, leaving the combo empty or partly filled; a provider failure
        /// is shown in a message box instead.
        /// </summary>
        private void LoadProjects()
        {

            try
            {
                if (this.mDefaultProject == null)
                {

                    string lErrorMessage = String.Empty;
                    ALVATRA.SOProject[] projects = null;
                    comboBoxProjects.Items.Clear();

                    if (mProvider.GetOrganizationProjects(out projects, out lErrorMessage))
                    {
                        foreach (ALVATRA.SOProject s in projects)
                        {
                            comboBoxProjects.Items.Add(s);
                        }
                        // With exactly one project, selecting it raises SelectedIndexChanged,
                        // which loads that project's templates and transactions without user
                        // action.
                        if (comboBoxProjects.Items.Count == 1)
                        {
                            comboBoxProjects.SelectedIndex = 0;
                        }
                    }
                    else
                    {
                        MessageBox.Show(lErrorMessage);
                    }
                }
                else
                {
                    // The picker is hidden, and the same setup as a combo selection runs directly.
                    this.lblSelectProject.Visible = false;
                    this.comboBoxProjects.Visible = false;
                    this.mProjectID = mDefaultProject.ID;
                    SetFormtWithNewProject();

                }


            }
            catch (Exception e) { e.ToString(); }
        }


        /// <summary>
        /// Templates and transactions are only needed when creating, because update mode reads its
        /// template from the survey.
        /// </summary>
        private void SetFormtWithNewProject()
        {
            if (this.mNewSurvey)
            {
                LoadConfigurations();
                this.LoadTransactions();
            }
            EnableFormAfterProjectSelection();
        }

        /// <summary>
        /// Rebuilds the template list for mProjectID each time the project changes; errors from the
        /// provider are shown, and exceptions are swallowed.
        /// </summary>
        private void LoadConfigurations()
        {
            try
            {

                comboBoxConfigFile.Items.Clear();
                string lErrorMessage = string.Empty;
                ALVATRA.SOSurveyTemplate[] templates = null;

                if (mProvider.GetProjectSurveyTemplate(mProjectID, out templates, out lErrorMessage))
                {


                    // A leading blank entry lets no template be chosen; the click handler's "as"
                    // cast turns it into null and reports "Please select the config file."
                    comboBoxConfigFile.Items.Add("");
                    foreach (ALVATRA.SOSurveyTemplate st in templates)
                    {
                        comboBoxConfigFile.Items.Add(st);
                    }

                    // Count 2 means the blank plus exactly one template, for example templates of
                    // length 1 giving ["", t], so t at index 1 is preselected.
                    if (comboBoxConfigFile.Items.Count == 2)
                    {
                        comboBoxConfigFile.SelectedIndex = 1;
                    }

                }
                else
                {
                    MessageBox.Show(lErrorMessage);
                }
            }
            catch (Exception e) { e.ToString(); }
        }

        /// <summary>
        /// Same pattern as LoadConfigurations, for the optional transaction list of the current
        /// project.
        /// </summary>
        private void LoadTransactions()
        {
            try
            {

                cmbTransaction.Items.Clear();
                string lErrorMessage = string.Empty;
                ALVATRA.SOTransaction[] transactions = null;

                if (mProvider.GetProjectTransactions(mProjectID, out transactions, out lErrorMessage))
                {


                    // The blank entry stands for "no transaction"; at attach time it becomes a
                    // null transaction ID.
                    cmbTransaction.Items.Add("");
                    foreach (ALVATRA.SOTransaction sot in transactions)
                    {
                        cmbTransaction.Items.Add(sot);
                    }

                    if (cmbTransaction.Items.Count == 2)
                    {
                        cmbTransaction.SelectedIndex = 1;
                    }

                }
                else
                {
                    MessageBox.Show(lErrorMessage);
                }
            }
            catch (Exception e) { e.ToString(); }
        }


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.panel1 = new System.Windows.Forms.Panel();
            this.filePath1 = new SurveyToGo.ControlLib.FilePath();
            this.cmbTransaction = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBoxProjects = new System.Windows.Forms.ComboBox();
            this.lblSelectProject = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.comboBoxConfigFile = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxSurveyName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonCreateNew = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.checkBoxExpand = new System.Windows.Forms.CheckBox();
            this.pbProducts = new System.Windows.Forms.ProgressBar();
            this.labelInnerProcess = new System.Windows.Forms.Label();
            this.pbEntireProcess = new System.Windows.Forms.ProgressBar();
            this.labelEntireProcess = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.textBoxStatus = new System.Windows.Forms.TextBox();
            this.openExcelFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.filePath1);
            this.panel1.Controls.Add(this.cmbTransaction);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.comboBoxProjects);
            this.panel1.Controls.Add(this.lblSelectProject);
            this.panel1.Controls.Add(this.buttonClose);
            this.panel1.Controls.Add(this.comboBoxConfigFile);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.textBoxSurveyName);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.buttonCreateNew);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(440, 301);
            this.panel1.TabIndex = 0;
            // 
            // filePath1
            // 
            this.filePath1.AllowDrop = true;
            this.filePath1.Filter = "Excel files (*.xls)|*.xls";
            this.filePath1.FilterIndex = 0;
            this.filePath1.FullFilePath = "";
            this.filePath1.InitialDirectory = "c:\\";
            this.filePath1.Location = new System.Drawing.Point(103, 35);
            this.filePath1.Mode = SurveyToGo.ControlLib.FilePath.eMode.Open;
            this.filePath1.Name = "filePath1";
            this.filePath1.NoType = false;
            this.filePath1.Size = new System.Drawing.Size(280, 32);
            this.filePath1.TabIndex = 14;
            this.filePath1.Title = "Please select a file:";
            // 
            // cmbTransaction
            // 
            this.cmbTransaction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTransaction.Enabled = false;
            this.cmbTransaction.Location = new System.Drawing.Point(111, 102);
            this.cmbTransaction.Name = "cmbTransaction";
            this.cmbTransaction.Size = new System.Drawing.Size(160, 21);
            this.cmbTransaction.TabIndex = 12;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(8, 102);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(105, 23);
            this.label5.TabIndex = 13;
            this.label5.Text = "Select Transaction:";
            // 
            // comboBoxProjects
            // 
            this.comboBoxProjects.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxProjects.FormattingEnabled = true;
            this.comboBoxProjects.Location = new System.Drawing.Point(111, 12);
            this.comboBoxProjects.Name = "comboBoxProjects";
            this.comboBoxProjects.Size = new System.Drawing.Size(121, 21);
            this.comboBoxProjects.TabIndex = 11;
            this.comboBoxProjects.SelectedIndexChanged += new System.EventHandler(this.comboBoxProjects_SelectedIndexChanged);
            // 
            // lblSelectProject
            // 
            this.lblSelectProject.AutoSize = true;
            this.lblSelectProject.Location = new System.Drawing.Point(8, 15);
            this.lblSelectProject.Name = "lblSelectProject";
            this.lblSelectProject.Size = new System.Drawing.Size(76, 13);
            this.lblSelectProject.TabIndex = 10;
            this.lblSelectProject.Text = "Select Project:";
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(345, 180);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 9;
            this.buttonClose.Text = "Close";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // comboBoxConfigFile
            // 
            this.comboBoxConfigFile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxConfigFile.Enabled = false;
            this.comboBoxConfigFile.Location = new System.Drawing.Point(111, 71);
            this.comboBoxConfigFile.Name = "comboBoxConfigFile";
            this.comboBoxConfigFile.Size = new System.Drawing.Size(160, 21);
            this.comboBoxConfigFile.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 135);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(96, 23);
            this.label3.TabIndex = 8;
            this.label3.Text = "Survey Name:";
            // 
            // textBoxSurveyName
            // 
            this.textBoxSurveyName.Enabled = false;
            this.textBoxSurveyName.Location = new System.Drawing.Point(111, 135);
            this.textBoxSurveyName.Name = "textBoxSurveyName";
            this.textBoxSurveyName.Size = new System.Drawing.Size(208, 20);
            this.textBoxSurveyName.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 71);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 23);
            this.label2.TabIndex = 4;
            this.label2.Text = "Select Config File:";
            // 
            // buttonCreateNew
            // 
            this.buttonCreateNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCreateNew.Enabled = false;
            this.buttonCreateNew.Location = new System.Drawing.Point(225, 180);
            this.buttonCreateNew.Name = "buttonCreateNew";
            this.buttonCreateNew.Size = new System.Drawing.Size(112, 23);
            this.buttonCreateNew.TabIndex = 4;
            this.buttonCreateNew.Text = "Create New Survey";
            this.buttonCreateNew.Click += new System.EventHandler(this.buttonCreateNew_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 23);
            this.label1.TabIndex = 1;
            this.label1.Text = "Select Excel file:";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.checkBoxExpand);
            this.panel3.Controls.Add(this.pbProducts);
            this.panel3.Controls.Add(this.labelInnerProcess);
            this.panel3.Controls.Add(this.pbEntireProcess);
            this.panel3.Controls.Add(this.labelEntireProcess);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 221);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(440, 80);
            this.panel3.TabIndex = 2;
            // 
            // checkBoxExpand
            // 
            this.checkBoxExpand.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxExpand.Checked = true;
            this.checkBoxExpand.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxExpand.Location = new System.Drawing.Point(376, 48);
            this.checkBoxExpand.Name = "checkBoxExpand";
            this.checkBoxExpand.Size = new System.Drawing.Size(56, 24);
            this.checkBoxExpand.TabIndex = 5;
            this.checkBoxExpand.Text = "Expand";
            this.checkBoxExpand.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxExpand.CheckedChanged += new System.EventHandler(this.checkBoxExpand_CheckedChanged);
            // 
            // pbProducts
            // 
            this.pbProducts.Location = new System.Drawing.Point(8, 56);
            this.pbProducts.Name = "pbProducts";
            this.pbProducts.Size = new System.Drawing.Size(360, 16);
            this.pbProducts.TabIndex = 1;
            // 
            // labelInnerProcess
            // 
            this.labelInnerProcess.Location = new System.Drawing.Point(8, 40);
            this.labelInnerProcess.Name = "labelInnerProcess";
            this.labelInnerProcess.Size = new System.Drawing.Size(360, 16);
            this.labelInnerProcess.TabIndex = 4;
            // 
            // pbEntireProcess
            // 
            this.pbEntireProcess.Location = new System.Drawing.Point(8, 24);
            this.pbEntireProcess.Name = "pbEntireProcess";
            this.pbEntireProcess.Size = new System.Drawing.Size(360, 16);
            this.pbEntireProcess.TabIndex = 3;
            // 
            // labelEntireProcess
            // 
            this.labelEntireProcess.Location = new System.Drawing.Point(8, 8);
            this.labelEntireProcess.Name = "labelEntireProcess";
            this.labelEntireProcess.Size = new System.Drawing.Size(352, 16);
            this.labelEntireProcess.TabIndex = 2;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.textBoxStatus);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 301);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(20);
            this.panel2.Size = new System.Drawing.Size(440, 254);
            this.panel2.TabIndex = 1;
            // 
            // textBoxStatus
            // 
            this.textBoxStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxStatus.Location = new System.Drawing.Point(20, 20);
            this.textBoxStatus.Multiline = true;
            this.textBoxStatus.Name = "textBoxStatus";
            this.textBoxStatus.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxStatus.Size = new System.Drawing.Size(400, 214);
            this.textBoxStatus.TabIndex = 0;
            // 
            // CreateNewForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(440, 555);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CreateNewForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Create New Survey";
            this.Load += new System.EventHandler(this.CreateNewForm_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Runs the whole create or update synchronously on the UI thread. mSuccessfull becomes
        /// true only if the final attach or version update succeeds, and a single summary message
        /// box ends every path.
        /// </summary>
        private void buttonCreateNew_Click(object sender, System.EventArgs e)
        {
            textBoxStatus.Text = string.Empty;
            mSuccessfull = false;
            string lErrorMessage = string.Empty;
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                Main.SurveyCreator lSurvryCreator = new Main.SurveyCreator(mFolderID);
                CreateEventHandler(lSurvryCreator);

                bool lSucceeded = true;

                Guid lSurveyID = Guid.Empty;

                string lExcelFilePath = filePath1.FullFilePath;
                ALVATRA.SOSurveyTemplate lSurveyTemplateFile = null;
                ALVATRA.SOSurveyTemplate[] lSurveyTemplateFiles = null;


                SurveyXMLCreator.Excel2XMLSurveyConfiguration lExcel2XmlSurveyConfiguration = null;
                // Holds the trimmed survey-name text; it is the name passed to CreateNew and the
                // base of the new survey's cache file name.
                string lXMLFilePath = textBoxSurveyName.Text.Trim();
                string lCacheXMLFilePath = string.Empty;
                bool lFromXML;

                if (mNewSurvey)
                {
                     // The blank entry or no selection gives null here, which stops the process at
                     // the validation step below.
                     lSurveyTemplateFile = comboBoxConfigFile.SelectedItem as ALVATRA.SOSurveyTemplate;
                }

                else
                {
                    // The template is fetched by the ID read in InitUpdateForm; any lookup failure
                    // leaves it null, and that is reported as a missing config file.
                    if (mProvider.GetSurveyTemplates(new int[] { mSurveyTemplateID }, out lSurveyTemplateFiles, out lErrorMessage) &&
                        lSurveyTemplateFiles != null && lSurveyTemplateFiles.Length == 1)
                    {
                        lSurveyTemplateFile = lSurveyTemplateFiles[0];
                    }
                }




                // Initial overall range of 0 to 7, stepping by 1; the creator can replace this
                // through InitProcessParams.
                SetProgressBar(pbEntireProcess, 0, 7, 0, 1);

                if (lExcelFilePath != string.Empty && lSurveyTemplateFile != null)
                {
                    if (File.Exists(lExcelFilePath))
                    {
                        // If login fails, nothing is logged here, mSuccessfull stays false, and
                        // the final failure box is shown.
                        if (lSurvryCreator.Login())
                        {
                            if (mNewSurvey)
                            {
                                if (lSurvryCreator.CreateNew(lXMLFilePath, out lSurveyID, out lErrorMessage))
                                {
                                    // In create mode the cache file is named after the survey
                                    // name; an empty result from GetCacheFileName is caught below.
                                    lCacheXMLFilePath = GetCacheFileName(lXMLFilePath);
                                }
                                else
                                {
                                    lSucceeded = false;
                                }
                            }
                            else
                            {
                                lSurveyID = mSurveyID;
                                // In update mode the survey keeps its GUID, and the cache file is
                                // named after that GUID.
                                lCacheXMLFilePath = GetCacheFileName(lSurveyID.ToString());
                            }



                            lFromXML = false;
                            // Holding Ctrl+Shift at click time while the chosen file has a .xml
                            // extension (case-insensitive) makes that file itself the cache XML,
                            // with lFromXML set to true.
                            if (Control.ModifierKeys == (Keys.Control | Keys.Shift) &&
                                string.Compare(Path.GetExtension(lExcelFilePath), ".xml", true) == 0)
                            {
                                lFromXML = true;
                                lCacheXMLFilePath = lExcelFilePath;
                            }


                            if (lSucceeded)
                            {
                                // GetCacheFileName returns an empty string when it throws, so this
                                // guards against an unusable cache path.
                                if (lCacheXMLFilePath != string.Empty)
                                {
                                    if (SurveyXMLCreator.Excel2XMLSurveyConfiguration.DeserializeExcelFiles(lSurveyTemplateFile.TransformationProperties, out lExcel2XmlSurveyConfiguration,
                                        out lErrorMessage))
                                    {
                                        lSucceeded = lSurvryCreator.CreateSurveyData(lSurveyID, lExcelFilePath,
                                            lCacheXMLFilePath, lFromXML,
                                            lExcel2XmlSurveyConfiguration, lSurveyTemplateFile.ConfigurationProperties, this.mNewSurvey);

                                        if (lSucceeded)
                                        {

                                            if (mNewSurvey)
                                            {
                                                // No selection (index -1) or the blank entry both
                                                // yield a null transaction ID.
                                                ALVATRA.SOTransaction lSelectedTransaction = cmbTransaction.SelectedIndex != -1 ? cmbTransaction.SelectedItem as ALVATRA.SOTransaction : null;
                                                int? lSelectedTransactionID = null;
                                                if (lSelectedTransaction != null)
                                                {
                                                    lSelectedTransactionID = lSelectedTransaction.ID;
                                                }
                                                
                                                // Only a successful attach marks the whole operation
                                                // successful; the version passed in is whatever the
                                                // creator produced in CreateSurveyData.
                                                mSuccessfull = this.mProvider.AttachSurveysToProject(this.mProjectID, null, null, lSurvryCreator.SurveyVersion, lSurveyTemplateFile.ID, lSelectedTransactionID, new Guid[] { lSurveyID }, out lErrorMessage);
                                                if (!mSuccessfull)
                                                {
                                                    Log(eMessageType.Entire, "Failed to add to survey to project. " + lErrorMessage);
                                                }
                                            }
                                            else
                                            {
                                                mSuccessfull = this.mProvider.UpdateSOSurveyVersion(lSurveyID, lSurvryCreator.SurveyVersion, out lErrorMessage);
                                            }

                                        }

                                        // Also reached when CreateSurveyData fails, since
                                        // mSuccessfull is still false from the start of the click.
                                        if (!mSuccessfull)
                                        {
                                            Log(eMessageType.Entire, "Failed to create survey. " + lErrorMessage);
                                        }
                                    }
                                    else
                                    {
                                        Log(eMessageType.Entire, lErrorMessage);
                                    }
                                }
                                else
                                {
                                    Log(eMessageType.Entire, "Failed to combine the cache file name.");
                                }
                            }
                        }
                    }
                    else
                    {
                        if (!File.Exists(lExcelFilePath))
                        {
                            MessageBox.Show("Selected excel file does not exist.", "Error");
                        }
                        else
                        {
                            MessageBox.Show("Selected config file does not exist.", "Error");
                        }

                    }
                }
                else
                {
                    // The Excel path is checked first; if it is present, reaching this branch
                    // means the template is null.
                    if (lExcelFilePath == string.Empty)
                    {
                        MessageBox.Show("Please select the excel file.", "Error");
                    }
                    else
                    {
                        MessageBox.Show("Please select the config file.", "Error");
                    }

                }

            }
            catch (Exception exc)
            {
                // Logged as an inner message, so the exception text appears in the inner label and
                // the status box.
                Log(eMessageType.Inner, "Error creating new survey: " + exc.ToString());
                mSuccessfull = false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            // Shown on every outcome, including validation failures that already showed their own
            // message box.
            if (mSuccessfull)
            {
                MessageBox.Show("Created Survey Successfully.");
            }
            else
            {
                MessageBox.Show("Failed To Create Survey. " + lErrorMessage);
            }
        }

        /// <summary>
        /// At 539 the status text box panel is shown; at 325 it is mostly cut off, and the button
        /// text names the action a further click will take.
        /// </summary>
        private void checkBoxExpand_CheckedChanged(object sender, System.EventArgs e)
        {
            int lHeight = checkBoxExpand.Checked ? 539 : 325;
            string lText = checkBoxExpand.Checked ? "Collapse" : "Expand";

            checkBoxExpand.Text = lText;
            this.ClientSize = new System.Drawing.Size(this.ClientSize.Width, lHeight);
        }

        private void buttonClose_Click(object sender, System.EventArgs e)
        {
            // Closes the dialog with OK whether or not a survey was created.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Each click builds a new creator, so handlers are attached once per instance and do not
        /// pile up across clicks.
        /// </summary>
        private void CreateEventHandler(Main.SurveyCreator inSurveyCreator)
        {
            inSurveyCreator.DisplayProcessMessage +=
                new Main.SurveyCreator.DisplayProcessMessageEventHandler(this.SurveyCreator_DisplayProcessMessage);
            inSurveyCreator.DisplaySubProcessMessage +=
                new Main.SurveyCreator.DisplayProcessMessageEventHandler(this.SurveyCreator_DisplaySubProcessMessage);
            inSurveyCreator.FinishProcessItem +=
                new EventHandler(this.SurveyCreator_FinishProcessItem);
            inSurveyCreator.FinishSubProcessItem +=
                new EventHandler(this.SurveyCreator_FinishSubProcessItem);
            inSurveyCreator.InitProcessParams +=
                new Main.SurveyCreator.InitProcessParamsEventHandler(this.SurveyCreator_InitProcessParams);
            inSurveyCreator.InitSubProcessParams +=
                new Main.SurveyCreator.InitProcessParamsEventHandler(this.SurveyCreator_InitSubProcessParams);
        }

        private void SurveyCreator_DisplayProcessMessage(
            object sender, Main.DisplayProcessMessageEventArgs e)
        {
            Log(eMessageType.Entire, e.Message);
        }

        private void SurveyCreator_DisplaySubProcessMessage(
            object sender, Main.DisplayProcessMessageEventArgs e)
        {
            Log(eMessageType.Inner, e.Message);
        }

        /// <summary>
        /// DoEvents lets the bars and labels repaint while the synchronous creation blocks the UI
        /// thread.
        /// </summary>
        private void SurveyCreator_FinishProcessItem(
            object sender, System.EventArgs e)
        {
            this.pbEntireProcess.PerformStep();
            Application.DoEvents();
        }

        private void SurveyCreator_FinishSubProcessItem(
            object sender, System.EventArgs e)
        {
            this.pbProducts.PerformStep();
            Application.DoEvents();
        }

        private void SurveyCreator_InitProcessParams(
            object sender, Main.InitProcessParamsEventArgs e)
        {
            this.SetProgressBar(this.pbEntireProcess, e.Minimum, e.Maximum, e.Value, e.Step);
        }

        private void SurveyCreator_InitSubProcessParams(
            object sender, Main.InitProcessParamsEventArgs e)
        {
            this.SetProgressBar(this.pbProducts, e.Minimum, e.Maximum, e.Value, e.Step);
        }

        public enum eMessageType
        {
            Entire,
            Inner
        }

        /// <summary>
        /// An Entire message replaces the top label and clears the inner one, while an Inner
        /// message changes only the inner label; both kinds append a line to the status box.
        /// </summary>
        private void Log(eMessageType inMessageType, string inMessage)
        {
            switch (inMessageType)
            {
                case CreateNewForm.eMessageType.Entire:
                    this.labelEntireProcess.Text = inMessage;
                    this.labelInnerProcess.Text = string.Empty;
                    break;
                case CreateNewForm.eMessageType.Inner:
                    this.labelInnerProcess.Text = inMessage;
                    break;
            }

            this.textBoxStatus.AppendText(inMessage + "\r\n");
            Application.DoEvents();
        }

        /// <summary>
        /// Minimum and Maximum are assigned before Value so that Value is checked against the new
        /// range. A Value outside that range makes ProgressBar throw, which the click handler
        /// catches.
        /// </summary>
        private void SetProgressBar(System.Windows.Forms.ProgressBar inProgressBar,
            int inMinimum, int inMaximum, int inValue, int inStep)
        {
            inProgressBar.Minimum = inMinimum;
            inProgressBar.Maximum = inMaximum;
            inProgressBar.Value = inValue;
            inProgressBar.Step = inStep;
        }

        /// <summary>
        /// Builds a path of the form name_yyyy_MM_dd_HH_mm_ss.xml under a CacheXML folder next to
        /// the executable, creating the folder if needed. Two runs with the same name in the same
        /// second get the same path, and any exception yields an empty string.
        /// </summary>
        private string GetCacheFileName(string inSurveyName)
        {
            string lCacheFileName = string.Empty;

            try
            {
                string lFileName = string.Format("{0}_{1}.xml", inSurveyName, DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss"));

                string lModuleDir = Path.GetDirectoryName(Application.ExecutablePath);  // get the module dir
                string lCacheXMLDir = Path.Combine(lModuleDir, "CacheXML");             // default as the path
                if (!Directory.Exists(lCacheXMLDir))
                {
                    Directory.CreateDirectory(lCacheXMLDir);
                }
                lCacheFileName = Path.Combine(lCacheXMLDir, lFileName);
            }
            catch (Exception e)
            {
                e.ToString();
            }
            return lCacheFileName;
        }
        /// <summary>
        /// A null or non-project selection is ignored; otherwise the project ID is stored before
        /// the dependent lists are reloaded.
        /// </summary>
        private void comboBoxProjects_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ALVATRA.SOProject lProject = comboBoxProjects.SelectedItem as ALVATRA.SOProject;

                if (lProject != null)
                {

                    this.mProjectID = lProject.ID;
                    this.SetFormtWithNewProject();
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }

        /// <summary>
        /// The config and transaction combos are enabled only in create mode. The name box is
        /// enabled even in update mode, where it stays hidden. This is the only place in this form
        /// that enables the create button.
        /// </summary>
        private void EnableFormAfterProjectSelection()
        {
            comboBoxConfigFile.Enabled = mNewSurvey;
            cmbTransaction.Enabled = mNewSurvey;
            textBoxSurveyName.Enabled = true;
            this.filePath1.Enabled = true;
            buttonCreateNew.Enabled = true;
        }

    }
}
