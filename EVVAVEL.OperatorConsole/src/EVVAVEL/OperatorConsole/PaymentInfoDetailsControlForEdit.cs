/*
 * Builds a form for one payment program in code, one labelled row per value, and exposes each
 * field's text as a string property so a caller can load and read values without touching the
 * controls. Every text box's TextChanged and the bonus combo's SelectedIndexChanged feed one
 * handler that re-raises ContentChanged, so a listener hears every edit, including those made
 * through the property setters or Clear. The bonus list must be filled through BonusTypeDataSource
 * before BonusType can report a real choice; an empty list or a selection that is not an
 * ePaymentInfoBonusType reads as Money.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SurveyToGo.ClientInterface;

namespace EVVAVEL.OperatorConsole
{
    /// <summary>
    /// Edits a payment program (template): its name, base pay, bonus (money or percentage), purchase and
    /// travel amounts and a comment. Every edit raises ContentChanged. The amounts are kept as the text typed;
    /// PaymentInfoDetailsControl parses and checks them.
    /// </summary>
    public class PaymentInfoDetailsControlForEdit : UserControl
    {
        private TextBox txtName;
        private TextBox txtBasePay;
        private ComboBox cmbBonusType;
        private TextBox txtBonusValue;
        private TextBox txtPurchaseValue;
        private TextBox txtPurchaseType;
        private TextBox txtTravelValue;
        private TextBox txtTravelType;
        private TextBox txtComment;

        public event EventHandler ContentChanged;

        public PaymentInfoDetailsControlForEdit()
        {
            txtName = new TextBox();
            txtBasePay = new TextBox();
            cmbBonusType = new ComboBox();
            txtBonusValue = new TextBox();
            txtPurchaseValue = new TextBox();
            txtPurchaseType = new TextBox();
            txtTravelValue = new TextBox();
            txtTravelType = new TextBox();
            txtComment = new TextBox();
            // DropDownList stops the user from typing a bonus type, so SelectedItem is always one
            // of Items or null.
            cmbBonusType.DropDownStyle = ComboBoxStyle.DropDownList;
            txtComment.Multiline = true;
            this.SuspendLayout();
            // Rows stack from y = 8 and each AddRow adds 28, so the seven rows start at 8, 36, 64,
            // 92, 120, 148 and 176; the comment row at 176 becomes 60 high and ends at 236, inside
            // the 267-high control.
            int y = 8;
            AddRow("Name:", txtName, null, ref y);
            AddRow("Base pay:", txtBasePay, null, ref y);
            AddRow("Bonus type:", cmbBonusType, null, ref y);
            AddRow("Bonus:", txtBonusValue, null, ref y);
            AddRow("Purchase:", txtPurchaseValue, txtPurchaseType, ref y);
            AddRow("Travel:", txtTravelValue, txtTravelType, ref y);
            AddRow("Comment:", txtComment, null, ref y);
            // Set after AddRow because AddRow makes every value control 20 high; the height takes
            // effect only because Multiline was switched on above.
            txtComment.Height = 60;
            // All text boxes share one handler; the combo box is wired separately just below
            // through SelectedIndexChanged.
            foreach (Control c in new Control[] { txtName, txtBasePay, txtBonusValue, txtPurchaseValue, txtPurchaseType, txtTravelValue, txtTravelType, txtComment })
            {
                c.TextChanged += new EventHandler(OnContentChanged);
            }
            cmbBonusType.SelectedIndexChanged += new EventHandler(OnContentChanged);
            this.Name = "PaymentInfoDetailsControlForEdit";
            // The width fits the widest row: a second control starts at x 230 and is 170 wide, so
            // it ends at 400.
            this.Size = new Size(426, 267);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Lays out one row: the label at x 8, moved down 3 to line up with the field, and the
        /// value at x 100. When a second control is given, it goes at x 230 and the value narrows
        /// from 300 to 120 so both fit. ioY advances by 28, so every call must pass the same
        /// variable.
        /// </summary>
        private void AddRow(string inLabel, Control inValue, Control inType, ref int ioY)
        {
            Label label = new Label();
            label.Text = inLabel;
            label.Location = new Point(8, ioY + 3);
            label.Size = new Size(90, 18);
            inValue.Location = new Point(100, ioY);
            inValue.Size = new Size(inType == null ? 300 : 120, 20);
            this.Controls.Add(label);
            this.Controls.Add(inValue);
            if (inType != null)
            {
                inType.Location = new Point(230, ioY);
                inType.Size = new Size(170, 20);
                this.Controls.Add(inType);
            }
            ioY += 28;
        }

        /// <summary>
        /// Reports any field change with this control as sender and empty args, so listeners learn
        /// that something changed but not which field; with no subscribers it does nothing.
        /// </summary>
        private void OnContentChanged(object sender, EventArgs e)
        {
            if (ContentChanged != null)
            {
                ContentChanged(this, EventArgs.Empty);
            }
        }

        public string PaymentInfoName
        {
            get { return txtName.Text; }
            set { txtName.Text = value; }
        }

        /// <summary>
        /// Amounts are passed through as raw text with no parsing, so an empty or non-numeric entry
        /// comes back exactly as typed.
        /// </summary>
        public string BasePay
        {
            get { return txtBasePay.Text; }
            set { txtBasePay.Text = value; }
        }

        public string BonusValue
        {
            get { return txtBonusValue.Text; }
            set { txtBonusValue.Text = value; }
        }

        public string PurchaseValue
        {
            get { return txtPurchaseValue.Text; }
            set { txtPurchaseValue.Text = value; }
        }

        public string TravelValue
        {
            get { return txtTravelValue.Text; }
            set { txtTravelValue.Text = value; }
        }

        /// <summary>What the purchase amount is for (free text).</summary>
        public string PurchaseType
        {
            get { return txtPurchaseType.Text; }
            set { txtPurchaseType.Text = value; }
        }

        /// <summary>What the travel amount is for (free text).</summary>
        public string TravelType
        {
            get { return txtTravelType.Text; }
            set { txtTravelType.Text = value; }
        }

        public string Comment
        {
            get { return txtComment.Text; }
            set { txtComment.Text = value; }
        }

        /// <summary>The bonus types to choose from.</summary>
        public Array BonusTypeDataSource
        {
            set
            {
                // The list is replaced rather than merged, and a null array leaves it empty.
                // Selecting the first item afterwards raises SelectedIndexChanged and therefore
                // ContentChanged.
                cmbBonusType.Items.Clear();
                if (value != null)
                {
                    foreach (object type in value)
                    {
                        cmbBonusType.Items.Add(type);
                    }
                }
                if (cmbBonusType.Items.Count > 0)
                {
                    cmbBonusType.SelectedIndex = 0;
                }
            }
        }

        /// <summary>The bonus type chosen (Money when none is).</summary>
        public ePaymentInfoBonusType BonusType
        {
            // Items from the data source need not be ePaymentInfoBonusType values, so any other
            // item, or no selection at all, falls back to Money.
            get { return cmbBonusType.SelectedItem is ePaymentInfoBonusType ? (ePaymentInfoBonusType)cmbBonusType.SelectedItem : ePaymentInfoBonusType.Money; }
            set
            {
                // A value missing from the list is appended first so that the SelectedItem
                // assignment always finds it. For example, setting a type the data source lacks
                // adds it as the last item and selects it.
                if (!cmbBonusType.Items.Contains(value))
                {
                    cmbBonusType.Items.Add(value);
                }
                cmbBonusType.SelectedItem = value;
            }
        }

        /// <summary>Empties every field (the bonus type stays).</summary>
        public void Clear()
        {
            // Each assignment goes through a property setter, so ContentChanged is raised once for
            // each field whose text actually changes.
            PaymentInfoName = string.Empty;
            BasePay = string.Empty;
            BonusValue = string.Empty;
            PurchaseValue = string.Empty;
            PurchaseType = string.Empty;
            TravelValue = string.Empty;
            TravelType = string.Empty;
            Comment = string.Empty;
        }
    }
}
