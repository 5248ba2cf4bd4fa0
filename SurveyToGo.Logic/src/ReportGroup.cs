/*
 * Groups scores for reporting by a shared report order number: a ReportGroup with order n gathers
 * the survey's scores whose ReportOrder is n. Its Scores collection is built lazily from the
 * survey's full score set. Changing ReportOrder pushes the new number down to any scores already
 * collected, so they stay in the group. ReportGroups holds the groups of one survey, filtered by
 * SurveyID, and finds a group by its order. Both classes map to the ReportGroup table through the
 * index-based column methods of SurveyObject.
 */
using System;
using System.Collections.Generic;

namespace SurveyToGo.Logic
{
    public class ReportGroup : SurveyObject
    {
        private Guid mSurveyID = Guid.Empty;
        private int mReportOrder = -1;
        private int mFlags;
        private string mReportGroupName = string.Empty;
        private string mDescription = string.Empty;
        /// <summary>
        /// Kept as an int rather than a bool and written to column 5 as is.
        /// </summary>
        private int mDeleted;

        protected Survey mSurvey;
        protected Scores mScores;

        #region Constructors
        /// <summary>
        /// inSurvey must not be null; its ID becomes the group's SurveyID.
        /// </summary>
        public ReportGroup(Survey inSurvey)
            : base()
        {
            mSurvey = inSurvey;
            mSurveyID = inSurvey.ID;
        }
        #endregion //Constructors

        public Survey Survey { get { return mSurvey; } }

        public int Deleted
        {
            get { return mDeleted; }
            set { mDeleted = value; }
        }

        public string Description
        {
            get { return mDescription; }
            set { mDescription = value; }
        }

        public string ReportGroupName
        {
            get { return mReportGroupName; }
            set { mReportGroupName = value; }
        }

        public int Flags
        {
            get { return mFlags; }
            set { mFlags = value; }
        }

        /// <summary>
        /// Copies the new order to each score already in mScores without building the lazy
        /// collection. If groups with order 2 holding scores A and B moves to 5, A and B become 5
        /// as well; if nothing was collected yet, a later read of Scores picks up whatever scores
        /// already have order 5.
        /// </summary>
        public int ReportOrder
        {
            get { return mReportOrder; }
            set
            {
                if (mScores != null)
                {
                    foreach (Score lSc in mScores)
                    {
                        lSc.ReportOrder = value;
                    }
                }

                mReportOrder = value;
            }
        }

        public Guid SurveyID
        {
            get { return mSurveyID; }
            set { mSurveyID = value; }
        }

        /// <summary>
        /// Built on first read from mSurvey.Scores, keeping only scores whose ReportOrder equals
        /// this group's; with the default order -1 the result is empty, and once built it is not
        /// rebuilt when ReportOrder changes.
        /// </summary>
        public Scores Scores
        {
            
            get
            {
                if (mScores == null)
                {
                    mScores = new Scores(mSurvey.Scores, this);
                }
                return mScores;
            }
        }


        /// <summary>
        /// Replaces the scores with an empty collection, because a null full set adds nothing.
        /// </summary>
        public void InitScores()
        {
            mScores = new Scores(null, this);
        }
        #region Create/retrieve/update data functions

                static Type[] sTypes = new Type[]{	
													typeof(Guid),
                                                    typeof(int),
                                                    typeof(int),
                                                    typeof(string),
                                                    typeof(string),
                                                    typeof(int)
												};

                /// <summary>
                /// Column 3 is named Name but holds mReportGroupName.
                /// </summary>
                static string[] sNames = new string[]{	
													"SurveyID",
                                                    "ReportOrder",
                                                    "Flags",
                                                    "Name",
                                                    "Description",
                                                    "Deleted"
												};





        internal override object GetColumnData(int inIdx)
        {
            object lObj = null;
            switch (inIdx)
            {
                case 0: lObj = mSurveyID; break;
                case 1: lObj = mReportOrder; break;
                case 2: lObj = mFlags; break;
                case 3: lObj = mReportGroupName; break;
                case 4: lObj = mDescription; break;
                case 5: lObj = mDeleted; break;
            }
            return lObj;
        }

        /// <summary>
        /// Mistyped values are skipped and leave the field as it was; only an index outside 0 to 5
        /// returns false.
        /// </summary>
        internal override bool SetColumnData(int inIdx, object inData)
        {
            bool lRet = true;
            switch (inIdx)
            {
                case 0: if (inData is Guid) mSurveyID = (Guid)inData; break;
                case 1: if (inData is int) mReportOrder = (int)inData; break;
                case 2: if (inData is int) mFlags = (int)inData; break;
                case 3: if (inData is string) mReportGroupName = (string)inData; break;
                case 4: if (inData is string) mDescription = (string)inData; break;
                case 5: if (inData is int) mDeleted = (int)inData; break;
                default: lRet = false; break;
            }
            return lRet;
        }

        /// <summary>
        /// Counts sTypes, which has six entries, as sNames does.
        /// </summary>
        internal override int GetNumOfCols()
        {
            return sTypes.Length;
        }

        internal override string GetColumnName(int inIdx)
        {
            return sNames[inIdx];
        }

        internal override Type GetColumnType(int inIdx)
        {
            return sTypes[inIdx];
        }

        #endregion
    }

    public class ReportGroups : SurveyObjectCollection
    {
        public static string sTableName = "ReportGroup";
        Survey mSurvey;
        public ReportGroups(Survey inSurvey)
        {
            mSurvey = inSurvey;
        }

        protected override string GetTableName()
        {
            return sTableName;
        }

        protected override SurveyObject CreateNewObject()
        {
            return new ReportGroup(mSurvey);
        }

        /// <summary>
        /// Selects this survey's rows by its quoted ID.
        /// </summary>
        protected override string GetSelectStatment()
        {
            return string.Format("SurveyID = '{0}'", mSurvey.ID);
        }
        public ReportGroup this[int index]
        {
            get
            {
                return ((ReportGroup)List[index]);
            }
        }

        public void Add(ReportGroup inReportGroup)
        {
            List.Add(inReportGroup);
        }


        /// <summary>
        /// Returns the first group whose ReportOrder equals inOrder, or null; a later group with
        /// the same order is never returned.
        /// </summary>
        public ReportGroup GetReportGroupByOrder(int inOrder)
        {
            ReportGroup lRet = null;
            foreach(ReportGroup lGroup in List)
            {
                if(lGroup.ReportOrder == inOrder)
                {
                    lRet = lGroup;
                    break;
                }
            }            
            return lRet;
        }

    }
}
