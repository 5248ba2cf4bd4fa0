/*
 * Reads and writes survey answers, question, answer and topic display texts, and a few subject,
 * platform and clock helpers, passing each call on to the mSurvey object. Callers give 1-based
 * question, answer and topic numbers, and the methods subtract one before calling mSurvey, which
 * takes 0-based positions. SetAnswerInner turns DVar arguments into one shape, chosen by question
 * type: a single string, choice IDs, raw integers, decimals or strings. It then writes that shape
 * through the mSurvey setter that matches the question type and response type. The text getters
 * and setters each wrap their mSurvey calls in an empty catch, so a bad index yields an empty
 * string or no change. The topic checks loop topic numbers from 1 through GetTopicCount and read
 * each answer through IsTopicVisible and AnswerChoice.
 */
using System;
using System.Linq;
using System.Data;
using System.IO;

using SurveyToGo.UserLogic.Interfaces;

namespace SurveyToGo.UserLogic.Impl
{
    public partial class UserLogicImpl : IUserLogic, IUserAccessiable, IExecutionMgr, ILanguageMgr, IChildMgr
    {
		#region IUserLogic Members

        /// <summary>
        /// Stores an answer for an explicit iteration, and keeps inData as the answer's additional
        /// text. The result is whatever SetAnswerInner reports.
        /// </summary>
        public bool SetAnswerWithAdditionalIter(int inQuesIdx, int inIterIdx, string inData, params DVar[] inValues)
        {
            return SetAnswerInner(inQuesIdx, inIterIdx, inData, inValues);
        }

        /// <summary>
        /// Returns true only when the answer is cleared or one of the mSurvey setters below is
        /// reached. A conversion that fails, or values that do not fit the question type, leave the
        /// stored answer untouched and return false.
        /// </summary>
        private bool SetAnswerInner(int inQuesIdx, int? inUserIterIdx, string inAdditionalData, params DVar[] inValues)
        {
            bool ret = false;
            // The iteration is resolved while the question number is still 1-based, so GetIterID
            // gets the caller's number.
            int? iter = GetIterID(inQuesIdx, inUserIterIdx);
            inQuesIdx--;
            // Null or no values clear the answer instead of writing one, and this still counts as
            // success.
            if (inValues == null || inValues.Length == 0)
            {
                mSurvey.ClearWasAnswered(inQuesIdx, iter);
                ret = true;
            }
            else
            {
                eULQuestionType qType = mSurvey.GetQuestionType(inQuesIdx);
                Boolean isSingleValue = inValues.Length == 1;
                // An array length is never negative, so in this branch the multi-value cases run
                // for any number of values, including one.
                Boolean isValues = inValues.Length >= 0;
                Boolean bRet = false;
                String sValue = null;
                int[] iValues = null;
                int[] iValuesForMatrix = null;
                decimal[] dValues = null;
                String[] sValues = null;
                // Each case fills one of sValue, iValues, iValuesForMatrix, dValues or sValues. It
                // sets bRet when its conversion succeeds, and the write step reads only the
                // variable that matches.
                switch (qType)
                {
                    // A bool maps true to answer position 0 and false to position 1; an int is
                    // used directly as a 0-based position. The stored value is the answer's code,
                    // not its position, and a null code leaves bRet false.
                    case eULQuestionType.eqtYesNo:
                        if (isSingleValue)
                        {
                            DVar v1 = inValues[0];
                            if (v1 is DVarBool)
                                sValue = mSurvey.GetAnswerCode(inQuesIdx, (bool)v1.Value ? 0 : 1);
                            else if (v1 is DVarInt)
                                sValue = mSurvey.GetAnswerCode(inQuesIdx, (int)v1.Value);
                            if (sValue != null)
                                bRet = true;
                        }
                        break;
                    // A string is looked up as an answer, and an int is turned from a 1-based
                    // answer number into a 0-based ID, with -1 kept as-is. For example, 3 becomes
                    // ID 2.
                    case eULQuestionType.eqtAmerican:
                        if (isSingleValue)
                        {
                            DVar v1 = inValues[0];
                            int iAnswerIndex = -1;
                            if (v1 is DVarStr)
                            {
                                iAnswerIndex = mSurvey.GetAnswerIdx(inQuesIdx, (string)v1.Value, out bRet);
                            }
                            else if (v1 is DVarInt)
                            {
                                iAnswerIndex = (int)v1 == -1 ? -1 : (int)v1 - 1;
                            }

                            // The ID travels as text in sValue and is parsed back into a
                            // one-element ID list when it is written.
                            if (iAnswerIndex != -1)
                            {
                                sValue = iAnswerIndex.ToString();
                                bRet = true;
                            }
                        }
                        break;
                    // A DVar that cannot be turned into a decimal throws, and the empty catch
                    // leaves bRet false, so nothing is stored.
                    case eULQuestionType.eqtNumeric:
                        if (isSingleValue)
                        {
                            DVar v1 = inValues[0];
                            try
                            {
                                sValue = ((decimal)v1).ToString(); // decimal number
                                bRet = true;
                            }
                            catch
                            {
                            }
                        }
                        break;
                    case eULQuestionType.eqtFreeText:
                        if (isSingleValue)
                        {
                            bRet = true;
                            sValue = inValues[0].ToString();
                        }
                        break;
                    // Each int is shifted from 1-based to a 0-based ID, and each string is looked
                    // up. Other DVar kinds do not advance index, so the unused slots at the end
                    // stay 0. For example, (2, a bool, 4) gives [1, 3, 0].
                    case eULQuestionType.eqtMultiSelect:
                    case eULQuestionType.eqtRating:
                        if (isValues)
                        {
                            int index = 0;
                            iValues = new int[inValues.Length];
                            foreach (DVar v in inValues)
                            {
                                if (v is DVarInt)
                                {
                                    iValues[index++] = (int)v == -1 ? -1 : (int)v - 1;
                                }
                                else if (v is DVarStr)
                                {
                                    iValues[index++] = mSurvey.GetAnswerIdx(inQuesIdx, (string)v.Value, out bRet);
                                }
                            }
                            // Set here so the result does not depend on the flag that a string
                            // lookup wrote inside the loop.
                            bRet = true;
                        }
                        break;
                    // Scale values are stored as the integer itself, with no shift to 0-based.
                    case eULQuestionType.eqtScale:
                        if (isSingleValue)
                        {
                            DVar v1 = inValues[0];
                            try
                            {
                                sValue = ((int)v1).ToString();
                                bRet = true;
                            }
                            catch
                            {
                            }
                        }
                        break;
                    // Position i holds the raw value for topic i+1, not shifted. The index
                    // advances for every argument, so a non-int argument leaves 0 in its own slot
                    // and the later topics stay aligned.
                    case eULQuestionType.eqtMatrix:
                        if (isValues)
                        {
                            int index = 0;
                            iValuesForMatrix = new int[inValues.Length];
                            foreach (DVar v in inValues)
                            {
                                if (v is DVarInt)
                                {
                                    iValuesForMatrix[index] = (int)v;
                                }
                                index++;
                            }
                            bRet = true;
                        }
                        break;
                    // Like the multi-select case, but a DVar that is neither int nor string gets
                    // -1. This keeps every position aligned with its topic.
                    case eULQuestionType.eqtMultiTopics:
                        if (isValues)
                        {
                            int index = 0;
                            iValues = new int[inValues.Length];
                            foreach (DVar v in inValues)
                            {
                                if (v is DVarInt)
                                {
                                    iValues[index++] = (int)v == -1 ? -1 : (int)v - 1;
                                }
                                else if (v is DVarStr)
                                {
                                    iValues[index++] = mSurvey.GetAnswerIdx(inQuesIdx, (string)v.Value, out bRet); // out bRet is not return variable!
                                }
                                else
                                {
                                    iValues[index++] = -1; // invalid topic index
                                }
                            }
                            bRet = true;
                        }
                        break;
                    // After FixTime, the date is stored as UTC file-time ticks in text form. A
                    // date that ToFileTimeUtc cannot represent throws, and the catch leaves
                    // nothing written.
                    case eULQuestionType.eqtDateTime:
                        if (isSingleValue)
                        {
                            DVar v1 = inValues[0];
                            try
                            {
                                DateTime inDate = mSurvey.FixTime((DateTime)v1);
                                sValue = inDate.ToFileTimeUtc().ToString();
                                bRet = true;
                            }
                            catch
                            {
                            }
                        }
                        break;
                    // Counters keep raw integers per position, the same as the matrix case.
                    case eULQuestionType.eqtCounters:
                        if (isValues)
                        {
                            int index = 0;
                            iValuesForMatrix = new int[inValues.Length];
                            foreach (DVar v in inValues)
                            {
                                if (v is DVarInt)
                                {
                                    iValuesForMatrix[index] = (int)v;
                                }
                                index++;
                            }
                            bRet = true;
                        }
                        break;
                    // Ints and decimals both become decimals; any other kind leaves 0 in its own
                    // slot, because index still advances.
                    case eULQuestionType.eqtMultiNumeric:
                        if (isValues)
                        {
                            int index = 0;
                            dValues = new decimal[inValues.Length];
                            foreach (DVar v in inValues)
                            {
                                if (v is DVarInt)
                                {
                                    dValues[index] = (decimal)v;
                                }
                                else if (v is DVarDec)
                                {
                                    dValues[index] = (decimal)v;
                                }
                                index++;
                            }
                            bRet = true;
                        }
                        break;
                    // Each value is stored as its text, one entry per argument.
                    case eULQuestionType.eqtMultiText:
                        if (isValues)
                        {
                            int index = 0;
                            sValues = new string[inValues.Length];
                            foreach (DVar v in inValues)
                            {
                                sValues[index++] = v.ToString();
                            }
                            bRet = true;
                        }
                        break;
                    // The first value's text is taken whatever the count. It is written at the
                    // single-value step only when exactly one value was given.
                    case eULQuestionType.eqtNoQuestion:
                    case eULQuestionType.eqtExpression:
                        bRet = true;
                        sValue = inValues[0].ToString();
                        break;
                }

                if (bRet)
                {
                    // American answers are written as a one-element choice-ID list, not as a data
                    // string.
                    if (qType == eULQuestionType.eqtAmerican && sValue != null)
                    {
                        mSurvey.SetSubjectAnswerChoicesIDs(inQuesIdx, new int[] { Int32.Parse(sValue) }, inAdditionalData, iter);
                        ret = true;
                    }
                    else if (isSingleValue && sValue != null)
                    {
                        mSurvey.SetSubjectAnswerData(inQuesIdx, sValue, inAdditionalData, iter);
                        ret = true;
                    }
                    // Multi-value arrays are written by the question's response type. If that type
                    // does not match the array the question type filled, the matching variable is
                    // null and nothing is written here.
                    if (isValues)
                    {
                        switch (mSurvey.GetResponseType(inQuesIdx))
                        {
                            case eQResponseType.MultiIDs:
                                if (iValues != null)
                                {
                                    mSurvey.SetSubjectAnswerChoicesIDs(inQuesIdx, iValues, inAdditionalData, iter);
                                    ret = true;
                                }
                                break;
                            case eQResponseType.MultiNums:
                                if (iValuesForMatrix != null)
                                {
                                    // The numeric, decimal and string array setters get no
                                    // additional-data text, unlike the choice-ID setter.
                                    mSurvey.SetSubjectAnswerChoicesNumeric(inQuesIdx, iValuesForMatrix, iter);
                                    ret = true;
                                }
                                break;
                            case eQResponseType.MultiDecimals:
                                if (dValues != null)
                                {
                                    mSurvey.SetSubjectAnswerChoicesDecimal(inQuesIdx, dValues, iter);
                                    ret = true;
                                }
                                break;
                            case eQResponseType.MultiTexts:
                                if (sValues != null)
                                {
                                    mSurvey.SetSubjectAnswerChoicesString(inQuesIdx, sValues, iter);
                                    ret = true;
                                }
                                break;
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Passes the values to mSurvey to format the question's display text. Any exception is
        /// swallowed and the text stays as it was.
        /// </summary>
        public void SetTextFormat(int inQuesIdx, params DVar[] inValues)
        {
            try
            {
                inQuesIdx--;
                mSurvey.SetQuestionDisplayTextFormat(inQuesIdx, inValues);
            }
            catch
            {
            }
        }

        public void SetText(int inQuesIdx, string inText)
        {
            try
            {
                inQuesIdx--;
                mSurvey.SetQuestionDisplayText(inQuesIdx, inText); 
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns the current display text, or an empty string when the lookup throws.
        /// </summary>
        public String GetText(int inQuesIdx)
        {
            String sRet = String.Empty;
            try
            {
                inQuesIdx--;
                sRet = mSurvey.GetQuestionDisplayText(inQuesIdx);
            }
            catch
            {
            }
            return sRet;
        }

        /// <summary>
        /// Returns the question's own text rather than the possibly reformatted display text.
        /// </summary>
        public String GetOriginalText(int inQuesIdx)
        {
            String sRet = String.Empty;
            try
            {
                inQuesIdx--;
                sRet = mSurvey.GetQuestionText(inQuesIdx);
            }
            catch
            {
            }
            return sRet;
        }

        /// <summary>
        /// Formatting always starts from the answer's original text, so repeated calls replace
        /// rather than stack. Each DVar fills one placeholder: "Age {0}" with 30 gives "Age 30". A
        /// placeholder with no matching value throws, and the display text stays unchanged.
        /// </summary>
        public void SetAnswerTextFormat(int inQuesIdx, int inAnswerIdx, params DVar[] inValues)
        {
            try
            {
                inQuesIdx--;
                inAnswerIdx--;
                string toFormat = mSurvey.GetAnswerText(inQuesIdx, inAnswerIdx);
                toFormat = String.Format(toFormat, inValues);
                mSurvey.SetAnswerDisplayText(inQuesIdx, inAnswerIdx, toFormat); 
            }
            catch
            {
            }
        }

        public void SetAnswerText(int inQuesIdx, int inAnswerIdx, string inText)
        {
            try
            {
                inQuesIdx--;
                inAnswerIdx--;
                mSurvey.SetAnswerDisplayText(inQuesIdx, inAnswerIdx, inText);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns the answer's original text, not its display text, or an empty string on failure.
        /// </summary>
        public String GetAnswerOriginalText(int inQuesIdx, int inAnswerIdx)
        {
            String sRet = String.Empty;
            try
            {
                inQuesIdx--;
                inAnswerIdx--;
                sRet = mSurvey.GetAnswerText(inQuesIdx, inAnswerIdx); 
            }
            catch
            {
            }
            return sRet;
        }

        /// <summary>
        /// Appends to the current display text with one space between, so calls add up: "Other"
        /// then "x" gives "Other x".
        /// </summary>
        public void AppendAnswerText(int inQuesIdx, int inAnswerIdx, String inText)
        {
            try
            {
                inQuesIdx--;
                inAnswerIdx--;
                String orgStr = mSurvey.GetAnswerDisplayText(inQuesIdx, inAnswerIdx);
                orgStr = orgStr + " " + inText;
                mSurvey.SetAnswerDisplayText(inQuesIdx, inAnswerIdx, orgStr); 
            }
            catch
            {
            }
        }

        /// <summary>
        /// Formats from the topic's original text into its display text, with the same placeholder
        /// rules as SetAnswerTextFormat.
        /// </summary>
        public void SetTopicTextFormat(int inQuesIdx, int inTopicIdx, params DVar[] inValues)
        {
            try
            {
                inQuesIdx--;
                inTopicIdx--;
                string toFormat = mSurvey.GetTopicText(inQuesIdx, inTopicIdx);
                toFormat = String.Format(toFormat, inValues);
                mSurvey.SetTopicDisplayText(inQuesIdx, inTopicIdx, toFormat); 
            }
            catch
            {
            }
        }

        public void SetTopicText(int inQuesIdx, int inTopicIdx, string inText)
        {
            try
            {
                inQuesIdx--;
                inTopicIdx--;
                mSurvey.SetTopicDisplayText(inQuesIdx, inTopicIdx, inText); 
            }
            catch
            {
            }
        }

        /// <summary>
        /// Original topic text; TopicText below returns the display text instead.
        /// </summary>
        public String GetTopicOriginalText(int inQuesIdx, int inTopicIdx)
        {
            String sRet = String.Empty;
            try
            {
                inQuesIdx--;
                inTopicIdx--;
                sRet = mSurvey.GetTopicText(inQuesIdx, inTopicIdx);
            }
            catch
            {
            }
            return sRet;
        }


        public string TopicText(int inQuesIdx, int inTopicIdx)
        {
            String sRet = String.Empty;
            try
            {
                inQuesIdx--;
                inTopicIdx--;
                sRet = mSurvey.GetTopicDisplayText(inQuesIdx, inTopicIdx);
            }
            catch
            {
            }
            return sRet;
        }

        /// <summary>
        /// Adds to the topic's display text with a separating space, so repeated calls keep growing
        /// it.
        /// </summary>
        public void AppendTopicText(int inQuesIdx, int inTopicIdx, String inText)
        {
            try
            {
                inQuesIdx--;
                inTopicIdx--;
                String orgStr = mSurvey.GetTopicDisplayText(inQuesIdx, inTopicIdx);
                orgStr = orgStr + " " + inText;
                mSurvey.SetTopicDisplayText(inQuesIdx, inTopicIdx, orgStr); 
            }
            catch
            {
            }
        }

        /// <summary>
        /// Compares with object.Equals, so the boxed types must match: an int 5 against a long
        /// column value of 5 is false. A missing column or a null subject row gives false.
        /// </summary>
        public Boolean SubjectPropEquals(String inPropName, Object inValue)
        {
            Boolean bRet = false;
            if (mSurvey != null)
            {
                DataRow drSubject = mSurvey.GetSubjectRow();
                if (drSubject != null && drSubject.Table.Columns.Contains(inPropName))
                {
                    bRet = drSubject[inPropName].Equals(inValue);
                }
            }
            return bRet;
        }
        
        /// <summary>
        /// Also true when the survey, the subject row or the column is missing, because the
        /// positive check is false in those cases.
        /// </summary>
        public Boolean NotSubjectPropEquals(String inPropName, Object inValue)
        {
            return !SubjectPropEquals(inPropName, inValue);
        }

        /// <summary>
        /// Tests bit flags, and any shared bit counts. Asking with two platforms OR-ed together is
        /// true if either one is the current platform.
        /// </summary>
        public Boolean IsPlatform(ePlatform inPlatform)
        {
            Boolean bRet = false;
            if (mSurvey != null)
            {
                bRet = (inPlatform & mSurvey.GetPlatform()) != 0;
            }
            return bRet;
        }

		/// <summary>
		/// Same as an offset of 0 with zero-valued entries left out of the sum.
		/// </summary>
		public int SumMulti(int inQuesIdx)
        {
            return SumMulti(inQuesIdx, 0, new int[] { 0 });
        }

        /// <summary>
        /// A null ignore list means every non-empty value is summed.
        /// </summary>
        public int SumMulti(int inQuesIdx, int inOffset)
        {
            return SumMulti(inQuesIdx, inOffset, null);
        }

        /// <summary>
        /// Sums the stored values of a multi-value question, adding inOffset once per counted
        /// entry. The ignore list is compared against each value before the offset. For example,
        /// counters [2, -1, 5] with offset 1 give 3 + 6 = 9.
        /// </summary>
        public int SumMulti(int inQuesIdx, int inOffset, params int[] inIgnoreAnswers)
        {
            int ret = 0;
            inQuesIdx--;

            try 
            {
                eULQuestionType qType = mSurvey.GetQuestionType(inQuesIdx);
                // The answer data string serves only to check that something is stored; the values
                // come from the typed arrays below.
                String sValue = mSurvey.GetSubjectAnswerData(inQuesIdx, null);
                if (sValue != null && sValue.Length > 0)
                {
                    switch (qType)
                    {
                        case eULQuestionType.eqtNoQuestion:
                        case eULQuestionType.eqtDateTime:
                            // nothing to do!
                            break;
                        case eULQuestionType.eqtMultiNumeric:
                            decimal[] dValues = mSurvey.SubjectAnswerChoicesDecimal(inQuesIdx, null);
                            for (int i = 0; i < dValues.Length; ++i)
                            {
                                // -1 and -99999 mark empty entries. The int cast truncates, so 2.7
                                // adds 2.
                                if (dValues[i] != -1 && dValues[i] != -99999)
                                {
                                    if (inIgnoreAnswers == null || Array.IndexOf(inIgnoreAnswers, (int)dValues[i], 0, inIgnoreAnswers.Length) == -1)
                                    {
                                        ret += (int)dValues[i] + inOffset;
                                    }
                                }
                            }
                            break;
                        case eULQuestionType.eqtCounters:
                            int[] iValues = mSurvey.SubjectAnswerChoicesNumeric(inQuesIdx, null);
                            for (int i = 0; i < iValues.Length; ++i)
                            {
                                if (iValues[i] != -1)
                                {
                                    if (inIgnoreAnswers == null || Array.IndexOf(inIgnoreAnswers, iValues[i], 0, inIgnoreAnswers.Length) == -1)
                                    {
                                        ret += iValues[i] + inOffset;
                                    }
                                }
                            }
                            break;
                        case eULQuestionType.eqtMultiTopics:
                            // Stored IDs are 0-based but summed as 1-based answer numbers: IDs [0,
                            // 2] give 1 + 3 = 4.
                            int[] iTopics = mSurvey.SubjectAnswerChoicesIDs(inQuesIdx, null);
                            for (int i = 0; i < iTopics.Length; ++i)
                            {
                                if (iTopics[i] != -1)
                                {
                                    if (inIgnoreAnswers == null || Array.IndexOf(inIgnoreAnswers, iTopics[i] + 1, 0, inIgnoreAnswers.Length) == -1)
                                    {
                                        ret += iTopics[i] + 1 + inOffset;
                                    }
                                }
                            }
                            break;
                        case eULQuestionType.eqtMatrix:
                            int[] iMatrix = mSurvey.SubjectAnswerChoicesNumeric(inQuesIdx, null);
                            int iMin, iMax;
                            // Matrix values outside the question's range are skipped, as are -1
                            // entries.
                            mSurvey.GetRange(inQuesIdx, out iMin, out iMax);
                            for (int i = 0; i < iMatrix.Length; ++i)
                            {
                                if (iMatrix[i] != -1 && iMatrix[i] >= iMin && iMatrix[i] <= iMax)
                                {
                                    if (inIgnoreAnswers == null || Array.IndexOf(inIgnoreAnswers, iMatrix[i], 0, inIgnoreAnswers.Length) == -1)
                                    {
                                        ret += iMatrix[i] + inOffset;
                                    }
                                }
                            }
                            break;
                    }
                }
            }
            catch (Exception ex) 
            {
            }

            // If an exception stops the loop part-way, the sum built so far is returned.
            return ret;
        }

        /// <summary>
        /// True when every visible topic's answer is in inValues. The loop stops at the first miss.
        /// Null or empty inValues gives false, but a question with no visible topics and a
        /// non-empty list gives true.
        /// </summary>
        public Boolean CheckTopicsValues(int inQuesIdx, params int[] inValues)
        {
            Boolean allWithValues = inValues != null && inValues.Length > 0;
            int nNumOfTopics = GetTopicCount(inQuesIdx);
            for (int i = 1; allWithValues && i <= nNumOfTopics; ++i)
            {
                if (IsTopicVisible(inQuesIdx, i))
                {
                    // The answer choice is cast to int before the lookup, so fractional values are
                    // truncated.
                    allWithValues = Array.IndexOf(inValues, (int)AnswerChoice(inQuesIdx, i), 0, inValues.Length) != -1;
                }
            }
            return allWithValues;
        }

        /// <summary>
        /// True when no visible topic's answer is in inValues. Null or empty inValues gives false.
        /// </summary>
        public Boolean CheckTopicsNotValues(int inQuesIdx, params int[] inValues)
        {
            Boolean allWithValues = inValues != null &&  inValues.Length > 0;
            int nNumOfTopics = GetTopicCount(inQuesIdx);
            for (int i = 1; allWithValues && i <= nNumOfTopics; ++i)
            {
                if (IsTopicVisible(inQuesIdx, i))
                {
                    allWithValues = Array.IndexOf(inValues, (int)AnswerChoice(inQuesIdx, i), 0, inValues.Length) == -1;
                }
            }
            return allWithValues;
        }

        /// <summary>
        /// Counts the visible topics whose answer is in inValues; null or empty inValues gives 0.
        /// </summary>
        public int GetNumOfTopicsWithValues(int inQuesIdx, params int[] inValues)
        {
            int num = 0;
            if (inValues != null && inValues.Length > 0)
            {
                int nNumOfTopics = GetTopicCount(inQuesIdx);
                for (int i = 1; i <= nNumOfTopics; ++i)
                {
                    if (IsTopicVisible(inQuesIdx, i) && Array.IndexOf(inValues, (int)AnswerChoice(inQuesIdx, i), 0, inValues.Length) != -1)
                    {
                        ++num;
                    }
                }
            }
            return num;
        }

        /// <summary>
        /// Counts the visible topics whose answer is not in inValues; null or empty inValues gives
        /// 0.
        /// </summary>
        public int GetNumOfTopicsWithNotValues(int inQuesIdx, params int[] inValues)
        {
            int num = 0;
            if (inValues != null && inValues.Length > 0)
            {
                int nNumOfTopics = GetTopicCount(inQuesIdx);
                for (int i = 1; i <= nNumOfTopics; ++i)
                {
                    if (IsTopicVisible(inQuesIdx, i) && Array.IndexOf(inValues, (int)AnswerChoice(inQuesIdx, i), 0, inValues.Length) == -1)
                    {
                        ++num;
                    }
                }
            }
            return num;
        }

        /// <summary>
        /// Starts true, so a question with no visible topics passes. The loop stops at the first
        /// visible topic whose answer is above inMaxValue.
        /// </summary>
        public Boolean CheckTopicsMaxValue(int inQuesIdx, int inMaxValue)
        {
            Boolean allWithValuesBelow = true;
            int nNumOfTopics = GetTopicCount(inQuesIdx);
            for (int i = 1; allWithValuesBelow && i <= nNumOfTopics; ++i)
            {
                if (IsTopicVisible(inQuesIdx, i))
                {
                    allWithValuesBelow = AnswerChoice(inQuesIdx, i) <= inMaxValue;
                }
            }
            return allWithValuesBelow;
        }

        /// <summary>
        /// Mirror of the max check: true until a visible topic has an answer below inMinValue.
        /// </summary>
        public Boolean CheckTopicsMinValue(int inQuesIdx, int inMinValue)
        {
            Boolean allWithValuesBelow = true;
            int nNumOfTopics = GetTopicCount(inQuesIdx);
            for (int i = 1; allWithValuesBelow && i <= nNumOfTopics; ++i)
            {
                if (IsTopicVisible(inQuesIdx, i))
                {
                    allWithValuesBelow = AnswerChoice(inQuesIdx, i) >= inMinValue;
                }
            }
            return allWithValuesBelow;
        }

        /// <summary>
        /// Counts the visible topics whose answer is at most inMaxValue, with no early exit.
        /// </summary>
        public int GetNumOfTopicsNotAboveValue(int inQuesIdx, int inMaxValue)
        {
            int num = 0;
            int nNumOfTopics = GetTopicCount(inQuesIdx);
            for (int i = 1; i <= nNumOfTopics; ++i)
            {
                if (IsTopicVisible(inQuesIdx, i) && AnswerChoice(inQuesIdx, i) <= inMaxValue)
                {
                    ++num;
                }
            }
            return num;
        }

        /// <summary>
        /// Counts the visible topics whose answer is at least inMinValue.
        /// </summary>
        public int GetNumOfTopicsNotBelowValue(int inQuesIdx, int inMinValue)
        {
            int num = 0;
            int nNumOfTopics = GetTopicCount(inQuesIdx);
            for (int i = 1; i <= nNumOfTopics; ++i)
            {
                if (IsTopicVisible(inQuesIdx, i) && AnswerChoice(inQuesIdx, i) >= inMinValue)
                {
                    ++num;
                }
            }
            return num;
        }

        /// <summary>
        /// Scans from the first answer down and falls back to the last answer when nothing matches.
        /// </summary>
        public Boolean SetAnswerMatchByCoding(int inQuesIdx, int inValue)
        {
            return SetAnswerMatchByCoding(inQuesIdx, inValue, true/*Match top to bottom*/, true);
        }

        /// <summary>
        /// Selects the first answer, in the chosen direction, whose numeric code is at most
        /// inValue. With codes 10, 20, 30 and value 25, scanning down picks answer 1, and scanning
        /// up picks answer 2. Returns false when the fallback answer is used.
        /// </summary>
        public Boolean SetAnswerMatchByCoding(int inQuesIdx, int inValue, Boolean inMatchTopToBottom, Boolean inDefaultToLastAnswer)
        {
            Boolean answerSet = false;
            
            int i = inMatchTopToBottom ? 1 : GetAnswerCount(inQuesIdx);
            int endLoop = inMatchTopToBottom ? GetAnswerCount(inQuesIdx) + 1 : 0;
            // The fallback is the last answer when scanning down and the first when scanning up.
            // Scanning down with no answers gives 0, which the check below skips.
            int iDefaultIndex = inMatchTopToBottom ? GetAnswerCount(inQuesIdx) : 1;
            int iStep = inMatchTopToBottom ? 1 : -1;

            for (; i != endLoop; i += iStep)
            {
                // A code that is not an integer throws out of this method; nothing here catches
                // it.
                int iAnswerCode = Int32.Parse(AnswerCode(inQuesIdx, i));
                if (inValue >= iAnswerCode)
                {
                    SetAnswer(inQuesIdx, i);
                    answerSet = true;
                    break;
                }
            }
            if (!answerSet)
            {
                if (inDefaultToLastAnswer && iDefaultIndex > 0)
                {
                    SetAnswer(inQuesIdx, iDefaultIndex);
                }
            }
            return answerSet;
        }

        /// <summary>
        /// True when the "other" answer is selected and its trimmed additional text matches,
        /// ignoring case, the text of another selected answer. The answer texts themselves are not
        /// trimmed.
        /// </summary>
        public Boolean IsOtherSpecRepeated(int inQuesIdx, int inOtherSpec)
        {
            Boolean bRet = false;
           
            if (Contains(inQuesIdx, inOtherSpec))
            { 
                String sSpecify = AdditionalText(inQuesIdx);

                if (!String.IsNullOrEmpty(sSpecify))
                {
                    sSpecify = sSpecify.Trim();

                    for (int i = 1; i <= GetAnswerCount(inQuesIdx); ++i) 
                    {
                        if (i != inOtherSpec && Contains(inQuesIdx, i) && String.Compare(AnswerText(inQuesIdx, i).ToString(), sSpecify, true) == 0)
                        {
                            bRet = true;
                            break;
                        }
                    }
                }
            }

            return bRet;
        }

        public Boolean HasRepeatAnswers(int inQuesIdx)
        {
            return HasRepeatAnswers(inQuesIdx, null);
        }
        
        /// <summary>
        /// Reports whether two or more topics share a value, skipping the values in
        /// inIgnoreAnswers. Only multi-topic and matrix questions are checked; other types give
        /// false.
        /// </summary>
        public Boolean HasRepeatAnswers(int inQuesIdx, params int[] inIgnoreAnswers)
        {
            Boolean ret = false;
            inQuesIdx--;

            try
            {
                eULQuestionType qType = mSurvey.GetQuestionType(inQuesIdx);
                String sValue = mSurvey.GetSubjectAnswerData(inQuesIdx, null);
                if (sValue != null && sValue.Length > 0)
                {
                    switch (qType)
                    {
                        case eULQuestionType.eqtMultiTopics:
                            int[] iMatrix = mSurvey.SubjectAnswerChoicesIDs(inQuesIdx, null);
                            // The count array is sized by the answer count, and stored IDs at or
                            // beyond it are not counted. IDs [1, 1, 3] make count[1] = 2, which is
                            // true unless 2, the 1-based number, is ignored.
                            int iAnswerLen = mSurvey.GetAnswerCount(inQuesIdx, false);
                            int[] iCheck = new int[iAnswerLen];
                            for (int i = 0; i < iMatrix.Length; ++i)
                            {
                                if (iMatrix[i] != -1 && iMatrix[i] < iAnswerLen)
                                {
                                    iCheck[iMatrix[i]]++;
                                }
                            }
                            Boolean bFoundRepeat = false;
                            for (int i = 0; !bFoundRepeat && i < iAnswerLen; ++i)
                            {
                                if (inIgnoreAnswers == null || Array.IndexOf(inIgnoreAnswers, i + 1, 0, inIgnoreAnswers.Length) == -1)
                                {
                                    bFoundRepeat = iCheck[i] > 1;
                                }
                            }
                            ret = bFoundRepeat;
                            break;
                        case eULQuestionType.eqtMatrix:
                            int[] iMatrix2 = mSurvey.SubjectAnswerChoicesNumeric(inQuesIdx, null);
                            int minValue, maxValue;
                            mSurvey.GetRange(inQuesIdx, out minValue, out maxValue);
                            // One counter per value in the range: min 1 and max 5 give 5 slots,
                            // and value v goes into slot v - min. The ignore list is compared with
                            // the actual value.
                            int matrixLen = maxValue - minValue + 1;
                            int[] iCheck2 = new int[matrixLen];
                            for (int i = 0; i < iMatrix2.Length; ++i)
                            {
                                if (iMatrix2[i] != -1 && iMatrix2[i] >= minValue && iMatrix2[i] <= maxValue)
                                {
                                    iCheck2[iMatrix2[i] - minValue]++;
                                }
                            }
                            Boolean bFoundRepeat2 = false;

                            for (int i = 0; !bFoundRepeat2 && i < matrixLen; ++i)
                            {
                                if (inIgnoreAnswers == null || Array.IndexOf(inIgnoreAnswers, i + minValue, 0, inIgnoreAnswers.Length) == -1)
                                {
                                    bFoundRepeat2 = iCheck2[i] > 1;
                                }
                            }
                            ret = bFoundRepeat2;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
            }

            return ret;
        }

        /// <summary>
        /// Today's date at midnight, adjusted by FixTime, as a new DVar on each read.
        /// </summary>
        public DVar Today
        {
            get
            {
                return DVar.Create(mSurvey.FixTime(DateTime.Today));
            }
        }

        public DVar Now
        {
            get
            {
                return DVar.Create(mSurvey.FixTime(DateTime.Now));
            }
        }

        /// <summary>
        /// Parses with the current culture and drops the time part. Text that does not parse yields
        /// the argumentless DVar.Create() result instead of throwing.
        /// </summary>
        public DVar Date(string inDate)
        {
            DVar answer = null;
            try
            {
                DateTime dt = DateTime.Parse(inDate).Date;
                answer = DVar.Create(mSurvey.FixTime(dt));
            }
            catch
            {
            }
            if (answer == null)
                answer = DVar.Create();
            return answer;
        }

        /// <summary>
        /// Returns the length of the stored array for the question type, counting every slot,
        /// including -1 entries. Question types not listed, or any exception, give 0.
        /// </summary>
        public int NumOfChoices(int inQuesIdx)
        {
            int num = 0;

            inQuesIdx--;

            try
            {
                eULQuestionType qType = mSurvey.GetQuestionType(inQuesIdx);

                switch (qType)
                {
                    case eULQuestionType.eqtMultiNumeric:
                        decimal[] dValues = mSurvey.SubjectAnswerChoicesDecimal(inQuesIdx, null);
                        if (dValues != null)
                        {
                            num = dValues.Length;
                        }
                        break;
                    case eULQuestionType.eqtMultiText:
                        String[] sValues = mSurvey.SubjectAnswerChoicesString(inQuesIdx, null);
                        if (sValues != null)
                        {
                            num = sValues.Length;
                        }
                        break;
                    case eULQuestionType.eqtMatrix:
                    case eULQuestionType.eqtCounters:
                    case eULQuestionType.eqtStopper:
                        int[] iValues = mSurvey.SubjectAnswerChoicesNumeric(inQuesIdx, null);
                        if (iValues != null)
                        {
                            num = iValues.Length;
                        }
                        break;
                    case eULQuestionType.eqtMultiSelect:
                    case eULQuestionType.eqtRating:
                    case eULQuestionType.eqtMultiTopics:
                    case eULQuestionType.eqtMassiveMultiSelect:
                        // Reuses the iValues variable declared in the matrix case, since the whole
                        // switch block is one scope.
                        iValues = mSurvey.SubjectAnswerChoicesIDs(inQuesIdx, null);
                        if (iValues != null)
                        {
                            num = iValues.Length;
                        }
                        break;
                }
            }
            catch
            {
            }

            return num;
        }

        /// <summary>
        /// Counts with no iteration.
        /// </summary>
        public int NumOfSelectedChoices(int inQuesIdx)
        {
            return InnerNumOfSelectedChoices(inQuesIdx, null/*no iteration*/);
        }

        /// <summary>
        /// Counts for the given iteration.
        /// </summary>
        public int NumOfSelectedChoicesIter(int inQuesIdx, int inIter)
        {
            return InnerNumOfSelectedChoices(inQuesIdx, inIter);
        }

		#endregion
    }
}
