/*
 * Shows a borderless modal dialog while an attachment's data downloads, and reports whether any
 * data arrived. The Load handler starts IResultAttachment.ThreadGetData with two callbacks.
 * Progress and DownloadComplete use Invoke to run DoProgress and the DoKill handlers on the form's
 * own thread. The form refuses to close until a DoKill handler sets mClose, so it stays open until
 * the download reports that it has finished.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SurveyToGo.ClientInterface.Results;

namespace CommonControls.Operations
{
    public partial class AttachDownloadProgress : Form
    {
        private IResultAttachment mAttach;
        private int mSize;
        /// <summary>
        /// Only the DoKill handlers set this; while it is false, OnClosing cancels every close
        /// attempt.
        /// </summary>
        private bool mClose;
        /// <summary>
        /// True when the first report gives a size of -1; the bar then uses a fixed 0–100 scale and
        /// advances by steps.
        /// </summary>
        private bool mPercentMode;

        /// <summary>
        /// Returns true only when the download completes with a non-empty byte array; null or
        /// zero-length data returns false. The wait cursor stays on until the modal dialog returns.
        /// </summary>
        public static bool Show(IWin32Window inParent, IResultAttachment inAttach)
        {
            bool lSuccess = true;

            Cursor.Current = Cursors.WaitCursor;

            AttachDownloadProgress lDlg = new AttachDownloadProgress();
            lDlg.mAttach = inAttach;
            lSuccess = (lDlg.ShowDialog(inParent) == DialogResult.OK);

            Cursor.Current = Cursors.Default;
            return lSuccess;
        }

        public AttachDownloadProgress()
        {
            this.InitializeComponent();
        }

        private void DoKillGood(object sender, EventArgs args)
        {
            mClose = true;
            // mClose has to be set before DialogResult, because assigning DialogResult closes the
            // modal dialog and OnClosing would otherwise cancel that close.
            this.DialogResult = DialogResult.OK;
        }

        private void DoKillBad(object sender, EventArgs args)
        {
            mClose = true;
            this.DialogResult = DialogResult.Cancel;
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            Rectangle lRect = this.ClientRectangle;
            // Draws the black border 3 pixels inside the client edge, because the form has no
            // frame of its own.
            lRect.Inflate(-3, -3);
            e.Graphics.DrawRectangle(Pens.Black, lRect);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            e.Cancel = !mClose;
        }

        private void DoProgress(object sender, ProgressEventArgs args)
        {
            if (args.Pos == 0)
            {
                // A report with Pos 0 starts a new run. A Size of 1500 gives a bar from 0 to 1500,
                // and a Size of -1 gives a bar from 0 to 100.
                mPercentMode = (args.Size == -1);
                mSize = (args.Size == -1) ? 100 : args.Size;
                this.progressBar1.Minimum = 0;
                this.progressBar1.Maximum = mSize;
                this.progressBar1.Step = 1;
                this.progressBar1.Value = 0;
            }
            else
            {
                if (mPercentMode)
                {
                    // Each report adds 12 while the value is under 85: 12, 24, … 84, 96, and then
                    // the bar stops. This keeps it within the maximum of 100.
                    if (this.progressBar1.Value < 85)
                    {
                        this.progressBar1.Value += 12;
                    }
                }
                else
                {
                    // Pos is used as it is, and ProgressBar throws if it falls outside 0..mSize.
                    this.progressBar1.Value = args.Pos;
                }
            }
        }

        private void DownloadComplete(IResultAttachment inRes, byte[] inData)
        {
            if ((inData != null) && (inData.Length > 0))
                this.Invoke(new EventHandler(this.DoKillGood), this, EventArgs.Empty);
            else
                this.Invoke(new EventHandler(this.DoKillBad), this, EventArgs.Empty);
        }

        private void Progress(IResultAttachment inRes, int inPos, int inSize)
        {
            this.Invoke(new EventHandler<ProgressEventArgs>(this.DoProgress), this, new ProgressEventArgs(inPos, inSize));
        }

        private void AttachDownloadProgress_Load(object sender, EventArgs e)
        {
            // The download starts only when the form loads, so the window handle that Invoke needs
            // already exists.
            mAttach.ThreadGetData(DownloadComplete, Progress);
        }

        private class ProgressEventArgs : EventArgs
        {
            public int Pos;
            public int Size;

            public ProgressEventArgs(int inPos, int inSize)
            {
                Pos = inPos;
                Size = inSize;
            }
        }
    }
}
