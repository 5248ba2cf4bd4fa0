/*
 * Builds a task query filter on top of a TaskFilterWire that other code sends to the task service.
 * Each property writes its value straight into the wire object and sets or clears a matching bit
 * in mWire.Mask, so only criteria whose bit is on take part in the filter. Getters check the same
 * bit and return a neutral default when it is off: an empty array, DateTime.MinValue or
 * DateTime.MaxValue. Clear zeroes the mask and writes default values back into the wire fields.
 * Other code reads the result through GetWireFilter.
 */
using System;

using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Tasks;
using SurveyToGo.ClientInterface.Misc;

using SurveyToGo.WebServices.Services;
using SurveyToGo.WebServices.Services.TaskMng;

namespace SurveyToGo.ClientAPI
{
    internal class TaskFilterImpl : ITaskFilter
    {
        #region Variables

        /// <summary>
        /// The wire object is the only state. There are no separate backing fields, so whatever the
        /// setters write here is exactly what GetWireFilter hands out.
        /// </summary>
        private TaskFilterWire mWire = new TaskFilterWire();

        #endregion Variables

        #region Constructor

        public TaskFilterImpl()
        {
            // Starting from Clear gives a zero mask, so a new filter carries no criteria until a
            // property is set.
            Clear();
        }

        #endregion Constructor

        #region ITaskFilter

        public string ToXml()
        {
            throw new STGAPINotImplException();
        }

        public void LoadFromXML(string inXML)
        {
            throw new STGAPINotImplException();
        }

        public DateTime CompleteDateEnd
        {
            // Both ends of the complete-date range share the single CompleteDate bit. MaxValue as
            // the end means no upper bound.
            get
            {
                DateTime time = DateTime.MaxValue;
                if ((mWire.Mask & eTaskFilterMask.CompleteDate) != 0)
                    time = mWire.CompleteDateEnd;
                return time;
            }
            set 
            { 
                mWire.CompleteDateEnd = value;
                // The bit stays on while either end is a real bound. Example: setting Start to
                // some day turns the bit on. Setting End to MaxValue keeps it on, because Start is
                // not MinValue. Then setting Start to MinValue clears it, because End is already
                // MaxValue.
                if (value != DateTime.MaxValue)
                    mWire.Mask |= eTaskFilterMask.CompleteDate;
                else if (mWire.CompleteDateStart == DateTime.MinValue)
                    mWire.Mask &= ~eTaskFilterMask.CompleteDate;
            }
        }

        public DateTime CompleteDateStart
        {
            get
            {
                DateTime time = DateTime.MinValue;
                if ((mWire.Mask & eTaskFilterMask.CompleteDate) != 0)
                    time = mWire.CompleteDateStart;
                return time;
            }
            set 
            { 
                mWire.CompleteDateStart = value;
                // This mirrors the end setter: MinValue means no lower bound, and the shared bit
                // is dropped only when the end is also open (MaxValue).
                if (value != DateTime.MinValue)
                    mWire.Mask |= eTaskFilterMask.CompleteDate;
                else if (mWire.CompleteDateEnd == DateTime.MaxValue)
                    mWire.Mask &= ~eTaskFilterMask.CompleteDate;
            }
        }

        public DateTime DueDateEnd
        {
            // The due-date range pairs its two ends on the DueDate bit in the same way as the
            // complete-date range.
            get
            {
                DateTime time = DateTime.MaxValue;
                if ((mWire.Mask & eTaskFilterMask.DueDate) != 0)
                    time = mWire.DueDateEnd;
                return time;

            }
            set 
            { 
                mWire.DueDateEnd = value;
                if (value != DateTime.MaxValue)
                    mWire.Mask |= eTaskFilterMask.DueDate;
                else if (mWire.DueDateStart == DateTime.MinValue)
                    mWire.Mask &= ~eTaskFilterMask.DueDate;
            }
        }

        public DateTime DueDateStart
        {
            get
            {
                DateTime time = DateTime.MinValue;
                if ((mWire.Mask & eTaskFilterMask.DueDate) != 0)
                    time = mWire.DueDateStart;
                return time;
            }
            set 
            { 
                mWire.DueDateStart = value;
                if (value != DateTime.MinValue)
                    mWire.Mask |= eTaskFilterMask.DueDate;
                else if (mWire.DueDateEnd == DateTime.MaxValue)
                    mWire.Mask &= ~eTaskFilterMask.DueDate;
            }
        }

        public string[] Users
        {
            get
            {
                string[] retVal = new string[0];
                // With the bit off, the getter returns a new empty array even if mWire.Users still
                // holds values.
                if ((mWire.Mask & eTaskFilterMask.User) != 0)
                    retVal = mWire.Users;
                return retVal;
            }
            set 
            { 
                mWire.Users = value;
                // A null or empty array turns the user criterion off. The value is still written
                // to the wire, so a later getter call returns the empty default rather than null.
                if (value != null && value.Length > 0)
                    mWire.Mask |= eTaskFilterMask.User;
                else
                    mWire.Mask &= ~eTaskFilterMask.User;
            }
        }

        public int[] BatchIDs
        {
            get 
            {
                // With the Batch bit off, callers get an empty array rather than whatever
                // mWire.BatchIDs holds.
                int[] retVal = new Int32[0];
                if ((mWire.Mask & eTaskFilterMask.Batch) != 0)
                    retVal = mWire.BatchIDs;
                return retVal;
            }
            set 
            { 
                mWire.BatchIDs = value;
                if (value != null && value.Length > 0)
                    mWire.Mask |= eTaskFilterMask.Batch;
                else
                    mWire.Mask &= ~eTaskFilterMask.Batch;
            }
        }

        public int[] ExtRefIDs
        {
            get
            {
                int[] extRefArray = new Int32[0];
                if ((mWire.Mask & eTaskFilterMask.ExtRefIDs) != 0)
                    extRefArray = mWire.ExtRefIDs;
                    return extRefArray;
            }
            set
            { 
                mWire.ExtRefIDs = value;
                // The ExtRefIDs and SubjectIDs setters follow the same rule: a null or empty array
                // clears the bit.
                if (value != null && value.Length > 0)
                    mWire.Mask |= eTaskFilterMask.ExtRefIDs;
                else
                    mWire.Mask &= ~eTaskFilterMask.ExtRefIDs;
            }
        }

        public int[] SubjectIDs
        {
            get
            {
                int[] retVal = new Int32[0];
                if ((mWire.Mask & eTaskFilterMask.SubjectID) != 0)
                    retVal = mWire.SubjectIDs;
                    return retVal;
            }
            set
            {
                mWire.SubjectIDs = value;
                if (value != null && value.Length > 0)
                    mWire.Mask |= eTaskFilterMask.SubjectID;
                else
                    mWire.Mask &= ~eTaskFilterMask.SubjectID;
            }
        }

        public int[] TaskIDs
        {
            get 
            {
                int[] retVal = new Int32[0];
                // Task IDs live in the wire's IDs field under the ID bit.
                if ((mWire.Mask & eTaskFilterMask.ID) != 0)
                    retVal = mWire.IDs;
                return retVal;
            }
            set 
            {
                mWire.IDs = value;
                if (value != null && value.Length > 0)
                    mWire.Mask |= eTaskFilterMask.ID;
                else
                    mWire.Mask &= ~eTaskFilterMask.ID;
            }
        }

        public eTaskStatus[] Status
        {
            get 
            {
                eTaskStatus[] retVal = new eTaskStatus[0];
                if ((mWire.Mask & eTaskFilterMask.Status) != 0)
                {
                    // The stored ints are converted back to eTaskStatus into a new array, so
                    // callers never receive the wire's own array.
                    retVal = new eTaskStatus[mWire.Statuses.Length];
                    for (Int32 n = 0; n < mWire.Statuses.Length; n++)
                        retVal[n] = (eTaskStatus)mWire.Statuses[n];
                }
                return retVal;
            }
            set 
            {
                // Null is treated like an empty array: size 0 stores an empty int array and clears
                // the Status bit. Each enum is stored as its integer value because the wire
                // carries statuses as int.
                Int32 size = value != null ? value.Length : 0;
                mWire.Statuses = new int[size];
                for (Int32 n = 0; n < size; n++)
                    mWire.Statuses[n] = (Int32)value[n];

                if (size > 0)
                    mWire.Mask |= eTaskFilterMask.Status;
                else
                    mWire.Mask &= ~eTaskFilterMask.Status;
            }
        }

        public eTaskType[] Type
        {
            get 
            {
                eTaskType[] retVal = new eTaskType[0];
                if ((mWire.Mask & eTaskFilterMask.Type) != 0)
                {
                    retVal = new eTaskType[mWire.Types.Length];
                    for (Int32 n = 0; n < mWire.Types.Length; n++)
                        retVal[n] = (eTaskType)mWire.Types[n];
                }
                return retVal;
            }
            set 
            { 
                // Uses the same int conversion as Status, on the Type bit. A null or empty value
                // stores an empty array and clears the bit.
                Int32 size = value != null ? value.Length : 0;
                mWire.Types = new int[size];
                for (Int32 n = 0; n < size; n++)
                    mWire.Types[n] = (Int32)value[n];

                if (size > 0)
                    mWire.Mask |= eTaskFilterMask.Type;
                else
                    mWire.Mask &= ~eTaskFilterMask.Type;
            }
        }

        public Int32[] RoundIDs
        {
            get
            {
                int[] retVal = new int[0];
                if ((mWire.Mask & eTaskFilterMask.RoundID) != 0)
                    retVal = mWire.RoundIDs;
                return retVal;
            }
            set
            { 
                mWire.RoundIDs = value;
                // RoundIDs, LocationIDs and LocationStoreIDs each switch their own bit on only for
                // a non-empty array.
                if (value != null && value.Length > 0)
                    mWire.Mask |= eTaskFilterMask.RoundID;
                else
                    mWire.Mask &= ~eTaskFilterMask.RoundID;
            }
        }

        public Int32[] LocationIDs
        {
            get
            {
                int[] retVal = new int[0];
                if ((mWire.Mask & eTaskFilterMask.LocationID) != 0)
                    retVal = mWire.LocationIDs;
                return retVal;
            }
            set 
            {
                mWire.LocationIDs = value;
                if (value != null && value.Length > 0)
                    mWire.Mask |= eTaskFilterMask.LocationID;
                else
                    mWire.Mask &= ~eTaskFilterMask.LocationID;
            }
        }

        public Int32[] LocationStoreIDs
        {
            get { 
                int[] retVal = new int[0];
                if ((mWire.Mask & eTaskFilterMask.LocationStoreID) != 0)
                    retVal = mWire.LocationStoreIDs;
                return retVal;
            }
            set 
            { 
                mWire.LocationStoreIDs = value;
                if (value != null && value.Length > 0)
                    mWire.Mask |= eTaskFilterMask.LocationStoreID;
                else
                    mWire.Mask &= ~eTaskFilterMask.LocationStoreID;
            }
        }

        public String[] ExtRefNums
        {
            get 
            {
                string[] extRefStrArray = new string[0];
                if ((mWire.Mask & eTaskFilterMask.ExtRefNum) != 0)
                    extRefStrArray = mWire.ExtRefNums;
                return extRefStrArray;
            }
            set
            {
                mWire.ExtRefNums = value;

                // External reference numbers are strings and use a bit separate from the ExtRefIDs
                // ints.
                if (value != null && value.Length > 0)
                    mWire.Mask |= eTaskFilterMask.ExtRefNum;
                else
                    mWire.Mask &= ~eTaskFilterMask.ExtRefNum;
            }
        }

        #endregion ITaskFilter

        #region IBaseObject

        public void Clear()
        {
            // Zeroing the mask alone switches every criterion off.
            mWire.Mask = 0;
            mWire.CompleteDateStart = DateTime.MinValue;
            // The date ends must go back to MinValue and MaxValue, because each date setter checks
            // the opposite end against these sentinels before it clears the shared bit.
            mWire.CompleteDateEnd = DateTime.MaxValue;
            mWire.DueDateStart = DateTime.MinValue;
            mWire.DueDateEnd = DateTime.MaxValue;
            mWire.Users = new string[0];
            mWire.BatchIDs = new int[0];
            mWire.IDs = new int[0];
            mWire.Statuses = new int[0];
            mWire.Types = new int[0];
            mWire.RoundIDs = new int[0];
            mWire.LocationIDs = new int[0];
            mWire.LocationStoreIDs = new int[0];
            mWire.ExtRefNums = new string[0];
        }

        #endregion IBaseObject

        #region Internal functionality

        /// <summary>
        /// Returns the live wire object rather than a snapshot, so property changes made after this
        /// call still reach whoever holds it.
        /// </summary>
        internal TaskFilterWire GetWireFilter()
        {
            return mWire;
        }

        #endregion Internal functionality
    }
}
