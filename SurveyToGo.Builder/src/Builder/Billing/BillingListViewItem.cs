/*
 * Turns one billing record into a row of a details list view: the formatted date as the item text,
 * then sub-items for the action label, the amount placed in one of two columns by its sign, the
 * comment and the balance the caller passed in. The row is drawn sea green for non-negative
 * amounts and steel blue for negative ones.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using SurveyToGo.WebServices.Services.Billing;

namespace SurveyToGo.Builder.Billing
{
    /// <summary>
    /// List view item showing a single billing transaction.
    /// </summary>
    public class BillingListViewItem : ListViewItem
    {
        private BillingInfoWire mInfo = null;
        private int mBalance = -1; 

        public BillingListViewItem(BillingInfoWire inInfo, int inBalance)
        {
            mInfo = inInfo;
            mBalance = inBalance; 
            BuildItem();
        }

        private void BuildItem()
        {
            //Date
            Text = mInfo.Date.ToString("dd/MM/yyyy HH:mm:ss");

            //status
            if (mInfo.ResultValue >= 0)
                this.ForeColor = Color.SeaGreen;
            else
                this.ForeColor = Color.SteelBlue;

            // The numeric Action value indexes strAction directly, so the enum order must match
            // the array; a value of 9 or more throws IndexOutOfRangeException.
            SubItems.Add(strAction[(int)mInfo.Action]);

            //Data - Debit
            if (mInfo.ResultValue >= 0)
            {
                // The two amount columns always get exactly one filled cell: ResultValue 5 gives
                // "5" then empty, while -5 gives empty then "5".
                SubItems.Add(Math.Abs(mInfo.ResultValue).ToString());
                SubItems.Add(string.Empty);
            }
            else
            {
                SubItems.Add(string.Empty);
                SubItems.Add(Math.Abs(mInfo.ResultValue).ToString());
            }

            SubItems.Add(mInfo.Comment);
            SubItems.Add(mBalance.ToString());
        }

        private static string[] strAction = new String[] {"Recieved", "Cancled", "Used",
                                                        "Bonus", "Internal Added", "Internal Removed",
                                                        "Transfered out", "Transfered in", "Duplicate subject"};
    }
}
