/*
 * Client-side task batch filter whose criteria all live in one TaskBatchFilterWire, which
 * GetWireFilter hands out as is. Each setter stores its value and then sets or clears that
 * criterion's mask bit through Update, and each getter checks the bit with IsSet first. A list
 * criterion counts only when it is non-null and non-empty. Each date pair shares one bit, which
 * stays on while either end differs from the open bounds that Clear restores. ToXml and
 * LoadFromXML throw STGAPINotImplException.
 */
using System;

using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Tasks;
using SurveyToGo.ClientInterface.Misc;

using SurveyToGo.WebServices.Services.TaskMng;

namespace SurveyToGo.ClientAPI
{
    /// <summary>
    /// Builds a TaskBatchFilterWire. As in TaskFilterImpl, each criterion takes part only while its
    /// mask bit is set, and getters return a neutral value when the bit is clear.
    /// </summary>
    internal class TaskBatchFilterImpl : ITaskBatchesFilter
    {
        /// <summary>
        /// Created with the object and never reassigned, so a wire taken from GetWireFilter
        /// reflects later setter calls.
        /// </summary>
        private TaskBatchFilterWire mWire = new TaskBatchFilterWire();

        public TaskBatchFilterImpl()
        {
            Clear();
        }

        #region ITaskBatchesFilter

        public string ToXml()
        {
            throw new STGAPINotImplException();
        }

        public void LoadFromXML(string inXML)
        {
            throw new STGAPINotImplException();
        }

        public void Clear()
        {
            // Zeroing the mask turns off every criterion. Stored lists stay in the wire but no
            // longer count.
            mWire.Mask = 0;
            // These open bounds are the same values the date setters compare against, so setting
            // only one end after Clear leaves the other end open.
            mWire.CompleteDateStart = mWire.CreateDateStart = DateTime.MinValue;
            mWire.CompleteDateEnd = mWire.CreateDateEnd = DateTime.MaxValue;
        }

        public int[] BatchIDs
        {
            get { return IsSet(eTaskBatchFilterMask.ID) ? mWire.BatchIDs : new int[0]; }
            // An empty array still replaces the stored IDs but clears the bit, so after BatchIDs =
            // new int[0] the getter returns an empty array and IDs are not filtered.
            set { mWire.BatchIDs = value; Update(eTaskBatchFilterMask.ID, value != null && value.Length > 0); }
        }

        public eTaskBatchStatus[] Status
        {
            get
            {
                eTaskBatchStatus[] ret = new eTaskBatchStatus[0];
                if (IsSet(eTaskBatchFilterMask.Status))
                {
                    // Statuses are held as ints on the wire and mapped back to the enum one by one
                    // by numeric value.
                    ret = new eTaskBatchStatus[mWire.Statuses.Length];
                    for (int i = 0; i < ret.Length; i++)
                        ret[i] = (eTaskBatchStatus)mWire.Statuses[i];
                }
                return ret;
            }
            set
            {
                // A null array stays null on the wire, not empty, and like an empty array it
                // clears the Status bit.
                int[] statuses = null;
                if (value != null)
                {
                    statuses = new int[value.Length];
                    for (int i = 0; i < value.Length; i++)
                        statuses[i] = (int)value[i];
                }
                mWire.Statuses = statuses;
                Update(eTaskBatchFilterMask.Status, statuses != null && statuses.Length > 0);
            }
        }

        public string[] Users
        {
            get { return IsSet(eTaskBatchFilterMask.User) ? mWire.Users : new string[0]; }
            set { mWire.Users = value; Update(eTaskBatchFilterMask.User, value != null && value.Length > 0); }
        }

        public DateTime CompleteDateStart
        {
            get { return IsSet(eTaskBatchFilterMask.CompleteDate) ? mWire.CompleteDateStart : DateTime.MinValue; }
            set
            {
                mWire.CompleteDateStart = value;
                // The bit follows both ends. Setting the start back to MinValue keeps CompleteDate
                // on while the end is a real date, and turns it off only when the end is also
                // MaxValue.
                Update(eTaskBatchFilterMask.CompleteDate, value != DateTime.MinValue || mWire.CompleteDateEnd != DateTime.MaxValue);
            }
        }

        public DateTime CompleteDateEnd
        {
            // With the bit clear the stored end is hidden and MaxValue is returned, just as the
            // start getter returns MinValue.
            get { return IsSet(eTaskBatchFilterMask.CompleteDate) ? mWire.CompleteDateEnd : DateTime.MaxValue; }
            set
            {
                mWire.CompleteDateEnd = value;
                Update(eTaskBatchFilterMask.CompleteDate, value != DateTime.MaxValue || mWire.CompleteDateStart != DateTime.MinValue);
            }
        }

        public DateTime CreateDateStart
        {
            get { return IsSet(eTaskBatchFilterMask.CreateDate) ? mWire.CreateDateStart : DateTime.MinValue; }
            set
            {
                mWire.CreateDateStart = value;
                Update(eTaskBatchFilterMask.CreateDate, value != DateTime.MinValue || mWire.CreateDateEnd != DateTime.MaxValue);
            }
        }

        public DateTime CreateDateEnd
        {
            get { return IsSet(eTaskBatchFilterMask.CreateDate) ? mWire.CreateDateEnd : DateTime.MaxValue; }
            set
            {
                mWire.CreateDateEnd = value;
                // Same two-ended rule as the completion dates, on the CreateDate bit.
                Update(eTaskBatchFilterMask.CreateDate, value != DateTime.MaxValue || mWire.CreateDateStart != DateTime.MinValue);
            }
        }

        public string[] Names
        {
            get { return IsSet(eTaskBatchFilterMask.Name) ? mWire.Names : new string[0]; }
            set { mWire.Names = value; Update(eTaskBatchFilterMask.Name, value != null && value.Length > 0); }
        }

        public string[] ExtRefNums
        {
            get { return IsSet(eTaskBatchFilterMask.ExtRefNum) ? mWire.ExtRefNums : new string[0]; }
            set { mWire.ExtRefNums = value; Update(eTaskBatchFilterMask.ExtRefNum, value != null && value.Length > 0); }
        }

        public int[] LocationStoreIDs
        {
            get { return IsSet(eTaskBatchFilterMask.LocationStoreID) ? mWire.LocationStoreIDs : new int[0]; }
            set { mWire.LocationStoreIDs = value; Update(eTaskBatchFilterMask.LocationStoreID, value != null && value.Length > 0); }
        }

        #endregion ITaskBatchesFilter

        internal TaskBatchFilterWire GetWireFilter()
        {
            return mWire;
        }

        private bool IsSet(eTaskBatchFilterMask inBit)
        {
            return (mWire.Mask & inBit) != 0;
        }

        private void Update(eTaskBatchFilterMask inBit, bool inSet)
        {
            // OR sets the bit and AND with its complement clears it, leaving the other criteria's
            // bits untouched.
            if (inSet)
                mWire.Mask |= inBit;
            else
                mWire.Mask &= ~inBit;
        }
    }
}
