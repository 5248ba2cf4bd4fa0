/*
 * Shows one payment record as read-only text. Callers push values in and read them back through
 * string properties, and each property simply gets or sets the text of one label or text box. The
 * constructor builds the layout and then puts the current region's currency symbol beside all four
 * amounts. Setting BonusType can then switch the bonus suffix to a percent sign. Clear empties the
 * amounts, name and comment but leaves the type labels and currency suffixes as they are.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EVVAVEL.OperatorConsole
{
    public class PaymentInfoDetailsControlForView : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components; private System.Windows.Forms.Label lblPurchaseValueDescription; private System.Windows.Forms.Label lblPurchaseTypeDescription; private System.Windows.Forms.Label lblTravelValueDescription; private System.Windows.Forms.Label lblTravelTypeDescription; private System.Windows.Forms.Label lblBonusTypeDescription; private System.Windows.Forms.Label lblBonusValueDescription; private System.Windows.Forms.Label lblBasePayDescription; private System.Windows.Forms.Panel p_valuesInput; private System.Windows.Forms.Panel p_valuesDescriptions; private System.Windows.Forms.Panel p_amounts; private System.Windows.Forms.Panel p_valueTypes; private System.Windows.Forms.Panel p_valueTypesValues; private System.Windows.Forms.Panel p_valuesTypesDescriptions; private System.Windows.Forms.Panel p_amountsAndTypes; private System.Windows.Forms.TextBox tbCommentCreated; private System.Windows.Forms.Label label1; private System.Windows.Forms.Panel p_extraDetails; private System.Windows.Forms.Label lblBonusValue; private System.Windows.Forms.Label lblPurchaseValue; private System.Windows.Forms.Label lblTravelValue; private System.Windows.Forms.Label lblBasePayValue; private System.Windows.Forms.Label lblPurchaseType; private System.Windows.Forms.Label lblBonusType; private System.Windows.Forms.Label lblTravelType; private System.Windows.Forms.Label lblName; private System.Windows.Forms.Label label2; private System.Windows.Forms.Label lblBonusCurrency; private System.Windows.Forms.Label lblPurchaseCurrency; private System.Windows.Forms.Label lblTravelCurrency; private System.Windows.Forms.Label lblBasePayCurrency;
        /// <summary>
        /// BasePay
        /// </summary>
        public string BasePay
        {
            // The amount is kept and returned as raw label text, with no parsing or formatting.
            // Its currency or percent sign sits in a separate label, so callers pass only the
            // number text; the other value properties work the same way.
            get
            {
                return lblBasePayValue.Text;
            }
            set
            {
                lblBasePayValue.Text = value;
            }
        }
        /// <summary>
        /// BonusValue
        /// </summary>
        public string BonusValue
        {
            get
            {
                return lblBonusValue.Text;
            }
            set
            {
                lblBonusValue.Text = value;
            }
        }

        /// <summary>
        /// PurchaseValue
        /// </summary>
        public string PurchaseValue
        {
            get
            {
                return lblPurchaseValue.Text;
            }
            set
            {
                lblPurchaseValue.Text = value;
            }
        }

        /// <summary>
        /// TravelValue
        /// </summary>
        public string TravelValue
        {
            get
            {
                return lblTravelValue.Text;
            }
            set
            {
                lblTravelValue.Text = value;
            }
        }

        /// <summary>
        /// BonusType
        /// </summary>
        public SurveyToGo.ClientInterface.ePaymentInfoBonusType BonusType
        {
            get
            {
                // The enum is read back by parsing the label text, which the setter writes as the
                // enum name. Enum.Parse throws on any text that is not a member name, so reading
                // this before BonusType is set, while the label is still empty, raises
                // ArgumentException.
                return (SurveyToGo.ClientInterface.ePaymentInfoBonusType)Enum.Parse(typeof(SurveyToGo.ClientInterface.ePaymentInfoBonusType), lblBonusType.Text);
            }
            set
            {
                lblBonusType.Text = value.ToString();
                // Picks the suffix shown beside the bonus amount: Money shows the region's
                // currency symbol and Percentage shows "%". Any other value leaves
                // lblBonusCurrency with its previous text.
                switch (value)
                {
                    case (SurveyToGo.ClientInterface.ePaymentInfoBonusType.Money):
                        lblBonusCurrency.Text = System.Globalization.RegionInfo.CurrentRegion.CurrencySymbol;
                        break;
                    case (SurveyToGo.ClientInterface.ePaymentInfoBonusType.Percentage):
                        lblBonusCurrency.Text = "%";
                        break;
                }
            }
        }

        /// <summary>
        /// PurchaseType
        /// </summary>
        public string PurchaseType
        {
            get
            {
                return lblPurchaseType.Text;
            }
            set
            {
                lblPurchaseType.Text = value;
            }
        }

        /// <summary>
        /// TravelType
        /// </summary>
        public string TravelType
        {
            get
            {
                return lblTravelType.Text;
            }
            set
            {
                lblTravelType.Text = value;
            }
        }

        /// <summary>
        /// Comment
        /// </summary>
        public string Comment
        {
            get
            {
                // The text box is read-only in the designer, so only this setter changes what the
                // user sees.
                return tbCommentCreated.Text;
            }
            set
            {
                tbCommentCreated.Text = value;
            }
        }

        /// <summary>
        /// PaymentInfoName
        /// </summary>
        public string PaymentInfoName
        {
            get
            {
                return lblName.Text;
            }
            set
            {
                lblName.Text = value;
            }
        }

        /// <summary>
        /// Consturctor
        /// </summary>
        public PaymentInfoDetailsControlForView()
        {
            // Must run first, because it creates every label that the lines below and all the
            // properties use.
            InitializeComponent();
            // Currency symbol
            string currencySymbol = System.Globalization.RegionInfo.CurrentRegion.CurrencySymbol;
            lblBasePayCurrency.Text = currencySymbol;
            lblBonusCurrency.Text = currencySymbol;
            lblPurchaseCurrency.Text = currencySymbol;
            lblTravelCurrency.Text = currencySymbol;
        }

        /// <summary>
        /// Clear
        /// </summary>
        public void Clear()
        {
            // Going through the properties keeps Clear in step with what the getters read.
            // BonusType, TravelType and PurchaseType are not reset, so BonusType stays readable
            // after Clear.
            BasePay = string.Empty;
            BonusValue = string.Empty;
            PurchaseValue = string.Empty;
            TravelValue = string.Empty;
            Comment = string.Empty;
            PaymentInfoName = string.Empty;
        }

        protected override void Dispose(bool disposing)
        {
            // Child controls are released by base.Dispose. Only the optional components container
            // needs freeing here, and only on an explicit dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each panel pairs a description column docked Left with a value column docked Fill, so
        /// the value column gets the remaining width: 223 − 96 = 127 for amounts and 191 − 78 = 113
        /// for types. The rows line up by matching Y positions (5, 42, 77, 113). Only the y = 74
        /// type row is visible, and it pairs the label reading "Bonus Type :" with lblBonusType.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblPurchaseValueDescription = new System.Windows.Forms.Label();
            this.lblPurchaseTypeDescription = new System.Windows.Forms.Label();
            this.lblTravelValueDescription = new System.Windows.Forms.Label();
            this.lblTravelTypeDescription = new System.Windows.Forms.Label();
            this.lblBonusTypeDescription = new System.Windows.Forms.Label();
            this.lblBonusValueDescription = new System.Windows.Forms.Label();
            this.lblBasePayDescription = new System.Windows.Forms.Label();
            this.p_valuesInput = new System.Windows.Forms.Panel();
            this.lblBonusValue = new System.Windows.Forms.Label();
            this.lblPurchaseValue = new System.Windows.Forms.Label();
            this.lblTravelValue = new System.Windows.Forms.Label();
            this.lblBasePayValue = new System.Windows.Forms.Label();
            this.p_valuesDescriptions = new System.Windows.Forms.Panel();
            this.p_amounts = new System.Windows.Forms.Panel();
            this.p_valueTypes = new System.Windows.Forms.Panel();
            this.p_valueTypesValues = new System.Windows.Forms.Panel();
            this.lblPurchaseType = new System.Windows.Forms.Label();
            this.lblBonusType = new System.Windows.Forms.Label();
            this.lblTravelType = new System.Windows.Forms.Label();
            this.p_valuesTypesDescriptions = new System.Windows.Forms.Panel();
            this.p_amountsAndTypes = new System.Windows.Forms.Panel();
            this.lblName = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbCommentCreated = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.p_extraDetails = new System.Windows.Forms.Panel();
            this.lblBonusCurrency = new System.Windows.Forms.Label();
            this.lblPurchaseCurrency = new System.Windows.Forms.Label();
            this.lblTravelCurrency = new System.Windows.Forms.Label();
            this.lblBasePayCurrency = new System.Windows.Forms.Label();
            this.p_valuesInput.SuspendLayout();
            this.p_valuesDescriptions.SuspendLayout();
            this.p_amounts.SuspendLayout();
            this.p_valueTypes.SuspendLayout();
            this.p_valueTypesValues.SuspendLayout();
            this.p_valuesTypesDescriptions.SuspendLayout();
            this.p_amountsAndTypes.SuspendLayout();
            this.p_extraDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPurchaseValueDescription
            // 
            this.lblPurchaseValueDescription.AutoSize = true;
            this.lblPurchaseValueDescription.Location = new System.Drawing.Point(6, 77);
            this.lblPurchaseValueDescription.Name = "lblPurchaseValueDescription";
            this.lblPurchaseValueDescription.Size = new System.Drawing.Size(88, 13);
            this.lblPurchaseValueDescription.TabIndex = 62;
            this.lblPurchaseValueDescription.Text = "Purchase Value :";
            // 
            // lblPurchaseTypeDescription
            // 
            this.lblPurchaseTypeDescription.AutoSize = true;
            this.lblPurchaseTypeDescription.Location = new System.Drawing.Point(6, 74);
            this.lblPurchaseTypeDescription.Name = "lblPurchaseTypeDescription";
            this.lblPurchaseTypeDescription.Size = new System.Drawing.Size(70, 13);
            this.lblPurchaseTypeDescription.TabIndex = 60;
            this.lblPurchaseTypeDescription.Text = "Bonus Type :";
            // 
            // lblTravelValueDescription
            // 
            this.lblTravelValueDescription.AutoSize = true;
            this.lblTravelValueDescription.Location = new System.Drawing.Point(6, 42);
            this.lblTravelValueDescription.Name = "lblTravelValueDescription";
            this.lblTravelValueDescription.Size = new System.Drawing.Size(73, 13);
            this.lblTravelValueDescription.TabIndex = 57;
            this.lblTravelValueDescription.Text = "Travel Value :";
            // 
            // lblTravelTypeDescription
            // 
            this.lblTravelTypeDescription.AutoSize = true;
            this.lblTravelTypeDescription.Location = new System.Drawing.Point(6, 5);
            this.lblTravelTypeDescription.Name = "lblTravelTypeDescription";
            this.lblTravelTypeDescription.Size = new System.Drawing.Size(37, 13);
            this.lblTravelTypeDescription.TabIndex = 54;
            this.lblTravelTypeDescription.Text = "Type :";
            this.lblTravelTypeDescription.Visible = false;
            // 
            // lblBonusTypeDescription
            // 
            this.lblBonusTypeDescription.AutoSize = true;
            this.lblBonusTypeDescription.Location = new System.Drawing.Point(6, 38);
            this.lblBonusTypeDescription.Name = "lblBonusTypeDescription";
            this.lblBonusTypeDescription.Size = new System.Drawing.Size(37, 13);
            this.lblBonusTypeDescription.TabIndex = 51;
            this.lblBonusTypeDescription.Text = "Type :";
            this.lblBonusTypeDescription.Visible = false;
            // 
            // lblBonusValueDescription
            // 
            this.lblBonusValueDescription.AutoSize = true;
            this.lblBonusValueDescription.Location = new System.Drawing.Point(6, 113);
            this.lblBonusValueDescription.Name = "lblBonusValueDescription";
            this.lblBonusValueDescription.Size = new System.Drawing.Size(73, 13);
            this.lblBonusValueDescription.TabIndex = 49;
            this.lblBonusValueDescription.Text = "Bonus Value :";
            // 
            // lblBasePayDescription
            // 
            this.lblBasePayDescription.AutoSize = true;
            this.lblBasePayDescription.Location = new System.Drawing.Point(6, 5);
            this.lblBasePayDescription.Name = "lblBasePayDescription";
            this.lblBasePayDescription.Size = new System.Drawing.Size(58, 13);
            this.lblBasePayDescription.TabIndex = 48;
            this.lblBasePayDescription.Text = "Base Pay :";
            // 
            // p_valuesInput
            // 
            this.p_valuesInput.Controls.Add(this.lblBonusCurrency);
            this.p_valuesInput.Controls.Add(this.lblPurchaseCurrency);
            this.p_valuesInput.Controls.Add(this.lblTravelCurrency);
            this.p_valuesInput.Controls.Add(this.lblBasePayCurrency);
            this.p_valuesInput.Controls.Add(this.lblBonusValue);
            this.p_valuesInput.Controls.Add(this.lblPurchaseValue);
            this.p_valuesInput.Controls.Add(this.lblTravelValue);
            this.p_valuesInput.Controls.Add(this.lblBasePayValue);
            this.p_valuesInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_valuesInput.Location = new System.Drawing.Point(96, 0);
            this.p_valuesInput.Name = "p_valuesInput";
            this.p_valuesInput.Size = new System.Drawing.Size(127, 133);
            this.p_valuesInput.TabIndex = 69;
            // 
            // lblBonusValue
            // 
            this.lblBonusValue.AutoSize = true;
            this.lblBonusValue.Location = new System.Drawing.Point(25, 113);
            this.lblBonusValue.Name = "lblBonusValue";
            this.lblBonusValue.Size = new System.Drawing.Size(0, 13);
            this.lblBonusValue.TabIndex = 66;
            // 
            // lblPurchaseValue
            // 
            this.lblPurchaseValue.AutoSize = true;
            this.lblPurchaseValue.Location = new System.Drawing.Point(25, 77);
            this.lblPurchaseValue.Name = "lblPurchaseValue";
            this.lblPurchaseValue.Size = new System.Drawing.Size(0, 13);
            this.lblPurchaseValue.TabIndex = 65;
            // 
            // lblTravelValue
            // 
            this.lblTravelValue.AutoSize = true;
            this.lblTravelValue.Location = new System.Drawing.Point(25, 42);
            this.lblTravelValue.Name = "lblTravelValue";
            this.lblTravelValue.Size = new System.Drawing.Size(0, 13);
            this.lblTravelValue.TabIndex = 64;
            // 
            // lblBasePayValue
            // 
            this.lblBasePayValue.AutoSize = true;
            this.lblBasePayValue.Location = new System.Drawing.Point(25, 5);
            this.lblBasePayValue.Name = "lblBasePayValue";
            this.lblBasePayValue.Size = new System.Drawing.Size(0, 13);
            this.lblBasePayValue.TabIndex = 63;
            // 
            // p_valuesDescriptions
            // 
            this.p_valuesDescriptions.Controls.Add(this.lblBasePayDescription);
            this.p_valuesDescriptions.Controls.Add(this.lblTravelValueDescription);
            this.p_valuesDescriptions.Controls.Add(this.lblPurchaseValueDescription);
            this.p_valuesDescriptions.Controls.Add(this.lblBonusValueDescription);
            this.p_valuesDescriptions.Dock = System.Windows.Forms.DockStyle.Left;
            this.p_valuesDescriptions.Location = new System.Drawing.Point(0, 0);
            this.p_valuesDescriptions.Name = "p_valuesDescriptions";
            this.p_valuesDescriptions.Size = new System.Drawing.Size(96, 133);
            this.p_valuesDescriptions.TabIndex = 70;
            // 
            // p_amounts
            // 
            this.p_amounts.Controls.Add(this.p_valuesInput);
            this.p_amounts.Controls.Add(this.p_valuesDescriptions);
            this.p_amounts.Location = new System.Drawing.Point(0, 35);
            this.p_amounts.Name = "p_amounts";
            this.p_amounts.Size = new System.Drawing.Size(223, 133);
            this.p_amounts.TabIndex = 71;
            // 
            // p_valueTypes
            // 
            this.p_valueTypes.Controls.Add(this.p_valueTypesValues);
            this.p_valueTypes.Controls.Add(this.p_valuesTypesDescriptions);
            this.p_valueTypes.Location = new System.Drawing.Point(229, 74);
            this.p_valueTypes.Name = "p_valueTypes";
            this.p_valueTypes.Size = new System.Drawing.Size(191, 98);
            this.p_valueTypes.TabIndex = 72;
            // 
            // p_valueTypesValues
            // 
            this.p_valueTypesValues.Controls.Add(this.lblPurchaseType);
            this.p_valueTypesValues.Controls.Add(this.lblBonusType);
            this.p_valueTypesValues.Controls.Add(this.lblTravelType);
            this.p_valueTypesValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_valueTypesValues.Location = new System.Drawing.Point(78, 0);
            this.p_valueTypesValues.Name = "p_valueTypesValues";
            this.p_valueTypesValues.Size = new System.Drawing.Size(113, 98);
            this.p_valueTypesValues.TabIndex = 69;
            // 
            // lblPurchaseType
            // 
            this.lblPurchaseType.AutoSize = true;
            this.lblPurchaseType.Location = new System.Drawing.Point(5, 38);
            this.lblPurchaseType.Name = "lblPurchaseType";
            this.lblPurchaseType.Size = new System.Drawing.Size(0, 13);
            this.lblPurchaseType.TabIndex = 50;
            this.lblPurchaseType.Visible = false;
            // 
            // lblBonusType
            // 
            this.lblBonusType.AutoSize = true;
            this.lblBonusType.Location = new System.Drawing.Point(5, 74);
            this.lblBonusType.Name = "lblBonusType";
            this.lblBonusType.Size = new System.Drawing.Size(0, 13);
            this.lblBonusType.TabIndex = 49;
            // 
            // lblTravelType
            // 
            this.lblTravelType.AutoSize = true;
            this.lblTravelType.Location = new System.Drawing.Point(0, 5);
            this.lblTravelType.Name = "lblTravelType";
            this.lblTravelType.Size = new System.Drawing.Size(0, 13);
            this.lblTravelType.TabIndex = 48;
            this.lblTravelType.Visible = false;
            // 
            // p_valuesTypesDescriptions
            // 
            this.p_valuesTypesDescriptions.Controls.Add(this.lblTravelTypeDescription);
            this.p_valuesTypesDescriptions.Controls.Add(this.lblBonusTypeDescription);
            this.p_valuesTypesDescriptions.Controls.Add(this.lblPurchaseTypeDescription);
            this.p_valuesTypesDescriptions.Dock = System.Windows.Forms.DockStyle.Left;
            this.p_valuesTypesDescriptions.Location = new System.Drawing.Point(0, 0);
            this.p_valuesTypesDescriptions.Name = "p_valuesTypesDescriptions";
            this.p_valuesTypesDescriptions.Size = new System.Drawing.Size(78, 98);
            this.p_valuesTypesDescriptions.TabIndex = 70;
            // 
            // p_amountsAndTypes
            // 
            this.p_amountsAndTypes.Controls.Add(this.lblName);
            this.p_amountsAndTypes.Controls.Add(this.label2);
            this.p_amountsAndTypes.Controls.Add(this.p_amounts);
            this.p_amountsAndTypes.Controls.Add(this.p_valueTypes);
            this.p_amountsAndTypes.Location = new System.Drawing.Point(0, 3);
            this.p_amountsAndTypes.Name = "p_amountsAndTypes";
            this.p_amountsAndTypes.Size = new System.Drawing.Size(444, 182);
            this.p_amountsAndTypes.TabIndex = 73;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(50, 10);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(0, 13);
            this.lblName.TabIndex = 74;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 13);
            this.label2.TabIndex = 73;
            this.label2.Text = "Name:";
            // 
            // tbCommentCreated
            // 
            this.tbCommentCreated.Location = new System.Drawing.Point(96, 0);
            this.tbCommentCreated.Multiline = true;
            this.tbCommentCreated.Name = "tbCommentCreated";
            this.tbCommentCreated.ReadOnly = true;
            this.tbCommentCreated.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbCommentCreated.Size = new System.Drawing.Size(324, 72);
            this.tbCommentCreated.TabIndex = 44;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 13);
            this.label1.TabIndex = 47;
            this.label1.Text = "Comment:";
            // 
            // p_extraDetails
            // 
            this.p_extraDetails.Controls.Add(this.tbCommentCreated);
            this.p_extraDetails.Controls.Add(this.label1);
            this.p_extraDetails.Location = new System.Drawing.Point(0, 191);
            this.p_extraDetails.Name = "p_extraDetails";
            this.p_extraDetails.Size = new System.Drawing.Size(441, 83);
            this.p_extraDetails.TabIndex = 74;
            // 
            // lblBonusCurrency
            // 
            this.lblBonusCurrency.AutoSize = true;
            this.lblBonusCurrency.Location = new System.Drawing.Point(6, 113);
            this.lblBonusCurrency.Name = "lblBonusCurrency";
            this.lblBonusCurrency.Size = new System.Drawing.Size(28, 13);
            this.lblBonusCurrency.TabIndex = 71;
            this.lblBonusCurrency.Text = "ש\"ח";
            // 
            // lblPurchaseCurrency
            // 
            this.lblPurchaseCurrency.AutoSize = true;
            this.lblPurchaseCurrency.Location = new System.Drawing.Point(6, 77);
            this.lblPurchaseCurrency.Name = "lblPurchaseCurrency";
            this.lblPurchaseCurrency.Size = new System.Drawing.Size(28, 13);
            this.lblPurchaseCurrency.TabIndex = 70;
            this.lblPurchaseCurrency.Text = "ש\"ח";
            // 
            // lblTravelCurrency
            // 
            this.lblTravelCurrency.AutoSize = true;
            this.lblTravelCurrency.Location = new System.Drawing.Point(6, 42);
            this.lblTravelCurrency.Name = "lblTravelCurrency";
            this.lblTravelCurrency.Size = new System.Drawing.Size(28, 13);
            this.lblTravelCurrency.TabIndex = 69;
            this.lblTravelCurrency.Text = "ש\"ח";
            // 
            // lblBasePayCurrency
            // 
            this.lblBasePayCurrency.AutoSize = true;
            this.lblBasePayCurrency.Location = new System.Drawing.Point(6, 5);
            this.lblBasePayCurrency.Name = "lblBasePayCurrency";
            this.lblBasePayCurrency.Size = new System.Drawing.Size(28, 13);
            this.lblBasePayCurrency.TabIndex = 68;
            this.lblBasePayCurrency.Text = "ש\"ח";
            // 
            // PaymentInfoDetailsControlForView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.p_extraDetails);
            this.Controls.Add(this.p_amountsAndTypes);
            this.Name = "PaymentInfoDetailsControlForView";
            this.Size = new System.Drawing.Size(444, 275);
            this.p_valuesInput.ResumeLayout(false);
            this.p_valuesInput.PerformLayout();
            this.p_valuesDescriptions.ResumeLayout(false);
            this.p_valuesDescriptions.PerformLayout();
            this.p_amounts.ResumeLayout(false);
            this.p_valueTypes.ResumeLayout(false);
            this.p_valueTypesValues.ResumeLayout(false);
            this.p_valueTypesValues.PerformLayout();
            this.p_valuesTypesDescriptions.ResumeLayout(false);
            this.p_valuesTypesDescriptions.PerformLayout();
            this.p_amountsAndTypes.ResumeLayout(false);
            this.p_amountsAndTypes.PerformLayout();
            this.p_extraDetails.ResumeLayout(false);
            this.p_extraDetails.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
