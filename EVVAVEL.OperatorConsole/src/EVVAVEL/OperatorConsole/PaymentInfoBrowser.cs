/*
 * Shows a split view: a fixed-width list of payment programs on the left and a
 * PaymentInfoDetailsControl on the right. FillPaymentInfos wraps each program in an Item so the
 * list displays its name. SelectedPaymentInfo reads the selection or selects a program by ID.
 * Every change of the list selection raises SelectedPaymentInfoChanged, and the owner uses that
 * event to react. EditMode passes straight through to the details control, and IsDirty only stores
 * the flag its callers set.
 */
using System;
using System.Windows.Forms;
using SurveyToGo.ClientInterface;

namespace EVVAVEL.OperatorConsole
{
    /// <summary>
    /// The organization's payment programs: a list beside the details of the selected one
    /// (PaymentInfoDetailsControl, read-only unless EditMode). Selecting another raises SelectedPaymentInfoChanged.
    /// </summary>
    public class PaymentInfoBrowser : UserControl
    {
        private ListBox lstPaymentInfos;
        private PaymentInfoDetailsControl uclDetails;
        /// <summary>
        /// This control never changes the flag itself; it holds only what callers assign.
        /// </summary>
        private bool mIsDirty;

        /// <summary>A payment program in the list, shown by its name.</summary>
        private class Item
        {
            /// <summary>
            /// The wrapped program; the list compares programs by its ID and displays them through
            /// ToString.
            /// </summary>
            public readonly IPaymentInfo Info;

            public Item(IPaymentInfo inInfo)
            {
                Info = inInfo;
            }

            public override string ToString()
            {
                // The ListBox shows each entry by calling ToString, so this is the text in the
                // list.
                return Info.PaymentInfoName;
            }
        }

        public event EventHandler SelectedPaymentInfoChanged;

        public PaymentInfoBrowser()
        {
            SplitContainer split = new SplitContainer();
            lstPaymentInfos = new ListBox();
            uclDetails = new PaymentInfoDetailsControl();
            split.Dock = DockStyle.Fill;
            split.Size = new System.Drawing.Size(442, 331);
            // The list panel keeps its width of 160 pixels when the control is resized; only the
            // details panel grows.
            split.FixedPanel = FixedPanel.Panel1;
            split.SplitterDistance = 160;
            lstPaymentInfos.Dock = DockStyle.Fill;
            // Without integral height the list fills its panel exactly instead of shrinking to
            // whole rows.
            lstPaymentInfos.IntegralHeight = false;
            lstPaymentInfos.SelectedIndexChanged += new EventHandler(lstPaymentInfos_SelectedIndexChanged);
            uclDetails.Dock = DockStyle.Fill;
            split.Panel1.Controls.Add(lstPaymentInfos);
            split.Panel2.Controls.Add(uclDetails);
            this.Controls.Add(split);
        }

        /// <summary>The details shown of the selected program.</summary>
        public PaymentInfoDetailsControl PaymentInfoDetails
        {
            get { return uclDetails; }
        }

        public bool EditMode
        {
            get { return uclDetails.EditMode; }
            set { uclDetails.EditMode = value; }
        }

        public bool IsDirty
        {
            get { return mIsDirty; }
            set { mIsDirty = value; }
        }

        /// <summary>Lists these programs (none selected).</summary>
        public void FillPaymentInfos(IPaymentInfo[] inInfos)
        {
            // The list is emptied even when inInfos is null, which leaves no programs listed.
            lstPaymentInfos.Items.Clear();
            if (inInfos != null)
            {
                foreach (IPaymentInfo info in inInfos)
                {
                    lstPaymentInfos.Items.Add(new Item(info));
                }
            }
        }

        /// <summary>The selected program; set to the one of the same ID, or null for none.</summary>
        public IPaymentInfo SelectedPaymentInfo
        {
            get
            {
                Item item = lstPaymentInfos.SelectedItem as Item;
                return item == null ? null : item.Info;
            }
            set
            {
                // Stays -1 for a null value or an ID not in the list, which clears the selection.
                // With duplicate IDs the last match wins.
                int idx = -1;
                for (int i = 0; value != null && i < lstPaymentInfos.Items.Count; i++)
                {
                    if (((Item)lstPaymentInfos.Items[i]).Info.ID == value.ID)
                    {
                        idx = i;
                    }
                }
                // A change of index raises SelectedIndexChanged, so setting this property also
                // raises SelectedPaymentInfoChanged.
                lstPaymentInfos.SelectedIndex = idx;
            }
        }

        private void lstPaymentInfos_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The details control is not refreshed here; only the event is raised for the owner to
            // handle.
            if (SelectedPaymentInfoChanged != null)
            {
                SelectedPaymentInfoChanged(this, EventArgs.Empty);
            }
        }
    }
}
