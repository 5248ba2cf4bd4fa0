/*
 * Converts 1-based question, choice and answer indices from script callers into the 0-based calls
 * of the mSurvey object, and turns the stored answer data into DVar values, display texts and
 * codes. Many public methods come in pairs: one reads the current iteration and an Iter variant
 * takes a user iteration. Both pass into a private Inner method, which resolves the iteration
 * through GetIterID before it decrements the question index. The answer readers branch on the
 * question or response type that mSurvey reports, so the same stored answer is read as IDs,
 * numbers, decimals or strings. The Inner readers and the row lookups catch every exception and
 * fall back to -1, an empty string, null or the parameterless DVar.Create() value. The fields
 * mSurvey, mQuestionIdx and mChapterID are shared across the class and drive the info, execution
 * and server-count members.
 */
using System;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;

using SurveyToGo.UserLogic.Interfaces;

namespace SurveyToGo.UserLogic.Impl
{
  public partial class UserLogicImpl : IUserLogic, IUserAccessiable, IExecutionMgr, ILanguageMgr, IChildMgr
  {
    #region Internal non Interface methods

    /// <summary>
    /// Counts the filled entries of a multi-valued answer by reading the array that matches the
    /// question type and skipping its sentinel entries. Any other question type, a null array or an
    /// exception gives 0. For example, a multi-text answer of "a", "", "c" counts 2.
    /// </summary>
    private int InnerNumOfSelectedChoices(int inQuesIdx, Int32? inUserIterIdx)
    {
        int retVal = 0;
        // GetIterID receives the 1-based question index, so this call must stay above the
        // decrement.
        int? iterID = GetIterID(inQuesIdx, inUserIterIdx);
        // From here on the index is 0-based, as every mSurvey call below expects.
        inQuesIdx--;
        try
        {
            eULQuestionType qT = mSurvey.GetQuestionType(inQuesIdx);
            switch (qT)
            {
                case eULQuestionType.eqtMultiText:
                    {
                        string[] ret = mSurvey.SubjectAnswerChoicesString(inQuesIdx, iterID);
                        // Empty strings are not counted; every other string, including whitespace,
                        // is.
                        if (ret != null) for (int i = 0; i < ret.Length; i++) retVal += ((ret[i] != string.Empty) ? 1 : 0);
                    } break;
                case eULQuestionType.eqtMultiNumeric:
                    {
                        decimal[] ret = mSurvey.SubjectAnswerChoicesDecimal(inQuesIdx, iterID);
                        // Only entries equal to -99999m are skipped, so zero and negative values
                        // still count as filled.
                        if (ret != null) for (int i = 0; i < ret.Length; i++) retVal += ((ret[i] != -99999m) ? 1 : 0);
                    } break;
                case eULQuestionType.eqtMatrix:
                case eULQuestionType.eqtCounters:
                case eULQuestionType.eqtStopper:
                    {
                        int[] ret = mSurvey.SubjectAnswerChoicesNumeric(inQuesIdx, iterID);
                        // Entries of -1 are skipped; 0 and every other value count.
                        if (ret != null) for (int i = 0; i < ret.Length; i++) retVal += ((ret[i] == -1) ? 0 : 1);
                    } break;
                case eULQuestionType.eqtMultiSelect:
                case eULQuestionType.eqtRating:
                case eULQuestionType.eqtMultiTopics:
				case eULQuestionType.eqtMassiveMultiSelect:
                { // Pocket is swapping NoAnswer with empty-val (Cannot test with presence of NoAnswer as : inQuesIdx == 0)
                  int[] ret = mSurvey.SubjectAnswerChoicesIDs(inQuesIdx, iterID);
                  // Same rule on the ID array: for example, IDs 3, -1, 0 count 2.
                  if (ret != null) for (int i = 0; i < ret.Length; i++) retVal += ((ret[i] == -1) ? 0 : 1);
                } break;
            }
        }
        catch
        {
        }
            return retVal;
    }
    #endregion Internal non Interface methods

    #region ANSWER ACCESSIBALE
    [Obsolete("use GetAnswerChoiceIdx(..) instead")]
    public Int32 AnswerChoiceIdx(Int32 inQuesIdx, string inAnswerText)
    {
        // The obsolete form takes a 0-based question index and adds 1 because GetAnswerChoiceIdx
        // decrements it again. For example, 4 becomes 5 and reaches mSurvey as 4.
        return GetAnswerChoiceIdx(inQuesIdx + 1, inAnswerText);
    }

    [Obsolete("use GetAnswerChoiceIdxByCode(..) instead")]
    public Int32 AnswerChoiceIdxByCode(Int32 inQuesIdx, string inAnswerCode)
    {
        // Same 0-based to 1-based shift as AnswerChoiceIdx, for the lookup by code.
        return GetAnswerChoiceIdxByCode(inQuesIdx + 1, inAnswerCode);
    }

    /// <summary>
    /// returns an ULValues obj that can be used to access the rest of the answer methods. This
    /// is used to hold info about an answer text and IterIdx that is user specified for better
    /// performance in client methods and also to snap shot the state of a surveyor Iter and
    /// paging when a show clause is used.
    /// </summary>
    public IULValues ULValues
    {
        get
        {
            // Each read asks mSurvey for the object again; nothing is cached here.
            return mSurvey.GetULValues();
        }
    }

    /// <summary>
    /// Finds the position of an answer text in a 1-based question. The position from mSurvey is
    /// kept as is when the out flag is false and raised by one when it is true. For example, 2 with
    /// the flag set returns 3. Any exception leaves -1.
    /// </summary>
    public Int32 GetAnswerChoiceIdx(Int32 inQuesIdx, string inAnswerText)
    {
        Int32 retVal = -1;
        try
        {
            inQuesIdx--;
            bool dummy;
            retVal = mSurvey.GetAnswerIdx(inQuesIdx, inAnswerText, out dummy);
            if (dummy) retVal++;
        }
        catch { }
        return retVal;
    }

    /// <summary>
    /// Works like GetAnswerChoiceIdx but matches on the answer code. The out flag decides the same
    /// +1 shift, and an exception leaves -1.
    /// </summary>
    public Int32 GetAnswerChoiceIdxByCode(Int32 inQuesIdx, string inAnswerCode)
    {
        Int32 retVal = -1;

        try
        {
            inQuesIdx--;
            bool dummy;
            retVal = mSurvey.GetAnswerIdxByCode(inQuesIdx, inAnswerCode, out dummy);
            if (dummy) retVal++;
        }
        catch { }
        return retVal;
    }

    /// <summary>
    /// returns the answer choice (if available) else will return eqtAnswerNotAvailable
    /// </summary>
    /// <returns></returns>
    public DVar AnswerChoice(Int32 inQuesIdx, Int32 inChoiceIdx)
    {
        return InnerAnswerChoice(inQuesIdx, inChoiceIdx, null);
    }
    public DVar AnswerChoiceIter(Int32 inQuesIdx, Int32 inChoiceIdx, Int32 inIterIdx)
    {
        return InnerAnswerChoice(inQuesIdx, inChoiceIdx, inIterIdx);
    }
    /// <summary>
    /// Returns the value at a 1-based choice position of a multi-valued answer. For single-valued
    /// types it returns the answer itself through InnerAnswer. Missing answer data, a position past
    /// the array or an exception gives the parameterless DVar.Create() value.
    /// </summary>
    private DVar InnerAnswerChoice(Int32 inQuesIdx, Int32 inChoiceIdx, Int32? inUserIterIdx)
    {
        DVar retVal = null;
        // The iteration is resolved while the question index is still 1-based, before both
        // decrements.
        int? iterID = GetIterID(inQuesIdx, inUserIterIdx);
        inQuesIdx--;
        inChoiceIdx--;


        try
        {
            // The stored data only decides whether anything is read. When it is null the switch is
            // skipped and the fallback is returned; its contents are not parsed here.
            string str_answer = mSurvey.GetSubjectAnswerData(inQuesIdx, iterID);

            if (str_answer != null)
            {
                // Branches on the response type, whereas InnerNumOfSelectedChoices branches on the
                // question type.
                eQResponseType qt = mSurvey.GetResponseType(inQuesIdx);
                switch (qt)
                {
                    case eQResponseType.MultiIDs:
                        {
                            int[] m_ids = mSurvey.SubjectAnswerChoicesIDs(inQuesIdx, iterID);
                            // Only the upper bound is tested. A choice index of 0 becomes -1, the
                            // array access throws, and the catch turns that into the fallback
                            // value.
                            if (m_ids != null && inChoiceIdx < m_ids.Length)
                            {
                                // IDs are stored 0-based and returned 1-based: a stored 4 yields
                                // 5, and a stored -1 yields 0.
                                retVal = DVar.Create(1 + m_ids[inChoiceIdx]);
                            }
                        }
                        break;
                    case eQResponseType.MultiNums:
                        {
                            int[] m_nums = mSurvey.SubjectAnswerChoicesNumeric(inQuesIdx, iterID);
                            if (m_nums != null && inChoiceIdx < m_nums.Length)
                            {
                                // Numeric entries are returned unchanged, with no index shift.
                                retVal = DVar.Create(m_nums[inChoiceIdx]);
                            }
                        }
                        break;
                    case eQResponseType.MultiDecimals:
                        {
                            decimal[] m_deci = mSurvey.SubjectAnswerChoicesDecimal(inQuesIdx, iterID);
                            if (m_deci != null && inChoiceIdx < m_deci.Length)
                            {
                                retVal = DVar.Create(m_deci[inChoiceIdx]);
                            }
                        }
                        break;
                    case eQResponseType.MultiTexts:
                        {
                            string[] m_texts = mSurvey.SubjectAnswerChoicesString(inQuesIdx, iterID);
                            if (m_texts != null && inChoiceIdx < m_texts.Length)
                            {
                                retVal = DVar.Create(m_texts[inChoiceIdx]);
                            }
                        }
                        break;
                    default: // Single
                        // Adds back the 1 removed above, because InnerAnswer expects a 1-based
                        // index. It gets the user iteration rather than iterID because it resolves
                        // the iteration itself.
                        retVal = InnerAnswer(inQuesIdx + 1, inUserIterIdx);
                        break;
                }
            }

        }
        catch
        {
        }

        if (retVal == null)
            retVal = DVar.Create();

        return retVal;
    }

    /// <summary>
    /// Returns a 1-based answer index or a raw stored value for one choice, always reading the
    /// answer with a null iteration. With no answer data, an unlisted type or an exception it
    /// returns -1.
    /// </summary>
    private Int32 IntAnswerChoiceUserIndex(Int32 inQuesIdx, Int32 inChoiceIdx)
    {
        Int32 retVal = -1;

        inQuesIdx--;
        inChoiceIdx--;

        try
        {
            string str_answer = mSurvey.GetSubjectAnswerData(inQuesIdx, null);

            if (str_answer != null)
            {
                eULQuestionType qT = mSurvey.GetQuestionType(inQuesIdx);
                // American and Scale questions parse the whole stored string and ignore the choice
                // index. A stored "2" gives 3, "-1" stays -1, and unparsable text returns -1 from
                // the inner catch.
                if (qT == eULQuestionType.eqtAmerican)
                {
                    try
                    {
                        retVal = int.Parse(str_answer);
                        if (retVal != -1)
                            retVal++;
                        else
                            return retVal;
                    }
                    catch
                    {
                       return retVal;
                    }
                }
                else if (qT == eULQuestionType.eqtScale)
                {
                    try
                    {
                        retVal = int.Parse(str_answer);
                        if (retVal != -1)
                            retVal++;
                        else
                            return retVal;
                    }
                    catch
                    {
                       return retVal;
                    }
                }
                else
                {

                    switch (qT)
                    {
                        case eULQuestionType.eqtMatrix:
                        case eULQuestionType.eqtCounters:
                            {
                                int[] m_nums = mSurvey.SubjectAnswerChoicesNumeric(inQuesIdx, null);
                                if (m_nums != null && inChoiceIdx < m_nums.Length)
                                {
                                    // Matrix and Counters return the stored number unshifted,
                                    // unlike the ID types below.
                                    retVal = m_nums[inChoiceIdx];
                                }
                            }
                            break;
                        case eULQuestionType.eqtMultiSelect:
                        case eULQuestionType.eqtRating:
                        case eULQuestionType.eqtMultiTopics:
                        case eULQuestionType.eqtMassiveMultiSelect:
                            {
                                int[] m_ids = mSurvey.SubjectAnswerChoicesIDs(inQuesIdx, null);
                                if (m_ids != null && inChoiceIdx < m_ids.Length)
                                {
                                    // A real ID is shifted to 1-based, while -1 is returned
                                    // unchanged, so it stays distinct from the ID 0, which becomes
                                    // 1.
                                    retVal = m_ids[inChoiceIdx];
                                    if (retVal != -1)
                                        retVal++;
                                }
                            }
                            break;
                    }
                }

            }

        }
        catch
        {

        }

        return retVal;
    }
    /// <summary>
    /// Maps a 1-based question and answer index to the answer code in mSurvey. For example,
    /// AnswerCode(3, 1) asks GetAnswerCode(2, 0). A null result or an exception gives an empty
    /// string, so callers never see null.
    /// </summary>
    public string AnswerCode(Int32 inQuesIdx, Int32 inAnswerIdx)
    {
        string retVal = null;
        inQuesIdx--;
        inAnswerIdx--;
        if (mSurvey != null)
        {
            try
            {
                retVal = mSurvey.GetAnswerCode(inQuesIdx, inAnswerIdx);
            }
            catch { }
        }
        if(retVal == null)
            retVal = string.Empty;
        return retVal;
    }
    public string SelectedAnswerText(Int32 inQuesIdx)
    {
        return InnerSelectedAnswerText(inQuesIdx, null,false);
    }
    public string SelectedAnswerTextIter(Int32 inQuesIdx, int inIter)
    {
        return InnerSelectedAnswerText(inQuesIdx, inIter,false);
    }
    public string SelectedAnswerText(Int32 inQuesIdx, bool inUseOtherSpecText)
    {
        return InnerSelectedAnswerText(inQuesIdx, null, inUseOtherSpecText);
    }
    public string SelectedAnswerTextIter(Int32 inQuesIdx, int inIter, bool inUseOtherSpecText)
    {
        return InnerSelectedAnswerText(inQuesIdx, inIter, inUseOtherSpecText);
    }
    /// <summary>
    /// Builds the display string for a question's answer according to its type. A single choice
    /// gives the chosen answer's text, and plain types give the DVar's string. Multi-valued types
    /// join the filled choices with ", ". Unlisted types or an exception give an empty string.
    /// </summary>
    private string InnerSelectedAnswerText(Int32 inQuesIdx, Int32? inUserIterIdx, bool inUseOtherSpecText)
    {
        string retVal = String.Empty;

        try
        {
            // The index stays 1-based in this method and is offset only for this call, because the
            // Inner helpers decrement it themselves.
            eULQuestionType qType = mSurvey.GetQuestionType(inQuesIdx - 1);
            switch (qType)
            {
                case eULQuestionType.eqtAmerican:
                    // The 1-based answer index from InnerAnswer goes straight to InnerAnswerText,
                    // which decrements it for the text lookup.
                    retVal = InnerAnswerText(inQuesIdx, (int)InnerAnswer(inQuesIdx, inUserIterIdx), inUserIterIdx, inUseOtherSpecText);
                    break;
                case eULQuestionType.eqtYesNo:
                case eULQuestionType.eqtNumeric:
                case eULQuestionType.eqtFreeText:
                case eULQuestionType.eqtScale://ScaleDownTime
                case eULQuestionType.eqtDateTime:
                case eULQuestionType.eqtExpression:
                    retVal = InnerAnswer(inQuesIdx, inUserIterIdx).ToString();
                    break;
                case eULQuestionType.eqtMatrix:
                case eULQuestionType.eqtCounters:
                case eULQuestionType.eqtStopper:
                case eULQuestionType.eqtMultiText:
                case eULQuestionType.eqtMultiNumeric:
                    {
                        string mergedAns = string.Empty;
                        // The loop condition reads the filled count again on every pass. Positions
                        // 1 through that count are read in order, so a count of 2 reads positions
                        // 1 and 2 whatever they hold.
                        for (int i = 1; i <= InnerNumOfSelectedChoices(inQuesIdx,inUserIterIdx); i++)
                        {
                            if (i != 1)
                                mergedAns += ", ";
                            // Each value is appended with its ToString text, with ", " between
                            // values, for example "3, 5".
                            mergedAns += InnerAnswerChoice(inQuesIdx, i, inUserIterIdx).ToString();
                        }
                        retVal = mergedAns;
                    }
                    break;
                case eULQuestionType.eqtMultiSelect:
                case eULQuestionType.eqtRating:
                case eULQuestionType.eqtMultiTopics:
                    {
                        string mergedAns = string.Empty;
                        for (int i = 1; i <= InnerNumOfSelectedChoices(inQuesIdx,inUserIterIdx); i++)
                        {
                            if (i != 1)
                                mergedAns += ", ";
                            // Each choice comes back as a 1-based answer ID, which is turned into
                            // its display text, or into the other-specify text when asked. For
                            // example, IDs 2 and 4 give "text of 2, text of 4".
                            mergedAns += InnerAnswerText(inQuesIdx, (int)InnerAnswerChoice(inQuesIdx, i, inUserIterIdx), inUserIterIdx, inUseOtherSpecText); 
                        }
                        retVal = mergedAns;
                    }
                    break;
            }
        }
        catch (Exception )
        {
            //Error Handling
        }
        return retVal;

    }
    public string SelectedAnswerChoiceText(Int32 inQuesIdx, Int32 inChoiceIdx)
    {
        return InnerSelectedAnswerChoiceTextIter(inQuesIdx, inChoiceIdx, null);
    }
    public string SelectedAnswerChoiceTextIter(Int32 inQuesIdx, Int32 inChoiceIdx, int inIter)
    {
        return InnerSelectedAnswerChoiceTextIter(inQuesIdx, inChoiceIdx, inIter);
    }
    /// <summary>
    /// Like InnerSelectedAnswerText, but for one 1-based choice position: it returns that single
    /// value or text instead of joining every filled choice.
    /// </summary>
    private string InnerSelectedAnswerChoiceTextIter(Int32 inQuesIdx, Int32 inChoiceIdx, int? inUserIterIdx)
    {
        string retVal = String.Empty;

        try
        {
            eULQuestionType qType = mSurvey.GetQuestionType(inQuesIdx - 1);
            switch (qType)
            {
                case eULQuestionType.eqtAmerican:
                    // AnswerText looks up the text with no iteration and never substitutes
                    // other-specify text, so only the answer index depends on inUserIterIdx.
                    retVal = AnswerText(inQuesIdx, (int)InnerAnswer(inQuesIdx,inUserIterIdx));
                    break;
                case eULQuestionType.eqtYesNo:
                case eULQuestionType.eqtNumeric:
                case eULQuestionType.eqtFreeText:
                case eULQuestionType.eqtScale://ScaleDownTime
                case eULQuestionType.eqtDateTime:
                case eULQuestionType.eqtExpression:
                    retVal = InnerAnswer(inQuesIdx, inUserIterIdx).ToString();
                    break;
                case eULQuestionType.eqtMatrix:
                case eULQuestionType.eqtCounters:
                case eULQuestionType.eqtStopper:
                case eULQuestionType.eqtMultiText:
                case eULQuestionType.eqtMultiNumeric:
                    retVal = InnerAnswerChoice(inQuesIdx, inChoiceIdx, inUserIterIdx).ToString();
                    break;
                case eULQuestionType.eqtMultiSelect:
                case eULQuestionType.eqtRating:
                case eULQuestionType.eqtMultiTopics:
                    retVal = AnswerText(inQuesIdx, (int)InnerAnswerChoice(inQuesIdx, inChoiceIdx, inUserIterIdx));
                    break;
            }
        }
        catch (Exception )
        {
            //Error Handling
        }
        return retVal;
    }

    public string SelectedAnswerCode(Int32 inQuesIdx)
    {
        // Answer yields the 1-based index of the chosen answer for the current iteration, and
        // AnswerCode decrements it to find the code.
        return AnswerCode(inQuesIdx, (int)Answer(inQuesIdx));
    }
    public string SelectedAnswerChoiceCode(Int32 inQuesIdx, Int32 inChoiceIdx)
    {
        // The 1-based answer ID at this choice position is converted to its code the same way.
        return AnswerCode(inQuesIdx, (int)AnswerChoice(inQuesIdx, inChoiceIdx));
    }
    /////
    public string AnswerText(Int32 inQuesIdx, Int32 inAnswerIdx)
    {
        return InnerAnswerText(inQuesIdx,inAnswerIdx,null,false);
    }

    /// <summary>
    /// Returns the display text for a 1-based answer index. When inUseOtherSpecText is set and
    /// mSurvey marks that answer as other-specify, it returns the question's additional data for
    /// the iteration instead. A null result or an exception gives an empty string.
    /// </summary>
    public string InnerAnswerText(Int32 inQuesIdx, Int32 inAnswerIdx, int? inUserIterIdx,bool inUseOtherSpecText)
    {
        string retVal = null;
        inQuesIdx--;
        inAnswerIdx--;
        if (mSurvey != null)
        {
            try
            {
                if (inUseOtherSpecText && mSurvey.IsOtherSpec(inQuesIdx, inAnswerIdx))
                {
                    // The index is raised back to 1-based because InnerAdditionalValue decrements
                    // it again.
                    retVal = InnerAdditionalValue(inQuesIdx + 1,inUserIterIdx).ToString();
                }
                else
                {
                    retVal = mSurvey.GetAnswerDisplayText(inQuesIdx, inAnswerIdx);
                }
            }
            catch { }
        }
        if(retVal == null)
            retVal = string.Empty;
        return retVal;
    }
    public string AdditionalText(Int32 inQuesIdx)
    {
        return InnerAdditionalValue(inQuesIdx, null).ToString();
    }
    public string AdditionalTextIter(Int32 inQuesIdx, Int32 inIter)
    {
        return InnerAdditionalValue(inQuesIdx, inIter).ToString();
    }
    public DVar AdditionalValue(Int32 inQuesIdx)
    {
        return InnerAdditionalValue(inQuesIdx,null);
    }
    public DVar AdditionalValueIter(Int32 inQuesIdx, Int32 inIter)
    {
        return InnerAdditionalValue(inQuesIdx, inIter);
    }
    /// <summary>
    /// Wraps the additional data stored with a question's answer in a DVar. A missing mSurvey or an
    /// exception gives the parameterless DVar.Create() value.
    /// </summary>
    private DVar InnerAdditionalValue(Int32 inQuesIdx, int? inUserIterIdx)
    {
        DVar retVal = null;

        // The iteration is resolved from the 1-based index, before the decrement.
        int? iterID = GetIterID(inQuesIdx, inUserIterIdx);
        inQuesIdx--;
        if (mSurvey != null)
        {
            try
            {
                string answer = mSurvey.GetSubjectAnswerAdditionalData(inQuesIdx, iterID);
                retVal = DVar.Create(answer);
            }
            catch { }
        }

        if (retVal == null)
            retVal = DVar.Create();

        return retVal;
    }

    /// <summary>
    /// returns answer (if available) else will return eqtAnswerNotAvailable
    /// </summary>
    /// <returns></returns>
    public DVar Answer(Int32 inQuesIdx)
    {
        return this.InnerAnswer(inQuesIdx,null);
    }
    public DVar AnswerIter(Int32 inQuesIdx, Int32 inIterIdx)
    {
        return this.InnerAnswer(inQuesIdx,inIterIdx);
    }
    /// <summary>
    /// Parses the stored answer text into a DVar typed by the question type, but only when mSurvey
    /// reports the question answered and the data is not null. For example, American "0" gives 1,
    /// Scale "3" gives 3 unshifted, and Numeric "2.5" gives 2.5. Unlisted types, parse failures and
    /// exceptions give the parameterless DVar.Create() value.
    /// </summary>
    private DVar InnerAnswer(Int32 inQuesIdx, Int32? inUserIterIdx)
    {
        DVar retVal = null;
        // Resolved before the mSurvey check, so GetIterID runs even when mSurvey is null.
        int? iterID = GetIterID(inQuesIdx, inUserIterIdx);
        if (mSurvey != null)
        {
            inQuesIdx--;
            try
            {
                if (mSurvey.WasAnswered(inQuesIdx,iterID,false))
                {
                    string ans = mSurvey.GetSubjectAnswerData(inQuesIdx,iterID);
                    if (ans != null)
                    {
                        eULQuestionType t = this.mSurvey.GetQuestionType(inQuesIdx);
                        switch (t)
                        {
                            case eULQuestionType.eqtAmerican:
                                // answers start at zero on the pocket
                                retVal = DVar.Create(1 + int.Parse(ans));
                                break;
                            case eULQuestionType.eqtNumeric:
                                // decimal.Parse uses the current culture's number format, and text
                                // it cannot parse throws into the catch below.
                                retVal = DVar.Create(decimal.Parse(ans));
                                break;
                            case eULQuestionType.eqtYesNo:
                                // Yes/No answers keep the raw stored string rather than a bool.
                                retVal = DVar.Create(ans);
                                break;
                            case eULQuestionType.eqtFreeText:
                            case eULQuestionType.eqtNoQuestion:
                            case eULQuestionType.eqtExpression:
                                retVal = DVar.Create(ans);
                                break;
                            case eULQuestionType.eqtScale://ScaleDownTime
                                retVal = DVar.Create(int.Parse(ans));
                                break;
                            case eULQuestionType.eqtDateTime:
                                // The stored text is a file-time tick count, and FromFileTimeUtc
                                // gives a UTC DateTime. Text that is not numeric throws into the
                                // catch.
                                retVal = DVar.Create(DateTime.FromFileTimeUtc(long.Parse(ans)));
                                break;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        if (retVal == null)
            retVal = DVar.Create();

        return retVal;
    }
    #endregion

    #region INFO ACCESSIBALE
    public Int32 GetTopicCount(Int32 inQuesIdx)
    {
        // The -= inside the call converts to the 0-based index, and false counts every topic,
        // while GetVisibleTopicCount passes true. Nothing catches here, so exceptions reach the
        // caller.
        return mSurvey.GetTopicCount(inQuesIdx -= 1, false);
    }
    public Int32 GetVisibleTopicCount(Int32 inQuesIdx)
    {
        return mSurvey.GetTopicCount(inQuesIdx -= 1, true);
    }
    public Int32 GetAnswerCount(Int32 inQuesIdx)
    {
        // Same conversion for answers; false counts all of them, and GetVisibleAnswerCount passes
        // true to count only visible answers.
        return mSurvey.GetAnswerCount(inQuesIdx -= 1, false);
    }
    public Int32 GetVisibleAnswerCount(Int32 inQuesIdx)
    {
        return mSurvey.GetAnswerCount(inQuesIdx -= 1, true);
    }
        /// <summary>
        /// Name you gave your survey at time of creation
        /// </summary>
        public DVar SurveyName
        {
            get
            {
                return mSurvey.GetInfo(eInfoType.SurveyName);
            }
        }
        /// <summary>
        /// TAT-FEATURE This was added for TAT Generated survey 
        /// </summary>
        public DVar SurveyDescription
        {
            get
            {
                return mSurvey.GetInfo(eInfoType.SurveyDescription);
            }
        }

        /// <summary>
        /// Client Data you created sampleplan in time of creation
        /// </summary>
        public DVar SurveyClientData
        {
            get
            {
                return mSurvey.GetInfo(eInfoType.SurveyClientData);
            }
        }

        /// <summary>
        /// Surveyors External reference ID, if any, else blank
        /// </summary>
        public DVar SurveyorExtRefID
        {
            get
            {
                return mSurvey.GetInfo(eInfoType.SurveyorExtRefID);
            }
        }

        /// <summary>
        /// Internal ID of any survey created
        /// </summary>
        public Guid SurveyID
        {
            get
            {
                // The info value's text is parsed as a Guid. The Guid constructor throws on
                // malformed text, and nothing here catches that.
                return new Guid(mSurvey.GetInfo(eInfoType.SurveyID).ToString());
            }
        }

        /// <summary>
        /// Status of the current survey
        /// </summary>
        public eSurveyStatus SubjectMode
        {
            get
            {
                return mSurvey.SurveyStatus;
            }
        }

        /// <summary>
        /// Pocket is just used when you have surveyor name is selected to be used
        /// </summary>
        public DVar SurveyorName
        {
            get
            {
                return mSurvey.GetInfo(eInfoType.SurveyorName);
            }
        }


        /// <summary>
        /// The ticket is the current rows Custom1 value
        /// </summary>
        public DVar Ticket
        {
            get
            {
                return mSurvey.GetInfo(eInfoType.Ticket);
            }
        }
        /// <summary>
        /// Normally this is the subject ID from External Respondent File
        /// </summary>
        public DVar SubjectProp(string inPropName)
        {
            // The DataRow indexer throws for an unknown column name, and the catch turns that into
            // the parameterless DVar.Create() value.
            DVar retVal = null;
            if (mSurvey != null)
            {
                try
                {
                    DataRow row = mSurvey.GetSubjectRow();
                    if (row != null)
                    {
                        retVal = DVar.Create(row[inPropName]);
                    }
                }
                catch { }
            }
            if (retVal == null)
                retVal = DVar.Create();

            return retVal;
        }

        /// <summary>
        /// Wraps the current location row. The row is not tested for null, so LocationPropImpl
        /// receives whatever mSurvey returns; an exception yields null.
        /// </summary>
        public ILocationProps GetLocationProps()
        {
            ILocationProps retVal = null;
            if (mSurvey != null)
            {
                try
                {
                    DataRow row = mSurvey.GetLocationRow();
                    retVal = new LocationPropImpl(row);
                }
                catch { }
            }
            return retVal;
        }

        /// <summary>
        /// Same handling as GetLocationProps, but the row is looked up by location ID.
        /// </summary>
        public ILocationProps FindLocationByID(int inLocationID)
        {
            ILocationProps retVal = null;
            if (mSurvey != null)
            {
                try
                {
                    DataRow row = mSurvey.GetLocationRowByID(inLocationID);
                    retVal = new LocationPropImpl(row);
                }
                catch { }
            }
            return retVal;
        }

        /// <summary>
        /// Returns null when there is no current subject row or when an exception occurs; otherwise
        /// it wraps the row.
        /// </summary>
        public ISubjectProps GetSubjectProps()
        {
            ISubjectProps retVal = null;
            if (mSurvey != null)
            {
                try
                {
                    DataRow row = mSurvey.GetSubjectRow();
                    if (row != null)
                    {
                        retVal = new SubjectPropImpl(row);
                    }
                }
                catch { }
            }
            return retVal;
        }

        /// <summary>
        /// Same null and exception handling as GetSubjectProps, for the base subject row.
        /// </summary>
        public IBaseSubjectProps GetBaseSubjectProps()
        {
            IBaseSubjectProps retVal = null;
            if (mSurvey != null)
            {
                try
                {
                    DataRow row = mSurvey.GetBaseSubjectRow();
                    if (row != null)
                    {
                        retVal = new BaseSubjectPropImpl(row);
                    }
                }
                catch { }
            }
            return retVal;
        }

        /// <summary>
        /// Looks up a subject row by store ID, sub-store and user-unique key; a missing row or an
        /// exception gives null.
        /// </summary>
        public ISubjectProps GetExternalSubjectProps(int inStoreID, string inSubStore, string inUserUnique)
        {
            ISubjectProps retVal = null;
            if (mSurvey != null)
            {
                try
                {
                    DataRow row = mSurvey.GetSubjectRow(inStoreID, inSubStore, inUserUnique);
                    if (row != null)
                    {
                        retVal = new SubjectPropImpl(row);
                    }
                }
                catch { }
            }
            return retVal;
        }
        /// <summary>
        /// Command line parameter, -sXParmName=XParmValue
        /// </summary>
        public DVar ExternParam(string inParamName)
        {
            // The NameValueCollection indexer returns null for an unknown name, and that null
            // still goes to DVar.Create. Only a null collection or an exception reaches the
            // parameterless fallback.
            DVar retVal = null;
            if (mSurvey != null)
            {
                try
                {
                    System.Collections.Specialized.NameValueCollection externs = mSurvey.GetExternParams();
                    if (externs != null)
                    {
                        retVal = DVar.Create(externs[inParamName]);
                    }
                }
                catch { }
            }
            if (retVal == null)
                retVal = DVar.Create();

            return retVal;
        }

        public void SetSubjectLocationID(Int32 inLocationID, Int32 inLocationStoreID)
        {
            mSurvey.SetSubjectLocationID(inLocationID, inLocationStoreID);
        }
        public void SetSubjectLocationID(Int32 inLocationID)
        {
            // This overload passes -1 as the location store ID.
            this.SetSubjectLocationID(inLocationID, -1);
        }
    #endregion

    #region EXECUTION MANAGEMENT
    /// <summary>
    /// Returns an array of integers representing the question numbers displayed
    /// on the current page of multi-question layout. A single-question layout applies,
    /// and we set array length to 1 and return array[0] = CurrQues.
    /// 
    /// The need for this function is that, in multi-question layout, not all questions
    /// on page are actually answered (e.g. Switch controls may cause some to disappear).
    /// Scripts can use this method to narrow down on which questions are answered and which are not.
    /// </summary>     
    public Int32[] CurrPageQuestions
    {
      get
      {
          return mSurvey.GetCurrPageQuestions();
      }
    }
    /// <summary>
    /// Returns the current question number. Note that some question types involve multiple
    /// questions displayed on the same application page, in which case this value returned
    /// will be the question number or the FIRST question on current page.
    /// 
    /// In case the current page is the Welcome page, 0 will be returned.
    /// </summary>
    public Int32 CurrQues
    {
      get
      {
        // mQuestionIdx is 0-based, and -1 means no current question. In that case the first
        // question showing is converted to 1-based and a negative result stays as is. For example,
        // mQuestionIdx 4 returns 5, and -1 with question 0 showing returns 1. A null mSurvey
        // returns -1.
        Int32 retVal = -1;
        if (mSurvey != null)
        {
            if(mQuestionIdx == -1)
            {
                retVal = mSurvey.GetFirstQuestionShowing();
                if(retVal > -1)
                    retVal++;
            }
            else
            {
                retVal = mQuestionIdx + 1;
            }
        }
        return retVal;
      }
    }

    public IUserAccessiable Parent
    {
        get
        {
            return mSurvey.GetParent();
        }
    }
    public IChapterInfo CurrChapter
    {
        get
        {
            // The chapter is chosen in this order: the current question's chapter, then the
            // chapter with mChapterID, then the chapter of the first question showing. When none
            // applies the result is null. Every index here is 0-based and passed without a +1.
            IChapterInfo retVal = null;
            if (mQuestionIdx != -1)
            {
                retVal = mSurvey.GetQuestionChapter(mQuestionIdx);
            }
            else if (mChapterID != -1)
            {
                retVal = mSurvey.GetChapterUsingID(mChapterID);
            }
            else
            {
                int currQues = mSurvey.GetFirstQuestionShowing();
                if (currQues > -1)
                {
                    retVal = mSurvey.GetQuestionChapter(currQues);
                }
            }
            return retVal;
        }
    }
    #endregion
    #region SERVER ANSWER
    protected Int32 ServerAnswerCount()
    {
        // Question 0 becomes -1 after the decrement in the three-argument overload, and the "*"
        // operator needs no value.
        return ServerAnswerCount(0, "*", -1);
    }

    protected Int32 ServerAnswerCount(Int32 inQuestionIdx)
    {
        // A null value is accepted here only because "*" maps to Any, which skips the value check
        // below.
        return ServerAnswerCount(inQuestionIdx, "*", null);
    }

    /// <summary>
    /// Maps an operator string to eComparisonOps and asks mSurvey for a count on the 0-based
    /// question. The match is exact and case-sensitive. For example, (5, "&gt;=", 3) queries
    /// question 4 with EqualsGreater. An unknown operator, or an operator other than "*" without a
    /// value that HasValue, returns -1.
    /// </summary>
    protected Int32 ServerAnswerCount(Int32 inQuestionIdx, String inOp, DVar inValue)
    {
        Int32 retVal = -1;
        bool boolOpInvalid = false;
        eComparisonOps eOp = eComparisonOps.Any;
        inQuestionIdx --; // Internal question index is 0-based
        switch (inOp)
        {
            case ">":
                eOp = eComparisonOps.Greater;
                break;
            case "<":
                eOp = eComparisonOps.Lesser;
                break;
            case ">=":
                eOp = eComparisonOps.EqualsGreater;
                break;
            case "<=":
                eOp = eComparisonOps.EqualsLesser;
                break;
            case "==":
                eOp = eComparisonOps.Equals;
                break;
            case "!=":
                eOp = eComparisonOps.NotEquals;
                break;
            case "%=%":
                eOp = eComparisonOps.Contains;
                break;
            case "%!=%":
                eOp = eComparisonOps.NotContains;
                break;
            case "Answered":
                eOp = eComparisonOps.Answered;
                break;
            case "NotAnswered":
                eOp = eComparisonOps.NotAnswered;
                break;
            case "*":
                eOp = eComparisonOps.Any;
                break;
            default:
                boolOpInvalid = true;
                break;
        }

        if (!boolOpInvalid)
        {
            // A null inValue can pass only on the Any path, and then null is sent as the
            // comparison value.
            if((inValue != null && inValue.HasValue) || eOp == eComparisonOps.Any)
                retVal = mSurvey.GetServerAnswerCount(inQuestionIdx, ((inValue != null)?inValue.Value:null), eOp);
        }

        return retVal;
    }
    #endregion

    public string SubjectData
    {
        get
        {
            // A getter exception leaves an empty string. The setter below drops exceptions
            // silently, so a caller cannot tell whether the value was stored.
            string retVal = string.Empty;
            try
            {
                retVal = mSurvey.GetSubjectData();
            }
            catch { }
            return retVal;
        }
        set
        {
            try
            {
                mSurvey.SetSubjectData(value);
            }
            catch { }
        }
    }
    }
}
