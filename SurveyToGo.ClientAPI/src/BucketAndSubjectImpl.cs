/*
 * A plain mutable pair of a bucket ID and a subject ID behind IBucketAndSubject. Both values start
 * at zero, and the setters store whatever they are given without validation.
 */
using SurveyToGo.ClientInterface.Surveys;

namespace SurveyToGo.ClientAPI
{
	internal class BucketAndSubjectImpl : IBucketAndSubject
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

        private int mSubjectID;
        public int SubjectID
        {
            get
            {
                return mSubjectID;
            }
            set
            {
                mSubjectID = value;
            }
        }
    }
}
