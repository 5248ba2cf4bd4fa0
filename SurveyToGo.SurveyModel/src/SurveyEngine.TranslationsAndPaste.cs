/*
 * Copies translated survey texts from rows of an Excel workbook into the survey model, builds a
 * plain-text report of texts still missing a translation for a language, manages the survey's
 * shared answer scales, and pastes clipboard chapters and questions into the survey. The Excel
 * readers all read the row at mCurrRowsIdx, taking the translation from column kTransColIdx, an
 * optional HTML form from column 9 and, for some item kinds, a sub-index from kIndexColIdx; a
 * blank translation cell leaves the model untouched. The missing-translation report temporarily
 * switches the survey's current language, walks survey texts, then scales, then the chapter tree,
 * and writes each parent header at most once, just before its first missing child. Pasting after a
 * cut keeps item IDs and maps rule references from question indexes to ID-based keys before
 * inserting, then back to the new indexes afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Xml;

using SurveyToGo.Logic;
using SurveyToGo.Resources;
using SurveyToGo.UserLogic.Creator;

using static SPSGWrap.WorkbookWrap;

namespace SurveyToGo.SurveyModel
{
    #region Survey Engine
    public sealed partial class SurveyEngine
    {
        /// <summary>
        /// Reads one survey UI-text row: the index cell holds the numeric eUIPartsSubType and the
        /// translation cell holds its text. A row whose index cell is empty or not an integer, or
        /// whose translation is blank, is skipped. Twelve subtypes have their own translated
        /// property on the survey; every other value, including integers that are not defined enum
        /// members, goes through SetSurveyUIText.
        /// </summary>
        private void ReadSurveyTextFromExcel(ExcelBook inBook, Survey ioSurvey)
        {
            object val = inBook[0, mCurrRowsIdx, kTransColIdx];
            object par = inBook[0, mCurrRowsIdx, kIndexColIdx];
            // int.TryParse accepts only whole numbers, so an index cell of "7" selects subtype 7,
            // while "7.5" or text skips the row.
            if (par != null && int.TryParse(par.ToString(), out int id))
            {
                if (val != null && !string.IsNullOrEmpty(val.ToString()))
                {
                    // Casting an int to an enum never fails in C#, so unknown numbers fall through
                    // to the default branch rather than throwing.
                    switch (((eUIPartsSubType)id))
                    {
                        case eUIPartsSubType.QuestionCounterResetText:
                            ioSurvey.QuestionCounterResetTextT = val.ToString();
                            break;
                        case eUIPartsSubType.QuestionNumericResetText:
                            ioSurvey.QuestionNumericResetTextT = val.ToString();
                            break;
                        case eUIPartsSubType.QuestionStopperResetText:
                            ioSurvey.QuestionStopperResetTextT = val.ToString();
                            break;
                        case eUIPartsSubType.QuestionFormSurveyCanceled:
                            ioSurvey.QuestionFormSurveyCanceledT = val.ToString();
                            break;
                        case eUIPartsSubType.QuestionFormSurveyFiltered:
                            ioSurvey.QuestionFormSurveyFilteredT = val.ToString();
                            break;
                        case eUIPartsSubType.QuestionFormCanotExit:
                            ioSurvey.QuestionFormCanotExitT = val.ToString();
                            break;
                        case eUIPartsSubType.QuestionFormSureToCancelNoSave:
                            ioSurvey.QuestionFormSureToCancelNoSaveT = val.ToString();
                            break;
                        case eUIPartsSubType.QuestionFormSureToCancel:
                            ioSurvey.QuestionFormSureToCancelT = val.ToString();
                            break;
                        case eUIPartsSubType.QuestionFormSaved:
                            ioSurvey.QuestionFormSavedT = val.ToString();
                            break;
                        case eUIPartsSubType.PromptOnSubmitText:
                            ioSurvey.PromptOnSubmitTextT = val.ToString();
                            break;
                        case eUIPartsSubType.PromptOnCancelText:
                            ioSurvey.PromptOnCancelTextT = val.ToString();
                            break;
                        case eUIPartsSubType.PromptOnFilterText:
                            ioSurvey.PromptOnFilterTextT = val.ToString();
                            break;
                        // Subtypes without a dedicated property are stored by subtype key, which
                        // GetMissingTranslationSurveyTexts reads back with GetSurveyUIText.
                        default:
                            ioSurvey.SetSurveyUIText((eUIPartsSubType)id, val.ToString());
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the chapter's translated name only when the translation cell is non-blank, so an
        /// empty cell keeps any name already translated.
        /// </summary>
        private void ReadChapterNameFromExcel(ExcelBook inBook, Chapter ioChapter)
        {
            object val = inBook[0, mCurrRowsIdx, kTransColIdx];
            if (val != null && !string.IsNullOrEmpty(val.ToString()))
            {
                ioChapter.TranslateName = val.ToString();
            }
        }

        /// <summary>
        /// Sets both the plain and HTML translated text of the chapter; the HTML form is the column
        /// 9 value when present, otherwise the plain translation is reused so the two never
        /// disagree in content.
        /// </summary>
        private void ReadChapterTextFromExcel(ExcelBook inBook, Chapter ioChapter)
        {
            object val = inBook[0, mCurrRowsIdx, kTransColIdx];
            if (val != null && !string.IsNullOrEmpty(val.ToString()))
            {
                ioChapter.TranslatedText = val.ToString();
                // html text stored in excel separate from optional text column
                object obj = inBook[0, mCurrRowsIdx, 9];

                if (obj != null && !string.IsNullOrEmpty(obj.ToString()))
                {
                    ioChapter.TranslatedHtmlText = obj.ToString();
                }
                else
                {
                    ioChapter.TranslatedHtmlText = val.ToString();
                }
            }
        }

        /// <summary>
        /// Sets the question's plain and HTML translations from the current row, taking HTML from
        /// column 9 when present and falling back to the plain text otherwise.
        /// </summary>
        private void ReadQuestionFromExcel(ExcelBook inBook, Question ioQuestion)
        {
            object val = inBook[0, mCurrRowsIdx, kTransColIdx];
            if (val != null && !string.IsNullOrEmpty(val.ToString()))
            {
                ioQuestion.TranslatedText = val.ToString();
                // The RTF translation is cleared so that after an import only the plain and HTML
                // forms carry the translated question text.
                ioQuestion.TranslatedRtfText = string.Empty;

                // html text stored in excel separate from optional text column
                object obj = inBook[0, mCurrRowsIdx, 9];
                
                if (obj != null && !string.IsNullOrEmpty(obj.ToString()))
                {
                    ioQuestion.TranslatedHtmlText = obj.ToString();
                }
                else
                {
                    ioQuestion.TranslatedHtmlText = val.ToString();
                }
            }
        }

        /// <summary>
        /// Sets only the question's instruction translation; a blank cell leaves the existing
        /// instruction translation as it was.
        /// </summary>
        private void ReadInstructionFromExcel(ExcelBook inBook, Question ioQuestion)
        {
            object val = inBook[0, mCurrRowsIdx, kTransColIdx];
            if (val != null && !string.IsNullOrEmpty(val.ToString()))
            {
                ioQuestion.TranslatedInstructionText = val.ToString();
            }
        }

        /// <summary>
        /// Sets the answer's plain translation and, as in the chapter and question readers, takes
        /// its HTML translation from column 9 when present or else from the plain text.
        /// </summary>
        private void ReadAnswerFromExcel(ExcelBook inBook, Answer ioAnswer)
        {
            object val = inBook[0, mCurrRowsIdx, kTransColIdx];
            if (val != null && !string.IsNullOrEmpty(val.ToString()))
            {
                ioAnswer.TranslatedHtmlText = ioAnswer.TranslatedText = val.ToString();
                // html text stored in excel separate from optional text column
                object obj = inBook[0, mCurrRowsIdx, 9];

                if (obj != null && !string.IsNullOrEmpty(obj.ToString()))
                {
                    ioAnswer.TranslatedHtmlText = obj.ToString();
                }
                else
                {
                    ioAnswer.TranslatedHtmlText = val.ToString();
                }
            }
        }

        /// <summary>
        /// Reads a quota bucket message for bucket inBucketID. In the default language the cell
        /// text becomes the invariant message, recorded in mInvariantBucketMessage and stored with
        /// a null invariant key; in any other language it is stored against the invariant text
        /// returned by GetInvariantBucketMessage for the same bucket.
        /// </summary>
        private void ReadQuotaFromExcel(ExcelBook inBook, int inBucketID)
        {
            object val = inBook[0, mCurrRowsIdx, kTransColIdx];
            if (val != null && !string.IsNullOrEmpty(val.ToString()))
            {
                if (IsDefaultLanguageSet() == true)
                {
                    mInvariantBucketMessage[inBucketID] = val.ToString();
                    Survey.SetTranslatedBucketMessage(inBucketID, null, val.ToString());
                }
                else
                {
                    Survey.SetTranslatedBucketMessage(inBucketID, GetInvariantBucketMessage(inBucketID), val.ToString());
                }
            }
        }

        /// <summary>
        /// Sets the topic's plain translation and its HTML translation, which comes from column 9
        /// when that cell is non-blank and otherwise equals the plain translation.
        /// </summary>
        private void ReadTopicFromExcel(ExcelBook inBook, Topic ioTopic)
        {
            object val = inBook[0, mCurrRowsIdx, kTransColIdx];
            if (val != null && !string.IsNullOrEmpty(val.ToString()))
            {
                ioTopic.TranslatedHtmlText = ioTopic.TranslatedText = val.ToString();
                // html text stored in excel separate from optional text column
                object obj = inBook[0, mCurrRowsIdx, 9];

                if (obj != null && !string.IsNullOrEmpty(obj.ToString()))
                {
                    ioTopic.TranslatedHtmlText = obj.ToString();
                }
                else
                {
                    ioTopic.TranslatedHtmlText = val.ToString();
                }
            }
        }

        /// <summary>
        /// Reads the pair of labels shown at the ends of a question; the index cell selects which
        /// one. Index 1 fills the total text of a multi-numeric question or the upper label of any
        /// other question; index 2 fills the remaining text or the lower label. Any other index, a
        /// non-numeric index or a blank translation is ignored.
        /// </summary>
        private void ReadHighLowFromExcel(ExcelBook inBook, Question ioQuestion)
        {
            object val = inBook[0, mCurrRowsIdx, kTransColIdx];
            object parId = inBook[0, mCurrRowsIdx, kIndexColIdx];
            if (parId != null && int.TryParse(parId.ToString(), out int id))
            {
                if (val != null && !string.IsNullOrEmpty(val.ToString()))
                {
                    switch (id)
                    {
                        case 1:
                            {
                                if (ioQuestion.QuestionType == eQuestionType.eqtMultiNumeric)
                                {
                                    ioQuestion.TranslatedTotalText = val.ToString();
                                }
                                else
                                {
                                    ioQuestion.TranslatedUpperText = val.ToString();
                                }
                            }
                            break;
                        case 2:
                            {
                                if (ioQuestion.QuestionType == eQuestionType.eqtMultiNumeric)
                                {
                                    ioQuestion.TranslatedRemainText = val.ToString();
                                }
                                else
                                {
                                    ioQuestion.TranslatedLowerText = val.ToString();
                                }
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// In the default language the cell replaces the rule's own message; in any other language
        /// the translation is stored keyed by question ID, the rule's current message and the rule
        /// ID, the same key GetMissingTranslationValidationRule uses to look it up.
        /// </summary>
        private void ReadValidationRuleFromExcel(ExcelBook inBook, Question inQuestion, ValidateInfo.ValidateCondition inValidationRule)
        {
            object val = inBook[0, mCurrRowsIdx, kTransColIdx];
            if (val != null && !string.IsNullOrEmpty(val.ToString()))
            {
                if (IsDefaultLanguageSet() == true)
                {
                    inValidationRule.msg = val.ToString();
                }
                else
                {
                    Survey.SetTranslatedValidationText(inQuestion.ID, inValidationRule.msg, inValidationRule.ID, val.ToString());
                }
            }
        }

        /// <summary>
        /// Returns a report of the texts lacking a translation in language inLanguageID, in three
        /// sections: survey texts, scales and the chapter tree. The survey's current language is
        /// switched for the walk and restored in the finally block, so the caller's language is
        /// kept even when the walk throws.
        /// </summary>
        public string GetNotTranslatedItems(int inLanguageID)
        {
            string retValue = string.Empty;
            StringBuilder missingString = new StringBuilder();
            int currLanguageID = mSurvey.CurrentLanguageID;

            try
            {
                mSurvey.CurrentLanguageID = inLanguageID;

                missingString.Append("--- Survey Texts ---" + "\r\n");
                GetMissingTranslationSurveyTexts(missingString, mSurvey);
                missingString.Append("--------------------" + "\r\n\r\n");
                missingString.Append("--- Survey Scales ---" + "\r\n");
                foreach (SurveyScale scale in mSurvey.SurveyScales)
                {
                    GetMissingTranslationScales(missingString, scale);
                }
                missingString.Append("--------------------" + "\r\n\r\n");
                missingString.Append("--- Survey  ---" + "\r\n");
                GetMissingTranslationChapters(missingString, mSurvey.RootChapter);
                missingString.Append("---------------" + "\r\n");

                // The result is taken only after the whole report is built, so an exception
                // anywhere in the walk makes the method return an empty string rather than a
                // partial report.
                retValue = missingString.ToString();
            }
            catch (Exception exc)
            {
                exc.ToString();
            }
            finally
            {
                mSurvey.CurrentLanguageID = currLanguageID;
            }

            return (retValue);
        }

        /// <summary>
        /// Reports missing chapter, question, topic, answer and validation texts for a chapter and
        /// then, recursively, for each child chapter. txtParentString is the pending "Chapter
        /// Idx[n]" header; it is handed to each question and cleared as soon as anything has been
        /// written under it, so it appears at most once. Indexes are shown 1-based: a chapter with
        /// Idx 0 prints as "Chapter Idx[1]".
        /// </summary>
        private void GetMissingTranslationChapters(StringBuilder ioMissingTexts, Chapter inChapter)
        {
            string translatedText = GetTranslatedTextIfNeeded(inChapter.TranslatedText, inChapter.Text);
            string txtParentString = string.Format(@"Chapter Idx[{0}]" + "\r\n", inChapter.Idx + 1);

            // A chapter is reported only when it has source text and no translation; its own
            // report line then serves as the header, so the pending header is dropped.
            if (string.IsNullOrEmpty(translatedText)
                && (string.IsNullOrEmpty(inChapter.Text) == false))
            {
                ioMissingTexts.AppendFormat(@"Chapter Idx[{0}]: [{1}]" + "\r\n", inChapter.Idx + 1, Utils.GetShortString(inChapter.Text, kMaxChars));
                txtParentString = string.Empty;
            }

            foreach (Question question in inChapter.Questions)
            {
                if (GetMissingTranslationQuestion(txtParentString, ioMissingTexts, question))
                {
                    txtParentString = string.Empty;
                }
            }

            // Each child chapter builds its own header, so the parent's header state does not
            // carry into the recursion.
            foreach (Chapter childChapter in inChapter.Chapters)
            {
                GetMissingTranslationChapters(ioMissingTexts, childChapter);
            }
        }
     
        /// <summary>
        /// Reports a question and its children and returns true once anything was written for it,
        /// which tells the caller the chapter header has been written. txtQuestion embeds the
        /// chapter header, so writing it also writes that header. When the question text itself is
        /// missing, its line already carries the header, so txtQuestion is cleared and
        /// writeParentText is turned off to keep children from repeating it.
        /// </summary>
        private bool GetMissingTranslationQuestion(string inParentString, StringBuilder ioMissingTexts, Question inQuestion)
        {
            bool txtCreatedParent = false;
            bool writeParentText = true;

            string translatedText = GetTranslatedTextIfNeeded(inQuestion.TranslatedText, inQuestion.mText);
            string txtQuestion = string.Format(@"{0}	Question Idx[{1}]" + "\r\n", inParentString, inQuestion.mIdx + 1);
            if (string.IsNullOrEmpty(translatedText))
            {
                ioMissingTexts.AppendFormat(@"{0}	Question Idx[{1}]: [{2}]" + "\r\n", inParentString, inQuestion.mIdx + 1, Utils.GetShortString(inQuestion.mText, kMaxChars));
                txtQuestion = string.Empty;
                writeParentText = false;
                txtCreatedParent = true;
            }

            // Topics are listed here only when the question owns them; a question using a topic
            // scale (TopicScaleID of 0 or more) has its topic texts reported in the scales section
            // instead.
            if ((inQuestion.Topics.Count > 0)
                && (inQuestion.TopicScaleID < 0))
            {
                foreach (Topic topic in inQuestion.Topics)
                {
                    if (GetMissingTranslationTopic(txtQuestion, writeParentText, ioMissingTexts, topic))
                    {
                        writeParentText = false;
                        txtCreatedParent = true;
                    }
                }
            }

            // Scale-type questions report their High and Low labels instead of answers.
            if ((inQuestion.QuestionType == eQuestionType.eqtScale)
                || (inQuestion.QuestionType == eQuestionType.eqtScale))
            {
                GetMissingTranslationQuestionHighLow(txtQuestion, writeParentText, ioMissingTexts, inQuestion);
            }
            else if (inQuestion.ScaleID < 0)
            {
                foreach (Answer answer in inQuestion.Answers)
                {
                    if (GetMissingTranslationAnswer(txtQuestion, writeParentText, ioMissingTexts, answer))
                    {
                        writeParentText = false;
                        txtCreatedParent = true;
                    }
                }
            }

            // Validation rules are fetched from the user logic by the question's survey index, not
            // by its ID.
            ValidateInfo valInfo = UserLogic.GetValidation(inQuestion.mIdx);
            if ((valInfo != null) && (valInfo.conditions.Length > 0))
            {
                foreach (ValidateInfo.ValidateCondition valRule in valInfo.conditions)
                {
                    if (GetMissingTranslationValidationRule(txtQuestion, writeParentText, ioMissingTexts, inQuestion, valRule))
                    {
                        writeParentText = false;
                        txtCreatedParent = true;
                    }
                }
            }

            return (txtCreatedParent);
        }

        /// <summary>
        /// Reports a missing upper or lower label, writing the parent header first if the caller
        /// has not yet written it. The local flag stops the header from being written twice when
        /// both labels are missing. The labels are printed in full, without the shortening used for
        /// other items.
        /// </summary>
        private void GetMissingTranslationQuestionHighLow(string inParentString, bool inWriteParentText, StringBuilder ioMissingTexts, Question inQuestion)
        {
            string translatedText = GetTranslatedTextIfNeeded(inQuestion.TranslatedUpperText, inQuestion.mUpperText);
            if (string.IsNullOrEmpty(translatedText))
            {
                if (inWriteParentText == true)
                {
                    ioMissingTexts.Append(inParentString);
                    inWriteParentText = false;
                }
                ioMissingTexts.AppendFormat(@"	High: [{0}]" + "\r\n", (inQuestion.mUpperText));
            }

            translatedText = GetTranslatedTextIfNeeded(inQuestion.TranslatedLowerText, inQuestion.mLowerText);
            if (string.IsNullOrEmpty(translatedText))
            {
                if (inWriteParentText == true)
                {
                    ioMissingTexts.Append(inParentString);
                }
                ioMissingTexts.AppendFormat(@"	Low: [{0}]" + "\r\n", (inQuestion.mLowerText));
            }

        }

        /// <summary>
        /// Reports a topic whose resolved translation is empty, writing the parent header first
        /// when inWriteParentText is set, and returns true only when it wrote that header.
        /// </summary>
        private bool GetMissingTranslationTopic(string inParentString, bool inWriteParentText, StringBuilder ioMissingTexts, Topic inTopic)
        {
            bool txtCreatedParent = false;
            string translatedText = GetTranslatedTextIfNeeded(inTopic.TranslatedText, inTopic.Text);

            if (string.IsNullOrEmpty(translatedText))
            {
                if (inWriteParentText == true)
                {
                    ioMissingTexts.Append(inParentString);
                    txtCreatedParent = true;
                }
                
                ioMissingTexts.AppendFormat(@"	Topic Idx[{0}]: [{1}]" + "\r\n", inTopic.Index + 1, Utils.GetShortString(inTopic.Text, kMaxChars));
            }

            return (txtCreatedParent);
        }

        /// <summary>
        /// Reports the untranslated answers of one scale under a "Scale [name]" header; once an
        /// answer call writes the header, later answers are passed false so it is not repeated.
        /// </summary>
        private void GetMissingTranslationScales(StringBuilder ioMissingTexts, SurveyScale inScale)
        {
            bool writeParentText = true;
            string txtScale = string.Format(@"Scale [{0}]" + "\r\n", Utils.GetShortString(inScale.Name, kMaxChars));

            foreach (Answer answer in inScale.Answers)
            {
                if (GetMissingTranslationAnswer(txtScale, writeParentText, ioMissingTexts, answer))
                {
                    writeParentText = false;
                }
            }
        }

        /// <summary>
        /// Reports an answer whose resolved translation is empty, writing the parent header first
        /// when asked, and returns true only when it wrote that header. The answer index is shown
        /// 1-based and its text shortened to kMaxChars.
        /// </summary>
        private bool GetMissingTranslationAnswer(string inParentString, bool inWriteParentText, StringBuilder ioMissingTexts, Answer answer)
        {
            bool txtCreatedParent = false;

            string translatedText = GetTranslatedTextIfNeeded(answer.TranslatedText, answer.Text);
            
            if (string.IsNullOrEmpty(translatedText))
            {
                if (inWriteParentText == true)
                {
                    ioMissingTexts.Append(inParentString);
                    txtCreatedParent = true;
                }
                ioMissingTexts.AppendFormat(@"	Answer Idx[{0}]: [{1}]" + "\r\n", answer.Index + 1, Utils.GetShortString(answer.Text, kMaxChars));
            }
            
            return (txtCreatedParent);
        }

        /// <summary>
        /// Looks up the rule's translation with the same question ID, message and rule ID key that
        /// ReadValidationRuleFromExcel stores under, and reports the rule if no text results.
        /// </summary>
        private bool GetMissingTranslationValidationRule(string inParentString, bool inWriteParentText, StringBuilder ioMissingTexts, Question inQuestion, ValidateInfo.ValidateCondition inValidationRule)
        {
            bool txtCreatedParent = false;

            string translatedText = GetTranslatedTextIfNeeded(Survey.GetTranslatedValidationText(inQuestion.ID, inValidationRule.msg, inValidationRule.ID), inValidationRule.msg);
           
            if (string.IsNullOrEmpty(translatedText))
            {
                if (inWriteParentText == true)
                {
                    ioMissingTexts.Append(inParentString);
                    txtCreatedParent = true;
                }
                ioMissingTexts.AppendFormat(@"	Validation Rule[{0}]: {1}" + "\r\n", inValidationRule.ID, Utils.GetShortString(inValidationRule.msg, kMaxChars));
            }

            return (txtCreatedParent);
        }

        /// <summary>
        /// Walks every eUIPartsSubType value and reports each one with no translated text. For the
        /// twelve subtypes with dedicated properties, text is the survey's own text, textT its
        /// translation and textRes the built-in resource string; for every other subtype the own
        /// text is empty, so the resource string is what gets shown.
        /// </summary>
        private void GetMissingTranslationSurveyTexts(StringBuilder ioMissingTexts, Survey inSurvey)
        {
            string text = string.Empty;
            string textT = string.Empty;
            string textRes = string.Empty;
            string textFinal = string.Empty;
            
            foreach (eUIPartsSubType subType in Enum.GetValues(typeof(eUIPartsSubType)))
            {
                switch (subType)
                {
                    case eUIPartsSubType.QuestionCounterResetText:
                        {
                            text = inSurvey.QuestionCounterResetText;
                            textT = inSurvey.QuestionCounterResetTextT;
                            textRes = ResMgr.GetString("QuestionCounterResetText");
                        }
                        break;
                    case eUIPartsSubType.QuestionNumericResetText:
                        {
                            text = inSurvey.QuestionNumericResetText;
                            textT = inSurvey.QuestionNumericResetTextT;
                            textRes = ResMgr.GetString("QuestionNumericResetText");
                        }
                        break;
                    case eUIPartsSubType.QuestionStopperResetText:
                        {
                            text = inSurvey.QuestionStopperResetText;
                            textT = inSurvey.QuestionStopperResetTextT;
                            textRes = ResMgr.GetString("QuestionStopperResetText");
                        }
                        break;
                    case eUIPartsSubType.QuestionFormSurveyCanceled:
                        {
                            text = inSurvey.QuestionFormSurveyCanceled;
                            textT = inSurvey.QuestionFormSurveyCanceledT;
                            textRes = ResMgr.GetString("msg_QuestionForm_SurveyCanceled");
                        }
                        break;
                    case eUIPartsSubType.QuestionFormSurveyFiltered:
                        {
                            text = inSurvey.QuestionFormSurveyFiltered;
                            textT = inSurvey.QuestionFormSurveyFilteredT;
                            textRes = ResMgr.GetString("msg_QuestionForm_SurveyFiltered");
                        }
                        break;
                    case eUIPartsSubType.QuestionFormCanotExit:
                        {
                            text = inSurvey.QuestionFormCanotExit;
                            textT = inSurvey.QuestionFormCanotExitT;
                            textRes = ResMgr.GetString("QuestionCanotExit");
                        }
                        break;
                    case eUIPartsSubType.QuestionFormSureToCancelNoSave:
                        {
                            text = inSurvey.QuestionFormSureToCancelNoSave;
                            textT = inSurvey.QuestionFormSureToCancelNoSaveT;
                            textRes = ResMgr.GetString("ques_QuestionForm_SureToCancelNoSave");
                        }
                        break;
                    case eUIPartsSubType.QuestionFormSureToCancel:
                        {
                            text = inSurvey.QuestionFormSureToCancel;
                            textT = inSurvey.QuestionFormSureToCancelT;
                            textRes = ResMgr.GetString("ques_QuestionForm_SureToCancel");
                        }
                        break;
                    case eUIPartsSubType.QuestionFormSaved:
                        {
                            text = inSurvey.QuestionFormSaved;
                            textT = inSurvey.QuestionFormSavedT;
                            textRes = ResMgr.GetString("msg_QuestionForm_Saved");
                        }
                        break;
                    case eUIPartsSubType.PromptOnSubmitText:
                        {
                            text = inSurvey.PromptOnSubmitText;
                            textT = inSurvey.PromptOnSubmitTextT;
                            textRes = ResMgr.GetString("PromptOnSubmitText");
                        }
                        break;
                    case eUIPartsSubType.PromptOnCancelText:
                        {
                            text = inSurvey.PromptOnCancelText;
                            textT = inSurvey.PromptOnCancelTextT;
                            textRes = ResMgr.GetString("PromptOnCancelText");
                        }
                        break;
                    case eUIPartsSubType.PromptOnFilterText:
                        {
                            text = inSurvey.PromptOnFilterText;
                            textT = inSurvey.PromptOnFilterTextT;
                            textRes = ResMgr.GetString("PromptOnFilterText");
                        }
                        break;
                    default:
                        {
                            text = string.Empty;
                            textT = inSurvey.GetSurveyUIText(subType);
                            textRes = ResMgr.GetString(subType);
                        }
                        break;
                }

                // The shown text is the survey's own text when set, otherwise the resource
                // default.
                if (string.IsNullOrEmpty(textT))
                {
                    textFinal = string.IsNullOrEmpty(text) ? textRes : text;
                    // Continuation lines are tab-indented so a multi-line message stays visually
                    // under its entry: "Line1\nLine2" becomes "Line1\n\tLine2".
                    textFinal = textFinal.Replace("\n", "\n\t");
                    ioMissingTexts.AppendFormat(@"Survey Text: [{0}]" + "\r\n", textFinal);
                }
            }
        }

        /// <summary>
        /// Rebuilds the attached-image list from the survey's attachments. An exception while
        /// adding stops the loop without propagating, leaving the list holding only the attachments
        /// added before it.
        /// </summary>
        private void InitSurveyAttachedImages()
        {
            mSurveyAttachedImages = new AttachmentImageInfoList();
            try
            {
                foreach (Attachment attachment in Survey.Attachments)
                {
                    mSurveyAttachedImages.AddAttach(attachment);
                }
            }
            catch
            {
                // just die silently...
            }
        }

        /// <summary>
        /// Returns true when the first element of the XML file is named Root, compared
        /// case-insensitively, and false when it has any other name or when the file contains no
        /// element at all. The whole file is read into memory, but parsing stops at the first
        /// element, so the rest of the document is not validated; malformed content before that
        /// element raises an XmlException.
        /// </summary>
        public static bool IsFileInNewFormat(string fullFileName)
        {
            bool retValue = false;

            // read the file to see check the first element is "<Root >" instead of "<Survey>"
            XmlTextReader reader = new XmlTextReader(new StringReader(File.ReadAllText(fullFileName)));
            // With a null resolver the reader resolves no external DTDs or entities while
            // scanning.
            reader.XmlResolver = null;
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    retValue = reader.Name.Equals("Root", StringComparison.InvariantCultureIgnoreCase);
                    break;
                }
            }

            return retValue;
        }

        /// <summary>
        /// Returns true when any survey question uses the scale as its answer scale or its topic
        /// scale, stopping at the first match. IDs of 0 or less never count as in use, so the
        /// method returns false for them without scanning.
        /// </summary>
        public bool IsScaleInUse(int inScaleID)
        {
            bool retValue = false;

            if (inScaleID > 0)
            {
                foreach (Question question in mSurvey.Questions)
                {
                    retValue = ((question.ScaleID == inScaleID) || (question.TopicScaleID == inScaleID));
                    if (retValue == true)
                    {
                        break;
                    }
                }
            }

            return (retValue);
        }

        /// <summary>
        /// Replaces the survey's scales with those in inScales, giving a fresh ID to any scale
        /// whose ID is 0 or less. inScales is emptied afterwards, so the scales belong to the
        /// survey alone. Each question that refers to a scale then has that scale reapplied, the
        /// current question is re-notified when affected, and finally the scale and survey change
        /// events fire in that order.
        /// </summary>
        public void SetSurveyScales(SurveyScales inScales)
        {
            mSurvey.InitSurveyScales();
            foreach (SurveyScale scale in inScales)
            {
                mSurvey.SurveyScales.Add(scale);

                if (scale.ScaleID <= 0)
                {
                    scale.ScaleID = mSurvey.GetNextScaleID();
                }
            }
            inScales.Clear();

            // update questions because scales might have been removed.
            foreach (Question question in mSurvey.Questions)
            {
                if (question.ScaleID > 0)
                {
                    SetQuestionAnswerScale(question, question.ScaleID, false, false);

                    if (question == CurrQuestion)
                    {
                        OnQuestionDataChanged(question);
                    }
                }

                if (question.TopicScaleID > 0)
                {
                    SetQuestionTopicScale(question, question.TopicScaleID, false, false);
                    if (question == CurrQuestion)
                    {
                        OnQuestionDataChanged(question);
                    }
                }
            }

            OnScalesChanged();
            OnSurveyChanged();
        }

        /// <summary>
        /// Null when no clipboard holder is attached; the paste methods check this before reading
        /// the clipboard.
        /// </summary>
        public SurveyClipBoard SurveyClipBoard
        {
            get { return ((mSurveyClipBoardHolder != null) ? (mSurveyClipBoardHolder.SurveyClipBoard) : (null)); }
        }

        /// <summary>
        /// Pastes every clipboard chapter at the position derived from the action. The return value
        /// reflects only whether a valid insert mode was found, so it is true even when the
        /// clipboard is empty. Chapters are placed consecutively: starting at chapter index 3 in
        /// the survey, two pasted chapters land at 3 and 4, with their positions in the parent
        /// advancing the same way.
        /// </summary>
        protected bool PasteChapters(eActionMode inActionMode, bool inQuestionsWerePastedToo)
        {
            eInsertMode insertMode = GetInsertFromAction(eItemType.Chapter, inActionMode, inQuestionsWerePastedToo, true);
            bool retValue = (insertMode != eInsertMode.Error);

            if (insertMode != eInsertMode.Error)
            {
                if (SurveyClipBoard != null && !SurveyClipBoard.IsEmpty)
                {
                    Chapter[] chapters = SurveyClipBoard.Chapters;

                    if (chapters != null && chapters.Length > 0)
                    {
                        int idxInSurvey;
                        int idxInChapter;
                        Chapter parentChapter;
                        
                        WhereToInsertAChapter(insertMode, out idxInSurvey, out idxInChapter, out parentChapter);

                        foreach (Chapter chapter in chapters)
                        {
                            CloneChapter(chapter, idxInSurvey, parentChapter, idxInChapter);
                            ++idxInSurvey;
                            ++idxInChapter;
                        }
                    }
                }
            }

            return (retValue);
        }

        /// <summary>
        /// Starts the recursive clone with a question index of -1, the marker that tells the
        /// top-level call to compute where in the survey the pasted questions begin.
        /// </summary>
        protected Chapter CloneChapter(Chapter inChapter, int inIdxInSurvey, Chapter inParentChapter, int inIdxInChapter)
        {
            int idxOfQues = -1;
            return CloneChapterRecursive(inChapter, inIdxInSurvey, inParentChapter, inIdxInChapter, ref idxOfQues);
        }

        /// <summary>
        /// Creates a copy of inChapter under inParentChapter, together with its questions and
        /// sub-chapters. useSameID is true only when the clipboard holds a cut made by this engine;
        /// the copy then keeps the source IDs, so references to the moved items still resolve,
        /// while a copy receives a new chapter ID. Translations are duplicated under the resulting
        /// ID.
        /// </summary>
        protected Chapter CloneChapterRecursive(Chapter inChapter, int inIdxInSurvey, Chapter inParentChapter, int inIdxInChapter, ref int ioIdxOfQuesInSurvey)
        {
            bool useSameID = SurveyClipBoard.AfterCut && SurveyClipBoard.IsOwner(this);
            Chapter chapter = new Chapter(inParentChapter);
            inChapter.Clone(chapter);
            chapter.ID = (useSameID == true) ? (inChapter.ID) : (mSurvey.GetNextChapterID());
            chapter.InitQuestions();
            inChapter.CloneAllTranslations(chapter.ID);
            int questionIdxInChapter = 0;
            
            // Only the top-level call computes the starting survey question index; nested calls
            // receive the running index by ref and continue from it.
            if (ioIdxOfQuesInSurvey == -1)
            {
                ioIdxOfQuesInSurvey = 0;
                // Finds the chapter currently at the target position in the flattened chapter
                // list. For a non-root chapter the start is taken from FindLastQuesIdx, limited to
                // inIdxInChapter when that chapter is the paste parent; for the root, the pasted
                // questions follow the root's own questions.
                Chapter chapterInSurvey = (Chapter)(mSurvey.RootChapter.GetAllSubChapters()[inIdxInSurvey]);
                if (chapterInSurvey.IsRoot == false)
                {
                    int newQuestionOfSurveyIndexToCheckAgainst = (chapterInSurvey == inParentChapter) ? (inIdxInChapter) : (-1);
                    ioIdxOfQuesInSurvey = FindLastQuesIdx(chapterInSurvey, newQuestionOfSurveyIndexToCheckAgainst);
                }
                else
                {
                    ioIdxOfQuesInSurvey += chapterInSurvey.Questions.Count;
                }
                GetIndicies(inChapter);
            }

            // Before a cut is reinserted, rule references are shifted through a map from each
            // question's index to a temporary ID-based key, so inserting questions cannot make
            // them point at the wrong question.
            if (useSameID == true)
            {
                Dictionary<int, int> indexMap = CreateIndexToIDArray();
                mLogicCreator.ShiftQuestions(indexMap, UserLogicCreator.eChangeRefFlags.References);
            }      
      
            foreach (Question question in inChapter.Questions)
            {
                CloneQuestion(question, ioIdxOfQuesInSurvey, chapter, questionIdxInChapter, false);
                // The source question is flagged as cut when IDs are kept, which excludes it from
                // CreateIDToIdxArray.
                question.IsCut = useSameID;
                ++questionIdxInChapter;
                ++ioIdxOfQuesInSurvey;
            }

            // After insertion the temporary ID-based keys are mapped back to the questions' new
            // indexes, completing the two-step remapping.
            if (useSameID == true)
            {
                Dictionary<int, int> idToIndexMap = CreateIDToIdxArray();
                mLogicCreator.ShiftQuestions(idToIndexMap, UserLogicCreator.eChangeRefFlags.References);
            }         

            int subchapterIdxInChapter = 0;
            // Sub-chapters share the running question index by ref, so their questions follow on
            // in the survey after those of this chapter, in depth-first order. Each sub-chapter is
            // attached to the new chapter before the new chapter is attached to its parent.
            foreach (Chapter subchapter in inChapter.Chapters)
            {
                CloneChapterRecursive(subchapter, inIdxInSurvey, chapter, subchapterIdxInChapter, ref ioIdxOfQuesInSurvey);
                ++subchapterIdxInChapter;
                ++inIdxInSurvey;
            }

            // Chapter indices are renumbered after every insertion, so index-based lookups in
            // later recursion steps see the current tree.
            inParentChapter.Chapters.Insert(chapter, inIdxInChapter);
            mSurvey.UpdateChapterIndices();
            OnChapterAdded(chapter);

            // On a copy within the owning engine, the source chapter's rules are duplicated onto
            // the new chapter ID; a cut keeps the ID and so keeps its rules without copying.
            if (SurveyClipBoard.AfterCut == false && SurveyClipBoard.IsOwner(this))
            {
                mLogicCreator.CopyChapterRules(SurveyClipBoard.Owner.mLogicCreator, inChapter.ID, chapter.ID);
            }

            return chapter;
        }

        /// <summary>
        /// Maps each question's current index to a negative key derived from its ID as -ID - 10.
        /// For example, a question at index 2 with ID 5 maps to -15. For non-negative IDs every key
        /// is at most -10, so it can never be mistaken for a real index, which is 0 or more.
        /// </summary>
        private Dictionary<int, int> CreateIndexToIDArray()
        {
            Dictionary<int, int> retValue = new Dictionary<int, int>();
            foreach (Question question in mSurvey.Questions)
            {
                retValue[question.mIdx] = question.ID * -1 - 10;
            }

            return retValue;
        }

        /// <summary>
        /// The inverse map: from the -ID - 10 key to the question's current index, so -15 maps to
        /// wherever the question with ID 5 now sits.
        /// </summary>
        private Dictionary<int, int> CreateIDToIdxArray()
        {
            Dictionary<int, int> retValue = new Dictionary<int, int>();
            foreach (Question question in mSurvey.Questions)
            {
                //We only want to add questions that are not cut
                //If we add questions that are cut, we will corrupt the indices of the rules
                //The fill we want to add is the non-cut items only
                if(question.IsCut == false)
                retValue[question.ID * -1 - 10] = question.mIdx;
            }

            return retValue;
        }

        /// <summary>
        /// Pastes the clipboard questions consecutively at the position derived from the action,
        /// with the same cut/copy handling as chapter pasting. The remapping of rule references to
        /// ID keys and back wraps the whole batch once rather than each question. The return value
        /// reflects only whether a valid insert mode was found.
        /// </summary>
        protected bool PasteQuestions(eActionMode inActionMode, bool inChaptersWerePastedToo)
        {
            eInsertMode insertMode = GetInsertFromAction(eItemType.Question, inActionMode, true, inChaptersWerePastedToo);
            bool retValue = (insertMode != eInsertMode.Error);

            if (insertMode != eInsertMode.Error)
            {
                if (SurveyClipBoard != null && !SurveyClipBoard.IsEmpty)
                {
                    Question[] questions = SurveyClipBoard.Questions;

                    if (questions != null && questions.Length > 0)
                    {
                        int idxInSurvey;
                        int idxInChapter;
                        Chapter parentChapter;

                        WhereToInsertAQuestion(insertMode, out idxInSurvey, out idxInChapter, out parentChapter);

                        bool useSameID = SurveyClipBoard.AfterCut && SurveyClipBoard.IsOwner(this);
                        if (useSameID == true)
                        {
                            Dictionary<int, int> indexMap = CreateIndexToIDArray();
                            mLogicCreator.ShiftQuestions(indexMap, UserLogicCreator.eChangeRefFlags.References);
                        }

                        foreach (Question question in questions)
                        {
                            CloneQuestion(question, idxInSurvey, parentChapter, idxInChapter, false);
                            question.IsCut = useSameID;
                            ++idxInChapter;
                            ++idxInSurvey;
                        }

                        if (useSameID == true)
                        {
                            Dictionary<int, int> idToIndexMap = CreateIDToIdxArray();
                            mLogicCreator.ShiftQuestions(idToIndexMap, UserLogicCreator.eChangeRefFlags.References);
                        }                
                    }
                }
            }

            return (retValue);
        }

        /// <summary>
        /// Returns the survey indexes of the given questions in the same order, or null when the
        /// array itself is null.
        /// </summary>
        protected int[] GetIndicies(Question[] inQuestions)
        {
            int[] retValue = null;

            if (inQuestions != null)
            {
                int i = 0;
                retValue = new int[inQuestions.Length];

                foreach (Question question in inQuestions)
                {
                    retValue[i] = question.mIdx;
                    ++i;
                }
            }

            return retValue;
        }

        /// <summary>
        /// Gathers the questions of every chapter returned by GetAllSubChapters, in that order, and
        /// returns their survey indexes.
        /// </summary>
        protected int[] GetIndicies(Chapter inChapter)
        {
            ArrayList allSubChapters = inChapter.GetAllSubChapters();
            List<Question> sourceQuestions = new List<Question>();

            foreach (Chapter chapter in allSubChapters)
            {
                foreach (Question question in chapter.Questions)
                {
                    sourceQuestions.Add(question);
                }
            }

            return GetIndicies(sourceQuestions.ToArray());
        }
    }
    #endregion
}
