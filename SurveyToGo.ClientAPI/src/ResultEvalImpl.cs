/*
 * Lets a survey's user logic run against one stored result outside an interview by acting as the
 * survey interface that the logic calls back into. ResolveSubject and RecalcSubjectQuotas first
 * store the result in mResult. GetUserLogic then builds the evaluator and hands it this object
 * through Init, so the callbacks below read and write that same result until the next entry call
 * replaces it. ResolveSubject rewrites expression answers, and RecalcSubjectQuotas rebuilds the
 * result's BucketSubjects from the buckets the logic accepts. Answer reads and writes go through
 * GetQuestion and the GetSubjectAnswer overloads, which convert between the answer indices the
 * logic uses and the answer IDs stored in subject answers. Callbacks that would need an interview,
 * a device or a screen return fixed values or do nothing.
 */
using System;
using System.Collections.Generic;
using SurveyToGo.ClientInterface.Results;
using SurveyToGo.ClientInterface.Surveys;
using SurveyToGo.Logic;
using SurveyToGo.UserLogic.Interfaces;
using SurveyToGo.UserLogic.Impl;
using System.Reflection;
using System.Collections.Specialized;
using System.Data;
using System.Text;

namespace SurveyToGo.ClientAPI
{
    /// <summary>
    /// This class implements the contract IUserLogicSurveyInterface for Results Recalculation.
    /// Therefore we can calc User Logics while recalculating Results.
    /// </summary>
    internal class ResultEvalImpl : IUserLogicSurveyInterface
    {
        #region Private Members

        /// <summary>
        /// The Result we're recalculating.
        /// </summary>
        private ResultImpl mResult;

        /// <summary>
        /// The user logic assembly loaded from each survey's bytes, kept while those bytes live.
        /// </summary>
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<byte[], Assembly> sUserLogicAssemblies =
            new System.Runtime.CompilerServices.ConditionalWeakTable<byte[], Assembly>();

        #endregion


        #region Public Methods

        /// <summary>
        /// This procedure calculates the User Logic of the given survey for the given result and
        /// resolves only subject logic.
        /// </summary>
        /// <param name="inSurveyImpl">
        /// The interface to the Survey with its User Logic.
        /// </param>
        /// <param name="ioResultImpl">
        /// The interface to the Results of the survey to be changed and recalculated.
        /// </param>
        /// <param name="inUserLogicName">
        /// The Name of the User Logic to be computed.
        /// </param>
        /// <returns>
        /// <c>true</c> if any subject question's answer was recalculated; otherwise <c>false</c>.
        /// </returns>
        public bool ResolveSubject(SurveyImpl inSurveyImpl, ResultImpl ioResultImpl, string inUserLogicName)
        {
            // Hold the Result
            mResult = ioResultImpl;
            
            // Flag that returns whether we have modified the result's subject questions' answers
            bool  ret;

            // Flag that says we have not updated any questions
            ret = false;

            // Calc only subject logic for all questionnaire, if necessary
            Chapter[] _Chapters = inSurveyImpl.RecalcChapters;
            // A survey with no recalculation chapters never loads its user logic, and the method
            // returns false with the result unchanged.
            if (_Chapters != null && _Chapters.Length > 0)
            {
                // Get our User Logic
                IUserLogic _evaluator = GetUserLogic(inSurveyImpl, inUserLogicName);

                // Evaluate only subject 
                if (_evaluator != null)
                {
                    // Chapters are visited in array order, and questions in each chapter's own
                    // order.
                    foreach (Chapter _chapter in _Chapters)
                    {
                        foreach (SurveyToGo.Logic.Question _question in _chapter.Questions)
                        {
                            // Only expression questions are recalculated; every other question
                            // type keeps its stored answer.
                            if (_question.QuestionType == eQuestionType.eqtExpression)
                            {
                                // An expression is picked only when ReclacOnReview or IsQAAll is
                                // set on it; all other expressions are left as stored.
                                if (_question.ReclacOnReview || _question.IsQAAll)
                                {
                                    IResultAnswer _ansImpl;

                                    // Passing true creates the subject answer, with iteration -1,
                                    // when the result has none for this question, so a result that
                                    // never stored the expression still gets a value.
                                    _ansImpl = GetSubjectAnswer(_question, null, true);
                                    // Recalculation runs when the answer is not yet marked
                                    // answered or the question is not CalcOnlyOneTime. Example:
                                    // Answered true with CalcOnlyOneTime true keeps the stored
                                    // value; Answered false with CalcOnlyOneTime true computes it;
                                    // CalcOnlyOneTime false always recomputes.
                                    if (!_ansImpl.Answered || !_question.CalcOnlyOneTime)
                                    {
                                        bool _isEmpty;
                                        string _error;

                                        // The evaluator is given the question's mIdx and may call
                                        // back into this object, for example through
                                        // GetSubjectAnswerData, to read other answers of mResult
                                        // while computing the value.
                                        DVar _subject = _evaluator.CalcQuestionExpression(_question.mIdx, out _isEmpty, out _error);
                                        // The computed DVar is stored in its text form.
                                        _ansImpl.StringResponse = _subject.ToString();
                                        // One recalculated expression is enough to make the method
                                        // return true, even when the new text equals the old one.
                                        ret = true;
                                    }
                                }

                            }
                        }
                    }
                }
            }

            // Return success status
            return ret;
        }

        /// <summary>
        /// This procedure calculates the User Logic of the given survey for the given result and
        /// resolves only quotas.
        /// </summary>
        /// <param name="inSurveyImpl">
        /// The interface to the Survey with its User Logic.
        /// </param>
        /// <param name="ioResultImpl">
        /// The interface to the Results of the survey to be changed and recalculated.
        /// </param>
        /// <param name="inUserLogicName">
        /// The Name of the User Logic to be computed.
        /// </param>
        /// <returns>
        /// Always <c>false</c>.
        /// </returns>
        public bool RecalcSubjectQuotas(SurveyImpl inSurveyImpl, ResultImpl ioResultImpl, string inUserLogicName)
        {
            // Hold the Result
            mResult = ioResultImpl;
            
            // Flag that returns whether we have modified the result's subject questions' answers
            bool  ret;

            // Flag that says we have not updated any questions
            ret = false;

            // Calc only bucket names for all questionnaire, if necessary
            IBucketName[] _Buckets   = inSurveyImpl.GetBucketNames();
            // With no bucket names, the user logic is not loaded and BucketSubjects keeps its
            // previous value.
            if (_Buckets != null && _Buckets.Length > 0)
            {
                // Get our User Logic
                IUserLogic _evaluator = GetUserLogic(inSurveyImpl, inUserLogicName);

                // Evaluate only subject 
                if (_evaluator != null)
                {
                    // Collects, in bucket order, the IDs of the buckets that the logic places this
                    // subject in.
                    List<int> _uniqueBucketIDs = new List<int>();
                    foreach (IBucketName _bucketname in _Buckets)
                    {
                        // A bucket whose calculation throws is treated like one the subject is not
                        // in, and the remaining buckets are still evaluated.
                        try
                        {
                            // A CalcBucket result of exactly 1 means membership; any other number
                            // leaves the bucket out.
                            if (_evaluator.CalcBucket(_bucketname.BucketID) == 1)
                                _uniqueBucketIDs.Add(_bucketname.BucketID);
                        }
                        catch
                        {
                        }
                    }

                    // The new array replaces BucketSubjects whole, so a subject that falls into no
                    // bucket gets an empty array rather than its old list. Example: buckets 4, 7
                    // and 9 returning 1, 0 and 1 give {4, 9}.
                    ioResultImpl.BucketSubjects = _uniqueBucketIDs.ToArray();
                }
            }

            // Return success status
            return ret;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Finds the question with the specified QuestionAndIterationIndex.
        /// </summary>
        /// <param name="inQuesIdx">The zero-based index of the question to find.</param>
        /// <returns>The question implementation with the specified QuestionAndIterationIndex.</returns>
        private QuestionImpl GetQuestion(int inQuesIdx)
        {
            // inQuesIdx is first mapped through GetIdxByIndex to a position in the survey's
            // Questions collection, and the entry found there is cast to QuestionImpl. Callers
            // test the returned question for null before they use it.
            return (QuestionImpl)mResult.Survey.Questions[mResult.Survey.Questions.GetIdxByIndex(inQuesIdx)];
        }

        /// <summary>
        /// Gets the Subject ResultAnswer for the specified question, optionally
        /// creating a new one if none already exists for that question.
        /// </summary>
        /// <param name="inQIdx">
        /// The zero-based index of the question for which to return the Subject ResultAnswer.
        /// </param>
        /// <param name="inIteration">
        /// The iteration ID with which a new ResultAnswer is created, or <c>null</c> to create
        /// it with an iteration ID of -1.
        /// </param>
        /// <param name="inCreate">
        /// <c>true</c> to create a new ResultAnswer in the result set if none is found for the
        /// specified index, or <c>false</c> to simply return null if no matching answer is found.
        /// </param>
        /// <returns>The ResultAnswer matching the given question.</returns>
        private ResultAnswerImpl GetSubjectAnswer(int inQIdx, int? inIteration, bool inCreate)
        {
            // Resolves the index through GetQuestion and continues in the question-object
            // overload, so an index from user logic and a question object end up in the same
            // lookup.
            return GetSubjectAnswer(GetQuestion(inQIdx), inIteration, inCreate);
        }

        /// <summary>
        /// Gets the Subject ResultAnswer for the specified question, optionally
        /// creating a new one if none already exists for that question.
        /// </summary>
        /// <param name="inQuestion">
        /// The question implementation for which to find the ResultAnswer.
        /// </param>
        /// <param name="inIteration">
        /// The iteration ID with which a new ResultAnswer is created, or <c>null</c> to create
        /// it with an iteration ID of -1.
        /// </param>
        /// <param name="inCreate">
        /// <c>true</c> to create a new ResultAnswer in the result set if none is found for
        /// <b>inQuestion</b>, or <c>false</c> to simply return null if no matching answer is found.
        /// </param>
        /// <returns>The ResultAnswer matching the given question.</returns>
        private ResultAnswerImpl GetSubjectAnswer(IQuestion inQuestion, int? inIteration, bool inCreate)
        {
            ResultAnswerImpl _answerImpl;

            _answerImpl = null;

            // A null question yields null without touching mResult; otherwise the question's
            // QuestionLog goes to the overload that searches the result's answers.
            if (inQuestion != null)
                _answerImpl = GetSubjectAnswer(((QuestionImpl)inQuestion).QuestionLog, inIteration, inCreate);

            return _answerImpl;
        }

        /// <summary>
        /// Gets the Subject ResultAnswer for the specified question, optionally
        /// creating a new one if none already exists for that question.
        /// </summary>
        /// <param name="inQuestion">
        /// The question for which to return the Subject ResultAnswer.
        /// </param>
        /// <param name="inIteration">
        /// The iteration ID with which a new ResultAnswer is created, or <c>null</c> to create
        /// it with an iteration ID of -1.
        /// </param>
        /// <param name="inCreate">
        /// <c>true</c> to create a new ResultAnswer in the result set if none is found for
        /// <paramref name="inQuestion"/>, or <c>false</c> to simply return null if no matching
        /// answer is found.
        /// </param>
        /// <returns>The ResultAnswer matching the given question.</returns>
        private ResultAnswerImpl GetSubjectAnswer(SurveyToGo.Logic.Question inQuestion, int? inIteration, bool inCreate)
        {
            ResultAnswerImpl _result;

            _result = null;

            if (inQuestion != null)
            {
                // The search uses the question ID only. inIteration plays no part in finding an
                // existing answer, so the same stored answer is returned whatever iteration is
                // asked for.
                _result = mResult.Answers.GetByQuestionID(inQuestion.ID) as ResultAnswerImpl;

                if (_result == null)
                {
                    if (inCreate)
                    {
                        // inIteration matters only when a new answer is added, and null becomes
                        // -1. The as cast gives null if AddAnswer returns something that is not a
                        // ResultAnswerImpl.
                        _result = mResult.AddAnswer(inQuestion, inIteration.HasValue ? inIteration.Value : -1) as ResultAnswerImpl;
                    }
                }
            }

            return _result;
        }

        /// <summary>
        /// Gets an instantiated IUserLogic implementation for the given survey and name.  This
        /// instance is initialized with this IUserLogicSurveyInterface instance.
        /// </summary>
        /// <param name="inSurveyImpl">The survey with which to target the new user logic instance.</param>
        /// <param name="inUserLogicName">
        /// The name of the user logic class within the user logic assembly in the specified survey.
        /// </param>
        /// <returns>
        /// An initialized and instantiated IUserLogic implementation of the requested user logic,
        /// or <c>null</c> if the user logic could not be found.
        /// </returns>
        private IUserLogic GetUserLogic(SurveyImpl inSurveyImpl, string inUserLogicName)
        {
            IUserLogic _evaluator = null;

            // The Android bit of the survey's client types picks the path, even when other bits
            // are also set. Those surveys build the evaluator from user logic source through
            // APIProvider; all other surveys load a compiled assembly from the survey's bytes.
            if ((inSurveyImpl.SurveyLog.ClientTypes & SurveyToGo.Logic.eClientTypes.Android) != 0)
            {
                var source = inSurveyImpl.GetUserLogicSource();
                // With no source there is no evaluator, and both callers leave the result
                // unchanged.
                if (source != null)
                {
                    _evaluator = APIProvider.CreateUserLogic(inSurveyImpl.ID, inSurveyImpl.SurveyLog.Version, source);
                    // Init hands this object to the evaluator as its survey interface, and that is
                    // how the logic reaches mResult. mResult must therefore be set before this
                    // method runs, as both public entry points do.
                    _evaluator.Init(this);
                }
            }
            else
            {
                // Get the User Logic dll
                var _UserLogicBytes = inSurveyImpl.GetUserLogicBytes();
                // The cache keys on the byte array instance, not its contents, so a new array
                // holding the same bytes loads another copy, and an entry is dropped once its
                // array is no longer reachable.
                if (_UserLogicBytes != null)
                {
                    // Assembly.Load on a byte array loads a new copy of the assembly each time,
                    // so the copy loaded from these bytes is kept and used again; it throws
                    // rather than returning null when the bytes are not a valid assembly.
                    Assembly _UserLogicAssembly = sUserLogicAssemblies.GetValue(_UserLogicBytes, Assembly.Load);
                    if (_UserLogicAssembly != null)
                    {
                        // CreateInstance looks up inUserLogicName as a full, case-sensitive type
                        // name and returns null when the assembly has no such type. The cast below
                        // throws if the type found does not implement IUserLogic.
                        object _EvaluatorObject = _UserLogicAssembly.CreateInstance(inUserLogicName);
                        if (_EvaluatorObject != null)
                        {
                            _evaluator = (IUserLogic)_EvaluatorObject;
                            _evaluator.Init(this);
                        }
                    }
                }
            }

            // A null return is the signal that both public methods use to skip all evaluation.
            return _evaluator;
        }

        #endregion

        #region IUserLogicSurveyInterface Implementation

        #region Public Properties

        /// <summary>
        /// Logic that branches on IsReviewer always takes its reviewer path during recalculation.
        /// </summary>
        public bool IsReviewer
        {
            get
            {
                return true;
            }
        }


        #endregion

        #region Public Methods


        /// <summary>
        /// Every question the logic asks resolves to Yes at once, with no prompt shown, so the
        /// logic continues down its Yes branch.
        /// </summary>
        public eAskResult Ask(string inPrompt, eAskButtons inButtons)
        {
            return eAskResult.Yes;
        }

        public bool AttachFileToSubject(string inFileName, bool inCopy, string inDescription, string inName, bool inLinkToQuestion, out string outError)
        {
            outError = "Not implemented";
            return false;
        }


        /// <summary>
        /// Only the Answered flag is cleared; the stored response stays, and no answer is created
        /// when none exists. A later ResolveSubject pass then treats the answer as unanswered, so
        /// an expression that is picked for recalculation is computed again even if it is
        /// CalcOnlyOneTime.
        /// </summary>
        public void ClearWasAnswered(int inQuesIdx, int? inIter)
        {
            QuestionImpl _question = GetQuestion(inQuesIdx);

            if (_question != null)
            {
                ResultAnswerImpl _subjectAnswer = GetSubjectAnswer(_question, inIter, false);
                
                if (_subjectAnswer != null)
                    _subjectAnswer.Answered = false;
            }
            
            
        }

        /// <summary>
        /// GPS is reported closed and cannot be opened here, and the coordinate calls return null,
        /// so logic that needs a position gets none.
        /// </summary>
        public bool CloseGPS()
        {
            return false;
        }

        public ISimpleCoordinates CreateCoordinates(int inLongDegrees, int inLongMinutes, double inLongSeconds, int inLatDegrees, int inLatMinutes, double inLatSeconds)
        {
            return null;
        }

        public ISimpleCoordinates CreateCoordinates(double inLongitude, double inLatitude)
        {
            return null;
        }


        public string CreateFile(string inDir)
        {
            return null;
        }


        /// <summary>
        /// Each call returns a new random GUID, so recalculating the same result twice yields
        /// different values wherever the logic stores one.
        /// </summary>
        public Guid CreateGUID()
        {
            return Guid.NewGuid();
        }


        public void DoCustomAction(string inActionName)
        {
        }


        /// <summary>
        /// The list-filling calls leave ioList unchanged and return -1 for every source.
        /// </summary>
        public int FillListFromDBAttachment(IListSource ioList, string inAttahmentName, string inDBPass, string inTable, string inTextExp, string inValueExp, string inWhere, string inOrder, string inGroup, bool inDefaultGroupBy)
        {
            return -1;
        }


        public int FillListFromLocation(IListSource ioList, string inTextExp, string inValueExp, string inWhere, string inOrder, string inGroup, bool inDefaultGroupBy)
        {
            return -1;
        }


        public int FillListFromStore(IListSource ioList, int inStoreID, string inSubStore, string inTextExp, string inValExp, string inWhere, string inOrder, string inGroup)
        {
            return -1;
        }


        public int FillListFromStore(IListSource ioList, string inStoreName, string inTextExp, string inValExp, string inWhere, string inOrder, string inGroup, bool inDefaultGroupBy)
        {
            return -1;
        }


        public int FillListFromSubjectStore(IListSource ioList, string inTextExp, string inValExp, string inWhere, string inOrder, string inGroup, bool inDefaultGroupBy)
        {
            return -1;
        }


        public int FillListFromUL(IListSource ioList, string inName, int inQuesIdx)
        {
            return -1;
        }


        public bool GPSOpen
        {
            get
            {
                return false;
            }
        }


        public IChapterInfo[] GetAllChapters()
        {
            return null;
        }

        /// <summary>
        /// inAnsIdx is resolved with FindByIndex, which reports -1 for no match, and the matched
        /// answer's Coding is returned as text. An unknown question or answer index gives an empty
        /// string, not null.
        /// </summary>
        public string GetAnswerCode(int inQuesIdx, int inAnsIdx)
        {
            string _ret = string.Empty;

            QuestionImpl _questionImpl = GetQuestion(inQuesIdx);
            SurveyToGo.Logic.Answer _ansLog;

            if (_questionImpl != null
                && _questionImpl.QuestionLog.Answers.FindByIndex(inAnsIdx, out _ansLog) != -1)
            {
                _ret = _ansLog.Coding.ToString();
            }

            return _ret;
        }


        /// <summary>
        /// The count is the full Answers collection of the question's QuestionLog, and -1 marks a
        /// question that GetQuestion did not find.
        /// </summary>
        public int GetAnswerCount(int inQuestionIdx, bool inJustVisible)
        {
            int _ret = -1;

            QuestionImpl _questionImpl = GetQuestion(inQuestionIdx);
            if (_questionImpl != null)
                _ret = _questionImpl.QuestionLog.Answers.Count;

            return _ret;
        }


        public string GetAnswerDisplayText(int inQuesIdx, int inAnsIdx)
        {
            return string.Empty;
        }


        public int GetAnswerIdx(int inQuesIdx, string inAnswerText, out bool outIsOK)
        {
            outIsOK = false;
            return 0;
        }


        public int GetAnswerIdxByCode(int inQuesIdx, string inAnswerCode, out bool outIsOK)
        {
            outIsOK = false;
            return 0;
        }


        /// <summary>
        /// Uses the same lookup as GetAnswerCode but returns the answer's TranslatedText, and gives
        /// an empty string when either index is unknown.
        /// </summary>
        public string GetAnswerText(int inQuesIdx, int inAnsIdx)
        {
            string _ret = string.Empty;

            QuestionImpl _questionImpl = GetQuestion(inQuesIdx);
            SurveyToGo.Logic.Answer _ansLog;

            if (_questionImpl != null
                && _questionImpl.QuestionLog.Answers.FindByIndex(inAnsIdx, out _ansLog) != -1)
            {
                _ret = _ansLog.TranslatedText.ToString();
            }

            return _ret;
        }


        /// <summary>
        /// Attachment lookups return null rather than empty strings or arrays, so logic that loops
        /// over them must handle null.
        /// </summary>
        public string GetAttachmentByName(string inName)
        {
            return null;
        }


        public string GetAttachmentFileName(string inAttachmentName)
        {
            return null;
        }


        public string[] GetAttachmentNames()
        {
            return null;
        }


        public string[] GetAttachments()
        {
            return null;
        }


        /// <summary>
        /// Rows and tables from subjects, stores, locations and database attachments are all null
        /// here.
        /// </summary>
        public DataRow GetBaseSubjectRow()
        {
            return null;
        }


        /// <summary>
        /// Chapter lookups return null and report every chapter as hidden.
        /// </summary>
        public IChapterInfo GetChapter(int inChapterIdx)
        {
            return null;
        }


        public IChapterInfo GetChapterUsingID(int inChapterID)
        {
            return null;
        }


        public bool GetChapterVisiblity(int inChapterIdx)
        {
            return false;
        }


        public int GetChildSurveyCount(string inChildName)
        {
            return 0;
        }


        public DataTable GetDBAttachment(string inAttahmentName, string inDBPass, string inTable, string inColumns, string inWhere, string inOrder, string inGroup)
        {
            return null;
        }


        public DataTable GetDBLocation(string inColumns, string inWhere, string inOrder, string inGroup)
        {
            return null;
        }


        public DataTable GetDBStore(string inStoreName, string inColumns, string inWhere, string inOrder, string inGroup)
        {
            return null;
        }


        public DataTable GetDBSubjectStore(string inColumns, string inWhere, string inOrder, string inGroup)
        {
            return null;
        }


        /// <summary>
        /// Visit yields the day of VisitStart at midnight. Any type not listed, including
        /// VisitStart and VisitEnd, which SetDate accepts, yields DateTime.MinValue.
        /// </summary>
        public DateTime GetDate(eDateType inDateType)
        {
            DateTime result = DateTime.MinValue;
            switch (inDateType)
            {
                case eDateType.End:
                    result = mResult.VisitEnd;
                    break;

                case eDateType.Start:
                    result = mResult.VisitStart;
                    break;

                case eDateType.Visit:
                    result = mResult.VisitStart.Date;
                    break;

                case eDateType.Timestamp:
                    result = mResult.Created;
                    break;

                case eDateType.Submit:
                    result = mResult.Submitted;
                    break;

                case eDateType.Upload:
                    result = mResult.Uploaded;
                    break;
            }
            return result;
        }


        public IExtensionDll GetExtension(string inAttachmentName)
        {
            return null;
        }


        public NameValueCollection GetExternParams()
        {
            return null;
        }

        public ICoordinates GetGPSCoordinates()
        {
            return null;
        }

        public IGPSInfo GetGPSInfo()
        {
            return null;
        }


        /// <summary>
        /// Info and instance UDF requests get the value built by DVar.Create() with no arguments
        /// instead of null.
        /// </summary>
        public DVar GetInfo(eInfoType inType)
        {
            return DVar.Create();
        }

        public DVar GetInstanceUDF(string inUDFName)
        {
            return DVar.Create(); 
        }


        public string GetLastError()
        {
            return null;
        }

        public string[] GetList(string inListID)
        {
            return null;
        }


        public DataRow GetLocationRow()
        {
            return null;
        }

        public DataRow GetLocationRowByID(int inLocationID)
        {
            return null;
        }


        public string GetPageText(ePageType inPage)
        {
            return null;
        }


        public IUserAccessiable GetParent()
        {
            return null;
        }

        public ePlatform GetPlatform()
        {
            return ePlatform.All;
        }

        public IChapterInfo GetQuestionChapter(int inQuestionIdx)
        {
            return null;
        }


        public string GetQuestionDisplayText(int inQuesIdx)
        {
            return string.Empty;
        }


        /// <summary>
        /// The stored question type is converted to eULQuestionType by its numeric value, so the
        /// two enums must keep matching values for each type. A question that is not found gives
        /// eqtNoQuestion.
        /// </summary>
        public eULQuestionType GetQuestionType(int inQuesIdx)
        {
            QuestionImpl _questionImpl = GetQuestion(inQuesIdx);
            eULQuestionType _ret = eULQuestionType.eqtNoQuestion;

            if (_questionImpl != null)
                _ret = (eULQuestionType)_questionImpl.QuestionLog.QuestionType;

            return _ret;
        }

        public DVar GetQuestionUDF(int inQuestionIdx, string inUDFName)
        {
            return null;
        }


        public void GetRange(int inQuestionIdx, out int outMin, out int outMax)
        {
            outMax = outMin = 0;
        }


        public IChapterInfo GetRootChapter()
        {
            return null;
        }

        public ISerial GetSerial(string inPort)
        {
            return null;
        }

        public int GetServerAnswerCount(int inQuestionIdx, object inValue, eComparisonOps inComparision)
        {
            return -1;
        }


        /// <summary>
        /// Returns the answer's OtherSpecify text, or null when the question or its answer is
        /// missing; no answer is created.
        /// </summary>
        public string GetSubjectAnswerAdditionalData(int inQuesIdx, int? inIter)
        {
            string _ret = null;

            QuestionImpl _questionImpl = GetQuestion(inQuesIdx);
            if (_questionImpl != null)
            {
                ResultAnswerImpl _subjectAnswer = GetSubjectAnswer(_questionImpl, inIter, false);
                if (_subjectAnswer != null)
                    _ret = _subjectAnswer.OtherSpecify;
            }
            
            return _ret;
        }

        /// <summary>
        /// Joins the elements' text with ", ". Example: {2, 5, 7} gives "2, 5, 7"; a null or empty
        /// array gives an empty string.
        /// </summary>
        public static string GetArrAsString<T>(T[] inArr)
        {
            StringBuilder _ret = new StringBuilder();
            bool _first = true;
            if (inArr != null)
            {
                foreach (T _el in inArr)
                {
                    if (!_first)
                        _ret.Append(", ");
                    else
                        _first = false;
                    _ret.Append(_el);
                }
            }
            return _ret.ToString();
        }

        /// <summary>
        /// Numeric and free-text answers return AnswerData as stored. Single-choice American
        /// answers return the index of the chosen answer instead of its stored ID, and the
        /// multi-select types return the chosen indices joined by GetArrAsString. Any other type
        /// returns AnswerData unchanged.
        /// </summary>
        public string GetSubjectAnswerData(int inQuesIdx, int? inIter)
        {
            string _ret = string.Empty;

            // No answer gives an empty string, and no answer is created. An answer whose
            // AnswerData is null gives null, because only non-empty data goes through the
            // conversion below.
            ResultAnswerImpl _resultAnswer = GetSubjectAnswer(inQuesIdx, inIter, false);

            if (_resultAnswer != null)
            {
                _ret = _resultAnswer.AnswerData;
                if (_ret != null && _ret != string.Empty)
                {
                    QuestionImpl _question = GetQuestion(inQuesIdx);
                    switch (_question.QuestionLog.QuestionType)
                    {
                        case eQuestionType.eqtNumeric:
                        case eQuestionType.eqtFreeText:
                            break;
                        case eQuestionType.eqtAmerican:
                            // Example: a stored IDAnswer of 512 that belongs to the answer at
                            // index 2 comes back as "2", not "512".
                            _ret = _question.QuestionLog.TranslateAnswerIDToAnswerIndex(_resultAnswer.SubjectAnswerLog.IDAnswer).ToString();
                            break;
                        case eQuestionType.eqtMultiSelect:
                        case eQuestionType.eqtMultiTopics:
                        case eQuestionType.eqtMassiveMultiSelect:
                            // Example: stored IDs for the answers at indices 0 and 3 come back as
                            // "0, 3".
                            _ret = GetArrAsString(_question.QuestionLog.TranslateAnswerIDsToAnswerIndices(_resultAnswer.SubjectAnswerLog.ChoicesIDs));
                            break;
                    }
                }
            }

            return _ret;
        }

        /// <summary>
        /// The subject-level fields here pass straight through to mResult, so values the logic sets
        /// stay on the result being recalculated.
        /// </summary>
        public string GetSubjectData()
        {
            return mResult.SubjectData;
        }

        public string GetFreeScenarioName() 
        {
            return mResult.FreeScenarioName;
        }

        public string GetSubjectExtRefNum()
        {
            return mResult.ExtRefNum;
        }


        public ISimpleCoordinates GetSubjectGPSCoordinates()
        {
            return null;
        }


        public DataRow GetSubjectRow(int inStoreID, string inSubStoreID, string inUserUnique)
        {
            return null;
        }


        public DataRow GetSubjectRow()
        {
            return null;
        }


        public eULSupportFlags GetSupportFlags()
        {
            return eULSupportFlags.None;
        }


        public int GetTopicCount(int inQuestionIdx, bool inJustVisible)
        {
            return -1;
        }


        public int GetUserAttachCount()
        {
            return -1;
        }


        public string GetUserFile(bool inOpen, string inPrompt)
        {
            return null;
        }


        /// <summary>
        /// A question counts toward scores only when the result holds an answer for it that is not
        /// marked DoNotScore; with no answer the result is false and nothing is created.
        /// </summary>
        public bool IsQuestionIncludedInScores(int inQuestionIdx)
        {
            // Default return false
            bool _ret = false;

            QuestionImpl _questionImpl = GetQuestion(inQuestionIdx);
            if (_questionImpl != null)
            {
                ResultAnswerImpl _subjectAnswer = GetSubjectAnswer(inQuestionIdx, null, false);
                if (_subjectAnswer != null)
                    _ret = !_subjectAnswer.DoNotScore;
            }

            return _ret;
        }


        public bool OpenGPS()
        {
            return false;
        }


        public int PrevQuestionIdx(int inQuesIdx)
        {
            return 0;
        }


        public void Prompt(string inPrompt)
        {
        }


        public bool RemoveAttachment(string inPath)
        {
            return false;
        }


        public void ResetQuestion(int inQuestionIdx)
        {
        }


        public bool RunFile(string inProcName, string inParams)
        {
            return false;
        }


        public bool RunProcess(string inProcName, string inParams)
        {
            return false;
        }


        public void SetAnserVisible(int inQuesIdx, int inAnsIdx, bool inVisible)
        {
        }


        public void SetAnswerDisplayText(int inQuesIdx, int inAnsIdx, string inText)
        {
        }


        public void SetChapterVisiblity(int inChapterIdx, bool inVisible)
        {
        }


        public void SetDate(eDateType inDateType, DateTime inValue)
        {
            switch (inDateType)
            {
                // End and Start replace only the time of day when a value is already set: the
                // stored date is kept and inValue's time of day is added to it. Example: a
                // VisitEnd on day D at 17:00, set from a value on another day at 18:15, becomes
                // day D at 18:15. If either side is MinValue, inValue is taken whole.
                case eDateType.End:
                    if (mResult.VisitEnd == DateTime.MinValue || inValue == DateTime.MinValue)
                        mResult.VisitEnd = inValue;
                    else
                        mResult.VisitEnd = mResult.VisitEnd.Date + (inValue - inValue.Date);
                    break;

                case eDateType.Start:
                    if (mResult.VisitStart == DateTime.MinValue || inValue == DateTime.MinValue)
                        mResult.VisitStart = inValue;
                    else
                        mResult.VisitStart = mResult.VisitStart.Date + (inValue - inValue.Date);
                    break;

                // Visit moves both start and end to inValue's day, and each keeps its own time of
                // day. Example: a start at 09:00 and an end at 10:30, given a value on day E,
                // become day E at 09:00 and day E at 10:30. A MinValue field has a zero time, so
                // it becomes midnight of day E.
                case eDateType.Visit:
                    mResult.VisitStart = inValue.Date + (mResult.VisitStart - mResult.VisitStart.Date);
                    mResult.VisitEnd = inValue.Date + (mResult.VisitEnd - mResult.VisitEnd.Date);
                    break;

                // VisitStart and VisitEnd each change only the date part of one field and keep
                // that field's time of day.
                case eDateType.VisitStart:
                    mResult.VisitStart = inValue.Date + (mResult.VisitStart - mResult.VisitStart.Date);
                    break;

                case eDateType.VisitEnd:
                    mResult.VisitEnd = inValue.Date + (mResult.VisitEnd - mResult.VisitEnd.Date);
                    break;
            }
        }


        public void SetPageText(ePageType inPage, string inText)
        {
        }


        public void SetQuestionDisplayText(int inQuesIdx, string inText)
        {
        }

        /// <summary>
        /// Sets DoNotScore to the opposite of inIncluded on an existing answer. With no answer
        /// nothing is created or changed, so IsQuestionIncludedInScores keeps returning false.
        /// </summary>
        public void SetQuestionIncludedInScores(int inQuestionIdx, bool inIncluded)
        {  
            QuestionImpl _questionImpl = GetQuestion(inQuestionIdx);
            if (_questionImpl != null)
            {
                ResultAnswerImpl _subjectAnswer = GetSubjectAnswer(inQuestionIdx, null, false);
                if (_subjectAnswer != null)
                    _subjectAnswer.DoNotScore = !inIncluded;
            }
        }

        public void SetSubjectAnswerChoicesIDs(int inQuesIdx, int[] inChoices, string inAdditionalData, int? inIter)
        {
            QuestionImpl _question = GetQuestion(inQuesIdx);
            if (_question != null)
            {
                // true creates the answer if it is missing, so this call always leaves an answer
                // in the result, even when the choices end up empty.
                ResultAnswerImpl _subjectAnswer = GetSubjectAnswer(inQuesIdx, inIter, true);

                int[] _chObjs;
                // When the question has topics and more choices than topics are given, only the
                // first Topics.Count choices are kept. Example: 3 topics and choices {0, 2, 1, 4,
                // 5} keep {0, 2, 1}. With no topics, or with no more choices than topics, the
                // array passes unchanged.
                if (inChoices != null && _question.Topics.Count != 0 && _question.Topics.Count < inChoices.Length)
                {
                    _chObjs = new int[_question.Topics.Count];
                    Array.Copy(inChoices, 0, _chObjs, 0, _question.Topics.Count);
                    inChoices = _chObjs;
                }

                bool _reset = false;
                // The logic passes answer indices, and the choice types store answer IDs, so
                // indices are translated here. Numeric, free-text and unlisted types pass through
                // as given.
                switch (_question.QuestionLog.QuestionType)
                {
                    case eQuestionType.eqtAmerican:
                        _reset = true;
                        inChoices = _question.QuestionLog.TranslateAnswerIndicesToAnswerIDs(inChoices);
                        break;
                    case eQuestionType.eqtMultiSelect:
                    case eQuestionType.eqtMultiTopics:
                    case eQuestionType.eqtMassiveMultiSelect:
                        inChoices = _question.QuestionLog.TranslateAnswerIndicesToAnswerIDs(inChoices);
                        break;
                    case eQuestionType.eqtNumeric:
                    case eQuestionType.eqtFreeText:
                        break;
                }

                // An American question holds one choice: SetChoice gets the ID only when exactly
                // one choice remains, and -1 otherwise, so both {} and {1, 3} store -1. Every
                // other type stores the whole array through SetChoicesIDs.
                if (_reset)
                    _subjectAnswer.SetChoice(inChoices != null && inChoices.Length == 1 ? inChoices[0] : -1);
                else
                    _subjectAnswer.SetChoicesIDs(inChoices);
            }
        }

        /// <summary>
        /// Unlike SetSubjectAnswerChoicesIDs, an American question here stores its translated IDs
        /// as an array through SetChoicesIDs rather than a single choice through SetChoice.
        /// </summary>
        public void SetSubjectAnswerChoicesNumeric(int inQuesIdx, int[] inChoices, int? inIter)
        {
            QuestionImpl _question = GetQuestion(inQuesIdx);
            if (_question != null)
            {
                ResultAnswerImpl _subjectAnswer = GetSubjectAnswer(inQuesIdx, inIter, true);

                int[] _chObjs;
                if (inChoices != null && _question.Topics.Count != 0 && _question.Topics.Count < inChoices.Length)
                {
                    _chObjs = new int[_question.Topics.Count];
                    Array.Copy(inChoices, 0, _chObjs, 0, _question.Topics.Count);
                    inChoices = _chObjs;
                }

                switch (_question.QuestionLog.QuestionType)
                {
                    case eQuestionType.eqtAmerican:
                    case eQuestionType.eqtMultiSelect:
                    case eQuestionType.eqtMultiTopics:
                    case eQuestionType.eqtMassiveMultiSelect:
                        inChoices = _question.QuestionLog.TranslateAnswerIndicesToAnswerIDs(inChoices);
                        break;
                    case eQuestionType.eqtNumeric:
                    case eQuestionType.eqtFreeText:
                        break;
                }


                _subjectAnswer.SetChoicesIDs(inChoices);
            }
        }

        public void SetSubjectAnswerChoicesDecimal(int inQuesIdx, decimal[] inChoices, int? inIter)
        {
            QuestionImpl _question = GetQuestion(inQuesIdx);
            if (_question != null)
            {
                decimal[] _chObjs;
                // The same truncation as the integer setters applies, measured against the topics
                // of the QuestionLog. Example: 2 topics and {1.5, 2, 3} keep {1.5, 2}.
                if (inChoices != null && _question.QuestionLog.Topics.Count != 0 && _question.QuestionLog.Topics.Count < inChoices.Length)
                {
                    _chObjs = new decimal[_question.QuestionLog.Topics.Count];
                    Array.Copy(inChoices, 0, _chObjs, 0, _question.QuestionLog.Topics.Count);
                    inChoices = _chObjs;
                }

                // The answer is created here whatever the question type, before the type is
                // checked.
                ResultAnswerImpl _subjectAnswer = GetSubjectAnswer(_question, inIter, true);

                bool _setChoices = false;
                eQuestionType _qType = _question.QuestionLog.QuestionType;
                if (_qType == eQuestionType.eqtNumeric ||
                    _qType == eQuestionType.eqtMultiNumeric)
                    _setChoices = true;


                // Only numeric and multi-numeric questions get the decimals stored; for any other
                // type the answer is left as it was.
                if (_setChoices)
                    _subjectAnswer.SetChoicesDecimal(inChoices);
            }
        }

        public void SetSubjectAnswerChoicesString(int inQuesIdx, string[] inChoices, int? inIter)
        {
            QuestionImpl _question = GetQuestion(inQuesIdx);
            if (_question != null)
            {
                string[] _chObjs;
                // The choices are cut to the topic count the same way as in the other setters when
                // there are more choices than topics.
                if (inChoices != null && _question.QuestionLog.Topics.Count != 0 && _question.QuestionLog.Topics.Count < inChoices.Length)
                {
                    _chObjs = new string[_question.QuestionLog.Topics.Count];
                    Array.Copy(inChoices, 0, _chObjs, 0, _question.Topics.Count);
                    inChoices = _chObjs;
                }

                ResultAnswerImpl _subjectAnswer = GetSubjectAnswer(_question, inIter, true);

                bool _setChoices = false;
                eQuestionType _qType = _question.QuestionLog.QuestionType;
                if (_qType == eQuestionType.eqtFreeText ||
                    _qType == eQuestionType.eqtMultiText)
                    _setChoices = true;

                // Only free-text and multi-text questions get the strings stored; for any other
                // type the answer is left as it was.
                if (_setChoices)
                    _subjectAnswer.SetChoicesString(inChoices);
            }
        }

        public void SetSubjectAnswerData(int inQuesIdx, string inData, string inAdditionalData, int? inIter)
        {
            QuestionImpl _question = GetQuestion(inQuesIdx);
            if (_question != null)
            {
                // The answer is created if missing, and SetData receives inData as given for any
                // question type.
                ResultAnswerImpl _subjectAnswer = GetSubjectAnswer(inQuesIdx, inIter, true);
                _subjectAnswer.SetData(inData);
            }
        }

        public void SetSubjectData(string inData)
        {
            mResult.SubjectData = inData;
        }


        public void SetFreeScenarioName(string inData) 
        {
            mResult.FreeScenarioName = inData;
        }



        public void SetSubjectExtRefNum(string inExtRefNum)
        {
            mResult.ExtRefNum = inExtRefNum;
        }

        public void SetSubjectGPSCoordinates(ISimpleCoordinates inCoordinates)
        {
        }


        public void SetSubjectLocationID(int inLocationID, int inLocationStoreID)
        {
        }


        public void SetTopicVisible(int inQuesIdx, int inTopicIdx, bool inVisible)
        {
        }


        public void ShowCamera()
        {
        }


        public void Sleep(int inMilliSeconds)
        {
        }


        public void StartChildSurvey(string inChildName)
        {
        }

        public object StoreFunc(int inStoreID, int inFuncCode, object[] inParams)
        {
            return null;
        }


        public int[] SubjectAnswerChoicesIDs(int inQuesIdx, int? inIter)
        {
            int[] _ret = null;

            QuestionImpl _questionImpl = GetQuestion(inQuesIdx);
            if (_questionImpl != null)
            {
                ResultAnswerImpl _subjectAnswer = GetSubjectAnswer(_questionImpl, inIter, false);
                if (_subjectAnswer != null)
                {
                    switch (_questionImpl.QuestionLog.QuestionType)
                    {
                        // An American answer gives a one-element array holding the chosen answer's
                        // index, or an empty array when the answer is empty. A missing question or
                        // answer gives null instead.
                        case eQuestionType.eqtAmerican:
                            if (!_subjectAnswer.IsEmpty)
                                _ret = new int[] { _questionImpl.QuestionLog.TranslateAnswerIDToAnswerIndex(_subjectAnswer.SubjectAnswerLog.IDAnswer) };
                            else
                                _ret = new int[0];
                            break;
                        case eQuestionType.eqtMultiSelect:
                        case eQuestionType.eqtMultiTopics:
                        case eQuestionType.eqtMassiveMultiSelect:
                            {
                                // The multi-select types return their stored IDs translated back
                                // to answer indices, the reverse of SetSubjectAnswerChoicesIDs.
                                _ret = _questionImpl.QuestionLog.TranslateAnswerIDsToAnswerIndices(_subjectAnswer.SubjectAnswerLog.ChoicesIDs);
                                break;
                            }

                        // Any other type gives null, so callers must tell an empty choice (an
                        // empty array) apart from a type that holds no choice IDs (null).
                        default:
                            {
                                _ret = null;
                                break;
                            }
                    }
                }
            }

            return _ret;
        }

        public int[] SubjectAnswerChoicesNumeric(int inQuesIdx, int? inIter)
        {
            int[] _ret = null;

            QuestionImpl _questionImpl = GetQuestion(inQuesIdx);
            if (_questionImpl != null)
            {
                ResultAnswerImpl _subjectAnswer = GetSubjectAnswer(_questionImpl, inIter, false);
                if (_subjectAnswer != null)
                {
                    switch (_questionImpl.QuestionLog.QuestionType)
                    {
                        // These types return ChoicesNums exactly as stored, with no index
                        // translation; other types, and a missing question or answer, give null.
                        case eQuestionType.eqtNumeric:
                        case eQuestionType.eqtScale:
                        case eQuestionType.eqtCounters:
                        case eQuestionType.eqtStopper:
                        case eQuestionType.eqtRating:
                            {
                                _ret = _subjectAnswer.SubjectAnswerLog.ChoicesNums;
                                break;
                            }

                        default:
                            {
                                _ret = null;
                                break;
                            }
                    }
                }
            }

            return _ret;
        }

        public decimal[] SubjectAnswerChoicesDecimal(int inQuesIdx, int? inIter)
        {
            decimal[] _ret = null;

            QuestionImpl _question = GetQuestion(inQuesIdx);
            if (_question != null)
            {
                ResultAnswerImpl _subjectAnswer = GetSubjectAnswer(_question, inIter, false);
                if (_subjectAnswer != null)
                {
                    // ChoicesDec is returned for numeric and multi-numeric answers only; any other
                    // type, or a missing answer, gives null.
                    eQuestionType _qType = _question.QuestionLog.QuestionType;
                    if (_qType == eQuestionType.eqtNumeric ||
                        _qType == eQuestionType.eqtMultiNumeric)
                    {
                        _ret = _subjectAnswer.SubjectAnswerLog.ChoicesDec;
                    }
                    else
                    {
                        _ret = null;
                    }
                }
            }

            return _ret;
        }

        public string[] SubjectAnswerChoicesString(int inQuesIdx, int? inIter)
        {
            string[] _ret = null;

            QuestionImpl _question = GetQuestion(inQuesIdx);
            if (_question != null)
            {
                ResultAnswerImpl _subjectAnswer = GetSubjectAnswer(_question, inIter, false);
                if (_subjectAnswer != null)
                {
                    // StringChoices is returned for free-text and multi-text answers only; any
                    // other type, or a missing answer, gives null.
                    eQuestionType _qType = _question.QuestionLog.QuestionType;
                    if (_qType == eQuestionType.eqtFreeText ||
                        _qType == eQuestionType.eqtMultiText)
                    {
                        _ret = _subjectAnswer.SubjectAnswerLog.StringChoices;
                    }
                    else
                    {
                        _ret = null;
                    }
                }
            }

            return _ret;
        }


        public eQResponseType GetResponseType(int inQuesIdx)
        {
            eQResponseType _ret = eQResponseType.Single;

            // eqtCounters and eqtScale report MultiNums and eqtMultiNumeric reports MultiDecimals;
            // every other type, including any that is not listed, keeps the default Single.
            switch (((IUserLogicSurveyInterface)this).GetQuestionType(inQuesIdx))
            {
                case eULQuestionType.eqtNoQuestion:
                case eULQuestionType.eqtMultiText:
                case eULQuestionType.eqtMultiSelect:
                case eULQuestionType.eqtAmerican:
                case eULQuestionType.eqtExpression:
                    // These types, and a question that cannot be found, report a single response
                    // value.
                    _ret = eQResponseType.Single;
                    break;
                case eULQuestionType.eqtFreeText:
                case eULQuestionType.eqtMultimedia:
                    _ret = eQResponseType.Single;
                    break;
                case eULQuestionType.eqtCounters:
                case eULQuestionType.eqtScale:
                    _ret = eQResponseType.MultiNums;
                    break;
                case eULQuestionType.eqtNumeric:
                    _ret = eQResponseType.Single;
                    break;
                case eULQuestionType.eqtMultiNumeric:
                    _ret = eQResponseType.MultiDecimals;
                    break;
            }
            return _ret;
        }


        public bool SubjectAnswerContainsChoiceID(int inQuesIdx, int inChoice, int? inIter)
        {
            bool _ret = false;

            QuestionImpl _questionImpl = GetQuestion(inQuesIdx);
            if (_questionImpl != null)
            {
                ResultAnswerImpl _subjectAnswer = GetSubjectAnswer(_questionImpl, inIter, false);
                if (_subjectAnswer != null)
                {
                    // inChoice arrives as an answer index and is mapped to an answer ID before it
                    // is compared. Any type not listed, or a missing answer, gives false.
                    switch (_questionImpl.QuestionLog.QuestionType)
                    {
                        case eQuestionType.eqtMultiSelect:
                        case eQuestionType.eqtMultiTopics:
                        case eQuestionType.eqtMassiveMultiSelect:
                            inChoice = _questionImpl.QuestionLog.TranslateAnswerIndexToAnswerID(inChoice);
                            _ret = _subjectAnswer.SubjectAnswerLog.ExistChoiceID(inChoice);
                            break;
                        // An American answer matches only when it is not empty and its single
                        // stored IDAnswer equals the translated ID.
                        case eQuestionType.eqtAmerican:
                            inChoice = _questionImpl.QuestionLog.TranslateAnswerIndexToAnswerID(inChoice);
                            if (!_subjectAnswer.IsEmpty)
                                _ret = _subjectAnswer.SubjectAnswerLog.IDAnswer == inChoice;
                            break;
                    }
                }
            }

            return _ret;
        }

        public bool SubjectAnswerContainsChoiceNumeric(int inQuesIdx, int inChoice, int? inIter)
        {
            bool _ret = false;

            QuestionImpl _question = GetQuestion(inQuesIdx);
            if (_question != null)
            {
                ResultAnswerImpl _subjectAnswer = GetSubjectAnswer(_question, inIter, false);
                if (_subjectAnswer != null)
                {
                    // Only counters, scale and stopper answers are searched with ExistChoiceNum;
                    // every other type gives false.
                    switch (_question.QuestionLog.QuestionType)
                    {
                        case eQuestionType.eqtCounters:
                        case eQuestionType.eqtScale:
                        case eQuestionType.eqtStopper:
                            _ret = _subjectAnswer.SubjectAnswerLog.ExistChoiceNum(inChoice);
                            break;
                    }
                }
            }

            return _ret;
        }

        public bool SubjectAnswerContainsChoiceDecimal(int inQuesIdx, decimal inChoice, int? inIter)
        {
            bool _ret = false;

            QuestionImpl _question = GetQuestion(inQuesIdx);
            if (_question != null)
            {
                ResultAnswerImpl _subjectAnswer = GetSubjectAnswer(_question, inIter, false);
                if (_subjectAnswer != null)
                {
                    switch (_question.QuestionLog.QuestionType)
                    {
                        // A numeric answer compares its single DecAnswer for equality, and decimal
                        // equality ignores trailing zeros, so a stored 2.50 matches 2.5. A
                        // multi-numeric answer searches its stored decimals instead.
                        case eQuestionType.eqtNumeric:
                            _ret = _subjectAnswer.SubjectAnswerLog.DecAnswer == inChoice;
                            break;
                        case eQuestionType.eqtMultiNumeric:
                            _ret = _subjectAnswer.SubjectAnswerLog.ExistChoiceDec(inChoice);
                            break;
                    }
                }
            }

            return _ret;
        }


        public bool SubjectAnswerContainsChoiceString(int inQuesIdx, string inChoice, int? inIter)
        {
            bool _ret = false;

            QuestionImpl _question = GetQuestion(inQuesIdx);
            if (_question != null)
            {
                ResultAnswerImpl _subjectAnswer = GetSubjectAnswer(_question, inIter, false);
                if (_subjectAnswer != null)
                {
                    switch (_question.QuestionLog.QuestionType)
                    {
                        // Free text is compared with ==, which is ordinal and case-sensitive, so
                        // "Yes" does not match "yes". Multi-text searches its stored strings
                        // through ExistChoiceString.
                        case eQuestionType.eqtFreeText:
                            _ret = _subjectAnswer.SubjectAnswerLog.TextAnswer == inChoice;
                            break;
                        case eQuestionType.eqtMultiText:
                            _ret = _subjectAnswer.SubjectAnswerLog.ExistChoiceString(inChoice);
                            break;
                    }
                }
            }

            return _ret;
        }


        /// <summary>
        /// Logic that checks SurveyStatus always sees EditCompleted during recalculation.
        /// </summary>
        public eSurveyStatus SurveyStatus
        {
            get
            {
                return eSurveyStatus.EditCompleted;
            }
        }

        public ITask Task
        {
            get 
            {
                return null;
            }
        }

        public ITopBanner TopBanner
        {
            get 
            {
                return null;
            }
        }

        public ISerial TryGetSerial(string inPort)
        {
            return null;
        }

        public void UpdateTOC()
        {
        }

        /// <summary>
        /// Returns the stored Answered flag; a question with no answer counts as not answered, and
        /// no answer is created.
        /// </summary>
        public bool WasAnswered(int inQuesIdx, int? inIter, bool inTakeNullIntoAccount)
        {
            // Default return false
            bool _ret = false;

            ResultAnswerImpl _resultAnswer = GetSubjectAnswer(inQuesIdx, inIter, false);
            if (_resultAnswer != null)
                _ret = _resultAnswer.Answered;

            return _ret;
        }

        public void AppendSurveyorComment(string inAddition)
        {
        }

        /// <summary>
        /// QA score reads and writes go straight to mResult, so a score the logic sets is kept on
        /// the result.
        /// </summary>
        public double GetQAScore()
        {
            return mResult.QAScore;
        }

        public string GetSurveorComment()
        {
            return mResult.SurveyorComment;
        }

        public void SetQAScore(double inQAScore)
        {
            mResult.QAScore = inQAScore;
        }

        public void SetSurveyorComment(string inComment)
        {
        }

       #endregion
        
        public string GetQuestionText(int inQuesIdx)
        {
            return string.Empty;
        }

        public string GetTopicDisplayText(int inQuesIdx, int inTopicIdx)
        {
            return string.Empty;
        }

        public string GetTopicText(int inQuesIdx, int inTopicIdx)
        {
            return string.Empty;
        }

        public void SetTopicDisplayText(int inQuesIdx, int inTopicIdx, string inText)
        {
        }

        public bool IsAnswerVisible(int inQuesIdx, int inTopicIdx)
        {
            return false;
        }

        public bool IsTopicVisible(int inQuesIdx, int inTopicIdx)
        {
            return false;
        }

        public bool IsEmulator
        {
            get
            {
                return false;
            }
        }

        public void SetQuestionDisplayTextFormat(int inQuesIdx, params DVar[] inParams)
        {
        }

        public bool BrowseTo(string inURL)
        {
            return false;
        }

        public bool AttachWithPrompt(bool inCopy, string inPrompt, string inDesc, string inName, bool inLinkToQuestion, out string outError)
        {
            outError = "Not implemented";
            return false;
        }

        public int[] CreateRandomArray(int inSize)
        {
            return null;
        }

        public void RandomizeAnswers(int inQuestionIdx, int[] inOrder)
        {
        }

        public int[] RandomizeArray(int[] inArray)
        {
            return null;
        }

        public void RandomizeTopics(int inQuestionIdx, int[] inOrder)
        {
        }

        #endregion

        #region IUserLogicSurveyInterface Members


        public bool ShowAddUserAttachment
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        public void SetAnsersVisible(int inQuesIdx, int[] inAnsIdx, bool inVisible)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SetTopicsVisible(int inQuesIdx, int[] inTopicIdx, bool inVisible)
        {
            throw new Exception("The method or operation is not implemented.");
        }


        #endregion

        #region IUserLogicSurveyInterface Members


        /// <summary>
        /// SpecifyKind keeps the ticks and changes only Kind, so a UTC value of 14:00 stays 14:00
        /// with no time zone attached, and no conversion takes place.
        /// </summary>
        public DateTime FixTime(DateTime dateTime)
        {
            return DateTime.SpecifyKind(dateTime, DateTimeKind.Unspecified);
        }

        #endregion

        #region IUserLogicSurveyInterface Members


        public void SetCurrentIterationID(int inIteration)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public int GetCurrentIterationID()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public string GetCurrentIterationName()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public int GetIterationIdByIdx(int inQuesIdx, int inIdx)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool AnyAnswerVisible(int inQuesIdx)
        {
            return true;
        }

        public bool AnyTopicVisible(int inQuesIdx)
        {
            return true;
        }

        public int GetCurrentIterationIdxUser()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool IsGoingBack()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public DVar GetCustomVariable(string name)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SetCustomVariable(string name, DVar value)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool HasCustomVariable(string name)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public int GetCurrentLanguageCode()
        {
            throw new Exception("The method or operation is not implemented.");
        }



        public string GetCurrentLanguageName()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public IVariables Vars
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }



        public bool IsDefaultLanguage()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public string GetCurrentLanguageNetCode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public int FillListFromAvailableLanguages(IListSource ioList)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool SetLanguage(string inLangCode)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void GotoQuestion(int inQuestionIndex)
        {
            throw new Exception("The method or operation is not implemented.");
        }


        public void GotoChapter(int inChapterID)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public int[] CreateRandomPositionArray(int inSize, int inStartValue)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public int GetFirstQuestionShowing()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void GotoNext()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void GotoPrev()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public int[] GetCurrPageQuestions()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void ResetSubject()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public int GetQuotaTotal(string inQuotaName)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public int GetQuotaCurrent(string inQuotaName)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool HasFilledQuota(string inQuotaName)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool HasCurrentSetQuota(string inQuotaName)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public string GetCurrentLanguageID()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool SetLanguageByID(string inLangID)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool SetLanguageByNetCode(string inLangCode)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool TryToSetLangByCurrentSetting()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public string GetCurrentUINetCode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public string GetCurrentNetCode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SaveSubject()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void StopSubject()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void CancelSubject()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void StopSubjectWithMessage()
        {
            throw new Exception("The method or operation is not implemented.");
        }


        public void EditChildSurvey(string inChildName, int inSubjectID)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public int[] GetChildSurveys(string inChildName, bool inComplete, bool inIncomplete)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// The answer is created first if it is missing, so clearing a question that has no answer
        /// still leaves an answer in the result before ClearResponse runs on it.
        /// </summary>
        public void ClearAnswer(int inQuesIdx, int? inIterationID)
        {
            QuestionImpl _question = GetQuestion(inQuesIdx);
            if (_question != null)
            {
                ResultAnswerImpl _subjectAnswer = GetSubjectAnswer(inQuesIdx, inIterationID, true);
                _subjectAnswer.ClearResponse();
            }
        }

        public bool IsOtherSpec(int inQuesIdx, int inAnsIdx)
        {
            return false;
        }

        #endregion

        #region IUserLogicSurveyInterface Members


        public ITimers Timers
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public IFileMonitors FileMonitors
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        #endregion

        #region IUserLogicSurveyInterface Members


        public int FillListFromChildSurveys(IListSource ioList, string inChildName, bool inIncludeComplete, bool inIncludeIncomplete)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public int FillListFromChildSurveysNames(IListSource ioList)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void DeleteChildSurvey(string inChildName, int inSubjectID)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion



        #region IUserLogicSurveyInterface Members


        public void SortAnswers(int inQuestionIdx)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SortTopics(int inQuestionIdx)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        #region IUserLogicSurveyInterface Members


        public object GetEEQ(int inQuestionIndex)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        #region IUserLogicSurveyInterface Members


        public IUIMgr GetUIMgr()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public IConnectionMgr GetConnectionMgr()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        #region IUserLogicSurveyInterface Members


        public bool AttachLinkToSubject(string inURL, string inDescription, string inName, bool inLinkToQuestion, int inQuestionID, string inExt, out string outError)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool ReloadQuotas()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        #region IUserLogicSurveyInterface Members


        public IULValues GetULValues()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        #region IUserLogicSurveyInterface Members


        public IExternalQuotaMgr GetQuotaMgr(Guid inSurveyID)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public IQuotaMgr GetQuotaMgr()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        #region IUserLogicSurveyInterface Members


        public void ReportError(string inError)
        {
        }

        #endregion


    }
}
