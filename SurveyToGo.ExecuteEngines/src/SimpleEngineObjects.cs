/*
 * Two read-only holders of quota data: SurveyQuotaInfo keeps a quota's name, ID and current and
 * target counts, and QuotaInfoImpl keeps an ID and name and serves them through IQuotaInfo. Both
 * take their values only in the constructor and have no setters.
 */
using SurveyToGo.Logic;
using SurveyToGo.UserLogic.Interfaces;

namespace SurveyToGo.ExecuteEngines
{
    /// <summary>
    /// The current and target counts for one quota, as they were passed in. Nothing here checks
    /// them or compares them.
    /// </summary>
    public class SurveyQuotaInfo
    {
        private string mQuotaName;
        private int mQuotaID;
        private int mCountCurr;
        private int mCountTarget;

        /// <summary>
        /// The ID comes last here, after the counts, while QuotaInfoImpl takes it first, so watch
        /// the argument order when calling either one.
        /// </summary>
        public SurveyQuotaInfo(string inQuotaName, int inCountCurr, int inCountTarget,int inQuotaID)
        {
            mQuotaName = inQuotaName;
            mCountCurr = inCountCurr;
            mCountTarget = inCountTarget;
			mQuotaID = inQuotaID;
        }

		public int QuotaID { get { return mQuotaID;} }
		public string QuotaName { get { return mQuotaName;} }
        public int CountCurr { get { return mCountCurr; } }
        public int CountTarget { get { return mCountTarget; } }
    }

	public class QuotaInfoImpl : IQuotaInfo
	{
		private string mName;
		private int mID;

		public QuotaInfoImpl(int inID, string inName)
		{
			mID = inID;
			mName = inName;
		}
		#region IQuotaInfo Members

		public int ID
		{
			get { return mID; }
		}

		public string QuotaName
		{
			get { return mName; }
		}

		#endregion
	}
}
