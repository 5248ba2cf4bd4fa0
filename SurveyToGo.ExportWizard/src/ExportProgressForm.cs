/*
 * Shows a fixed dialog while an ExportInfo exports on a background thread. OnShown starts the
 * thread once the dialog is visible, and the thread reports progress through a FormProgressWatcher
 * bound to this form. When Export returns, the result goes back to the UI thread, where setting
 * DialogResult closes the modal dialog. Cancel only raises a flag on the watcher.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace SurveyToGo.ExportWizard
{
    /// <summary>
    /// Runs the export of an ExportInfo on a worker thread while showing its progress and status.
    /// The dialog closes by itself with OK when the export succeeded and Cancel otherwise; the
    /// export's error text is left in outError.
    /// </summary>
    public class ExportProgressForm : Form
    {
        public string outError;

        private ExportInfo mExportInfo;
        private FormProgressWatcher mWatcher;

        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.ProgressBar pbProgress;
        private System.Windows.Forms.Button btnCancel;

        public delegate void InvokeDelegateEnd(bool inSucceeded);

        public ExportProgressForm(ExportInfo inExportInfo)
        {
            InitializeComponent();
            mExportInfo = inExportInfo;
            mWatcher = new FormProgressWatcher(this);
        }

        private void InitializeComponent()
        {
            this.lblStatus = new System.Windows.Forms.Label();
            this.pbProgress = new System.Windows.Forms.ProgressBar();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(12, 12);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(376, 32);
            this.lblStatus.TabIndex = 0;
            // 
            // pbProgress
            // 
            this.pbProgress.Location = new System.Drawing.Point(12, 48);
            this.pbProgress.Name = "pbProgress";
            this.pbProgress.Size = new System.Drawing.Size(376, 20);
            this.pbProgress.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(313, 80);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 22);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ExportProgressForm
            // 
            this.ClientSize = new System.Drawing.Size(400, 112);
            this.ControlBox = false;
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.pbProgress);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ExportProgressForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SurveyToGo - Exporting";
            this.ResumeLayout(false);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // The form stays open until the export thread ends, as the watcher invokes on it.
            Thread exportThread = new Thread(new ThreadStart(RunExport));
            // A background thread does not keep the process alive if the application exits first.
            exportThread.IsBackground = true;
            exportThread.Start();
        }

        private void RunExport()
        {
            bool succeeded = false;
            try
            {
                bool childFailed;
                succeeded = mExportInfo.Export(mWatcher, out childFailed, out outError);
            }
            catch (Exception ex)
            {
                // An exception thrown by the export counts as a failure, and its message becomes
                // the error text.
                outError = ex.Message;
            }
            // BeginInvoke runs EndExport on the UI thread, because the form may only be changed
            // there.
            BeginInvoke(new InvokeDelegateEnd(EndExport), new object[] { succeeded });
        }

        private void EndExport(bool inSucceeded)
        {
            DialogResult = inSucceeded ? DialogResult.OK : DialogResult.Cancel;
        }

        public void SetProgressValue(int newProgressPercent)
        {
            // ProgressBar.Value throws for values outside its range, which is 0 to 100 by default.
            pbProgress.Value = newProgressPercent;
        }

        public void SetStatusLine(string newStatus)
        {
            lblStatus.Text = newStatus;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The exporter checks the watcher and stops; the form closes when the export returns.
            mWatcher.mCancelClicked = true;
            btnCancel.Enabled = false;
        }
    }
}
