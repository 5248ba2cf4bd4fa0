/*
 * Forwards survey-script calls to the execution engine held in mSurvey. Scripts use 1-based
 * question, chapter and answer numbers, and these are shifted to the engine's 0-based numbers
 * before each call. The filtering methods read what was chosen in source questions and show or
 * hide answers or topics of a target question. The array helpers build cyclic, random and
 * gap-filled number sequences and convert int arrays to and from comma-separated text. The
 * multi-visibility methods match one DVar value against ItemVisibleRef lists through FindMatches
 * and IsMatch. Many forwards swallow exceptions and return a default value instead.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;

using SurveyToGo.UserLogic.Interfaces;

namespace SurveyToGo.UserLogic.Impl
{
    public partial class UserLogicImpl : IUserLogic, IUserAccessiable, IExecutionMgr, ILanguageMgr, IChildMgr
    {
        #region IUserLogic Members

        #region Methods forwarded to the actual survey
        /// <summary>
        /// Returns whatever the engine reports, or stays at -1 when the engine call throws, because
        /// the exception is swallowed here.
        /// </summary>
        public int FillFromSubjectStore(IListSource ioList, string inTextExp, string inValExp, string inWhere, string inOrder, string inGroup, bool inDefaultGroupBy)
        {
            int retValue = -1;
            try
            { retValue = mSurvey.FillListFromSubjectStore(ioList, inTextExp, inValExp, inWhere, inOrder, inGroup, inDefaultGroupBy); }
            catch (Exception) { }
            return retValue;
        }
        /// <summary>
        /// Read from the engine on every access; nothing is cached in this class.
        /// </summary>
        public string LastError { get { return mSurvey.GetLastError(); } }
        public void Sleep(int inMilliSeconds) { mSurvey.Sleep(inMilliSeconds); }
        /// <summary>
        /// Both Prompt overloads swallow engine exceptions; the DVar overload sends the value's
        /// ToString text.
        /// </summary>
        public void Prompt(string inPrompt) { try { mSurvey.Prompt(inPrompt); } catch (Exception) { } }
        public void Prompt(DVar inPrompt) { try { mSurvey.Prompt(inPrompt.ToString()); } catch (Exception) { } }
        /// <summary>
        /// Gives eAskResult.None when the engine throws, so callers see None both for that case and
        /// for a None answer.
        /// </summary>
        public eAskResult Ask(string inPrompt, eAskButtons inButtons)
        {
            eAskResult retValue = eAskResult.None;
            try { retValue = mSurvey.Ask(inPrompt, inButtons); }
            catch (Exception) { }
            return retValue;
        }
        public eAskResult Ask(DVar inPrompt, eAskButtons inButtons)
        {
            eAskResult retValue = eAskResult.None;
            try { retValue = mSurvey.Ask(inPrompt.ToString(), inButtons); }
            catch (Exception) { }
            return retValue;
        }
        public void DoCustomAction(string inActionName) { mSurvey.DoCustomAction(inActionName); }
        public void DeleteChildSurvey(String inChildName, int inChildID) { mSurvey.DeleteChildSurvey(inChildName, inChildID); }
        /// <summary>
        /// The two flags select which children are returned: (true, false) gives complete ones
        /// only, and GetIncompleteChildren passes (false, true).
        /// </summary>
        public int[] GetCompleteChildren(String inChildName) { return mSurvey.GetChildSurveys(inChildName, true, false); }
        public int[] GetIncompleteChildren(String inChildName) { return mSurvey.GetChildSurveys(inChildName, false, true); }
        public int FillChildSurveyNamesList(IListSource ioList) { return mSurvey.FillListFromChildSurveysNames(ioList); }
        public int FillChildList(IListSource ioList, String inChildName, bool inIncludeComplete, bool inIncludeIncomplete) { return mSurvey.FillListFromChildSurveys(ioList, inChildName, inIncludeComplete, inIncludeIncomplete); }
        public void EditChildSurvey(String inChildName, int inChildID) { mSurvey.EditChildSurvey(inChildName, inChildID); }
        public void StartChildSurvey(String inChildName) { mSurvey.StartChildSurvey(inChildName); }
        /// <summary>
        /// Passes a null child name straight to the engine's count call; the overload below passes
        /// the caller's name unchanged.
        /// </summary>
        public int GetChildSurveyCount() { return mSurvey.GetChildSurveyCount(null); }
        public int GetChildSurveyCount(string inChildName) { return mSurvey.GetChildSurveyCount(inChildName); }
        #endregion

        #region Question Included in Scores
        /// <summary>
        /// Script question numbers are 1-based and the engine's are 0-based, so question 1 becomes
        /// engine index 0 before the call; the setter below does the same.
        /// </summary>
        public bool IsQuestionScored(int inQuesIdx)
        { inQuesIdx--; return mSurvey.IsQuestionIncludedInScores(inQuesIdx); }
        public void SetQuestionScored(int inQuesIdx, bool inIncluded)
        { inQuesIdx--; mSurvey.SetQuestionIncludedInScores(inQuesIdx, inIncluded); }
        #endregion

        #region Question References
        /// <summary>
        /// Returns its argument unchanged; the index is already the script's 1-based question
        /// number.
        /// </summary>
        public int QRef(int inQuesIdx) { return inQuesIdx; }
        #endregion

        #region Filtering questions (traditional or older versions of methods)
        /// <summary>
        /// These shorter overloads default inShow and inReset to true, so all answers or topics are
        /// hidden first and then matching ones are shown.
        /// </summary>
        public void FilterAnswersByAnswers(int inQuesIdx, params int[] inQuesIndices) { FilterAnswersByAnswers(inQuesIdx, true, true, inQuesIndices); }
        public void FilterTopicsByAnswers(int inQuesIdx, params int[] inQuesIndices) { FilterTopicsByAnswers(inQuesIdx, true, true, inQuesIndices); }
        public void FilterAnswersByAnswers(int inQuesIdx, bool inShow, params int[] inQuesIndices) { FilterAnswersByAnswers(inQuesIdx, inShow, true, inQuesIndices); }
        public void FilterTopicsByAnswers(int inQuesIdx, bool inShow, params int[] inQuesIndices) { FilterTopicsByAnswers(inQuesIdx, inShow, true, inQuesIndices); }
        /// <summary>
        /// With inReset, every answer of the target is first set to the opposite of inShow. Each
        /// answered source then sets the target answer with the same user index as each chosen
        /// choice to inShow. Example: inShow true, source 3 chose user indices 2 and 4, so target
        /// answers 2 and 4 end up visible and all others hidden.
        /// </summary>
        public void FilterAnswersByAnswers(int inQuesIdx, bool inShow, bool inReset, params int[] inQuesIndices)
        {
            // The reset has to come before the loop, or it would undo the visibility set from the
            // sources.
            if (inReset)
                SetAnswerVisible(inQuesIdx, !inShow);

            foreach (int srcIdx in inQuesIndices)
            {
                // Unanswered source questions are skipped and cause no change.
                if (Answered(srcIdx, true))
                {
                    // GetQuestionType takes a 0-based index, hence srcIdx - 1, while Answered,
                    // NumOfChoices and IntAnswerChoiceUserIndex are given the 1-based script
                    // number.
                    eULQuestionType srcType = mSurvey.GetQuestionType(srcIdx - 1);
                    // Types not listed here, such as eqtMultiText or eqtMatrix, fall out of the
                    // switch and cause no change.
                    switch (srcType)
                    {
                        // Numeric and free-text answers hold no choice index to map onto target
                        // answers, so they are ignored.
                        case eULQuestionType.eqtNumeric:
                        case eULQuestionType.eqtFreeText:
                            break;

                        case eULQuestionType.eqtAmerican:
                            try
                            {
                                // A single-choice source is read with choice position -1; a result
                                // of -1 means no usable index, and any exception is ignored.
                                int topicIdx = IntAnswerChoiceUserIndex(srcIdx, -1);
                                if (topicIdx != -1)
                                    SetAnswerVisible(inQuesIdx, topicIdx, inShow);
                            }
                            catch (Exception)
                            { }
                            break;

                        case eULQuestionType.eqtMultiSelect:
                        case eULQuestionType.eqtRating:
                        case eULQuestionType.eqtMultiTopics:
                            {
                                // Each selected choice is read by its 1-based position; the try
                                // sits inside the loop so one failing position does not stop the
                                // others.
                                int numChoices = NumOfChoices(srcIdx);
                                for (int i = 0; i < numChoices; i++)
                                {
                                    try
                                    {
                                        int topicIdx = IntAnswerChoiceUserIndex(srcIdx, i + 1);
                                        if (topicIdx != -1)
                                            SetAnswerVisible(inQuesIdx, topicIdx, inShow);
                                    }
                                    catch (Exception)
                                    { }
                                }
                            }
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Works like FilterAnswersByAnswers but changes topics of the target, and it also takes
        /// multi-text and multi-numeric questions as sources.
        /// </summary>
        public void FilterTopicsByAnswers(int inQuesIdx, bool inShow, bool inReset, params int[] inQuesIndices)
        {
            if (inReset)
                SetTopicVisible(inQuesIdx, !inShow);

            foreach (int srcIdx in inQuesIndices)
            {
                if (Answered(srcIdx, true))
                {
                    eULQuestionType srcType = mSurvey.GetQuestionType(srcIdx - 1);
                    switch (srcType)
                    {
                        case eULQuestionType.eqtNumeric:
                        case eULQuestionType.eqtFreeText:
                            break;

                        case eULQuestionType.eqtAmerican:
                            try
                            {
                                int topicIdx = IntAnswerChoiceUserIndex(srcIdx, -1);
                                if (topicIdx != -1)
                                    SetTopicVisible(inQuesIdx, topicIdx, inShow);
                            }
                            catch (Exception)
                            { }
                            break;

                        case eULQuestionType.eqtMultiSelect:
                        case eULQuestionType.eqtRating:
                        case eULQuestionType.eqtMultiTopics:
                        // These two source types are accepted here but not in
                        // FilterAnswersByAnswers.
                        case eULQuestionType.eqtMultiText:
                        case eULQuestionType.eqtMultiNumeric:
                            {
                                int numChoices = NumOfChoices(srcIdx);
                                for (int i = 0; i < numChoices; i++)
                                {
                                    try
                                    {
                                        int topicIdx = IntAnswerChoiceUserIndex(srcIdx, i + 1);
                                        if (topicIdx != -1)
                                            SetTopicVisible(inQuesIdx, topicIdx, inShow);
                                    }
                                    catch (Exception)
                                    { }
                                }
                            }
                            break;
                    }
                }
            }
        }
        #endregion

        #region Filtering questions (topic may use answers or topics from a previous question as filters, respectively)
        /// <summary>
        /// Defaults are as for the answer-based filters: inShow and inReset are true.
        /// </summary>
        public void FilterAnswersByTopics(int inQuesIdx, int inSourceIdx, params int[] inValues) { FilterAnswersByTopics(inQuesIdx, true, true, inSourceIdx, inValues); }
        public void FilterTopicsByTopics(int inQuesIdx, int inSourceIdx, params int[] inValues) { FilterTopicsByTopics(inQuesIdx, true, true, inSourceIdx, inValues); }
        public void FilterAnswersByTopics(int inQuesIdx, bool inShow, int inSourceIdx, params int[] inValues) { FilterAnswersByTopics(inQuesIdx, inShow, true, inSourceIdx, inValues); }
        public void FilterTopicsByTopics(int inQuesIdx, bool inShow, int inSourceIdx, params int[] inValues) { FilterTopicsByTopics(inQuesIdx, inShow, true, inSourceIdx, inValues); }
        /// <summary>
        /// Walks the topics of a matrix-like source. When the answer chosen for topic position p
        /// appears in inValues, target answer p is set to inShow, so target answers are paired with
        /// source topics by position. Example: source topics answered 2, 5, 2 and inValues {2}, so
        /// target answers 1 and 3 get inShow.
        /// </summary>
        public void FilterAnswersByTopics(int inQuesIdx, bool inShow, bool inReset, int inSourceIdx, params int[] inValues)
        {
            if (inReset)
                SetAnswerVisible(inQuesIdx, !inShow);

            // With a null inValues only the reset step has effect.
            if (Answered(inSourceIdx, true) && inValues != null)
            {
                eULQuestionType srcType = mSurvey.GetQuestionType(inSourceIdx - 1);
                // Computed for every source type, even for those the switch then ignores.
                int numChoices = NumOfChoices(inSourceIdx);
                switch (srcType)
                {
                    case eULQuestionType.eqtMatrix:
                    case eULQuestionType.eqtMultiTopics:
                    case eULQuestionType.eqtCounters:
                        for (int i = 0; i < numChoices; i++)
                        {
                            try
                            {
                                int topicIdx = IntAnswerChoiceUserIndex(inSourceIdx, i + 1);
                                // The whole inValues array is searched, so the order and
                                // repetition of values do not matter.
                                if (topicIdx != -1 && Array.IndexOf(inValues, topicIdx, 0, inValues.Length) != -1)
                                    SetAnswerVisible(inQuesIdx, i + 1, inShow);
                            }
                            catch (Exception)
                            { }
                        }
                        break;

                    // Questions without topics, date-time questions and any other type cause no
                    // change.
                    case eULQuestionType.eqtNoQuestion:
                    case eULQuestionType.eqtDateTime:
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Topic counterpart of FilterAnswersByTopics: a topic position whose source answer appears
        /// in inValues sets the target topic at that same position; multi-text and multi-numeric
        /// sources are also accepted.
        /// </summary>
        public void FilterTopicsByTopics(int inQuesIdx, bool inShow, bool inReset, int inSourceIdx, params int[] inValues)
        {
            if (inReset)
                SetTopicVisible(inQuesIdx, !inShow);

            if (Answered(inSourceIdx, true) && inValues != null)
            {
                eULQuestionType srcType = mSurvey.GetQuestionType(inSourceIdx - 1);
                int numChoices = NumOfChoices(inSourceIdx);
                switch (srcType)
                {
                    case eULQuestionType.eqtMatrix:
                    case eULQuestionType.eqtMultiTopics:
                    case eULQuestionType.eqtCounters:
                    case eULQuestionType.eqtMultiText:
                    case eULQuestionType.eqtMultiNumeric:
                        for (int i = 0; i < numChoices; i++)
                        {
                            try
                            {
                                int topicIdx = IntAnswerChoiceUserIndex(inSourceIdx, i + 1);
                                // The target topic is chosen by the source topic's position (i +
                                // 1), not by the answer value that matched.
                                if (topicIdx != -1 && Array.IndexOf(inValues, topicIdx, 0, inValues.Length) != -1)
                                    SetTopicVisible(inQuesIdx, i + 1, inShow);
                            }
                            catch (Exception)
                            { }
                        }
                        break;

                    case eULQuestionType.eqtNoQuestion:
                    case eULQuestionType.eqtDateTime:
                    default:
                        break;
                }
            }
        }
        #endregion

        public bool IsEmulator { get { return mSurvey.IsEmulator; } }
        public bool IsReviewer { get { return mSurvey.IsReviewer; } }
        /// <summary>
        /// Asks the engine on every read, so the value reflects the current navigation direction.
        /// </summary>
        public bool IsGoingBack { get { return mSurvey.IsGoingBack(); } }
        public IVariables Vars { get { return mSurvey.Vars; } }

        #region Sorting and Randomization stuff
        /// <summary>
        /// The 1-based question number is shifted to 0-based inline before forwarding.
        /// </summary>
        public void SortAnswers(int inQuesIdx) { mSurvey.SortAnswers(inQuesIdx - 1); }
        /// <summary>
        /// A null order array is handed to the engine; the no-array topic overload below does the
        /// same.
        /// </summary>
        public void RandomizeAnswers(int inQuesIdx) { RandomizeAnswers(inQuesIdx, null); }
        /// <summary>
        /// The caller's order array is passed through unchanged; only the question number is
        /// converted.
        /// </summary>
        public void RandomizeAnswers(int inQuesIdx, int[] inRandomArray)
        {
            inQuesIdx--;
            mSurvey.RandomizeAnswers(inQuesIdx, inRandomArray);
        }
        public void SortTopics(int inQuesIdx) { mSurvey.SortTopics(inQuesIdx - 1); }
        public void RandomizeTopics(int inQuesIdx) { RandomizeTopics(inQuesIdx, null); }
        public void RandomizeTopics(int inQuesIdx, int[] inRandomArray)
        {
            inQuesIdx--;
            mSurvey.RandomizeTopics(inQuesIdx, inRandomArray);
        }
        #endregion

        #region Array Handling (if this were C++ it would be much easier...)
        #region Cyclic
        /// <summary>
        /// Acts only while the current question lies in inStart..inEnd, and returns false without
        /// touching the ref arguments otherwise. The current question becomes an offset from
        /// inStart, and the next offset is taken from inArrayQ. Example: inStart 10, inEnd 13,
        /// array {3,1,2}: from 10 (offset 0) go to 13, from 13 to 11, from 11 to 12, and from 12
        /// the sequence ends, so ioIdx becomes inJumpAtEnd.
        /// </summary>
        public bool DoCyclicJump(int[] inArrayQ, int inStart, int inEnd, int inJumpAtEnd, ref eJumpQuestionResult ioResult, ref int ioIdx)
        {
            bool retValue = false;
            if (CurrQues >= inStart && CurrQues <= inEnd)
            {
                int[] indicesQ = inArrayQ;
                // Offset 0 is the lead-in question inStart itself, so the array is expected to
                // hold offsets 1 and up.
                int pos = GetNextCyclicArrayPosition(indicesQ, CurrQues - inStart);
                ioResult = eJumpQuestionResult.ejqrIndex;
                if (pos != -1)
                    ioIdx = inStart + pos;
                else
                    ioIdx = inJumpAtEnd;

                retValue = true;
            }

            return retValue;
        }
        /// <summary>
        /// An offset of 0 or less means the sequence has not started, so the first array element is
        /// returned. Otherwise the element after the offset's position is returned. The result is
        /// -1 when the offset is the last element, when it is not in the array at all, or when the
        /// array is empty.
        /// </summary>
        public int GetNextCyclicArrayPosition(int[] inArray, int inCurrPos)
        {
            int currPosInArray = 0;

            if (inCurrPos > 0)
            {
                currPosInArray = Array.IndexOf(inArray, inCurrPos);
                // Only a found position is advanced; -1 is kept so that the range check below
                // returns -1.
                if (currPosInArray != -1) currPosInArray++;
            }

            if (0 <= currPosInArray && currPosInArray < inArray.Length)
                return inArray[currPosInArray];
            else
                return -1;
        }

        /// <summary>
        /// Adds 1 to Random(inSize) to form the 1-based start that CreateCyclicArray takes.
        /// </summary>
        public int[] CreateRandomCyclicArray(int inSize)
        {
            int start = Random(inSize);
            return CreateCyclicArray(inSize, start + 1);
        }
        /// <summary>
        /// Builds the values 1..inSize rotated so that the first value is inStart, for inStart in
        /// 1..inSize. Example: inSize 4, inStart 3 gives {3,4,1,2}. With inSize 0 the loop does not
        /// run and an empty array is returned.
        /// </summary>
        public int[] CreateCyclicArray(int inSize, int inStart)
        {
            int[] retValue = new int[inSize];
            inStart--;
            for (int i = 0; i < inSize; i++)
                retValue[i] = 1 + (inStart + i) % inSize;
            return retValue;
        }
        #endregion

        #region Other Array Handling stuff
        /// <summary>
        /// The engine builds a random arrangement of inSize positions whose lowest value is 1.
        /// </summary>
        public int[] CreateRandomArray(int inSize) { return mSurvey.CreateRandomPositionArray(inSize, 1); }
        /// <summary>
        /// Shuffles the whole range from inMinValue to inMaxValue and keeps its first inSize
        /// entries. Example: min 5, max 9, size 3 gives a 5-entry arrangement starting at 5, cut to
        /// 3 entries. When the range holds fewer than inSize values the result is an empty array,
        /// not null.
        /// </summary>
        public int[] CreateRandomArray(int inSize, int inMinValue, int inMaxValue)
        {
            int[] retValue = null;

            int maxSize = inMaxValue - inMinValue + 1;
            if (maxSize >= inSize)
            {
                int[] usedRandom = mSurvey.CreateRandomPositionArray(maxSize, inMinValue);
                retValue = new int[inSize]; // should equal inSize
                Array.Copy(usedRandom, 0, retValue, 0, inSize);
            }
            else
                retValue = new int[0];

            return retValue;
        }
        /// <summary>
        /// Copies inArray into the front of the result, then appends, in ascending order, each
        /// number 1..inLength that inArray lacks. Example: {3,1} with length 4 gives {3,1,2,4}. The
        /// result is returned only when exactly inLength slots get filled, otherwise null. For
        /// example {1,1} with length 3 counts to 4 and returns null, as does an inArray longer than
        /// inLength.
        /// </summary>
        public int[] ExpandSeqArray(int[] inArray, int inLength)
        {
            int[] retValue = new int[inLength];

            int i;
            for (i = 0; i < inArray.Length && i < inLength; i++)
                retValue[i] = inArray[i];

            // Counting starts after the copied prefix, so missing is both the next free slot and
            // the running total.
            int missing = inArray.Length;
            for (int j = 1; j <= retValue.Length; j++)
            {
                if (Array.IndexOf(inArray, j) == -1)
                {
                    // Values are counted even when there is no room to write them, so the final
                    // comparison can detect overflow.
                    if (missing < inLength)
                        retValue[missing] = j;
                    missing++;
                }
            }

            if (missing == inLength)
                return retValue;
            else
                return null;
        }
        #endregion

        #region Array to String Helpers
        public int[] RandomizeArray(int[] inArray) { return mSurvey.RandomizeArray(inArray); }
        /// <summary>
        /// A null array gives null, an empty array gives an empty string, and {3,1,2} gives
        /// "3,1,2".
        /// </summary>
        public string IntArrayToString(int[] inArray)
        {
            string retValue = null;
            if (inArray != null)
            {
                String[] scArray = new String[inArray.Length];
                for (int i = 0; i < scArray.Length; i++)
                    scArray[i] = inArray[i].ToString();
                retValue = String.Join(",", scArray);
            }

            return retValue;
        }
        /// <summary>
        /// Null gives null, an empty string gives an empty array, and other text is split on
        /// commas. A piece that fails int.Parse is left as 0, so "3,x,2" gives {3,0,2} and "1,,2"
        /// gives {1,0,2}.
        /// </summary>
        public int[] StringToIntArray(string inString)
        {
            int[] retValue = null;
            if (inString != null)
            {
                if (inString != System.String.Empty)
                {
                    string[] strArr = inString.Split(',');
                    retValue = new int[strArr.Length];
                    for (int i = 0; i < strArr.Length; i++)
                    {
                        try { retValue[i] = int.Parse(strArr[i]); }
                        catch (Exception) { }
                    }
                }
                else
                    retValue = new int[0]; // blank string = blank array, exculding null
            }

            return retValue;
        }
        #endregion
        #endregion

        #region Misc. AnswerChoice, Answered, and NumOfChoices Support
        public int[] GetAnswers(int inQuesIdx) { return DoGetAnswers(inQuesIdx, null, false); }
        public int[] GetAnswers(int inQuesIdx, bool inRandom) { return DoGetAnswers(inQuesIdx, null, inRandom); }
        public int[] GetAnswers(int inQuesIdx, int inMaxSize, bool inRandom) { return DoGetAnswers(inQuesIdx, inMaxSize, inRandom); }
        /// <summary>
        /// Shifts the question number to 0-based and fetches the engine's chosen answer IDs. It
        /// then optionally shuffles them, optionally cuts them to inMaxSize, and shifts each ID to
        /// 1-based while leaving -1 entries as they are. Example: IDs {4,0,-1} with max 2 give
        /// {5,1}. A null or empty result gives an empty array.
        /// </summary>
        private int[] DoGetAnswers(int inQuesIdx, Nullable<int> inMaxSize, bool inRandom)
        {
            inQuesIdx--;
            int[] retValue = null;
            int[] indices = mSurvey.SubjectAnswerChoicesIDs(inQuesIdx, null);

            if (indices != null && indices.Length > 0)
            {
                if (inRandom)
                    indices = mSurvey.RandomizeArray(indices);

                // For a Nullable<int>, the null comparison and HasValue test the same thing.
                if (inMaxSize != null && inMaxSize.HasValue)
                {
                    // Math.Min keeps the copy within the fetched IDs when inMaxSize exceeds their
                    // count.
                    inMaxSize = Math.Min(indices.Length, inMaxSize.Value);
                    retValue = new int[(int)inMaxSize];
                    Array.Copy(indices, retValue, (int)inMaxSize);
                }
                else
                    retValue = indices;

                // Without a size limit, retValue is the very array returned by the engine or by
                // RandomizeArray, so the increment is written into that array object.
                for (int i = 0; i < retValue.Length; i++)
                {
                    if (retValue[i] != -1)
                        retValue[i] = retValue[i] + 1;
                }
            }
            else
                retValue = new int[0];
            
            return retValue;
        }

        /// <summary>
        /// A null or empty array always gives false.
        /// </summary>
        public bool InArray(int inValue, int[] inArray) { return inArray != null && inArray.Length > 0 && Array.IndexOf(inArray, inValue) != -1; }
        #endregion

        #region Answer and Topic Visibility helpers for Multi-Questions
        #region ItemVisibleRef creation helpers
        /// <summary>
        /// ItemIdx is the 1-based answer number that FindMatches later shifts to 0-based; Values is
        /// stored exactly as given.
        /// </summary>
        public ItemVisibleRef AVRef(int inAnsIdx, string inValues)
        {
            return new ItemVisibleRef { ItemIdx = inAnsIdx, Values = inValues };
        }
        /// <summary>
        /// ItemIdx -1 tells FindMatches to use this ref's position in the params list. Values is
        /// upper-cased because FindMatches compares it against the upper-cased DVar text.
        /// </summary>
        public ItemVisibleRef AVPosRef(string inValues)
        {
            return new ItemVisibleRef { ItemIdx = -1, Values = inValues.ToUpper() };
        }
        public ItemVisibleRef TVRef(int inTopicIdx, string inValues)
        {
            return new ItemVisibleRef { ItemIdx = inTopicIdx, Values = inValues };
        }
        /// <summary>
        /// Topic counterpart of AVPosRef, with the same -1 position marker and upper-casing.
        /// </summary>
        public ItemVisibleRef TVPosRef(string inValues)
        {
            return new ItemVisibleRef { ItemIdx = -1, Values = inValues.ToUpper() };
        }
        #endregion

        #region Topic Visibility Setting
        /// <summary>
        /// Defaults inShow and inReset to true: every topic is hidden, then the matching ones are
        /// shown.
        /// </summary>
        public void SetMultiTopicsVisible(int inQuesIdx, DVar inValue, params ItemVisibleRef[] inAVRefs)
        { SetMultiTopicsVisible(inQuesIdx, inValue, true, true, inAVRefs); }
        public void SetMultiTopicsVisible(int inQuesIdx, DVar inValue, bool inShow, params ItemVisibleRef[] inAVRefs)
        { SetMultiTopicsVisible(inQuesIdx, inValue, inShow, true, inAVRefs); }
        /// <summary>
        /// Shifts to the 0-based question, optionally sets every topic (index -1) to the opposite
        /// of inShow, then sets the matched topics to inShow. An exception anywhere ends the method
        /// silently, and a reset already applied stays in place.
        /// </summary>
        public void SetMultiTopicsVisible(int inQuesIdx, DVar inValue, bool inShow, bool inReset, params ItemVisibleRef[] inAVRefs)
        {
            try
            {
                inQuesIdx--;
                if (inReset)
                    mSurvey.SetTopicVisible(inQuesIdx, -1, !inShow);
                
                // FindMatches already returns 0-based item indexes, which suits the engine call
                // below.
                int[] indexes = FindMatches(inValue, inAVRefs);
                mSurvey.SetTopicsVisible(inQuesIdx, indexes, inShow);
            }
            catch (Exception) { }
        }
        #endregion

        #region Answer Visibility Setting
        public void SetMultiAnswersVisible(int inQuesIdx, DVar inValue, params ItemVisibleRef[] inAVRefs)
        { SetMultiAnswersVisible(inQuesIdx, inValue, true, true, inAVRefs); }
        public void SetMultiAnswersVisible(int inQuesIdx, DVar inValue, bool inShow, params ItemVisibleRef[] inAVRefs)
        { SetMultiAnswersVisible(inQuesIdx, inValue, inShow, true, inAVRefs); }
        /// <summary>
        /// Answer counterpart of SetMultiTopicsVisible, with the same reset-then-apply order and
        /// silent exception handling.
        /// </summary>
        public void SetMultiAnswersVisible(int inQuesIdx, DVar inValue, bool inShow, bool inReset, params ItemVisibleRef[] inAVRefs)
        {
            try
            {
                inQuesIdx--;
                if (inReset)
                    mSurvey.SetAnserVisible(inQuesIdx, -1, !inShow);

                int[] indexes = FindMatches(inValue, inAVRefs);
                mSurvey.SetAnsersVisible(inQuesIdx, indexes, inShow);
            }
            catch (Exception) { }
        }
        #endregion

        #region Utility static methods
        /// <summary>
        /// By default an empty values list counts as a match for any value.
        /// </summary>
        public bool IsMatch(string inValues, DVar inMatch)
        { return IsMatch(inValues, inMatch, true); }
        /// <summary>
        /// The DVar is compared by its ToString text without upper-casing, unlike the comparison
        /// done in FindMatches.
        /// </summary>
        public bool IsMatch(string inValues, DVar inMatch, bool inMatchEmpty)
        { return IsMatch(null, inMatchEmpty, inValues, inMatch.ToString()); }

        /// <summary>
        /// An empty or null values list yields inMatchEmpty. Otherwise the match text must first
        /// occur as a substring, and then it must equal the whole list or one token of the list
        /// split on runs of non-word characters. Example: values "A,B;C12" match "B" but not "C",
        /// because "C" only occurs inside "C12".
        /// </summary>
        private static bool IsMatch(Regex inRegEx, bool inMatchEmpty, string inValues, string inMatch)
        {
            bool retValue = false;
            if (inRegEx == null)
                inRegEx = new Regex(@"\W+", RegexOptions.IgnoreCase);

            if (inValues == null || inValues == System.String.Empty)
                retValue = inMatchEmpty;
            else if (inValues.IndexOf(inMatch) != -1)
            {
                if (inMatch == inValues)
                    retValue = true;
                else
                {
                    // Token comparison is case-sensitive; IgnoreCase has no effect on the \W split
                    // pattern.
                    string[] tv_list = inRegEx.Split(inValues);
                    if (Array.IndexOf(tv_list, inMatch, 0, tv_list.Length) != -1)
                        retValue = true;
                }
            }

            return retValue;
        }

        /// <summary>
        /// Upper-cases the value once and tests every ref against it. A ref with ItemIdx -1 adds
        /// its position in inAVRefs; any other ref adds ItemIdx - 1. A ref with empty Values always
        /// matches. Example: refs (3,"X,Y"), pos "Z", (5,"") with value "y" give {2,4}.
        /// </summary>
        private static int[] FindMatches(DVar inValue, ItemVisibleRef[] inAVRefs)
        {
            Regex regEx = new Regex(@"\W+", RegexOptions.IgnoreCase);
            ArrayList arlResult = new ArrayList();
            string valueUC = inValue.ToString().ToUpper();
            int i = 0;
            bool match;
            foreach (ItemVisibleRef vRef in inAVRefs)
            {
                match = IsMatch(regEx, true, vRef.Values, valueUC);
                if (match)
                {
                    if (vRef.ItemIdx == -1)
                        arlResult.Add(i);
                    else
                        arlResult.Add(vRef.ItemIdx - 1);
                }
                // The position counter advances for every ref, matched or not, so -1 refs get
                // their true list position.
                i++;
            }

            // An empty ArrayList gives an empty int array, which the visibility setters then apply
            // to no items.
            return (int[])arlResult.ToArray(typeof(System.Int32));
        }
        #endregion
        #endregion

        /// <summary>
        ///	Checks if a value is contained in an array of values.
        ///	The values may be of either of the value types understood by the SurveyToGo UserLogic Interface.
        /// </summary>
        public bool InArray(DVar inValue, params DVar[] inArray)
        {
            // Equality uses DVar's == operator; a null array gives false.
            bool retValue = false;
            if (inArray != null)
            {
                // The loop stops at the first equal element.
                for (int i = 0; !retValue && i < inArray.Length; i++)
                    retValue = (inValue == inArray[i]);
            }

            return retValue;
        }

        /// <summary>
        /// Convenience property. Checks whether the <see cref="ILanguageMgr"/>'s <see cref="ILanguageMgr.CurrLanguageID"/> is the same as the survey's default.
        /// </summary>
        public bool IsDefaultLanguage { get { return mSurvey.IsDefaultLanguage(); } }

        /// <summary>
        /// Convenience property. Binds to the <see cref="ILanguageMgr"/>'s <see cref="ILanguageMgr.CurrLanguageID"/>.
        /// </summary>
        public string CurrLanguageID { get { return mSurvey.GetCurrentLanguageID(); } }

        /// <summary>
        /// Convenience property. Binds to the <see cref="ILanguageMgr"/>'s <see cref="ILanguageMgr.CurrLanguageNetCode"/>.
        /// </summary>
        public string CurrLanguageNetCode { get { return mSurvey.GetCurrentLanguageNetCode(); } }

        /// <summary>
        /// Convenience property. Binds to the <see cref="ILanguageMgr"/>'s <see cref="ILanguageMgr.CurrLanguageName"/>.
        /// </summary>
        public string CurrLanguageName { get { return mSurvey.GetCurrentLanguageName(); } }

        /// <summary>
        /// Convenience method. Binds to the <see cref="ILanguageMgr"/>'s <see cref="ILanguageMgr.FillLanguageList"/>.
        /// </summary>
        public int FillLanguageList(IListSource ioList) { return mSurvey.FillListFromAvailableLanguages(ioList); }

        /// <summary>
        /// Convenience method. Binds to the <see cref="ILanguageMgr"/>'s <see cref="ILanguageMgr.SetLanguageByID"/>.
        /// </summary>
        public bool SetLanguageByID(string inLangID) { return mSurvey.SetLanguageByID(inLangID); }

        /// <summary>
        /// Convenience method. Binds to the <see cref="ILanguageMgr"/>'s <see cref="ILanguageMgr.SetLanguageByNetCode"/>.
        /// </summary>
        public bool SetLanguageByNetCode(string inLangCode) { return mSurvey.SetLanguageByNetCode(inLangCode); }

        /// <summary>
        /// Convenience method. Binds to the <see cref="ILanguageMgr"/>'s <see cref="ILanguageMgr.TryToSetLangByCurrentSetting"/>.
        /// </summary>
        public bool TryToSetLangByCurrentSetting() { return mSurvey.TryToSetLangByCurrentSetting(); }

        /// <summary>
        /// Access to the <see cref="ILanguageMgr"/> for language setting information
        /// </summary>
        public String CurrentUINetCode
        {
            get { return mSurvey.GetCurrentUINetCode(); }
        }

        /// <summary>
        /// Access to the <see cref="ILanguageMgr"/> for language setting information
        /// </summary>
        public String CurrentNetCode
        {
            get { return mSurvey.GetCurrentNetCode(); }
        }

        /// <summary>
        /// Convenience method. Binds to the <see cref="IExecutionMgr"/>'s <see cref="IExecutionMgr.GotoQuestion"/>.
        /// </summary>
        public void GotoQuestion(int inQuestionIndex)
        {
            // Converts the script's 1-based question number to the engine's 0-based index.
            inQuestionIndex--;
            mSurvey.GotoQuestion(inQuestionIndex);
        }

        /// <summary>
        /// Convenience method. Binds to the <see cref="IExecutionMgr"/>'s <see cref="IExecutionMgr.GotoChapter"/>.
        /// </summary>
        public void GotoChapter(int inChapterIndex)
        {
            // Chapters are shifted from 1-based to 0-based the same way as questions.
            inChapterIndex--;
            mSurvey.GotoChapter(inChapterIndex);
        }

        /// <summary>
        /// Convenience method. Binds to the <see cref="IExecutionMgr"/>'s <see cref="IExecutionMgr.GotoNext"/>.
        /// </summary>
        public void GotoNext() { mSurvey.GotoNext(); }

        /// <summary>
        /// Convenience method. Binds to the <see cref="IExecutionMgr"/>'s <see cref="IExecutionMgr.GotoPrev"/>.
        /// </summary>
        public void GotoPrev() { mSurvey.GotoPrev(); }
        /// <summary>
        /// Returns the engine object itself, typed as Object.
        /// </summary>
        public Object GetEE() { return mSurvey; }
        /// <summary>
        /// The question number is shifted to 0-based before the engine lookup, as in GotoQuestion.
        /// </summary>
        public Object GetEEQ(int inQuestionIndex) { inQuestionIndex--; return mSurvey.GetEEQ(inQuestionIndex); }

        /// <summary>
        /// Access to the <see cref="ITimers"/> for Timer control
        /// </summary>
        public ITimers Timers { get { return mSurvey.Timers; } }

        /// <summary>
        /// Access to the <see cref="IFileMonitors"/> for File Monitoring control
        /// </summary>
        public IFileMonitors FileMonitors { get { return mSurvey.FileMonitors; } }

        /// <summary>
        /// Convenience property. Binds to the <see cref="IExecutionMgr"/>'s <see cref="IExecutionMgr.SID"/>.
        /// </summary>
        public int SID { get { return (int)mSurvey.GetInfo(eInfoType.SID); } }

        /// <summary>
        /// Convenience property. Binds to the <see cref="IExecutionMgr"/>'s <see cref="IExecutionMgr.DeviceIndex"/>.
        /// </summary>
        public int DeviceIndex { get { return (int)mSurvey.GetInfo(eInfoType.DeviceIndex); } }

        /// <summary>
        /// Convenience property. Binds to the <see cref="IExecutionMgr"/>'s <see cref="IExecutionMgr.SurveyIndex"/>.
        /// </summary>
        public int SurveyIndex { get { return (int)mSurvey.GetInfo(eInfoType.SurveyIndex); } }

        /// <summary>
        /// Convenience property. Binds to the <see cref="IExecutionMgr"/>'s <see cref="IExecutionMgr.DisplayDeviceIndex"/>.
        /// </summary>
        public string DisplayDeviceIndex { get { return (string)mSurvey.GetInfo(eInfoType.DisplayDeviceIndex); } }

        /// <summary>
        /// Convenience property. Binds to the <see cref="IExecutionMgr"/>'s <see cref="IExecutionMgr.DisplaySurveyIndex"/>.
        /// </summary>
        public string DisplaySurveyIndex { get { return (string)mSurvey.GetInfo(eInfoType.DisplaySurveyIndex); } }

        /// <summary>
        /// Access to the <see cref="IConnectionMgr"/> of the Survey Execution. Allows BTW and other Comm. features control.
        /// </summary>
        public IConnectionMgr ConnectionMgr { get { return mSurvey.GetConnectionMgr(); } }

        /// <summary>
        /// Access to the <see cref="IUIMgr"/> of the Survey Execution. Allows enhanced User-Interface control.
        /// </summary>
        public IUIMgr UIMgr { get { return mSurvey.GetUIMgr(); } }

        /// <summary>
        /// Access to the <see cref="IExecutionMgr"/> of the Survey Execution. Allows control of execution functionality.
        /// </summary>
        public IExecutionMgr ExecutionMgr { get { return this; } }

        /// <summary>
        /// Access to the <see cref="ILanguageMgr"/> of the Survey Execution. Allows changing execution language at run-time.
        /// </summary>
        public ILanguageMgr LanguageMgr { get { return this; } }

        /// <summary>
        /// Access to the <see cref="IChildMgr"/> of the Survey Execution, for handling child surveys on the device.
        /// </summary>
        public IChildMgr ChildMgr { get { return this; } }

        /// <summary>
        /// Access to an <see cref="IExternalQuotaMgr"/>, for the specified Survey ID
        /// </summary>
        public IExternalQuotaMgr GetQuotasForSurvey(Guid inSurveyID) { return mSurvey.GetQuotaMgr(inSurveyID); }

        /// <summary>
        /// Access to the <see cref="IQuotaMgr"/> of the Survey Execution, for handling quotas on the device.
        /// </summary>
        public IQuotaMgr QuotaMgr { get { return mSurvey.GetQuotaMgr(); } }
        #endregion

        #region IUserAccessiable Members

        /// <summary>
        /// These subject lifecycle calls are passed straight through with no exception handling,
        /// unlike Prompt and Ask.
        /// </summary>
        public void ResetSubject() { mSurvey.ResetSubject(); }
        public void SaveSubject() { mSurvey.SaveSubject(); }
        public void StopSubjectWithMessage() { mSurvey.StopSubjectWithMessage(); }
        public void StopSubject() { mSurvey.StopSubject(); }
		public void CancelSubject() { mSurvey.CancelSubject(); }

        #endregion

        #region IInternalAccessiable Members

        /// <summary>
        /// Stores the index exactly as given, with none of the 1-to-0 shifting used by the
        /// script-facing navigation methods.
        /// </summary>
        public void SetQuesIdx(int inQuestionIdx)
        {
            mQuestionIdx = inQuestionIdx;
        }
        /// <summary>
        /// Stored as given; no conversion or check is applied.
        /// </summary>
        public void SetChapterID(int inChapterID)
        {
            mChapterID = inChapterID;
        }
        #endregion

        /// <summary>
        /// The base PropsCollection Impl for normal props using DataRow
        /// </summary>
        internal class PropCollectionImpl : IPropsCollection
        {
            /// <summary>
            /// May be null; HasData reports this, and every member below checks it before reading.
            /// </summary>
            protected System.Data.DataRow mRow;

            public PropCollectionImpl(System.Data.DataRow inRow) { mRow = inRow; }

            public bool HasData { get { return (mRow != null); } }

            /// <summary>
            /// A missing column, a null row or any read error yields an empty DVar from
            /// DVar.Create() instead of null or an exception.
            /// </summary>
            public DVar this[string inPropName]
            {
                get
                {
                    DVar retValue = null;
                    try
                    {
                        if (mRow != null)
                            retValue = DVar.Create(mRow[inPropName]);
                    }
                    catch (Exception) { }
                    // Covers both the null-row case and a caught exception, so callers always get
                    // a DVar object.
                    if (retValue == null)
                        retValue = DVar.Create();
                    return retValue;
                }
            }
            /// <summary>
            /// Equals the row's table column count, or 0 when there is no row or table.
            /// </summary>
            public int PropCount
            {
                get { return (mRow != null && mRow.Table != null) ? mRow.Table.Columns.Count : 0; }
            }
            /// <summary>
            /// Names come in the table's column order; without a row or table an empty array is
            /// returned, not null.
            /// </summary>
            public string[] PropNames
            {
                get
                {
                    string[] retValue = null;
                    if (mRow != null && mRow.Table != null)
                    {
                        retValue = new string[mRow.Table.Columns.Count];
                        for (int i = 0; i < mRow.Table.Columns.Count; i++)
                            retValue[i] = mRow.Table.Columns[i].ColumnName;
                    }
                    else
                        retValue = new string[0];
                    return retValue;
                }
            }
        }
        /// <summary>
        /// The PropsCollection Impl for Location Props having specific methods.
        /// </summary>
        internal partial class LocationPropImpl : PropCollectionImpl, ILocationProps
        {
            public LocationPropImpl(System.Data.DataRow inRow) : base(inRow) { }
            /// <summary>
            /// Reads the "__STG_ID" column as an int. The result is -1 when there is no row, when
            /// the column is missing, or when the stored value is not a boxed int, since an
            /// unboxing cast needs the exact type.
            /// </summary>
            public int LocationID
            {
                get
                {
                    int retValue = -1;
                    try { retValue = HasData ? (int)mRow["__STG_ID"] : -1; }
                    catch (Exception) { }
                    return retValue;
                }
            }
        }
        private const Decimal kMissingDecimal = -99999m;
    }
}
