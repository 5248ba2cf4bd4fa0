/*
 * Holds a survey's script handlers in three arrays of hash tables: one for questions, one for
 * chapters and one for code snippets, with one table per handler kind. A derived class registers
 * delegates through the protected AddHandler overloads from its AddHandlers override, and Init
 * calls that override after storing the survey interface. The survey engine then calls the public
 * dispatch methods. Each one looks up the table for its kind, casts the stored delegate to the
 * expected signature and invokes it, turning a missing handler or a thrown exception into a
 * default result or an error string. While a question or chapter handler runs, mQuestionIdx or
 * mChapterID holds the active index and is reset to -1 afterwards. Iteration queries go to the
 * survey interface with 1-based indexes turned into 0-based ones.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using SurveyToGo.UserLogic.Interfaces;

namespace SurveyToGo.UserLogic.Impl
{
    public partial class UserLogicImpl : IUserLogic, IUserAccessiable, IExecutionMgr, ILanguageMgr, IChildMgr
    {
        /// <summary>
        /// Survey interface stored by Init. The iteration members dereference it, so Init must run
        /// before any of them.
        /// </summary>
        protected IUserLogicSurveyInterface mSurvey;

        /// Question Handlers
        private Hashtable[] mQuestionTable;

        /// <summary>
        /// Index of the question whose handler is running. Each question dispatch, and
        /// GetListSource, sets it before the call and resets it to -1 afterwards, so handler code
        /// can read it while it runs. Before the first dispatch it holds the default 0.
        /// </summary>
        protected int mQuestionIdx;

        /// Chapter Handlers
        private Hashtable[] mChapterTable;

        /// <summary>
        /// Chapter ID set around each chapter handler call and reset to -1 afterwards, the chapter
        /// counterpart of mQuestionIdx.
        /// </summary>
        protected int mChapterID;

        /// Code Snippets Handlers
        private Hashtable[] mCodeSnippetsTable;

        private Random mRand;

        /// <summary>
        /// Builds one empty Hashtable for each value of each handler-kind enum, using the enum's
        /// Last member as the count. A kind's integer value then indexes its table directly. A kind
        /// at or past Last has no table, and looking it up throws.
        /// </summary>
        public UserLogicImpl()
        {
            // create storage for question tables
            mQuestionTable = new Hashtable[(int)eQuestionHandlerType.eqhtLast];
            for (int i = 0; i < (int)eQuestionHandlerType.eqhtLast; i++)
                mQuestionTable[i] = new Hashtable();

            // create storage for chapter tables
            mChapterTable = new Hashtable[(int)eChapterHandlerType.echtLast];
            for (int i = 0; i < (int)eChapterHandlerType.echtLast; i++)
                mChapterTable[i] = new Hashtable();

            // create storage for snippets tables
            mCodeSnippetsTable = new Hashtable[(int)eSnippetType.estLast];
            for (int i = 0; i < (int)eSnippetType.estLast; i++)
                mCodeSnippetsTable[i] = new Hashtable();
        }

        /// <summary>
        /// Maps a handler category to its table array. A value outside the three cases returns
        /// null, and AddBaseHandler then fails inside its try and returns false.
        /// </summary>
        private Hashtable[] Table(eHandlerType inType)
        {
            // chose a table
            Hashtable[] table = null;
            switch (inType)
            {
                case eHandlerType.ehtQuestion: table = mQuestionTable; break;
                case eHandlerType.ehtChapter: table = mChapterTable; break;
                case eHandlerType.ehtSnippet: table = mCodeSnippetsTable; break;
            }
            return table;
        }

        /// <summary>
        /// This function MUST be overriden in the derived instances, in order to add all handlers
        /// </summary>
        /// <returns>TRUE - SUCCESS</returns>
        protected virtual bool AddHandlers()
        {
            // Add here all handler requests
            return true;
        }

        /// <summary>
        /// Registers inInfo under inKey in the table for the category and subtype. The first
        /// registration for a key wins: a duplicate key returns false and leaves the existing entry
        /// alone. A null key, an out-of-range subtype or an unknown category also end in false,
        /// because every exception is swallowed. Keys compare by Hashtable equality, so a boxed int
        /// 5 and the string "5" are different keys, which matters to the snippet lookups below.
        /// </summary>
        private bool AddBaseHandler(eHandlerType inType, int inSubType, object inKey, HandlerInfo inInfo)
        {
            bool ret = false;

            try
            {
                // get the table
                Hashtable[] table = Table(inType);

                // add to the hash
                if (!table[inSubType].ContainsKey(inKey))
                {
                    table[inSubType].Add(inKey, inInfo);
                    ret = true;
                }
            }
            catch { }

            return ret;
        }

        /// <summary>
        /// Question handlers are keyed by the boxed question index, which is the key the dispatch
        /// methods look up. The handler kind picks the table. The delegate's real type must match
        /// what that kind's dispatcher casts to; otherwise the cast throws at dispatch time and is
        /// handled there as a failure.
        /// </summary>
        protected bool AddHandler(eQuestionHandlerType inHandlerType, int inQuestionIdx, MulticastDelegate inHandler, int[] inQuestionDependencies, int[] inChapterDependencies, eULSkipBehavior inBehavior)
        {
            return AddBaseHandler(eHandlerType.ehtQuestion, (int)inHandlerType, inQuestionIdx, new QuestionHandlerInfo(inQuestionIdx, inHandler, inQuestionDependencies, inChapterDependencies, inBehavior));
        }

        /// <summary>
        /// Same as the overload above, with eULSkipBehavior.ecsbDefault as the skip behavior.
        /// </summary>
        protected bool AddHandler(eQuestionHandlerType inHandlerType, int inQuestionIdx, MulticastDelegate inHandler, int[] inQuestionDependencies, int[] inChapterDependencies)
        {
            return AddHandler(inHandlerType, inQuestionIdx, inHandler, inQuestionDependencies, inChapterDependencies, eULSkipBehavior.ecsbDefault);
        }

        /// <summary>
        /// Jump rules registered here carry their destination options. GetJumpOptions casts the
        /// stored entry to QuestionJumpHandlerInfo, so a jump rule added through plain AddHandler
        /// yields no options.
        /// </summary>
        protected bool AddJumpHandler(int inQuestionIdx, MulticastDelegate inHandler, int[] inQuestionDependencies, int[] inChapterDependencies, int[] inQuestionJumpOptions, int[] inChapterJumpOptions, eJumpQuestionResult[] inOtherJumpOptions, eULSkipBehavior inBehavior)
        {
            return AddBaseHandler(eHandlerType.ehtQuestion, (int)eQuestionHandlerType.eqhtJumpingRule, inQuestionIdx, new QuestionJumpHandlerInfo(inQuestionIdx, inHandler, inQuestionDependencies, inChapterDependencies, inBehavior, inQuestionJumpOptions, inChapterJumpOptions, inOtherJumpOptions));
        }

        /// <summary>
        /// Calls if there was a file monitor change
        /// </summary>
        /// <param name="inKey">I - This is the key that you registered with the file monitor for this change.</param>
        /// <param name="inFilePath">I - File path</param>
        /// <param name="inName">I - File name</param>
        /// <param name="inOldPath">I - Old File path, only defined for rename changes</param>
        /// <param name="inOldName">I - Old File name, only defined for rename changes</param>
        /// <param name="inChangeType">I - Change type</param>
        public virtual void OnFileMonitor(
            string inKey,
            string inFilePath,
            string inName,
            string inOldPath,
            string inOldName,
            FileChangeTypes inChangeType)
        {
            // override this function to get the file monitor change notifications
        }

        /// <summary>
        /// Stores the survey interface before calling AddHandlers, so an AddHandlers override can
        /// already read mSurvey. The AddHandlers result is not checked, and Init reports true.
        /// Calling Init again re-runs AddHandlers, but duplicate keys are rejected, so the first
        /// set of handlers stays in place.
        /// </summary>
        public bool Init(IUserLogicSurveyInterface inSurvey)
        {
            mSurvey = inSurvey;
            AddHandlers();
            return true;
        }

        /// <summary>
        /// Virtual lifecycle hooks with empty bodies; a derived class overrides the ones it needs.
        /// </summary>
        public virtual void StartSurvey()
        {
        }

        public virtual void OnCancel()
        {
        }

        public virtual void OnSave()
        {
        }

        public virtual void OnSubmit()
        {
        }

        public virtual void OnFilter()
        {
        }

        public virtual void OnPageRendered()
        {
        }

        public virtual void OnLoadForm()
        {
        }

        public virtual void OnTimer(string inKey)
        {
        }

        /// <summary>
        /// The base version returns null for any chapter and iteration order.
        /// </summary>
        public virtual int[] OnCreateIterationOrder(int inChapterIndex, int [] inIterationOrder)
        {
            return null;
        }

        /// <summary>
        /// The base version reports eQuotaFilledResult.Default for every quota and bucket.
        /// </summary>
        public virtual eQuotaFilledResult OnQuotaFilled(string inQuotaName, int inBucketID, eQuotaExceedActionType inActionType, eQuotaExceedType inExceedType, int inQuestionUserIndex)
        {
            return eQuotaFilledResult.Default;
        }

        /// <summary>
        /// Returns this same instance through its IUserAccessiable interface.
        /// </summary>
        public IUserAccessiable GetUA()
        {
            return this;
        }

        /// <summary>
        /// Runs the entrance rule registered for the question: a true result gives eeqrEnter and
        /// false gives eeqrSkip. With no rule, a null delegate or an exception, the result stays
        /// eeqrNotImpl, and an exception's text goes to outError. A delegate of another type throws
        /// InvalidCastException, which is caught the same way.
        /// </summary>
        public eEnterQuestionResult EnterQuestion(int inQuestionIdx, out string outError)
        {
            eEnterQuestionResult result = eEnterQuestionResult.eeqrNotImpl;
            outError = string.Empty;

            // change the active question
            mQuestionIdx = inQuestionIdx;

            // code the question enter test
            try
            {
                // get the question handler
                QuestionHandlerInfo pExplicitQuestionHandler = (QuestionHandlerInfo)mQuestionTable[(int)eQuestionHandlerType.eqhtEntranceRule][inQuestionIdx];
                // Hashtable returns null for an unregistered key, so this check is what sends
                // questions without a rule to eeqrNotImpl.
                if(null != pExplicitQuestionHandler)
                {
                    QuestionEnterEvalHandler questionEnterDelegate = (QuestionEnterEvalHandler)pExplicitQuestionHandler.mDelegate;
                    if (null != questionEnterDelegate)
                    {

                        // call the question handler
                        if (questionEnterDelegate())
                            result = eEnterQuestionResult.eeqrEnter;
                        else
                            result = eEnterQuestionResult.eeqrSkip;

                    }
                }
            }
            catch (Exception e)
            {
                outError = e.ToString();
            }

            // clear the active question
            mQuestionIdx = -1;

            return result;
        }

        /// <summary>
        /// Return the questions that effect this question
        /// </summary>
        public IDependencies GetQuestionDependencies(int inQuestionIdx, eQuestionDependencyType inType)
        {
            // Maps the dependency kind to the question handler kind and returns the registered
            // handler's dependencies. A dependency kind not in the switch leaves type at eqhtLast,
            // which is past the end of mQuestionTable. The resulting exception is caught and null
            // comes back, the same as for a question with no handler.
            IDependencies ret = null;

            try
            {
                // get the question handler type
                eQuestionHandlerType type = eQuestionHandlerType.eqhtLast;
                switch (inType)
                {
                    case eQuestionDependencyType.eqdtEntrance: type = eQuestionHandlerType.eqhtEntranceRule; break;
                    case eQuestionDependencyType.eqdtJump: type = eQuestionHandlerType.eqhtJumpingRule; break;
                    case eQuestionDependencyType.eqdtValidation: type = eQuestionHandlerType.eqhtValidationRule; break;
                    case eQuestionDependencyType.eqdtExpression: type = eQuestionHandlerType.eqhtExpression; break;
                    case eQuestionDependencyType.eqdtStart: type = eQuestionHandlerType.eqhtStart; break;
                    case eQuestionDependencyType.eqdtEnd: type = eQuestionHandlerType.eqhtEnd; break;
                }

                // get the question handler
                HandlerInfo pInfo = (HandlerInfo)mQuestionTable[(int)type][inQuestionIdx];
                if (null != pInfo)
                {
                    return pInfo.GetDependencies();
                }
            }
            catch { }

            return ret;
        }

        /// <summary>
        /// Tries the generic jump handler first, registered under ULConsts.kGeneralJumpIdx. If it
        /// returns anything but ejqrNone, its result wins and its 1-based target becomes 0-based: a
        /// target of 5 gives outIdx 4, and a target of 0 or below gives -1. Otherwise the
        /// question's own jump handler runs, and its result and outIdx are returned as it set them.
        /// With neither handler the result is ejqrNone and outIdx is -1.
        /// </summary>
        public eJumpQuestionResult JumpQuestion(int inQuestionIdx, out int outIdx)
        {
            eJumpQuestionResult ret = eJumpQuestionResult.ejqrNone;
            outIdx = -1;
            // Set only when the generic handler produced a result other than ejqrNone; in that
            // case the question's own handler is not called.
            bool calledGeneric = false;
            // Set before the generic handler call as well, so the generic handler also sees the
            // current question index.
            mQuestionIdx = inQuestionIdx;

            try
            {
                // get the generic jump handler
                QuestionHandlerInfo pInfo = (QuestionHandlerInfo)mQuestionTable[(int)eQuestionHandlerType.eqhtJumpingRule][ULConsts.kGeneralJumpIdx];
                if (null != pInfo)
                {
                    QuestionJumpEvalHandler jumpDelegate = (QuestionJumpEvalHandler)pInfo.mDelegate;
                    if (null != jumpDelegate)
                    {
                        // call the generic handler
                        int genericIdx;
                        eJumpQuestionResult res = jumpDelegate(out genericIdx);
                        if (res != eJumpQuestionResult.ejqrNone)
                        {
                            ret = res;
                            // genericIdx 1 maps to 0, the first question; genericIdx 0 maps to -1.
                            outIdx = genericIdx > 0 ? genericIdx - 1 : -1;
                            calledGeneric = true;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            /// call the already handler pressed

            if (false == calledGeneric)
            {
                // An exception from the generic handler is swallowed and leaves calledGeneric
                // false, so the question's own handler still runs.
                try
                {
                    // get the question handler
                    QuestionHandlerInfo pInfo = (QuestionHandlerInfo)mQuestionTable[(int)eQuestionHandlerType.eqhtJumpingRule][inQuestionIdx];
                    if (null != pInfo)
                    {
                        // The question's delegate writes outIdx directly, with no 1-based
                        // conversion.
                        QuestionJumpEvalHandler jumpDelegate = (QuestionJumpEvalHandler)pInfo.mDelegate;
                        if (null != jumpDelegate)
                        {
                            // call the question handler
                            ret = jumpDelegate(out outIdx);
                            /// jump to question selected in the list
                        }
                    }
                }
                catch (Exception e)
                {
                    e.ToString();
                }
            }

            // clear the active question
            mQuestionIdx = -1;

            return ret;
        }

        /// <summary>
        /// Returns the destination options of the question's jump rule. Null comes back when there
        /// is no rule, or when the rule was not registered through AddJumpHandler and the cast to
        /// QuestionJumpHandlerInfo throws.
        /// </summary>
        public IDestinationOptions GetJumpOptions(int inQuestionIdx)
        {
            IDestinationOptions ret = null;

            try
            {
                // get the question handler
                QuestionHandlerInfo pInfo = (QuestionHandlerInfo)mQuestionTable[(int)eQuestionHandlerType.eqhtJumpingRule][inQuestionIdx];
                if (null != pInfo)
                {
                    ret = ((QuestionJumpHandlerInfo)pInfo).GetJumpOptions();
                }
            }
            catch (Exception e)
            {
                e.ToString();
            }

            return ret;
        }

        /// <summary>
        /// Runs the question's validation rule, which may have either delegate shape:
        /// QuestionValidateEvalHandler returns only a message, while QuestionValidateEvalHandler2
        /// also returns an ID. The is tests pick the shape, so a delegate of neither type is not
        /// called. With no rule, or when a rule throws, the result stays true and outID stays -1.
        /// </summary>
        public bool ValidateQuestion(int inQuestionIdx, out int outID, out string outMessage)
        {
            outMessage = string.Empty;
            // A question with no validation rule counts as valid.
            bool ret = true;
            outID = -1;

            // change the active question
            mQuestionIdx = inQuestionIdx;

            try
            {
                // get the question handler
                QuestionHandlerInfo pInfo = (QuestionHandlerInfo)mQuestionTable[(int)eQuestionHandlerType.eqhtValidationRule][inQuestionIdx];
                if (null != pInfo)
                {
                    // try the delegate without ID
                    if (pInfo.mDelegate is QuestionValidateEvalHandler)
                    {
                        QuestionValidateEvalHandler validateDelegate = (QuestionValidateEvalHandler)pInfo.mDelegate;
                        if (null != validateDelegate)
                        {
                            // call the question handler
                            ret = validateDelegate(out outMessage);
                        }
                    }

                    // try the delegate with ID
                    if (pInfo.mDelegate is QuestionValidateEvalHandler2)
                    {
                        QuestionValidateEvalHandler2 validateDelegate = (QuestionValidateEvalHandler2)pInfo.mDelegate;
                        if (null != validateDelegate)
                        {
                            // call the question handler
                            ret = validateDelegate(out outID, out outMessage);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                e.ToString();
            }

            // clear the active question
            mQuestionIdx = -1;

            return ret;
        }

        /// <summary>
        /// Evaluates the question's expression handler with mQuestionIdx set. outSuccessful turns
        /// false only when the handler throws, with the exception text in outError. A missing
        /// handler is therefore still reported as a success.
        /// </summary>
        public DVar CalcQuestionExpression(int inQuestionIdx, out bool outSuccessful, out string outError)
        {
            DVar ret = null;
            outSuccessful = true;
            outError = string.Empty;

            // change the active question
            mQuestionIdx = inQuestionIdx;

            try
            {
                // get the question handler
                QuestionHandlerInfo pInfo = (QuestionHandlerInfo)mQuestionTable[(int)eQuestionHandlerType.eqhtExpression][inQuestionIdx];
                if (null != pInfo)
                {
                    QuestionExpressionEvalHandler expressionDelegate = (QuestionExpressionEvalHandler)pInfo.mDelegate;
                    if (null != expressionDelegate)
                    {
                        // call the question handler
                        ret = expressionDelegate();
                    }
                }
            }
            catch (Exception e)
            {
                outError = e.ToString();
                outSuccessful = false;
            }

            // clear the active question
            mQuestionIdx = -1;

            // Callers never get null: a missing handler, a null return or an exception all end in
            // DVar.Create().
            if (null == ret)
                ret = DVar.Create();
            return ret;
        }

        /// <summary>
        /// Runs the question's start action with mQuestionIdx set. With no handler nothing happens
        /// and outError stays empty; an exception is caught and its text reported through outError.
        /// </summary>
        public void StartQuestion(int inQuestionIdx, out string outError)
        {
            // change the active question
            mQuestionIdx = inQuestionIdx;
            outError = string.Empty;

            // code the question entrance test
            try
            {
                // get the question handler
                QuestionHandlerInfo pInfo = (QuestionHandlerInfo)mQuestionTable[(int)eQuestionHandlerType.eqhtStart][inQuestionIdx];
                if (null != pInfo)
                {
                    ActionHandler actionDelegate = (ActionHandler)pInfo.mDelegate;
                    if (null != actionDelegate)
                    {
                        // call the question handler
                        actionDelegate();
                    }
                }
            }
            catch (Exception e)
            {
                outError = e.ToString();
            }

            // clear the active question
            mQuestionIdx = -1;
        }

        /// <summary>
        /// Same pattern as StartQuestion, using the question's end action.
        /// </summary>
        public void EndQuestion(int inQuestionIdx, out string outError)
        {
            // change the active question
            mQuestionIdx = inQuestionIdx;
            outError = string.Empty;

            // code the question entrance test
            try
            {
                // get the question handler
                QuestionHandlerInfo pInfo = (QuestionHandlerInfo)mQuestionTable[(int)eQuestionHandlerType.eqhtEnd][inQuestionIdx];
                if (null != pInfo)
                {
                    ActionHandler actionDelegate = (ActionHandler)pInfo.mDelegate;
                    if (null != actionDelegate)
                    {
                        // call the question handler
                        actionDelegate();
                    }
                }
            }
            catch (Exception e)
            {
                outError = e.ToString();
            }

            // clear the active question
            mQuestionIdx = -1;
        }

        /// <summary>
        /// Returns the bucket number computed by the snippet registered under the boxed int
        /// inBucketID. The result is -1 when there is no such snippet or the call throws. A bucket
        /// registered with a string key is not found here.
        /// </summary>
        public int CalcBucket(int inBucketID)
        {
            int ret = -1;

            try
            {
                // get the bucket calculator
                SnippetHandlerInfo pInfo = (SnippetHandlerInfo)mCodeSnippetsTable[(int)eSnippetType.estBucket][inBucketID];
                if (null != pInfo)
                {
                    BucketCalcHandler calcDelegate = (BucketCalcHandler)pInfo.mDelegate;
                    if (null != calcDelegate)
                    {
                        // call the calculator
                        ret = calcDelegate();
                    }
                }
            }
            catch (Exception e)
            {
                e.ToString();
            }

            return ret;
        }

        /// <summary>
        /// Copies every bucket key into an int array in Hashtable order, which is unspecified. The
        /// copy needs every key under estBucket to be a boxed int; any other key type makes it
        /// throw, and that exception reaches the caller. An empty table gives an empty array.
        /// </summary>
        public int[] GetBuckets()
        {
            int[] ret = new int[mCodeSnippetsTable[(int)eSnippetType.estBucket].Keys.Count];
            mCodeSnippetsTable[(int)eSnippetType.estBucket].Keys.CopyTo(ret, 0);
            return ret;
        }

        /// <summary>
        /// The base version returns an empty name for every bucket.
        /// </summary>
        public virtual string GetBucketName(int inBukcetID)
        {
            return string.Empty;
        }

        /// <summary>
        /// Same int-key lookup as CalcBucket, returning the bucket's dependencies or null.
        /// </summary>
        public IDependencies GetBucketDependencies(int inBucketID)
        {
            IDependencies ret = null;

            try
            {
                // get the bucket calculator
                HandlerInfo pInfo = (HandlerInfo)mCodeSnippetsTable[(int)eSnippetType.estBucket][inBucketID];
                if (null != pInfo)
                {
                    return pInfo.GetDependencies();
                }
            }
            catch { }

            return ret;
        }

        /// <summary>
        /// Text replacement handlers are keyed by string ID, unlike buckets.
        /// </summary>
        public IDependencies GetTextReplacementDependencies(string inTextReplacemnetID)
        {
            IDependencies ret = null;

            try
            {
                // get the text replacement handler
                HandlerInfo pInfo = (HandlerInfo)mCodeSnippetsTable[(int)eSnippetType.estTextReplacement][inTextReplacemnetID];
                if (null != pInfo)
                {
                    return pInfo.GetDependencies();
                }
            }
            catch { }

            return ret;
        }

        /// <summary>
        /// Calls the text replacement delegate with the iterator index and returns its string. An
        /// unknown ID, a null delegate or an exception gives an empty string.
        /// </summary>
        public string GetTextReplacement(string inTextReplacemnetID, int inIteratorIdx)
        {
            string ret = string.Empty;

            try
            {
                // get the text replacement handler
                SnippetHandlerInfo pInfo = (SnippetHandlerInfo)mCodeSnippetsTable[(int)eSnippetType.estTextReplacement][inTextReplacemnetID];
                if (null != pInfo)
                {
                    TextReplacementHandler calcDelegate = (TextReplacementHandler)pInfo.mDelegate;
                    if (null != calcDelegate)
                    {
                        // call the calculator
                        ret = calcDelegate(inIteratorIdx);
                    }
                }
            }
            catch (Exception e)
            {
                e.ToString();
            }

            return ret;
        }

        /// <summary>
        /// List sources are looked up by the decimal string of the int ID, so they must be
        /// registered with string keys. An ID of 12 looks up "12", and a handler added under the
        /// boxed int 12 is never found.
        /// </summary>
        public IDependencies GetListSourceDependencies(int inListSourceID)
        {
            IDependencies ret = null;

            try
            {
                // get the list source
                HandlerInfo pInfo = (HandlerInfo)mCodeSnippetsTable[(int)eSnippetType.estListSource][inListSourceID.ToString()];
                if (null != pInfo)
                {
                    return pInfo.GetDependencies();
                }
            }
            catch { }

            return ret;
        }

        /// <summary>
        /// Custom actions follow the same string-key rule as list sources: the int ID is converted
        /// with ToString before the lookup.
        /// </summary>
        public IDependencies GetCustomActionDependencies(int inListSourceID)
        {
            IDependencies ret = null;

            try
            {
                // get the custom action
                HandlerInfo pInfo = (HandlerInfo)mCodeSnippetsTable[(int)eSnippetType.estCustomAction][inListSourceID.ToString()];
                if (null != pInfo)
                {
                    return pInfo.GetDependencies();
                }
            }
            catch { }

            return ret;
        }

        /// <summary>
        /// Creates a fresh ListSourceImpl, lets the registered delegate fill it and returns its
        /// items. mQuestionIdx holds inQuesIdx during the call, so the delegate can read it. Null
        /// comes back when no list source is registered or the delegate throws.
        /// </summary>
        public STGListItem[] GetListSource(int inListSourceID, int inQuesIdx)
        {
            STGListItem[] ret = null;

            // change the active question
            mQuestionIdx = inQuesIdx;

            try
            {
                // get the list source
                SnippetHandlerInfo pInfo = (SnippetHandlerInfo)mCodeSnippetsTable[(int)eSnippetType.estListSource][inListSourceID.ToString()];
                if (null != pInfo)
                {
                    ListSourceHandler calcDelegate = (ListSourceHandler)pInfo.mDelegate;
                    if (null != calcDelegate)
                    {
                        // call the calculator
                        ListSourceImpl source = new ListSourceImpl();

                        calcDelegate(source);

                        ret = source.GetListItems();
                    }
                }
            }
            catch (Exception e)
            {
                e.ToString();
            }

            mQuestionIdx = -1;

            return ret;
        }

        /// <summary>
        /// One CustomActionHandler serves two calls. Here it runs with true and its return value is
        /// ignored; CheckCustomAction runs it with false and returns the result. Exceptions are
        /// swallowed, and an unregistered ID does nothing.
        /// </summary>
        public void DoCustomAction(int inActionID)
        {
            try
            {
                SnippetHandlerInfo pInfo = (SnippetHandlerInfo)mCodeSnippetsTable[(int)eSnippetType.estCustomAction][inActionID.ToString()];
                if (null != pInfo)
                {
                    CustomActionHandler calcDelegate = (CustomActionHandler)pInfo.mDelegate;
                    if (null != calcDelegate)
                    {
                        calcDelegate(true);
                    }
                }
            }
            catch (Exception e)
            {
                e.ToString();
            }
        }

        /// <summary>
        /// Returns false for an unknown action or a throwing delegate. Otherwise it returns
        /// whatever the delegate returns when called with false.
        /// </summary>
        public bool CheckCustomAction(int inActionID)
        {
            bool ret = false;

            try
            {
                // get the custom action
                SnippetHandlerInfo pInfo = (SnippetHandlerInfo)mCodeSnippetsTable[(int)eSnippetType.estCustomAction][inActionID.ToString()];
                if (null != pInfo)
                {
                    CustomActionHandler calcDelegate = (CustomActionHandler)pInfo.mDelegate;
                    if (null != calcDelegate)
                    {
                        // call the calculator
                        ret = calcDelegate(false);
                    }
                }
            }
            catch (Exception e)
            {
                e.ToString();
            }

            return ret;
        }


        /// <summary>
        /// gets all list source IDs
        /// </summary>
        public ListSourceHeader[] GetListSources()
        {
            // Builds a header for each registered list source from its key and name. The key is
            // turned back into an int with int.Parse on its string form, so a non-numeric key
            // throws FormatException, which is not caught here. The order follows the Hashtable
            // and is unspecified.
            ArrayList list = new ArrayList();

            foreach (HandlerInfo pInfo in mCodeSnippetsTable[(int)eSnippetType.estListSource].Values)
            {
                list.Add(
                    CreateListSourceHeader(int.Parse(pInfo.mKey.ToString()),pInfo.mName)
                    );
            }

            return (ListSourceHeader[])list.ToArray(typeof(ListSourceHeader));

        }

        /// <summary>
        /// Static factories that wrap the header constructors. GetListSources and GetCustomActions
        /// build their headers through them.
        /// </summary>
        public static ListSourceHeader CreateListSourceHeader(int inID, string inName)
        {
            return new ListSourceHeader(inID, inName);
        }

        public static CustomActionHeader CreateCustomActionHeader(int inID, string inName)
        {
            return new CustomActionHeader(inID, inName);
        }

        /// <summary>
        /// Mirrors GetListSources for custom action headers, with the same int.Parse on each key
        /// and the same unspecified order.
        /// </summary>
        public CustomActionHeader[] GetCustomActions()
        {
            ArrayList list = new ArrayList();

            foreach (HandlerInfo pInfo in mCodeSnippetsTable[(int)eSnippetType.estCustomAction].Values)
            {
                list.Add(
                    CreateCustomActionHeader(int.Parse(pInfo.mKey.ToString()), pInfo.mName)
                    );
            }

            return (CustomActionHeader[])list.ToArray(typeof(CustomActionHeader));
        }       

        /// <summary>
        /// returns list of STG items
        /// </summary>
        /// <returns>List items of the locations</returns>
        public STGListItem[] GetLocationList()
        {
            // Fills a fresh ListSourceImpl through FillFromLocation. A return of -1 leaves the
            // result null, as does an exception, which is swallowed.
            STGListItem[] pItems = null;

            try
            {
                ListSourceImpl pSource = new ListSourceImpl();

                if (-1 != FillFromLocation(pSource))
                {
                    pItems = pSource.GetListItems();
                }
            }
            catch (Exception e)
            {
                e.ToString();
            }

            return pItems;
        }

        /// <summary>
        /// returns list of STG items
        /// </summary>
        /// <returns>List items of the subject store</returns>
        public STGListItem[] GetSubjectStoreList()
        {
            // Same as GetLocationList, filling the list from the subject store instead.
            STGListItem[] pItems = null;

            try
            {
                ListSourceImpl pSource = new ListSourceImpl();

                if (-1 != FillFromSubjectStore(pSource))
                {
                    pItems = pSource.GetListItems();
                }
            }
            catch (Exception e)
            {
                e.ToString();
            }

            return pItems;
        }

        /// <summary>
        /// returns list of STG items
        /// </summary>
        /// <param name="inExtRefNum">external reference number of the store</param>
        /// <returns>List items for the specefied store</returns>
        public STGListItem[] GetStoreList(int inExtRefNum)
        {
            // Same as GetLocationList, but fills the list from a single store. The store key
            // passed to FillFromStore is the external reference number appended to a fixed prefix:
            // 42 gives the prefix followed by "42".
            STGListItem[] pItems = null;

            try
            {
                ListSourceImpl pSource = new ListSourceImpl();

                if (-1 != FillFromStore(pSource, "@_@" + inExtRefNum.ToString()))
                {
                    pItems = pSource.GetListItems();
                }
            }
            catch (Exception e)
            {
                e.ToString();
            }

            return pItems;
        }

        #region Handler

        /// <summary>
        /// Chapter handlers are keyed by the boxed chapter ID, matching the chapter dispatch
        /// lookups.
        /// </summary>
        protected bool AddHandler(eChapterHandlerType inHandlerType, int inChapterID, MulticastDelegate inHandler, int[] inQuestionDependencies, int[] inChapterDependencies)
        {
            return AddBaseHandler(eHandlerType.ehtChapter, (int)inHandlerType, inChapterID, new ChapterHandlerInfo(inChapterID, inHandler, inQuestionDependencies, inChapterDependencies));
        }

        /// <summary>
        /// Snippet keys are stored as given, so the caller must use the key type each snippet
        /// kind's lookup uses: int for buckets, and string for text replacements, list sources and
        /// custom actions.
        /// </summary>
        protected bool AddHandler(eSnippetType inHandlerType, object inKey, MulticastDelegate inHandler, int[] inQuestionDependencies, int[] inChapterDependencies)
        {
            return AddBaseHandler(eHandlerType.ehtSnippet, (int)inHandlerType, inKey, new SnippetHandlerInfo(inKey, inHandler, inQuestionDependencies, inChapterDependencies));
        }

        /// <summary>
        /// Same as above, but also stores a name, which GetListSources and GetCustomActions put
        /// into their headers.
        /// </summary>
        protected bool AddHandler(eSnippetType inHandlerType, object inKey, MulticastDelegate inHandler, int[] inQuestionDependencies, int[] inChapterDependencies, string inName)
        {
            return AddBaseHandler(eHandlerType.ehtSnippet, (int)inHandlerType, inKey, new SnippetHandlerInfo(inKey, inHandler, inQuestionDependencies, inChapterDependencies, inName));
        }

        /// <summary>
        /// Same mapping approach as GetQuestionDependencies, for chapters. An unmapped kind leaves
        /// type at echtLast, indexes past the end of mChapterTable and yields null through the
        /// catch. The iteration start, end, break and enter kinds have no mapping here.
        /// </summary>
        public IDependencies GetChapterDependencies(int inChapterID, eChapterDependencyType inType)
        {
            IDependencies ret = null;

            try
            {
                // get the chapter handler type
                eChapterHandlerType type = eChapterHandlerType.echtLast;
                switch (inType)
                {
                    case eChapterDependencyType.ecdtEntrance: type = eChapterHandlerType.echtEntranceRule; break;
                    case eChapterDependencyType.ecdtLoop: type = eChapterHandlerType.echtLoopCondition; break;
                    case eChapterDependencyType.ecdtStart: type = eChapterHandlerType.echtStart; break;
                    case eChapterDependencyType.ecdtEnd: type = eChapterHandlerType.echtEnd; break;
                }

                // get the chapter handler
                HandlerInfo pInfo = (HandlerInfo)mChapterTable[(int)type][inChapterID];
                if (null != pInfo)
                {
                    return pInfo.GetDependencies();
                }
            }
            catch { }

            return ret;
        }

        /// <summary>
        /// Chapter counterpart of EnterQuestion: true gives eecrEnter and false gives eecrSkip. No
        /// handler or an exception leaves eecrNotImpl, with the exception text in outError.
        /// </summary>
        public eEnterChapterResult EnterChapter(int inChapterID, out string outError)
        {
            eEnterChapterResult result = eEnterChapterResult.eecrNotImpl;
            outError = string.Empty;

            // change the active chapter
            mChapterID = inChapterID;

            // code the chapter enter test
            try
            {
                // get the chapter handler
                ChapterHandlerInfo pInfo = (ChapterHandlerInfo)mChapterTable[(int)eChapterHandlerType.echtEntranceRule][inChapterID];
                if (null != pInfo)
                {
                    ChapterEnterEvalHandler questionEnterDelegate = (ChapterEnterEvalHandler)pInfo.mDelegate;
                    if (null != questionEnterDelegate)
                    {
                        // call the chapter handler
                        if (questionEnterDelegate())
                            result = eEnterChapterResult.eecrEnter;
                        else
                            result = eEnterChapterResult.eecrSkip;
                    }
                }
            }
            catch (Exception e)
            {
                outError = e.ToString();
            }

            // clear the active chapter
            mChapterID = -1;

            return result;
        }

        /// <summary>
        /// Runs the chapter's start action with mChapterID set. A missing handler is a no-op, and
        /// an exception's text goes to outError.
        /// </summary>
        public void StartChapter(int inChapterID, out string outError)
        {
            // change the active chapter
            mChapterID = inChapterID;
            outError = string.Empty;

            // code the chapter start
            try
            {
                // get the chapter handler
                ChapterHandlerInfo pInfo = (ChapterHandlerInfo)mChapterTable[(int)eChapterHandlerType.echtStart][inChapterID];
                if (null != pInfo)
                {
                    ActionHandler actionDelegate = (ActionHandler)pInfo.mDelegate;
                    if (null != actionDelegate)
                    {
                        // call the chapter handler
                        actionDelegate();
                    }
                }
            }
            catch (Exception e)
            {
                outError = e.ToString();
            }

            // clear the active chapter
            mChapterID = -1;
        }

        /// <summary>
        /// Same as StartChapter, using the chapter's end action.
        /// </summary>
        public void EndChapter(int inChapterID, out string outError)
        {
            // change the active chapter
            mChapterID = inChapterID;
            outError = string.Empty;

            // code the chapter end
            try
            {
                // get the chapter handler
                ChapterHandlerInfo pInfo = (ChapterHandlerInfo)mChapterTable[(int)eChapterHandlerType.echtEnd][inChapterID];
                if (null != pInfo)
                {
                    ActionHandler actionDelegate = (ActionHandler)pInfo.mDelegate;
                    if (null != actionDelegate)
                    {
                        // call the chapter handler
                        actionDelegate();
                    }
                }
            }
            catch (Exception e)
            {
                outError = e.ToString();
            }

            // clear the active chapter
            mChapterID = -1;
        }

        /// <summary>
        /// Runs the action registered under echtStartIteration for the chapter, with the exception
        /// text in outError if it throws.
        /// </summary>
        public void IterationStartScript(int inChapterID, out string outError)
        {
            // change the active chapter
            mChapterID = inChapterID;
            outError = string.Empty;

            // code the iteration start
            try
            {
                // get the chapter handler
                ChapterHandlerInfo pInfo = (ChapterHandlerInfo)mChapterTable[(int)eChapterHandlerType.echtStartIteration][inChapterID];
                if (null != pInfo)
                {
                    ActionHandler actionDelegate = (ActionHandler)pInfo.mDelegate;
                    if (null != actionDelegate)
                    {
                        // call the chapter handler
                        actionDelegate();
                    }
                }
            }
            catch (Exception e)
            {
                outError = e.ToString();
            }

            // clear the active chapter
            mChapterID = -1;
        }


        /// <summary>
        /// Same as IterationStartScript, using the echtEndIteration action.
        /// </summary>
        public void IterationEndScript(int inChapterID, out string outError)
        {
            // change the active chapter
            mChapterID = inChapterID;
            outError = string.Empty;

            // code the iteration end
            try
            {
                // get the chapter handler
                ChapterHandlerInfo pInfo = (ChapterHandlerInfo)mChapterTable[(int)eChapterHandlerType.echtEndIteration][inChapterID];
                if (null != pInfo)
                {
                    ActionHandler actionDelegate = (ActionHandler)pInfo.mDelegate;
                    if (null != actionDelegate)
                    {
                        // call the chapter handler
                        actionDelegate();
                    }
                }
            }
            catch (Exception e)
            {
                outError = e.ToString();
            }

            // clear the active chapter
            mChapterID = -1;
        }

        /// <summary>
        /// Asks the chapter's break handler for a bool. With no handler, a null delegate or an
        /// exception, the answer is false.
        /// </summary>
        public bool BreakIteration(int inChapterID, out string outError)
        {
            bool ret = false;
            outError = string.Empty;

            // change the active chapter
            mChapterID = inChapterID;

            try
            {
                // get the chapter handler
                ChapterHandlerInfo pInfo = 
                    (ChapterHandlerInfo)mChapterTable[(int)eChapterHandlerType.echtBreakIteration][inChapterID];
                if (null != pInfo)
                {
                    IterationBreakHandler iterationBreakDelegate = (IterationBreakHandler)pInfo.mDelegate;
                    if (null != iterationBreakDelegate)
                    {
                        // call the chapter handler
                        ret = iterationBreakDelegate();
                    }
                }
            }
            catch (Exception e)
            {
                outError = e.ToString();
            }

            // clear the active chapter
            mChapterID = -1;

            return ret;
        }

        /// <summary>
        /// Asks the chapter's enter-iteration handler for a bool. Unlike BreakIteration, the
        /// default here is true, so a chapter without a handler, or with one that throws, gets
        /// true.
        /// </summary>
        public bool EnterIteration(int inChapterID, out string outError)
        {
            bool ret = true;
            outError = string.Empty;

            // change the active chapter
            mChapterID = inChapterID;

            try
            {
                // get the chapter handler
                ChapterHandlerInfo pInfo = (ChapterHandlerInfo)mChapterTable[(int)eChapterHandlerType.echtEnterIteration][inChapterID];
                if (null != pInfo)
                {
                    IterationEnterHandler iterationEnterDelegate = (IterationEnterHandler)pInfo.mDelegate;
                    if (null != iterationEnterDelegate)
                    {
                        // call the chapter handler
                        ret = iterationEnterDelegate();                        
                    }
                }
            }
            catch (Exception e)
            {
                outError = e.ToString();
            }

            // clear the active chapter
            mChapterID = -1;

            return ret;
        }

        #endregion

        #region Iteration

        /// <summary>
        /// Return the index of all chapter iterations (0 base index if iterations not enabled)
        /// </summary>
        /// <param name="inChapterIndex">index of the chapter (1 base)</param>
        public int[] GetChapterIterations(int inChapterIndex)
        {
            // Converts the 1-based chapter index to 0-based and returns the chapter's iterations
            // from the survey, or null when the survey returns no chapter. Chapter 1 is fetched as
            // GetChapter(0).
            int[] idxs = null;

            // convert to zero base index
            inChapterIndex--;

            // get the chapter
            IChapterInfo pInfo = mSurvey.GetChapter(inChapterIndex);
            if (null != pInfo)
            {
                idxs = pInfo.GetIterations();
            }

            return idxs;
        }

        /// <summary>
        /// Return the index of all question iterations (0 base index if iterations not enabled)
        /// </summary>
        /// <param name="inQuesIdx">index of the question (1 base)</param>
        public int[] GetQuestionIterations(int inQuesIdx)
        {
            // convert to zero base index
            inQuesIdx--;

            // The question index is made 0-based for GetQuestionChapter. The chapter's Idx then
            // goes through GetChapterIterations, which subtracts one again before calling
            // GetChapter. A null chapter from the survey throws here, and the exception is not
            // caught.
            return GetChapterIterations(mSurvey.GetQuestionChapter(inQuesIdx).Idx);
        }

        /// <summary>
        /// Return the names of all chapter iterations
        /// </summary>
        /// <param name="inChapterIndex">index of the chapter (1 base)</param>
        public string[] GetChapterIterationsNames(int inChapterIndex)
        {
            // Same 1-based to 0-based conversion as GetChapterIterations, returning iteration
            // names instead of indexes.
            string[] names = null;

            // convert to zero base index
            inChapterIndex--;

            // get the chapter
            IChapterInfo pInfo = mSurvey.GetChapter(inChapterIndex);
            if (null != pInfo)
            {
                names = pInfo.GetIterationsNames();
            }

            return names;
        }

        /// <summary>
        /// Return the names of all question iterations
        /// </summary>
        /// <param name="inQuesIdx">index of the question (1 base)</param>
        public string[] GetQuestionIterationsNames(int inQuesIdx)
        {
            // convert to zero base index
            inQuesIdx--;

            // Same path as GetQuestionIterations, ending in GetChapterIterationsNames.
            return GetChapterIterationsNames(mSurvey.GetQuestionChapter(inQuesIdx).Idx);
        }

        /// <summary>
        /// Return the current iteration INDEX (0 base index if iteration not enabled)
        /// </summary>
        public int IterationIndex
        {
            // Read from the survey on each access; nothing is cached here.
            get { return mSurvey.GetCurrentIterationIdxUser(); }
        }

        /// <summary>
        /// Return the current iteration Name
        /// </summary>
        public string IterationName
        {
            // Uses the same survey call as CurrIterationName, so both properties return the same
            // value.
            get { return mSurvey.GetCurrentIterationName(); }
        }

        /// <summary>
        /// Set the current iteration (user mode only)
        /// </summary>
        /// <param name="inIteration">Index of the iteration to view (1 base)</param>
        public void SetCurrentIteration(int inIteration)
        {
            // set the current iteration
            mSurvey.SetCurrentIterationID(inIteration);
        }

        /// <summary>
        /// Return the name of the current iteration
        /// </summary>
        public string CurrIterationName
        {
            get { return mSurvey.GetCurrentIterationName(); }
        }

        /// <summary>
        /// Return the index of the current iteration
        /// </summary>
        public int CurrIteration
        {
            // Uses GetCurrentIterationID, not the GetCurrentIterationIdxUser call behind
            // IterationIndex, so the two properties can return different values.
            get { return mSurvey.GetCurrentIterationID(); }
        }

        /// <summary>
        /// Returns the iteration ID by its index inside the question
        /// </summary>
        /// <param name="inQuesIdx">Question index in this form</param>
        /// <param name="inIdx">Iteration index in the order</param>
        /// <returns>Iteration record ID, -1 if failed</returns>
        public int GetIterationIdByIdx(int inQuesIdx, int inIdx)
        {
            // Both indexes come in 1-based and are passed on 0-based: question 3 at position 1
            // asks the survey for (2, 0).
            return mSurvey.GetIterationIdByIdx(inQuesIdx - 1, inIdx - 1);
        }

        #endregion Iteration
    }
}
