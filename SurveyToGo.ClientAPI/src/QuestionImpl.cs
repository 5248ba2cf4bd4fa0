/*
 * Presents one logic-layer Question to the client API. Most members pass straight through to the
 * wrapped question. Derived values are computed on first read and cached in flag/value field
 * pairs: whether any answer is good, whether answers carry scores, the maximum score, the QA flag
 * and the good-answers text. Answers, Topics and Parent wrappers are also created on first access.
 * Logic question types are mapped to two client enums, and report flags are assembled from several
 * logic settings. Equality and hashing use the question ID plus the survey ID.
 */
using System;
using SurveyToGo.Logic;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Base;
using SurveyToGo.ClientInterface.Surveys;
using SurveyToGo.ClientInterface.Results;
using IAnswer = SurveyToGo.ClientInterface.Surveys.IAnswer;

namespace SurveyToGo.ClientAPI
{
	internal class QuestionImpl : BaseObject, IQuestion, IUDFContainer
	{
		protected Question mQuestionLog;
		protected SurveyImpl mSurveyImpl;
		protected AnswersImpl mAnswersImpl;
		protected TopicsImpl mTopicsImpl;
		protected ChapterImpl mChapterImpl;
		/// <summary>
		/// Each Calced flag marks that its partner value has been computed. Once set, later reads
		/// return the cached value even if the underlying question changes.
		/// </summary>
		protected bool mHasGoodCalced = false;
		protected bool mHasGood = false;
		protected bool mHasScoresValuesCalced = false;
		protected bool mHasScoresValues = false;
		protected bool mMaxScoreValueCalced = false;
		/// <summary>
		/// -1 is the value returned when no answer carries a non-zero score.
		/// </summary>
		protected decimal mMaxScoreValue = -1;
		protected bool mIsQAAllCalced = false;
		protected bool mIsQAAll = false;
		protected bool mGoodAnswersCalced = false;
		protected string mGoodAnswersText = String.Empty;
		

		public QuestionImpl(Question inQuestion, SurveyImpl inSurvey, ChapterImpl inChapter) : base(inSurvey)
		{
			this.mSurveyImpl = inSurvey;
			this.mQuestionLog = inQuestion;
			this.mChapterImpl = inChapter;
		}

		public int AnswerScaleID
		{
			get
			{
				return this.mQuestionLog.ScaleID;
			}
		}

		/// <summary>
		/// FindByID searches within this question's answer scale. An index outside 0..Count-1, such
		/// as -1, yields null.
		/// </summary>
		public IAnswer FindAnswerByID(int inID)
		{
			IAnswer answer = null;
			int idx = this.Answers.FindByID(inID, this.AnswerScaleID);

			if(idx >= 0 && idx < this.Answers.Count)
			{
				answer = this.Answers[idx];
			}

			return answer;
		}

		public int TopicScaleID
		{
			get
			{
				return this.mQuestionLog.TopicScaleID;
			}
		}

		public bool KeepClickOrder
		{
			get
			{
				return this.mQuestionLog.KeepClickOrder;
			}
		}


		#region IQuestion Members

		public ISurvey Survey
		{
			get
			{
				return this.mSurveyImpl;
			}
		}

		public bool AllowNoAnswer
		{
			get
			{
				return this.mQuestionLog.AllowNull;
			}
		}

		public string SurveyorInstructions
		{
			get
			{
				return this.mQuestionLog.Instructions;
			}
		}

		public bool HasSeconds
		{
			get
			{
				return !this.mQuestionLog.NoSeconds;
			}
		}

		public bool IsDateOnly
		{
			get
			{
                return (this.mQuestionLog.DateTimeFormat == eDateTimeFormat.OnlyDate);
			}
		}

		public bool IsTimeOnly
		{
			get
			{
                return (this.mQuestionLog.DateTimeFormat == eDateTimeFormat.OnlyTime);
			}
		}

		public bool DoNotReportComments
		{
			get
			{
				return this.mQuestionLog.DoNoReportComments;
			}
		}

		public bool DoNotReportOtherSpec
		{
			get
			{
				return this.mQuestionLog.DoNotReportOtherSpec;
			}
		}

		public int ID
		{
			get
			{
				return this.mQuestionLog.ID;
			}
		}

		public bool AllowOnlyInteger
		{
			get
			{
				return !this.mQuestionLog.mAllowFloat;
			}
		}

		public bool CodeAnsSepartly
		{
			get
			{
				return this.mQuestionLog.CodeAnsSepartly;
			}
		}

		public string VariableName
		{
			get
			{
				return mQuestionLog.VariableName;
			}
		}

		/// <summary>
		/// Types not listed stay Unknown. American becomes SingleAnswerAndTopics only when
		/// HasTopics is true. Both multi-select kinds collapse to MultiAnswer, and Stopper reads as
		/// SingleAnswer.
		/// </summary>
		public eResponseType ResponseType
		{
			get
			{
				eResponseType res = eResponseType.Unknown;
                switch (this.mQuestionLog.QuestionType)
                {
                    case SurveyToGo.Logic.eQuestionType.eqtDateTime:
                        res = eResponseType.DateTime;
                        break;
                    case SurveyToGo.Logic.eQuestionType.eqtAmerican:
                        res = this.HasTopics ? eResponseType.SingleAnswerAndTopics : eResponseType.SingleAnswer;
                        break;
                    case SurveyToGo.Logic.eQuestionType.eqtMultiSelect:
                        res = eResponseType.MultiAnswer;
                        break;
                    case SurveyToGo.Logic.eQuestionType.eqtMassiveMultiSelect:
                        res = eResponseType.MultiAnswer;
                        break;
                    case SurveyToGo.Logic.eQuestionType.eqtFreeText:
                        res = eResponseType.Open;
                        break;
                    case SurveyToGo.Logic.eQuestionType.eqtMultimedia:
                        res = eResponseType.Image;
                        break;
                    case SurveyToGo.Logic.eQuestionType.eqtNumeric:
                        res = eResponseType.Numeric;
                        break;
                    case SurveyToGo.Logic.eQuestionType.eqtStopper:
                        res = eResponseType.SingleAnswer;
                        break;
                    case SurveyToGo.Logic.eQuestionType.eqtMatrix:
                        res = eResponseType.SingleAnswerAndTopics;
                        break;
                    case SurveyToGo.Logic.eQuestionType.eqtNoQuestion:
                        res = eResponseType.Section;
                        break;
                }

				return res;
			}
		}
        
		/// <summary>
		/// Unlisted types default to SingleAnswer. Unlike ResponseType, this keeps
		/// MassiveMultiSelect, Stopper and Matrix apart as MultiAnswerWithinCategories, Stopper and
		/// ThruQuestion.
		/// </summary>
		public SurveyToGo.ClientInterface.eQuestionType QuestionType
        {
            get
            {
                SurveyToGo.ClientInterface.eQuestionType res = SurveyToGo.ClientInterface.eQuestionType.SingleAnswer;
                switch (this.mQuestionLog.QuestionType)
                {
                    case SurveyToGo.Logic.eQuestionType.eqtDateTime:
                        res = SurveyToGo.ClientInterface.eQuestionType.DateTime;
                        break;
                    case SurveyToGo.Logic.eQuestionType.eqtAmerican:
                        res = SurveyToGo.ClientInterface.eQuestionType.SingleAnswer;
                        break;
                    case SurveyToGo.Logic.eQuestionType.eqtMultiSelect:
                        res = SurveyToGo.ClientInterface.eQuestionType.MultiAnswer;
                        break;
                    case SurveyToGo.Logic.eQuestionType.eqtMassiveMultiSelect:
                        res = SurveyToGo.ClientInterface.eQuestionType.MultiAnswerWithinCategories;
                        break;
                    case SurveyToGo.Logic.eQuestionType.eqtMultimedia:
                        res = SurveyToGo.ClientInterface.eQuestionType.Image;
                        break;
                    case SurveyToGo.Logic.eQuestionType.eqtNumeric:
                        res = SurveyToGo.ClientInterface.eQuestionType.Numeric;
                        break;
                    case SurveyToGo.Logic.eQuestionType.eqtStopper:
                        res = SurveyToGo.ClientInterface.eQuestionType.Stopper;
                        break;
                    case SurveyToGo.Logic.eQuestionType.eqtFreeText:
                        res = SurveyToGo.ClientInterface.eQuestionType.Open;
                        break;
                    case SurveyToGo.Logic.eQuestionType.eqtMatrix:
                        res = SurveyToGo.ClientInterface.eQuestionType.ThruQuestion;
                        break;
                    case SurveyToGo.Logic.eQuestionType.eqtNoQuestion:
                        res = SurveyToGo.ClientInterface.eQuestionType.Section;
                        break;
                }
                return res;
            }
        }

		public bool HasGood
		{
			get
			{
				if(!this.mHasGoodCalced)
				{
					// The flag is set before the scan, so an empty answer list caches false. The
					// assignment inside the if records each answer's IsGood and stops at the first
					// true one.
					this.mHasGoodCalced = true;
					foreach(Answer ans in this.mQuestionLog.Answers)
					{
						if (this.mHasGood = ans.IsGood)
							break;
					}
				}

				return this.mHasGood;
			}
		}

		public bool HasScoresValues
		{
			get
			{
				if(!this.mHasScoresValuesCalced)
				{
					this.mHasScoresValuesCalced = true;
					// Only answers questions are scanned. For any other kind the cached result
					// stays false.
					if(this.mQuestionLog.IsAnswersQuestion)
					{
						foreach(Answer ans in this.mQuestionLog.Answers)
						{
							// True as soon as one answer has a non-zero score. For scores 0, 0, 2
							// the scan stops at the third answer.
							if (this.mHasScoresValues = (ans.Score != decimal.Zero))
								break;
						}
					}
				}

				return this.mHasScoresValues;
			}
		}

		public decimal MaxScoreValue
		{
			get
			{
				if(!this.mMaxScoreValueCalced)
				{
					this.mMaxScoreValueCalced = true;
					if(this.HasScoresValues)
					{
						foreach(Answer ans in this.mQuestionLog.Answers)
						{
							// Tracks the largest score seen, starting from -1. Scores 0, 3 and -2
							// give 3.
							if(this.mMaxScoreValue < ans.Score)
							{
								this.mMaxScoreValue = ans.Score;
							}
						}
					}
				}

				return this.mMaxScoreValue;
			}

		}

		public string GetQuestionText(eSTGTextType inType, int inIterationID)
		{
			// The cast from eSTGTextType to eTextType goes by the enums' underlying numeric
			// values.
			return Question.GetQuestionText((eTextType)inType, this.QuestionLog, inIterationID);
		}

		public string ReviewText
		{
			get
			{
				return this.mQuestionLog.ReviewText;
			}
		}


		public string ReportText
		{
			get
			{
				return this.mQuestionLog.ReportText;
			}
		}

		public string ReportTitle
		{
			get
			{
				return this.mQuestionLog.ReportTitle;
			}
		}

        public IAnswers Answers
        {
            get
            {
                // Created on first access, then the same AnswersImpl is returned on every later
                // call.
                if (this.mAnswersImpl == null)
                {
                    this.mAnswersImpl = new AnswersImpl(this.mQuestionLog.Answers, this);
                }

                return this.mAnswersImpl;
            }
        }
	

		internal SurveyToGo.Logic.Answers AnswersLog
		{
			get
			{
				return this.mQuestionLog.Answers;
			}
		}

		public ITopics Topics
		{
			get
			{
				if (this.mTopicsImpl == null)
				{
					this.mTopicsImpl = new TopicsImpl(this.mQuestionLog.Topics, this);
				}

				return this.mTopicsImpl;
			}
		}

		public int Index
		{
			get
			{
				return this.mQuestionLog.mIdx;
			}
		}

		public string Text
		{
			get
			{
				return this.mQuestionLog.mText;
			}
		}

		public bool RTL
		{
			get
			{
				return this.mQuestionLog.EffectiveRTL;
			}
		}

		public bool IsSelected
		{
			get
			{
				return this.mQuestionLog.IncludeInSelectedAnswers;
			}
		}

		public IUDFValue GetUDFValue(string inUDFName)
		{
			// Looks up this question's UDF values by name. A missing value returns null instead of
			// a wrapper.
			UserDefinedFields.UDFValue value = this.mSurveyImpl.UDFObjectSet.GetQuestionValues(this.mQuestionLog.ID)[inUDFName];

			return value != null ? new UDFValueImpl(value) : null;
		}

		public decimal LowerLimit
		{
			get
			{
				return this.mQuestionLog.mRangeMin;
			}
		}

		public decimal UpperLimit
		{
			get
			{
				return this.mQuestionLog.mRangeMax;
			}
		}

		public string LowerLimitText
		{
			get
			{
				return this.mQuestionLog.mLowerText;
			}
		}

		public string UpperLimitText
		{
			get
			{
				return this.mQuestionLog.mUpperText;
			}
		}

		public bool ShowComments
		{
			get
			{
				return this.mQuestionLog.ShowAddComment;
			}
		}

		public string YesCoding
		{
			get
			{
				return this.mQuestionLog.YesCoding;
			}
		}

		public string NoCoding
		{
			get
			{
				return this.mQuestionLog.NoCoding;
			}
		}

		public string MissingValue
		{
			get
			{
				return this.mQuestionLog.MissingValue;
			}
		}

		public string ShortID
		{
			get
			{
				return this.mQuestionLog.ShortID;
			}
		}

		public string ChapterName
		{
			get
			{
				string retval = String.Empty;
				// Any exception while reading the chapter, for example when none is set, is
				// swallowed and the empty string is returned. The same holds for ChapterText and
				// ChapterDescription.
				try
				{
					retval = this.mQuestionLog.Chapter.Name;
				}
				catch{}

				return retval;
			}
		}

		public string ChapterText
		{
			get
			{
				string retval = String.Empty;
				try
				{
					retval =  this.mQuestionLog.Chapter.Text;
				}
				catch{}

				return retval;
			}
		}

		public string ChapterDescription
		{
			get
			{
				string retval = String.Empty;
				try
				{
					retval =  this.mQuestionLog.Chapter.Description;
				}
				catch{}

				return retval;
			}
		}


		public bool HasTopics
		{
			get
			{
				// Needs both the topics-question setting and at least one topic. A topics question
				// with zero topics reports false.
				return this.mQuestionLog.IsTopicsQuestion && this.mQuestionLog.Topics.Count > 0;
			}
		}




		public bool HasScore
		{
			get
			{
				return (this.mQuestionLog.ScoreName != String.Empty);
			}
		}

		public string ScoreName
		{
			get
			{
				return this.mQuestionLog.ScoreName;
			}
		}


		public int[] GetIterations()
		{
			// Delegates to Parent, as do the three chapter properties below.
			return this.Parent.GetIterations();
		}

		public IChapter ReportParent
		{
			get
			{
				return this.Parent.ReportChapter;
			}
		}

		public IChapter ScoreParent
		{
			get
			{
				return this.Parent.ScoreChapter;
			}
		}

		public IChapter IterationParent
		{
			get
			{
				return this.Parent.IterationChapter;
			}
		}

		public IChapter Parent
		{
			get
			{
				if(this.mChapterImpl == null)
				{
					// Built from the logic question's own chapter when none was given to the
					// constructor. The null third argument is passed unchanged.
					this.mChapterImpl = new ChapterImpl(this.mQuestionLog.Chapter, this.mSurveyImpl, null);
				}

				return this.mChapterImpl;
			}
		}

		public bool Export
		{
			get
			{
				return this.mQuestionLog.Exportable;
			}
		}

		public bool DoNotReportAll
		{
			get
			{
				return this.mQuestionLog.DoNotReportAll;
			}
		}

		public bool DoNotReport
		{
			get
			{
				return this.mQuestionLog.DoNotReport;
			}
		}

		public bool DoNotReview
		{
			get
			{
				return this.mQuestionLog.DoNotReview;
			}
		}

		public bool HasOtherSpecify
		{
			get
			{
				return this.mQuestionLog.HasOtherSpecify;
			}
		}

		public bool DoNotIncludeAsPerformance
		{
			get
			{
				return this.mQuestionLog.DoNotIncludeAsPerformance;
			}
		}

		public int ReportIndex
		{
			get
			{
				return this.mQuestionLog.ReportIndex;
			}
		}

		public string PerfText
		{
			get
			{
				return this.mQuestionLog.PerfText;
			}
		}

		public int ReportColor
		{
			get
			{
				return this.mQuestionLog.ReportColor;
			}
		}

		public bool IsQAAll
		{
			get
			{
				if(!this.mIsQAAllCalced)
				{
					this.mIsQAAllCalced = true;
					// Read from the logic question once and then cached.
					this.mIsQAAll = this.mQuestionLog.IsQAAll;
				}
				return this.mIsQAAll;
			}
		}

		public bool IsSpan
		{
			get
			{
				return this.mQuestionLog.TreatAsTimeSpan;
			}
		}

		public string GoodAnswersText
		{
			get
			{
				// Computed only when some answer is good. Otherwise the empty string from the
				// field initializer is returned.
				if(this.HasGood && !this.mGoodAnswersCalced)
				{
					this.mGoodAnswersCalced = true;
					System.Collections.Generic.List<string> perfTexts = new System.Collections.Generic.List<string>();
					foreach(Answer ans in this.mQuestionLog.Answers)
					{
						if(ans.IsGood)
						{
							// Trims each good answer's text and drops null or empty results. Exact
							// duplicates are kept once, in first-seen order. Texts "Fast ", "Fast"
							// and "Clean" give "Fast, Clean".
							string perfText = ans.PerfText == null ? ans.PerfText : ans.PerfText.Trim();
							if(!String.IsNullOrEmpty(perfText) && perfTexts.IndexOf(perfText) == -1)
							{
								perfTexts.Add(perfText);
							}
						}
					}
					this.mGoodAnswersText = String.Join(", ", perfTexts.ToArray());
				}
				return this.mGoodAnswersText;
			}
		}

		public bool IsDrawPicture
		{
			get
			{
				return this.mQuestionLog.ShowAsPaintOnImage;
			}
		}

		public bool IsSigniture
		{
			get
			{
				return this.mQuestionLog.ShowAsSignature;
			}
		}

		public bool IsFromList
		{
			get
			{
				return this.mQuestionLog.AnswerFromList;
			}
		}

		public bool ReportAsLongText
		{
			get
			{
				return this.mQuestionLog.ReportAsLongText;
			}
		}

		public bool ReportUnMergeAnswers
		{
			get
			{
				return this.mQuestionLog.ReportUnMergeAnswers;
			}
		}

        public bool IsIrrelevantCol
        {
            get
            {
                return this.QuestionLog.IsIrrelevantCol;
            }
        }

		#endregion // IQuestion Memebers

		internal Question QuestionLog
		{
			get
			{
				return this.mQuestionLog;
			}
		}

		/// <summary>
		/// Two question wrappers are equal when question ID and survey ID match, even if they are
		/// different instances. GetHashCode follows the same rule.
		/// </summary>
		public override bool Equals(object obj)
		{
			bool retVal = false;
			if (obj is QuestionImpl)
			{
				QuestionImpl question = obj as QuestionImpl;
				// The other side's ID and survey ID are read through its public ID and Survey
				// properties.
				retVal = this.mQuestionLog.ID == question.ID && this.mQuestionLog.SurveyID == question.Survey.ID;
			}
			else
			{
				retVal = base.Equals(obj);
			}
			return retVal;
		}

		#region IQuestion Members


		public eQuestionReportFlags ReportFlags
		{
			get
			{
				eQuestionReportFlags retVal = eQuestionReportFlags.None;
				if (this.QuestionLog.DoNotIncludeAsDistrib)
				{
					retVal |= eQuestionReportFlags.IgnoreInDistrib;
				}
				if (this.QuestionLog.DoNotIncludeAsVisit)
				{
					retVal |= eQuestionReportFlags.DoNotIncludeAsVisit;
				}
				if (this.QuestionLog.DoNotSmoothDistrib)
				{
					retVal |= eQuestionReportFlags.DoNotSmoothDistrib;
				}
				if (this.QuestionLog.DoNotBreakToRangesDistrib)
				{
					retVal |= eQuestionReportFlags.DoNotBreakToRanges;
				}

				// The raw logic flags are cast and OR-ed on top of the four mapped booleans.
				retVal |= (eQuestionReportFlags)this.QuestionLog.ReportFlags;

				// SummarizeOtherSpecify is cleared first, so only the rule below decides it,
				// whatever the raw flags held.
				retVal &= ~eQuestionReportFlags.SummarizeOtherSpecify;
				// When raw bit 128 is set, the flag stays cleared. Otherwise it is set for text
				// questions, and for answers questions with other-specify that are not plain
				// multi-select. A text question with raw flags 0 gets it; the same question with
				// raw flags 128 does not.
				if ((this.QuestionLog.ReportFlags & 128) == 0)
				{
					if (this.QuestionLog.IsTextQuestion || 
						(this.QuestionLog.QuestionType != SurveyToGo.Logic.eQuestionType.eqtMultiSelect && 
						  this.QuestionLog.IsAnswersQuestion && 
						  this.QuestionLog.HasOtherSpecify))
					{
						retVal |= eQuestionReportFlags.SummarizeOtherSpecify;
					}
				}

				return retVal;
			}
		}
		#endregion

		public override int GetHashCode()
		{
			unchecked
			{
				// Combines the same two IDs that Equals compares, so equal wrappers hash alike.
				// Unchecked lets the multiply by 397 wrap on overflow instead of throwing.
				return (this.mQuestionLog.ID.GetHashCode() * 397) ^ this.mQuestionLog.SurveyID.GetHashCode();
			}
		}
	}
}
