/*
 * Runs a results import for one survey from a modal dialog. DoImport builds the form, stores the
 * survey and shows it. The Import button copies the connection, proxy and timeout settings from
 * StaticUtils.STGAPI into ExportHelper, then calls ExportHelper.Import with the chosen data file,
 * the settings file, the cached-settings flag and the form itself as progress viewer. Viewer
 * callbacks write status lines into txtProgress while the import runs. A successful run sets
 * mImported, which DoImport reads after the dialog closes; a failed run leaves the dialog open for
 * another try.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lorbenix.GenericLib;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Instances;
using SurveyToGo.ClientInterface.Surveys;
using SurveyToGo.ControlLib;
using SurveyToGo.Storing;
using SurveyToGo.ExportWizard;

namespace EVVAVEL.OperatorConsole {
    /// <summary>
    /// Import dialog that is also its own progress viewer, so status text from the import lands in
    /// txtProgress with the newest line on top.
    /// </summary>
    public class ImportResults : Form, IExportProgressViewer {
        private System.ComponentModel.IContainer components;
        private Button btmImport;
        private TextBox txtProgress;
        private Button btnCancel;
        private FilePath pathData;
        private Label label1;
        private CheckBox chkUseCached;
        private Label label2;
        private FilePath pathSetting;
        /// <summary>
        /// Set by DoImport before the dialog opens, because the Import click reads its ID.
        /// </summary>
        private ISurvey mSurvey;
        /// <summary>
        /// Nothing resets this once it is true, so a failed retry after a success still makes
        /// DoImport return true.
        /// </summary>
        private bool mImported;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportResults));
            this.btmImport = new System.Windows.Forms.Button();
            this.txtProgress = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pathData = new SurveyToGo.ControlLib.FilePath();
            this.label1 = new System.Windows.Forms.Label();
            this.chkUseCached = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pathSetting = new SurveyToGo.ControlLib.FilePath();
            this.SuspendLayout();
            // 
            // btmImport
            // 
            this.btmImport.Location = new System.Drawing.Point(177, 238);
            this.btmImport.Name = "btmImport";
            this.btmImport.Size = new System.Drawing.Size(75, 23);
            this.btmImport.TabIndex = 0;
            this.btmImport.Text = "Import";
            this.btmImport.UseVisualStyleBackColor = true;
            this.btmImport.Click += new System.EventHandler(this.btmImport_Click);
            // 
            // txtProgress
            // 
            this.txtProgress.Location = new System.Drawing.Point(12, 130);
            this.txtProgress.Multiline = true;
            this.txtProgress.Name = "txtProgress";
            this.txtProgress.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtProgress.Size = new System.Drawing.Size(321, 102);
            this.txtProgress.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(258, 238);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            //
            // pathData
            //
            this.pathData.AllowDrop = true;
            this.pathData.Filter = "Excel Files (*.xls;*.xlsx)|*.xls;*.xlsx|SBJ Files (Advanced)|*.sbj";
            this.pathData.FilterIndex = 0;
            this.pathData.FullFilePath = "";
            this.pathData.InitialDirectory = "";
            this.pathData.Location = new System.Drawing.Point(78, 12);
            this.pathData.Mode = SurveyToGo.ControlLib.FilePath.eMode.Open;
            this.pathData.Name = "pathData";
            this.pathData.NoType = false;
            this.pathData.Size = new System.Drawing.Size(255, 32);
            this.pathData.TabIndex = 3;
            this.pathData.Title = "Select a file:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Data File:";
            // 
            // chkUseCached
            // 
            this.chkUseCached.AutoSize = true;
            this.chkUseCached.Location = new System.Drawing.Point(12, 84);
            this.chkUseCached.Name = "chkUseCached";
            this.chkUseCached.Size = new System.Drawing.Size(123, 17);
            this.chkUseCached.TabIndex = 5;
            this.chkUseCached.Text = "Use cached settings";
            this.chkUseCached.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Settings file:";
            // 
            // pathSetting
            // 
            this.pathSetting.AllowDrop = true;
            this.pathSetting.Filter = "Settings Files (*.xml)|*.xml";
            this.pathSetting.FilterIndex = 0;
            this.pathSetting.FullFilePath = "";
            this.pathSetting.InitialDirectory = "";
            this.pathSetting.Location = new System.Drawing.Point(79, 46);
            this.pathSetting.Mode = SurveyToGo.ControlLib.FilePath.eMode.Open;
            this.pathSetting.Name = "pathSetting";
            this.pathSetting.NoType = false;
            this.pathSetting.Size = new System.Drawing.Size(254, 32);
            this.pathSetting.TabIndex = 6;
            this.pathSetting.Title = "Select a file:";
            // 
            // ImportResults
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(345, 273);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.pathSetting);
            this.Controls.Add(this.chkUseCached);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pathData);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtProgress);
            this.Controls.Add(this.btmImport);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportResults";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ImportResults";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Returns true if the dialog closes with DialogResult.OK or an import succeeded. Closing with
        /// Cancel or the window box without a successful import returns false.
        /// </summary>
        public static bool DoImport(IWin32Window inParent, ISurvey inSurvey) {
            // The constructor is private, so in this class DoImport is the only place the form is
            // created.
            ImportResults frm = new ImportResults();
            frm.Text = "Import Results - " + inSurvey.Name;
            frm.mSurvey = inSurvey;

            bool retVal = false;
            if (frm.ShowDialog(inParent) == DialogResult.OK || frm.mImported) {
                retVal = true;
            }

            return retVal;
        }

        private ImportResults() {
            InitializeComponent();
        }


        #region IExportProgressViewer Members

        /// <summary>
        /// Clears txtProgress so lines from an earlier attempt in the same dialog are dropped;
        /// exportInfo is not used.
        /// </summary>
        public void Init(object exportInfo) {
            txtProgress.Clear();
        }

        /// <summary>
        /// Percent updates are dropped; the dialog shows only status text.
        /// </summary>
        public void ProgressMade(int newProgressPercent) {
        }

        /// <summary>
        /// Always false, so the import is never cancelled through this viewer.
        /// </summary>
        public bool CancelClicked() {
            return false;
        }

        public void StatusChanged(string newStatus) {
            // Prepends, so the latest status is always the first line.
            txtProgress.Text = newStatus + "\r\n" + txtProgress.Text;
        }

        #endregion

        private void btmImport_Click(object sender, EventArgs e) {
            // Loads the current connection, proxy and timeout settings into ExportHelper before
            // Import runs.
            ExportHelper.Init(StaticUtils.STGAPI.UserName, StaticUtils.STGAPI.Password, StaticUtils.STGAPI.Organization, StaticUtils.STGAPI.UseIE, StaticUtils.STGAPI.UseUserDefinedCredentials, StaticUtils.STGAPI.URL, StaticUtils.STGAPI.Proxy, StaticUtils.STGAPI.ProxyUser, StaticUtils.STGAPI.ProxyPassword, StaticUtils.STGAPI.ProxyDomain, StaticUtils.STGAPI.UseDefaultTimeouts, StaticUtils.STGAPI.Timeout);
            string resultData = null;

            // Both file paths go to Import exactly as the FilePath controls hold them, with no
            // check here. The export-cache folder comes from the common storing paths.
            ExportHelper.eExportResult result = ExportHelper.Import(StaticUtils.STGAPI.Version, mSurvey.ID,
                SurveyToGo.RegistryServices.RegServices.GetCommonStoringPath(SurveyToGo.RegistryServices.eCommonPaths.ExportCache),
                pathSetting.FullFilePath, chkUseCached.Checked, pathData.FullFilePath, this, out resultData);
            // On failure resultData holds the error text, shown at the top of the progress box.
            // Success adds nothing beyond the viewer's own status lines.
            if (result != ExportHelper.eExportResult.Success) {
                StatusChanged("Error:\r\n" + resultData);
            } else {
                mImported = true;
            }
        }

        #region IExportProgressViewer Members

        /// <summary>
        /// Nothing is done when the viewer is told the run has ended.
        /// </summary>
        public void End() {
        }

        #endregion
    }
}
