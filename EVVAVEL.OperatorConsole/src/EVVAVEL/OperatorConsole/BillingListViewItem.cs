/*
 * Turns one billing record into a list view row. The date becomes the item text, and the sign of
 * the result value picks both the text color and which of two amount columns holds its magnitude.
 * The action label, comment and calculated balance fill the remaining columns, all built once in
 * the constructor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using SurveyToGo.ClientInterface;


namespace EVVAVEL.OperatorConsole
{
    /// <summary>
    /// Summary description for Billing List Item.
    /// </summary>
    public class BillingListViewItem : ListViewItem
    {
        private IBillingInfo mInfo;
        /// <summary>
        /// Labels indexed by the numeric value of the record's action, so their order must follow
        /// that value; a value outside 0 to 8 throws when the row is built.
        /// </summary>
        public static string[] strAction = new string[]{"Recieved",
                                                        "Cancled",
                                                        "Used",
                                                        "Bonus",
                                                        "Internal Added",
                                                        "Internal Removed",
                                                        "Transfered out",
                                                        "Transfered in",
                                                        "Duplicate subject"};

        public BillingListViewItem(IBillingInfo inInfo)
        {
            mInfo = inInfo;
            BuildItem();
        }

        private void BuildItem()
        {
            this.Text = mInfo.Date.ToString("dd/MM/yyyy HH:mm:ss");
            if (mInfo.ResultValue >= 0)
            {
                this.ForeColor = System.Drawing.Color.SeaGreen;
            }
            else
            {                
                this.ForeColor = System.Drawing.Color.SteelBlue;
            }

            SubItems.Add(strAction[(int)mInfo.Action]);
            // Zero counts as the first column. A value of 5 gives "5" then an empty column; -3
            // gives an empty column then "3".
            if (mInfo.ResultValue >= 0)
            {
                SubItems.Add(Math.Abs(mInfo.ResultValue).ToString());
                SubItems.Add(string.Empty);
            }
            else
            {
                SubItems.Add(string.Empty);
                SubItems.Add(Math.Abs(mInfo.ResultValue).ToString());
            }

            this.SubItems.Add(mInfo.Comment);
            this.SubItems.Add(mInfo.CalcBalance.ToString());
        }
    }
}
