/*
 * A WinForms control that reads payment template details from an embedded details control and,
 * when Add is clicked, validates them and adds the template through the payments manager. If a
 * survey has been set, it then attaches the returned template to that survey by its ID. Success on
 * either path raises Close for subscribers. Every failure shows a message box and leaves the
 * control open, so the user can correct the details and try again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Surveys;

namespace EVVAVEL.OperatorConsole
{
    /// <summary>
    /// Creates a new payment template. When Survey is set, the new template is also attached to
    /// that survey before Close is raised.
    /// </summary>
    public class PaymentInfoCreator : UserControl
    {

        #region setting from the designer

        private System.ComponentModel.IContainer components;
        private PaymentInfoDetailsControl uclPaymentInfo;
        private System.Windows.Forms.Button btnAdd;
        
        /// <summary>
        /// Private backing event that the public Close accessors wrap; only CloseControl raises it.
        /// </summary>
        private event EventHandler mClose;

        public event EventHandler Close
        {
            add { mClose += value; }
            remove { mClose -= value; }
        }
        #endregion

        private ISurvey mSurvey;

        /// <summary>
        /// The Payment info will be added the the specific survey if the survey property are set
        /// </summary>
        public ISurvey Survey
        {
            get { return mSurvey; }
            set 
            {
                // Set this before Add is clicked. Setting null means the next Add only creates the
                // template and does not attach it.
                mSurvey = value;
            }
        }
        /// <summary>
        /// True only when Survey is set; decides whether the new template is also attached.
        /// </summary>
        protected bool SurveyScope
        {
            get 
            {
                return (mSurvey != null);
            }
        }

        public PaymentInfoCreator()
        {
            InitializeComponent();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            IPaymentInfo lInfo = uclPaymentInfo.GetPaymentInfoDetails();
            string lError = null;
            string lReportedTitle = "Invalid payment template details";
            // The details are read before validation. When validation fails, the user sees the
            // lError text from IsValid.
            bool lIsValid = uclPaymentInfo.IsValid(out lError);
            if (lIsValid)
            {
                // Validation passed, but the details control returned no object, so a fixed
                // "Invalid details." message is shown instead of lError.
                if (lInfo != null)
                {
                    IPaymentInfo lOutInfo;
                    // The returned template is required, because its ID is what gets attached to
                    // the survey.
                    if (StaticUtils.STGAPI.PaymentsMgr.AddPaymentInfo(lInfo, out lOutInfo, out lError) && lOutInfo != null)
                    {
                        if (SurveyScope)
                        {
                            // The template is already added at this point. If attaching fails, it
                            // stays in the organization unattached and the control stays open.
                            if (StaticUtils.STGAPI.PaymentsMgr.SetSurveyPaymentInfo(mSurvey.ID, lOutInfo.ID, out lError))
                            {
                                CloseControl(sender, e);
                            }
                            else
                            {
                                MessageBox.Show("An unexpected error accured please try again later.");
                            }
                        }
                        else
                        {
                            CloseControl(sender, e);
                        }
                    }
                    else
                    {
                        // Reached when the add call fails or succeeds without returning a
                        // template; the message shown is fixed and does not include lError.
                        MessageBox.Show("An unexpected error accured please try again later.");
                    }
                }
                else
                {
                    MessageBox.Show("Invalid details.", lReportedTitle,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1);
                }
            }
            else
            {
                MessageBox.Show(lError, lReportedTitle,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Raises Close with this control as the sender and passes the click's EventArgs on. With
        /// no subscribers nothing happens, and the control stays visible.
        /// </summary>
        private void CloseControl(object sender, EventArgs e)
        {
            // Invoking an event that has no handlers would throw NullReferenceException, so the
            // null check comes first.
            if (mClose != null)
            {
                mClose(this, e);
            }
        }

        #region from the designer
        /// <summary>
        /// Disposes the designer's components container only on an explicit Dispose, not during
        /// finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The decimal arrays with 131072 in the flags word mean scale 2 with zero
        /// bits, so each amount starts as 0.00. The details control is docked at the top, and Add
        /// is anchored bottom-right so it stays in the corner when the control is resized.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnAdd = new System.Windows.Forms.Button();
            this.uclPaymentInfo = new PaymentInfoDetailsControl();
            this.SuspendLayout();
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.Location = new System.Drawing.Point(355, 286);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // uclPaymentInfo
            // 
            this.uclPaymentInfo.BasePay = new decimal(new int[] {
            0,
            0,
            0,
            131072});
            this.uclPaymentInfo.BonusType = SurveyToGo.ClientInterface.ePaymentInfoBonusType.Money;
            this.uclPaymentInfo.BonusValue = new decimal(new int[] {
            0,
            0,
            0,
            131072});
            this.uclPaymentInfo.Comment = "";
            this.uclPaymentInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.uclPaymentInfo.EditMode = true;
            this.uclPaymentInfo.IsDirty = false;
            this.uclPaymentInfo.Location = new System.Drawing.Point(0, 0);
            this.uclPaymentInfo.Name = "uclPaymentInfo";
            this.uclPaymentInfo.PaymentInfoName = "";
            this.uclPaymentInfo.PurchaseValue = new decimal(new int[] {
            0,
            0,
            0,
            131072});
            this.uclPaymentInfo.ShouldListenToDataChange = true;
            this.uclPaymentInfo.Size = new System.Drawing.Size(433, 281);
            this.uclPaymentInfo.TabIndex = 0;
            this.uclPaymentInfo.TravelValue = new decimal(new int[] {
            0,
            0,
            0,
            131072});
            //
            // PaymentInfoCreator
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.uclPaymentInfo);
            this.Name = "PaymentInfoCreator";
            this.Size = new System.Drawing.Size(433, 312);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
