/*
 * Holds the values for one quick bucket update (instance, user, bucket, target and exceed action).
 * It converts them into the DBMain web service's QuickBucketUpdateWired type, imported here under
 * the WireBuckets alias.
 */
using SurveyToGo.ClientInterface.Surveys;
using WireBuckets = SurveyToGo.WebServices.Services.DBMain;

namespace SurveyToGo.ClientAPI
{
	internal class QuickBucketUpdate : IQuickBucketUpdate
    {
        private decimal mInstanceID;
        public decimal InstanceID
        {
            get
            {
                return mInstanceID;
            }
            set
            {
                mInstanceID = value;
            }
        }

        private string mUserID;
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

        private int mBucketID;
        public int BucketID
        {
            get
            {
                return mBucketID;
            }
            set
            {
                mBucketID = value;
            }
        }

        private int mTarget;
        public int Target
        {
            get
            {
                return mTarget;
            }
            set
            {
                mTarget = value;
            }
        }

        /// <summary>
        /// Kept as a plain int with no range check; whatever value is set is copied to the wire
        /// object as it is.
        /// </summary>
        private int mExceedAction;
        public int ExceedAction
        {
            get
            {
                return mExceedAction;
            }
            set
            {
                mExceedAction = value;
            }
        }

        /// <summary>
        /// Builds a new wire object from the current property values on each call. Changes made to
        /// this instance afterwards are therefore not seen in an object already returned.
        /// </summary>
        internal WireBuckets.QuickBucketUpdateWired GetWireBucket()
        {
            return new WireBuckets.QuickBucketUpdateWired() { BucketID = BucketID, InstanceID = InstanceID, Target = Target, UserID = UserID, ExceedAction = ExceedAction };
        }
}
}
