/*
 * Describes one sample: its size, identifiers, name, timestamps, a root STGNode tree and a set of
 * custom filters. The class is marked serializable. Validation, subject selection and bucket
 * filling all pass their work to the root node, starting each call from an empty string, so Root
 * must be set before any of them is called. Calculate first runs the custom filters over the
 * subject table, then lets the node tree choose rows from what the filters return.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SurveyToGo.Builder;

using SurveyToGo.Logic;
using System.Windows.Forms;
using SurveyToGo.SurveyModel;

namespace SurveyToGo.Builder.Samples
{
    [Serializable]
    public class STGSample
    {
        private int mID = 0;
        private int mSampleSize = 0;
        private STGNode mRoot = null;
        /// <summary>
        /// Only the two-argument constructor creates this. The other constructors leave it null
        /// until the CustomFilters setter assigns one, and Calculate needs it to be set.
        /// </summary>
        private CustomFilters mCustomFilters = null;
        private int mParentID = -1;
        private int mInstanceID = -1;
        private string mName = string.Empty;
        private DateTime mDateCreated = new DateTime(1900, 1, 1);
        private DateTime mLastModify = new DateTime(1900, 1, 1);

        public STGSample()
        {
        }

        /// <summary>
        /// Fills every field except the custom filters, which stay null.
        /// </summary>
        public STGSample(int inSampleId, int inSampleSize, 
            int inParentId, int inInstanceId, 
            string inSampleName, DateTime inDateCreated, 
            DateTime inLastModify, STGNode inRoot)
        {
            mID = inSampleId;
            mSampleSize = inSampleSize;
            mParentID = inParentId;
            mInstanceID = inInstanceId;
            mName = inSampleName;
            mDateCreated = inDateCreated;
            mLastModify =inLastModify;
            mRoot = inRoot;
        }

        /// <summary>
        /// The ids keep their field defaults, and an empty filter set is created so that Calculate
        /// can run.
        /// </summary>
        public STGSample(int inSampleSize, STGNode inRoot)
        {
            mSampleSize = inSampleSize;
            mRoot = inRoot;
            mCustomFilters = new CustomFilters();
        }

        public int SampleSize
        {
            get { return mSampleSize; }
            set { mSampleSize = value; }
        }

        public STGNode Root
        {
            get { return mRoot; }
            set { mRoot = value; }
        }

        public int ID
        {
            get { return mID; }
            set { mID = value; }
        }

        public int ParentID
        {
            get { return mParentID; }
            set { mParentID = value; }
        }

        public int InstanceId
        {
            get { return mInstanceID; }
            set { mInstanceID = value; }
        }

        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }

        public DateTime DateCreated
        {
            get { return mDateCreated; }
            set { mDateCreated = value; }
        }

        public DateTime LastModify
        {
            get { return mLastModify; }
            set { mLastModify = value; }
        }

        public CustomFilters CustomFilters
        {
            get
            {
                return mCustomFilters;
            }
            set
            {
                mCustomFilters = value;
            }
        }

        /// <summary>
        /// Starts the ref flag at true and passes it to the root with the sample size and 100. The
        /// method returns whatever Root.Validate returns, and that return value also overwrites the
        /// flag.
        /// </summary>
        public bool Validate()
        {
            bool theTotalPercentage = true;
            theTotalPercentage = Root.Validate(SampleSize, 100, ref theTotalPercentage);
            return theTotalPercentage;
        }

        /// <summary>
        /// Calcualtes samples from the given table of subjects.
        /// </summary>
        /// <param name="inSubjects">Datatable of subjects to calculate from.</param>
        public bool Calculate(DataTable inSubjects, out DataRow[] outSubjects)
        {
            bool theResult = true;
            List<DataRow> theSelectedSubjects = new List<DataRow>();
            // Filtering happens before the tree walk, so nodes only see the table the filters
            // return.
            DataTable theTable = mCustomFilters.ExecuteCustomFilters(inSubjects);
            outSubjects = null;

            // The root adds the rows it chooses to theSelectedSubjects and can clear theResult
            // through the ref argument.
            Root.Calculate(theTable, string.Empty, theSelectedSubjects, ref theResult);

			// Only return the selected subjects if there was a result.
			if (theResult)
				outSubjects = theSelectedSubjects.ToArray();

			return theResult;
        }

        public bool FillBucketData(SurveyEngine inSurveyManager)
        {
            bool theResult = true;
            theResult = Root.FillBucketData(inSurveyManager, string.Empty);
            return theResult;
        }
    }
}
