/*
 * A user control for entering one custom payment: a surveyor picked from a drop-down list, a
 * subject ID, an amount and a comment. MyInit must run before use, because it stores the API the
 * subject and user lookups go through, fills the surveyor list and resets the fields. On the
 * button click the input is validated, wrapped into a single payment record and sent to the
 * payments manager, and a successful save clears the form. Edits to the text boxes mark the
 * control dirty, which raises Dirty_Changed, and TabClosing asks for confirmation while it is
 * dirty.
 */
using System;
using System.Windows.Forms;


using SurveyToGo.ClientInterface;

using SurveyToGo.ClientInterface.Security;
using SurveyToGo.ClientInterface.Results;

using Lorbenix.GenericLib;

namespace EVVAVEL.OperatorConsole
{
    public partial class AddPaymentData : UserControl
    {
        private IPaymentsMgr mMgr;
        /// <summary>
        /// Assigned in MyInit and used for the user list and the subject lookups, so those calls
        /// fail before MyInit has run.
        /// </summary>
        private ISTGAPI mAPI;
        /// <summary>
        /// Set true by ContentChanged on any text edit and false by Clear; always change it through
        /// IsDirty so that listeners are notified.
        /// </summary>
        private bool mDirty = false;
        
        public AddPaymentData()
        {
            InitializeComponent();
            // Replaces the designer's label text with the currency symbol of the machine's current
            // region.
            lblAmountCurrency.Text = System.Globalization.RegionInfo.CurrentRegion.CurrencySymbol;
        }

        public void MyInit(ALVATRA.ALVATRAProvider inALVATRA)
        {
            mMgr = StaticUtils.STGAPI.PaymentsMgr;
            mAPI = inALVATRA.STGAPI;

            InitCmbUser();            
            Clear();
        }

        private void btnAddPaymentData_Click(object sender, EventArgs e)
        {
            string errors;
            if (IsValidSelection(out errors))
             {
                 IPaymentData i_PaymentData = StaticUtils.STGAPI.PaymentsMgr.CreateEmptyPaymentData();

                 //Fill In the Details:
                 i_PaymentData.SubjectId = int.Parse(tbSubjectID.Text);
                 i_PaymentData.ActionComment = tbComment.Text;
                 // These parses cannot fail here, because IsValidSelection has already checked the
                 // same text with TryParse. GetSelectedSubject is non-null because the surveyor
                 // check required a subject.
                 i_PaymentData.Amount = decimal.Parse(tbAmount.Text);
                 i_PaymentData.SurveyID = GetSelectedSubject().Survey.ID;
                 i_PaymentData.UserID = GetSelectedUser().ID;
                 i_PaymentData.SubjectId = int.Parse(tbSubjectID.Text);

                 //New Payment Data Send:
                 IPaymentData[] datas = new IPaymentData[1];
                 IPaymentData[] i_InsertedData = null;
                 // AddPaymentData takes an array, so the single record is wrapped in a one-element
                 // array.
                 datas[0] = i_PaymentData;


                 //Save It:
                 if (StaticUtils.STGAPI.PaymentsMgr.AddPaymentData(datas, out i_InsertedData, out errors))
                 {
                     // Clearing also resets IsDirty, so closing the tab right after a save does
                     // not prompt.
                     Clear();
                     MessageBox.Show("Successfully added a Custom Payment.");
                 }
                 else
                 {
                     MessageBox.Show("An unexpected error accured please try again later.");
                 }
             }
            else
            {
                MessageBox.Show(errors, "Invalid details", MessageBoxButtons.OK, MessageBoxIcon.Error,  MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Setting the text boxes fires ContentChanged and marks the control dirty, so the dirty
        /// flag must be reset after they are set.
        /// </summary>
        private void Clear()
        {
            tbAmount.Text = "0.00";
            tbComment.Text = string.Empty;
            tbSubjectID.Text = string.Empty;
            IsDirty = false;
        }

        /// <summary>
        /// Runs the checks in a fixed order and reports only the first failure. For example, amount
        /// "12.50" with subject "abc" reports the subject message. The last check looks up the
        /// subject through the API.
        /// </summary>
        private bool IsValidSelection(out string outErrors)
        {
            bool ret = false;
            decimal i_tmpDecimal;
            int i_tmpInt;
            // Zero and negative amounts are rejected. Parsing uses the current culture.
            bool IsAmounValid = decimal.TryParse(tbAmount.Text, out i_tmpDecimal) && (i_tmpDecimal > 0);
            bool IsSubjectCorrect = int.TryParse(tbSubjectID.Text, out i_tmpInt);
            outErrors = "Invalid details.";
            IUser User = GetSelectedUser();

            if (!IsAmounValid)
            {
                outErrors = "Invalid amount.";
            }
            else if (!IsSubjectCorrect)
            {
                outErrors = "Invalid subject (should be numeric).";
            }
            else if (!IsSubjectFitsToSurveyor())
            {
                outErrors = "The entered subject does not belong to the selected surveyor.";
            }
            else
            {
                ret = true;
            }
            return ret;
        }

        private void InitCmbUser()
        {
            try
            {
                cbUsers.Items.Clear();

                string i_Err = string.Empty;
                IUsers i_Users = mAPI.UserManager.GetUsers(eUserGroupType.Surveyor, out i_Err);
                if (i_Users != null)
                {
                    foreach (IUser i_User in i_Users)
                    {
                        // Each entry pairs the user with its name. GetSelectedUser unwraps the
                        // entry through Value.
                        ObjectString<IUser> u_Enteries = new ObjectString<IUser>(i_User, i_User.Name);
                        cbUsers.Items.Add(u_Enteries);
                    }

                    // Preselects the first surveyor. If the list is empty, this assignment throws,
                    // and the catch below leaves the combo box without a selection.
                    cbUsers.SelectedIndex = 0;
                }
            }// end try
            catch { }
        }

        /// <summary>
        /// Returns null when nothing is selected.
        /// </summary>
        private IUser GetSelectedUser()
        {
            IUser user = null;

            ObjectString<IUser> i_User = cbUsers.SelectedItem as ObjectString<IUser>;

            if (i_User != null)
            {
                user = i_User.Value;
            }

            return user;
        }

        /// <summary>
        /// Returns null when the text is not an integer. Otherwise every call performs a fresh
        /// lookup through mAPI.
        /// </summary>
        private IResult GetSelectedSubject()
        {
            IResult subject = null;
            int i_tmpint;

            if (int.TryParse(tbSubjectID.Text, out i_tmpint))
            {
                subject = mAPI.GetSubjectByID(i_tmpint, false);
            }

            return subject;
        }

        /// <summary>
        /// True only when both the subject and the user exist and the subject's SurveyorUserID
        /// equals the user's ID, for example 7 and 7.
        /// </summary>
        private bool IsSubjectFitsToSurveyor()
        {
            bool ret = false;
            IResult subject = GetSelectedSubject();
            IUser user = GetSelectedUser();

            if (subject != null && user != null)
            {
                ret = subject.SurveyorUserID == user.ID;
            }

            return ret;
        }




        private void lbShowSubject_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

        }

        public event EventHandler Dirty_Changed;

        /// <summary>
        /// Returns true without asking when the control is clean. It returns false only when the
        /// control is dirty and the user answers No.
        /// </summary>
        public bool TabClosing()
        {
            bool ret = true;
            if (IsDirty)
            {
                if (System.Windows.Forms.MessageBox.Show("Do you want to exit without saving?", "Custom Payment", System.Windows.Forms.MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    ret = false;
                }
            }
            return ret;
        }

        public void TabClosed()
        {
        }

        /// <summary>
        /// Raises Dirty_Changed only on an actual change, so repeated keystrokes fire the event
        /// once.
        /// </summary>
        public bool IsDirty
        {
            get { return mDirty; }
            set
            {
                if (value != mDirty)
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

        /// <summary>
        /// Shared by the subject, amount and comment boxes. Changing the surveyor selection does
        /// not mark the control dirty.
        /// </summary>
        private void ContentChanged(object sender, EventArgs e)
        {
            IsDirty = true;
        }

       
    }
}
