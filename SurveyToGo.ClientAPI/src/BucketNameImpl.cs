/*
 * A plain mutable pair of a bucket ID and a bucket name behind IBucketName. The ID starts at zero
 * and the name at null, and the setters store any value without checks.
 */
using SurveyToGo.ClientInterface.Surveys;

namespace SurveyToGo.ClientAPI
{
	internal class BucketNameImpl : IBucketName
    {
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

        private string mBucketName;
        public string BucketName
        {
            get
            {
                return mBucketName;
            }
            set
            {
                mBucketName = value;
            }
        }
    }
}
