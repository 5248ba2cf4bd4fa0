using System;

namespace SurveyToGo.Logic
{
	/// <summary>
	/// One answer choice of a question: text, translations, codes, variable name, flags and report
	/// settings, mapped to database columns by position.
	/// </summary>
	public class Topic : SurveyObject, IAnswer
	{
		/// <summary>
		/// Column 2 stores the index as NegativeIndex rather than as mIndex.
		/// </summary>
		protected	const	int			kIndexOffset		=	10000;
		protected   const	string		kCodingSeparator	=  " __===__ ";
		protected   const	string		kCodingFormat		= "{0}" + kCodingSeparator + "{1}";

		/// <summary>
		/// Automatic variable names; for example question index 2 and answer index 0 with an offset
		/// of 1 give "T_3_1".
		/// </summary>
		protected	const	string		kVarNameFormat		= "T_{0}_{1}";

		/// <summary>
		/// For example question 5 and topic ID 11 give "tp_005_012", since the topic ID is written
		/// plus one.
		/// </summary>
		protected   const	string		kShortIdFormat		= "tp_{0:D3}_{1:D3}";


		#region Static Fields

		/* 
		* Define Topic fields for database transfer.
		*/
		private static	Type[]	sTypes = new Type[]	{	typeof(int),			//mID
	                                                typeof(int),			//mQuestionID
	                                                typeof(int),			//Index
			                                        typeof(string),			//Text
			                                        typeof(string),			//ShortID
			                                        typeof(int),			//QuestionIdx
			                                        typeof(string),			//Variable Name
			                                        typeof(decimal),		//Coding
			                                        typeof(Guid),			//SurveyID
			                                        typeof(int),			//Deleted
			                                        typeof(int),			//mJumpInfo
			                                        typeof(string),			//mExtraText1
			                                        typeof(bool),			//mExtraBool1
			                                        typeof(int),			//mExtraInt1
			                                        typeof(decimal),		//CodingUnChecked
			                                        typeof(decimal),		//CodingChecked
                                                    typeof(string),         //TextHTML
                                                    typeof(int),            //Flags
                                                    typeof(string),         //OtherSpecVarName (never used)
                                                    typeof(string),         //Comment
                                                    typeof(int),            //Weight
                                                    typeof(decimal),        //Score
                                                    typeof(bool),           //IsScale
													typeof(string),			//ReportText
													typeof(string),			//ReviewText
													typeof(int),			//ReportIndex
													typeof(string),			//PerfText
													typeof(int),			//ReportColor
													typeof(int),			//DisplayColor
													typeof(bool),			//IsActive
													typeof(int),			//OriginalScaleID
													typeof(int),			//PreservedScaleID
													typeof(int),			//Image and Text Props
													typeof(string),			//Image name
													typeof(string),			//ULValue
													typeof(int),			//ULValueInt
													typeof(decimal),		//ULValueDec
													typeof(int),			//RandomGroup
													typeof(int)	};			//ReportFlags - Used for mutating multiples and scales to mark as 'skip in report'
		/*
		 * Keep it consistent, as it is the db columns name.
		 * Changed to AnswerID to make it similar to Scale.
		 */
		private static	string[] sNames = new string[] {	"AnswerID",				//mID
														"QuestionID",			//mQuestionID
														"Idx",					//Index
														"Text",					//Text
														"ShortID",				//ShortID
														"QuestionIdx",			//QuestionIdx
														"VariableName",			//VariableName
														"Coding",				//Coding
														"SurveyID",				//SurveyID
														"Deleted",				//Deleted
														"JumpInfo",				//mJumpInfo
														"ExtraText1",			//mExtraText1
														"ExtraBool1",			//mExtraBool1
														"ExtraInt1",			//mExtraInt1
														"CodingUnChecked",		//CodingUnChecked
														"CodingChecked",		//CodingChecked
														"TextHTML",				//TextHTML
                                                        "Flags",				//Flags
                                                        "OtherSpecVarName",		//OtherSpecVarName(never used)
                                                        "Comment",				//Comment
                                                        "Weight",				//Weight
                                                        "Score",				//Score
                                                        "IsScale",				//IsScale
														"ReportText",			//ReportText
														"ReviewText",			//ReviewText
														"ReportIndex",			//ReportIndex
														"PerfText",				//Perforamce Text
														"ReportColor",			//ReportColor
														"DisplayColor",			//DisplayColor
														"IsActive",				//IsActive
														"OriginalScaleID",		//OriginalScaleID
														"PreservedScaleID",		//PreservedScaleID
														"ImageTextProps",		//mImageTextProps
														"ImageId",				//mImageId
														"ULValue",				//mULValue
														"ULValueInt",			//mULValueInt
														"ULValueDec",			//mULValueDec
														"RandomGroup",			//mRandomGroup
                                                        "ReportFlags"           //mReportFlags - Used for mutating multiples and scales to mark as 'skip in report'
									};

		#endregion Static Fields

		#region Member Fields

		/// <summary>
		/// Must be set before TranslatedText, TranslatedHtmlText, FinalText or CloneAllTranslations
		/// are read, as they go through mQuestion.Survey.
		/// </summary>
		protected	Question	mQuestion;
		protected	string		mShortID;
		protected	string		mVariableName;
		protected	decimal		mCodingUnChecked;
		internal	int			mDeleted;

		/// <summary>
		/// -1 marks an ID not yet assigned.
		/// </summary>
		protected	int			mID			= -1;		// Primary 
		protected	Guid		mSurveyID	= Guid.Empty;

		protected	int			mQuestionID = -1;
		protected   int			mQuestionIdx = -1;
		protected	int			mIndex		= -1;
		
		protected	string		mText		= string.Empty;

		/// <summary>
		/// -1 marks a code not yet assigned; the Index setter resets to it while looking for a
		/// unique code.
		/// </summary>
		protected   decimal		mCoding		= new decimal(-1); 

		protected   decimal		mCodingChecked = new decimal(1); // Coding to use if checked
		protected	int			mJumpInfo	= -1;
		
		protected   string		mExtraText1 = string.Empty;
		private		string		mComment	= string.Empty;
		
		private		uint		mTopicFlags;
		
		private		int			mWeight		= 1;
		private		decimal		mScore;
		
		protected	string		mTextHTML	= string.Empty;

		// Is this a scale question.
		protected   bool		mIsScale;

		protected	string		mReportText	= string.Empty;
		protected	string		mReviewText	= string.Empty;
		
		protected	int			mImageTextProps	= 0;

		protected	int			mReportIndex= -1;
		protected	string		mPerfText	= string.Empty;
		

		protected	int			mReportColor= -1;
		protected	int			mDisplayColor= -1;
		protected	bool		mIsActive=true;
		protected	int			mOriginalScaleID= -1;
		protected	int			mPreservedScaleID= -1;
        protected  int          mULValueInt = 0;
        protected decimal       mULValueDec = 0;
        protected uint          mReportFlags = 0;

		protected   string		mImageId	= string.Empty;

		protected   string		mULValue	= string.Empty;

		protected	int			mRandomGroup= -1;

		protected	string		mProgramaticText	= string.Empty;

		#endregion //Member Fields

		#region Constructors

        public Topic() : base()
        {}

		/// <summary>
		/// Throws when inQuestion is null. The Question setter already copies these values; they
		/// are set again here directly.
		/// </summary>
		public Topic(Question inQuestion) : base()
		{
			Question = inQuestion;
			
			QuestionID = inQuestion.ID;
			mSurveyID = inQuestion.SurveyID;
			mQuestionIdx = inQuestion.mIdx;
		}

		/// <summary>
		/// Clones this object.
		/// </summary>
		/// <returns>The new object.</returns>
		/// 
		public Topic Clone()
		{
			return Clone(null, true);
		}

		/// <summary>
		/// Copies this topic's fields onto myCopy, or onto a new topic of the same question, while
		/// keeping the target's question link and survey.
		/// </summary>
		public Topic Clone(Topic myCopy, bool inKeepOrigID)
		{
			if(myCopy == null)
				myCopy = new Topic(mQuestion);

			// These are read before CopyFields overwrites them, so the target keeps its own
			// question and survey.
			int		cOrigID = myCopy.ID;
			int		cQuestID = myCopy.QuestionID;
			int		cQuestIdx = myCopy.QuestionIdx;
			Guid	cSurveyID = myCopy.SurveyID;

			CopyFields(myCopy);

			// With inKeepOrigID false the target's ID is restored; with true the ID taken from the
			// source stays.
			if(!inKeepOrigID)
				myCopy.ID = cOrigID;
			myCopy.QuestionID = cQuestID;
			myCopy.QuestionIdx = cQuestIdx;
			myCopy.SurveyID = cSurveyID;

			// The variable name is copied only when the survey reports it unique for the target
			// question; without a survey it is always copied.
			if(myCopy.Question != null && myCopy.Question.Survey != null)
			{
				if(myCopy.Question.Survey.IsUniqueVarName(mVariableName, cQuestID) == true)
				myCopy.mVariableName = mVariableName;
			}
			else
			{
				myCopy.mVariableName = mVariableName;
			}

			return myCopy;
		}

		#endregion Constructors

		#region Public Properties

		/// <summary>
		/// Use Bold in text.<br/>
		/// Bit : 1
		/// </summary>
        [CodeGen]
        public bool UseBold
		{
			get
			{
				return Utils.IsFlagSet(this.mTopicFlags, (uint) eTopicFlags.UseBold);
			}
			set
			{
				Utils.UpdateFlags(ref this.mTopicFlags, (uint) eTopicFlags.UseBold, value);
			}
		}

		/// <summary>
		/// Use Italic in text.<br/>
		/// Bit : 2
		/// </summary>
        [CodeGen]
        public bool UseItalic
		{
			get
			{
				return Utils.IsFlagSet(this.mTopicFlags, (uint) eTopicFlags.UseItalic);
			}
			set
			{
				Utils.UpdateFlags(ref this.mTopicFlags, (uint) eTopicFlags.UseItalic, value);
			}
		}
		
		/// <summary>
		/// Use UnderLine in text.<br/>
		/// Bit : 3
		/// </summary>
        [CodeGen]
        public bool UseUnderline
		{
			get
			{
				return Utils.IsFlagSet(this.mTopicFlags, (uint) eTopicFlags.UseUnderline);
			}
			set
			{
				Utils.UpdateFlags(ref this.mTopicFlags, (uint) eTopicFlags.UseUnderline, value);
			}
		}

		/// <summary>
		/// Hide answers that are beneath this.<br/>
		/// Bit : 4
		/// </summary>
        [CodeGen]
        public bool Hidden
		{
			get
			{
				return Utils.IsFlagSet(this.mTopicFlags, (uint) eTopicFlags.Hidden);
			}
			set
			{
				Utils.UpdateFlags(ref this.mTopicFlags, (uint) eTopicFlags.Hidden, value);
			}
		}
		
		/// <summary>
		/// Is Comment on this topic mandatory.<br/>
		/// Bit : 5
		/// </summary>
        [CodeGen]
        public bool CommentIsMandatory
		{
			get
			{
				return Utils.IsFlagSet(this.mTopicFlags, (uint) eTopicFlags.CommentIsMandatory);
			}
			set
			{
				Utils.UpdateFlags(ref this.mTopicFlags, (uint) eTopicFlags.CommentIsMandatory, value);
			}
		}
		
		/// <summary>
		/// Do not report this answer.<br/>
		/// Report flags bit : 0
		/// </summary>
        [CodeGen]
        public bool DoNotReportTopic
		{
			get
			{
				return Utils.IsFlagSet(this.mReportFlags, (uint) eReportFlags.DoNotReportAnswer);
			}
			set
			{
				Utils.UpdateFlags(ref this.mReportFlags, (uint) eReportFlags.DoNotReportAnswer, value);
			}
		}

		/// <summary>
		/// Topic is not Selectable.<br/>
		/// Bit : 6
		/// </summary>
        [CodeGen]
        public bool NotSelectable
		{
			get
			{
				return Utils.IsFlagSet(this.mTopicFlags, (uint) eTopicFlags.NotSelectable);
			}
			set
			{
				Utils.UpdateFlags(ref this.mTopicFlags, (uint) eTopicFlags.NotSelectable, value);
			}
		}

		/// <summary>
		/// Do not random this topic.<br/>
		/// Bit : 0
		/// </summary>
        [CodeGen]
        public bool DoNotRandom
		{
			get
			{
                return Utils.IsFlagSet(this.mTopicFlags, (uint) eTopicFlags.DoNotRandom);
			}
			set
			{
                Utils.UpdateFlags(ref this.mTopicFlags, (uint) eTopicFlags.DoNotRandom, value);
			}
		}

		/// <summary>
		/// Do not random the sub items within this topic.<br/>
		/// Bit : 8
		/// </summary>
        [CodeGen]
        public bool DoNotRandomSubItems
		{
			get
			{
				return Utils.IsFlagSet(this.mTopicFlags, (uint) eTopicFlags.DoNotRandomSubItems);
			}
			set
			{
				Utils.UpdateFlags(ref this.mTopicFlags, (uint) eTopicFlags.DoNotRandomSubItems, value);
			}
		}

		/// <summary>
		/// Topic is header and used for grouping purpose only.<br/>
		/// Bit : 7
		/// </summary>
        [CodeGen]
        public bool IsHeader
		{
			get
			{
				return Utils.IsFlagSet(this.mTopicFlags, (uint) eTopicFlags.IsHeader);
			}
			set
			{
				Utils.UpdateFlags(ref this.mTopicFlags, (uint) eTopicFlags.IsHeader, value);
			}
		}

		/// <summary>
		/// Answer text Field.
		/// </summary>
        public string ExtraText1
		{
			get { return mExtraText1; }
			set { mExtraText1 = value; }
		}
		protected bool		mExtraBool1;
		/// <summary>
		/// Extra field for holding a boolean.
		/// </summary>
        
        public bool ExtraBool1
		{
			get { return mExtraBool1; }
			set { mExtraBool1 = value; }
		}

		protected int			mExtraInt1;
		/// <summary>
		/// Extra field for holding a number.
		/// </summary>
        
        public int ExtraInt1
		{
			get { return mExtraInt1; }
			set { mExtraInt1 = value; }
		}

		/// <summary>
		/// The text of the answer (when downloaded onto pad or out of the application this includes the programmatic text.
		/// </summary>
        [CodeGen]
        public string FinalText
        {
            get
            {
                // Programmatic text, when set, overrides the translated text.
                string finalText = this.TranslatedText;
                if (this.mProgramaticText != null && mProgramaticText != string.Empty)
                {
                    finalText = mProgramaticText;
                }
                return finalText;
            }
        }

        /// <summary>
        /// The HTML text of the answer (when downloaded onto pad or out of the application this includes the programmatic text.
        /// </summary>
        [CodeGen]
        public string FinalHtmlText
        {
            get
            {
                // Falls back to the plain translated text when no HTML translation exists.
                string finalText = this.TranslatedHtmlText != string.Empty ? this.TranslatedHtmlText : this.TranslatedText;
                if (this.mProgramaticText != null && mProgramaticText != string.Empty)
                {
                    finalText = mProgramaticText;
                }
                return finalText;
            }
        }

        /// <summary>
        /// The text of the answer.
        /// </summary><remarks>
        /// After load this is ALWAYS in the Survey's default language, and show the default text recent changes by the editor.
        /// If the user wants to work on a different language they must call switch language in Survey's.
        /// </remarks>
		public string Text 
		{
			get{ return this.mText; }
			set{ this.mText = value; }
        }
        
        /// <summary>
        /// g/Set the translated Text, doesn't update the core text
        /// </summary>
        [CodeGen()]
        public string TranslatedText
        {
            get { return this.mQuestion.Survey.GetTranslatedText(this, this.mText, eSurveyTextSubType.PlainText); }
            set { this.mQuestion.Survey.SetTranslatedText(this, value, eSurveyTextSubType.PlainText); }
        }

        /// <summary>
        /// g/Set the translated Text, doesn't update the core text
        /// </summary>
        [CodeGen()]
        public string TranslatedHtmlText
        {
            get { return this.mQuestion.Survey.GetTranslatedText(this, this.HTMLText, eSurveyTextSubType.HTML); }
            set { this.mQuestion.Survey.SetTranslatedText(this, value, eSurveyTextSubType.HTML); }
        }

		/// <summary>
		/// Programatic Text of the Answer.
		/// </summary>
        [CodeGen]
        public string ProgramatticText
		{
			get{ return this.mProgramaticText; }
			set{ this.mProgramaticText = value; }
		}

		/// <summary>
		/// HTMLText for current topic.
		/// </summary>
        [CodeGen(false, 
			NotOnPlatform = eCodeGenPlatform.PocketPC),
		CodeGenDefaultValue("")]
		public string HTMLText
		{
			get{ return this.mTextHTML; }
			set{ this.mTextHTML = value; }
		}

		/// <summary>
		/// A Comment related to the answer.
		/// </summary>
        [CodeGenDefaultValue("")]
        public string Comment
		{
			get{ return this.mComment; }
			set{ this.mComment = value; }
		}

		/// <summary>
		/// The Weight of the Answer.
		/// </summary>
		[CodeGenDefaultValue(1)]
        public int Weight
		{
			get{ return this.mWeight; }
			set{ this.mWeight = value; }
		}

		/// <summary>
		/// The Text that would show up on a Review screen (choices highlighted).<br/>
		/// Used to display formatted text or different text from the choice description.
		/// </summary>
        [CodeGen()] public string ReviewText
		{
			get
			{
				string	cRetVal = this.mText;
				// An empty review text means the base Text is used.
				if(this.mReviewText != string.Empty)
				{
					cRetVal = this.mReviewText;
				}
				return cRetVal;
			}
			set
			{
				// Comparing with the getter stops the base Text from being written as an explicit
				// override.
				if(this.ReviewText != value)
				{
					this.mReviewText = value;
				}
			}
		}

		public string ShortID
		{
			get{ return this.mShortID; }
			set{ this.mShortID = value; }
		}

        /// <summary>
        /// Gets the index of the report
        /// </summary>
        [CodeGen()]
        public int ReportIndex
		{
			get{ return this.mReportIndex; }
			set{ this.mReportIndex = value; }
		}

		public string DefaultVariableName
		{
			get
			{
				// Uses the current question and answer indexes, so it changes when either index
				// changes.
				return String.Format(kVarNameFormat, mQuestionIdx + Question.AutoVarNameOffset, mIndex + Question.AutoVarNameOffset);
			}
		}

        /// <summary>
        /// Gets or sets the report text
        /// </summary>
        [CodeGen()]
        public string ReportText
        {
            get
            {
                string cRetVal = this.mText;
                // An empty report text means the base Text is used.
                if (this.mReportText != string.Empty)
                {
                    cRetVal = this.mReportText;
                }
                return cRetVal;
            }
            set
            {
                if (this.ReportText != value)
                {
                    this.mReportText = value;
                }
            }
        }

		/// <summary>
		/// The Confirm Text that would show up on a Confirmation screen (choices highlighted).
		/// </summary>
		[CodeGen()] public string PerfText
		{
			get
			{
				// Falls back through ReportText, so the chain is PerfText, then ReportText, then
				// Text.
				string	cRetVal = this.ReportText;
				if(this.mPerfText != string.Empty)
				{
					cRetVal = this.mPerfText;
				}
				return cRetVal;
			}
			set
			{
				// Comparing with the getter stops an inherited value from being stored as an
				// override; because the DB columns save mPerfText through PerfText, a loaded
				// fallback value can still be saved as text.
				if(this.PerfText != value)
				{
					this.mPerfText = value;
				}
			}
		}

		/// <summary>
		/// Sets/Gets the Topic's Color in the Report
		/// </summary>
		[CodeGen()] 
		public int ReportColor
		{
			get
			{
				return this.mReportColor;
			}
			set
			{
				this.mReportColor = value;
			}
		}

		/// <summary>
		/// Sets/Gets the Topic's display Color
		/// </summary>
		[CodeGenDefaultValue(-1)] 
		public int DisplayColor
		{
			get
			{
				return this.mDisplayColor;
			}
			set
			{
				this.mDisplayColor = value;
			}
		}

		/// <summary>
		/// Part of the Scale Filtering,
		/// making it possible to define a master scale and filter it per questions.
		/// </summary>
        [CodeGen()]
        public bool IsActive
		{
			get
			{
				return this.mIsActive;
			}
		}
        		
		/// <summary>
		/// Part of the Scale Filtering,
		/// making it possible to define a master scale and filter it per questions.
		/// If this is 0, we are inactive, but not filtered.
		/// </summary>
        [CodeGen()]
        public int OriginalScaleID
		{
			get
			{
				return this.mOriginalScaleID;
			}
			set
			{
				this.mOriginalScaleID = value;
			}
		}

		/// <summary>
		/// Placeholder for storage, supports opening newly saved surveys in older code
		/// </summary>
		[CodeGen()]
		public int NmlExtraInt1
		{
			// Always reads 0 and ignores writes; it only keeps the stored layout in place.
			get
			{
				return 0;
			}
			set
			{
                // do nothing
			}
		}
        /// <summary>
        /// Placeholder for storage, supports opening newly saved surveys in older code
        /// </summary>
        [CodeGen()]
        public int NmlExtraInt2
        {
            get
            {
                return 0;
            }
            set
            {
                // do nothing
            }
        }
        /// <summary>
        /// Placeholder for storage, supports opening newly saved surveys in older code
        /// </summary>
        [CodeGen()]
        public string NmlExtraText1
        {
            get
            {
                return null;
            }
            set
            {
                // do nothing
            }
        }
        /// <summary>
        /// Placeholder for storage, supports opening newly saved surveys in older code
        /// </summary>
        [CodeGen()]
        public string NmlExtraText2
        {
            get
            {
                return null;
            }
            set
            {
                // do nothing
            }
        }
        /// <summary>
        /// not used just in case in the future, supports opening new pocket nml with old desktop
        /// </summary>
        [CodeGen()]
        public uint NmlExtraFlags
        {
            get
            {
                return 0;
            }
            set
            {
                // do nothing
            }
        }

		/// <summary>
		/// The id of the survey this question belongs to.
		/// </summary>
		/// 
        [CodeGen()]
        public Guid SurveyID
		{
			get { return mSurveyID; }
			set { mSurveyID = value; }
		}

		/// <summary>
		/// My ID.
		/// </summary>
        [CodeGenDefaultValue(-1)]
        public int ID
		{
			get	  { return mID; }	
			set	  
			{
				// The short ID is regenerated only while it is still the default one; a custom
				// short ID is kept.
				if ( this.mShortID == null || this.mShortID == this.DefaultShortID )
				{
					this.mShortID = CreateDefaultShortID( value , this.QuestionID, this.mIsScale );
				}				
				mID = value; 
			}
		}

		/// <summary>
		/// Stores the index as -(index + 1): index 0 becomes -1 and index 3 becomes -4; the setter
		/// reverses this.
		/// </summary>
		private int NegativeIndex
		{
			get	  { return( ( mIndex + 1 ) * -1 );    }	
			set	  { this.mIndex = value * -1 - 1; }
		}

		/// <summary>
		/// inIsScale has no effect on the result.
		/// </summary>
		protected static string CreateDefaultShortID(int inTopicID, int inQuestionIDOrScaleID, bool inIsScale)
		{
			string cRetVal = string.Empty;

			cRetVal = String.Format(kShortIdFormat, inQuestionIDOrScaleID, inTopicID +1);
			return cRetVal;
		}

		
		/// <summary>
		/// Marked for deletion.
		/// </summary>
        
        
        public bool Deleted
		{
			get	  { return (System.Convert.ToBoolean(this.mDeleted) );    }	
			// Stored as 0 or 1.
			set	  { this.mDeleted = System.Convert.ToInt16( value ); }
		}

		/// <summary>
		/// My ID.
		/// </summary>
        [CodeGen()]
        public int QuestionID
		{
			get	  { return this.mQuestionID; }	
			set	  
			{
				// As with ID, a custom short ID survives a question change; DefaultShortID is read
				// before mQuestionID changes, so it compares against the old value.
				if ( this.mShortID == null || this.mShortID == this.DefaultShortID )
				{
					this.mShortID = CreateDefaultShortID( this.ID, value , this.mIsScale);
				}
				this.mQuestionID = value; 
			}
		}

		public string DefaultShortID
		{
			get	  { return CreateDefaultShortID( this.ID , this.QuestionID, this.mIsScale); }
		}

		/// <summary>
		/// My Question's Index (used to generate non-unique variable name).
		/// </summary>
        [CodeGen()]
        public int QuestionIdx
		{
			get	{ return mQuestionIdx;  }	
			set	
			{
				// Only an automatic variable name for the old index moves to the new question
				// index; a custom name is kept.
				int		cAutoVarNameOffset = Question.AutoVarNameOffset;
				if(this.VariableName == null || 
					this.VariableName == String.Format(kVarNameFormat, mQuestionIdx + cAutoVarNameOffset, mIndex + cAutoVarNameOffset))
					this.VariableName = String.Format(kVarNameFormat, value + cAutoVarNameOffset, mIndex + cAutoVarNameOffset);
				mQuestionIdx = value; 
			}
		}

		/// <summary>My index in the Question's Topics (starting with 0).</summary>
		public int Index { get	{ return mIndex;  }	set	
			{
				// Skipped during client load so that loaded names and codes are not regenerated.
				if(Survey.ClientLoad == false)
				{
					bool		cIsUnique = false;
					string		cVarName;
					decimal		cCoding;
					int			cSafeCounter = 0;
					int			cAutoVarNameOffset = Question.AutoVarNameOffset;

					// Only an automatic variable name is renumbered; candidates go up by one until
					// the question reports the name unique.
					if((VariableName == null) || 
						(VariableName == String.Format(kVarNameFormat, QuestionIdx + cAutoVarNameOffset, mIndex + cAutoVarNameOffset)))
					{
						while(cIsUnique != true)
						{
							// Cleared first so the uniqueness check does not find this topic's old
							// name.
							VariableName = null;
							cVarName = String.Format(kVarNameFormat, QuestionIdx + cAutoVarNameOffset, value + cAutoVarNameOffset + cSafeCounter);
							cIsUnique = ((this.mQuestion != null) ? mQuestion.IsUniqueVarName(cVarName) : true);
							if(cIsUnique == true)
								VariableName = cVarName;
							cSafeCounter++;
						}
					}
					cIsUnique = false;
					cSafeCounter = 0;

					// The code is renumbered only when it still equals the old index, used here as
					// the auto-code rule.
					if(this.Coding == mIndex)
					{
						while(cIsUnique != true)
						{
							// The code is set to -1 during the search so this topic does not clash
							// with its own old code.
							Coding = new decimal(-1);
							cCoding = value + cAutoVarNameOffset + cSafeCounter;
							cIsUnique = ((this.mQuestion != null) ? mQuestion.IsUniqueCoding(cCoding) : true);
							if(cIsUnique == true)
								Coding = cCoding;
							cSafeCounter++;
						}
					}
				}
				// Assigned last because both checks above compare against the old mIndex.
				mIndex = value; 
			}
		}

		public bool HasAutoVarName
		{
			get
			{
				int		cAutoVarNameOffset = Question.AutoVarNameOffset;
				return this.VariableName == String.Format(kVarNameFormat, mQuestionIdx + cAutoVarNameOffset,
						mIndex + cAutoVarNameOffset);
			}
		}
		
		public string VariableName
		{
			get {	return mVariableName; }
			set	{	mVariableName = value; }
		}

		public decimal Coding
		{
			get	{ return mCoding; }
			set	{ mCoding = value; }
		}

		public decimal CodingChecked
		{
			get	{ return mCodingChecked; }
			set	{ mCodingChecked = value; }
		}

		public decimal CodingUnChecked
		{
			get	{ return mCodingUnChecked; }	
			set	{ this.mCodingUnChecked = value; }
		}

		/// <summary>
		/// Only the index is compared; text and codes are ignored.
		/// </summary>
		public bool IsSameStructure(Topic inTopic)
		{
		    return this.mIndex == inTopic.mIndex;
		}

		public int JumpInfo
		{
			get	{ return mJumpInfo; }	
			set	{ mJumpInfo = value; }
		}

		/// <summary>
		/// Gets/Sets the HTMLText
		/// </summary>
		public string TextHTML
		{
			get	{ return mTextHTML; }	
			set	{ mTextHTML = value; }
		}

		// Universal Language or Number for non-subjective topic
		[CodeGenDefaultValue("")]
		public string ULValue
		{
			get	{ return mULValue; }	
			set	{ mULValue = value; }
		}

		[CodeGenDefaultValue(0)]
		public int ULValueInt
		{
			get { return mULValueInt; }
			set { mULValueInt = value; }
		}

		[CodeGenDefaultValue(DecVal = "0")]
		public decimal ULValueDec
		{
			get { return mULValueDec; }
			set { mULValueDec = value; }
		}

        [CodeGenDefaultValue(-1)]
        public int RandomGroup
		{
			get { return mRandomGroup; }
			set { mRandomGroup = value; }
        }

        [CodeGen()]
        public uint ReportFlags
		{
			get
			{
				return mReportFlags;
			}
			set
			{
				mReportFlags = value;
			}
        }

        [CodeGenDefaultValue(0U)]
        public uint TopicFlags
        {
            get
            {
                return mTopicFlags;
            }
            set
            {
                mTopicFlags = value;
            }
        }
       
		public Question Question
		{
			get{return mQuestion;}
			set
			{
				mQuestion = value;
				// Throws when value is null. Sets the ID and index through their setters, so
				// default short IDs and automatic variable names follow the new question.
				QuestionID = mQuestion.ID;
				QuestionIdx = mQuestion.mIdx;
				SurveyID = mQuestion.SurveyID;
			}
		}

		public bool IsAnswer
		{
			get{return false;}
		}
		#endregion Public Properties
		
		#region Public Methods

		public override string ToString()
		{
			return mText;
		}

		#endregion Public Methods

		#region IDataSource Members

		/// <summary>
		/// Get the data at a given index, called only by code.
		/// </summary>
		/// <param name="inIdx">the index (this is language dependant)</param>
		/// <returns>the column data</returns>
		internal override object GetColumnData(int inIdx)
		{
			object		cRetVal = null;

			// Case numbers must match the positions in sTypes and sNames.
			switch(inIdx)
			{
				case 0: cRetVal = this.ID; break;
				case 1: cRetVal = this.QuestionID; break;
				// Written as NegativeIndex, not Index; SetColumnData reads it back through the
				// same property.
				case 2: cRetVal = this.NegativeIndex; break;
				case 3: cRetVal = this.Text; break;
				case 4: cRetVal = this.ShortID; break;
				case 5: cRetVal = this.QuestionIdx; break;
				case 6: cRetVal = this.VariableName; break;
				case 7: cRetVal = this.Coding; break;
				case 8: cRetVal = this.SurveyID; break;
				case 9: cRetVal = this.mDeleted; break;
				case 10: cRetVal = this.JumpInfo; break;
				case 11: cRetVal = this.ExtraText1; break;
				case 12: cRetVal = this.ExtraBool1; break;
				case 13: cRetVal = this.ExtraInt1; break;
				case 14: cRetVal = this.CodingUnChecked; break;
				case 15: cRetVal = this.CodingChecked; break;
				case 16: cRetVal = this.TextHTML; break;
                case 17: cRetVal = this.TopicFlags; break;
                // Column kept for the layout; always written empty.
                case 18: cRetVal = string.Empty;   break;  // not used, OtherSpecVarName as in Question
                case 19: cRetVal = this.Comment; break;
				case 20: cRetVal = this.mWeight; break;
				case 21: cRetVal = this.mScore; break;
				case 22: cRetVal = this.mIsScale; break;
				case 23: cRetVal = this.mReportText; break;
				case 24: cRetVal = this.mReviewText; break;
				case 25: cRetVal = this.mReportIndex; break;
				case 26: cRetVal = this.PerfText; break;
				case 27: cRetVal = this.ReportColor; break;
				case 28: cRetVal = this.DisplayColor; break;
				case 29: cRetVal = this.mIsActive; break;
				case 30: cRetVal = this.mOriginalScaleID; break;
				case 31: cRetVal = this.mPreservedScaleID; break;
				case 32: cRetVal = this.mImageTextProps; break;
				case 33: cRetVal = this.mImageId; break;
				case 34: cRetVal = this.mULValue; break;
				case 35: cRetVal = this.mULValueInt; break;
				case 36: cRetVal = this.mULValueDec; break;
				case 37: cRetVal = this.mRandomGroup; break;
				case 38: cRetVal = this.mReportFlags; break;
				default: break;
			}
			return	cRetVal;
		}

		/// <summary>
		/// Set the data at a given index, called only by code .
		/// </summary>
		/// <param name="inIdx">the index (this is language dependant)</param>
		/// <param name="inData">the data</param>
		/// <returns>true if set the data</returns>
		internal override bool SetColumnData(int inIdx, object inData)
		{
			// A value of the wrong type is skipped but still counts as set; only an unknown index
			// returns false.
			bool		cIsSet = true;

			try
			{
				switch(inIdx)
				{
					case 0:  if(	inData is int)		mID = (int) inData;						   break;
					case 1:  if(	inData is int)		mQuestionID = (int) inData;				   break;
					case 2:  if(	inData is int)		this.NegativeIndex = (int) inData;					   break;
					case 3:  if(	inData is string)	Text = (string) inData;					   break;
					case 4:  if(	inData is string)	this.ShortID = (string) inData;					   break;
					// Fields are written directly here, so the ID, QuestionID and Index setters do
					// not regenerate short IDs, names or codes during load.
					case 5:  if(	inData is int)		mQuestionIdx = (int) inData;			   break;
					case 6:  if(	inData is string)	VariableName = (string) inData;			   break;
					case 7:  if(	inData is decimal)	Coding = (decimal) inData;				   break;
					case 8:  if(	inData is Guid)		SurveyID = (Guid) inData;					   break;
					case 9:  if(	inData is int)		this.mDeleted = (int) inData;						   break;
					case 10: if(	inData is int)		JumpInfo = (int) inData;				   break;
					case 11: if(	inData is string)	ExtraText1 = (string) inData;			   break;
					case 12: if(	inData is bool)		ExtraBool1 = (bool) inData;				   break;
					case 13: if(	inData is int)		ExtraInt1 = (int) inData;				   break;
					case 14: if(	inData is decimal)	CodingUnChecked = (decimal) inData;		   break;
					case 15: if(	inData is decimal)	CodingChecked = (decimal) inData;		   break;
					case 16: if(	inData is string)	TextHTML = (string) inData;				   break;
                    // Converted rather than type-checked, so several numeric column types are
                    // accepted.
                    case 17: this.TopicFlags = System.Convert.ToUInt32(inData); break;
                    case 18: break;  // OtherSpecVarName not used
                    case 19: if(     inData is string)  Comment = (string) inData;  break;
					case 20: if(	inData is int)		mWeight = (int) inData;				   break;
					case 21: if(	inData is decimal)	mScore = (decimal) inData;				   break;
					case 22: if(	inData is bool)		this.mIsScale = (bool) inData;					   break;
					case 23: if(	inData is string)	this.mReportText = (string) inData;				   break;
					case 24: if(	inData is string)	this.mReviewText = (string) inData;				   break;
					case 25: if(	inData is int)		this.mReportIndex = (int) inData;				   break;
					case 26: if(	inData is string)	this.PerfText = (string) inData;				   break;
					case 27: if(	inData is int)		this.ReportColor = (int) inData;						   break;
					case 28: if(	inData is int)		this.DisplayColor = (int) inData;						   break;
					case 29: if(	inData is bool)		this.mIsActive = (bool) inData;					   break;
					case 30: if(	inData is int)		this.mOriginalScaleID = (int) inData;			   break;
					case 31: if(	inData is int)		this.mPreservedScaleID = (int) inData;			   break;
					case 32: if(	inData is int)		this.mImageTextProps = (int) inData;			   break;
					case 33: if(	inData is string)	this.mImageId = (string) inData;				   break;
					case 34: if(	inData is string)	this.mULValue = (string) inData;				   break;
					case 35: if(	inData is int || inData is uint)	this.mULValueInt = Convert.ToInt32(inData);				   break;
					case 36: if(	inData is decimal)	this.mULValueDec = (decimal) inData;				   break;
					case 37: if(	inData is int || inData is uint)		this.mRandomGroup = Convert.ToInt32(inData);						   break;
					case 38: if(	inData is int || inData is uint)		this.mReportFlags = System.Convert.ToUInt32(inData);					   break;
					default: cIsSet = false;																	   break;
				}
			}
			catch(Exception ex)
			{
				// Conversion errors are swallowed, and the column still reports as set.
				ex.ToString();
			}
			return( cIsSet );
		}

		/// <summary>
		/// Get number of columns in the data source.
		/// </summary>
		/// <returns></returns>
		internal override int GetNumOfCols()
		{
			// The column count comes from sNames; sTypes and both switches must keep the same
			// length and order.
			return(sNames.Length);
		}

		/// <summary>
		/// Get column (PK) name.
		/// </summary>
		/// <param name="inIdx">the index (this is language dependant)</param>
		/// <returns>column Name</returns>
		internal override string GetColumnName(int inIdx)
		{
			// Throws for an index outside 0 to 38.
			return(sNames[inIdx]);
		}

		/// <summary>
		/// Get column Type (PK) name.
		/// </summary>
		/// <param name="inIdx">the index (this is language dependant)</param>
		/// <returns>column type</returns>
		internal override Type GetColumnType(int inIdx)
		{
			return(sTypes[inIdx]);
		}

		internal void ClearDefaultVarAndCoding()
		{
			// Only an automatic variable name is cleared; a custom name stays.
			if( this.VariableName == String.Format( kVarNameFormat, mQuestionIdx + Question.AutoVarNameOffset, mIndex + Question.AutoVarNameOffset ) )
			{
				this.VariableName = null;
			}
		}

        /// <summary>
        /// Will tell you if the multiple or single answer type should show the answer area
        /// False if just a label, True if type is not a label, or if the text is not empty
        /// </summary>
        public bool EffectiveShowLabel
        {
            get
            {
                return this.EffectiveShowTopicLabel;
            }
        }
        /// <summary>
        /// Will tell you if the multiple or single answer type should show the answer area
        /// False if just a label, True if type is not a label, or if the text is not empty
        /// </summary>
        public bool EffectiveShowTopicLabel
        {
            get
            {
                //hidden when the label is empty
                if(string.IsNullOrEmpty(this.FinalText.Trim()))
                {
                    return false;
                }
                return true;
            }
        }

        public bool CloneAllTranslations(int inNewTopicID, int inNewQuestionID, eSurveyTextItemType inNewType)
        {
            return this.mQuestion.Survey.CloneAllTranslation(this, inNewTopicID, inNewQuestionID, inNewType);
        }
		
		#endregion
	}
}
