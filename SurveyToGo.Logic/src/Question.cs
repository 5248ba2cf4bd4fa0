/*
 * Holds one survey question's settings and keeps its answers, topics and attachments in step with
 * them. Most boolean options are single bits packed into a few uint fields (rendering, logic and
 * report flags), and several enum-valued properties are decoded from combinations of those bits.
 * Answers, Topics and QuestionAttachments are loaded lazily from a DataSet handed over by
 * LoadNestedCollections, and Load fills all three at once. Setting ID, SurveyID or mIdx pushes the
 * new value down to every child and rewrites names that still follow the automatic formats.
 * Persistence goes column by column: GetColumnData/SetColumnData switch on an index that matches
 * positions in the parallel sNames and sTypes arrays.
 */
using System;

namespace SurveyToGo.Logic
{
	/// <summary>
	/// Question is a representation of a Question.
	/// <para> Contains a mechanism to addition and manipulation of answers
	/// and a mechanism to load and save to and from the storage.</para>
	/// </summary>
	public class Question: SurveyObject
	{

		#region Img Txt props

		/// <summary>
		/// These three masks split ImageTextProps into packed fields. Bits 0–10 hold the image
		/// alignment (2047 is 2^11 − 1), bits 11–21 hold the text alignment and bits 22–25 hold the
		/// text/image relation. The TextAlign and TextImageRelation accessors shift by 11 and 22 to
		/// match, so a mask and its shift must change together.
		/// </summary>
		private const int kMaskImageAlign		= 2047;
		private const int kMaskTextAlign		= 4192256;
		private const int kMaskTextImageRelation	= 62914560;

		#endregion Img Txt props

		#region Fields

		///<summary> Max description lenth </summary>
		public const int kMaxDescLen = 80;

		/// <summary>
		/// VariableName, OtherSpecVarName and mDescription count as automatic only while they still
		/// equal these formats filled in for the current index. That check is what lets mIdx and
		/// ClearIndexAndVar rewrite them without touching a name a user typed.
		/// </summary>
		protected const string kDescriptionFormat = "Question_{0}";
		protected const string kVarNameFormat = "Q_{0}";
		protected const string kOtherSpecVarNameFormat = "Q_{0}_S";
		/// <summary>
		/// D3 pads the ID to at least three digits: ID 7 gives "qu_007" and ID 1234 gives
		/// "qu_1234". For a negative ID such as -30 the sign comes first, giving "qu_-030".
		/// </summary>
		protected const string kShortIdFormat = "qu_{0:D3}";

		///<summary> Load flag </summary>
		protected bool mLoaded;
		///<summary>The topics loaded will be mark busy if occupied</summary>
		protected bool mTopicsLoaded;
		///<summary> The load from </summary>
		protected System.Data.DataSet mDataSet;
		///<summary> The holding survey </summary>
		protected Survey mSurvey;
		///<summary> allow floating point for numeric </summary>
		[CodeGenDefaultValue(false)]
		public bool mAllowFloat = false;
		///<summary> The answers for this question </summary>
		protected Answers mAnswers;
		///<summary> The topics for this question </summary>
		protected Topics mTopics;
		///<summary> The type of the question </summary>
		private eQuestionType mQuestionType;
		///<summary> Right to left align flag </summary>
		public bool mRightAlign = false;

		/// <summary>
		/// These are negative codes for JumpInfo, and a new question starts at kJumpInfo_Next
		/// through the mJumpInfo initializer. Each code is a distinct value from -1 to -9.
		/// </summary>
		public const int kJumpInfo_Next = -1;
		public const int kJumpInfo_Submit = -2;
		public const int kJumpInfo_Cancel = -3;
		public const int kJumpInfo_FilterOut = -4;
		public const int kJumpInfo_None = -5;
		public const int kJumpInfo_Handeled = -6;
		public const int kJumpInfo_Chapter = -7;
		public const int kJumpInfo_Page = -8;
		public const int kJumpInfo_IterChapter = -9;

		/// <summary>
		/// ValidateFields appends "- Question n: ..." lines here and skips a message whose key
		/// phrase is already present. It never clears the text, so messages build up across calls
		/// until InvalidError is reset.
		/// </summary>
		protected string mInvalidErr = string.Empty;

		///<summary>
		/// Excluded from review sequence.
		/// <para> The excluded field used to hold if the question is excluded
		/// from review sequence </para>
		///</summary>
		[CodeGenDefaultValue(false)]
		public bool mExcluded = false;
		[CodeGenDefaultValue(false)]
		public bool mRandomed;
		[CodeGenDefaultValue(false)]
		public bool mRandomAnswers;
		[CodeGen]
		public string mShortID;
		protected bool mAllowNull;
		protected string mVariableName;
		protected bool mCodeAnsSepartly;
		/// <summary>
		/// Holds 0 or 1 through the Deleted property, which converts the bool. Column 24 reads and
		/// writes the int directly.
		/// </summary>
		internal int mDeleted;
		protected bool mExtraBool2;
		protected int mExtraInt2;
		protected bool mIsIrrelevantCol;
		protected bool mAltRowColors;
		/// <summary>
		/// IsLogicFlagOn/SetLogicFlag read and write these logic bits, and a few properties use the
		/// Utils flag helpers on the same field. The whole value round-trips as column 41 and is
		/// zeroed by SetDefaultsByType.
		/// </summary>
		protected uint mLogicFlags;
		protected string mOtherSpecVarName;
		protected eDateTimeFormat mDateTimeFormat;
		protected eSkipBehavior mDefaultSkipBehavior;
		protected Chapter mChapter;
		protected int mWeight;
		protected int mTopicPercentage;
		protected uint mRenderingFlags2;
		protected int mAnswerPanelHeight;
		protected QuestionAttachments mQuestionAttachments;
		protected bool mQuestionAtatchmentsLoaded;
		protected uint mRenderingFlags3;
		/// <summary>
		/// GetNextAnswerID and GetNextTopicID hand out the next free child IDs from here.
		/// FixNextAnswerID/FixNextTopicID and REIDANSWERS/REIDTOPICS recompute them as one past the
		/// highest ID in use.
		/// </summary>
		protected int mNextAnswerID;
		protected int mNextTopicID;
		/// <summary>
		/// Packs image alignment, text alignment and text/image relation; the three masks at the
		/// top of the class split it.
		/// </summary>
		protected int mImageTextProps;
		protected uint mReportFlags;
		protected int mExportPosition;
		protected int mExportLength;
		protected uint mRenderingFlags4;
		protected uint mLogicFlags2;
		protected uint mReportFlags2;
		protected int mULValueInt;
		protected decimal mULValueDec;
		[CodeGen]
		public bool IsCut;

		///<summary>
		/// Hold the Question ID </summary>
		protected int mID = -1;
		///<summary> Hold the Survey ID (Owner) </summary>
		protected Guid mSurveyID = Guid.Empty;
		///<summary> Hold the index of the question in the survey </summary>
		public int mIndex = -1;
		///<summary> Hold the text of the question </summary>
		public string mText = string.Empty;

		[CodeGenDefaultValue(DecVal = "1")]
		public decimal mRangeMin = Decimal.One;
		[CodeGenDefaultValue(DecVal = "5")]
		public decimal mRangeMax = new decimal(5);
		[CodeGenDefaultValue(DecVal = "1")]
		public decimal mRangeStep = Decimal.One;

		///<summary> Hold the description of the question </summary>
		public string mDescription = "Question_";
		///<summary> Hold the lower range text (For scale) </summary>
		[CodeGenDefaultValue("Low")]
		public string mLowerText = "Low";
		///<summary> Hold the lower upper text (For scale) </summary>
		[CodeGenDefaultValue("High")]
		public string mUpperText = "High";

		protected string mULValue = String.Empty;

		///<summary> The question randomed group </summary>
		[CodeGenDefaultValue(-1)]
		public int mRandomGroup = -1;

		#endregion Fields

		#region Public properties

		public string ShortID 
		{ 
			get 
			{ 
				return mShortID ; 
			} 
			set 
			{ 
				mShortID = value; 
			}
		}
		[CodeGenDefaultValue("")]
		public string ULValue { get { return mULValue; } set { mULValue = value; } }
		[CodeGenDefaultValue(0)]
		public int ULValueInt { get { return mULValueInt; } set { mULValueInt = value; } }
		[CodeGenDefaultValue(DecVal = "0")]
		public decimal ULValueDec { get { return mULValueDec; } set { mULValueDec = value; } }
		[CodeGen]
		public decimal RangeMin 
		{ 
			get 
			{ 
				return mRangeMin ;
			} 
			set 
			{ 
				mRangeMin = value; 
			}
		}	
		[CodeGen] 
		public decimal RangeMax 
		{
			get 
			{
				return mRangeMax ;
			} 
			set 
			{
				mRangeMax = value; 
			}
		}	
		/// <summary>
		/// CodeGen: QuestionFontStyle - gives access to NoUseBold, UseItalic, UseUnderline.
		/// </summary>
		[CodeGen]
		public eQuestionFontStyle QuestionFontStyle
		{
			// Bold is stored inverted as NoUseBold, so with all three bits clear the style reads
			// as Default, which is bold with no italic or underline. NoUseBold alone gives
			// Regular. Example: NoUseBold false, UseItalic true, UseUnderline false gives
			// BoldItalic.
			get
			{
				eQuestionFontStyle ret = eQuestionFontStyle.Default;

				if (this.NoUseBold)
				{
					if (UseItalic)
					{
						if (UseUnderline)
							ret = eQuestionFontStyle.ItalicUnderline;
						else
							ret = eQuestionFontStyle.Italic;
					}
					else
					{
						if (UseUnderline)
							ret = eQuestionFontStyle.Underline;
						else
							ret = eQuestionFontStyle.Regular;
					}
				}
				else
				{
					if (UseItalic)
					{
						if (UseUnderline)
							ret = eQuestionFontStyle.BoldItalicUnderline;
						else
							ret = eQuestionFontStyle.BoldItalic;
					}
					else
					{
						if (UseUnderline)
							ret = eQuestionFontStyle.BoldUnderline;
						else
							ret = eQuestionFontStyle.Default;
					}
				}
				
				return ret;
			}
			set
			{
				// Clearing all three bits first means each case only sets the bits its style turns
				// on. Default, and any value the switch does not list, leave them all clear, and
				// that reads back as Default (bold).
				NoUseBold = UseItalic = UseUnderline = false;

				switch(value)
				{
					case eQuestionFontStyle.Regular:
						NoUseBold = true;
						break;

					case eQuestionFontStyle.Italic:
						NoUseBold = true;
						this.UseItalic = true;
						break;

					case eQuestionFontStyle.Underline:
						NoUseBold = true;
						this.UseUnderline = true;
						break;

					case eQuestionFontStyle.BoldItalic:
						UseItalic = true;
						break;

					case eQuestionFontStyle.BoldUnderline:
						UseUnderline = true;
						break;

					case eQuestionFontStyle.BoldItalicUnderline:
						UseUnderline = true;
						UseItalic = true;
						break;

					case eQuestionFontStyle.ItalicUnderline:
						NoUseBold = true;
						UseUnderline = true;
						UseItalic = true;
						break;

					case eQuestionFontStyle.Default:
						break;
				}//switch
			}
		}

		/// <summary>
		/// CodeGen: QuestionInstructionFontStyle - gives access to InstructionUseBold, InstructionUseItalic, InstructionUseUnderline.
		/// </summary>
		[CodeGen]
		public eQuestionFontStyle QuestionInstructionFontStyle
		{
			// Unlike the question text, instruction bold is a positive flag. All-clear bits
			// therefore read as Regular, and InstructionUseBold alone reads as Default.
			get
			{
				eQuestionFontStyle ret = eQuestionFontStyle.Default;

				if(this.InstructionUseBold)
				{
					if(this.InstructionUseItalic)
					{
						if(this.InstructionUseUnderline)
							ret = eQuestionFontStyle.BoldItalicUnderline;
						else
							ret = eQuestionFontStyle.BoldItalic;
					}
					else
					{
						if(this.InstructionUseUnderline)
							ret = eQuestionFontStyle.BoldUnderline;
						else
							ret = eQuestionFontStyle.Default;
					}
				}
				else
				{
					if(this.InstructionUseItalic)
					{
						if(this.InstructionUseUnderline)
							ret = eQuestionFontStyle.ItalicUnderline;
						else
							ret = eQuestionFontStyle.Italic;
					}
					else
					{
						if(this.InstructionUseUnderline)
							ret = eQuestionFontStyle.Underline;
						else
							ret = eQuestionFontStyle.Regular;
					}
				}

				return ret;
			}

			set
			{
				// After clearing, Default sets InstructionUseBold to match the getter, where bold
				// alone means Default. Regular and any unlisted value leave all three bits clear.
				this.InstructionUseBold = this.InstructionUseItalic = this.InstructionUseUnderline = false;

				switch(value)
				{
					case eQuestionFontStyle.Default:
						this.InstructionUseBold = true;
						break;

					case eQuestionFontStyle.Italic:
						this.InstructionUseItalic = true;
						break;

					case eQuestionFontStyle.Underline:
						this.InstructionUseUnderline = true;
						break;

					case eQuestionFontStyle.BoldItalic:
						this.InstructionUseBold = true;
						this.InstructionUseItalic = true;
						break;

					case eQuestionFontStyle.BoldUnderline:
						this.InstructionUseBold = true;
						this.InstructionUseUnderline = true;
						break;

					case eQuestionFontStyle.BoldItalicUnderline:
						this.InstructionUseBold = true;
						this.InstructionUseUnderline = true;
						this.InstructionUseItalic = true;
						break;

					case eQuestionFontStyle.ItalicUnderline:
						this.InstructionUseUnderline = true;
						this.InstructionUseItalic = true;
						break;

					case eQuestionFontStyle.Regular:
						break;

					default:
						break;
				}
			}
		}

		/// <summary>
		/// CodeGen: EffectiveRTL - (Read-Only) the calculated RTL property of the question (by inheritance or specific value)
		/// </summary>
		[CodeGen]
		public bool EffectiveRTL
		{
			get
			{
				// The question's own mRightAlign counts only when DoNotUseSurveyRTL is set.
				// Otherwise the survey's IsRTL decides, so mSurvey must be assigned before this is
				// read.
				bool ret = false;

				if ( this.DoNotUseSurveyRTL )
				{
					ret = this.mRightAlign;
				}
				else
				{
					ret = this.mSurvey.IsRTL;
				}

				return ret;
			}
		}

		[CodeGen]
		/// <summary>
		/// CodeGen: EffectiveShowInstructions - (Read-Only) the calculated show instructions property of the question (by inheritance or specific value)
		/// </summary>
		public bool EffectiveShowInstructions
		{
			get
			{
				bool ret = false;

				// Follows the same rule as EffectiveRTL. The survey stores a hide flag rather than
				// a show flag, so its value is negated.
				if(this.DoNotUseSurveyShowInstruction)
				{
					ret = this.ShowInstruction;
				}
				else
				{
					ret = !this.mSurvey.HideQuestionInstructions;
				}

				return ret;
			}
		}
		
		public int InitialCounterValue
		{
			get
			{
				// Returns 0 whatever the question's settings are.
				return 0;
			}
		}

		public string GetCompressedColumnName()
		{
			// These column names are built from mID, not from the index, so they do not change
			// when questions are reordered. ID 12 gives "Q_12", and the sibling methods give
			// "Q_12_A", "Q_12_O", "Q_12_ScaleID" and "Q_12_TopicScaleID".
			return "Q_" + mID;
		}

		public string GetCompressedAdditionalColumnName()
		{
			return "Q_" + mID + "_A";
		}

		public string GetCompressedAnswerCommentColumnName()
		{
			return "Q_" + mID + "_O";
		}

		public string GetCompressedScaleIDColumnName()
		{
			return "Q_" + mID + "_ScaleID";
		}

		public string GetCompressedTopicScaleIDColumnName()
		{
			return "Q_" + mID + "_TopicScaleID";
		}

		[CodeGen]
		public bool LimitFreeText
		{
			get
			{
				// -1 means no limit. GlobalMax reads and writes the same mFreeTextLimit field, so
				// setting GlobalMax also changes this result.
				return this.FreeTextLimit != -1;
			}
		}		

		public Survey Survey
		{
			get{return mSurvey;}
			set
			{
				// Acts only when the owner actually changes. A non-null survey whose ID differs is
				// copied into SurveyID, and that setter stamps the ID onto every answer, topic and
				// attachment. Assigning null leaves SurveyID as it was.
				if (mSurvey != value)
				{
					mSurvey = value;
					if (mSurvey != null && SurveyID != mSurvey.ID)
						SurveyID = mSurvey.ID;
				}
			}
		}

		[CodeGen]
		public ePanelHeight INTERNALQuestionPanelHeightMode
		{
			get
			{
				// The mode and the custom height share TextPanelHeight. The mode is Custom when
				// the flag is on and the height is 0 or more. Otherwise a value from -7 to -1 is
				// itself the mode, cast to ePanelHeight, and anything else reads as Inherit.
				// Example: flag off and TextPanelHeight -2 gives (ePanelHeight)(-2).
				ePanelHeight panelHeight = ePanelHeight.Inherit;

				if (this.INTERNALUseCustomQPanelHeight
					&& this.TextPanelHeight >= 0)
					panelHeight = ePanelHeight.Custom;
				else if (this.TextPanelHeight < 0
					&& this.TextPanelHeight > -8)
					panelHeight = (ePanelHeight)this.TextPanelHeight;

				return panelHeight;
			}
			set
			{
				// Choosing Custom turns the flag on and resets the height to 0, so the real pixel
				// height has to be set afterwards. Any other mode turns the flag off and stores
				// the mode's integer value in TextPanelHeight. The getter only reads that value
				// back if it lies in -7..-1.
				this.INTERNALUseCustomQPanelHeight = (value == ePanelHeight.Custom);

				if (this.INTERNALUseCustomQPanelHeight)
					this.TextPanelHeight = 0;
				else
					this.TextPanelHeight = (int)value;
			}
		}

		[CodeGen]
		public ePanelHeight INTERNALAnswerPanelHeightMode
		{
			get
			{
				// Follows the same encoding as the question panel, using AnswerPanelHeight and the
				// UseCustomAPanelHeight bit of mRenderingFlags2.
				ePanelHeight panelHeight = ePanelHeight.Inherit;

				if (this.INTERNALUseCustomAPanelHeight
					&& this.AnswerPanelHeight >= 0)
					panelHeight = ePanelHeight.Custom;
				else if (this.AnswerPanelHeight < 0
					&& this.AnswerPanelHeight > -8)
					panelHeight = (ePanelHeight)this.AnswerPanelHeight;

				return panelHeight;
			}
			set
			{
				this.INTERNALUseCustomAPanelHeight = (value == ePanelHeight.Custom);

				if (this.INTERNALUseCustomAPanelHeight)
					this.AnswerPanelHeight = 0;
				else
					this.AnswerPanelHeight = (int)value;
			}
		}

		public string QuestionTypeString
		{
			get
			{
				string retVal = string.Empty;
				// Maps the type to a display name; eqtAmerican appears as "MultiChoice". Any type
				// not listed here yields an empty string.
				switch (mQuestionType)
				{
					case eQuestionType.eqtYesNo:
						retVal = "Yes/No";
						break;
					case eQuestionType.eqtAmerican:
						retVal = "MultiChoice";
						break;
					case eQuestionType.eqtNumeric:
						retVal = "Numeric";
						break;
					case eQuestionType.eqtFreeText:
						retVal = "FreeText";
						break;
					case eQuestionType.eqtMultiSelect:
						retVal = "MultiSelection";
						break;
					case eQuestionType.eqtRating:
						retVal = "Rating";
						break;
					case eQuestionType.eqtScale:
						retVal = "Scale";
						break;
					case eQuestionType.eqtMatrix:
						retVal = "Matrix";
						break;
					case eQuestionType.eqtMultiTopics:
						retVal = "MultiTopics";
						break;
					case eQuestionType.eqtNoQuestion:
						retVal = "Empty";
						break;
					case eQuestionType.eqtDateTime:
						retVal = "DateTime";
						break;
					case eQuestionType.eqtCounters:
						retVal = "Counters";
						break;
					case eQuestionType.eqtStopper:
						retVal = "Stoppers";
						break;
					case eQuestionType.eqtMassiveMultiSelect:
						retVal = "MassiveMultiSelect";
						break;
					case eQuestionType.eqtExpression:
						retVal = "Expression";
						break;
					case eQuestionType.eqtMultiText:
						retVal = "MultiText";
						break;
					case eQuestionType.eqtMultiNumeric:
						retVal = "MultiNumeric";
						break;
					case eQuestionType.eqtMultimedia:
						retVal = "Multimedia";
						break;
				}//switch
				return retVal;
			}
		}

		///<summary> The ID of the question (Number from 0 to ...) </summary>
		public int ID
		{
			set
			{
				// ShortID is regenerated only when it is null or still equals the default built
				// from the old mID, because mID is updated last. Example: with mID 5 and ShortID
				// "qu_005", setting ID 8 gives "qu_008". A custom ShortID is kept.
				if (mShortID == null || mShortID == DefaultShortIDName)
					mShortID = string.Format( kShortIdFormat, value );

				// Children are stamped only if a collection exists or a DataSet is waiting. With a
				// pending DataSet, GetRealAnswers, GetRealTopics and QuestionAttachments trigger
				// Load first, so the freshly loaded children receive the new ID.
				if (mAnswers != null || mDataSet != null)
					foreach (Answer ans in GetRealAnswers())
						ans.QuestionID = value;
				if (mTopics != null || mDataSet != null)
					foreach (Topic top in GetRealTopics())
						top.QuestionID = value;

				if (mQuestionAttachments != null || mDataSet != null)
					foreach (QuestionAttachment questAtt in this.QuestionAttachments)
						questAtt.QuestionID = value;

				// Assigned last so that DefaultShortIDName, read above, still sees the old ID.
				mID = value;
			}
			get
			{
				return mID;
			}
		}
		///<summary> Survey ID (Owner) </summary>
		public Guid SurveyID
		{
			set
			{
				// Uses the same guard as the ID setter. Touching the children may trigger the lazy
				// Load before the survey ID is stamped onto them.
				if (mAnswers != null || mDataSet != null)
					foreach (Answer ans in GetRealAnswers())
						ans.SurveyID = value;
				if (mTopics != null || mDataSet != null)
					foreach (Topic top in GetRealTopics())
						top.SurveyID = value;

				if (mQuestionAttachments != null || mDataSet != null)
					foreach (QuestionAttachment questAtt in this.QuestionAttachments)
						questAtt.SurveyID = value;

				mSurveyID = value;
			}
			get
			{
				return mSurveyID;
			}
		}
		public string DefaultVariableName
		{
			get
			{
				// Combines the index with the static offset: with offset 1, mIndex 0 gives "Q_1".
				// A question whose index is still -1 gives "Q_0".
				return string.Format(kVarNameFormat,
					this.mIndex + AutoVarNameOffset);
			}
		}
		public string DefaultShortIDName
		{
			get
			{
				// Uses the current mID, so ID 7 gives "qu_007". The ID setter compares ShortID
				// against this before it changes mID.
				return string.Format(kShortIdFormat, mID);
			}
		}
		///<summary> The index of the question (number in the survey) </summary>
		[CodeGen]
		public int mIdx
		{
			set
			{
				// Does nothing when the index is unchanged. Otherwise it rewrites names that are
				// null or still match the automatic form for the old index. Example with offset 1,
				// index 2 moving to 3: "Q_3" becomes "Q_4", "Q_3_S" becomes "Q_4_S", and a custom
				// name such as "AGE" stays.
				if (this.mIndex != value)
				{
					if (VariableName == null || VariableName == string.Format(kVarNameFormat, this.mIndex + AutoVarNameOffset))
						VariableName = string.Format(kVarNameFormat, value + AutoVarNameOffset);

					if (OtherSpecVarName == null || OtherSpecVarName == string.Format(kOtherSpecVarNameFormat, this.mIndex + AutoVarNameOffset))
						OtherSpecVarName = string.Format(kOtherSpecVarNameFormat, value + AutoVarNameOffset);

					// The description counts as automatic only while it is empty or the bare
					// "Question_" that new questions start with; it is then numbered from 1, so
					// new index 0 gives "Question_1". A description that is already numbered, such
					// as "Question_3", is not renumbered.
					if (mDescription == string.Empty || mDescription == string.Format(kDescriptionFormat, string.Empty))
						mDescription = string.Format(kDescriptionFormat, value + 1);

					// The name checks above compare against the old index, so mIndex is assigned
					// only after them. Children then get the new index under the same lazy-load
					// guard the ID setter uses.
					mIndex = value;

					if (mAnswers != null || mDataSet != null)
						foreach (Answer ans in GetRealAnswers())
							ans.QuestionIdx = value;

					if (mTopics != null || mDataSet != null)
						foreach (Topic top in GetRealTopics())
							top.QuestionIdx = value;
				}
			}
			get
			{
				return mIndex;
			}
		}
		///<summary> The type of the question (Answer range etc...) </summary>
		[CodeGen]
		public eQuestionType QuestionType
		{
			set
			{
				mQuestionType = value;
			}
			get
			{
				return mQuestionType;
			}
		}
		public eQuestionType CodeGenQuestionType
		{
			set
			{
				mQuestionType = value;
			}
			get
			{
				return mQuestionType;
			}
		}
		public void SetQuestionType(eQuestionType inType, bool inResetDefautls)
		{
			// Changes the type only. With inResetDefautls true, SetDefaultsByType also wipes the
			// logic flags and most rendering flags and sets type-specific ranges.
			mQuestionType = inType;
			if (inResetDefautls)
				SetDefaultsByType();
		}

		[CodeGenDefaultValue(false)]
		public bool AllowNull
		{
			get
			{
				return mAllowNull;
			}
			set
			{
				mAllowNull = value;
			}
		}
		[CodeGen]
		public string MissingValue
		{
			get
			{
				// Null reads back as an empty string, so callers such as ValidateFields and column
				// 16 never see null.
				if (this.mMissingValue == null)
					return string.Empty;
				return mMissingValue;
			}
			set
			{
				mMissingValue = value;
			}
		}
		///<summary> The variable name of the question</summary>
		public string VariableName
		{
			set
			{
				// A plain store. Automatic naming is handled by the mIdx setter and
				// ClearIndexAndVar, which compare this value against the Q_{n} format.
				mVariableName = null;
				mVariableName = value;
			}
			get
			{
				return mVariableName;
			}
		}

		[CodeGen]
		public eMSExport MSExport
		{
			set
			{
				// Maps the enum onto two stored bits. Both turns ExportBothWays on and separate
				// coding off, Checked does the reverse, and Variable turns both off. Any other
				// value leaves both unchanged.
				switch (value)
				{
					case eMSExport.Both:
						this.ExportBothWays = true;
						this.mCodeAnsSepartly = false;
						break;
					case eMSExport.Checked:
						this.ExportBothWays = false;
						this.mCodeAnsSepartly = true;
						break;
					case eMSExport.Variable:
						this.ExportBothWays = false;
						this.mCodeAnsSepartly = false;
						break;
				}
			}
			get
			{
				// ExportBothWays wins, so if both bits are on, for example after CodeAnsSepartly
				// was set directly, this reads Both.
				eMSExport retVal = eMSExport.Variable;
				if (this.ExportBothWays)
					retVal = eMSExport.Both;
				else if (mCodeAnsSepartly)
					retVal = eMSExport.Checked;
				return retVal;
			}
		}

		[CodeGen]
		public string InvalidError
		{
			get
			{
				return mInvalidErr;
			}
			set
			{
				mInvalidErr = value;
			}
		}

		///<summary> Clear the internal index and variable name </summary>
		public void ClearIndexAndVar()
		{
			// If we have auto index variable name
			if (VariableName != null && VariableName == string.Format(kVarNameFormat, this.mIndex + AutoVarNameOffset) )
				mVariableName = null;
			// If we have auto index syntax
			if (OtherSpecVarName != null && OtherSpecVarName == string.Format(kOtherSpecVarNameFormat, this.mIndex + AutoVarNameOffset))
				OtherSpecVarName = null;
			// Nullify index
			mIndex = -1;
		}
		///<summary> Clears the answers default variable and coding </summary>
		public void ClearAnswersDefaultVarAndCoding()
		{
			// Goes through GetRealAnswers, so it reaches the stored answers even for types whose
			// Answers property returns the empty placeholder. Inactive answers keep their names
			// and codings.
			foreach (Answer ans in GetRealAnswers())
			{
				// Clear only current used
				if (ans.IsActive)
					ans.ClearDefaultVarAndCoding();
			}
		}
		/// <summary>
		/// Mirrors the answer version, going through GetRealTopics and skipping inactive topics.
		/// </summary>
		public void ClearTopicsDefaultVarAndCoding()
		{
			foreach (Topic top in GetRealTopics())
			{
				// Clear only current used
				if (top.IsActive)
					top.ClearDefaultVarAndCoding();
			}
		}

		public string RepairedVarName(string inVarName)
		{
			// Adds a "-n" suffix to the name, or increases an existing one, to produce a different
			// variable name. Example: "Q_3" becomes "Q_3-1", and "Q_3-1" becomes "Q_3-2".
			string retVal = inVarName;
			//Get the last item number
			int iVal = 0;
			string iValString = "-1";
			int loc = inVarName.LastIndexOf("-");
			//See if the code already has a -x to it
			if (loc>-1)
			{
				loc++;  //skip over char
				inVarName.LastIndexOf(")");
				try
				{
					// Only the text after the last '-' is parsed. If it is not an integer, the
					// catch keeps the whole name and the counter stays 0, so "A-b" becomes
					// "A-b-1". For "Q_3-2", loc points just past the dash, "2" parses, and the
					// base is cut back to "Q_3".
					iVal = int.Parse(inVarName.Substring(loc));
					retVal = retVal.Substring(0,loc-1);
				}
				catch
				{}
			}
			// The parsed counter, or 0 when there was no suffix, goes up by one and is appended as
			// "-n".
			iVal++;
			iValString = string.Format("-{0}",iVal);

			retVal += iValString;
			return retVal;
		}

		///<summary>
		///The yes coding
		///</summary>
		[CodeGenDefaultValue("1")]
		public string YesCoding
		{
			get
			{
				return mYesCoding;
			}
			set
			{
				mYesCoding = value;
			}
		}
		///<summary>
		///The no coding.
		///</summary>
		[CodeGenDefaultValue("0")]
		public string NoCoding
		{
			get
			{
				return mNoCoding;
			}
			set
			{
				mNoCoding = value;
			}
		}
		///<summary>
		///Extra text for question. <para> can be used for individual questions </para>
		///</summary>
		[CodeGenDefaultValue("")]
		public string ExtraText1
		{
			get
			{
				return mExtraText1;
			}
			set
			{
				mExtraText1 = value;
			}
		}
		///<summary>
		///Extra text for question. <para> can be used for individual
		/// questions. </para>
		///</summary>
		[CodeGenDefaultValue("")]
		public string ExtraText2
		{
			get
			{
				return mExtraText2;
			}
			set
			{
				mExtraText2 = value;
			}
		}
		///<summary>
		///Extra bool for question. <para> can be used for individual
		/// questions. </para>
		///</summary>
		[CodeGenDefaultValue(true)]
		public bool ExtraBool1
		{
			get
			{
				return mExtraBool1;
			}
			set
			{
				mExtraBool1 = value;
			}
		}
		///<summary>
		///Extra bool for question. <para> can be used for individual
		/// questions. </para>
		///</summary>
		[CodeGenDefaultValue(false)]
		public bool ExtraBool2
		{
			get
			{
				return mExtraBool2;
			}
			set
			{
				mExtraBool2 = value;
			}
		}
		///<summary> Extra int for question. <para> can be used for individual questions. </para></summary>
		[CodeGenDefaultValue(-1)]
		public int ExtraInt1
		{
			get
			{
				return mExtraInt1;
			}
			set
			{
				mExtraInt1 = value;
			}
		}
		///<summary>
		/// Within the quiz controler the given value will be overridden on a computation basis
		/// <para> Used for limitting the text box in the text panel </para>
		/// <para> -1 means no limit </para>
		/// </summary>
		[CodeGenDefaultValue(-1)]
		public int FreeTextLimit
		{
			get
			{
				return mFreeTextLimit;
			}
			set
			{
				mFreeTextLimit = value;
			}
		}
		/// <summary>
		/// Used for Max number of repeating questions
		/// </summary>
		[CodeGenDefaultValue(-1)]
		public int GlobalMax
		{
			// Reads and writes the same mFreeTextLimit field as FreeTextLimit, so the two
			// properties always show the same value. SetDefaultsByType puts 100 here for
			// eqtMultiNumeric.
			get
			{
				return mFreeTextLimit;
			}
			set
			{
				mFreeTextLimit = value;
			}
		}
		///<summary> Num of topics in page. </summary>
		[CodeGenDefaultValue(1)]
		public int NumTopicsInPage
		{
			get
			{
				return mNumTopicsInPage;
			}
			set
			{
				mNumTopicsInPage = value;
			}
		}
		///<summary>
		/// Extra int for question. <para> can be used for individual questions. </para>
		///</summary>
		[CodeGenDefaultValue(0)]
		public int ExtraInt2
		{
			get
			{
				return mExtraInt2;
			}
			set
			{
				mExtraInt2 = value;
			}
		}
		///<summary>
		/// The date time format of the question.
		/// <para> Used for conversion </para>
		///</summary>
		[CodeGenDefaultValue(eDateTimeFormat.OnlyDate)]
		public eDateTimeFormat DateTimeFormat
		{
			get
			{
				return mDateTimeFormat;
			}
			set
			{
				mDateTimeFormat = value;
			}
		}

		#region Render Flags

		[CodeGen]
		public bool DoNotClearAnswerWhenGoingBack
		{
			get
			{
				// Stored in mLogicFlags. IsNoClearAnswerWhenGoingBack combines it with the
				// chapter's setting.
				return IsLogicFlagOn(eLogicFlags.DoNotClearAnswerWhenGoingBack);
			}
			set
			{
				SetLogicFlag(eLogicFlags.DoNotClearAnswerWhenGoingBack, value);
			}
		}
		// Helper function to calculate DoNotClearAnswerWhenGoingBack while taking into acount Chapter and Survey have similar properties
		private bool? mCalcIsNoClearAnswerWhenGoingBack = null;
		// !!!! you must call this function AFTER the chapter is set
		public bool IsNoClearAnswerWhenGoingBack
		{
			get
			{
				// The value is computed on first read and cached for the life of the object. If
				// Chapter cannot be resolved at that moment, false is cached and is not computed
				// again after a chapter is assigned. Later changes to this flag or the chapter's
				// flag are not picked up either. Chapter itself is looked up through mSurvey by
				// mChapterID.
				if (!mCalcIsNoClearAnswerWhenGoingBack.HasValue)
				{
					mCalcIsNoClearAnswerWhenGoingBack = 
						this.Chapter != null
						&& ( this.DoNotClearAnswerWhenGoingBack 
							|| this.Chapter.IsNoClearAnswerWhenGoingBack );
				}
				return mCalcIsNoClearAnswerWhenGoingBack.Value;
			}

		}

		[CodeGen]
		public bool RenderCombo
		{
			get
			{
				// Each flag property from here on reads or writes one named bit of
				// mRenderingFlags, mRenderingFlags2 or mRenderingFlags3 through
				// Utils.IsFlagSet/UpdateFlags. The three fields round-trip as columns 42, 62 and
				// 73. AmericanRenderMode, SetDefaultsByType and QuestionFontStyle also write
				// several of these bits as a group.
				return (Utils.IsFlagSet(mRenderingFlags, (uint)eRenderingFlags.RenderAsCombo));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags, (uint)eRenderingFlags.RenderAsCombo, value);
			}
		}
		[CodeGen]
		public bool RenderList
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags, (uint)eRenderingFlags.RenderList));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags, (uint)eRenderingFlags.RenderList, value);
			}
		}
		[CodeGen]
		public bool RenderFirstItemLeft
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags, (uint)eRenderingFlags.RenderFirstItemLeft));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags, (uint)eRenderingFlags.RenderFirstItemLeft, value);
			}
		}
		[CodeGen]
		public bool RenderFirstItemTop
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags, (uint)eRenderingFlags.RenderFirstItemTop));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags, (uint)eRenderingFlags.RenderFirstItemTop, value);
			}
		}
		[CodeGen]
		public bool FreezeTopicHeader
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags, (uint)eRenderingFlags.FreezeTopicHeader));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags, (uint)eRenderingFlags.FreezeTopicHeader, value);
			}
		}
		[CodeGen]
		public bool DoNotRenderText
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags, (uint)eRenderingFlags.DoNotRenderText));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags, (uint)eRenderingFlags.DoNotRenderText, value);
			}
		}
		[CodeGen]
		public bool AutoAdvanceAfterAnswer
		{
			get
			{
				// On by default: the mRenderingFlags initializer and SetDefaultsByType both start
				// from this bit.
				return (Utils.IsFlagSet(mRenderingFlags, (uint)eRenderingFlags.AutoAdvanceAfterAnswer));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags, (uint)eRenderingFlags.AutoAdvanceAfterAnswer, value);
			}
		}
		[CodeGen]
		public bool DontRenderQuestion
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags, (uint)eRenderingFlags.DontRender));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags, (uint)eRenderingFlags.DontRender, value);
			}
		}
		[CodeGen]
		public bool SingleLineTextBox
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags, (uint)eRenderingFlags.SingleLineTextBox));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags, (uint)eRenderingFlags.SingleLineTextBox, value);
			}
		}
		[CodeGen]
		public bool MediumSizeTextBox
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags, (uint)eRenderingFlags.MediumSizeTextBox));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags, (uint)eRenderingFlags.MediumSizeTextBox, value);
			}
		}
		[CodeGen]
		public bool QuesStartsANewPage
		{
			get
			{
				// This is the only bit of mRenderingFlags that SetDefaultsByType carries over when
				// it resets the flags.
				return (Utils.IsFlagSet(mRenderingFlags, (uint)eRenderingFlags.StartsANewPage));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags, (uint)eRenderingFlags.StartsANewPage, value);
			}
		}
		[CodeGen]
		public bool ShowNumericPanel
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags, (uint)eRenderingFlags.ShowNumericPanel));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags, (uint)eRenderingFlags.ShowNumericPanel, value);
			}
		}
		///<summary>
		/// Determined whether we see the text in the single line text box
		/// </summary>
		[CodeGen]
		public bool ShowAsPassword
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags, (uint)eRenderingFlags.ShowAsPassword));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags, (uint)eRenderingFlags.ShowAsPassword, value);
			}
		}
		[CodeGen]
		public bool ShowAddComment
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags, (uint)eRenderingFlags.ShowAddComment));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags, (uint)eRenderingFlags.ShowAddComment, value);
			}
		}
		[CodeGen]
		public bool SmallRender
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags, (uint)eRenderingFlags.SmallRender));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags, (uint)eRenderingFlags.SmallRender, value);
			}
		}
		[CodeGen]
		public bool AutoComplete
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags, (uint)eRenderingFlags.AutoComplete));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags, (uint)eRenderingFlags.AutoComplete, value);
			}
		}
		[CodeGen]
		public bool ShowAsCalc
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags, (uint)eRenderingFlags.ShowAsCalc));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags, (uint)eRenderingFlags.ShowAsCalc, value);
			}
		}
		[CodeGen]
		public bool HideNavBack
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags, (uint)eRenderingFlags.HideNavBack));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags, (uint)eRenderingFlags.HideNavBack, value);
			}
		}
		[CodeGen]
		public bool AutoCompleteNotFullList
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags, (uint)eRenderingFlags.AutoCompleteNotFullList));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags, (uint)eRenderingFlags.AutoCompleteNotFullList, value);
			}
		}
		[CodeGen]
		public bool CustomQuestion
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags, (uint)eRenderingFlags.CustomQuestion));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags, (uint)eRenderingFlags.CustomQuestion, value);
			}
		}
		[CodeGen]
		public bool ShowAsSignature
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags, (uint)eRenderingFlags.ShowAsSignature));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags, (uint)eRenderingFlags.ShowAsSignature, value);
			}
		}
		[CodeGen]
		public bool AnswerFromList
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags, (uint)eRenderingFlags.AnswerFromList));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags, (uint)eRenderingFlags.AnswerFromList, value);
			}
		}
		[CodeGen]
		public bool ShowSmallDTPicker
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags, (uint)eRenderingFlags.ShowSmallDTPicker));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags, (uint)eRenderingFlags.ShowSmallDTPicker, value);
			}
		}
		[CodeGen]
		public bool RenderAsGraphic
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags, (uint)eRenderingFlags.RenderAsGraphic));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags, (uint)eRenderingFlags.RenderAsGraphic, value);
			}
		}
		[CodeGen]
		public bool RenderAsLinks
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags, (uint)eRenderingFlags.RenderAsLinks));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags, (uint)eRenderingFlags.RenderAsLinks, value);
			}
		}
		[CodeGen]
		public bool NotIncludeInPrint
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags, (uint)eRenderingFlags.NotIncludeInPrint));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags, (uint)eRenderingFlags.NotIncludeInPrint, value);
			}
		}
		[CodeGen]
		public bool RenderAsLinkCloud
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags, (uint)eRenderingFlags.RenderAsLinkCloud));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags, (uint)eRenderingFlags.RenderAsLinkCloud, value);
			}
		}
		[CodeGen]
		public bool AddNotInListItem
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags, (uint)eRenderingFlags.AddNotInListItem));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags, (uint)eRenderingFlags.AddNotInListItem, value);
			}
		}
		[CodeGen]
		public bool RenderAsButtons
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags, (uint)eRenderingFlags.RenderAsButtons));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags, (uint)eRenderingFlags.RenderAsButtons, value);
			}
		}
		[CodeGen]
		public bool EnforceImage
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags, (uint)eRenderingFlags.EnforceImage));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags, (uint)eRenderingFlags.EnforceImage, value);
			}
		}
		[CodeGen]
		public bool ListSourceUL
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags, (uint)eRenderingFlags.ListSourceUL));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags, (uint)eRenderingFlags.ListSourceUL, value);
			}
		}
		[CodeGen]
		public bool FlipScale
		{
			get
			{
				// The properties from here on use mRenderingFlags2, which SetDefaultsByType clears
				// completely.
				return (Utils.IsFlagSet(mRenderingFlags2, (uint)eRenderingFlags2.FlipScale));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags2, (uint)eRenderingFlags2.FlipScale, value);
			}
		}
		[CodeGen]
		public bool TopicInline
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags2, (uint)eRenderingFlags2.TopicInline));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags2, (uint)eRenderingFlags2.TopicInline, value);
			}
		}
		[CodeGen]
		public bool NoSeconds
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags2, (uint)eRenderingFlags2.NoSeconds));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags2, (uint)eRenderingFlags2.NoSeconds, value);
			}
		}
		[CodeGen]
		public bool StartEmpty
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags2, (uint)eRenderingFlags2.StartEmpty));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags2, (uint)eRenderingFlags2.StartEmpty, value);
			}
		}
		[CodeGen]
		public bool ListSourceLocation
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags2, (uint)eRenderingFlags2.ListSourceLocation));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags2, (uint)eRenderingFlags2.ListSourceLocation, value);
			}
		}
		[CodeGen]
		public bool NoButton
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags2, (uint)eRenderingFlags2.NoButton));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags2, (uint)eRenderingFlags2.NoButton, value);
			}
		}
		[CodeGen]
		public bool HideQuestionIndex
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags2, (uint)eRenderingFlags2.HideQuestionIndex));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags2, (uint)eRenderingFlags2.HideQuestionIndex, value);
			}
		}
		[CodeGen]
		public bool ListSourceSubjectStore
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags2, (uint)eRenderingFlags2.ListSourceSubjectStore));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags2, (uint)eRenderingFlags2.ListSourceSubjectStore, value);
			}
		}
		[CodeGen]
		public bool ListSourceStore
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags2, (uint)eRenderingFlags2.ListSourceStore));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags2, (uint)eRenderingFlags2.ListSourceStore, value);
			}
		}
		[CodeGen]
		public bool ShowAsPaintOnImage
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags2, (uint)eRenderingFlags2.ShowAsPaintOnImage));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags2, (uint)eRenderingFlags2.ShowAsPaintOnImage, value);
			}
		}
		[CodeGen]
		public bool OverrideSurveyClearInvisible
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags2, (uint)eRenderingFlags2.OverrideSurveyClearInvisible));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags2, (uint)eRenderingFlags2.OverrideSurveyClearInvisible, value);
			}
		}
		[CodeGen]
		public bool ClearInvisible
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags2, (uint)eRenderingFlags2.ClearInvisible));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags2, (uint)eRenderingFlags2.ClearInvisible, value);
			}
		}
		[CodeGen]
		public bool OnlyNumericInput
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags2, (uint)eRenderingFlags2.OnlyNumericInput));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags2, (uint)eRenderingFlags2.OnlyNumericInput, value);
			}
		}
		[CodeGen]
		public bool OnlyIntegerInput
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags2, (uint)eRenderingFlags2.OnlyIntegerInput));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags2, (uint)eRenderingFlags2.OnlyIntegerInput, value);
			}
		}
		[CodeGen]
		public bool INTERNALDontUseRTF
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags2, (uint)eRenderingFlags2.DontUseRTF));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags2, (uint)eRenderingFlags2.DontUseRTF, value);
			}
		}
		[CodeGen]
		public bool INTERNALHasRTF
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags2, (uint)eRenderingFlags2.HasRTF));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags2, (uint)eRenderingFlags2.HasRTF, value);
			}
		}
		[CodeGen]
		public bool INTERNALUseCustomAPanelHeight
		{
			get
			{
				// Pairs with AnswerPanelHeight. INTERNALAnswerPanelHeightMode treats the two
				// together as one encoded mode.
				return (Utils.IsFlagSet(mRenderingFlags2, (uint)eRenderingFlags2.UseCustomAPanelHeight));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags2, (uint)eRenderingFlags2.UseCustomAPanelHeight, value);
			}
		}
		[CodeGen]
		public bool DisplayAttachmensInBody
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags2, (uint)eRenderingFlags2.DisplayAttachmensInBody));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags2, (uint)eRenderingFlags2.DisplayAttachmensInBody, value);
			}
		}
		[CodeGen]
		public bool DoNotAutoFitAttachments
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags2, (uint)eRenderingFlags2.DoNotAutoFitAttachments));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags2, (uint)eRenderingFlags2.DoNotAutoFitAttachments, value);
			}
		}
		[CodeGen]
		public bool UseScaleRandom
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags2, (uint)eRenderingFlags2.UseScaleRandom));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags2, (uint)eRenderingFlags2.UseScaleRandom, value);
			}
		}
		///<summary>
		/// Allow non answer input
		/// </summary>
		[CodeGen]
		public bool AllowManualInput 
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags2, (uint)eRenderingFlags2.AllowManualInput));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags2, (uint)eRenderingFlags2.AllowManualInput, value);
			}
		}
		[CodeGen]
		public bool LimitCounter
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags2, (uint)eRenderingFlags2.LimitCounter));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags2, (uint)eRenderingFlags2.LimitCounter, value);
			}
		}
		[CodeGen]
		public bool DoNotShowAttachToolBarInBody
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags2, (uint)eRenderingFlags2.DoNotShowAttachToolBarInBody));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags2, (uint)eRenderingFlags2.DoNotShowAttachToolBarInBody, value);
			}
		}
		[CodeGen]
		public bool DoNotShowHScrollInList
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags2, (uint)eRenderingFlags2.DoNotShowHScrollInList));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags2, (uint)eRenderingFlags2.DoNotShowHScrollInList, value);
			}
		}
		[CodeGen]
		public bool DoNotShowScrollInRTF
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags2, (uint)eRenderingFlags2.DoNotShowScrollInRTF));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags2, (uint)eRenderingFlags2.DoNotShowScrollInRTF, value);
			}
		}
		[CodeGen]
		public bool NoRTFRTL
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags2, (uint)eRenderingFlags2.NoRTFRTL));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags2, (uint)eRenderingFlags2.NoRTFRTL, value);
			}
		}
		[CodeGen]
		public bool DoNotUseSurveyRTL
		{
			get
			{
				// The properties from here on use mRenderingFlags3, which SetDefaultsByType leaves
				// untouched. This bit decides whether EffectiveRTL uses mRightAlign or the survey.
				return (Utils.IsFlagSet(mRenderingFlags3, (uint)eRenderingFlags3.DoNotUseSurveyRTL));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags3, (uint)eRenderingFlags3.DoNotUseSurveyRTL, value);
			}
		}
		[CodeGen]
		public bool DoNotUseSurveyShowInstruction
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags3, (uint)eRenderingFlags3.DoNotUseSurveyShowInstruction));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags3, (uint)eRenderingFlags3.DoNotUseSurveyShowInstruction, value);
			}
		}
		[CodeGen]
		public bool ShowInstruction
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags3, (uint)eRenderingFlags3.ShowInstruction));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags3, (uint)eRenderingFlags3.ShowInstruction, value);
			}
		}
		[CodeGen]
		public bool HideMMAction
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags3, (uint)eRenderingFlags3.HideMMAction));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags3, (uint)eRenderingFlags3.HideMMAction, value);
			}
		}
		[CodeGen]
		public bool FullScreenVideo
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags3, (uint)eRenderingFlags3.FullScreenVideo));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags3, (uint)eRenderingFlags3.FullScreenVideo, value);
			}
		}
		[CodeGen]
		public bool FullVolumeVideo
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags3, (uint)eRenderingFlags3.FullVolumeVideo));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags3, (uint)eRenderingFlags3.FullVolumeVideo, value);
			}
		}
		[CodeGen]
		public bool VideosInSequence
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags3, (uint)eRenderingFlags3.VideosInSequence));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags3, (uint)eRenderingFlags3.VideosInSequence, value);
			}
		}
		[CodeGen]
		public bool MustWatchFullVideo
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags3, (uint)eRenderingFlags3.MustWatchFullVideo));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags3, (uint)eRenderingFlags3.MustWatchFullVideo, value);
			}
		}
		[CodeGen]
		public bool ShowEndOfList
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags3, (uint)eRenderingFlags3.ShowEndOfList));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags3, (uint)eRenderingFlags3.ShowEndOfList, value);
			}
		}
		[CodeGen]
		public bool FlipTable
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags3, (uint)eRenderingFlags3.FlipTable));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags3, (uint)eRenderingFlags3.FlipTable, value);
			}
		}
		[CodeGen]
		public bool DoNotShowVideoControls
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags3, (uint)eRenderingFlags3.DoNotShowVideoControls));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags3, (uint)eRenderingFlags3.DoNotShowVideoControls, value);
			}
		}
		[CodeGen]
		public bool RenderAsTable
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags3, (uint)eRenderingFlags3.RenderAsTable));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags3, (uint)eRenderingFlags3.RenderAsTable, value);
			}
		}
		[CodeGen]
		public bool DoNotShowWhenNoAnswersTopics
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags3, (uint)eRenderingFlags3.DoNotShowWhenNoAnswersTopics));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags3, (uint)eRenderingFlags3.DoNotShowWhenNoAnswersTopics, value);
			}
		}
		[CodeGen]
		public bool NoUseBold
		{
			get
			{
				// Inverted sense: a clear bit means bold, which is why QuestionFontStyle reads
				// all-clear bits as Default.
				return (Utils.IsFlagSet(mRenderingFlags3, (uint)eRenderingFlags3.NoUseBold));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags3, (uint)eRenderingFlags3.NoUseBold, value);
			}
		}
		[CodeGen]
		public bool UseItalic
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags3, (uint)eRenderingFlags3.UseItalic));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags3, (uint)eRenderingFlags3.UseItalic, value);
			}
		}
		[CodeGen]
		public bool ShowTotalNumeric
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags3, (uint)eRenderingFlags3.ShowTotalNumeric));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags3, (uint)eRenderingFlags3.ShowTotalNumeric, value);
			}
		}
		[CodeGen]
		public bool DoNotAutoStartAttachment
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags3, (uint)eRenderingFlags3.DoNotAutoStartAttachment));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags3, (uint)eRenderingFlags3.DoNotAutoStartAttachment, value);
			}
		}
		[CodeGen]
		private bool CollectPictures
		{
			get
			{
				// Private; CollectType exposes it together with CollectSounds as a single enum.
				return (Utils.IsFlagSet(mRenderingFlags3, (uint)eRenderingFlags3.CollectPictures));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags3, (uint)eRenderingFlags3.CollectPictures, value);
			}
		}
		[CodeGen]
		private bool CollectSounds
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags3, (uint)eRenderingFlags3.CollectSounds));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags3, (uint)eRenderingFlags3.CollectSounds, value);
			}
		}
		[CodeGen]
		// Instruction bold flag
		public bool InstructionUseBold
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags3, (uint)eRenderingFlags3.InsUseBold));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags3, (uint)eRenderingFlags3.InsUseBold, value);
			}
		}
		[CodeGen]
		// Instruction underline flag
		public bool InstructionUseUnderline
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags3, (uint)eRenderingFlags3.InsUseUnderline));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags3, (uint)eRenderingFlags3.InsUseUnderline, value);
			}
		}
		[CodeGen]
		// Instruction italic flag
		public bool InstructionUseItalic
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags3, (uint)eRenderingFlags3.InsUseItalic));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags3, (uint)eRenderingFlags3.InsUseItalic, value);
			}
		}
		[CodeGen]
		// Question underline flag
		public bool UseUnderline
		{
			get
			{
				return (Utils.IsFlagSet(mRenderingFlags3, (uint)eRenderingFlags3.UseUnderline));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags3, (uint)eRenderingFlags3.UseUnderline, value);
			}
		}
		[CodeGen]
		public bool INTERNALUseCustomQPanelHeight
		{
			get
			{
				// This bit lives in mRenderingFlags2 even though it sits among the flags3
				// properties. INTERNALQuestionPanelHeightMode pairs it with TextPanelHeight.
				return (Utils.IsFlagSet(mRenderingFlags2, (uint)eRenderingFlags2.UseCustomQPanelHeight));
			}
			set
			{
				Utils.UpdateFlags(ref mRenderingFlags2, (uint)eRenderingFlags2.UseCustomQPanelHeight, value);
			}
		}

		#endregion Render Flags

		[CodeGen]
		public bool EffectiveUseRTF
		{
			get
			{
				// RTF is used only when the question has RTF content and it has not been switched
				// off.
				return !this.INTERNALDontUseRTF && this.INTERNALHasRTF;
			}
		}
		[CodeGen]
		public ePanelHeight EffectiveQuestionPanelHeightMode
		{
			get
			{
				// Falls back to the survey's default mode when the question's own mode is Inherit,
				// so mSurvey must be set.
				ePanelHeight retVal = this.INTERNALQuestionPanelHeightMode;

				if (retVal != ePanelHeight.Inherit)
					return retVal;

				return this.mSurvey.INTERNALDefaultQuestionPanelHeightMode;
			}
		}
		public ePanelHeight GetFinalQPanelModeAndHeight(out int outCustomHeight)
		{
			// outCustomHeight stays -1 unless the final mode is Custom. Example: the question's
			// own mode is Inherit and the survey's default is Custom with DefTextPanelHeight 120,
			// so the method returns Custom and 120. An own mode of Custom returns TextPanelHeight
			// instead.
			outCustomHeight = -1;
			ePanelHeight mode = this.INTERNALQuestionPanelHeightMode;
			if (mode == ePanelHeight.Custom)
				outCustomHeight = this.TextPanelHeight;
			else if (mode == ePanelHeight.Inherit)
			{
				mode = this.mSurvey.INTERNALDefaultQuestionPanelHeightMode;
				if (mode == ePanelHeight.Custom)
					outCustomHeight = this.mSurvey.DefTextPanelHeight;
			}
			return mode;
		}
		public ePanelHeight GetFinalAPanelModeAndHeight(out int outCustomHeight)
		{
			// Resolves the answer panel the same way, using AnswerPanelHeight and the survey's
			// DefAnswerPanelHeight.
			outCustomHeight = -1;
			ePanelHeight mode = this.INTERNALAnswerPanelHeightMode;
			if (mode == ePanelHeight.Custom)
				outCustomHeight = this.AnswerPanelHeight;
			else if (mode == ePanelHeight.Inherit)
			{
				mode = this.mSurvey.INTERNALDefaultAnswerPanelHeightMode;
				if (mode == ePanelHeight.Custom)
					outCustomHeight = this.mSurvey.DefAnswerPanelHeight;
			}
			return mode;
		}
		[CodeGen]
		public ePanelHeight EffectiveAnswerPanelHeightMode
		{
			get
			{
				ePanelHeight retVal = this.INTERNALAnswerPanelHeightMode;

				if (retVal != ePanelHeight.Inherit)
					return retVal;

				return this.mSurvey.INTERNALDefaultAnswerPanelHeightMode;
			}
		}

		[CodeGen]
		public bool EffectiveClearInvisible
		{
			get
			{
				// With the override on, the question's own ClearInvisible bit decides. Otherwise
				// it is the negation of the survey's DoNotClearInvisible.
				return this.OverrideSurveyClearInvisible ? this.ClearInvisible : !this.mSurvey.DoNotClearInvisible;
			}
		}

		[CodeGenDefaultValue(eSkipBehavior.ecsbDefault)]
		public eSkipBehavior DefaultSkipBehavior
		{
			get
			{
				return mDefaultSkipBehavior;
			}
			set
			{
				mDefaultSkipBehavior = value;
			}
		}
		[CodeGenDefaultValue(false)]
		public bool CodeAnsSepartly
		{
			get
			{
				return mCodeAnsSepartly;
			}
			set
			{
				mCodeAnsSepartly = value;
			}
		}
		[CodeGen]
		public bool RandomAnswers
		{
			get
			{
				return mRandomAnswers;
			}
			set
			{
				mRandomAnswers = value;
			}
		}
		[CodeGen]
		public bool IsAnswersQuestion
		{
			get
			{
				// Decides whether the Answers property returns the stored answers or an empty
				// placeholder. Only American, MultiSelect, Rating and MultiTopics questions get
				// the real collection, so for a YesNo or MassiveMultiSelect question, Answers is
				// the placeholder.
				bool ret = false;

				switch(this.mQuestionType)
				{
					case eQuestionType.eqtAmerican:
					case eQuestionType.eqtMultiSelect:
					case eQuestionType.eqtRating:
					case eQuestionType.eqtMultiTopics:
						ret = true;
						break;
				}

				return ret;
			}
		}

		[CodeGen]
		public bool IsTextQuestion
		{
			get
			{
				bool ret = false;

				switch(this.mQuestionType)
				{
					case eQuestionType.eqtFreeText:
					case eQuestionType.eqtMultiText:
						ret = true;
						break;
				}

				return ret;
			}
		}

		  /// <summary>
		  /// Inficates a question that has topics that the user can see/interact with as part of the answer - context is report/Rendering, not export
		  /// </summary>
		[CodeGen]
		public bool IsTopicsQuestion
		{
			get
			{
				// Decides whether the Topics property returns the stored topics. eqtFreeText and
				// eqtMassiveMultiSelect are not listed, so Topics gives them the placeholder even
				// when stored topics exist.
				bool ret = false;

				switch(this.mQuestionType)
				{
					case eQuestionType.eqtMatrix:
					case eQuestionType.eqtMultiTopics:
					case eQuestionType.eqtCounters:
					case eQuestionType.eqtStopper:
					case eQuestionType.eqtMultiText:
					case eQuestionType.eqtMultiNumeric:
						ret = true;
						break;
				}

				return ret;
			}
		}

		[CodeGen]
		public bool IsAnswerScoreable
		{
			get
			{
				// Only American and MultiTopics questions return true; every other type returns
				// false.
				bool ret = false;
				switch(this.mQuestionType)
				{
					case eQuestionType.eqtAmerican:
					case eQuestionType.eqtMultiTopics:
						ret = true;
						break;
				}

				return ret;
			}
		}

		/// <summary>
		/// Do we need a text for the answer
		/// </summary>
		[CodeGen]
		public bool AnswerTextIsNotTrivial
		{
			get
			{
				bool ret = false;
				switch(this.mQuestionType)
				{
					case eQuestionType.eqtAmerican:
					case eQuestionType.eqtMultiSelect:
					case eQuestionType.eqtRating:
					case eQuestionType.eqtMultiTopics:
						ret = true;
						break;
				}

				return ret;
			}
		}

		[CodeGen]
		public bool IsScoreable
		{
			get
			{
				bool ret = false;
				switch(this.mQuestionType)
				{
					case eQuestionType.eqtAmerican:
					case eQuestionType.eqtNumeric:
					case eQuestionType.eqtMultiSelect:
					case eQuestionType.eqtScale:
					case eQuestionType.eqtMatrix:
					case eQuestionType.eqtMultiTopics:
					case eQuestionType.eqtExpression:
						ret = true;
						break;
				}

				return ret;
			}
		}

		[CodeGen]
		public bool HasScoresValues
		{
			get
			{
				bool ret = false;
				// Reads through Answers, so non-answer types always see the placeholder. Stops at
				// the first non-zero score.
				foreach(Answer ans in this.Answers)
				{
					if(ans.Score != Decimal.Zero)
					{
						ret = true;
						break;
					}
				}

				return ret;
			}
		}

		///<summary>
		/// Used to keep track of randomization between question or not.
		/// <para> used to help to set btn pos. hold the information if the question was randomed </para>
		///</summary>
		[CodeGen]
		public bool Randomed
		{
			get
			{
				return mRandomed;
			}
			set
			{
				mRandomed = value;
			}
		}
		/// <summary>
		/// Hold the random group. 
		/// <para> -1 = there is no group. </para>
		/// <para> 0...N = the index the group that the question belongs to. </para>
		///</summary>
		[CodeGen]
		public int RandomGroup
		{
			get
			{
				return mRandomGroup;
			}
			set
			{
				mRandomGroup = value;
			}
		}
		/// <summary>
		/// The questions was delted and should not show
		/// <para> 0 = not deleted. </para>
		/// <para> 1 = deleted</para>
		/// </summary>
		[CodeGenDefaultValue(false)]
		public bool Deleted
		{
			get
			{
				// Converts the stored 0/1 int to a bool. The setter writes 1 for true and 0 for
				// false.
				return Convert.ToBoolean(mDeleted);
			}
			set
			{
				mDeleted = Convert.ToInt16(value);
			}
		}
		///<summary>
		///The irrelevant col text.
		///</summary>
		[CodeGenDefaultValue("")]
		public string IrrelevantColText
		{
			get
			{
				return mIrrelevantColText;
			}
			set
			{
				mIrrelevantColText = value;
			}
		}
		[CodeGenDefaultValue(false)]
		public bool IsIrrelevantCol
		{
			get
			{
				return mIsIrrelevantCol;
			}
			set
			{
				mIsIrrelevantCol = value;
			}
		}
		[CodeGenDefaultValue(false)]
		public bool AltRowColors
		{
			get
			{
				return mAltRowColors;
			}
			set
			{
				mAltRowColors = value;
			}
		}
		[CodeGen]

		public string ShortUserTextForTitle
		{
			get
			{
				// Builds "(n) text": the 1-based index, then the text shortened to 35 by
				// Utils.GetShortString with line breaks removed. If anything throws, the bare
				// number is returned. Example: mIdx 2 gives "(3) ...".
				string retVal = (mIdx+1).ToString();
				int stripValue = 35;
				try
				{
					retVal = ("(" + (mIdx+1).ToString() + ") " + Utils.GetShortString(mText,stripValue).Replace("\r\n",string.Empty).Replace("\n",string.Empty));
				}
				catch {}
				return retVal;
			}
		}

		[CodeGen]

		public string ReviewText
		{
			get
			{
				// An empty override means the review text follows mText. Setting a value equal to
				// the current mText clears the override, so the review text keeps tracking later
				// edits. Example: with mText "Age?", setting "Age?" stores "", and setting "Your
				// age" stores it as the override.
				string retVal = mText;
				if (mReviewText != string.Empty)
					retVal = mReviewText;
				return retVal;
			}
			set
			{
				if (mText != value)
					mReviewText = value;
				else
					mReviewText = string.Empty;
			}
		}
		[CodeGen]

		public string ReportText
		{
			get
			{
				string retVal = mText;
				if (mReportText != string.Empty)
					retVal = mReportText;
				return retVal;
			}
			set
			{
				// Follows the same override rule as ReviewText: a value equal to mText is stored
				// as empty so the report text keeps following mText.
				if (mText != value)
					mReportText = value;
				else
					mReportText = string.Empty;
			}
		}
		[CodeGen]

		public int JumpInfo
		{
			get
			{
				return mJumpInfo;
			}
			set
			{
				mJumpInfo = value;
			}
		}
		///<summary>
		/// Determines whether the question is exported or not.
		/// When false, this question is not exported (not be part of the .ssd file)
		/// </summary>
		[CodeGenDefaultValue(true)]
		public bool Exportable
		{
			get
			{
				return mExportable;
			}
			set
			{
				mExportable = value;
			}
		}	
		/// <summary>
		/// Whether the question is exportable or not.
		/// <para>Is a question with QuestionType.eqtNoQuestion exportable</para>
		/// </summary>
		[CodeGen]
		public bool IsExportable
		{
			get
			{
				// Depends on the type alone. It is false only for eqtNoQuestion and does not look
				// at the Exportable property.
				return !(this.mQuestionType == eQuestionType.eqtNoQuestion);
			}
		}	

		/// <summary>
		/// Store the Question text with HTML syntax
		/// </summary>
		[CodeGen(false, NotOnPlatform=eCodeGenPlatform.PocketPC)]
		[CodeGenDefaultValue("")]
		public string TextHTML
		{
			get
			{
				return mTextHTML;
			}
			set
			{
				mTextHTML = value;
			}
		}	

		/// <summary>
		/// Determines whether the quesion show the scale numbers values or texts
		/// When false then we display text only and not numbers in a scale question
		/// </summary>
		[CodeGenDefaultValue(true)]
		public bool ShowScaleNums
		{
			get
			{
				return mShowScaleNums;
			}
			set
			{
				mShowScaleNums = value;
			}
		}	

		[CodeGenDefaultValue(0u)]
		public uint LogicFlags2
		{
			get
			{
				return mLogicFlags2;
			}
			set
			{
				mLogicFlags2 = value;
			}
		}
		[CodeGenDefaultValue(0u)]
		public uint LogicFlags
		{
			get
			{
				return mLogicFlags;
			}
			set
			{
				mLogicFlags = value;
			}
		}
		[CodeGenDefaultValue(2u)]
		public uint RenderingFlags
		{
			get
			{
				return mRenderingFlags;
			}
			set
			{
				mRenderingFlags = value;
			}
		}
		
		[CodeGenDefaultValue(0u)]
		public uint RenderingFlags2
		{
			get
			{
				return mRenderingFlags2;
			}
			set
			{
				mRenderingFlags2 = value;
			}
		}
		[CodeGen]
		[Obsolete]
		public bool IncludeInSelectedAnswers
		{
			get
			{
				// Kept as an accessor for the IncludeInSubjectSelectedAnswers logic bit.
				return IsLogicFlagOn(eLogicFlags.IncludeInSubjectSelectedAnswers);
			}
			set
			{
				SetLogicFlag(eLogicFlags.IncludeInSubjectSelectedAnswers, value);
			}
		}
		[CodeGen]
		public bool ScoreForUnanswered
		{
			get
			{
				// Writes mLogicFlags through Utils instead of SetLogicFlag; both paths work on the
				// same field.
				return (Utils.IsFlagSet(mLogicFlags, (uint)eLogicFlags.ScoreForUnanswered));
			}
			set
			{
				Utils.UpdateFlags(ref mLogicFlags, (uint)eLogicFlags.ScoreForUnanswered, value);
			}
		}
		[CodeGen]
		public bool ExportAsText
		{
			get
			{
				return (Utils.IsFlagSet(mLogicFlags, (uint)eLogicFlags.ExportAsText));
			}
			set
			{
				Utils.UpdateFlags(ref mLogicFlags, (uint)eLogicFlags.ExportAsText, value);
			}
		}
		[CodeGen]
		public bool ExportBothWays
		{
			get
			{
				return IsLogicFlagOn(eLogicFlags.ExportBothWays);
			}
			set
			{
				SetLogicFlag(eLogicFlags.ExportBothWays, value);
			}
		}
		[CodeGen]
		public bool DoNotRandom
		{
			get
			{
				return IsLogicFlagOn(eLogicFlags.DoNotRandom);
			}
			set
			{
				SetLogicFlag(eLogicFlags.DoNotRandom, value);
			}
		}
		[CodeGen]
		public bool SupportClientSide
		{
			get
			{
				return IsLogicFlagOn(eLogicFlags.SupportClientSide);
			}
			set
			{
				SetLogicFlag(eLogicFlags.SupportClientSide, value);
			}
		}
		[CodeGen]
		public bool ExportTopicsUnSplited
		{
			get
			{
				return IsLogicFlagOn(eLogicFlags.ExportTopicsUnSplited);
			}
			set
			{
				SetLogicFlag(eLogicFlags.ExportTopicsUnSplited, value);
			}
		}
		[CodeGen]
		public bool DoNotReport
		{
			get
			{
				return IsLogicFlagOn(eLogicFlags.DoNotReport);
			}
			set
			{
				SetLogicFlag(eLogicFlags.DoNotReport, value);
			}
		}
		public bool DoNotReportAll
		{
			get
			{
				// True if either the question or its chapter suppresses reporting, so the chapter
				// must be resolvable here.
				return this.DoNotReport || this.Chapter.DoNotReportAll;
			}
		}
		[CodeGen]
		public bool DoNotShowToSurveyor
		{
			get
			{
				return IsLogicFlagOn(eLogicFlags.DoNotShowToSurveyor);
			}
			set
			{
				SetLogicFlag(eLogicFlags.DoNotShowToSurveyor, value);
			}
		}

		[CodeGen]
		public bool IsSigleStopper
		{
			get
			{
				return IsLogicFlagOn(eLogicFlags.IsSigleStopper);
			}
			set
			{
				SetLogicFlag(eLogicFlags.IsSigleStopper, value);
			}
		}
		[CodeGen]
		public bool ReclacOnReview
		{
			get
			{
				return IsLogicFlagOn(eLogicFlags.ReclacOnReview);
			}
			set
			{
				SetLogicFlag(eLogicFlags.ReclacOnReview, value);
			}
		}
		[CodeGen]
		public bool DoNotIncludeAsPerformance
		{
			get
			{
				return IsLogicFlagOn(eLogicFlags.DoNotIncludeAsPerformance);
			}
			set
			{
				SetLogicFlag(eLogicFlags.DoNotIncludeAsPerformance, value);
			}
		}
		[CodeGen]
		public bool DoNotIncludeAsVisit
		{
			get
			{
				return IsLogicFlagOn(eLogicFlags.DoNotIncludeAsVisit);
			}
			set
			{
				SetLogicFlag(eLogicFlags.DoNotIncludeAsVisit, value);
			}
		}
		[CodeGen]
		public bool DoNotIncludeAsDistrib
		{
			get
			{
				return IsLogicFlagOn(eLogicFlags.DoNotIncludeAsDistrib);
			}
			set
			{
				SetLogicFlag(eLogicFlags.DoNotIncludeAsDistrib, value);
			}
		}
		[CodeGen]
		public bool DoNotSmoothDistrib
		{
			get
			{
				return IsLogicFlagOn(eLogicFlags.DoNotSmoothDistrib);
			}
			set
			{
				SetLogicFlag(eLogicFlags.DoNotSmoothDistrib, value);
			}
		}
		[CodeGen]
		public bool KeepClickOrder
		{
			get
			{
				return IsLogicFlagOn(eLogicFlags.KeepClickOrder);
			}
			set
			{
				SetLogicFlag(eLogicFlags.KeepClickOrder, value);
			}
		}
		[CodeGen]
		public bool AlwaysResetBeforeShow
		{
			get
			{
				return IsLogicFlagOn(eLogicFlags.AlwaysResetBeforeShow);
			}
			set
			{
				SetLogicFlag(eLogicFlags.AlwaysResetBeforeShow, value);
			}
		}
		[CodeGen]
		public bool ShowAsVisitInfo
		{
			get
			{
				// The properties from here on store bits in mReportFlags, named from
				// eExtReportFlags. DoNotReportOtherSpec stores an eReportFlags bit in the same
				// field.
				return (Utils.IsFlagSet(mReportFlags, (uint)eExtReportFlags.ShowAsVisitInfo));
			}
			set
			{
				Utils.UpdateFlags(ref mReportFlags, (uint)eExtReportFlags.ShowAsVisitInfo, value);
			}
		}
		[CodeGen]
		public bool DoNotIncludeInQuestionScores
		{
			get
			{
				return (Utils.IsFlagSet(mReportFlags, (uint)eExtReportFlags.DoNotIncludeInQuestionScores));
			}
			set
			{
				Utils.UpdateFlags(ref mReportFlags, (uint)eExtReportFlags.DoNotIncludeInQuestionScores, value);
			}
		} 
		[CodeGen]
		public bool DoNotIncludeInAllQuestions
		{
			get
			{
				return (Utils.IsFlagSet(mReportFlags, (uint)eExtReportFlags.DoNotIncludeInAllQuestions));
			}
			set
			{
				Utils.UpdateFlags(ref mReportFlags, (uint)eExtReportFlags.DoNotIncludeInAllQuestions, value);
			}
		}
		[CodeGen]
		public bool DoNotIncludeInAllQuestionsComments
		{
			get
			{
				return (Utils.IsFlagSet(mReportFlags, (uint)eExtReportFlags.DoNotIncludeInAllQuestionsComments));
			}
			set
			{
				Utils.UpdateFlags(ref mReportFlags, (uint)eExtReportFlags.DoNotIncludeInAllQuestionsComments, value);
			}
		}
		[CodeGen]
		public bool DoNoReportComments
		{
			get
			{
				return (Utils.IsFlagSet(mReportFlags, (uint)eExtReportFlags.DoNoReportComments));
			}
			set
			{
				Utils.UpdateFlags(ref mReportFlags, (uint)eExtReportFlags.DoNoReportComments, value);
			}
		}
		[CodeGen]
		public bool DoNotReportOtherSpec
		{
			get
			{
				// Uses an eReportFlags bit in mReportFlags, the field the eExtReportFlags
				// properties around it also use.
				return (Utils.IsFlagSet(mReportFlags, (uint)eReportFlags.DoNotReportOtherSpec));
			}
			set
			{
				Utils.UpdateFlags(ref mReportFlags, (uint)eReportFlags.DoNotReportOtherSpec, value);
			}
		}
		[CodeGen]
		public bool HideNumber
		{
			get
			{
				return (Utils.IsFlagSet(mReportFlags, (uint)eExtReportFlags.HideNumber));
			}
			set
			{
				Utils.UpdateFlags(ref mReportFlags, (uint)eExtReportFlags.HideNumber, value);
			}
		}
		[CodeGen]
		public bool HideText
		{
			get
			{
				return (Utils.IsFlagSet(mReportFlags, (uint)eExtReportFlags.HideText));
			}
			set
			{
				Utils.UpdateFlags(ref mReportFlags, (uint)eExtReportFlags.HideText, value);
			}
		}
		[CodeGen]
		public bool DistribHideAmountAnsweredCol
		{
			get
			{
				return (Utils.IsFlagSet(mReportFlags, (uint)eExtReportFlags.DistribHideAmountAnsweredCol));
			}
			set
			{
				Utils.UpdateFlags(ref mReportFlags, (uint)eExtReportFlags.DistribHideAmountAnsweredCol, value);
			}
		}
		[CodeGen]
		public bool DistribHideAverageInNumeric
		{
			get
			{
				return (Utils.IsFlagSet(mReportFlags, (uint)eExtReportFlags.DistribHideAverageInNumeric));
			}
			set
			{
				Utils.UpdateFlags(ref mReportFlags, (uint)eExtReportFlags.DistribHideAverageInNumeric, value);
			}
		}
		[CodeGen]
		public bool DistribHideStdInNumeric
		{
			get
			{
				return (Utils.IsFlagSet(mReportFlags, (uint)eExtReportFlags.DistribHideStdInNumeric));
			}
			set
			{
				Utils.UpdateFlags(ref mReportFlags, (uint)eExtReportFlags.DistribHideStdInNumeric, value);
			}
		}
		[CodeGen]
		public bool DistribHideMedianInNumeric
		{
			get
			{
				return (Utils.IsFlagSet(mReportFlags, (uint)eExtReportFlags.DistribHideMedianInNumeric));
			}
			set
			{
				Utils.UpdateFlags(ref mReportFlags, (uint)eExtReportFlags.DistribHideMedianInNumeric, value);
			}
		}
		[CodeGen]
		public bool DistribIngoreFlippTable
		{
			get
			{
				return (Utils.IsFlagSet(mReportFlags, (uint)eExtReportFlags.DistribIngoreFlippTable));
			}
			set
			{
				Utils.UpdateFlags(ref mReportFlags, (uint)eExtReportFlags.DistribIngoreFlippTable, value);
			}
		}
		[CodeGen]
		public bool DistribNumericAsAmerican
		{
			get
			{
				return (Utils.IsFlagSet(mReportFlags, (uint)eExtReportFlags.DistribNumericAsAmerican));
			}
			set
			{
				Utils.UpdateFlags(ref mReportFlags, (uint)eExtReportFlags.DistribNumericAsAmerican, value);
			}
		}
		[CodeGen]
		public bool DistribShowDoNotReportAnswersAsOthers
		{
			get
			{
				return (Utils.IsFlagSet(mReportFlags, (uint)eExtReportFlags.DistribShowDoNotReportAnswersAsOthers));
			}
			set
			{
				Utils.UpdateFlags(ref mReportFlags, (uint)eExtReportFlags.DistribShowDoNotReportAnswersAsOthers, value);
			}
		}
		
		[CodeGen]
		public bool DistribHidePctAnswersCol
		{
			get
			{
				return (Utils.IsFlagSet(mReportFlags, (uint)eExtReportFlags.DistribHidePctAnswersCol));
			}
			set
			{
				Utils.UpdateFlags(ref mReportFlags, (uint)eExtReportFlags.DistribHidePctAnswersCol, value);
			}
		}
		[CodeGen]
		public bool DistribHidePctAnsweredCol
		{
			get
			{
				return (Utils.IsFlagSet(mReportFlags, (uint)eExtReportFlags.DistribHidePctAnsweredCol));
			}
			set
			{
				Utils.UpdateFlags(ref mReportFlags, (uint)eExtReportFlags.DistribHidePctAnsweredCol, value);
			}
		}
		[CodeGen]
		public bool DistribHideTotalCol
		{
			get
			{
				return (Utils.IsFlagSet(mReportFlags, (uint)eExtReportFlags.DistribHideTotalCol));
			}
			set
			{
				Utils.UpdateFlags(ref mReportFlags, (uint)eExtReportFlags.DistribHideTotalCol, value);
			}
		}
		[CodeGen]
		public bool DistribHideTotalRow
		{
			get
			{
				return (Utils.IsFlagSet(mReportFlags, (uint)eExtReportFlags.DistribHideTotalRow));
			}
			set
			{
				Utils.UpdateFlags(ref mReportFlags, (uint)eExtReportFlags.DistribHideTotalRow, value);
			}
		}
		[CodeGen]
		public bool DistribHideAvgCol
		{
			get
			{
				return (Utils.IsFlagSet(mReportFlags, (uint)eExtReportFlags.DistribHideAvgCol));
			}
			set
			{
				Utils.UpdateFlags(ref mReportFlags, (uint)eExtReportFlags.DistribHideAvgCol, value);
			}
		}
		[CodeGen]
		public bool DoNotBreakToRangesDistrib
		{
			get
			{
				// Despite its Distrib name, this bit is kept in mLogicFlags rather than
				// mReportFlags.
				return IsLogicFlagOn(eLogicFlags.DoNotBreakToRangesDistrib);
			}
			set
			{
				SetLogicFlag(eLogicFlags.DoNotBreakToRangesDistrib, value);
			}
		}
		[CodeGen]
		public bool DistribSortByDefault
		{
			get
			{
				return (Utils.IsFlagSet(mReportFlags, (uint)eExtReportFlags.DistribSortByDefault));
			}
			set
			{
				Utils.UpdateFlags(ref mReportFlags, (uint)eExtReportFlags.DistribSortByDefault, value);
			}
		}
		[CodeGen]
		public bool DistribAlwaysIncludeAnswersWithLowPercent
		{
			get
			{
				return (Utils.IsFlagSet(mReportFlags, (uint)eExtReportFlags.DistribAlwaysIncludeAnswersWithLowPercent));
			}
			set
			{
				Utils.UpdateFlags(ref mReportFlags, (uint)eExtReportFlags.DistribAlwaysIncludeAnswersWithLowPercent, value);
			}
		}
		[CodeGen]
		public bool DistribIncludeAnswersNotFromTopSelected
		{
			get
			{
				return (Utils.IsFlagSet(mReportFlags, (uint)eExtReportFlags.DistribIncludeAnswersNotFromTopSelected));
			}
			set
			{
				Utils.UpdateFlags(ref mReportFlags, (uint)eExtReportFlags.DistribIncludeAnswersNotFromTopSelected, value);
			}
		}
		
		[CodeGen]
		public bool DoNotReview
		{
			get
			{
				return IsLogicFlagOn(eLogicFlags.DoNotReview);
			}
			set
			{
				SetLogicFlag(eLogicFlags.DoNotReview, value);
			}
		}
		[CodeGen]
		public bool ReportAsLongText
		{
			get
			{
				return IsLogicFlagOn(eLogicFlags.ReportAsLongText);
			}
			set
			{
				SetLogicFlag(eLogicFlags.ReportAsLongText, value);
			}
		}
		[CodeGen]
		public bool ReportUnMergeAnswers
		{
			get
			{
				return IsLogicFlagOn(eLogicFlags.ReportUnMergeAnswers);
			}
			set
			{
				SetLogicFlag(eLogicFlags.ReportUnMergeAnswers, value);
			}
		}
		[CodeGen]
		public bool CalcOnlyOneTime
		{
			get
			{
				return IsLogicFlagOn(eLogicFlags.CalcOnlyOneTime);
			}
			set
			{
				SetLogicFlag(eLogicFlags.CalcOnlyOneTime, value);
			}
		}
		[CodeGen]
		public bool TreatAsTimeSpan
		{
			get
			{
				return IsLogicFlagOn(eLogicFlags.TreatAsTimeSpan);
			}
			set
			{
				SetLogicFlag(eLogicFlags.TreatAsTimeSpan, value);
			}
		}
		[CodeGen]
		public bool KeepCounterTimes
		{
			get
			{
				return IsLogicFlagOn(eLogicFlags.KeepCounterTimes);
			}
			set
			{
				SetLogicFlag(eLogicFlags.KeepCounterTimes, value);
			}
		}
		[CodeGen]
		public bool CountersStartAsZero
		{
			get
			{
				return IsLogicFlagOn(eLogicFlags.CountersStartAsZero);
			}
			set
			{
				SetLogicFlag(eLogicFlags.CountersStartAsZero, value);
			}
		}
	
		[CodeGen]
		public bool OtherSpecAtEnd
		{
			get
			{
				return IsLogicFlagOn(eLogicFlags.OtherSpecAtEnd);
			}
			set
			{
				SetLogicFlag(eLogicFlags.OtherSpecAtEnd, value);
			}
		}

		/// <summary>
		/// CodeGen: SupportGlobalMax - Flag, Supports the question having a GlobalMax value.  
		/// </summary>
		[CodeGen]
		public bool SupportGlobalMax
		{
			get
			{
				return IsLogicFlagOn(eLogicFlags.SupportGlobalMax);
			}
			set
			{
				SetLogicFlag(eLogicFlags.SupportGlobalMax, value);
			}
		}
		[CodeGen]
		public bool MustReachGlobalMax
		{
			get
			{
				return IsLogicFlagOn(eLogicFlags.MustReachGlobalMax);
			}
			set
			{
				SetLogicFlag(eLogicFlags.MustReachGlobalMax, value);
			}
		}
		[CodeGen]
		public bool CalculateExpression
		{
			get
			{
				return IsLogicFlagOn(eLogicFlags.CalculateExpression);
			}
			set
			{
				SetLogicFlag(eLogicFlags.CalculateExpression, value);
			}
		}
		[CodeGen]
		/// <summary>
		/// Is this an automatically generated Question for a Chapter(Header or hidden)
		/// </summary>
		public bool IsChapterHeader
		{
			get
			{
				return IsLogicFlagOn(eLogicFlags.IsChapterHeader);
			}
			set
			{
				SetLogicFlag(eLogicFlags.IsChapterHeader, value);
			}
		}

		public string ToTimeText(DateTime inDateTime)
		{
			string retVal;
			if (this.NoSeconds)
				retVal = inDateTime.ToShortTimeString();
			else
				retVal = inDateTime.ToLongTimeString();
			return retVal;
		}

		private bool IsLogicFlagOn(eLogicFlags inLogicFlag)
		{
			// True if any bit of the given mask is set in mLogicFlags.
			return (this.mLogicFlags & (uint)inLogicFlag) != 0;
		}
		private void SetLogicFlag(eLogicFlags inLogicFlag, bool inOn)
		{
			// Writes only when the state differs, ORing the mask to set it and ANDing its
			// complement to clear it. Example: mLogicFlags 0101 binary, clearing 0100 gives 0001.
			if ( this.IsLogicFlagOn(inLogicFlag) != inOn )
			{
				if ( inOn )
					this.mLogicFlags |= (uint)inLogicFlag;
				else
					this.mLogicFlags &= ~(uint)inLogicFlag;
			}
		}
		private bool IsRenderingFlagOn(eRenderingFlags inRenderingFlag)
		{
			return (this.mRenderingFlags & (uint)inRenderingFlag) != 0;
		}
		private void SetRenderingFlag(eRenderingFlags inRenderingFlag, bool inOn)
		{
			if (this.IsRenderingFlagOn(inRenderingFlag) != inOn)
			{
				if (inOn)
					this.mRenderingFlags |= (uint)inRenderingFlag;
				else
					this.mRenderingFlags &= ~(uint)inRenderingFlag;
			}
		}



		public string GetTextShort(int inMaxLen)
		{
			// Shortens mText to inMaxLen characters through Utils.GetShortString.
			return SurveyToGo.Logic.Utils.GetShortString(mText,inMaxLen);
		}
		///<summary>
		/// Extra text for question designer usage only.
		/// <para> Can be any text. No parsing involved. </para>
		/// </summary>
		[CodeGenDefaultValue("")]
		public string ExtraQuesText
		{
			get
			{
				return mExtraQuesText;
			}
			set
			{
				mExtraQuesText = value;
			}
		}
		///<summary>
		/// Extra data for question designer usage only.
		/// <para> Can be any array of byte. </para>
		///</summary>
		public byte[] BinData
		{
			get
			{
				return mBinData;
			}
			set
			{
				mBinData = value;
			}
		}
		public string OtherSpecVarName
		{
			get
			{
				return mOtherSpecVarName;
			}
			set
			{
				mOtherSpecVarName = value;
			}
		}
		[CodeGen]
		/// <summary> 
		///Set to true if any answer within the Quesiton has the "OtherSpecify" set.
		///</summary>
		public bool HasOtherSpecify
		{
			get
			{
				// Reads through Answers, so types outside IsAnswersQuestion always get false.
				// Stops at the first other-specify answer.
				bool retVal = false;
				foreach (Answer ans in Answers)
				{
					if (ans.IsOtherSpecify)
					{
						retVal = true;
						break;
					}
				}
				return retVal;
			}
		}
		public static int AutoVarNameOffset
		{
			get
			{
				// Static and shared by every question. Changing it changes which names count as
				// automatic, so names built with the old offset are no longer recognized by mIdx
				// or ClearIndexAndVar.
				return sAutoVarNameOffset;
			}
			set
			{
				sAutoVarNameOffset = value;
			}
		}
		public static int DefaultYesCoding
		{
			get
			{
				// Read only by the mYesCoding field initializer, so a change affects questions
				// created afterwards and leaves existing ones alone.
				return sDefYesCoding;
			}
			set
			{
				sDefYesCoding = value;
			}
		}
		public static int DefaultNoCoding
		{
			get
			{
				return sDefNoCoding;
			}
			set
			{
				sDefNoCoding = value;
			}
		}
		public static string DefaultMissingValue
		{
			get
			{
				// Applied by SetDefaultsByType, that is, at construction and on every type reset.
				// The mMissingValue initializer uses its own literal.
				return sDefMissingValue;
			}
			set
			{
				sDefMissingValue = value;
			}
		}
		public static eMSExport DefaultMSExport
		{
			get
			{
				// Applied only to eqtMultiSelect questions, in SetDefaultsByType.
				return sDefMSExport;
			}
			set
			{
				sDefMSExport = value;
			}
		}

		#region ReportText

		///<summary> The Perf report text (empty = use ReportText) </summary>
		[CodeGen]
		
		public string PerfText
		{
			get
			{
				// The text falls back in three levels: mPerfText if set, otherwise ReportText,
				// which is mReportText if set and otherwise mText. Setting a value equal to the
				// current ReportText stores empty, so the perf text keeps following the report
				// text.
				string retVal = this.ReportText;
				if (mPerfText != string.Empty)
					retVal = mPerfText;
				return retVal;
			}
			set
			{
				if (this.ReportText != value)
					mPerfText = value;
				else
					mPerfText = string.Empty;
			}
		}
		///<summary> The report color - -1 = no color </summary>
		[CodeGen]
		public int ReportColor
		{
			get
			{
				return mReportColor;
			}
			set
			{
				mReportColor = value;
			}
		}
		///<summary> Rich text value of the object </summary>		
		[CodeGenDefaultValue("")]
		public string RTFText
		{
			get
			{
				return mRTFText;
			}
			set
			{
				mRTFText = value;
			}
		}
		///<summary> Hold the panel height </summary>		
		[CodeGenDefaultValue(-1)]
		public int TextPanelHeight
		{
			get
			{
				return mTextPanelHeight;
			}
			set
			{
				mTextPanelHeight = value;
			}
		}

		#endregion ReportText

		[CodeGen] 
		public eAmericanRenderMode AmericanRenderMode
		{
			set
			{
				// Clears the nine mutually exclusive layout bits, then sets those for the chosen
				// mode. RadioButtons, and any unlisted value, leave them all clear, which the
				// getter reads as RadioButtons.
				this.RenderAsButtons = false;
				this.RenderCombo= false;
				this.RenderAsLinks = false;
				this.RenderAsLinkCloud = false;
				this.RenderList  = false;
				this.AutoComplete  = false;
				this.AutoCompleteNotFullList = false;
				this.RenderAsTable = false;
				this.FlipTable = false;

				switch (value)
				{
					case eAmericanRenderMode.Combo:
						this.RenderCombo= true;
						break;
					case eAmericanRenderMode.List:
						this.RenderList  = true;
						break;
					case eAmericanRenderMode.Links:
						this.RenderAsLinks  = true;
						break;
					case eAmericanRenderMode.Cloud:
						this.RenderAsLinkCloud = true;
						break;
					case eAmericanRenderMode.AutoComplete:
						this.AutoComplete = true;
						break;
					case eAmericanRenderMode.AutoCompletePartial:
						this.AutoComplete = true;
						this.AutoCompleteNotFullList = true;
						break;
					case eAmericanRenderMode.Buttons:
						this.RenderAsButtons  = true;
						break;
					case eAmericanRenderMode.Table:
					case eAmericanRenderMode.FlippedTable:
						this.RenderAsTable = true;
						this.FlipTable = value == eAmericanRenderMode.FlippedTable;
						break;
				}
			}
			get
			{
				// Checks the bits in a fixed order: Combo, List, AutoComplete, Links, Cloud,
				// Buttons, then Table. If raw flags have several set, the earliest wins. FlipTable
				// only matters once RenderAsTable is set.
				eAmericanRenderMode retVal = eAmericanRenderMode.RadioButtons;
				if (this.RenderCombo)
					retVal = eAmericanRenderMode.Combo;
				else if (this.RenderList)
					retVal = eAmericanRenderMode.List;
				else if (this.AutoComplete)
					retVal = this.AutoCompleteNotFullList ? eAmericanRenderMode.AutoCompletePartial : eAmericanRenderMode.AutoComplete;
				else if (this.RenderAsLinks)
					retVal = eAmericanRenderMode.Links;
				else if (this.RenderAsLinkCloud)
					retVal = eAmericanRenderMode.Cloud;
				else if (this.RenderAsButtons)
					retVal = eAmericanRenderMode.Buttons;
				else if (this.RenderAsTable)
				{
					retVal = eAmericanRenderMode.Table;
					if (this.FlipTable)
						retVal = eAmericanRenderMode.FlippedTable;
				}
				return retVal;
			}
		}
		[CodeGenDefaultValue("")]
		public string Comment
		{
			get
			{
				return mComment;
			}
			set
			{
				mComment = value;
			}
		}
		[CodeGenDefaultValue("")]
		public string CustomQuestionLink
		{
			set
			{
				// Storing the link splits it straight away into attachment ID, DLL name and class
				// name. Each of those setters rebuilds the link, so the four properties stay
				// consistent.
				mCustomQuestionLink = value;
				this.SplitToCustomQuestion();
			}
			get
			{
				return mCustomQuestionLink;
			}
		}
		[CodeGenDefaultValue("")]
		public string ScoreName
		{
			set
			{
				// Null is stored as an empty string, so the getter never returns null. ListSource,
				// ListDisplay and ListValue do the same.
				mScoreName = value == null ? string.Empty : value;
			}
			get
			{
				return mScoreName;
			}
		}
		[CodeGenDefaultValue(0)]
		public int Weight
		{
			get
			{
				return mWeight;
			}
			set
			{
				mWeight = value;
			}
		}
		[CodeGenDefaultValue("")]
		public string ListSource
		{
			set
			{
				mListSource = value == null ? string.Empty : value;
			}
			get
			{
				return mListSource;
			}
		}
		[CodeGenDefaultValue("")]
		public string ListDisplay
		{
			set
			{
				mListDisplay = value == null ? string.Empty : value;
			}
			get
			{
				return mListDisplay;
			}
		}
		[CodeGenDefaultValue("")]
		public string ListValue
		{
			set
			{
				mListValue = value == null ? string.Empty : value;
			}
			get
			{
				return mListValue;
			}
		}
		[CodeGenDefaultValue(1)]
		public int NumOfColumns
		{
			set
			{
				mNumOfColumns = value;
			}
			get
			{
				// Zero or negative values read as 1. The raw value is kept, but column 59 reads it
				// through this getter, so a stored 0 is saved as 1.
				if (this.mNumOfColumns < 1)
					return 1;
				return mNumOfColumns;
			}
		}
		[CodeGenDefaultValue(0)]
		public int TopicPercentage
		{
			get
			{
				return mTopicPercentage;
			}
			set
			{
				mTopicPercentage = value;
			}
		}

		[CodeGenDefaultValue(0)]
		public int AnswerPanelHeight
		{
			get
			{
				return mAnswerPanelHeight;
			}
			set
			{
				mAnswerPanelHeight = value;
			}
		}
		[CodeGenDefaultValue(-1)]
		public int ScaleID
		{
			get
			{
				// -1 means the answers are not linked to a survey scale. SetQuestionAnswerScale
				// sets and clears it, and the answer translation methods pass it along.
				return mScaleID;
			}
			set
			{
				mScaleID = value;
			}
		}
		[CodeGenDefaultValue(-1)]
		public int TopicScaleID
		{
			get
			{
				return mTopicScaleID;
			}
			set
			{
				mTopicScaleID = value;
			}
		}
		[CodeGenDefaultValue(0u)]
		public uint RenderingFlags3
		{
			get
			{
				return mRenderingFlags3;
			}
			set
			{
				mRenderingFlags3 = value;
			}
		}
		[CodeGenDefaultValue(-1)]
		public int DisplayColor
		{
			get
			{
				return mDisplayColor;
			}
			set
			{
				mDisplayColor = value;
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
		[CodeGen]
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
		[CodeGen]
		public int NextTopicID
		{
			get
			{
				return mNextTopicID;
			}
			set
			{
				mNextTopicID = value;
			}
		}
		[CodeGenDefaultValue(-1)]
		public int ListSourceID
		{
			get
			{
				return mListSourceID;
			}
			set
			{
				mListSourceID = value;
			}
		}

		[CodeGen]
		public string ReportTitle
		{
			get
			{
				return mReportTitle;
			}
			set
			{
				mReportTitle = value;
			}
		}

		[CodeGen]
		public int ReportIndex
		{
			get
			{
				// -1 means no override: the report index follows the question's 1-based position.
				if (this.mReportIndex != -1)
					return this.mReportIndex;
				else
					return this.mIdx + 1;
			}
			set
			{
				// While there is no override, a value equal to mIdx + 1 is not stored, so the
				// index keeps following the position. Example: mIdx 4, setting 5 keeps -1 and
				// setting 7 stores 7. Once an override exists, any value is stored, and -1 returns
				// to following the position.
				if (this.mReportIndex == -1)
				{
					if (value != this.mIdx + 1)
						this.mReportIndex = value;
				}
				else
					this.mReportIndex = value;
			}
		}

		[CodeGen]
		public eCollectType CollectType
		{
			get
			{
				// Pictures takes priority if both private bits are somehow set.
				if (this.CollectPictures)
					return eCollectType.Picture;
				else if (this.CollectSounds)
					return eCollectType.Sound;
				else 
					return eCollectType.Unknown;
			}
			set
			{
				// Both bits are cleared first, so Unknown, or any unlisted value, leaves neither
				// set.
				this.CollectSounds = this.CollectPictures = false;
				switch(value)
				{
					case eCollectType.Picture:
						this.CollectPictures = true;
						break;
					case eCollectType.Sound:
						this.CollectSounds = true;
						break;
				}
			}
		}

		[CodeGen]
		public string OnChangeWebClientScript
		{
			get
			{
				return mWebClientScript;
			}
			set
			{
				mWebClientScript = value;
			}
		}
		[CodeGen]
		public bool HasWebClientScript
		{
			get
			{
				// True only for a non-null script that contains more than whitespace.
				return mWebClientScript != null && mWebClientScript.Trim() != string.Empty;
			}
		}
		[CodeGen]
		private string WebClientScript
		{
			get
			{
				return mWebClientScript;
			}
			set
			{
				mWebClientScript = value;
			}
		}

		private void SplitToCustomQuestion()
		{
			// Split always returns at least one element, and parts that are missing become empty.
			// "a;b" gives class name "", and anything past the third segment, as in "a;b;c;d", is
			// dropped.
			string[] parts = mCustomQuestionLink.Split(';');
			mCustomQuestionAttachID = parts.Length > 0 ? parts[0] : string.Empty;
			mCustomQuestionDllName = parts.Length > 1 ? parts[1] : string.Empty;
			mCustomQuestionClassName = parts.Length > 2 ? parts[2] : string.Empty;
		}
		[CodeGenDefaultValue("")]
		public string Attachments
		{
			get
			{
				return mAttachments;
			}
			set
			{
				mAttachments = value;
			}
		}
		private void JoinCustomQuestion()
		{
			// Always writes three parts joined by two separators. Example: link "a;b" then setting
			// the class name to "C" gives "a;b;C".
			mCustomQuestionLink = string.Format("{0};{1};{2}", mCustomQuestionAttachID, mCustomQuestionDllName, mCustomQuestionClassName);
		}
		[CodeGen]
		public string CustomQuestionAttachID
		{
			get
			{
				return mCustomQuestionAttachID;
			}
			set
			{
				mCustomQuestionAttachID = value;
				this.JoinCustomQuestion();
			}
		}
		[CodeGen]
		public string CustomQuestionDllName
		{
			get
			{
				return mCustomQuestionDllName;
			}
			set
			{
				mCustomQuestionDllName = value;
				this.JoinCustomQuestion();
			}
		}
		[CodeGen]
		public string CustomQuestionClassName
		{
			get
			{
				return mCustomQuestionClassName;
			}
			set
			{
				mCustomQuestionClassName = value;
				this.JoinCustomQuestion();
			}
		}
		[CodeGen]
		public Chapter ScoringChapter
		{
			get
			{
				return this.Chapter.ScoringChapter;
			}
		}
		[CodeGen]
		public Chapter ReportChapter
		{
			get
			{
				return this.Chapter.ReportChapter;
			}
		}
		[CodeGen]
		public Chapter Chapter
		{
			get
			{
				// The chapter is resolved lazily through mSurvey by mChapterID. A null result is
				// not cached, so each read retries the lookup.
				if (mChapter == null)
					mChapter = mSurvey.GetChapterByID(mChapterID);
				return mChapter;
			}
			set
			{
				// Removes the question from the previous chapter's Questions list and records the
				// new chapter's ID. Reading mChapter.ID requires a non-null value.
				if (mChapter != value)
				{
					if (mChapter != null)
						mChapter.Questions.Remove(this);
					mChapter = value;
					mChapterID = mChapter.ID;
				}
			}
		}
		[CodeGen]
		public bool CanExportAsText
		{
			get
			{
				bool ret = false;
				switch(this.mQuestionType)
				{
					case eQuestionType.eqtAmerican:
					case eQuestionType.eqtMultiTopics:
						ret = true;
						break;
				}

				return ret;
			}
		}
		[CodeGen]
		public bool WeightApplicable
		{
			get
			{
				bool ret = false;
				switch(this.mQuestionType)
				{
					case eQuestionType.eqtAmerican:
					case eQuestionType.eqtNumeric:
					case eQuestionType.eqtScale:
					case eQuestionType.eqtMatrix:
					case eQuestionType.eqtMultiTopics:
					case eQuestionType.eqtExpression:
						ret = true;
						break;
				}

				return ret;
			}
		}
		[CodeGenDefaultValue(0)]
		public int ImageTextProps
		{
			get
			{
				return mImageTextProps;
			}
			set
			{
				mImageTextProps = value;
			}
		}
		[CodeGenDefaultValue("")]
		public string Instructions
		{
			get
			{
				return mInstructions;
			}
			set
			{
				mInstructions = value;
			}
		}
		[CodeGenDefaultValue(-1)]
		public int InstructionsColor
		{
			get
			{
				return mInstructionsColor;
			}
			set
			{
				mInstructionsColor = value;
			}
		}
		[CodeGen]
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
		[CodeGen]
		public int ImageAlign
		{
			get
			{
				// Defaults to 64 when bits 0–10 are all zero. Example: ImageTextProps 0 reads 64,
				// and after ImageAlign = 4 the props value is 4.
				int retVal = 64;
				try
				{
					int align = this.ImageTextProps & kMaskImageAlign;
					if (align != 0)
						retVal = align;
				}
				catch
				{}
				return retVal;
			}
			set
			{
				// Clears bits 0–10 and then ORs the value unshifted, so a value above 2047 would
				// also set bits in the text-alignment field.
				this.ImageTextProps &= ~kMaskImageAlign;
				this.ImageTextProps |= value;
			}
		}
		[CodeGen]
		public int TextAlign
		{
			get
			{
				// Takes bits 11–21 and shifts them down by 11, defaulting to 16 when they are
				// zero. Example: props 4 + (32 << 11) = 65540 gives TextAlign 32 while ImageAlign
				// still reads 4.
				int retVal = 16;
				try
				{
					int align = this.ImageTextProps & kMaskTextAlign;
					align >>= 11;
					if (align != 0)
						retVal = align;
				}
				catch
				{}
				return retVal;
			}
			set
			{
				this.ImageTextProps &= ~kMaskTextAlign;
				// Clears the field, then places the value at bit 11. Only values up to 2047 fit
				// within the mask.
				this.ImageTextProps |= value << 11;
			}
		}
		[CodeGen]
		public int TextImageRelation
		{
			get
			{
				// Takes bits 22–25 shifted down by 22. There is no default substitution, so clear
				// bits read as 0.
				int retVal = 0;
				try
				{
					int relation = this.ImageTextProps & kMaskTextImageRelation;
					relation >>= 22;
					retVal = relation;
				}
				catch
				{}
				return retVal;
			}
			set
			{
				this.ImageTextProps &= ~kMaskTextImageRelation;
				// Adds after clearing the field, which equals ORing as long as the value fits in
				// four bits.
				this.ImageTextProps += value << 22;
			}
		}
		
		///<summary> </summary>
		protected static int sAutoVarNameOffset = 1;
		protected static int sDefYesCoding = 1;
		protected static int sDefNoCoding = 0;
		protected static string sDefMissingValue = "-1";
		protected static eMSExport sDefMSExport = eMSExport.Variable;
		protected string mMissingValue = "-1";
		/// <summary>
		/// Filled from the static default when the object is created, so each question keeps the
		/// default that was in force at that moment.
		/// </summary>
		protected string mYesCoding = sDefYesCoding.ToString();
		protected string mNoCoding = sDefNoCoding.ToString();
		protected string mExtraText1 = string.Empty;
		protected string mExtraText2 = string.Empty;
		protected bool mExtraBool1 = true;
		protected int mExtraInt1 = -1; 
		protected string mIrrelevantColText = string.Empty;
		protected string mReviewText = string.Empty;
		protected string mReportText = string.Empty;
		protected int mJumpInfo = kJumpInfo_Next;
		protected bool mExportable = true;
		protected string mTextHTML = string.Empty;
		protected bool mShowScaleNums = true;
		/// <summary>
		/// New questions start with auto-advance on; SetDefaultsByType restores the same starting
		/// point.
		/// </summary>
		protected uint mRenderingFlags = (uint)eRenderingFlags.AutoAdvanceAfterAnswer;
		protected string mExtraQuesText = string.Empty;
		/// <summary>
		/// Starts as a one-byte array rather than null; column 44 writes it back as byte[].
		/// </summary>
		protected byte[] mBinData = new byte[1];
		protected int mFreeTextLimit = -1;
		protected int mNumTopicsInPage = 1;
		/// <summary>
		/// -1 until column 50 or the Chapter setter assigns it. The Chapter getter looks chapters
		/// up by this value.
		/// </summary>
		protected int mChapterID = -1;
		protected string mComment = string.Empty;
		protected string mCustomQuestionLink = string.Empty;
		protected string mAttachments = string.Empty;
		protected string mCustomQuestionAttachID = string.Empty;
		protected string mCustomQuestionDllName = string.Empty;
		protected string mCustomQuestionClassName = string.Empty;
		protected string mScoreName = string.Empty;
		protected string mListSource = string.Empty;
		protected string mListDisplay = string.Empty;
		protected string mListValue = string.Empty;
		protected int mNumOfColumns = 1;
		private string mWebClientScript = string.Empty;
		protected int mScaleID = -1;
		protected int mListSourceID = -1;
		protected string mReportTitle = string.Empty;
		protected int mReportIndex = -1;
		protected string mPerfText = string.Empty;
		protected int mReportColor = -1;
		protected string mRTFText = string.Empty;
		protected int mTextPanelHeight = -1;
		protected int mTopicScaleID = -1;
		protected int mDisplayColor = -1;
		protected bool mIsActive = true;

		#endregion Public properties

		#region Instruction Text

		protected string mInstructions = string.Empty;
		protected int mInstructionsColor = -1;
		[CodeGen]
		public string TranslatedInstructionText
		{
			set
			{
				// Stored by the survey under the Description sub-type. Instructions is passed as
				// the base text when no translation is returned.
				this.mSurvey.SetTranslatedText(this, value, eSurveyTextSubType.Description);
			}
			get
			{
				return this.mSurvey.GetTranslatedText(this, this.Instructions, eSurveyTextSubType.Description);
			}
		}

		#endregion Instruction Text

		#region Multi lang

		[CodeGen]
		public string TranslatedText
		{
			set
			{
				this.mSurvey.SetTranslatedText(this, value, eSurveyTextSubType.PlainText);
			}
			get
			{
				// The survey receives mText as the base text and returns the translation for the
				// active language or that base. The Translated* properties below follow the same
				// pattern with their own sub-types.
				return this.mSurvey.GetTranslatedText(this, this.mText, eSurveyTextSubType.PlainText);
			}
		}

		[CodeGen]
		public string TranslatedHtmlText
		{
			set
			{
				this.mSurvey.SetTranslatedText(this, value, eSurveyTextSubType.HTML);
			}
			get
			{
				return this.mSurvey.GetTranslatedText(this, this.TextHTML, eSurveyTextSubType.HTML);
			}
		}

		[CodeGen]
		public string TranslatedRtfText
		{
			set
			{
				this.mSurvey.SetTranslatedText(this, value, eSurveyTextSubType.Rtf);
			}
			get
			{
				return this.mSurvey.GetTranslatedText(this, this.RTFText, eSurveyTextSubType.Rtf);
			}
		}
		///<summary> CloneS the all translations. </summary>
		public bool CloneAllTranslations(int inNewQuestionID, bool inFullClone)
		{
			bool retVal = false;
			// Question-level translations are always cloned, and only their result is returned. A
			// full clone also copies each answer's and topic's translations, keyed by its own ID
			// and the new question ID.
			retVal = this.mSurvey.CloneAllTranslation(this, inNewQuestionID);
			if (inFullClone)
			{
				foreach (Answer ans in GetRealAnswers())
					ans.CloneAllTranslations(ans.ID, inNewQuestionID, eSurveyTextItemType.Answers);
				foreach (Topic top in GetRealTopics())
					top.CloneAllTranslations(top.ID, inNewQuestionID, eSurveyTextItemType.Topic);
			}
			return retVal;
		}
		///<summary> Removes the translations. </summary>
		///<param name="inFullremove"> The flag to call full remove that calls to children too. </param>
		public bool RemoveTranslations(bool inFullremove)
		{
			bool retVal = false;
			// -1 is passed as the second key for the question's own texts. The answer and topic
			// removals under full removal do not affect the result.
			retVal = this.mSurvey.RemoveTranslationText(this.ID, -1, eSurveyTextItemType.Question);

			if (inFullremove)
			{
				this.mSurvey.RemoveTranslationText(this.ID, eSurveyTextItemType.Answers);
				this.mSurvey.RemoveTranslationText(this.ID, eSurveyTextItemType.Topic);
			}
			return retVal;
		}
		[CodeGen]
		public string TranslatedLowerText
		{
			set
			{
				this.mSurvey.SetTranslatedText(this, value, eSurveyTextSubType.LowerText);
			}
			get
			{
				return this.mSurvey.GetTranslatedText(this, this.mLowerText, eSurveyTextSubType.LowerText);
			}
		}
		[CodeGen]
		public string TranslatedUpperText
		{
			set
			{
				this.mSurvey.SetTranslatedText(this, value, eSurveyTextSubType.UpperText);
			}
			get
			{
				return this.mSurvey.GetTranslatedText(this, this.mUpperText, eSurveyTextSubType.UpperText);
			}
		}
		///<summary>
		/// Access to translated irrelevant question text.
		///</summary>
		[CodeGen]
		public string TranslatedIrrelevantColText
		{
			set
			{
				this.mSurvey.SetTranslatedText(this, value, eSurveyTextSubType.IrrelevantColumn);
			}
			get
			{
				return this.mSurvey.GetTranslatedText(this, this.IrrelevantColText, eSurveyTextSubType.IrrelevantColumn);
			}
		}
		///<summary>
		/// Access to translated total question text.
		///</summary>
		[CodeGen]
		public string TranslatedTotalText
		{
			set
			{
				this.mSurvey.SetTranslatedText(this, value, eSurveyTextSubType.TotalText);
			}
			get
			{
				// The base text comes from TotalGlobalMax, which is mLowerText.
				// TranslatedLowerText uses the same text under a different sub-type, and
				// TranslatedRemainText likewise uses mUpperText.
				return this.mSurvey.GetTranslatedText(this, this.TotalGlobalMax, eSurveyTextSubType.TotalText);
			}
		}
		///<summary>
		/// Access to translated remaining question text.
		///</summary>
		[CodeGen]
		public string TranslatedRemainText
		{
			set
			{
				this.mSurvey.SetTranslatedText(this, value, eSurveyTextSubType.RemainText);
			}
			get
			{
				return this.mSurvey.GetTranslatedText(this, this.RemainGlobalMaxText, eSurveyTextSubType.RemainText);
			}
		}
		#endregion

		#region Constructors

		/// <summary>
		/// A question with no survey defaults to eqtYesNo; the Survey setter ignores null.
		/// </summary>
		public Question(): this(null, eQuestionType.eqtYesNo)
		{}
		public Question(Survey inSurvey): this(inSurvey, eQuestionType.eqtYesNo)
		{}
		public Question(Survey inSurvey, eQuestionType inQuestionType)
		{
			// The survey is set first so SurveyID is filled in. Reset then applies text defaults
			// and SetDefaultsByType. For MultiSelect and Rating that reads Answers.Count, which
			// runs the lazy Load and creates the three collections without a DataSet.
			this.Survey = inSurvey;
			mQuestionType = inQuestionType;
			Reset();
		}

		#endregion Constructors

		#region Public functions

		public static Question CreateChapterHeader(Chapter inChapter, int inIdx)
		{
			// The header is a NoQuestion item that copies the chapter's current translated text
			// and RTF/panel settings once; later chapter edits are not reflected.
			Question header = new Question(inChapter.Survey, eQuestionType.eqtNoQuestion);
			header.mText = inChapter.TranslatedText;
			header.TextHTML = inChapter.TextHTML;
			header.RTFText = inChapter.RTFText;
			header.INTERNALHasRTF = inChapter.INTERNALHasRTF;
			header.INTERNALDontUseRTF = inChapter.INTERNALDontUseRTF;
			header.TextPanelHeight = inChapter.TextPanelHeight;
			// Setting the index before the ID gives the header automatic names ("Q_{idx+offset}",
			// "Q_{idx+offset}_S") and a numbered description through the mIdx setter.
			header.mIdx = inIdx;
			header.IsChapterHeader = true;
			// The ID is derived from the chapter's ID by multiplying it by -10, and -1 is kept as
			// is. Example: chapter 3 gives ID -30 and ShortID "qu_-030".
			header.ID = inChapter.ID == -1 ? -1 : inChapter.ID * -10;
			header.DoNotUseSurveyRTL = inChapter.DoNotUseSurveyRTL;
			header.mRightAlign = inChapter.RightAlign;
			header.DontRenderQuestion = inChapter.DontRender;
			// The header starts a new page only if the chapter does, and the chapter is shown to
			// the surveyor and is not QAOnly.
			header.QuesStartsANewPage = inChapter.StartsANewPage && !inChapter.DoNotShowToSurveyor && !inChapter.QAOnly;
			return header;
		}
		public void ResetAllIsOtherSpec()
		{
			// Goes through Answers, so for types outside IsAnswersQuestion it only touches the
			// placeholder.
			foreach (Answer ans in this.Answers)
				ans.IsOtherSpecify = false;
		}
		public void SetDefaultsByType()
		{
			// The missing value comes from the static default, and separate coding is on for the
			// multi-select style types. The logic flags and mRenderingFlags2 are wiped completely,
			// while mRenderingFlags3 keeps its value.
			mMissingValue = DefaultMissingValue;
			CodeAnsSepartly = (mQuestionType == eQuestionType.eqtMultiSelect ||	mQuestionType == eQuestionType.eqtMultiTopics || mQuestionType == eQuestionType.eqtMassiveMultiSelect);
			mLogicFlags = 0;
			// QuesStartsANewPage is read before mRenderingFlags is overwritten, so a page break
			// survives a type change. Every other rendering bit except AutoAdvanceAfterAnswer is
			// cleared.
			mRenderingFlags = (uint)(eRenderingFlags.AutoAdvanceAfterAnswer | (QuesStartsANewPage ? eRenderingFlags.StartsANewPage : 0));
			mRenderingFlags2 = 0;
			switch (this.mQuestionType)
			{
				case eQuestionType.eqtNumeric:
					mRangeMin = Decimal.Zero;
					mRangeMax = new decimal(100);
					ShowNumericPanel = true;
					break;
				case eQuestionType.eqtMultiSelect:
					mRangeMin = Decimal.Zero;
					// The range is set from the current answer count, read through the
					// lazy-loading Answers property. Example: 4 answers give RangeMin 0 and
					// RangeMax 4.
					mRangeMax = this.Answers.Count;
					// This can overwrite the separate-coding choice made above. With
					// DefaultMSExport left at Variable, both ExportBothWays and CodeAnsSepartly
					// end up false.
					this.MSExport = Question.DefaultMSExport;
					break;
				case eQuestionType.eqtRating:
					mRangeMin = Decimal.Zero;
					mRangeMax = this.Answers.Count;
					mCodeAnsSepartly = false;
					break;
				case eQuestionType.eqtCounters:
					mRangeMax = new decimal(99999);
					break;
				case eQuestionType.eqtScale:
				case eQuestionType.eqtMatrix:
					mRangeMax = new decimal(5);
					mRangeMin = Decimal.One;
					break;
				case eQuestionType.eqtExpression:
					// Expression questions start hidden and with calculation on. These two bits
					// are set after the flags were reset above, so they are not lost.
					this.DontRenderQuestion = true;
					this.CalculateExpression = true;
					break;
				case eQuestionType.eqtMultiTopics:
					this.RenderCombo  = true;
					break;
				case eQuestionType.eqtNoQuestion:
					AllowNull = true;
					break;
				case eQuestionType.eqtMultimedia:
					AllowNull = true;
					CollectType = eCollectType.Picture;
					break;
				case eQuestionType.eqtMultiNumeric:
					mRangeMin = Decimal.Zero;
					mRangeMax = new decimal(100);
					ShowNumericPanel = true;
					// The text gets a trailing space, replacing Reset's "Total:". GlobalMax 100 is
					// stored in mFreeTextLimit, the field FreeTextLimit also uses.
					mLowerText = "Total: ";
					this.GlobalMax = 100;
					break;
				case eQuestionType.eqtMultiText:
					this.SingleLineTextBox = true;
					break;
			}
		}
		public void Reset()
		{
			// Existing collections are cleared in place rather than replaced. mDescription, names
			// and IDs are kept. Ranges go back to 1..5 before SetDefaultsByType, which may change
			// them by type.
			if (mAnswers != null)
				mAnswers.Clear();
			if (mTopics != null)
				mTopics.Clear();
			if (mQuestionAttachments != null)
				mQuestionAttachments.Clear();
			mText = string.Empty;
			this.mRTFText = string.Empty;
			this.mExtraQuesText = string.Empty;
			// MultiNumeric questions use the lower and upper texts as their total and remaining
			// labels; TotalGlobalMax and RemainGlobalMaxText alias the same fields.
			if (this.QuestionType == eQuestionType.eqtMultiNumeric)
			{
				mLowerText = "Total:";
				mUpperText = "Remaining:";
			}
			else
			{
				mLowerText = "Low";
				mUpperText = "High";
			}
			mAllowFloat = false;
			mRangeMin = Decimal.One;
			mRangeMax = new decimal(5);
			DateTimeFormat = eDateTimeFormat.OnlyDate;
			SetDefaultsByType();
		}
		public void MakeSureIsLoaded()
		{
			// Runs Load if any of the three flags is false. Load replaces all three collections,
			// so unsaved items in an already-loaded collection are replaced too.
			if (!mLoaded || !mTopicsLoaded || !mQuestionAtatchmentsLoaded)
				Load();
		}
		public bool InitAnswers()
		{
			bool bRet = false;
			// Gives a fresh, empty collection marked as loaded, so GetRealAnswers will not load
			// over it. The topic and attachment flags are not set, and a later Load through them
			// would replace this collection, which is why SetQuestionAnswerScale calls
			// MakeSureIsLoaded first.
			mAnswers = new Answers(this);
			mLoaded = true;
			bRet = true;
			return bRet;
		}
		public bool InitTopics()
		{
			bool bRet = false;
			mTopics = new Topics(this);
			mTopicsLoaded = true;
			bRet = true;
			return bRet;
		}
		public bool InitQuestionAttachments()
		{
			bool bRet = false;
			mQuestionAttachments = new QuestionAttachments(this);
			mQuestionAtatchmentsLoaded = true;
			bRet = true;
			return bRet;
		}
		///<summary>
		/// Creates a copy of this question.
		/// <para> The copy does not contain owner abd nested </para>
		///</summary>
		public Question Clone()
		{
			// Creates a new question in the same survey, copies nested answers, topics and
			// attachments, and keeps the new question's own ID.
			return this.Clone(null, true);
		}
		///<summary>
		/// Creates a copy of this question.
		/// <para> The copy also done with nested members but without owner. </para>
		///</summary>
		public Question Clone(Question myCopy)
		{
			return this.Clone(myCopy, true);
		}
		///<summary>
		/// Creates a copy of this question.
		/// <para> The copy also done without nested members. and owner </para>
		/// <para> Survey ID and Question ID is preserved </para>
		///</summary>
		public Question Clone(Question myCopy, bool inWithNested)
		{
			return this.Clone(myCopy, inWithNested, false);
		}
		public Question Clone(Question myCopy, bool inWithNested, bool inKeepID)
		{
			// Field values are copied by CopyFields, then the target's own identity is put back:
			// its ID, unless inKeepID asks for this question's ID, its SurveyID and its variable
			// names. For a freshly built copy those names are null.
			if (myCopy == null)
				myCopy = new Question(mSurvey);
			int idTmpCopy = inKeepID ? this.ID : myCopy.ID;
			Guid surveyIdCopy = myCopy.SurveyID;
			string varCopy = myCopy.VariableName;
			string otherSpecVarCopy = myCopy.OtherSpecVarName;
			CopyFields(myCopy);
			myCopy.ID = idTmpCopy; 
			myCopy.SurveyID = surveyIdCopy;
			myCopy.VariableName = varCopy;
			myCopy.OtherSpecVarName = otherSpecVarCopy;
			// The source's names are adopted only if the target's survey reports them unique for
			// idTmpCopy; otherwise the target keeps the names it had. A copy with no survey always
			// takes the source names.
			if (myCopy.Survey != null)
			{
				if (myCopy.Survey.IsUniqueVarName(mVariableName, idTmpCopy))
					myCopy.mVariableName = mVariableName;
				if (myCopy.Survey.IsUniqueVarName(this.OtherSpecVarName, idTmpCopy))
					myCopy.OtherSpecVarName = this.OtherSpecVarName;
			}
			else
			{
				myCopy.mVariableName = mVariableName;
				myCopy.OtherSpecVarName = this.OtherSpecVarName;
			}
			// All three Init calls mark every collection as loaded, so later access on the copy
			// never runs Load over the cloned children. Answers are cloned through GetRealAnswers,
			// whatever the question type.
			if (inWithNested)
			{
				myCopy.InitAnswers();
				foreach (Answer dAns in this.GetRealAnswers())
					myCopy.GetRealAnswers().Add(dAns.Clone(null, true));

				myCopy.InitQuestionAttachments();
				foreach (QuestionAttachment dQuestAtach in this.QuestionAttachments)
					myCopy.QuestionAttachments.Add(dQuestAtach.Clone());

				myCopy.InitTopics();
				Topic newTopic;
				// A MassiveMultiSelect whose list is still packed in ExtraQuesText has no topic
				// objects cloned. When the list exists only as topic objects, the copy's
				// ExtraQuesText is cleared so it holds just the objects.
				if (this.mQuestionType != eQuestionType.eqtMassiveMultiSelect || this.ExtraQuesText == string.Empty)
				{
					if (this.GetRealTopics().Count > 0)
					{
						if (this.mQuestionType == eQuestionType.eqtMassiveMultiSelect)
							myCopy.ExtraQuesText = string.Empty;
						foreach (Topic dTopic in this.GetRealTopics())
						{
							newTopic = new Topic(myCopy);
							myCopy.GetRealTopics().Add(dTopic.Clone(newTopic, true));
						}//foreach
					}
				}
			}//if
			// The children were added after the first assignment. Setting the ID again stamps it
			// onto every new answer, topic and attachment, and restores it if myCopy is this same
			// object.
			myCopy.ID = idTmpCopy;  // we set ID again in case we made a copy of myself
			// The survey is adopted only if the copy has none of its own.
			if (myCopy.mSurvey == null)
				myCopy.mSurvey = mSurvey;
			return myCopy;
		}//Clone()

		public int ChapterID
		{
			set
			{
				this.mChapterID = value;
			}
			get
			{
				return this.mChapterID;
			}
		}

		public void SetQuestionAnswerScale(int inScaleID, bool inUseAnswerProps)
		{
			// A valid positive scale ID rebuilds the answers from the scale. Zero, a negative ID
			// or an unknown scale takes the unlink path in the else branch.
			SurveyScale scale = null;
			if (inScaleID > 0)
				scale = mSurvey.SurveyScales.GetScaleByID(inScaleID);
			// The old answers and their active count are captured before InitAnswers swaps in a
			// new empty collection.
			Answers myAns = GetRealAnswers();
			int lastActiveIndex = myAns.GetActiveAnswersCount();
			int thisIndex = 0;
			if (scale != null)
			{
				// Old answer properties are reused when asked for or when the same scale is linked
				// again. Matching is by position: scale answer k takes ShortID, variable name,
				// exclusivity, other-specify and image settings from old answer k while k is below
				// the old active count. Example: 3 active old answers and 5 scale answers, so the
				// last two get default ShortIDs.
				bool SameID = inScaleID == this.ScaleID;
				bool UseAnswerProps = (inUseAnswerProps || SameID) && GetRealAnswers() != null;
				this.ScaleID = scale.ScaleID;
				this.MakeSureIsLoaded();
				this.InitAnswers();
				Answer newAns;
				Answer thisAns;
				foreach (Answer sAns in scale.Answers)
				{
					thisAns = UseAnswerProps && thisIndex < lastActiveIndex ? myAns[thisIndex] : null;
					newAns = sAns.Clone(null, true);
					// The cloned scale name is cleared. It is then either taken from the old
					// answer or left null for automatic naming.
					newAns.VariableName = null;
					newAns.OriginalScaleID = scale.ScaleID;

					if (thisAns != null)
					{
						newAns.ShortID = thisAns.ShortID;
						newAns.VariableName = thisAns.VariableName;
						newAns.IsExclusive = thisAns.IsExclusive;
						newAns.IsOtherSpecify = thisAns.IsOtherSpecify;
						newAns.KeepTextBoxInSameLine = thisAns.KeepTextBoxInSameLine;
						newAns.AnswerImageInheritProps = thisAns.AnswerImageInheritProps;
						newAns.ImageId = thisAns.ImageId;
						newAns.ImageTextProps = thisAns.ImageTextProps;
					}
					else
						newAns.ShortID = newAns.DefaultShortID;
					GetRealAnswers().Add(newAns);
					thisIndex++;
				}//foreach
				try
				{
					// RangeMax becomes the scale's active answer count, and RangeMin is pulled
					// down if it is now higher. Example: 3 active answers with RangeMin 5 gives
					// 3..3. Errors are swallowed.
					this.RangeMax = (decimal)scale.Answers.GetActiveAnswersCount();
					if (this.RangeMax < this.RangeMin)
						this.RangeMin = this.RangeMax;
				}
				catch
				{}
			}
			else
			{
				// When unlinking from a known scale, each scale answer's translations are copied
				// under this question's ID. OriginalScaleID is cleared, ScaleID goes back to -1,
				// and the next answer ID is recomputed from the answers.
				if (this.ScaleID > 0)
				{
					scale = mSurvey.SurveyScales.GetScaleByID(ScaleID);
					if (scale != null)
					{
						foreach (Answer ans in scale.Answers)
							ans.CloneAllTranslations(ans.ID, this.ID, eSurveyTextItemType.Answers);
					}
				}
				foreach (Answer ans in this.Answers)
					ans.OriginalScaleID = -1;
				this.ScaleID = -1;
				this.FixNextAnswerID();
			}
		}
		private int CalcMaxAnswerID()
		{
			// The result is never below 0, so an empty list, or one with only negative IDs, makes
			// the next ID 1. Example: IDs 1, 4 and 2 give 4, so NextAnswerID becomes 5.
			int retval = 0;
			foreach (Answer ans in this.Answers)
				retval = Math.Max(ans.ID, retval);
			return retval;
		}
		public void FixNextAnswerID()
		{
			this.NextAnswerID = this.CalcMaxAnswerID() + 1;
		}
		public void REIDANSWERS()
		{
			// Runs only when the answers are not linked to a scale, so scale answers keep the
			// scale's IDs. The first answer with a given ID keeps it, and later duplicates get
			// fresh IDs above the current maximum. Example: 1, 2, 2, 3 becomes 1, 2, 4, 3 and
			// NextAnswerID becomes 5.
			if (this.ScaleID == -1)
			{
				int nextID = this.CalcMaxAnswerID() + 1;
				System.Collections.Generic.List<int> testIDs = new System.Collections.Generic.List<int>();
				foreach (Answer ans in this.Answers)
				{
					if (testIDs.Contains(ans.ID))
					{
						ans.ID = nextID++;
					}	
					else
					{
						testIDs.Add(ans.ID);
					}
				}
				this.NextAnswerID = nextID;
			}
		}
		private int CalcMaxTopicID()
		{
			int retval = 0;
			foreach (Topic top in this.Topics)
				retval = Math.Max(top.ID, retval);
			return retval;
		}
		public void FixNextTopicID()
		{
			this.NextTopicID = this.CalcMaxTopicID() + 1;
		}
		public void REIDTOPICS()
		{
			if (this.TopicScaleID == -1)
			{
				int nextID = this.CalcMaxTopicID() + 1;
				System.Collections.Generic.List<int> testIDs = new System.Collections.Generic.List<int>();
				foreach (Topic top in this.Topics)
				{
					if (testIDs.Contains(top.ID))
					{
						top.ID = nextID++;
					}	
					else
					{
						testIDs.Add(top.ID);
					}
				}
				this.NextTopicID = nextID;
			}
		}

		public void SetQuestionTopicScale(int inScaleID, bool inUseTopicsProps)
		{
			// Builds topics from the scale's answers, or unlinks when the ID is 0, negative or
			// unknown, mirroring SetQuestionAnswerScale.
			SurveyScale scale = null;
			if (inScaleID > 0)
				scale = mSurvey.SurveyScales.GetScaleByID(inScaleID);
			if (scale != null)
			{
				bool SameID = inScaleID == this.TopicScaleID;
				bool UseAnswerProps = (inUseTopicsProps || SameID) && GetRealTopics() != null;
				// The old topics are captured before InitTopics replaces them. Unlike the answer
				// version, matching here compares against the count of all old topics, active or
				// not.
				Topics myAns = GetRealTopics();
				this.TopicScaleID = scale.ScaleID;
				this.MakeSureIsLoaded();
				this.InitTopics();
				Topic newTop;
				Topic thisTop;
				int thisIndex = 0;
				foreach (Answer sAns in scale.Answers)
				{
					// Each new topic takes the scale answer's ID, its position as Index and the
					// scale ID as OriginalScaleID. It inherits ShortID and variable name from the
					// old topic at the same position when props are reused.
					thisTop = UseAnswerProps && thisIndex < myAns.Count ? myAns[thisIndex] : null;
					newTop = new Topic();
					newTop.ID = sAns.ID;
					newTop.OriginalScaleID = scale.ScaleID;
					// This also copies the scale answer's ShortID, which the branch below then
					// replaces with the old topic's ShortID or the default one.
					CopyFromAnswerToTopic(newTop, sAns);
					newTop.Index = thisIndex;
					newTop.VariableName = null;
					if (thisTop != null)
					{
						newTop.ShortID = thisTop.ShortID;
						newTop.VariableName = thisTop.VariableName;
					}
					else
						newTop.ShortID = newTop.DefaultShortID;
					GetRealTopics().Add(newTop);
					thisIndex++;
				}//foreach
			}
			else
			{
				// When unlinking from a known scale, its answer translations are copied as Topic
				// items under this question's ID. The next topic ID is then recomputed from the
				// current topics.
				if (this.TopicScaleID > 0)
				{
					scale = mSurvey.SurveyScales.GetScaleByID(TopicScaleID);
					if (scale != null)
					{
						foreach (Answer ans in scale.Answers)
							ans.CloneAllTranslations(ans.ID, this.ID, eSurveyTextItemType.Topic);
					}
				}
				foreach (Topic top in this.GetRealTopics())
					top.OriginalScaleID = -1;
				this.FixNextTopicID();
				this.TopicScaleID = -1;
			}
		}

		private static void CopyFromAnswerToTopic(Topic ioTopic, Answer inAnswer)
		{
			// Copies text, style, report texts and visibility/random settings field by field,
			// mapping DoNotReportAnswer to DoNotReportTopic. ID, Index, VariableName and Coding
			// are not copied; callers set those.
			ioTopic.Text = inAnswer.Text;
			ioTopic.TextHTML = inAnswer.TextHTML;
			ioTopic.ShortID = inAnswer.ShortID;
			//Props
			ioTopic.UseBold = inAnswer.UseBold;
			ioTopic.UseUnderline = inAnswer.UseUnderline;
			ioTopic.DisplayColor = inAnswer.DisplayColor;
			ioTopic.UseItalic = inAnswer.UseItalic;
			ioTopic.ShortID = inAnswer.ShortID;
			//Report Stuff
			ioTopic.ReportText = inAnswer.ReportText;
			ioTopic.ReviewText = inAnswer.ReviewText;
			ioTopic.PerfText = inAnswer.PerfText;
			ioTopic.ReportColor = inAnswer.ReportColor;
			ioTopic.IsHeader = inAnswer.IsHeader;
			ioTopic.Hidden = inAnswer.Hidden;
			ioTopic.NotSelectable = inAnswer.NotSelectable;
			ioTopic.DoNotRandom = inAnswer.DoNotRandom;
			ioTopic.DoNotRandomSubItems = inAnswer.DoNotRandomSubItems;
			ioTopic.DoNotReportTopic = inAnswer.DoNotReportAnswer;
			ioTopic.ULValue = inAnswer.ULValue;
			ioTopic.ULValueDec = inAnswer.ULValueDec;
			ioTopic.ULValueInt = inAnswer.ULValueInt;
			ioTopic.RandomGroup = inAnswer.RandomGroup;
		}
		public static void CopyFromTopicToAnswer(Answer ioAnswer, Topic inTopic)
		{
			// Mirrors CopyFromAnswerToTopic in the other direction, so the same field list must be
			// kept in both methods.
			ioAnswer.Text = inTopic.Text;
			ioAnswer.TextHTML = inTopic.TextHTML;
			ioAnswer.ShortID = inTopic.ShortID;
			//Props
			ioAnswer.UseBold = inTopic.UseBold;
			ioAnswer.UseUnderline = inTopic.UseUnderline;
			ioAnswer.DisplayColor = inTopic.DisplayColor;
			ioAnswer.UseItalic = inTopic.UseItalic;
			ioAnswer.ShortID = inTopic.ShortID;
			//Report Stuff
			ioAnswer.ReportText = inTopic.ReportText;
			ioAnswer.ReviewText = inTopic.ReviewText;
			ioAnswer.PerfText = inTopic.PerfText;
			ioAnswer.ReportColor = inTopic.ReportColor;
			ioAnswer.IsHeader = inTopic.IsHeader;
			ioAnswer.Hidden = inTopic.Hidden;
			ioAnswer.NotSelectable = inTopic.NotSelectable;
			ioAnswer.DoNotRandom = inTopic.DoNotRandom;
			ioAnswer.DoNotRandomSubItems = inTopic.DoNotRandomSubItems;
			ioAnswer.RandomGroup = inTopic.RandomGroup;
			ioAnswer.DoNotReportAnswer = inTopic.DoNotReportTopic;
			ioAnswer.ULValue = inTopic.ULValue;
			ioAnswer.ULValueDec = inTopic.ULValueDec;
			ioAnswer.ULValueInt = inTopic.ULValueInt;
		}

		public Answers Answers
		{
			get
			{
				// GetRealAnswers runs first, so lazy loading happens even for types that get the
				// placeholder. The placeholder is created once and reused. Items added to it are
				// not saved, because SaveNestedCollections uses GetRealAnswers.
				Answers retVal = this.GetRealAnswers();
				if (!IsAnswersQuestion)
				{
					if (mEmptyAnswers == null)
						mEmptyAnswers = new Answers(this);
					retVal = mEmptyAnswers;
				}
				return retVal;
			}
		}
		internal Answers GetRealAnswers()
		{
			// Load fills all three collections, not just the answers.
			if (!mLoaded)
				Load();
			return mAnswers;
		}

		/// <summary>
		/// Get a csv of the topics order list (by Index).
		/// </summary>
		/// <returns> obj as string of Topics id </returns>
		public string GetTopicsOrderString()
		{
			// Builds a comma list of topic IDs ordered by Index. Example: topic 9 at Index 0 and
			// topic 7 at Index 1 give "9,7". An Index at or above the count is skipped and leaves
			// an empty slot. A negative Index throws, and the catch returns an empty string.
			string res = string.Empty;
			try
			{
				string[] ret = new string[this.Topics.Count];
				foreach(Topic top in this.Topics)
				{
					if (top.Index < ret.Length)
						ret[top.Index] = top.ID.ToString();
				}
                
				res = string.Join(",", ret);
			}
			catch{}

			return res;
		}

		public Topics Topics
		{
			get
			{
				Topics retVal = this.GetRealTopics();
				if (!IsTopicsQuestion)
				{
					if (mEmptyTopics == null)
						mEmptyTopics = new Topics(this);
					retVal = mEmptyTopics;
				}
				return retVal;
			}
		}
		internal Topics GetRealTopics()
		{
			// For MassiveMultiSelect with no topic objects yet, the packed ExtraQuesText is
			// expanded into topics on first access.
			if (!mTopicsLoaded)
				Load();

			if (mQuestionType == eQuestionType.eqtMassiveMultiSelect && mTopics.Count == 0)
			{
				this.GenerateMassiveTopics();
			}
			return mTopics;
		}
		public QuestionAttachments QuestionAttachmentsIfLoaded
		{
			get
			{
				// Does not trigger a load, so it is null until Load, LoadNestedCollections or
				// InitQuestionAttachments has run.
				return mQuestionAttachments;
			}
		}
		public QuestionAttachments QuestionAttachments
		{
			get
			{
				// A load triggered here also replaces the answers and topics.
				if (!mQuestionAtatchmentsLoaded)
					Load();			
				return mQuestionAttachments;
			}
		}
		private Answers mEmptyAnswers;
		private Topics mEmptyTopics;
		#endregion Public functions

		#region Protected functions
		///<summary> Called when question is loaded </summary>
		protected void Load()
		{
			// A partial load: only the rows needed by default, with inactive items kept.
			this.Load(false, false);
		}
		protected void Load(bool inFullLoad, bool inIgnoreInactives)
		{
			// All three collections are replaced before loading. With no DataSet they simply stay
			// empty, and any load failure throws before the loaded flags are set.
			mAnswers = new Answers(this);
			mTopics = new Topics(this);
			mQuestionAttachments = new QuestionAttachments(this);
			if (mDataSet != null && mAnswers.LoadFromDataSet(mDataSet, inFullLoad, inIgnoreInactives) == false)
				throw new Exception("Delay Load failed on Answers");
			if (mDataSet != null && mTopics.LoadFromDataSet(mDataSet, inFullLoad, inIgnoreInactives) == false)
				throw new Exception("Delay Load failed on Topics");
			if (mDataSet != null && mQuestionAttachments.LoadFromDataSet(mDataSet, inFullLoad) == false)
				throw new Exception("Delay Load failed on Question Attachments");
			mLoaded = true;
			mTopicsLoaded = true;
			mQuestionAtatchmentsLoaded = true;
			// Every loaded flag is now true, so the lazy paths stop calling Load. The DataSet
			// reference is dropped, which makes the ID and SurveyID setters rely on the
			// collections being non-null from here on.
			mDataSet = null;
		}
		public override bool LoadNestedCollections(System.Data.DataSet inSet, bool inFullLoad, bool inIgnoreInactives)
		{
			// Installs empty collections and keeps the DataSet for a deferred load. Without
			// inFullLoad the loaded flags are left as they are, and reading waits until a lazy
			// path finds one of them false.
			mAnswers = new Answers(this);
			mTopics = new Topics(this);
			mQuestionAttachments = new QuestionAttachments(this);
			mDataSet = inSet;
			if (inFullLoad)
				Load(true, inIgnoreInactives);
			return true;
		}
		public override bool SaveNestedCollections(ref System.Data.DataSet ioSet)
		{
			bool bRet = false;
			// GetRealAnswers/GetRealTopics make sure an unread question loads its children before
			// writing them back, and the stored collections are saved rather than placeholders.
			// The && chain stops at the first failure, so later collections are not written.
			if (GetRealAnswers().SaveToDataSet(ref ioSet) && GetRealTopics().SaveToDataSet(ref ioSet) 
				&& this.QuestionAttachments.SaveToDataSet(ref ioSet))
				bRet = true;
			return bRet;
		}
		#endregion Protected functions


		[CodeGen]
		public bool IsQAAll
		{
			get
			{
				return this.Chapter.IsQAAll;
			}
		}
		

		/// <summary>
		/// Translate an internal Answer index (base 0) to an external Answer ID
		/// </summary>
		/// <param name="inIndex"></param>
		/// <returns></returns>
		public int TranslateAnswerIndexToAnswerID(int inIndex)
		{
			// Passes ScaleID so IDs are resolved within the linked scale, and returns the single
			// element of the one-item array. It reads through Answers, so non-answer types hit the
			// placeholder.
			return this.Answers.TranslateAnswerIndicesToAnswerIDs(this.ScaleID, inIndex)[0];
		}

		/// <summary>
		/// Translate an external Answer ID to an internal Answer index (base 0)
		/// </summary>
		/// <param name="inID"></param>
		/// <returns></returns>
		public int TranslateAnswerIDToAnswerIndex(int inID)
		{
			return this.Answers.TranslateAnswerIDsToAnswerIndices(this.ScaleID, inID)[0];
		}
		/// <summary>
		/// Translate internal Answer indices (based 0) to external Answer ID
		/// </summary>
		/// <param name="inIndices"></param>
		/// <returns></returns>
		public int[] TranslateAnswerIndicesToAnswerIDs(params int[] inIndices)
		{
			return this.Answers.TranslateAnswerIndicesToAnswerIDs(this.ScaleID, inIndices);
		}
		/// <summary>
		/// Translate external Answer IDs to internal Answer indices (based 0)
		/// </summary>
		/// <param name="inIDs"></param>
		/// <returns></returns>
		public int[] TranslateAnswerIDsToAnswerIndices(params int[] inIDs)
		{
			return this.Answers.TranslateAnswerIDsToAnswerIndices(this.ScaleID, inIDs);
		}


		[Obsolete] // Expensive operation, use Chapter.GetIterations() directly for caching of iterations
		public int[] GetIterations()
		{
			// Passes straight through to the chapter, recomputing the iterations on every call.
			return this.Chapter.GetIterations();
		}

		public static string GetQuestionText(eTextType inType, Question inQuestion, int inIterationID)
		{
			// An iteration ID of -1 means no iteration: the name stays empty and the user index
			// -1.
			string tmpIterName = string.Empty;
			int tmpIterUserIdx = -1;
			// Looks up the iteration's name and user index on the question's chapter before the
			// text is built.
			if (inIterationID != -1)
				SurveyToGo.Logic.Chapter.GetIterationDetails(inQuestion.Chapter, inIterationID, out tmpIterName, out tmpIterUserIdx);
			return Question.GetQuestionText(inType, inQuestion, tmpIterName, tmpIterUserIdx, inIterationID);
		}

		public static string GetQuestionText(eTextType inType, Question inQuestion, string inIterationName, int inIterationUserIdx, int inIterationID)
		{
			string outText = string.Empty;
			if (inQuestion != null)
			{
				switch (inType)
				{
					case eTextType.Default:
						outText = inQuestion.TranslatedText;
						break;
					case eTextType.Text:
						outText = inQuestion.mText;
						break;
					case eTextType.ReviewText:
						outText = inQuestion.ReviewText;
						break;
					case eTextType.ReportText:
						outText = inQuestion.ReportText;
						break;
				}
			}
			// Tokens are replaced only when the "@_@" marker is present. A null question, or an
			// unlisted text type, returns an empty string.
			if (outText != null && outText.IndexOf("@_@") != -1)
				outText = Question.ResolveSpecialValues(outText, inIterationName, inIterationUserIdx, inIterationID);

			return outText.Trim();
		}

		public static string GetTopicText(eTextType inType, SurveyToGo.Logic.Topic inTopic)
		{
			string outTopic = string.Empty;
			if (inTopic != null)
			{
				// Picks the topic text for the requested type; a null topic or unlisted type gives
				// an empty string. The result is trimmed.
				switch (inType)
				{
					case eTextType.Default:
						outTopic = inTopic.TranslatedText;
						break;
					case eTextType.Text:
						outTopic = inTopic.Text;
						break;
					case eTextType.ReviewText:
						outTopic = inTopic.ReviewText;
						break;
					case eTextType.ReportText:
						outTopic = inTopic.ReportText;
						break;
				}
			}
			return outTopic.Trim();
		}
		
		public static string GetAnswerText(eTextType inType, SurveyToGo.Logic.Answer inAnswer, string inOtherSpecText,
			bool inConcatOtherSpec)
		{
			string outAns = string.Empty;
			if (inAnswer != null)
			{
				switch (inType)
				{
					case eTextType.Default:
						outAns = inAnswer.TranslatedText;
						break;
					case eTextType.Text:
						outAns = inAnswer.Text;
						break;
					case eTextType.ReviewText:
						outAns = inAnswer.ReviewText;
						break;
					case eTextType.ReportText:
						outAns = inAnswer.ReportText;
						break;
				}
				// Other-specify text is appended with a space only when the answer is
				// other-specify, concatenation is asked for and the text is not empty. Example:
				// "Other" and "blue" give "Other blue", then trimmed.
				if (inAnswer.IsOtherSpecify)
					if(inConcatOtherSpec && !String.IsNullOrEmpty(inOtherSpecText))
						outAns += " " + inOtherSpecText;
			}
			return outAns.Trim();
		}

		/// <summary>
		/// Get the current question's answer in a human friendly text.
		/// </summary>
		/// <param name="inUseMissingValue">
		/// Indicate whether the missing value should be used in place of an empty answer.
		/// </param>
		/// <returns>Array of all the answer texts</returns>
		public ShortSubjectAnswer[] GetShortSubjectAnswers(bool inUseMissingValue, eTextType inType, SubjectAnswer inSubjectAnswer, bool inHideNullTopics, bool inConcatOtherSpec, bool inIgnoreIsNull)
		{
			// Turns one stored subject answer into display rows. Each row has the topic text and
			// position, the answer text, and the answer's 1-based position and ID where they
			// apply. Each branch swallows its own errors, so a failing row is simply left out.
			ShortSubjectAnswer[] outRet = null;
			System.Collections.Generic.List<ShortSubjectAnswer> retVal = new System.Collections.Generic.List<ShortSubjectAnswer>();

			// An empty subject answer produces no rows at all, and a null answer produces none
			// unless inIgnoreIsNull is set.
			if (!inSubjectAnswer.IsEmpty())
			{
				// ansTxt starts as MissingValue or empty; most branches overwrite it before adding
				// a row.
				if (inIgnoreIsNull || !inSubjectAnswer.IsNullAnswer)
				{
					string ansTxt = inUseMissingValue ? this.MissingValue : string.Empty;

					switch (this.QuestionType)
					{
						case eQuestionType.eqtAmerican:
							Answer tmpAnsAmrc;
							try
							{
								// A negative IDAnswer means nothing was chosen. FindByID searches
								// within the subject's ScaleID and returns -1 when the ID is
								// absent.
								if (inSubjectAnswer.IDAnswer >= 0)
								{
									if ( this.Answers.FindByID(inSubjectAnswer.IDAnswer, inSubjectAnswer.ScaleID, out tmpAnsAmrc) != -1)
										retVal.Add(new ShortSubjectAnswer(string.Empty, -1, -1, Question.GetAnswerText(inType,
											tmpAnsAmrc,
											inSubjectAnswer.AdditionalText, inConcatOtherSpec), tmpAnsAmrc.Index + 1, tmpAnsAmrc.ID, null, tmpAnsAmrc));
								}
							}
							catch {}
							break;
						case eQuestionType.eqtDateTime:
							DateTime dtVal;
							try
							{
								// The Kind is set to Unspecified so formatting does no time-zone
								// conversion. OnlyDate uses the short date format, OnlyTime the
								// time formats, and anything else the default ToString.
								dtVal = DateTime.SpecifyKind(inSubjectAnswer.DateTimeAnswer, System.DateTimeKind.Unspecified);
								switch (this.DateTimeFormat)
								{
									case eDateTimeFormat.OnlyDate:
										ansTxt = dtVal.ToShortDateString();
										break;
									case eDateTimeFormat.OnlyTime:
										if (this.TreatAsTimeSpan)
										{
											if (this.NoSeconds)
												ansTxt = dtVal.ToString("HH:mm");
											else
												ansTxt = dtVal.ToString("HH:mm:ss");
										}
										else
										{
											if (this.NoSeconds)
												ansTxt = dtVal.ToShortTimeString();
											else
												ansTxt = dtVal.ToLongTimeString();
										}
										break;
									default:
										ansTxt = dtVal.ToString();
										break;
								}
								retVal.Add(new ShortSubjectAnswer(string.Empty, -1, -1, ansTxt, -1, -1, null, null));
							}
							catch {}
							break;
						case  eQuestionType.eqtMultiSelect:
						case eQuestionType.eqtRating:
							Answer tmpAnsShrt;
							try
							{
								// One row per chosen answer ID that is found in the subject's
								// scale; IDs that are not found are skipped.
								foreach (int iVal in inSubjectAnswer.ChoicesIDs)
								{
									 this.Answers.FindByID(iVal, inSubjectAnswer.ScaleID, out tmpAnsShrt);
									if (tmpAnsShrt != null)
										retVal.Add(
											new ShortSubjectAnswer(string.Empty, -1, -1, 
											Question.GetAnswerText(inType, tmpAnsShrt, inSubjectAnswer.AdditionalText, inConcatOtherSpec), tmpAnsShrt.Index + 1, tmpAnsShrt.ID, null, tmpAnsShrt));
								}

							}
							catch
							{}
							
							break;
						case eQuestionType.eqtYesNo:
						case eQuestionType.eqtNumeric:
						case eQuestionType.eqtScale:
						case eQuestionType.eqtExpression:
							try
							{
								// The stored TextAnswer is shown as is; for YesNo that is the
								// stored coding, not yes/no wording.
								retVal.Add(new ShortSubjectAnswer(string.Empty, -1, -1, inSubjectAnswer.TextAnswer, -1, -1, null, null));
							}
							catch
							{}
							break;
						case eQuestionType.eqtCounters:
						case eQuestionType.eqtStopper:
							int iTopic;
							// Values are indexed by the topic's Index, not by the loop position. A
							// negative value means not entered.
							for(iTopic = 0; iTopic < this.Topics.Count; ++iTopic)
							{
								if (this.Topics[iTopic].IsActive)
								{
									int iTopAnsIdx = this.Topics[iTopic].Index;
									ansTxt = string.Empty;
									// With inHideNullTopics, rows for missing or negative values
									// are dropped. Otherwise they appear: ChoicesNums {3, -1}
									// shows "-1" for the topic at Index 1.
									if ((inSubjectAnswer.ChoicesNums.Length > iTopAnsIdx && inSubjectAnswer.ChoicesNums[iTopAnsIdx] >= 0) || !inHideNullTopics)
									{
										try
										{
											if (iTopic < inSubjectAnswer.ChoicesNums.Length)
												ansTxt = inSubjectAnswer.ChoicesNums[iTopAnsIdx].ToString();
											else
												ansTxt = MissingValue;
										}
										catch
										{}
										retVal.Add(new ShortSubjectAnswer(Question.GetTopicText(inType, this.Topics[iTopic]), this.Topics[iTopic].Index + 1, this.Topics[iTopic].ID, ansTxt, -1, -1,
											this.Topics[iTopic], null));
									}//if
								}
							}
							break;
						case eQuestionType.eqtMatrix:
							// RangeMax + 1 marks a row as unanswered, so any value up to RangeMax
							// counts as an answer. Example: RangeMax 5 gives 6, and a stored 6 is
							// hidden when nulls are hidden.
							int illegalNumeric = (int)this.RangeMax + 1;
							int iTopic2;
							for(iTopic2 = 0; iTopic2 < this.Topics.Count; ++iTopic2)
							{
								if (this.Topics[iTopic2].IsActive)
								{
									int iTopAnsIdx = this.Topics[iTopic2].Index;
									ansTxt = string.Empty;
									if ((inSubjectAnswer.ChoicesNums.Length > iTopAnsIdx && inSubjectAnswer.ChoicesNums[iTopAnsIdx] < illegalNumeric) || !inHideNullTopics)
									{
										try
										{
											if (iTopic2 < inSubjectAnswer.ChoicesNums.Length)
												ansTxt = inSubjectAnswer.ChoicesNums[iTopAnsIdx].ToString();
											else
												ansTxt = MissingValue;
										}
										catch
										{}
										retVal.Add(new ShortSubjectAnswer(Question.GetTopicText(inType, this.Topics[iTopic2]), this.Topics[iTopic2].Index + 1, this.Topics[iTopic2].ID, ansTxt, -1, -1,
											this.Topics[iTopic2], null));
									}//if
								}
							}
							break;
						case eQuestionType.eqtMultiTopics:
							// ChoicesIDs[topic Index] holds the answer ID chosen for that row, and
							// a negative value means none. The answer text is shown without
							// other-specify text.
							if (this.Topics.Count > 0)
							{
								Answer tmpAnsMltTps = null;
								for(int iTopicCnt = 0; iTopicCnt < this.Topics.Count; ++iTopicCnt)
								{
									if (this.Topics[iTopicCnt].IsActive)
									{
										int iTopAnsIdx = this.Topics[iTopicCnt].Index;
										ansTxt = string.Empty;
										// The row is built only when the topic has a chosen answer
										// ID, or when null rows are not hidden.
										if ((inSubjectAnswer.ChoicesIDs.Length > iTopAnsIdx && inSubjectAnswer.ChoicesIDs[iTopAnsIdx] >= 0) || !inHideNullTopics)
										{
											try
											{
												if (iTopicCnt < inSubjectAnswer.ChoicesIDs.Length)
												{
													int intValue = inSubjectAnswer.ChoicesIDs[iTopAnsIdx];
													// The row's answer is looked up within the subject's
													// scale. An ID that is not found gives MissingValue,
													// and the row's answer position and ID become -1.
													this.Answers.FindByID(intValue, inSubjectAnswer.ScaleID, out tmpAnsMltTps);
													if (tmpAnsMltTps != null)
														ansTxt = GetAnswerText(inType, tmpAnsMltTps, null, false);
													else
														ansTxt = MissingValue;
												}
												else
													ansTxt = MissingValue;
												retVal.Add(new ShortSubjectAnswer(Question.GetTopicText(inType, this.Topics[iTopicCnt]), this.Topics[iTopicCnt].Index + 1, this.Topics[iTopicCnt].ID, ansTxt,
													tmpAnsMltTps != null ? tmpAnsMltTps.Index + 1 : -1, tmpAnsMltTps != null ? tmpAnsMltTps.ID : -1, this.Topics[iTopicCnt], tmpAnsMltTps));
											}
											catch
											{}
										}//if
									}
								}
							}
							break;
						case eQuestionType.eqtFreeText:
							// Signature and painted answers show a fixed label, not their content.
							// AnswerFromList shows "display (value)" when the display differs from
							// the stored value. Example: AdditionalText "Paris" with TextAnswer
							// "75" gives "Paris (75)".
							if (this.ShowAsSignature)
							{
								retVal.Add(new ShortSubjectAnswer(string.Empty, -1, -1, "Signiture", -1, -1, null, null));
							}
							else if (this.ShowAsPaintOnImage)
							{
								retVal.Add(new ShortSubjectAnswer(string.Empty, -1, -1, "Picutre", -1, -1, null, null));
							}
							else if (this.AnswerFromList)
							{
								// A null TextAnswer is shown as MissingValue.
								ansTxt = inSubjectAnswer.TextAnswer == null ? this.MissingValue : inSubjectAnswer.TextAnswer;
								if (!string.IsNullOrEmpty(inSubjectAnswer.AdditionalText) && inSubjectAnswer.AdditionalText != inSubjectAnswer.TextAnswer)
									ansTxt = string.Format("{0} ({1})", inSubjectAnswer.AdditionalText, inSubjectAnswer.TextAnswer);
								retVal.Add(new ShortSubjectAnswer(string.Empty, -1, -1, ansTxt, -1, -1, null, null));
							}
							else if (this.Topics.Count == 0 || this.ExportTopicsUnSplited)
							{
								ansTxt = inSubjectAnswer.TextAnswer == null ? this.MissingValue : inSubjectAnswer.TextAnswer;
								retVal.Add(new ShortSubjectAnswer(string.Empty, -1, -1, ansTxt, -1, -1, null, null));
							}
							else
							{
								// One row per active topic, with the text taken from StringChoices
								// at the topic's Index, or MissingValue when the array is shorter.
								for(int iTopic3 = 0; iTopic3 < this.Topics.Count; ++iTopic3)
								{
									ansTxt = string.Empty;
									if (this.Topics[iTopic3].IsActive)
									{
										int iTopAnsIdx = this.Topics[iTopic3].Index;
										try
										{
											if (iTopAnsIdx < inSubjectAnswer.StringChoices.Length)
												ansTxt = inSubjectAnswer.StringChoices[iTopAnsIdx].ToString();
											else
												ansTxt = MissingValue;
										}
										catch
										{}
										retVal.Add(new ShortSubjectAnswer(Question.GetTopicText(inType, this.Topics[iTopic3]), this.Topics[iTopic3].Index + 1, this.Topics[iTopic3].ID, ansTxt, -1, -1,
											this.Topics[iTopic3], null));
									}
								}
							}
							break;
						case eQuestionType.eqtMultiNumeric:
							for(int iTopic3 = 0; iTopic3 < this.Topics.Count; ++iTopic3)
							{
								if (this.Topics[iTopic3].IsActive)
								{
									int iTopAnsIdx = this.Topics[iTopic3].Index;
									ansTxt = string.Empty;
									// -99999 is the stored marker for a row left empty; it is
									// hidden only when nulls are hidden.
									if ((inSubjectAnswer.ChoicesDec.Length > iTopAnsIdx && inSubjectAnswer.ChoicesDec[iTopAnsIdx] != new decimal(-99999)) || !inHideNullTopics)
									{
										try
										{
											if (iTopAnsIdx < inSubjectAnswer.ChoicesDec.Length)
												ansTxt = inSubjectAnswer.ChoicesDec[iTopAnsIdx].ToString();
											else
												ansTxt = MissingValue;
										}
										catch
										{}
										retVal.Add(new ShortSubjectAnswer(Question.GetTopicText(inType, this.Topics[iTopic3]), this.Topics[iTopic3].Index + 1, this.Topics[iTopic3].ID, ansTxt, -1, -1,
											this.Topics[iTopic3], null));
									}//if
								}
							}
							break;
						case eQuestionType.eqtMultiText:
							for(int iTopic3 = 0; iTopic3 < this.Topics.Count; ++iTopic3)
							{
								ansTxt = string.Empty;
								if (this.Topics[iTopic3].IsActive)
								{
									int iTopAnsIdx = this.Topics[iTopic3].Index;
									// An empty string marks a row left empty; it is hidden only
									// when nulls are hidden.
									if ((inSubjectAnswer.StringChoices.Length > iTopAnsIdx && inSubjectAnswer.StringChoices[iTopAnsIdx] != string.Empty) || !inHideNullTopics)
									{
										try
										{
											if (iTopAnsIdx < inSubjectAnswer.StringChoices.Length)
												ansTxt = inSubjectAnswer.StringChoices[iTopAnsIdx];
											else
												ansTxt = MissingValue;
										}
										catch
										{}
										retVal.Add(new ShortSubjectAnswer(Question.GetTopicText(inType, this.Topics[iTopic3]), this.Topics[iTopic3].Index + 1, this.Topics[iTopic3].ID, ansTxt, -1, -1,
											this.Topics[iTopic3], null));
									}//if
								}
							}
							break;
					}//switch
				}
			}
			// An empty list still gives a zero-length array, never null.
			outRet = retVal.ToArray();
			return outRet;
		}	// GetShortSubjectAnswers


		/// <summary>
		/// Is this question have the same structure as the given question.
		/// </summary>
		/// <param name="inQuestion">With this question.</param>
		/// <returns></returns>
		public bool IsSameStructure(Question inQuestion)
		{
			bool bIsIdentical = false;
			if (!this.mExcluded)
			{
				// An excluded question matches only another excluded one, whatever its index or
				// type. Otherwise the index and type must match, then the answers for answer types
				// and the topics for topic types.
				if (mIdx == inQuestion.mIdx && mQuestionType == inQuestion.mQuestionType)
				{
					bIsIdentical = true;
					if (this.IsAnswersQuestion)
						bIsIdentical = this.Answers.IsSameStructure(inQuestion.Answers);
					if (bIsIdentical && this.IsTopicsQuestion)
						bIsIdentical = this.Topics.IsSameStructure(inQuestion.Topics);
				}
			}
			else if (inQuestion.mExcluded)
				bIsIdentical = true;
			return bIsIdentical;
		}

		/// <summary>
		/// Tests whether the given coding is unique in the question.
		/// </summary>
		/// <param name="inCoding">The coding to test.</param>
		/// <returns></returns>
		public bool IsUniqueCoding(decimal inCoding)
		{
			bool bIsUnique = true;
			// Only American questions coded as a single variable are checked; every other type
			// reports unique. Topics are checked through the Topics property, which is the
			// placeholder for American.
			if (this.mQuestionType == eQuestionType.eqtAmerican && !this.mCodeAnsSepartly)
			{
				foreach (Answer ans in this.Answers)
				{
					if (ans.Coding == inCoding)
					{
						bIsUnique = false;
						break;
					}
				}
				// if still unique need to test topics
				if (bIsUnique)
				{
					// Runs only when no answer has the same coding.
					foreach (Topic top in this.Topics)
					{
						if (top.Coding == inCoding)
						{
							bIsUnique = false;
							break;
						}
					}
				}
			}
			return bIsUnique;
		}
		/// <summary>
		/// Tests whether the given variable name is unique in the question.
		/// </summary>
		/// <param name="inVarName">The variable name to test.</param>
		/// <returns></returns>
		public bool IsUniqueVarName(string inVarName)
		{
			// A clash with the question's own name or other-specify name already makes the name
			// not unique.
			bool bIsUnique = inVarName != this.VariableName && inVarName != this.OtherSpecVarName;
			// && binds before ||, and American is in IsAnswersQuestion, so answers are checked for
			// every answer type. Topics are checked for topic types.
			if (this.mQuestionType == eQuestionType.eqtAmerican && this.mCodeAnsSepartly || IsAnswersQuestion)
			{
				foreach (Answer ans in this.Answers)
				{
					if (ans.VariableName == inVarName)
					{
						bIsUnique = false;
						break;
					}
				}
			}
			// if still unique need to test topics
			if (bIsUnique && IsTopicsQuestion)
			{
				foreach (Topic top in this.Topics)
				{
					if (top.VariableName == inVarName)
					{
						bIsUnique = false;
						break;
					}
				}
			}
			return bIsUnique;
		}
		///<summary>
		/// Method used to turn test if fields are invalid and reset them to default values.
		/// <para> returns true if success full false if there was invalid info in some field </para>
		///</summary>
		public bool ValidateFields()
		{
			bool retVal = true;
			// Each message is prefixed with the 1-based position: mIdx 2 gives "- Question 3: ".
			// The range check always runs, and every other check only when the survey restricts
			// SPSS.
			string id = string.Format("- Question {0}: ", this.mIdx+1);
			if (RangeMax < RangeMin)
			{
				retVal = false;
				if (-1 == InvalidError.IndexOf("Lower Limit should be less then Upper Limit"))
					InvalidError += id + "Lower Limit should be less then Upper Limit.\n";
			}
			// The SPSS checks cover the variable names, the yes/no codings and the missing value.
			if (this.Survey != null && this.Survey.RestrictSPSS)
			{
				if (IsLegalVarName(this.VariableName) == false)
				{
					retVal = false;
					if (-1 == InvalidError.IndexOf("Illegal Variable Name Format"))
						InvalidError += id + "Illegal Variable Name Format [" + this.VariableName + "].\n";				
				}

				if (IsLegalVarName(this.OtherSpecVarName) == false)
				{
					retVal = false;
					if (-1 == InvalidError.IndexOf("Illegal Variable Name for Other (Specify)"))
						InvalidError += id + "Illegal Variable Name Format For 'Other (Specify)' [" + this.OtherSpecVarName + "].\n";					
				}

				try
				{
					// Parsing uses the current culture. A null or non-numeric coding throws, which
					// records the message and makes the result false.
					decimal.Parse(this.YesCoding);
				}
				catch(Exception exc)
				{
					exc.ToString();
					retVal = false;
					if (-1 == InvalidError.IndexOf("'Yes Coding' must be a number"))
						InvalidError += id + "'Yes Coding' must be a number.\n";				
				}
				try
				{
					decimal.Parse(this.NoCoding);
				}
				catch(Exception exc)
				{
					exc.ToString();
					retVal = false;
					if (-1 == InvalidError.IndexOf("'No Coding' must be a number."))
						InvalidError += id + "'No Coding' must be a number.\n";				
				}
				// MissingValue must parse as a number except for the date, text, multimedia and
				// no-question types listed here.
				switch (this.mQuestionType)
				{
					case eQuestionType.eqtDateTime:
					case eQuestionType.eqtFreeText:
					case eQuestionType.eqtMultiText:
					case eQuestionType.eqtMultimedia:
					case eQuestionType.eqtNoQuestion:
						break;
					default:
						try
						{
							decimal.Parse(this.MissingValue);
						}
						catch(Exception exc)
						{
							exc.ToString();
							retVal = false;
							if (-1 == InvalidError.IndexOf("'Missing Value' must be a number"))
								InvalidError += id + "'Missing Value' must be a number.\n";
						}
						break;
				}
			}
			return retVal;
		}
		///<summary>
		/// Checks if the new VariableName is SPSS legal.
		/// Due to SPSS requirement everything must be a legal name without '-'
		///</summary>
		public bool IsLegalVarName(string inVarName)
		{
			// Under RestrictSPSS only a '-' makes a name illegal. Null names are legal, and
			// without the restriction every name is legal.
			bool bIsLegal = true;
			// A null name is treated as legal.
			if (this.Survey != null && this.Survey.RestrictSPSS && inVarName != null && inVarName.IndexOf("-") != -1)
				bIsLegal = false;
			return bIsLegal;
		}
		///<summary>
		/// String format "Text" ; ID: ID ; Idx: Idx ; VarName: VarName
		///</summary>
		public override string ToString()
		{
			// Shows the first 10 characters of mText followed by "...", with the index reported
			// 1-based.
			string str = mText.Length > 10 ? mText.Substring(0,10) + "...": mText ;
			return string.Format("\"{0}\" ; ID: {1} ; Idx: {2} ; VarName: {3}", str, this.ID, this.mIdx + 1, this.VariableName);
		}
		public bool IsSpecialCodedAnswers()
		{
			bool retVal = false;
			// Reads through Answers, so types outside IsAnswersQuestion always return false.
			foreach(Answer ansies in this.Answers)
			{
				if (ansies.IsSpecialCoding())
				{
					retVal = true;
					break;
				}
			}//foreach
			return retVal;
		}

		/// <summary>
		/// MassiveMultiSelect can have the answers as a single string.
		/// This make the single string into writable answer-textes
		/// </summary>
		internal void GenerateMassiveTopics()
		{
			// ExtraQuesText packs topics as "text[var" items separated by '|'. Example:
			// "Red[clr_r|Blue" gives topic "Red" with variable "clr_r" and topic "Blue" with an
			// automatic name. IDs come from GetNextTopicID, and each Index is the last position at
			// the time the topic is added.
			if (this.mExtraQuesText != string.Empty)
			{
				if (this.mTopics == null)
					this.InitTopics();
				// Each '|' item becomes one topic; splitting on '[' gives the text, then the
				// optional variable name.
				string[] tops = this.mExtraQuesText.Split('|');
				foreach(string topString in tops)
				{
					string[] valVar = topString.Split('[');
					
					Topic top = this.mTopics.AddNew();					
					top.Text = valVar[0];
					top.Index = this.mTopics.Count - 1;
					top.ID = this.GetNextTopicID();
					if (valVar.Length > 1)
						top.VariableName = valVar[1];
				}
				// The packed string is cleared afterwards, so the expansion happens only once.
				this.mExtraQuesText = string.Empty;
			}
		}

		
		internal void GenerateMassiveTopicsString()
		{
			// Reads through the Topics property, which returns stored topics only for types in
			// IsTopicsQuestion. Automatic variable names are left out, so they are regenerated
			// when the string is expanded again.
			if (this.Topics.Count > 0)
			{
				System.Text.StringBuilder sbTopList = new System.Text.StringBuilder(this.Answers.Count * 10);
				string valVar;
				foreach (Topic top in this.Topics)
				{
					if (top.HasAutoVarName)
						valVar = string.Empty;
					else
						valVar = ("[" + top.VariableName);
					// Each topic is written as "text[var|", or "text|" when its name is automatic.
					sbTopList.AppendFormat("{0}{1}|", top.Text, valVar);
				}
				// The trailing '|' is cut off: topics Red (clr_r) and Blue (auto) give
				// "Red[clr_r|Blue".
				this.mExtraQuesText = sbTopList.ToString(0, sbTopList.Length - 1);
			}
			else
				this.mExtraQuesText = string.Empty;
		}

		public object[] GetIdxAndText(int inIdxBase)
		{
			object[] retVal = new object[2];

			//Make Idx string
			string ans = ToStringWithIdx();
			// Element 0 is the index shifted by inIdxBase, so base 1 gives a 1-based number.
			// Element 1 is always "(n) text" with n 1-based.
			retVal[0] = this.mIdx + inIdxBase;
			retVal[1] = ans;	
			return retVal;
		}
		public string ToStringWithIdx()
		{
			return string.Format("({0}) {1}", this.mIdx + 1, this.mText);
		}
		public int GetNextAnswerID()
		{
			// Returns the current value and then advances it: NextAnswerID 5 returns 5 and leaves
			// 6.
			return this.NextAnswerID++;
		}
		public int GetNextTopicID()
		{
			return this.NextTopicID++;
		}

		/// <summary>
		/// Column types, parallel to sNames, so position i matches case i in GetColumnData and
		/// SetColumnData. A new column must be appended at the same position in both arrays and
		/// both switches. GetColumnType indexes the array directly, so an index outside its range
		/// throws.
		/// </summary>
		private static Type[] sTypes =
		{
			typeof(int),
			typeof(System.Guid),
			typeof(int),
			typeof(string),
			typeof(decimal),
			typeof(decimal),
			typeof(decimal),
			typeof(bool),
			typeof(int),
			typeof(bool),
			typeof(string),
			typeof(string),
			typeof(string),
			typeof(bool),
			typeof(string),
			typeof(bool),
			typeof(string),
			typeof(string),
			typeof(string),
			typeof(string),
			typeof(bool),
			typeof(bool),
			typeof(bool),
			typeof(int),
			typeof(int),
			typeof(string),
			typeof(string),
			typeof(bool),
			typeof(bool),
			typeof(int),
			typeof(int),
			typeof(string),
			typeof(string),
			typeof(bool),
			typeof(bool),
			typeof(string),
			typeof(string),
			typeof(int),
			typeof(bool),
			typeof(string),
			typeof(bool),
			typeof(uint),
			typeof(uint),
			typeof(string),
			typeof(byte[]),
			typeof(int),
			typeof(int),
			typeof(int),
			typeof(int),
			typeof(string),
			typeof(int),
			typeof(string),
			typeof(string),
			typeof(string),
			typeof(int),
			typeof(string),
			typeof(string),
			typeof(string),
			typeof(string),
			typeof(int),
			typeof(int),
			typeof(string),
			typeof(uint),
			typeof(int),
			typeof(int),
			typeof(int),
			typeof(string),
			typeof(int),
			typeof(string),
			typeof(int),
			typeof(string),
			typeof(int),
			typeof(int),
			typeof(int),
			typeof(int),
			typeof(bool),
			typeof(int),
			typeof(int),
			typeof(int),
			typeof(string),
			typeof(int),
			typeof(int),
			typeof(int),
			typeof(int),
			typeof(int),
			typeof(int),
			typeof(int),
			typeof(string),
			typeof(int),
			typeof(decimal)
		};

		/// <summary>
		/// Column names. "EntranceRule" and "ExitRule" at positions 35 and 36 carry the review and
		/// report text overrides, and "TopicScale" at 72 carries TopicScaleID.
		/// </summary>
		private static string[] sNames =
		{
			"QuestionID",
			"SurveyId",
			"Idx",
			"Text",
			"RangeMin",
			"RangeMax",
			"RangeStep",
			"AllowFloat",
			"QuestionType",
			"RightAlign",
			"Description",
			"LowerText",
			"UpperText",
			"Excluded",
			"ShortID",
			"AllowNull",
			"MissingValue",
			"VariableName",
			"YesCoding",
			"NoCoding",
			"CodeAnsSeparatly",
			"Randomed",
			"RandomAnswers",
			"RandomGroup",
			"Deleted",
			"ExtraText1",
			"ExtraText2",
			"ExtraBool1",
			"ExtraBool2",
			"ExtraInt1",
			"ExtraInt2",
			"IrrelevantColText",
			"MainHtml",
			"IsIrrelevantCol",
			"AltRowColors",
			"EntranceRule",
			"ExitRule",
			"JumpInfo",
			"Exportable",
			"TextHTML",
			"ShowScaleNums",
			"LogicFlags",
			"RenderingFlags",
			"ExtraQuesText",
			"BinData",
			"FreeTextLimit",
			"DateTimeFormat",
			"DefaultSkipBehavior",
			"NumTopicsInPage",
			"OtherSpecVarName",
			"ChapterID",
			"Comment",
			"CustomQuestionLink",
			"Attachments",
			"Weight",
			"ScoreName",
			"ListSource",
			"ListDisplay",
			"ListValue",
			"NumOfColumns",
			"TopicPercentage",
			"WebClientScript",
			"RenderingFlags2",
			"AnswerPanelHeight",
			"ScaleID",
			"ListSourceID",
			"ReportTitle",
			"ReportIndex",
			"PerfText",
			"ReportColor",
			"RTFText",
			"TextPanelHeight",
			"TopicScale",
			"RenderingFlags3",
			"DisplayColor",
			"IsActive",
			"NextAnswerID",
			"NextTopicID",
			"ImageTextProps",
			"Instructions",
			"InstructionsColor",
			"ReportFlags",
			"ExportPosition",
			"ExportLength",
			"RenderingFlags4",
			"LogicFlags2",
			"ReportFlags2",
			"ULValue"
			,"ULValueInt"
			,"ULValueDec"
		};

		#region ProgrammingBuddy Overrides

		internal override object GetColumnData(int inIdx)
		{
			object retval = null;
			// Override texts (35, 36 and 68) are read from their raw fields, so an empty value
			// means no override rather than the fallback text. An unknown index returns null.
			switch (inIdx)
			{
				case 0:
					retval = ID;
					break;
				case 1:
					retval = SurveyID;
					break;
				case 2:
					retval = this.mIdx;
					break;
				case 3:
					retval = mText;
					break;
				case 4:
					retval = mRangeMin;
					break;
				case 5:
					retval = mRangeMax;
					break;
				case 6:
					retval = mRangeStep;
					break;
				case 7:
					retval = mAllowFloat;
					break;
				case 8:
					retval = mQuestionType;
					break;
				case 9:
					retval = mRightAlign;
					break;
				case 10:
					retval = mDescription;
					break;
				case 11:
					retval = mLowerText;
					break;
				case 12:
					retval = mUpperText;
					break;
				case 13:
					retval = mExcluded;
					break;
				case 14:
					retval = mShortID;
					break;
				case 15:
					retval = AllowNull;
					break;
				case 16:
					retval = this.MissingValue;
					break;
				case 17:
					retval = VariableName;
					break;
				case 18:
					retval = YesCoding;
					break;
				case 19:
					retval = NoCoding;
					break;
				case 20:
					retval = CodeAnsSepartly;
					break;
				case 21:
					retval = Randomed;
					break;
				case 22:
					retval = RandomAnswers;
					break;
				case 23:
					retval = RandomGroup;
					break;
				case 24:
					retval = mDeleted;
					break;
				case 25:
					retval = ExtraText1;
					break;
				case 26:
					retval = ExtraText2;
					break;
				case 27:
					retval = ExtraBool1;
					break;
				case 28:
					retval = ExtraBool2;
					break;
				case 29:
					retval = ExtraInt1;
					break;
				case 30:
					retval = ExtraInt2;
					break;
				case 31:
					retval = this.IrrelevantColText;
					break;
				// This column is always written as an empty string, and SetColumnData ignores it.
				case 32: //MainHtml (obsolete)
					retval = string.Empty;
					break;
				case 33:
					retval = IsIrrelevantCol;
					break;
				case 34:
					retval = AltRowColors;
					break;
				// Columns 35 and 36 are written through the EntranceRule/ExitRule names listed in
				// sNames.
				case 35:
					retval = mReviewText;
					break;
				case 36:
					retval = mReportText;
					break;
				case 37:
					retval = JumpInfo;
					break;
				case 38:
					retval = this.Exportable;
					break;
				case 39:
					retval = this.TextHTML;
					break;
				case 40:
					retval = this.ShowScaleNums;
					break;
				case 41:
					retval = this.LogicFlags;
					break;
				case 42:
					retval = this.RenderingFlags;
					break;
				case 43:
					retval = this.ExtraQuesText;
					break;
				case 44:
					retval = this.BinData;
					break;
				case 45:
					retval = this.FreeTextLimit;
					break;
				case 46:
					retval = this.DateTimeFormat;
					break;
				case 47:
					retval = this.DefaultSkipBehavior;
					break;
				case 48:
					retval = this.NumTopicsInPage;
					break;
				case 49:
					retval = this.OtherSpecVarName;
					break;
				case 50:
					retval = this.ChapterID;
					break;
				case 51:
					retval = this.Comment;
					break;
				case 52:
					retval = this.CustomQuestionLink;
					break;
				case 53:
					retval = this.Attachments;
					break;
				case 54:
					retval = this.Weight;
					break;
				case 55:
					retval = this.ScoreName;
					break;
				case 56:
					retval = this.ListSource;
					break;
				case 57:
					retval = this.ListDisplay;
					break;
				case 58:
					retval = this.ListValue;
					break;
				case 59:
					retval = this.NumOfColumns;
					break;
				case 60:
					retval = this.TopicPercentage;
					break;
				case 61:
					retval = this.WebClientScript;
					break;
				case 62:
					retval = this.RenderingFlags2;
					break;
				case 63:
					retval = this.AnswerPanelHeight;
					break;
				case 64:
					retval = this.ScaleID;
					break;
				case 65:
					retval = this.ListSourceID;
					break;
				case 66:
					retval = this.ReportTitle;
					break;
				case 67:
					retval = this.ReportIndex;
					break;
				case 68:
					retval = this.mPerfText;
					break;
				case 69:
					retval = this.ReportColor;
					break;
				case 70:
					retval = this.RTFText;
					break;
				case 71:
					retval = TextPanelHeight;
					break;
				case 72:
					retval = TopicScaleID;
					break;
				case 73:
					retval = this.RenderingFlags3;
					break;
				case 74:
					retval = this.DisplayColor;
					break;
				case 75:
					retval = IsActive;
					break;
				case 76:
					retval = NextAnswerID;
					break;
				case 77:
					retval = NextTopicID;
					break;
				case 78:
					retval = ImageTextProps;
					break;
				case 79:
					retval = this.Instructions;
					break;
				case 80:
					retval = this.InstructionsColor;
					break;
				case 81:
					retval = ReportFlags;
					break;
				case 82:
					retval = mExportPosition;
					break;
				case 83:
					retval = mExportLength;
					break;
				case 84:
					retval = this.mRenderingFlags4;
					break;
				case 85:
					retval = this.mLogicFlags2;
					break;
				case 86:
					retval = this.mReportFlags2;
					break;
				case 87:
					retval = this.ULValue;
					break;
				case 88:
					retval = this.ULValueInt;
					break;
				case 89:
					retval = this.ULValueDec;
					break;
			}//switch
			return retval;
		}

		internal override bool SetColumnData(int inIdx, object inData)
		{
			bool retVal = true;
			// A value of the wrong runtime type is ignored silently and the method still returns
			// true. Only an index without a case returns false.
			try
			{
				switch (inIdx)
				{
					// The ID, survey ID, index and scale ID columns (0, 1, 2 and 64) write the
					// fields directly. Loading therefore bypasses the setters, which would push
					// values to children and regenerate names.
					case 0:
						if (inData is int)
							mID = (int)inData;
						break;
					case 1:
						if (inData is Guid)
							mSurveyID = (Guid)inData;
						break;
					case 2:
						if (inData is int)
							mIndex = (int)inData;
						break;
					case 3:
						if (inData is string)
							mText = (string)inData;
						break;
					case 4:
						if (inData is decimal)
							mRangeMin = (decimal)inData;
						break;
					case 5:
						if (inData is decimal)
							mRangeMax = (decimal)inData;
						break;
					case 6:
						if (inData is decimal)
							mRangeStep = (decimal)inData;
						break;
					case 7:
						if (inData is bool)
							mAllowFloat = (bool)inData;
						break;
					case 8:
						// Accepts a boxed int or the enum itself; either is cast to eQuestionType.
						if (inData is int || inData is eQuestionType)
							mQuestionType = (eQuestionType)inData;
						break;
					case 9:
						if (inData is bool)
							mRightAlign = (bool)inData;
						break;
					case 10:
						if (inData is string)
							mDescription = (string)inData;
						break;
					case 11:
						if (inData is string)
							mLowerText = (string)inData;
						break;
					case 12:
						if (inData is string)
							mUpperText = (string)inData;
						break;
					case 13:
						if (inData is bool)
							mExcluded = (bool)inData;
						break;
					case 14:
						if (inData is string)
							mShortID = (string)inData;
						break;
					case 15:
						if (inData is bool)
							this.AllowNull = (bool)inData;
						break;
					case 16:
						if (inData is string)
							this.MissingValue = (string)inData;
						break;
					case 17:
						if (inData is string)
							this.VariableName = (string)inData;
						break;
					case 18:
						if (inData is string)
							this.YesCoding = (string)inData;
						break;
					case 19:
						if (inData is string)
							this.NoCoding = (string)inData;
						break;
					case 20:
						if (inData is bool)
							this.CodeAnsSepartly = (bool)inData;
						break;
					case 21:
						if (inData is bool)
							this.Randomed = (bool)inData;
						break;
					case 22:
						if (inData is bool)
							this.RandomAnswers = (bool)inData;
						break;
					case 23:
						if (inData is int)
							this.RandomGroup = (int)inData;
						break;
					case 24:
						if (inData is int)
							this.mDeleted = (int)inData;
						break;
					case 25:
						if (inData is string)
							ExtraText1 = (string)inData;
						break;
					case 26:
						if (inData is string)
							ExtraText2 = (string)inData;
						break;
					case 27:
						if (inData is bool)
							ExtraBool1 = (bool)inData;
						break;
					case 28:
						if (inData is bool)
							ExtraBool2 = (bool)inData;
						break;
					case 29:
						if (inData is int)
							ExtraInt1 = (int)inData;
						break;
					case 30:
						if (inData is int)
							ExtraInt2 = (int)inData;
						break;
					case 31:
						if (inData is string)
							this.IrrelevantColText = (string)inData;
						break;
					case 32: //MainHtml (obsolete)
						break;
					case 33:
						if (inData is bool)
							this.IsIrrelevantCol = (bool)inData;
						break;
					case 34:
						if (inData is bool)
							this.AltRowColors = (bool)inData;
						break;
					case 35:
						if (inData is string)
							this.ReviewText = (string)inData;
						break;
					case 36:
						if (inData is string)
							this.ReportText = (string)inData;
						break;
					case 37:
						if (inData is int)
							this.JumpInfo = (int)inData;
						break;
					case 38:
						if (inData is bool)
							this.Exportable = (bool)inData;
						break;
					case 39:
						if (inData is string)
							this.TextHTML = (string)inData;
						break;
					case 40:
						if (inData is bool)
							this.ShowScaleNums = (bool)inData;
						break;
					case 41:
						if (inData is int || inData is uint)
							this.LogicFlags = Convert.ToUInt32(inData);
						break;
					case 42:
						if (inData is int || inData is uint)
							this.RenderingFlags = Convert.ToUInt32(inData);
						break;
					case 43:
						if (inData is string)
							this.ExtraQuesText = (string)inData;
						break;
					case 44:
						if (inData is byte[])
							this.BinData = (byte[])inData;
						break;
					case 45:
						if (inData is int)
							this.FreeTextLimit = (int)inData;
						break;
					case 46:
						if (inData is int || inData is uint || inData is eDateTimeFormat)
							this.DateTimeFormat = (eDateTimeFormat)inData;
						break;
					case 47:
						if (inData is int || inData is uint || inData is eSkipBehavior)
							this.DefaultSkipBehavior = (eSkipBehavior)inData;
						break;
					case 48:
						if (inData is int)
							this.NumTopicsInPage = (int)inData;
						break;
					case 49:
						if (inData is string)
							this.OtherSpecVarName = (string)inData;
						break;
					case 50:
						if (inData is int)
							this.ChapterID = (int)inData;
						break;
					case 51:
						if (inData is string)
							this.Comment = (string)inData;
						break;
					case 52:
						if (inData is string)
							this.CustomQuestionLink = (string)inData;
						break;
					case 53:
						if (inData is string)
							this.Attachments = (string)inData;
						break;
					case 54:
						if (inData is int)
							this.Weight = (int)inData;
						break;
					case 55:
						if (inData is string)
							this.ScoreName = (string)inData;
						break;
					case 56:
						if (inData is string)
							this.ListSource = (string)inData;
						break;
					case 57:
						if (inData is string)
							this.ListDisplay = (string)inData;
						break;
					case 58:
						if (inData is string)
							this.ListValue = (string)inData;
						break;
					case 59:
						if (inData is int)
							this.NumOfColumns = (int)inData;
						break;
					case 60:
						if (inData is int)
							this.TopicPercentage = (int)inData;
						break;
					case 61:
						if (inData is string)
							this.WebClientScript = (string)inData;
						break;
					case 62:
						if (inData is int || inData is uint)
							this.RenderingFlags2 = Convert.ToUInt32(inData);
						break;
					case 63:
						if (inData is int || inData is uint)
							this.AnswerPanelHeight = (int)inData;
						break;
					case 64:
						if (inData is int)
							mScaleID = (int)inData;
						break;
					case 65:
						if (inData is int)
							this.ListSourceID = (int)inData;
						break;
					case 66:
						if (inData is string)
							this.ReportTitle = (string)inData;
						break;
					case 67:
						if (inData is int)
							this.ReportIndex = (int)inData;
						break;
					case 68:
						if (inData is string)
							this.PerfText = (string)inData;
						break;
					case 69:
						if (inData is int)
							this.ReportColor = (int)inData;
						break;
					case 70:
						if (inData is string)
							this.RTFText = (string)inData;
						break;
					case 71:
						if (inData is int)
							this.TextPanelHeight = (int)inData;
						break;
					case 72:
						if (inData is int)
							this.TopicScaleID = (int)inData;
						break;
					case 73:
						if (inData is int || inData is uint)
							RenderingFlags3 = Convert.ToUInt32(inData);
						break;
					case 74:
						if (inData is int)
							this.DisplayColor = (int)inData;
						break;
					case 75:
						if (inData is bool)
							this.IsActive = (bool)inData;
						break;
					case 76:
						if (inData is int)
							this.NextAnswerID = (int)inData;
						break;
					case 77:
						if (inData is int)
							this.NextTopicID = (int)inData;
						break;
					case 78:
						if (inData is int)
							this.ImageTextProps = (int)inData;
						break;
					case 79:
						if (inData is string)
							this.Instructions = (string)inData;
						break;
					case 80:
						if (inData is int)
							this.InstructionsColor = (int)inData;
						break;
					case 81:
						if (inData is int || inData is uint)
							ReportFlags = Convert.ToUInt32(inData);
						break;
					case 82:
						if (inData is int || inData is uint)
							this.mExportPosition = Convert.ToInt32(inData);
						break;
					case 83:
						if (inData is int || inData is uint)
							this.mExportLength = Convert.ToInt32(inData);
						break;
					case 84:
						if (inData is int || inData is uint)
							this.mRenderingFlags4 = Convert.ToUInt32(inData);
						break;
					case 85:
						if (inData is int || inData is uint)
							this.mLogicFlags2 = Convert.ToUInt32(inData);
						break;
					case 86:
						if (inData is int || inData is uint)
							this.mReportFlags2 = Convert.ToUInt32(inData);
						break;
					case 87:
						if (inData is string)
							this.mULValue = (string)inData;
						break;
					case 88:
						if (inData is int || inData is uint)
							this.mULValueInt = Convert.ToInt32(inData);
						break;
					case 89:
						if (inData is decimal)
							this.mULValueDec = (decimal)inData;
						break;
					default:
						retVal = false;
						break;
				}//switch
			}
			catch (Exception exc)
			{
				// Any exception is discarded and retVal stays true, so a failed conversion looks
				// like success to the caller.
				exc.ToString();
			}
			return retVal;
		}	
		internal override int GetNumOfCols()
		{
			// The column count comes from sNames. sTypes and both switches must have the same
			// number of positions.
			return sNames.Length;
		}
		internal override string GetColumnName(int inIdx)
		{
			// Indexes the array directly, so an index outside the array throws.
			return sNames[inIdx];
		}
		internal override Type GetColumnType(int inIdx)
		{
			return sTypes[inIdx];
		}

		#endregion ProgrammingBuddy Overrides

		public static string ResolveSpecialValues(string inText, string inIterationName, int inIterationUserIdx, int inIterID)
		{
			// Replaces exactly three tokens: iteration name, 1-based user index and iteration ID.
			// Example: "Visit @_@ITERIDX@_@" with index 2 gives "Visit 2". Other text containing
			// "@_@" is left as it is.
			string outText = inText;
			try
			{
				//Iteration name
				outText = outText.Replace("@_@ITERNAME@_@", inIterationName);

				// Iteration Index
				outText = outText.Replace("@_@ITERIDX@_@", inIterationUserIdx.ToString());

				// Iteration ID
				outText = outText.Replace("@_@ITERID@_@", inIterID.ToString());			
			}
			catch
			{}
			return outText;
		}

		#region CodeGen

		[CodeGen]
		public string TotalGlobalMax
		{
			get
			{
				// An alias of mLowerText, the lower scale text that MultiNumeric questions use as
				// their total label.
				return mLowerText;
			}
			set
			{
				mLowerText = value;
			}
		}

		
		[CodeGen]
		public string RemainGlobalMaxText
		{
			get
			{
				// An alias of mUpperText, which Reset sets to "Remaining:" for MultiNumeric
				// questions.
				return mUpperText;
			}
			set
			{
				mUpperText = value;
			}
		}

		#endregion CodeGen
	}
}
