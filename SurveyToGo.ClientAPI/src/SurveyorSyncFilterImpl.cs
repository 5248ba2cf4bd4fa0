/*
 * Holds surveyor sync filter criteria in a wire object whose Mask bits record which criteria are
 * in effect. Each setter stores its value and sets or clears its bit. Each getter returns the
 * stored value only when its bit is set, and otherwise a default: null, DateTime.MinValue or
 * false. RangeStart and RangeEnd share one bit, which stays set while either end is not MinValue.
 * GetWireFilter copies the fields into a new wire object, so the filter can be sent to the web
 * service without sharing mWire.
 */
using SurveyToGo.ClientInterface;

using SurveyToGo.WebServices.Services.DBMain;

namespace SurveyToGo.ClientAPI
{
    class SurveyorSyncFilterImpl : ISurveyorSyncFilter
    {
        /// <summary>
        /// Created with the filter and never reassigned; every property reads and writes it.
        /// </summary>
        private SurveyorSyncFilterWire mWire = new SurveyorSyncFilterWire();

        #region ISurveyorSyncFilter Members

        public string UserID 
        {
            get  
            { 
                string retVal = null;
                // Both the mask and the flag are cast to byte before the AND, so only their low
                // eight bits are compared.
                if (0x00 != ((byte)mWire.Mask & (byte)eSurveySyncFilterMask.SSF_UserID_Mask)) retVal = mWire.UserID;
                return retVal; 
            }
            set
            {
                mWire.UserID = value;
                // An empty string clears the bit just as null does, so the getter then returns
                // null rather than an empty string.
                if (string.IsNullOrEmpty(value)) mWire.Mask &= ~eSurveySyncFilterMask.SSF_UserID_Mask;
                else mWire.Mask |= eSurveySyncFilterMask.SSF_UserID_Mask;
            }
        }

        public System.DateTime RangeStart
        {
            get
            {
                System.DateTime retVal = System.DateTime.MinValue;
                if (0x00 != ((byte) mWire.Mask & (byte) eSurveySyncFilterMask.SSF_DateRange_Mask)) retVal = mWire.RangeStart;
                return retVal;
            }
            set
            {
                mWire.RangeStart = value;
                // Setting MinValue clears the shared date bit only if RangeEnd is also MinValue.
                // For example, a MinValue start with a set end keeps the bit, and RangeStart then
                // reads back MinValue because that is the stored value.
                if (System.DateTime.MinValue != value) mWire.Mask |= eSurveySyncFilterMask.SSF_DateRange_Mask;
                else if (System.DateTime.MinValue == mWire.RangeEnd) mWire.Mask &= ~eSurveySyncFilterMask.SSF_DateRange_Mask;
            }
        }

        public System.DateTime RangeEnd
        {
            get
            {
                System.DateTime retVal = System.DateTime.MinValue;
                if (0x00 != ((byte) mWire.Mask & (byte) eSurveySyncFilterMask.SSF_DateRange_Mask)) retVal = mWire.RangeEnd;
                return retVal;
            }
            set 
            {
                mWire.RangeEnd = value;
                // Mirrors RangeStart: the bit is cleared only when both ends are MinValue.
                if (System.DateTime.MinValue != value) mWire.Mask |= eSurveySyncFilterMask.SSF_DateRange_Mask;
                else if (System.DateTime.MinValue == mWire.RangeStart) mWire.Mask &= ~eSurveySyncFilterMask.SSF_DateRange_Mask;
            }
        }

        public bool LatestSync 
        {
            get
            {
                bool retVal = false;
                if (0x00 != ((byte) mWire.Mask & (byte) eSurveySyncFilterMask.SSF_LatestSync_Mask)) retVal = mWire.LatestSync;
                return retVal;
            }
            set
            {
                mWire.LatestSync = value;
                // Any assignment, including false, sets the bit, so LatestSync = false becomes an
                // active criterion rather than no criterion.
                mWire.Mask |= eSurveySyncFilterMask.SSF_LatestSync_Mask;
            }
        }

        public bool Completed
        {
            get
            {
                bool retVal = false;
                if (0x00 != ((byte) mWire.Mask & (byte) eSurveySyncFilterMask.SSF_Completed_Mask)) retVal = mWire.Completed;
                return retVal;
            }
            set
            {
                mWire.Completed = value;
                // As with LatestSync, assigning false still turns the criterion on; only Clear
                // turns it off again.
                mWire.Mask |= eSurveySyncFilterMask.SSF_Completed_Mask;
            }
        }

        #endregion

        #region IFilter Members

        /// <summary>
        /// Resets the user and date values and clears all mask bits, including those for LatestSync
        /// and Completed.
        /// </summary>
        public void Clear()
        {
            // The stored LatestSync and Completed values are left as they are; with their bits
            // cleared, their getters return false anyway.
            mWire.Mask = 0;
            mWire.UserID = string.Empty;
            mWire.RangeStart = System.DateTime.MinValue;
            mWire.RangeEnd = System.DateTime.MinValue;
        }

        public string ToXml()
        {
            throw new SurveyToGo.ClientInterface.Misc.STGAPINotImplException();
        }

        public void LoadFromXML(string inXML)
        {
            throw new SurveyToGo.ClientInterface.Misc.STGAPINotImplException();
        }

        #endregion

        /// <summary>
        /// Creates and returns a SOAP serializable object.
        /// Used to send filter to webservice.
        /// </summary>
        /// <returns></returns>
        internal SurveyorSyncFilterWire GetWireFilter()
        {
            // A fresh object is returned on each call, so later changes to this filter do not
            // affect a wire filter already handed out.
            SurveyorSyncFilterWire retVal = new SurveyorSyncFilterWire();

            if (null != mWire)
            {
                retVal.Mask = mWire.Mask;
                retVal.UserID = mWire.UserID;
                retVal.RangeStart = mWire.RangeStart;
                retVal.RangeEnd = mWire.RangeEnd;
                retVal.LatestSync = mWire.LatestSync;
                retVal.Completed = mWire.Completed;
            }

            return retVal;
        }
    }
}
