/*
 * Carries an instance ID, a survey GUID and an array of bucket IDs behind IBucketsSurveyWire. All
 * three are fixed by the constructor and exposed only through read-only properties.
 */
using System;

using SurveyToGo.ClientInterface.Surveys;

namespace SurveyToGo.ClientAPI
{
	public class BucketsSurveyWireImpl : IBucketsSurveyWire
    {
        public BucketsSurveyWireImpl(decimal inInstanceID, Guid inSurveyID, int[] inBucketIDs)
        {
            mInstanceID = inInstanceID;
            mSurveyID = inSurveyID;
            // The array reference itself is kept, so any later writes the caller makes to its
            // elements show through BucketIDs.
            mBucketIDs = inBucketIDs;
        }

        private decimal mInstanceID;
        public decimal InstanceID
        {
            get
            {
                return mInstanceID;
            }
        }

        private Guid mSurveyID;
        public Guid SurveyID
        {
            get
            {
                return mSurveyID;
            }
        }

        private int[] mBucketIDs;
        public int[] BucketIDs
        {
            get
            {
                return mBucketIDs;
            }
        }
	}
}
