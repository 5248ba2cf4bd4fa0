// Stand-in for the SpreadsheetGear library, written from its callers (034 SPSGWrap.UIWrapper): a
// plain control that holds the workbook it shows and the lock that guards it.
using System;
using System.Threading;
using System.Windows.Forms;

namespace SpreadsheetGear.Windows.Forms
{
    public class WorkbookView : UserControl
    {
        private readonly object mLock = new object();
        private IWorkbook mWorkbook = Factory.GetWorkbook();

        public IWorkbook ActiveWorkbook
        {
            get { return mWorkbook; }
            set
            {
                GetLock();
                try
                {
                    mWorkbook = value;
                }
                finally
                {
                    ReleaseLock();
                }
                Invalidate();
            }
        }

        /// <summary>Held while code touches ActiveWorkbook; each call needs a ReleaseLock.</summary>
        public void GetLock()
        {
            Monitor.Enter(mLock);
        }

        public void ReleaseLock()
        {
            Monitor.Exit(mLock);
        }
    }
}
