/*
 * Shows and edits one payment info record's amounts, bonus type, comment and name. It holds a view
 * child and an edit child in one group box, and only one of them is visible at a time. Every
 * public setter writes both children, and each getter reads from whichever child EditMode says is
 * shown. Fill loads a record with change tracking off, and IsValid checks the edit child's text.
 * GetPaymentInfoDetails writes the current values into the loaded record, or into a new empty one
 * when none was loaded. User edits in uclEdit set IsDirty, which raises Dirty_Changed only when
 * the flag actually flips.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SurveyToGo.ClientInterface;
using Lorbenix.GenericLib;
using EVVAVEL;

namespace EVVAVEL.OperatorConsole
{
    public class PaymentInfoDetailsControl : UserControl
    {

        /// <summary>
        /// Indicates what caused the control to be invalid
        /// </summary>
        private enum eValidationError
        {
            /// <summary>
            /// Valid
            /// </summary>
            None,
            /// <summary>
            /// Incorrect base pay value
            /// </summary>
            BasePay,
            /// <summary>
            /// Incorrect travel value
            /// </summary>
            Travel,
            /// <summary>
            /// Incorrect purchase value
            /// </summary>
            Purchase,
            /// <summary>
            /// Incorrect bonus value
            /// </summary>
            Bonus,
            /// <summary>
            /// Missing payment info name value
            /// </summary>
            Name,
            /// <summary>
            /// None of the values is over zero
            /// </summary>
            TotalAmountNotOverZero,
            /// <summary>
            /// Value has over 2 decimal points
            /// </summary>
            MoreThan2Decimals
        }

        #region Private Members

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Both children are docked to fill the group box; the EditMode setter keeps exactly one of
        /// them visible.
        /// </summary>
        private PaymentInfoDetailsControlForEdit uclEdit;
        private PaymentInfoDetailsControlForView uclView;
        private GroupBox groupBox1;

        /// <summary>
        /// Internal
        /// </summary>
        private IPaymentInfo mInfo = null;
        /// <summary>
        /// Internal
        /// </summary>
        private bool mDirty = false;
        /// <summary>
        /// Flags whether or not to handle data change
        /// </summary>
        private bool mShouldListenToDataChange = false;

        #endregion
        #region Ctor and Dtor and InitializeComponent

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
            this.uclView = new EVVAVEL.OperatorConsole.PaymentInfoDetailsControlForView();
            this.uclEdit = new EVVAVEL.OperatorConsole.PaymentInfoDetailsControlForEdit();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // uclView
            // 
            this.uclView.BasePay = "";
            this.uclView.BonusValue = "";
            this.uclView.Comment = "";
            this.uclView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uclView.Location = new System.Drawing.Point(3, 16);
            this.uclView.Name = "uclView";
            this.uclView.PaymentInfoName = "";
            this.uclView.PurchaseType = "";
            this.uclView.PurchaseValue = "";
            this.uclView.Size = new System.Drawing.Size(426, 267);
            this.uclView.TabIndex = 1;
            this.uclView.TravelType = "";
            this.uclView.TravelValue = "";
            // 
            // uclEdit
            // 
            this.uclEdit.BasePay = "0.00";
            this.uclEdit.BonusValue = "0.00";
            this.uclEdit.Comment = "";
            this.uclEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uclEdit.Location = new System.Drawing.Point(3, 16);
            this.uclEdit.Name = "uclEdit";
            this.uclEdit.PaymentInfoName = "";
            this.uclEdit.PurchaseType = null;
            this.uclEdit.PurchaseValue = "0.00";
            this.uclEdit.Size = new System.Drawing.Size(426, 267);
            this.uclEdit.TabIndex = 0;
            this.uclEdit.TravelType = null;
            this.uclEdit.TravelValue = "0.00";
            this.uclEdit.Visible = false;
            this.uclEdit.ContentChanged += new System.EventHandler(this.uclEdit_ContentChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.uclEdit);
            this.groupBox1.Controls.Add(this.uclView);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(432, 286);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Payment Template Details";
            // 
            // PaymentInfoDetailsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "PaymentInfoDetailsControl";
            this.Size = new System.Drawing.Size(432, 286);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Public Members

        /// <summary>
        /// Determines whether or not to listen to data changes.
        /// Set to property to false to avoid modifications when programatically clearing or loading data.
        /// </summary>
        public bool ShouldListenToDataChange
        {
            get
            {
                return mShouldListenToDataChange;
            }
            set
            {
                mShouldListenToDataChange = value;
            }
        }
        /// <summary>
        /// Gets or sets the control visual mode between edit (on) and view (off) mode
        /// </summary>
        public bool EditMode
        {
            get
            {
                // WinForms reports Visible as false while any parent is hidden, so until the
                // control is shown the getters below read from uclView.
                return uclEdit.Visible;
            }
            set
            {
                uclEdit.Visible = value;
                // Hiding the view whenever the edit child is shown keeps the two docked children
                // from both appearing.
                uclView.Visible = !value;
            }
        }
        /// <summary>
        /// Gets or sets the control's value for the Base Pay field
        /// </summary>
        public decimal BasePay
        {
            get
            {
                // Starts from the view text and switches to the edit text in edit mode. Unparsable
                // or empty text leaves TryParse's result at 0, so "abc" reads as 0. BonusValue,
                // PurchaseValue and TravelValue work the same way.
                string lBasePayStr = uclView.BasePay;
                decimal lRes = 0;
                
                if (this.EditMode)
                {
                    lBasePayStr = uclEdit.BasePay;
                }

                decimal.TryParse(lBasePayStr, out lRes);
                return lRes;
            }
            set
            {
                // The "0.00" format gives both children the same two-decimal text, e.g. 12.5
                // becomes "12.50" and 3 becomes "3.00".
                string lVal = string.Format("{0:0.00}", value);
                uclEdit.BasePay = lVal;
                uclView.BasePay = lVal;
            }
        }
        /// <summary>
        /// Gets or sets the control's value for the Bonus field
        /// </summary>
        public decimal BonusValue
        {
            get
            {
                string lBonusValue = uclView.BonusValue;
                decimal lRes = 0;

                if (this.EditMode)
                {
                    lBonusValue = uclEdit.BonusValue;
                }

                decimal.TryParse(lBonusValue, out lRes);
                return lRes;
            }
            set
            {
                string lVal = string.Format("{0:0.00}", value);
                uclEdit.BonusValue = lVal;
                uclView.BonusValue = lVal;
            }
        }
        /// <summary>
        /// Gets or sets the control's value for the Purchase field
        /// </summary>
        public decimal PurchaseValue
        {
            get
            {
                string lPurchaseValue = uclView.PurchaseValue;
                decimal lRes = 0;

                if (this.EditMode)
                {
                    lPurchaseValue = uclEdit.PurchaseValue;
                }

                decimal.TryParse(lPurchaseValue, out lRes);
                return lRes;
            }
            set
            {
                string lVal = string.Format("{0:0.00}", value);
                uclEdit.PurchaseValue = lVal;
                uclView.PurchaseValue = lVal;
            }
        }
        /// <summary>
        /// Gets or sets the control's value for the Travel field
        /// </summary>
        public decimal TravelValue
        {
            get
            {
                string lTravelValue = uclView.TravelValue;
                decimal lRes = 0;

                if (this.EditMode)
                {
                    lTravelValue = uclEdit.TravelValue;
                }

                decimal.TryParse(lTravelValue, out lRes);
                return lRes;
            }
            set
            {
                string lVal = string.Format("{0:0.00}", value);
                uclEdit.TravelValue = lVal;
                uclView.TravelValue = lVal;
            }
        }
        public ePaymentInfoBonusType BonusType
        {
            get
            {
                ePaymentInfoBonusType lRes = 0;
                if (EditMode)
                {
                    lRes = uclEdit.BonusType;
                }
                else
                {
                    lRes = uclView.BonusType;
                }
                return lRes;
            }
            set
            {
                uclEdit.BonusType = value;
                uclView.BonusType = value;
            }
        }

        public string Comment
        {
            get
            {
                string lRes = uclView.Comment;
                if (EditMode)
                {
                    lRes = uclEdit.Comment;
                }
                return lRes;
            }
            set
            {
                uclEdit.Comment = value;
                uclView.Comment = value;
            }
        }
        public string PaymentInfoName
        {
            get
            {
                string lRes = uclView.PaymentInfoName;
                if (EditMode)
                {
                    lRes = uclEdit.PaymentInfoName;
                }
                return lRes;
            }
            set
            {
                uclEdit.PaymentInfoName = value;
                uclView.PaymentInfoName = value;
            }
        }

        #region Ctor
        /// <summary>
        /// Default ctor
        /// </summary>
        public PaymentInfoDetailsControl()
        {
            
            InitializeComponent();

            // Offers every ePaymentInfoBonusType value in the edit child's bonus type list.
            this.uclEdit.BonusTypeDataSource = Enum.GetValues(typeof(ePaymentInfoBonusType));
            // The control starts in view mode.
            EditMode = false;
            // Listening starts only after construction, so values set while building the control
            // do not mark it dirty.
            ShouldListenToDataChange = true;
        }
        #endregion
        
        #region IsValid

        /// <summary>
        /// Determines if the values legitimate per the component limitations
        /// </summary>
        public bool IsValid(out string outError)
        {
            // outError stays empty on success; otherwise it gets the message for the first failing
            // check.
            eValidationError lValidationError;
            bool lIsValid = IsValid(out lValidationError);
            outError = string.Empty;
            if (!lIsValid)
            {
                outError = GetDescription(lValidationError);
            }

            return lIsValid;
        }

        private string GetDescription(eValidationError inError)
        {
            // The fallback text covers None, the only value without its own case.
            string lResult = "Invalid input.";
            switch (inError)
            {
                case eValidationError.BasePay:
                    lResult = "Invalid Base Pay.";
                    break;
                case eValidationError.Bonus:
                    lResult = "Invalid Bonus.";
                    break;
                case eValidationError.Name:
                    lResult = "Invalid Name.";
                    break;
                case eValidationError.Purchase:
                    lResult = "Invalid Purchase.";
                    break;
                case eValidationError.TotalAmountNotOverZero:
                    lResult = "Amount should be larger than zero.";
                    break;
                case eValidationError.Travel:
                    lResult = "Invalid Travel.";
                    break;
                case eValidationError.MoreThan2Decimals:
                    lResult = "Values with more than 2 decimals are not allowed.";
                    break;
                default:
                    break;
            }
            return lResult;
        }

        /// <summary>
        /// Determines if the values legitimate per the component limitations
        /// </summary>
        public bool IsValid()
        {
            eValidationError lIsValid;
            return IsValid(out lIsValid);
        }

        /// <summary>
        /// Determines if the values legitimate per the component limitations
        /// </summary>
        private bool IsValid(out eValidationError outError)
        {
            // Validation always reads the edit child's text, whatever EditMode is.
            bool lRes = false;
            decimal lBasePay = 0;
            decimal lBonus = 0;
            decimal lPurchase = 0;
            decimal lTravel = 0;

            // Bonus, purchase and travel fail when their uclEdit text does not parse or parses as
            // negative. Base pay fails when its text does not parse or the BasePay property is
            // negative.
            bool lBasePayHasError = !decimal.TryParse(uclEdit.BasePay, out lBasePay) || this.BasePay < 0;
            bool lBonusHasError = !decimal.TryParse(uclEdit.BonusValue, out lBonus) || lBonus < 0;
            bool lPurchaseHasError = !decimal.TryParse(uclEdit.PurchaseValue, out lPurchase) || lPurchase < 0;
            bool lTravelHasError = !decimal.TryParse(uclEdit.TravelValue, out lTravel) || lTravel < 0;
            bool lMissingPaymentInfoName = string.IsNullOrEmpty(uclEdit.PaymentInfoName);
            // True when at least one amount is positive, and a positive bonus counts only when
            // BonusType is Money. For example, bonus 5 with any other bonus type and all other
            // amounts 0 gives false, which leads to TotalAmountNotOverZero.
            bool lTotalAmountNotOverZero = this.BasePay > 0 || (lBonus > 0 && BonusType == ePaymentInfoBonusType.Money) || lPurchase > 0 || lTravel > 0;

            // The checks run in a fixed order and only the first failure is reported; bad base pay
            // together with a missing name reports BasePay.
            outError = eValidationError.None;

            // Errors
            if (lBasePayHasError)
            {
                outError = eValidationError.BasePay;
            }
            else if (lBonusHasError)
            {
                outError = eValidationError.Bonus;
            }
            else if (lPurchaseHasError)
            {
                outError = eValidationError.Purchase;
            }
            else if (lTravelHasError)
            {
                outError = eValidationError.Travel;
            }
            else if (lMissingPaymentInfoName)
            {
                outError = eValidationError.Name;
            }
            else if (!lTotalAmountNotOverZero)
            {
                outError = eValidationError.TotalAmountNotOverZero;
            }

            // Rounding errors
            else 
            {
                // Rounding to two places changes a value only if it has more significant decimals.
                // For example, 1.005 rounds to 1.00 and differs, giving MoreThan2Decimals. Decimal
                // equality ignores trailing zeros, so "1.50" passes.
                decimal lRoundedBasePay = decimal.Round(lBasePay, 2);
                decimal lRoundedBonus = decimal.Round(lBonus, 2);
                decimal lRoundedPurchase = decimal.Round(lPurchase, 2);
                decimal lRoundedTravel = decimal.Round(lTravel, 2);
                bool lIsBasePayRounded = lRoundedBasePay != lBasePay;
                bool lIsBonusRounded = lRoundedBonus != lBonus;
                bool lIsPurchaseRounded = lRoundedPurchase != lPurchase;
                bool lIsTravelRounded = lRoundedTravel != lTravel;

                bool lIsRounded = lIsBasePayRounded || lIsBonusRounded || lIsPurchaseRounded || lIsTravelRounded;
                if (lIsRounded)
                {
                    outError = eValidationError.MoreThan2Decimals;
                }
                else
                {
                    // This is the only path that returns true: every amount parsed, none was
                    // negative, the name is present, the total is positive and no amount has more
                    // than two decimals.
                    lRes = true;
                }
            }

            return lRes;
        }
        #endregion

        #region Clear

        /// <summary>
        /// Clears the control input (programatically without firing events)
        /// </summary>
        public void Clear()
        {
            // Turning listening off stops ContentChanged from setting IsDirty while both children
            // are cleared; it is turned back on afterwards whatever its earlier value was.
            ShouldListenToDataChange = false;

            uclEdit.Clear();
            uclView.Clear();

            ShouldListenToDataChange = true;
        }

        #endregion

        #region Fill

        /// <summary>
        /// Fills the control input out of a payment info object (programatically without firing events)
        /// </summary>
        public void Fill(IPaymentInfo inInfo)
        {
            // Resetting first raises Dirty_Changed if the control was dirty. mInfo is stored even
            // when null, so a later GetPaymentInfoDetails then creates a new record.
            this.IsDirty = false;
            mInfo = inInfo;
            // Clearing first means a null record leaves empty fields.
            Clear();

            if (inInfo != null)
            {
                // Clear has already turned listening back on, so it is turned off again while the
                // loaded values are written to both children.
                ShouldListenToDataChange = false;

                BasePay = inInfo.BasePay;
                BonusValue = inInfo.BonusValue;
                PurchaseValue = inInfo.PurchaseValue;
                TravelValue = inInfo.TravelValue;
                BonusType = inInfo.BonusType;
                Comment = inInfo.CommentCreated;
                PaymentInfoName = inInfo.PaymentInfoName;

                ShouldListenToDataChange = true;
            }
        }

        #endregion

        #region GetPaymentInfoDetails

        /// <summary>
        /// Gets the payment info corresponding to the current control input
        /// </summary>
        public IPaymentInfo GetPaymentInfoDetails()
        {
            IPaymentInfo lRes = null;
            try
            {
                // A loaded record is the same object passed to Fill, so it is changed in place and
                // returned rather than copied.
                if (mInfo != null)
                {
                    lRes = mInfo;
                }
                else
                {
                    lRes = StaticUtils.STGAPI.PaymentsMgr.CreateEmptyPaymentInfo();
                }

                // Each value comes from the public getter, so it follows EditMode; unparsable
                // amount text is stored as 0.
                lRes.BasePay = this.BasePay;
                lRes.BonusType = this.BonusType;
                lRes.BonusValue = this.BonusValue;
                lRes.CommentCreated = this.Comment;
                lRes.PurchaseValue = this.PurchaseValue;
                lRes.TravelValue = this.TravelValue;
                lRes.PaymentInfoName = this.PaymentInfoName;
            }
            catch 
            {
                // Any exception while creating or filling the record gives null to the caller.
                lRes = null;
            }
            return lRes;
        }

        #endregion

        #region Dirty Tracking

        /// <summary>
        /// Fires when the user makes a change in the control's input
        /// </summary>
        public event EventHandler Dirty_Changed;

        /// <summary>
        /// Determines if the user has made a change in the control's input
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return mDirty;
            }
            set
            {
                // The event fires only when the flag changes, so many edits raise it once until
                // Fill resets the flag.
                if (value != mDirty)
                {
                    mDirty = value;
                    // raise
                    if (Dirty_Changed != null)
                    {
                        Dirty_Changed(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Current implementaion Returns itself
        /// </summary>
        public Control GetControl()
        {
            return this;
        }

        /// <summary>
        /// Not in use - always returns (null, null)
        /// </summary>
        public void GetLocalMenus(out MenuStrip outMenuStrip, out ToolStrip outToolStrip)
        {
            outMenuStrip = null;
            outToolStrip = null;
        }

        /// <summary>
        /// Handles user modification
        /// </summary>
        private void uclEdit_ContentChanged(object sender, EventArgs e)
        {
            // Changes made while listening is off, as in Clear and Fill, leave IsDirty alone.
            if (this.ShouldListenToDataChange)
            {
                this.IsDirty = true;
            }
        }
        #endregion

        #endregion
    }
}
