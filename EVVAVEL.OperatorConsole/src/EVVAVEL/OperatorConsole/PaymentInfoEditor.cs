/*
 * Lets an operator list, create, edit and delete the organisation's payment programs in a
 * list-plus-detail editor built on EditItemBase. MyInit loads the payment infos from the payments
 * manager, wraps them, sorts them by display name and passes them to the base list. Selecting an
 * item fills one shared detail control, and when that control becomes dirty the editor's own
 * IsDirty is set, which enables the Save button through the designer-wired handler. Changes are
 * stored only from the Save button. Deleting asks first and lists the surveys that would lose
 * their program.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using SurveyToGo.ControlLib;
using SurveyToGo.ClientInterface;

namespace EVVAVEL.OperatorConsole
{
	public partial class PaymentInfoEditor : EditItemBase<PaymentInfoEditor.NotifyGroupWrap>
	{
		/// <summary>
		/// A single detail control serves every item; Populate, ClearControl and RefreshItem refill
		/// or clear it instead of creating new ones.
		/// </summary>
		private PaymentInfoDetailsControl mControl = new PaymentInfoDetailsControl();

		public PaymentInfoEditor()
		{
			InitializeComponent();

            mControl.EditMode = true;
		}

		public void MyInit()
		{
			// Items are loaded before subscribing to the control's dirty event, and FillInfos ends
			// by resetting IsDirty to false.
			FillInfos();

			mControl.Dirty_Changed += new EventHandler(mControl_Dirty_Changed);
		}

		private void PaymentInfoEditor_Dirty_Changed(object sender, EventArgs e)
		{
			// Save can be clicked exactly while the editor reports unsaved changes.
			btnSave.Enabled = this.IsDirty;
		}

		private void mControl_Dirty_Changed(object sender, EventArgs e)
		{
			// Only the true direction is passed on; IsDirty is reset to false by the load, save,
			// remove and discard paths.
			if (mControl.IsDirty)
			{
				this.IsDirty = true;
			}
		}

		private void FillInfos()
		{
            string err;
            // The error text is not used; a null result leaves the list unfilled.
            IPaymentInfo[] listPaymentsInfos = StaticUtils.STGAPI.PaymentsMgr.GetOrgPaymentInfos(out err);
 
            if (listPaymentsInfos != null)
            {
                this.FillPaymentInfos(listPaymentsInfos);
            }
			this.IsDirty = false;
		}

		public void FillPaymentInfos(IPaymentInfo[] inPaymentsInfos)
		{
            List<NotifyGroupWrap> listPaymentInfos = new List<NotifyGroupWrap>();
			foreach (IPaymentInfo pi in inPaymentsInfos)
			{
                listPaymentInfos.Add(new NotifyGroupWrap(pi));
			}

			// Uses NotifyGroupWrap.CompareTo, so items are ordered by name, and unnamed ones by
			// the placeholder text.
			listPaymentInfos.Sort();

			this.SetItems(listPaymentInfos.ToArray());
		}

		protected override System.Windows.Forms.UserControl GetMainControl()
		{
			return mControl;
		}

		protected override void Populate(NotifyGroupWrap inItem)
		{
			mControl.Fill(inItem.Group);
		}

		protected override void ClearControl()
		{
			mControl.Clear();
		}

		protected override void Save(NotifyGroupWrap inItem)
		{
            //nothing to do
		}

		/// <summary>
		/// Save is empty as well, so storing changes happens only in btnSave_Click.
		/// </summary>
		protected override bool ShouldSaveCurrentItem()
		{
			return false;
		}

		protected override NotifyGroupWrap CreateNewItem()
		{
            // The wrapper counts as new while its payment info's ID is zero or less.
            return new NotifyGroupWrap(StaticUtils.STGAPI.PaymentsMgr.CreateEmptyPaymentInfo());
		}

		private string GetDeletionWarningMessage()
		{
            string err;
            IPaymentInfo groupToDelete = this.CurrentItem.Group;
            // The error text is ignored; a null or empty result keeps the short warning.
            ISurveyDetailsForPayments[] affectedSurveys = StaticUtils.STGAPI.PaymentsMgr.GetSurveysByPaymentInfo(groupToDelete.ID, out err);

            string res = "You are about to delete a payment program. Are you sure you want to delete it?";
            if (affectedSurveys != null && affectedSurveys.Length > 0)
            {
                // With two affected surveys A and B, the message is this intro, then "A" and "B"
                // on their own lines, then the closing question.
                res = "You are about to delete a payment program.\r\n\r\nThis will leave the following surveys without a payment program:\r\n";
                foreach (ISurveyDetailsForPayments sdfr in affectedSurveys)
                {
                    res += string.Format("{0}\r\n", sdfr.SurveyName);
                }

                res += "\r\nAre you sure you want to delete this payment program?";
            }

            return res;
        }

		protected override bool CanRemoveItem(NotifyGroupWrap inItem)
		{
            DialogResult result = MessageBox.Show(GetDeletionWarningMessage(), "Deleting Payment Program", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
			
			bool canRemove = false;
			
			if (result == DialogResult.Yes)
			{
				// A new item was never stored, so it is removed locally with no server call.
				if (this.CurrentItem.IsNew)
				{
					canRemove = true;
				}
				else
				{
                    IPaymentInfo groupToDelete = this.CurrentItem.Group;

                    string err;
                    if (StaticUtils.STGAPI.PaymentsMgr.DeletePaymentInfo(groupToDelete.ID, out err))
					{
						canRemove = true;
					}
					else
					{
						// canRemove stays false, so the item stays in the list.
						MessageBox.Show("Unexpected error, please try again later.", "Delete payment template error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
					}
				}				
			}
			
			if (canRemove)
			{
				this.IsDirty = false;
			}

			return canRemove;
		}

		protected override bool CanLeaveCurrentItem()
		{
			bool canLeave = false;
			
			if (this.IsDirty)
			{
                DialogResult result = MessageBox.Show("You did not save the current template, are you sure you want to discard your changes?", "Payment template changed", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
				if (result == DialogResult.Yes)
				{
					if (this.CurrentItem.IsNew)
					{
						// Discarding a new, unsaved item also removes it from the list, so no
						// empty placeholder remains.
						this.RemoveCurrentItem();
					}

					this.IsDirty = false;
					
					canLeave = true;
				}
				else
				{
					canLeave = false;
				}
			}
			else
			{
				canLeave = true;
			}

			return canLeave;
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			string error;
			// Validation is done by the detail control; on failure its message is shown and
			// nothing is sent.
			if (mControl.IsValid(out error))
			{
                // The values to store come from the control, not from CurrentItem.Group.
                IPaymentInfo groupData = mControl.GetPaymentInfoDetails();

				bool hasSaveBeenSuccessful = false;
                IPaymentInfo resultedGroup = null;

				if (this.CurrentItem.IsNew)
				{
                    string err;
                    // New items are added and stored ones edited; both calls hand back the stored
                    // version in resultedGroup.
                    if (StaticUtils.STGAPI.PaymentsMgr.AddPaymentInfo(groupData, out resultedGroup, out err))
					{
						hasSaveBeenSuccessful = true;
					}
					else
					{
						MessageBox.Show("Unexpected error, please try again later.", "Delete payment template error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
					}
				}
				else
				{
                    string err;
                    if (StaticUtils.STGAPI.PaymentsMgr.EditPaymentInfo(groupData, out resultedGroup, out err))
					{
						hasSaveBeenSuccessful = true;
					}
					else
					{
						MessageBox.Show("Unexpected error, please try again later.", "Delete payment template error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
					}
				}
				
				if (hasSaveBeenSuccessful)
				{
					// The returned info replaces the wrapped one, so IsNew is then judged by the
					// ID it carries.
					this.CurrentItem.Group = resultedGroup;
					this.RefreshItem(this.CurrentItem);

					this.IsDirty = false;

					MessageBox.Show("Payment template successfully saved.", "Saving payment template", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			else
			{
				MessageBox.Show(error, "Invalid payment template details", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
			}
		}

		protected override void RefreshItem(NotifyGroupWrap inItem)
		{
			base.RefreshItem(inItem);
            
			// Refills the detail control from the updated info after the base refresh.
			mControl.Fill(inItem.Group);
		}

        /// <summary>
        /// Wraps a payment info for the base list: its text is the program's name or a placeholder,
        /// and it sorts by that text.
        /// </summary>
        public class NotifyGroupWrap : IComparable
        {
            private IPaymentInfo mGroup;

            public NotifyGroupWrap(IPaymentInfo inGroup)
            {
                this.mGroup = inGroup;
            }

            public override string ToString()
            {
                
                if (!string.IsNullOrEmpty(mGroup.PaymentInfoName))
                {
                    return mGroup.PaymentInfoName;
                }
                else
                {
                    return  "<NEW PAYMENT TEMPLATE>";
                }

            }

            public IPaymentInfo Group { 
                get { return mGroup; }
                set { mGroup = value; } 
            }

            public bool IsNew 
            { 
                // An ID of zero or less marks an info not yet stored.
                get { return mGroup.ID <= 0; }
            }

            #region IComparable Members

            public int CompareTo(object obj)
            {
                NotifyGroupWrap ngw = obj as NotifyGroupWrap;

                // Compares display texts, so two unnamed items compare as equal.
                return ToString().CompareTo(ngw.ToString());

            }

            #endregion
        }


	}
}
