/*
 * A user control that lets an operator pick one of the organization's payment infos for a single
 * survey and save that choice. MyInit stores the survey ID and fills the embedded browser with the
 * organization's infos, then selects the survey's current one; dirty tracking is switched off
 * while this runs. Picking another info fills its details and marks the control dirty, which
 * enables Save. Save sends the selected info's ID, or -1 when none is selected, to the payments
 * manager and raises Close only when that call succeeds.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SurveyToGo.ClientInterface;

namespace EVVAVEL.OperatorConsole
{
    public class PaymentInfoToSurveyAttacher : UserControl
    {

        #region From Designer
        private System.ComponentModel.IContainer components;
        private PaymentInfoBrowser uclPaymentInfoBrowser;
        private System.Windows.Forms.Button btnAttach;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnAttach = new System.Windows.Forms.Button();
            this.uclPaymentInfoBrowser = new PaymentInfoBrowser();
            this.SuspendLayout();
            //
            // btnAttach
            //
            this.btnAttach.Enabled = false;
            this.btnAttach.Location = new System.Drawing.Point(364, 337);
            this.btnAttach.Name = "btnAttach";
            this.btnAttach.Size = new System.Drawing.Size(75, 23);
            this.btnAttach.TabIndex = 4;
            this.btnAttach.Text = "Save";
            this.btnAttach.UseVisualStyleBackColor = true;
            this.btnAttach.Click += new System.EventHandler(this.btnAttach_Click);
            //
            // uclPaymentInfoBrowser
            //
            this.uclPaymentInfoBrowser.Dock = System.Windows.Forms.DockStyle.Top;
            this.uclPaymentInfoBrowser.EditMode = false;
            this.uclPaymentInfoBrowser.IsDirty = true;
            this.uclPaymentInfoBrowser.Location = new System.Drawing.Point(0, 0);
            this.uclPaymentInfoBrowser.Name = "uclPaymentInfoBrowser";
            this.uclPaymentInfoBrowser.SelectedPaymentInfo = null;
            this.uclPaymentInfoBrowser.Size = new System.Drawing.Size(442, 331);
            this.uclPaymentInfoBrowser.TabIndex = 0;
            this.uclPaymentInfoBrowser.SelectedPaymentInfoChanged += new System.EventHandler(this.uclPaymentInfoBrowser_SelectedPaymentInfoChanged);
            //
            // PaymentInfoToSurveyAttacher
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnAttach);
            this.Controls.Add(this.uclPaymentInfoBrowser);
            this.Name = "PaymentInfoToSurveyAttacher";
            this.Size = new System.Drawing.Size(442, 363);
            this.Dirty_Changed += new System.EventHandler(this.PaymentInfoToSurveyAttacher_Dirty_Changed);
            this.ResumeLayout(false);

        }

        private event EventHandler mClose;

        /// <summary>
        /// Public wrapper around the private mClose delegate, which only CloseControl invokes.
        /// </summary>
        public event EventHandler Close
        {
            add { mClose += value; }
            remove { mClose -= value; }
        }

        #endregion

        /// <summary>
        /// Stays Guid.Empty until MyInit runs, and Save refuses to send anything while it is empty.
        /// </summary>
        private Guid mSurveyID = Guid.Empty;
        
        public PaymentInfoToSurveyAttacher()
        {
            InitializeComponent();
        }

        public void MyInit(Guid inSurveyID)
        {
            // If setting the selection during FillUI raises the selection-changed handler, its
            // IsDirty = true is ignored, so loading alone does not enable Save.
            mAllowDirtyChange = false;
            mSurveyID = inSurveyID;
            FillUI();
            mAllowDirtyChange = true;
        }

        void FillUI()
        {
            // The list is filled before the survey's current info is selected.
            FillInfos();
            SetCurrentPaymentInfo();
        }

        private void SetCurrentPaymentInfo()
        {
            string lError;
            // The error text is not used and the returned info, possibly null, is assigned
            // directly.
            IPaymentInfo lPayemntInfo = StaticUtils.STGAPI.PaymentsMgr.GetSurveyPayemntInfo(mSurveyID, out lError);
            uclPaymentInfoBrowser.SelectedPaymentInfo = lPayemntInfo;
        }


        private void FillInfos()
        {
            string lError;
            IPaymentInfo[] lInfos = StaticUtils.STGAPI.PaymentsMgr.GetOrgPaymentInfos(out lError);
            // A null result leaves the browser's existing list unchanged.
            if (lInfos != null)
            {
                uclPaymentInfoBrowser.FillPaymentInfos(lInfos);
            }

        }
        /// <summary>
        /// Fill the details 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uclPaymentInfoBrowser_SelectedPaymentInfoChanged(object sender, EventArgs e)
        {
            // Old details are cleared first, so a failing Fill does not leave the previous info's
            // details on screen.
            uclPaymentInfoBrowser.PaymentInfoDetails.Clear();
            try
            {
                IPaymentInfo lInfo = uclPaymentInfoBrowser.SelectedPaymentInfo;
                uclPaymentInfoBrowser.PaymentInfoDetails.Fill(lInfo);
                // When tracking is allowed and the control was clean, this raises Dirty_Changed,
                // which enables Save.
                this.IsDirty = true;
            }
            catch
            {
                MessageBox.Show("An unexpected error accured please try again later.");
            }
        }

        private void btnAttach_Click(object sender, EventArgs e)
        {
            IPaymentInfo lInfo = uclPaymentInfoBrowser.SelectedPaymentInfo;
            // A save is only valid after MyInit has supplied a non-empty survey ID.
            bool lValid = !(Guid.Empty.Equals(mSurveyID));
            if (lValid)
            {
                string lError = string.Empty;
                int lInfoID = -1;
                if (lInfo != null)
                {
                    lInfoID = lInfo.ID;
                }
                // On failure lError is not shown and the control stays open.
                if (StaticUtils.STGAPI.PaymentsMgr.SetSurveyPaymentInfo(mSurveyID, lInfoID, out lError) == true)
                {
                    CloseControl(this, e);
                }
                else
                {
                    MessageBox.Show("An unexpected error accured please try again later.");
                }
            }
            else
            {
                MessageBox.Show("Wrong input.");
            }
        }
        /// <summary>
        /// Refresh the list of payment infos
        /// </summary>
        public void Reload()
        {
            // Dirty tracking stays enabled here, unlike MyInit, so selection changes during a
            // reload can mark the control dirty.
            FillUI();
        }

        private void CloseControl(object sender, EventArgs e)
        {
            if (mClose != null)
            {
                mClose(this, e);
            }
        }


        public event EventHandler Dirty_Changed;
        private bool mDirty;
        /// <summary>
        /// Defaults to false, so IsDirty cannot change before MyInit completes.
        /// </summary>
        private bool mAllowDirtyChange;

        public bool IsDirty
        {
            get 
            {
                return mDirty;
            }

            set 
            {
                // The assignment is ignored while tracking is off or the value is unchanged, so
                // Dirty_Changed fires only on a real change.
                if (mAllowDirtyChange && value != mDirty)
                {
                    mDirty = value;
                    if (Dirty_Changed != null)
                    {
                        Dirty_Changed(this, EventArgs.Empty);
                    }
                }
            }
        }

        public Control GetControl()
        {
            return this;
        }

        private void PaymentInfoToSurveyAttacher_Dirty_Changed(object sender, EventArgs e)
        {
            // This only enables Save and never disables it again.
            if (this.IsDirty)
            {
                btnAttach.Enabled = true;
            }
        }
    }
}
