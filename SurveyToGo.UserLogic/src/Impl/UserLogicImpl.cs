using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

#if WindowsCE
using System.Windows.Forms;
#endif

using SurveyToGo.UserLogic.Interfaces;
using System.Text.RegularExpressions;

namespace SurveyToGo.UserLogic.Impl
{
    /// <summary>
    /// user Logic , ask if question was skipped? etc ... 
    /// 
    /// </summary>
    public partial class UserLogicImpl :
        IUserLogic, IUserAccessiable, IExecutionMgr, ILanguageMgr, IChildMgr
    {
        #region ISpecialQuestions Members
        public DVar AnswerIteration(int inQuesIdx, int inIterationId)
        {
            DVar lRet = null;
            if (mSurvey != null)
            {
                inQuesIdx--;
                try
                {
                    if (mSurvey.WasAnswered(inQuesIdx, inIterationId, false))
                    {
                        string lRes = mSurvey.GetSubjectAnswerData(inQuesIdx, inIterationId);
                        if (lRes != null)
                        {
                            eULQuestionType lType = mSurvey.GetQuestionType(inQuesIdx);
                            switch (lType)
                            {
                                case eULQuestionType.eqtAmerican:
                                    lRet = DVar.Create(1 + int.Parse(lRes));
                                    break;
                                case eULQuestionType.eqtNumeric:
                                    lRet = DVar.Create(decimal.Parse(lRes));
                                    break;
                                case eULQuestionType.eqtYesNo:
                                    lRet = DVar.Create(lRes);
                                    break;
                                case eULQuestionType.eqtFreeText:
                                case eULQuestionType.eqtNoQuestion:
                                case eULQuestionType.eqtExpression:
                                    lRet = DVar.Create(lRes);
                                    break;
                                case eULQuestionType.eqtScale:
                                    lRet = DVar.Create(int.Parse(lRes));
                                    break;
                                case eULQuestionType.eqtDateTime:
                                    {
                                        lRet = DVar.Create(DateTime.FromFileTimeUtc(long.Parse(lRes)));
                                    }
                                    break;
                            }
                        }
                    }
                }
                catch
                {
                    //do nothing (answers may be in old format thus may fail)
                }
            }
            if (lRet == null)
            {
                lRet = DVar.Create();
            }
            return lRet;
        }

        /// <summary>
        /// return the count of the user attachments
        /// </summary>
        public int UserAttachmentCount
        {
            get
            {
                return mSurvey.GetUserAttachCount();
            }
        }

        /// <summary>
        /// locationid binded to the survey
        /// </summary>
        public bool HasLocationID
        {
            get
            {
                return mSurvey.GetLocationRow() != null;
            }
        }


        /// <summary>
        /// has this survey a task ?
        /// </summary>
        public bool HasTask
        {
            get
            {
                return mSurvey.Task != null && mSurvey.Task.HasTask;
            }
        }

        /// <summary>
        /// whether to show the user attachment button
        /// </summary>
        public bool ShowAddUserAttachment
        {
            get
            {
                return mSurvey.ShowAddUserAttachment;
            }
            set
            {
                mSurvey.ShowAddUserAttachment = value;
            }
        }

        /// <summary>
        /// the srvey task
        /// </summary>
        public ITask Task
        {
            get
            {
                return mSurvey.Task;
            }
        }

        /// <summary>
        /// Convert a DVar to a native (or DateTime) type
        /// </summary>
        /// <typeparam name="T">Native type to return</typeparam>
        /// <param name="inArray">the array to convert</param>
        public T[] ToArray<T>(DVar[] inArray)
        {
            List<T> lResult = new List<T>();
            DVar.eVT lType = DVar.GetDVarType(typeof(T));
            foreach (DVar lVar in inArray)
            {
                DVar lCV = lVar.GetAsType(lType);
                if (lCV != null)
                {
                    switch (lType)
                    {
                        case DVar.eVT.Str:
                            lResult.Add((T)(object)(string)lCV);
                            break;
                        case DVar.eVT.Deci:
                            lResult.Add((T)(object)(decimal)lCV);
                            break;
                        case DVar.eVT.Int:
                            lResult.Add((T)(object)(int)lCV);
                            break;
                        case DVar.eVT.DaTi:
                            lResult.Add((T)(object)(DateTime)lCV);
                            break;
                        case DVar.eVT.Bool:
                            lResult.Add((T)(object)(bool)lCV);
                            break;
                        default:
                            lResult.Add(default(T));
                            break;
                    }
                }
                else
                {
                    lResult.Add(default(T));
                }
            }
            return lResult.ToArray();
        }

        /// <summary>
        /// Convert a native (or DateTime) type to a DVar 
        /// </summary>
        /// <typeparam name="T">Native type to convert (must be native type)</typeparam>
        /// <param name="inArray">the array to convert</param>
        public DVar[] ToDVar<T>(T[] inArray)
        {
            List<DVar> lResult = new List<DVar>();
            foreach (T lin in inArray)
                lResult.Add(DVar.Create<T>(lin));
            return lResult.ToArray();
        }

        #endregion
        #region IValueMgr Members

        /// <summary>
        /// implemted for backward compatibility 
        /// </summary>
        public ITopBanner TopBanner
        {
            get
            {
                return this.mSurvey.TopBanner;
            }
        }

        #endregion
        #region ILanguageMgr Members
        #endregion
        #region IChildMgr Menmbers

        // questions should be 1 based! !!!!!!
        public IChapterInfo QuestionChapter(int inQuesIdx)
        {
            inQuesIdx--;
            return mSurvey.GetQuestionChapter(inQuesIdx);
        }

        /// <summary>
        /// one time chapter
        /// </summary>
        /// <param name="inChapterIdx"></param>
        /// <returns></returns>
        protected bool DummyChapter(int inChapterIdx)
        {
            return true;
        }


        #endregion
        #region IUtilityFunc Members

        private Random RandomGenerator
        {
            get
            {
                if (this.mRand == null)
                {
                    this.mRand = new Random();
                }
                return this.mRand;
            }
        }

        /// <summary>
        /// random value in a (non inclusive) range - [0..max-1]
        /// </summary>
        /// <param name="inMax"></param>
        /// <returns></returns>
        public int Random(int inMax)
        {
            return this.RandomGenerator.Next(inMax);
        }

        public string CreateGUID()
        {
            return mSurvey.CreateGUID().ToString();
        }

        public DVar StoreFunc(int inStoreID, int inFuncCode, params DVar[] inParams)
        {
            DVar lRet = DVar.Create();
            try
            {
                if (mSurvey != null)
                {
                    object[] lParamValues = new object[inParams.Length];
                    int i = 0;
                    foreach (DVar lParam in inParams)
                    {
                        lParamValues[i++] = lParam.Value;
                    }
                    object lvRet = mSurvey.StoreFunc(inStoreID, inFuncCode, lParamValues);
                    if (lvRet != null)
                    {
                        lRet = DVar.Create(lvRet);
                    }
                }
            }
            catch
            {
                //do nothing
            }
            return lRet;
        }

        public bool IsAllDigits(string inTest)
        {
            return DVar.DoIsAllDigits(inTest);
        }

        /// <summary>
        /// Test if an email is valid (regix)
        /// </summary>
        /// <param name="inEmail"></param>
        /// <returns></returns>
        public bool IsEMail(string inEmail)
        {
            return IsRegEx(@"^([\w-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$", inEmail);
        }

        /// <summary>
        /// match a regex expression to a text
        /// </summary>
        /// <param name="inRegEx"></param>
        /// <param name="inText"></param>
        /// <returns></returns>
        public bool IsRegEx(string inRegEx, string inText)
        {
            bool lRet = false;
            try
            {
                Regex lr = new System.Text.RegularExpressions.Regex(inRegEx);
                if (inText != null && inText != string.Empty)
                {
                    Match lm = lr.Match(inText);
                    if (lm.Success)
                        lRet = true;
                }
            }
            catch (Exception e)
            {
                e.ToString();
            }
            return lRet;
        }

        #endregion
        #region ISpecialQuestions Members

        public bool ContainsSpecificRate(int inQuesIdx, int inValue, int inTopicIdx)
        {
            return InnerContainsSpecificRate(inQuesIdx, inValue, inTopicIdx, null);
        }

        public bool ContainsSpecificRateIter(int inQuesIdx, int inValue, int inTopicIdx, int inIter)
        {
            return InnerContainsSpecificRate(inQuesIdx, inValue, inTopicIdx, inIter);
        }

        private bool InnerContainsSpecificRate(int inQuesIdx, int inValue, int inTopicIdx, int? inUserIterIdx)
        {
            int? lServerIterIdx = GetIterID(inQuesIdx, inUserIterIdx);
            inQuesIdx--;
            inTopicIdx--;
            bool lRet = false;
            eULQuestionType lType = mSurvey.GetQuestionType(inQuesIdx);
            switch (mSurvey.GetResponseType(inQuesIdx))
            {
                case eQResponseType.Single:
                    lRet = false;
                    break;
                case eQResponseType.MultiIDs:
                    int[] lChoiceIDs = mSurvey.SubjectAnswerChoicesIDs(inQuesIdx, lServerIterIdx);
                    if (lType == eULQuestionType.eqtRating)
                    {
                        if (lChoiceIDs.Length > inValue - 1)
                            lRet = (lChoiceIDs[inValue - 1] == inTopicIdx);
                    }
                    else if (lType == eULQuestionType.eqtMultiTopics)
                    {
                        if (lChoiceIDs.Length > inTopicIdx)
                            lRet = (lChoiceIDs[inTopicIdx] == inValue - 1);  // adjust the value input 16
                    }
                    break;
                case eQResponseType.MultiNums:
                    int[] lChoiceNums = mSurvey.SubjectAnswerChoicesNumeric(inQuesIdx, lServerIterIdx);
                    if (lChoiceNums.Length > inTopicIdx)
                    {
                        lRet = (lChoiceNums[inTopicIdx] == inValue);
                    }
                    break;
                case eQResponseType.MultiDecimals:
                    break;
                case eQResponseType.MultiTexts:
                    break;
            }
            return lRet;
        }

        public bool NotContainsSpecificRate(int inQuesIdx, int inTopicIdx, int inValue)
        {
            return !ContainsSpecificRate(inQuesIdx, inTopicIdx, inValue);
        }

        public bool NotContainsSpecificRateIter(int inQuesIdx, int inTopicIdx, int inValue, int inIter)
        {
            return !ContainsSpecificRateIter(inQuesIdx, inTopicIdx, inValue, inIter);
        }

        public bool Contains(int inQuesIdx, object inValue)
        {
            return InnerContains(inQuesIdx, inValue, null);
        }

        public bool ContainsIter(int inQuesIdx, object inValue, int inIter)
        {
            return InnerContains(inQuesIdx, inValue, inIter);
        }

        public bool ContainsOneOf(int inQuesIdx, params object[] inValues)
        {
            bool lRet = false;
            foreach (object lv in inValues)
            {
                if (lRet = this.InnerContains(inQuesIdx, lv, null))
                    break;
            }
            return lRet;
        }

        public bool ContainsIterOneOf(int inQuesIdx, int inIter, params object[] inValues)
        {
            bool lRet = false;
            foreach (object lv in inValues)
            {
                if (lRet = this.InnerContains(inQuesIdx, lv, inIter))
                    break;
            }
            return lRet;
        }

        public bool ContainsAnyIter(int inQuesIdx, object inValue)
        {
            bool lRet = false;
            int[] linArr = this.GetQuestionIterations(inQuesIdx);
            foreach (int lIter in linArr)
            {
                if (this.ContainsIter(inQuesIdx, inValue, lIter))
                {
                    lRet = true;
                    break;
                }
            }
            return lRet;
        }

        private bool InnerContains(int inQuesIdx, object inOValue, int? inUserIterIdx)
        {
            int? lServerIterIdx = GetIterID(inQuesIdx, inUserIterIdx);
            inQuesIdx--;
            string s = mSurvey.GetSubjectAnswerData(inQuesIdx, lServerIterIdx);
            if (s == null)
            {
                return false;
            }
            bool lRet = false;
            DVar ls0 = DVar.Create(s);
            DVar lvVar = DVar.Create(inOValue);
            eULQuestionType lType = mSurvey.GetQuestionType(inQuesIdx);

            bool lIsStringArray = inOValue is string[];
            bool lIsInt = lvVar.SupportType(DVar.eVT.Int, true);
            bool lIsIntArray = inOValue is int[];
            bool lIsDecimal = lvVar.SupportType(DVar.eVT.Deci, true);
            bool lIsDecimalArray = inOValue is decimal[];
            bool lIsString = inOValue is string;

            switch (lType)
            {
                case eULQuestionType.eqtNumeric:
                case eULQuestionType.eqtMultiNumeric:
                    if (lIsInt)            //int for single question types
                    {
                        lRet = mSurvey.SubjectAnswerContainsChoiceDecimal(inQuesIdx, (decimal)lvVar, lServerIterIdx);
                    }
                    else if (lIsIntArray)       //int[] for multi question types
                    {
                        foreach (int val in (int[])inOValue)
                        {
                            lRet = mSurvey.SubjectAnswerContainsChoiceDecimal(inQuesIdx, val, lServerIterIdx);
                            if (!lRet)
                                break;
                        }
                    }
                    //conversions from deciaml work to, since Impl does type conversion internally
                    else if (lIsDecimal)
                    {
                        lRet = mSurvey.SubjectAnswerContainsChoiceDecimal(inQuesIdx, (decimal)lvVar, lServerIterIdx);
                    }
                    else if (lIsDecimalArray)       //decimal[] for multi question types
                    {
                        foreach (decimal val in (decimal[])inOValue)
                        {
                            lRet = mSurvey.SubjectAnswerContainsChoiceDecimal(inQuesIdx, val, lServerIterIdx);
                            if (!lRet)
                                break;
                        }
                    }
                    break;
                case eULQuestionType.eqtMultiText:
                    if (lIsStringArray)         //string[] for multi question types
                    {
                        foreach (string val in (string[])inOValue)
                        {
                            lRet = mSurvey.SubjectAnswerContainsChoiceString(inQuesIdx, val, lServerIterIdx);
                            if (!lRet)
                                break;
                        }
                    }
                    else
                    {
                        lRet = mSurvey.SubjectAnswerContainsChoiceString(inQuesIdx, lvVar.ToString(), lServerIterIdx);
                    }
                    break;
                case eULQuestionType.eqtYesNo:
                case eULQuestionType.eqtFreeText:
                case eULQuestionType.eqtExpression:
                    lRet = (s.IndexOf(inOValue.ToString()) != -1);
                    break;
                case eULQuestionType.eqtAmerican:
                case eULQuestionType.eqtMultiSelect:
                case eULQuestionType.eqtRating:
                case eULQuestionType.eqtMultiTopics:  //amer val is a 1-based index to the answer
                    if (lIsInt)                                //int for single question types
                    {                                       //make sure to examine 1-based nature of input val
                        lRet = mSurvey.SubjectAnswerContainsChoiceID(inQuesIdx, (int)(lvVar - 1), lServerIterIdx);
                    }
                    else if (lIsIntArray)                           //int[] for multi question types
                    {                                       //make sure to examine 1-based nature of input val
                        foreach (int val in (int[])inOValue)
                        {
                            lRet = mSurvey.SubjectAnswerContainsChoiceID(inQuesIdx, val - 1, lServerIterIdx);        //adjust index to be 0-based
                            if (!lRet)
                                break;
                        }
                    }
                    else if (lIsDecimalArray)   //decimal[] for multi question types
                    {               //make sure to examine 1-based nature of input val
                        foreach (decimal val in (decimal[])inOValue)
                        {
                            lRet = mSurvey.SubjectAnswerContainsChoiceID(inQuesIdx, (int)val - 1, lServerIterIdx);
                            if (!lRet)
                                break;
                        }
                    }
                    else if (lIsString)    //string for converting string inputs and get their 1-base index
                    {
                        int lnIdx = GetAnswerChoiceIdx(inQuesIdx + 1, inOValue.ToString());
                        lRet = mSurvey.SubjectAnswerContainsChoiceID(inQuesIdx, lnIdx - 1, lServerIterIdx);
                    }
                    else if (lIsStringArray)    //string[] for converting string inputs and get their 1-base index
                    {
                        foreach (string val in (string[])inOValue)
                        {
                            int lnIdx = this.GetAnswerChoiceIdx(inQuesIdx + 1, val);
                            lRet = mSurvey.SubjectAnswerContainsChoiceID(inQuesIdx, lnIdx - 1, lServerIterIdx);
                            if (!lRet)
                                break;
                        }
                    }
                    break;
                case eULQuestionType.eqtMassiveMultiSelect:
                case eULQuestionType.eqtScale:
                case eULQuestionType.eqtMatrix:
                case eULQuestionType.eqtCounters:
                case eULQuestionType.eqtStopper:
                    if (lIsInt)            //int for single question types
                    {
                        lRet = mSurvey.SubjectAnswerContainsChoiceNumeric(inQuesIdx, (int)lvVar, lServerIterIdx);
                    }
                    else if (lIsIntArray)       //int[] for multi question types
                    {
                        foreach (int val in (int[])inOValue)
                        {
                            lRet = mSurvey.SubjectAnswerContainsChoiceNumeric(inQuesIdx, val, lServerIterIdx);
                            if (!lRet)
                                break;
                        }
                    }
                    else if (lIsDecimalArray)       //decimal[] for multi question types
                    {
                        foreach (decimal val in (decimal[])inOValue)
                        {
                            lRet = mSurvey.SubjectAnswerContainsChoiceNumeric(inQuesIdx, (int)val, lServerIterIdx);
                            if (!lRet)
                                break;
                        }
                    }
                    break;
                default:
                    lRet = false;
                    break;
            }
            return lRet;
        }

        public bool NotContains(int inQuesIdx, object inValue)
        {
            return !Contains(inQuesIdx, inValue);
        }

        public bool NotContainsIter(int inQuesIdx, object inValue, int inIter)
        {
            return !ContainsIter(inQuesIdx, inValue, inIter);
        }

        public bool Equals(int inQuesIdx, object inValue)
        {
            return InnerEquals(inQuesIdx, inValue, null);
        }

        public bool EqualsIter(int inQuesIdx, object inValue, int inIter)
        {
            return InnerEquals(inQuesIdx, inValue, inIter);
        }

        public bool InnerEquals(int inQuesIdx, object inOValue, int? inUserIterIdx)
        {
            int? lServerIterIdx = GetIterID(inQuesIdx, inUserIterIdx);
            inQuesIdx--;
            string lsAnswer = mSurvey.GetSubjectAnswerData(inQuesIdx, lServerIterIdx);
            if (lsAnswer == null)
            {
                return false;
            }
            bool lbRet = false;
            int lAdjustment = 0;
            eULQuestionType lType = mSurvey.GetQuestionType(inQuesIdx);
            DVar lsAns = DVar.Create(lsAnswer);
            DVar lvVar = DVar.Create(inOValue);

            bool lIsInt = lvVar.SupportType(DVar.eVT.Int, true);
            bool lIsDecimalArray = inOValue is decimal[];
            bool lIsIntArray = inOValue is int[];
            bool lIsStringArray = inOValue is string[];
            bool lSupportsDateTime = lvVar.SupportType(DVar.eVT.DaTi, false);
            DateTime lSubjDate = DateTime.MinValue;
            if (lSupportsDateTime)
                lSubjDate = (DateTime)lvVar;
            switch (mSurvey.GetResponseType(inQuesIdx))
            {
                case eQResponseType.Single:
                    switch (lType)
                    {
                        case eULQuestionType.eqtAmerican:   //done for 1-based index (since inOValue should be 1-based)
                            lbRet = (lsAns == lvVar - 1);
                            break;
                        case eULQuestionType.eqtYesNo:
                        case eULQuestionType.eqtNumeric:
                        case eULQuestionType.eqtFreeText:
                        case eULQuestionType.eqtScale:
                        case eULQuestionType.eqtExpression:
                            lbRet = (lsAns == lvVar);
                            break;
                        case eULQuestionType.eqtDateTime:
                            if (lSupportsDateTime)
                            {
                                try
                                {
                                    DateTime lAnswerDate = DateTime.FromFileTimeUtc(long.Parse(lsAnswer));
                                    lbRet = (lAnswerDate == lSubjDate);
                                }
                                catch (Exception lse)
                                {
                                    lse.ToString();
                                }
                            }
                            break;
                        default:
                            lbRet = false;
                            break;
                    }
                    break;
                case eQResponseType.MultiIDs:
                    {
                        int[] lArr = mSurvey.SubjectAnswerChoicesIDs(inQuesIdx, lServerIterIdx);
                        switch (lType)
                        {
                            case eULQuestionType.eqtMultiSelect:
                            case eULQuestionType.eqtRating:                 //adjust index are 1-based
                                lAdjustment = 1;
                                if (lIsInt && lArr != null)	//1-based int for comparing with one subject data
                                {
                                    lbRet = (lArr.Length == 1 && lArr[0] == (int)(lvVar - lAdjustment) );
                                    break;
                                }
                                else if (lIsIntArray)  //1-based int[] for comparing with multiple subject data
                                {
                                    goto case eULQuestionType.eqtMultiTopics;
                                }
                                break;
                            case eULQuestionType.eqtMultiTopics:            //adjust index are 1-based
                                lAdjustment = 1;
                                if (lIsIntArray && lArr != null && lArr.Length == ((int[])inOValue).Length)
                                {
                                    lbRet = true;
                                    for (int i = 0; i < lArr.Length; ++i)
                                    {
                                        if (lArr[i] != (((int[])inOValue)[i] - lAdjustment))
                                        {
                                            lbRet = false;
                                            break;
                                        }
                                    }
                                }
                                else if (lIsDecimalArray && lArr != null && lArr.Length == ((decimal[])inOValue).Length)
                                {
                                    lbRet = true;
                                    for (int i = 0; i < lArr.Length; ++i)
                                    {
                                        if (lArr[i] != (((decimal[])inOValue)[i] - lAdjustment))
                                        {
                                            lbRet = false;
                                            break;
                                        }
                                    }
                                }
                                break;

                            default:                    //eqtMatrix, eqtScale
                                lbRet = false;
                                break;
                        }   //End-switch for eqtMultiSelect and eqtMultiTopics

                    }
                    break;
                case eQResponseType.MultiNums:
                    {
                        int[] lArr = mSurvey.SubjectAnswerChoicesNumeric(inQuesIdx, lServerIterIdx);
                        switch (lType)
                        {
                            case eULQuestionType.eqtMatrix:
                            case eULQuestionType.eqtCounters:
                            case eULQuestionType.eqtStopper:
                            case eULQuestionType.eqtMassiveMultiSelect:
                                if (lIsIntArray && lArr != null && lArr.Length == ((int[])inOValue).Length)
                                {
                                    lbRet = true;
                                    for (int i = 0; i < lArr.Length; ++i)
                                    {
                                        if (lArr[i] != ((int[])inOValue)[i])
                                        {
                                            lbRet = false;
                                            break;
                                        }
                                    }
                                }
                                if (lIsDecimalArray && lArr != null && lArr.Length == ((decimal[])inOValue).Length)
                                {
                                    lbRet = true;
                                    for (int i = 0; i < lArr.Length; ++i)
                                    {
                                        if (lArr[i] != ((decimal[])inOValue)[i])
                                        {
                                            lbRet = false;
                                            break;
                                        }
                                    }
                                }
                                break;
                            default:                                     //eqtMultiTopics, eqtDateTime
                                lbRet = false;
                                break;
                        }   //End-switch for eqtMultiTopics
                    }
                    break;
                case eQResponseType.MultiDecimals:
                    {
                        decimal[] lArr = mSurvey.SubjectAnswerChoicesDecimal(inQuesIdx, lServerIterIdx);
                        switch (lType)
                        {
                            case eULQuestionType.eqtMultiNumeric:
                                if (lIsIntArray && lArr != null && lArr.Length == ((int[])inOValue).Length)
                                {
                                    lbRet = true;
                                    for (int i = 0; i < lArr.Length; ++i)
                                    {
                                        if ((int)lArr[i] != ((int[])inOValue)[i])
                                        {
                                            lbRet = false;
                                            break;
                                        }
                                    }
                                }
                                else if (lIsDecimalArray && lArr != null && lArr.Length == ((decimal[])inOValue).Length)
                                {
                                    lbRet = true;
                                    for (int i = 0; i < lArr.Length; ++i)
                                    {
                                        if (lArr[i] != ((decimal[])inOValue)[i])
                                        {
                                            lbRet = false;
                                            break;
                                        }
                                    }
                                }
                                break;
                            default:
                                lbRet = false;
                                break;
                        }   //End-switch for eqtMultiNumeric
                    }
                    break;
                case eQResponseType.MultiTexts:
                    {
                        string[] lArr = mSurvey.SubjectAnswerChoicesString(inQuesIdx, lServerIterIdx);
                        switch (lType)
                        {
                            case eULQuestionType.eqtMultiText:
                                if (lIsStringArray && lArr != null && lArr.Length == ((string[])inOValue).Length)
                                {
                                    lbRet = true;
                                    for (int i = 0; i < lArr.Length; ++i)
                                    {
                                        if (string.Compare(lArr[i], ((string[])inOValue)[i], true) != 0)
                                        {
                                            lbRet = false;
                                            break;
                                        }
                                    }
                                }
                                break;
                            default:
                                lbRet = false;
                                break;
                        }   //End-switch for eqtMultiText
                    }
                    break;
            }   //End-switch for GetResponseType
            return lbRet;
        }

        public bool EqualsAnyIter(int inQuesIdx, object inValue)
        {
            bool lRet = false;
            int[] linArr = this.GetQuestionIterations(inQuesIdx);
            foreach (int lIter in linArr)
            {
                if (this.EqualsIter(inQuesIdx, inValue, lIter))
                {
                    lRet = true;
                    break;
                }
            }
            return lRet;
        }

        public bool Answered(int inQuesIdx)
        {
            return InnerAnswered(inQuesIdx, null, false);
        }

        public bool Answered(int inQuesIdx, bool inNullDoesNotCount)
        {
            return InnerAnswered(inQuesIdx, null, inNullDoesNotCount);
        }

        public bool NotAnswered(int inQuesIdx)
        {
            return !Answered(inQuesIdx);
        }

        public bool AnsweredIter(int inQuesIdx, int inIterIdx)
        {
            return InnerAnswered(inQuesIdx, inIterIdx, false);
        }
        public bool AnsweredIter(int inQuesIdx, int inIterIdx, bool inNullDoesNotCount)
        {
            return InnerAnswered(inQuesIdx, inIterIdx, inNullDoesNotCount);
        }

        public bool NotAnsweredIter(int inQuesIdx, int inIterIdx)
        {
            return !AnsweredIter(inQuesIdx, inIterIdx);
        }
        /// <summary>
        /// test if the question has been asnwered
        /// </summary>
        /// <param name="inQuesIdx"></param>
        /// <returns></returns>
        private bool InnerAnswered(int inQuesIdx, int? inUserIterIdx, bool inNullDoesNotCount)
        {
            return mSurvey.WasAnswered(inQuesIdx - 1, GetIterID(inQuesIdx, inUserIterIdx), inNullDoesNotCount);
        }

        private int? GetIterID(int inQuesIdx, int? inUserIterIdx)
        {
            int? ret = null;
            if (inUserIterIdx.HasValue && inUserIterIdx != null)
                ret = this.mSurvey.GetIterationIdByIdx(inQuesIdx - 1, inUserIterIdx.Value - 1);
            return ret;
        }

        //  Answer Visible

        /// <summary>
        /// Set Visibility of all answers in a question
        /// </summary>
        /// <param name="inQuesIdx"></param>
        /// <param name="inVisible"></param>
        public void SetAnswerVisible(int inQuesIdx, bool inVisible)
        {
            inQuesIdx--;
            mSurvey.SetAnserVisible(inQuesIdx, -1, inVisible);
        }

        /// <summary>
        /// Set Visibility of multiple answers
        /// </summary>
        /// <param name="inQuesIdx"></param>
        /// <param name="inVisible"></param>
        public void SetAnswerVisible(int inQuesIdx, bool inVisible, bool inReset, params int[] inArray)
        {
            if (inReset)
            {
                this.SetAnswerVisible(inQuesIdx, !inVisible);
            }
            inQuesIdx--;
            if (inArray != null && inArray.Length > 0)
            {
                foreach (int lAnswerIdx in inArray)
                {
                    mSurvey.SetAnserVisible(inQuesIdx, lAnswerIdx - 1, inVisible);
                }
            }
        }

        /// <summary>
        /// Set Visibility of a given answer in a question
        /// </summary>
        /// <param name="inQuesIdx"></param>
        /// <param name="inAnswerIdx"></param>
        /// <param name="inVisible"></param>
        public void SetAnswerVisible(int inQuesIdx, int inAnswerIdx, bool inVisible)
        {
            inQuesIdx--;
            inAnswerIdx--;
            mSurvey.SetAnserVisible(inQuesIdx, inAnswerIdx, inVisible);
        }

        public bool IsAnswerVisible(int inQuesIdx, int inAnswerIdx)
        {
            inQuesIdx--;
            inAnswerIdx--;
            return mSurvey.IsAnswerVisible(inQuesIdx, inAnswerIdx);
        }

        public bool AreAllAnswersVisible(int inQuesIdx)
        {
            inQuesIdx--;
            return mSurvey.IsAnswerVisible(inQuesIdx, -1);
        }

        public bool IsAnyAnswerVisible(int inQuesIdx)
        {
            inQuesIdx--;
            return mSurvey.AnyAnswerVisible(inQuesIdx);
        }

        //  Topic

        /// <summary>
        /// Set Visibility of all topics in a question
        /// </summary>
        /// <param name="inQuesIdx"></param>
        /// <param name="inVisible"></param>
        public void SetTopicVisible(int inQuesIdx, bool inVisible)
        {
            inQuesIdx--;
            mSurvey.SetTopicVisible(inQuesIdx, -1, inVisible);
        }

        /// <summary>
        /// Set Visibility of multiple topics
        /// </summary>
        /// <param name="inQuesIdx"></param>
        /// <param name="inVisible"></param>
        public void SetTopicVisible(int inQuesIdx, bool inVisible, bool inReset, params int[] inArray)
        {
            if (inReset)
            {
                this.SetTopicVisible(inQuesIdx, !inVisible);
            }
            inQuesIdx--;
            if (inArray != null && inArray.Length > 0)
            {
                foreach (int lTopicIdx in inArray)
                {
                    mSurvey.SetTopicVisible(inQuesIdx, lTopicIdx - 1, inVisible);
                }
            }
        }

        /// <summary>
        /// Set Visibility of a given topic in a question
        /// </summary>
        /// <param name="inQuesIdx"></param>
        /// <param name="inTopicIdx"></param>
        /// <param name="inVisible"></param>
        public void SetTopicVisible(int inQuesIdx, int inTopicIdx, bool inVisible)
        {
            inQuesIdx--;
            inTopicIdx--;
            mSurvey.SetTopicVisible(inQuesIdx, inTopicIdx, inVisible);
        }

        public bool IsTopicVisible(int inQuesIdx, int inTopicIdx)
        {
            inQuesIdx--;
            inTopicIdx--;
            return mSurvey.IsTopicVisible(inQuesIdx, inTopicIdx);
        }

        public bool AreAllTopicsVisible(int inQuesIdx)
        {
            inQuesIdx--;
            return mSurvey.IsTopicVisible(inQuesIdx, -1);
        }
        public bool IsAnyTopicVisible(int inQuesIdx)
        {
            inQuesIdx--;
            return mSurvey.AnyTopicVisible(inQuesIdx);
        }

        /// <summary>
        /// clear an answer
        /// </summary>
        /// <param name="inQuesIdx"></param>
        public void ClearAnswer(int inQuesIdx)
        {
            inQuesIdx--;
            mSurvey.ClearAnswer(inQuesIdx, null);
        }

        /// <summary>
        /// set an answer in the systme
        /// rating, multi select receive a list of parameteres that indicates wich answeres were given
        /// </summary>
        /// <param name="inQuesIdx"></param>
        /// <param name="inValues"></param>
        /// <returns></returns>
        public bool SetAnswer(int inQuesIdx, params DVar[] inValues)
        {
            return this.SetAnswerInner(inQuesIdx, null, null, inValues);
        }

        /// <summary>
        /// set answer iteration
        /// </summary>
        /// <param name="inQuesIdx"></param>
        /// <param name="inIterIdx"></param>
        /// <param name="inValues"></param>
        public bool SetAnswerIter(int inQuesIdx, int inIterIdx, params DVar[] inValues)
        {
            return this.SetAnswerInner(inQuesIdx, inIterIdx, null, inValues);
        }

        public bool SetAnswerWithAdditional(int inQuesIdx, string inData, params DVar[] inValues)
        {
            return this.SetAnswerInner(inQuesIdx, null, inData, inValues);
        }
        #endregion
    }

}
