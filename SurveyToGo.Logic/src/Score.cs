/*
 * Models scores. A Score is a named node whose ScoreParts point at questions or at other scores
 * with integer weights, so scores form a weighted hierarchy. Score parts load lazily:
 * LoadNestedCollections keeps the DataSet, the ScoreParts getter loads from it on first use, and
 * the reference is then dropped. Recursive walks over score-type parts build weight tables, gather
 * questions and remove parts whose targets are gone. Scores is the per-survey collection. It keeps
 * roots first and then sorts by ItemOrder, both when loaded from the table and when sorted with
 * ScoresIdxComparer, and it filters by QA state, root, ID or report order.
 */
using System;
using System.Data;
using System.Collections;
using Microsoft.Win32;

namespace SurveyToGo.Logic
{
	public class Score : SurveyObject
	{
        protected Guid mSurveyID = Guid.Empty;
		protected Survey mSurvey;
        protected string mName = String.Empty;
        protected int mScoreID;
        /// <summary>
        /// Reported by OriginalScoreID only when mCatagoryID is set; otherwise ScoreID is reported.
        /// </summary>
        [CodeGen]
        internal int mOriginalScoreID;
        protected string mReportName = String.Empty;
        protected int mFlags;
        protected bool mIsRoot;
        /// <summary>
        /// -1 marks a score not tied to a category; any other value makes IsCreatedScore true,
        /// changes the compressed column prefix and switches OriginalScoreID to mOriginalScoreID.
        /// </summary>
        [CodeGen]
        internal int mCatagoryID = -1;
        [CodeGen]
        internal string mCatagoryName;
        [CodeGen]
        internal Chapter mCatagory;
        protected int mReportOrder = -1;
        protected int mDeleted;
        protected int mItemOrder;
        protected bool mIsSubScore;
        protected bool mIsQA;

        [CodeGen]
        internal bool mTempScrore;

        /// <summary>
        /// True for a category-linked score or one marked by mTempScrore.
        /// </summary>
        [CodeGen]
        public bool IsCreatedScore
        {
            get
            {
                return mCatagoryID != -1 || mTempScrore;
            }
        }

        /// <summary>
        /// mLoaded becomes true once parts exist, so the ScoreParts getter loads only once;
        /// mDataSet holds the pending source until that load and is then cleared.
        /// </summary>
        protected bool mLoaded;
        protected DataSet mDataSet;
		protected ScoreParts mScoreParts;

        /// <summary>
        /// The prefix depends on the category link and the root flag: ScoreID 7 gives ROOT_7 or S_7
        /// without a category, and RSC_7 or SC_7 with one.
        /// </summary>
        public string GetCompressedColumnName()
        {
            string name = null;

            if (mCatagoryID == -1)
            {
                if (IsRoot)
                {
                    name = "ROOT_" + mScoreID;
                }
                else
                {
                    name = "S_" + mScoreID;
                }
            }
            else
            {
                if (IsRoot)
                {
                    name = "RSC_" + mScoreID;
                }
                else
                {
                    name = "SC_" + mScoreID;
                }
            }
            return name;
        }

		

		public override string ToString()
		{
            return mName;
		}

		/// <summary>
		/// inSurvey must not be null; the score takes its survey ID and uses the survey later to
		/// resolve child questions and scores.
		/// </summary>
		public Score(Survey inSurvey)
		{
			mSurvey = inSurvey;
            mSurveyID = inSurvey.ID;
		}

		public int OriginalScoreID
		{
			get
			{
				if(mCatagoryID == -1)
				{
					return mScoreID;
				}
				else
				{
					return mOriginalScoreID;
				}
			}
		}

        /// <summary>
        /// calc the weighting scores when report converted to one line per survey
        /// We only care about sub scores that use one line per survey.
        /// </summary>
        public void CalcHierachyScores(Hashtable ioTable, int inFactor)
        {
            // Walks only score-type parts, depth first, and stores for each child score ID the
            // product of the weights along the path. Called with factor 1, a part of weight 2
            // gives its child 2, and that child's part of weight 3 gives the grandchild 6. A child
            // reached twice keeps the value from the last visit.
            int factor;
            foreach (ScorePart part in ScoreParts)
            {
                if (part.ScorePartType == eScorePartType.Score)
                {
                    factor = inFactor * part.Weight;
                    ioTable[part.ChildID] = factor;
                    // The factor is stored before this lookup, so a missing child score still gets
                    // a table entry but is not descended into.
                    Score child = mSurvey.Scores.GetScoreByID(part.ChildID);
                    if (child != null)
                    {
                        child.CalcHierachyScores(ioTable, factor);
                    }
                }
            }
        }

		public decimal GetMaxScore(Questions inQuestons)
		{
			// Returns the highest single answer score among the questions in this score's own
			// parts, not a sum. Because the result starts at 0, it returns 0 when no part
			// resolves, when no question is an answers question, or when every answer score is
			// negative. Score-type parts are not followed.
			decimal retVal = new decimal(0);
			foreach(ScorePart part in this.ScoreParts)
			{
				if(part.ScorePartType == eScorePartType.Question)
				{
					Question ques = inQuestons.GetQuestionByID(part.ChildID);
					if(ques != null && ques.IsAnswersQuestion)
					{
						foreach(Answer ans in ques.Answers)
						{
							if(ans.Score > retVal)
							{
								retVal = ans.Score;
							}
						}
					}
				}
			}
			return retVal;
		}



        public Guid SurveyID
        {
            get
            {
                return mSurveyID;
            }
            set
            {
                // Parts are updated only if they exist or a DataSet is pending. Reading ScoreParts
                // here first completes the pending load, so the loaded parts get the new ID. A
                // score with neither skips the getter and so does not create an empty parts list.
                if (mScoreParts != null || mDataSet != null)
                {
                    foreach (ScorePart part in this.ScoreParts)
                    {
                        part.SurveyID = value;
                    }
                }
                mSurveyID = value;
            }
        }

		public int ScoreID
		{
			get
			{
				return mScoreID;
			}
			set
			{
                // Same rule as SurveyID: existing or pending parts are loaded and retagged with
                // the new score ID before the field changes.
                if (mScoreParts != null || mDataSet != null)
                {
                    foreach (ScorePart part in this.ScoreParts)
                    {
                        part.ScoreID = value;
                    }
                }
				mScoreID = value;
			}
		}

		public string Name
		{
			get
			{
				return mName;
			}
			set
			{
				mName = value;
			}
		}

        [CodeGen]
        public string ReportName
        {
            get
            {
                // Falls back to Name when no report name is stored or when the stored one is a
                // default label, New Score or Root Score; with Name Total and mReportName New
                // Score, the property reports Total.
                string name = mName;

                if (mReportName != String.Empty && mReportName != "New Score" && mReportName != "Root Score")
                {
                    name = mReportName;
                }


                return name;
            }
            set
            {
                // Stores only a value that differs from the current effective name, so with Name
                // Total and no report name, assigning Total keeps mReportName empty.
                if (value != ReportName)
                {
                    mReportName = value;
                }
            }
        }

		

        [CodeGenDefaultValue(0)]
		public int Flags
		{
			get
			{
				return mFlags;
			}
			set
			{
				mFlags = value;
			}
		}
        [CodeGenDefaultValue(false)]
		public bool IsRoot
		{
			get
			{
				return mIsRoot;
			}
			set
			{
				mIsRoot = value;
			}
		}

        [CodeGenDefaultValue(-1)]
        public int ReportOrder
        {
            get
            {
                return mReportOrder;
            }
            set
            {
                mReportOrder = value;
            }
        }

        [CodeGenDefaultValue(0)]
        public int Deleted
        {
            get
            {
                return mDeleted;
            }
            set
            {
                mDeleted = value;
            }
        }

		/// <summary>
		/// Starts an empty parts list and marks it loaded so the ScoreParts getter does not load
		/// from a DataSet; the method returns true unconditionally.
		/// </summary>
		public bool InitScoreParts()
		{
			bool retVal = false;
            mScoreParts = new ScoreParts(this);
            mLoaded = true;
            retVal = true;
			return retVal;
		}

		/// <summary>
		/// The first read with nothing loaded calls Load(false), which fills the list from the
		/// pending DataSet if there is one or leaves it empty; the setter discards its value.
		/// </summary>
		public ScoreParts ScoreParts
		{
			get	
			{
                if (!mLoaded)
                {
                    Load(false);
                }
				return mScoreParts;
			}
			set	{}
		}

		public int ItemOrder
		{
			get
			{
				return mItemOrder;
			}
			set
			{
				mItemOrder = value;
			}
		}

        [CodeGenDefaultValue(false)]
        public bool IsSubScore
        {
            get
            {
                return mIsSubScore;
            }
            set
            {
                mIsSubScore = value;
            }
        }

        [CodeGenDefaultValue(false)]
        public bool IsQA
        {
            get
            {
                return mIsQA;
            }
            set
            {
                mIsQA = value;
            }
        }

        /// <summary>
        /// get rid of stale question and score refs.
        /// </summary>
        public void FixScores()
        {
            // A question part is stale when its question index is -1, and any other part when no
            // score has its ChildID. Stale parts are gathered first and removed in a second loop
            // so the foreach never sees the collection change under it. Any exception is
            // swallowed, keeping the removals made so far.
            try
            {
                ArrayList remove = new ArrayList();
                foreach (ScorePart sp in ScoreParts)
                {
                    if (sp.ScorePartType == eScorePartType.Question)
                    {
                        if(mSurvey.Questions.GetQuesIdxByID(sp.ChildID)== -1)
                        {
                            remove.Add(sp);
                        }
                    }
                    else
                    {
                        if (mSurvey.Scores.GetScoreByID(sp.ChildID) == null)
                        {
                            remove.Add(sp);
                        }
                    }
                }

                foreach (ScorePart sp in remove)
                    ScoreParts.Remove(sp);
                remove.Clear();
            }
            catch
            { }
        }

        #region "SurveyObject methods"

        /// <summary>
        /// Switches on eScoreElements values, while GetColumnName and GetColumnType index sNames
        /// and sTypes, so each enum value has to equal its column's position for a row to land in
        /// the right field. Fields are written directly, so unlike the SurveyID and ScoreID setters
        /// this does not touch score parts. Mistyped values are skipped, and an unknown index
        /// returns false.
        /// </summary>
        internal override bool SetColumnData(int inIdx, object inData)
        {
            bool retVal = true;
            switch (inIdx)
            {
                case (int)eScoreElements.SurveyID:
                    if (inData is Guid)
                        mSurveyID = (Guid)inData;
                    break;
                case (int)eScoreElements.ScoreID:
                    if (inData is int)
                        mScoreID = (int)inData;
                    break;
                case (int)eScoreElements.Name:
                    if (inData is string)
                        mName = (string)inData;
                    break;
                case (int)eScoreElements.ReportName:
                    if (inData is string)
                        mReportName = (string)inData;
                    break;
                case (int)eScoreElements.Flags:
                    if (inData is int)
                        mFlags = (int)inData;
                    break;
                case (int)eScoreElements.IsRoot:
                    if (inData is bool)
                        mIsRoot = (bool)inData;
                    break;
                case (int)eScoreElements.ReportOrder:
                    if (inData is int)
                        mReportOrder = (int)inData;
                    break;
                case (int)eScoreElements.Deleted:
                    if (inData is int)
                        mDeleted = (int)inData;
                    break;
                case (int)eScoreElements.ItemOrder:
                    if (inData is int)
                        mItemOrder = (int)inData;
                    break;
                case (int)eScoreElements.IsSubScore:
                    if (inData is bool)
                        mIsSubScore = (bool)inData;
                    break;
                case (int)eScoreElements.IsQA:
                    if (inData is bool)
                        mIsQA = (bool)inData;
                    break;
                default:
                    retVal = false;
                    break;

            }
            return retVal;
        }

        /// <summary>
        /// Returns the raw fields, so the ReportName column holds mReportName itself (possibly
        /// empty or a default label) rather than the fallback the property reports; an unknown
        /// index returns null.
        /// </summary>
        internal override object GetColumnData(int inIdx)
        {
            object retVal = null;

            switch (inIdx)
            {
                case (int)eScoreElements.SurveyID:
                    retVal = mSurveyID;
                    break;
                case (int)eScoreElements.ScoreID:
                    retVal = mScoreID;
                    break;
                case (int)eScoreElements.Name:
                    retVal = mName;
                    break;
                case (int)eScoreElements.ReportName:
                    retVal = mReportName;
                    break;
                case (int)eScoreElements.Flags:
                    retVal = mFlags;
                    break;
                case (int)eScoreElements.IsRoot:
                    retVal = mIsRoot;
                    break;
                case (int)eScoreElements.ReportOrder:
                    retVal = mReportOrder;
                    break;
                case (int)eScoreElements.Deleted:
                    retVal = mDeleted;
                    break;
                case (int)eScoreElements.ItemOrder:
                    retVal = mItemOrder;
                    break;
                case (int)eScoreElements.IsSubScore:
                    retVal = mIsSubScore;
                    break;
                case (int)eScoreElements.IsQA:
                    retVal = mIsQA;
                    break;
            }
            return retVal;
        }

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

        /// <summary>
        /// Keeps the DataSet for a delayed load by the ScoreParts getter; with inFullLoad the parts
        /// load immediately and the set is released. Returns true whenever it completes, since a
        /// failed load throws instead.
        /// </summary>
        public override bool LoadNestedCollections(DataSet inSet, bool inFullLoad, bool inIgnoreInactives)
        {
            mScoreParts = new ScoreParts(this);

            mDataSet = inSet;

            if (inFullLoad)
            {
                Load(true);
            }
            return true;
        }

        /// <summary>
        /// Reading ScoreParts first finishes any pending delayed load, so parts never read from the
        /// DataSet are still saved.
        /// </summary>
        public override bool SaveNestedCollections(ref DataSet ioSet)
        {
            return ScoreParts.SaveToDataSet(ref ioSet);
        }

        /// <summary>
        /// Replaces the parts list, fills it from the pending DataSet if there is one, and throws
        /// when that fails. On failure mLoaded stays false and the set is kept, so the next
        /// ScoreParts read tries again; on success the set is dropped so it is not read twice.
        /// </summary>
        protected void Load(bool inFullLoad)
        {
            mScoreParts = new ScoreParts(this);
            if (mDataSet != null)
            {

                if (!mScoreParts.LoadFromDataSet(mDataSet, inFullLoad))
                {
                    throw new Exception("Delay Load failed on Score Parts");
                }
            }
            mLoaded = true;
            mDataSet = null;
        }

        #endregion "SurveyObject methods"

        /// <summary>
        /// Two scores are equal when their survey ID and score ID match, whatever their names or
        /// parts.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool retval = false;
            if (obj is Score)
            {
                Score orig = (Score)obj;
                retval = orig.SurveyID.Equals(SurveyID) && orig.ScoreID == ScoreID;
            }
            return retval;
        }

        /// <summary>
        /// Returns null when the score has no parts. Otherwise it collects questions from this
        /// score and its sub-scores, sorts them with QIdxComparer and returns them as an array.
        /// ioIDToWeight gains each question ID with the weight of the first part that reached it,
        /// and IDs already in the dictionary on entry are left out of the result.
        /// </summary>
        public Question [] GetScoreQuestions(System.Collections.Generic.Dictionary<int, int> ioIDToWeight)
        {
            Question [] retVal = null;

            if (ScoreParts != null && ScoreParts.Count > 0)
            {
                ArrayList list = new ArrayList();
                DoGetScoreQuestions(list, ioIDToWeight);

                list.Sort(QIdxComparer.Instance);

                retVal = (Question[])list.ToArray(typeof(Question));
            }

            return retVal;
        }

        internal void DoGetScoreQuestions(ArrayList
            ioList, System.Collections.Generic.Dictionary<int, int> ioIDToWeight)
        {
            if (ScoreParts != null && ScoreParts.Count > 0)
            {
                Question ques = null;
                Score subScore = null;
                foreach (ScorePart part in ScoreParts)
                {
                    if (part.ScorePartType == eScorePartType.Question)
                    {
                        ques = mSurvey.Questions.GetQuestionByID(part.ChildID);
                        // The dictionary doubles as the visited set, so a question reached through
                        // a second part or sub-score is not added again. The recorded weight is
                        // the part's own and is not multiplied by the weights of the scores above
                        // it.
                        if (ques != null && !ioIDToWeight.ContainsKey(part.ChildID))
                        {
                            ioList.Add(ques);
                            ioIDToWeight.Add(part.ChildID, part.Weight);
                        }
                    }
                    else if (part.ScorePartType == eScorePartType.Score)
                    {
                        // Parts that point at created scores are not followed.
                        if (!part.IsCreatedScorePart)
                        {
                            subScore = mSurvey.Scores.GetScoreByID(part.ChildID);
                            if (subScore != null)
                            {
                                subScore.DoGetScoreQuestions(ioList, ioIDToWeight);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Column types in the same order as sNames; both arrays have eleven entries.
        /// </summary>
        private static Type[] sTypes = new Type[]{
                        typeof(Guid),
                        typeof(int),
                        typeof(string),
                        typeof(string),
                        typeof(int),
                        typeof(bool),
                        typeof(int),
                        typeof(int),
                        typeof(int),
                        typeof(bool),
                        typeof(bool)

				};
        private static string[] sNames = new string[]{
                        "SurveyID",
                                "ScoreID",
                                "Name",
                                "ReportName",
                                "Flags",
                                "IsRoot",
                                "ReportOrder",
                                "Deleted",
                                "ItemOrder",
                                "IsSubScore",
                                "IsQA"
				
				};
	}

    public class ScoresIdxComparer : IComparer
    {
        private static ScoresIdxComparer sThis;

        public static ScoresIdxComparer Instance
        {
            get
            {
                if (sThis == null)
                {
                    sThis = new ScoresIdxComparer();
                }
                return sThis;
            }
        }

        private ScoresIdxComparer()
        {
        }

        /// <summary>
        /// A root score sorts before any non-root one; between two roots or two non-roots the
        /// smaller ItemOrder comes first, so ItemOrder 4 against 9 gives -5.
        /// </summary>
        public int Compare(object x, object y)
        {
            // RSC_3 comes before SC_X
            //also their Idxs are the same!!
            Score lhs = (Score)x;
            Score rhs = (Score)y;
            if (lhs.IsRoot != rhs.IsRoot)
            {
                if (!lhs.IsRoot)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                return (lhs.ItemOrder - rhs.ItemOrder);
            }
        }
    }

	public class Scores : SurveyObjectCollection
	{
        private Survey mSurvey;

        public static string sTableName = "ScoreCatagories";

		public Scores(Survey inSurvey)
		{
			mSurvey = inSurvey;
		}

        /// <summary>
        /// Copies references to the scores in inFullSet whose ReportOrder equals the group's; a
        /// group with a negative order, or a null full set, gives an empty collection. The Score
        /// objects are shared, so edits made through either collection show in both.
        /// </summary>
        public Scores(Scores inFullSet, ReportGroup inReportGroup)
            : this(inReportGroup.Survey)
        {
            if (inFullSet != null)
            {
                foreach (Score score in inFullSet)
                {
                    if (inReportGroup.ReportOrder >= 0 &&
                        score.ReportOrder == inReportGroup.ReportOrder)
                        List.Add(score);
                }
            }

        }

        protected override string GetTableName()
        {
            return sTableName;
        }

        protected override SurveyObject CreateNewObject()
        {
            return new Score(mSurvey);
        }

        protected override string GetSelectStatment()
        {
            return string.Format("SurveyID = '{0}'", mSurvey.ID);
        }

        protected internal override IComparer GetComparer()
        {
            return ScoresIdxComparer.Instance;
        }

        /// <summary>
        /// Mirrors ScoresIdxComparer: roots first, then ascending ItemOrder when the table has that
        /// column; a table without it is sorted by IsRoot only.
        /// </summary>
        protected override string GetSortStatement(DataTable inTable)
        {
            string sort = "IsRoot DESC";
            if (inTable != null && inTable.Columns.Contains("ItemOrder"))
            {
                sort += ", ItemOrder asc";
            }
            return sort;
        }
        
        

		/// <summary>
		/// Setting SurveyID after adding also retags any loaded or pending score parts with this
		/// survey's ID.
		/// </summary>
		public void Add(Score inScore)
		{
			List.Add(inScore);
            inScore.SurveyID = mSurvey.ID;
		}

        public Score [] GetQAScores()
        {
            return GetScores(true);
        }

        public Score [] GetNonQAScores()
        {
            return GetScores(false);
        }

        /// <summary>
        /// Adds the scores without touching their SurveyID, unlike Add.
        /// </summary>
        public void AddRange(Score[] inScores)
        {
            foreach (Score score in inScores)
            {
                List.Add(score);
            }
        }

        public Score[] GetScores(bool inQA)
        {
            ArrayList scores = new ArrayList();

            foreach (Score score in List)
            {
                // inQA ^ !score.IsQA is true exactly when IsQA equals inQA: for inQA false and
                // IsQA false it is false ^ true, which is true, while IsQA true gives false ^
                // false.
                if((inQA ^ !score.IsQA))
                {
                    scores.Add(score);
                }
            }
            return (Score[])scores.ToArray(typeof(Score));
        }

		public Score this[int index]
		{
			get	{ return (Score) List[index]; }
		}
        /// <summary>
        /// Returns the first root in list order, or null when there is none.
        /// </summary>
        public Score GetRootScore()
        {
            Score retVal = null;
            foreach (Score score in List)
            {
                if (score.IsRoot)
                {
                    retVal = score;
                    break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Get Child Score by its ID
        /// </summary>
        /// <param name="inScoreID"></param>
        /// <returns></returns>
        public Score GetScoreByID(int inScoreID)
        {
            // Linear search returning the first score with that ID, or null; FixScores and the
            // hierarchy walks treat null as a missing child.
            Score retVal = null;
            foreach (Score score in List)
            {
                if (score.ScoreID == inScoreID)
                {
                    retVal = score;
                    break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Setting every order to -1 means no ReportGroup Scores collection built afterwards picks
        /// these scores up, because the group filter matches only orders of 0 or more.
        /// </summary>
        public void ResetReportOrder()
        {
            foreach (Score scoreCatagory in List)
            {
                scoreCatagory.ReportOrder = -1;
            }
        }
    
    }
}
