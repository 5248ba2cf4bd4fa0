using System;
using System.Collections.Generic;

namespace SurveyToGo.Logic
{
    /// <summary>
    /// One part of a score, stored in "ScoreCatagoryPart". The order of sNames, sTypes and the
    /// switch cases must stay the same.
    /// </summary>
    public class ScorePart : SurveyObject
    {
        #region ScorePart DataFields
        protected Guid mSurveyID = Guid.Empty;
        internal Score mScore;
        protected int mScoreID;
        protected int mChildID;
        protected int mType;
        protected int mWeight;
        protected int mFalgs;
        protected int mDeleted;
        protected int mSubScoreID;
        /// <summary>
        /// These CodeGen fields have no column and are never saved or loaded through the mapping
        /// below.
        /// </summary>
        [CodeGen]
        internal bool mNotActive;
        [CodeGen]
        internal bool mTempPart;

        [CodeGen]
        public bool IsCreatedScorePart { get { return mTempPart; } }
        #endregion

        #region Constructors
        public ScorePart(Score inSscore)
            : base()
        {
            mScore = inSscore;
        }
        #endregion //Constructors

        #region ScorePart Data Properties

        public Guid SurveyID
        {
            get { return mSurveyID; }
            set { mSurveyID = value; }
        }

        public int ScoreID
        {
            get { return mScoreID; }
            set { mScoreID = value; }
        }

        public int ChildID
        {
            get { return mChildID; }
            set { mChildID = value; }
        }

        /// <summary>
        /// The type is kept as an int field but held to a byte range. Both the getter and the
        /// setter narrow it through byte, so values above 255 wrap.
        /// </summary>
        public eScorePartType ScorePartType
        {
            get { return (eScorePartType)(byte)mType; }
            set { mType = (Byte)value; }
        }

        public int Weight
        {
            get { return mWeight; }
            set { mWeight = value; }
        }

        public int Flags
        {
            get { return mFalgs; }
            set { mFalgs = value; }
        }

        public int Deleted
        {
            get { return mDeleted; }
            set { mDeleted = value; }
        }

        public int SubScoreID
        {
            get { return mSubScoreID; }
            set { mSubScoreID = value; }
        }

        #endregion

         #region Create/retrieve/update data functions
        /// <summary>
        /// Column 3 (Type) is declared as byte to match SetColumnData, which unboxes it as a byte.
        /// </summary>
        static Type[] sTypes = new Type[]{	
													typeof(Guid),
													typeof(int), 
													typeof(int), 
													typeof(byte),
													typeof(int),
													typeof(int),
													typeof(int),
													typeof(int)												
												};

        static string[] sNames = new string[]{	
													"SurveyID",
													"ScoreID", 
													"ChildID", 
													"Type",
													"Weight",
													"Flags",
													"Deleted",
													"SubScoreID"
												};
        
        internal override object GetColumnData(int inIdx)
        {
            object lObj = null;
            switch (inIdx)
            {
                case 0: lObj = mSurveyID; break;
                case 1: lObj = mScoreID; break;
                case 2: lObj = mChildID; break;
                // The int field is returned here, not a byte, although column 3 is declared as
                // byte.
                case 3: lObj = mType; break;
                case 4: lObj = mWeight; break;
                case 5: lObj = mFalgs; break;
                case 6: lObj = mDeleted; break;
                case 7: lObj = mSubScoreID; break;
            }
            return lObj;
        }
        /// <summary>
        /// Casts directly, so a mismatched boxed type throws. An out-of-range index returns false.
        /// </summary>
        internal override bool SetColumnData(int inIdx, object inData)
        {
            bool lRet = true;
            switch (inIdx)
            {
                case 0: mSurveyID = (Guid)inData; break;
                case 1: mScoreID = (int)inData; break;
                case 2: mChildID = (int)inData; break;
                case 3: mType = (byte)inData; break;
                case 4: mWeight = (int)inData; break;
                case 5: mFalgs = (int)inData; break;
                case 6: mDeleted = (int)inData; break;
                case 7: mSubScoreID = (int)inData; break;
                default: lRet = false; break;
            }
            return lRet;
        }
        
        internal override int GetNumOfCols()
        {
            return sNames.Length;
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

    /// <summary>
    /// Parts of one Score. The row filter ties loading to that score's survey and score ID.
    /// </summary>
    public class ScoreParts : SurveyObjectCollection
    {
        public static string sTableName = "ScoreCatagoryPart";

        Score mScore;

        public ScoreParts(Score inScore)
        {
            mScore = inScore;
        }

        /// <summary>
        /// Adding a part stamps it with the owning score's ID, so it matches the row filter on the
        /// next load.
        /// </summary>
        public void Add(ScorePart inScorePart)
        {
            List.Add(inScorePart);
            inScorePart.ScoreID = mScore.ScoreID;
            inScorePart.SurveyID = mScore.SurveyID;
        }
        protected override string GetTableName()
        {
            return sTableName;
        }

        protected override SurveyObject CreateNewObject()
        {
            return new ScorePart(mScore);
        }
        protected override string GetSelectStatment()
        {
            return string.Format("SurveyID = '{0}' AND ScoreID = {1}", mScore.SurveyID, mScore.ScoreID);
        }

        /// <summary>
        /// Returns the first part with this type and child ID, or null when none matches.
        /// </summary>
        public ScorePart GetScorePart(eScorePartType inType, int inChildID)
        {
            ScorePart lPart = null;
            foreach (ScorePart lLocalPart in List)
            {
                if (lLocalPart.ScorePartType == inType && lLocalPart.ChildID == inChildID)
                    {
                        lPart = lLocalPart;
                        break;
                }
            }
            return lPart;
        }


        public ScorePart this[int index]
        {
            get
            {
                return ((ScorePart)List[index]);
            }
        }
    }
}
