/*
 * Holds the criteria for a log query: a start and end date, the initiating client type, a user ID
 * and an organization ID, each read and set through ILogFilter properties. LogImpl reads the dates
 * and IDs from it when it fetches or clears log entries. A new filter starts with both dates at
 * DateTime.MinValue, the initiator Unknown and empty IDs.
 */
using System;
using SurveyToGo.ClientInterface.Misc ;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Base;
using SurveyToGo.Logic;

namespace SurveyToGo.ClientAPI
{
	#region class LogFilterImpl

	internal class LogFilterImpl : ILogFilter
	{
		#region Members

        /// <summary>
        /// DateTime.MinValue is the not-set value for both dates, and Clear puts them back to it.
        /// </summary>
        private DateTime mDateStart = DateTime.MinValue;
        private DateTime mDateEnd = DateTime.MinValue;
        private eLogClientType mInitiatorType = eLogClientType.Unknown;
		string mOrgID = string.Empty;
		private string mUserID = string.Empty;

        #endregion // Members

        #region IFilter Members
        
        public string ToXml()
		{
			throw new STGAPINotImplException();
		}

		public void LoadFromXML (string inXML)
		{
            throw new STGAPINotImplException();
		}

		#endregion // IFilter Members
        
        #region ILogFilter Members

        public DateTime DateStart
        {
            get { return mDateStart; }
            set { mDateStart = value; }
        }

        public DateTime DateEnd
        {
            get { return mDateEnd; }
            set { mDateEnd = value; }
        }
        
        public eLogClientType InitiatorType
        {
            get { return mInitiatorType; }
            set { mInitiatorType = value; }
        }

		public string UserID
		{
			get
			{
				return mUserID;
			}
			set
			{
				mUserID = value;
			}
		}

		public string OrgID
		{
			get
			{
				return mOrgID;
			}
			set
			{
				mOrgID = value;
			}
		}

		
        /// <summary>
        /// Resets the dates, the initiator type and the user ID to the values a new filter starts
        /// with.
        /// </summary>
        public void Clear ()
        {
            try
            {
                mDateStart = DateTime.MinValue;
                mDateEnd = DateTime.MinValue;
                mInitiatorType = eLogClientType.Unknown;
                mUserID = string.Empty;
            }
            catch (Exception e)
            {
                e.ToString();
            }
        }
        
        #endregion // ILogFilter Members
	}

	#endregion // class LogFilterImpl
}
