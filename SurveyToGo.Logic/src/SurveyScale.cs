/*
 * Models a survey's answer scale, whose Answers collection is loaded lazily from a DataSet.
 * LoadNestedCollections keeps the DataSet and marks the scale unloaded unless a full load is asked
 * for. The first read of Answers then calls Load, which parses the DataSet and drops it. The
 * ScaleID and SurveyID setters push their values into every answer, which can trigger that load.
 * SurveyScales binds each scale to its survey and selects table rows by that survey's ID.
 */
using System;
using System.Data;
using System.Collections.Generic;


namespace SurveyToGo.Logic
{
	public class SurveyScale : SurveyObject
	{
		protected Survey mSurvey;
		private Guid mSurveyID = Guid.Empty;
		private int mScaleID = -1;
		private string mName = String.Empty;
		private string mDescription = String.Empty;
		private bool mIsActive = true;
		private int mFlags;
		/// <summary>
		/// Stored as 0 or 1 for the table column; Deleted exposes it as a bool.
		/// </summary>
		internal int mDeleted;
		private int mNextAnswerID;
		/// <summary>
		/// False while answers from mDataSet have not been parsed yet.
		/// </summary>
		protected bool mLoaded;
		/// <summary>
		/// Pending answer data kept by LoadNestedCollections until Answers is first read.
		/// </summary>
		protected DataSet mDataSet;
		protected Answers mAnswers;

		#region properties
		[CodeGen()]
		public Survey Survey
		{
			get
			{
				return mSurvey;
			}
			set
			{
				// Acts only when the reference changes, and copies the survey's ID so that
				// SurveyID and the answers follow it.
				if(mSurvey != value)
				{
					mSurvey = value;
					if ((mSurvey != null) && (this.SurveyID != mSurvey.ID))
					{
						this.SurveyID = mSurvey.ID;
					}
				}
			}
		}

		[CodeGenDefaultValue(true)]
		public bool IsActive
		{
			get
			{
				return mIsActive;
			}
			set
			{
				mIsActive = value;
			}
		}
		[CodeGen()]
		public int NextAnswerID 
		{
			get
			{
				return mNextAnswerID;
			}
			set
			{
				mNextAnswerID = value;
			}
		}

		[CodeGenDefaultValue(false)]
		public bool Deleted
		{
			get
			{
				// Any nonzero stored value reads as true.
				return Convert.ToBoolean(mDeleted);
			}
			set
			{
				mDeleted = Convert.ToInt32(value);
			}
		}
		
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
		
		public string Description
		{
			get
			{
				return mDescription;
			}
			set
			{
				mDescription = value;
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
		
		public int ScaleID
		{
			get
			{
				return mScaleID;
			}
			set
			{
				mScaleID = value;
				// Runs only when answers exist or are pending; reading Answers here may parse the
				// pending DataSet. Each answer's QuestionID is set to the scale ID.
				if ((this.mAnswers != null) || (this.mDataSet != null))
				{
					foreach (Answer lAnswer in this.Answers)
					{
						lAnswer.QuestionID = value;
					}
				}
			}
		}
		
		public Guid SurveyID
		{
			get
			{
				return mSurveyID;
			}
			set
			{
				// Answers are updated before the field is stored, and only when answers exist or
				// are pending.
				if ((this.mAnswers != null) || (this.mDataSet != null))
				{
					foreach (Answer lAnswer in this.Answers)
					{
						lAnswer.SurveyID = value;
					}
				}
				mSurveyID = value;
			}
		}

		#endregion

		#region construction and cloning

		public SurveyScale() : this(null)
		{
		}

		public SurveyScale(Survey inSurvey)
		{
			if(inSurvey != null)
			{
				this.mSurvey = inSurvey;
				this.mSurveyID = inSurvey.ID;
			}
		}

		public SurveyScale Clone()
		{
			return this.Clone(null, true);
		}

		public SurveyScale Clone(SurveyScale myCopy)
		{
			return this.Clone(myCopy, true);
		}

		/// <summary>
		/// The copy keeps its own ScaleID and SurveyID. Example: copying scale 3 of survey A into a
		/// target that is scale 7 of survey B gives the source's other fields with ScaleID 7 and
		/// survey B. A fresh copy keeps -1 and Guid.Empty.
		/// </summary>
		public SurveyScale Clone(SurveyScale myCopy, bool inWithNested)
		{
			if (myCopy == null)
			{
				myCopy = new SurveyScale();
			}

			int lNewScaleID = myCopy.ScaleID;
			Guid lNewSurveyID = myCopy.SurveyID;
			
			this.CopyFields(myCopy);
			// Restores the target's IDs after CopyFields; the setters also push them into the
			// copy's answers.
			myCopy.SurveyID = lNewSurveyID;
			myCopy.ScaleID = lNewScaleID;

            if (inWithNested)
            {
                // InitAnswers discards any answers the copy had, and the copy then gets a clone of
                // each source answer.
                myCopy.InitAnswers();
                foreach (Answer lAnswer in this.Answers)
                {
                    myCopy.Answers.Add(lAnswer.Clone());
                }
            }

			return myCopy;
		}
		#endregion

		#region method definitions
		/// <summary>
		/// Post-increment: with NextAnswerID at 5, this returns 5 and leaves 6.
		/// </summary>
		public int GetNextAnswerID()
		{
			int lValue;
			lValue = mNextAnswerID++;
			return lValue;
		}

        /// <summary>
        /// Always returns true. Because it marks the scale loaded, a pending DataSet is not parsed
        /// on a later read of Answers.
        /// </summary>
        public bool InitAnswers()
        {
            bool lWorked = false;

            this.mAnswers = new Answers(this);
            this.mLoaded = true;
            lWorked = true;

            return lWorked;
        }

        /// <summary>
        /// Returns 0 when there are no answers.
        /// </summary>
        private int CalcMaxAnswerID()
        {
            int lMaxID = 0;

            foreach (Answer lAnswer in this.Answers)
            {
                lMaxID = Math.Max(lAnswer.ID, lMaxID);
            }

            return lMaxID;
        }

        public void FixNextAnswerID()
        {
            // Example: answer IDs 1, 4 and 2 give NextAnswerID 5.
            this.mNextAnswerID = this.CalcMaxAnswerID() + 1;
        }

        /// <summary>
        /// The first answer with an ID keeps it, and each later duplicate gets a new ID above the
        /// current maximum. Example: IDs 1, 2, 2, 3 give a max of 3, so the second 2 becomes 4 and
        /// NextAnswerID ends at 5.
        /// </summary>
        public void REIDANSWERS()
        {
            int lNextAnswerID = this.CalcMaxAnswerID() + 1;
            List<int> lIDs = new List<int>();

            foreach (Answer lAnswer in this.Answers)
            {
                if (lIDs.Contains(lAnswer.ID))
                {
                    lAnswer.ID = lNextAnswerID++;
                }
                else
                {
                    lIDs.Add(lAnswer.ID);
                }
            }

            this.NextAnswerID = lNextAnswerID;
        }
		#endregion

		#region Answers
        public Answers Answers
        {
            get
            {
                // Lazy load: the first read parses any pending DataSet.
                if (!this.mLoaded)
                {
                    this.Load();
                }

                return this.mAnswers;
            }
        }

        protected void Load()
        {
            this.Load(false);
        }

        /// <summary>
        /// Throws when parsing fails. Clearing mDataSet afterwards stops a second parse, and with
        /// no DataSet the result is an empty collection.
        /// </summary>
        protected void Load(bool inFullLoad)
        {
            this.mAnswers = new Answers(this);
            if (this.mDataSet != null)
            {
                if (this.mAnswers.LoadFromDataSet(this.mDataSet, inFullLoad) == false)
                {
                    throw (new Exception("Delay Load failed on Answers"));
                }
            }

            this.mLoaded = true;
            this.mDataSet = null;
        }
        #endregion

        #region nested collection and save/load

        /// <summary>
        /// With inFullLoad the answers are parsed now; otherwise parsing waits for the first read
        /// of Answers.
        /// </summary>
        public override bool LoadNestedCollections(DataSet inSet, bool inFullLoad, bool inIgnoreInactives)
		{
            this.mAnswers = new Answers(this);
            this.mDataSet = inSet;
            this.mLoaded = false;
            if (inFullLoad)
            {
                this.Load(true);
            }

			return true;
		}

		public override bool SaveNestedCollections(ref DataSet ioSet)
		{
			bool lWorked = false;
			
			// Reading Answers forces any pending load before saving.
			if (this.Answers.SaveToDataSet(ref ioSet))
			{
				lWorked = true;
			}
            
			return lWorked;
		}

		#endregion

		#region ColumnData
		/// <summary>
		/// Column order follows sNames; column 5 returns the int form of Deleted.
		/// </summary>
		internal override object GetColumnData(int inIdx)
		{
			object lReturnData = null;
			switch (inIdx)
			{
				case 0 :
					lReturnData = this.mSurveyID;
					break;
				case 1 :
					lReturnData = this.mScaleID;
					break;
				case 2 :
					lReturnData = this.mName;
					break;
				case 3 :
					lReturnData = this.mDescription;
					break;
				case 4 :
					lReturnData = this.mFlags;
					break;
				case 5 :
					lReturnData = this.mDeleted;
					break;
				case 6 :
					lReturnData = this.IsActive;
					break;
				case 7 :
					lReturnData = this.NextAnswerID;
					break;
			}

			return lReturnData;
		}

		/// <summary>
		/// Writes the fields directly, so unlike the setters the answers are not updated. Values of
		/// the wrong type are skipped but still report success; only an index outside 0–7 returns
		/// false.
		/// </summary>
		internal override bool SetColumnData(int inIdx, object inData)
		{
			bool lWorked = true;
			switch (inIdx)
			{
				case 0 :
					if (inData is Guid)
					{
						this.mSurveyID = (Guid)inData;
					}
					break;
				case 1 :
					if (inData is Int32)
					{
						this.mScaleID = (int)inData;
					}
					break;
				case 2 :
					if (inData is string)
					{
						this.mName = (string)inData;
					}
					break;
				case 3 :
					if (inData is string)
					{
						this.mDescription = (string)inData;
					}
					break;
				case 4 :
					if (inData is Int32)
					{
						this.mFlags = (int)inData;
					}
					break;
				case 5 :
					if (inData is Int32)
					{
						this.mDeleted = (int)inData;
					}
					break;
				case 6 :
					if (inData is Boolean)
					{
						this.IsActive = (bool)inData;
					}
					break;
				case 7 :
					if (inData is Int32)
					{
						this.NextAnswerID = (int)inData;
					}
					break;
				default :
					lWorked = false;
					break;
			}

			return lWorked;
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


		#endregion

		#region static stuff
		
		/// <summary>
		/// Entry i gives the type for switch case i in both column methods.
		/// </summary>
		private static Type[] sTypes = new Type[] {
                                          typeof(System.Guid), 
                                          typeof(int), 
                                          typeof(string), 
                                          typeof(string), 
                                          typeof(int), 
                                          typeof(int), 
                                          typeof(bool), 
                                          typeof(int)};

		private static string[] sNames = new string[] { 
                                           "SurveyID", 
                                           "ScaleID", 
                                           "Name", 
                                           "Description", 
                                           "Flags", 
                                           "Deleted", 
                                           "IsActive", 
                                           "NextAnswerID"};
		#endregion

	}

	public class SurveyScales : SurveyObjectCollection
	{
		private Survey mSurvey;
		
		#region construction and collection support
		public SurveyScales(Survey inSurvey)
		{
			this.mSurvey = inSurvey;
		}

		/// <summary>
		/// Assigning Survey after the add sets the scale's SurveyID, which cascades to its answers.
		/// </summary>
		public void Add(SurveyScale inScale)
		{
			this.List.Add(inScale);
            inScale.Survey = this.mSurvey;
		}

		public SurveyScale AddNew()
		{
			// The constructor takes the survey's ID directly, without going through the Survey
			// setter.
			SurveyScale lScale = new SurveyScale(this.mSurvey);
			this.List.Add(lScale);
			return lScale;
		}
		#endregion

		#region overrides
		protected override string GetTableName()
		{
			return sTableName;
		}

		protected override SurveyObject CreateNewObject()
		{
			return new SurveyScale(this.mSurvey);
		}

		/// <summary>
		/// Builds a row filter such as "SurveyID = '&lt;guid&gt;'"; mSurvey must be non-null.
		/// </summary>
		protected override string GetSelectStatment()
		{
			return String.Format("SurveyID = '{0}'", this.mSurvey.ID);
		}
		#endregion

		#region collection helper func
		public SurveyScale this[int index]
		{
			get
			{
				return (SurveyScale)this.List[index];
			}
		}

		/// <summary>
		/// Returns the first scale with the ID, or null.
		/// </summary>
		public SurveyScale GetScaleByID(int inScaleID)
		{
			SurveyScale lScale = null;
			foreach (SurveyScale lSS in this.List)
			{
				if (lSS.ScaleID == inScaleID)
				{
					lScale = lSS;
					break;
				}
			}

			return lScale;
		}

		/// <summary>
		/// Compares names ignoring case, with no trimming; returns the first match or null.
		/// </summary>
		public SurveyScale GetScaleByName(string inScaleName)
		{
			SurveyScale lScale = null;
			foreach (SurveyScale lSS in this.List)
			{
                if (String.Compare(lSS.Name, inScaleName, true) == 0)
				{
					lScale = lSS;
					break;
				}
			}

			return lScale;
		}
		#endregion

		public static string sTableName = "SurveyScales";

	}
}
