/*
 * Exports every translatable text of a survey to a spreadsheet and imports edited translations
 * back from it. Export switches the survey to the target language, writes a header row carrying
 * the language key, then sections for client UI texts, scales with their answers, quotas and the
 * chapter tree, and finally locks and protects the sheet before saving. Each row carries a
 * code-column key made of a kind prefix and an ID, plus index, description, original and
 * translated text. All writer methods share the row cursor mCurrRowsIdx: each writes at the cursor
 * and then advances it, so the sheet's layout follows the order of the calls. Import walks the
 * rows in the same order and dispatches on the key prefix. Scale, question and instruction rows
 * set a context ID that the answer, topic, high/low and validation rows after them resolve
 * against, so export must keep each parent row ahead of its children.
 */
using System;
using System.Windows.Forms;
using System.Text;
using SPSGWrap;
using static SPSGWrap.WorkbookWrap;
using SurveyToGo.Logic;
using SurveyToGo.Resources;
using SurveyToGo.UserLogic.Creator;

namespace SurveyToGo.SurveyModel
{
    public sealed partial class SurveyEngine
    {
        #region Export all texts to Excel

        /// <summary>
        /// Returns true only when the whole sheet was built and saved; any exception leaves the
        /// result false. The Translated* values read by the writers are taken while the survey is
        /// switched to inLanguageID. inWriteExtraFields adds the variable name, short ID and coding
        /// columns, and the HTML columns when the HTML editor is shown.
        /// </summary>
        public bool ExportSurveyTexts(int inLanguageID, string inFileName, 
            bool inWriteExtraFields)
        {
            bool result = false;
            // Saved so that the finally block can put the survey back on its previous language,
            // even when building or saving the sheet throws.
            int tmpCurrentLanguageID = mSurvey.CurrentLanguageID;
            try
            {
                // Restart the shared row cursor. Every writer below writes at mCurrRowsIdx and
                // then increments it, so rows land in call order starting at row 0.
                mCurrRowsIdx = 0;
                ExcelBook book = new ExcelBook();
                mSurvey.CurrentLanguageID = inLanguageID;

                // Zero-based indexes of spreadsheet columns A to I, used for the header row and
                // the formatting ranges. The HTML header pair occupies index 8 and index 9
                // (iColIdx + 1).
                int aColIdx = 0, bColIdx = 1, cColIdx = 2, dColIdx = 3, eColIdx = 4, fColIdx = 5, gColIdx = 6;
                int hColIdx = 7, iColIdx = 8;
                // Row 0's code cell holds the language key followed by the language ID. The import
                // side reads the language from this same cell.
                book[0, mCurrRowsIdx, kCodeColIdx] = kExcelPreSpecialChar + kExcelKeyLangID + inLanguageID.ToString();
                book[0, mCurrRowsIdx, bColIdx] = "Index";
                book[0, mCurrRowsIdx, dColIdx] = "Original Text";
                book[0, mCurrRowsIdx, eColIdx] = "Translated Text";
                if (inWriteExtraFields)
                {
                    book[0, mCurrRowsIdx, fColIdx] = "Variable Name";
                    book[0, mCurrRowsIdx, gColIdx] = "Short ID";
                    book[0, mCurrRowsIdx, hColIdx] = "Coding";
                    if (Survey.ShowHTMLEditor)
                    {
                        book[0, mCurrRowsIdx, iColIdx] = "Original HTML";
                        book[0, mCurrRowsIdx, iColIdx + 1] = "Translated HTML";
                    }
                }
                // Header row finished, so data starts at row 1. Import also skips exactly one row
                // before reading.
                mCurrRowsIdx++;

                // Section headings are written as comment-keyed rows so that import skips them.
                // The heading text is set in bold in column C.
                book[0, mCurrRowsIdx, kCodeColIdx] = kExcelPreSpecialChar + kExcelKeyComment;
                book[0, mCurrRowsIdx, cColIdx] = "Client Texts";
                book.SetFontBold(0, mCurrRowsIdx, cColIdx, true);
                mCurrRowsIdx++;
                // One row is written per eUIPartsSubType value.
                WriteAllSurveyTexts(book, mSurvey);

                // The scales section, heading included, is written only when the survey has
                // scales. Each scale row is followed by its answer rows.
                if (mSurvey.SurveyScales.Count > 0)
                {
                    book[0, mCurrRowsIdx, kCodeColIdx] = kExcelPreSpecialChar + kExcelKeyComment;
                    book[0, mCurrRowsIdx, cColIdx] = "Survey Scales";
                    book.SetFontBold(0, mCurrRowsIdx, cColIdx, true);
                    mCurrRowsIdx++;

                    foreach (SurveyScale scale in mSurvey.SurveyScales)
                    {
                        WriteScaleToExcel(book, scale, inWriteExtraFields);
                    }
                }

                // A null or empty bucket array skips the quotas heading entirely.
                if (mBucketData != null && mBucketData.Length > 0)
                {
                    book[0, mCurrRowsIdx, kCodeColIdx] = kExcelPreSpecialChar + kExcelKeyComment;
                    book[0, mCurrRowsIdx, cColIdx] = "Survey Quotas";
                    book.SetFontBold(0, mCurrRowsIdx, cColIdx, true);
                    mCurrRowsIdx++;

                    foreach (BucketData bucketData in mBucketData)
                    {
                        WriteBucketToExcel(book, bucketData, inWriteExtraFields);
                    }
                }

                book[0, mCurrRowsIdx, kCodeColIdx] = kExcelPreSpecialChar + kExcelKeyComment;
                book[0, mCurrRowsIdx, cColIdx] = "Survey Questions";
                book.SetFontBold(0, mCurrRowsIdx, cColIdx, true);
                mCurrRowsIdx++;
                // Recurses through the whole chapter tree from the root. This section is last, so
                // mCurrRowsIdx afterwards is the row count used by the formatting ranges below.
                WriteChapterToExcel(book, mSurvey.RootChapter, inWriteExtraFields);

                // Each formatting range spans from row 0 to the last written row. The widths set
                // are 6 for A–B, 35 for E and F, 30 for G and 10 for H.
                book.SetColumnWidth(0, 0, aColIdx, mCurrRowsIdx, bColIdx, 6);
                book.SetColumnWidth(0, 0, cColIdx, mCurrRowsIdx, eColIdx, 35);
                book.SetColumnWidth(0, 0, cColIdx, mCurrRowsIdx, fColIdx, 35);
                book.SetColumnWidth(0, 0, cColIdx, mCurrRowsIdx, hColIdx, 10);
                book.SetColumnWidth(0, 0, cColIdx, mCurrRowsIdx, gColIdx, 30);
                book.SetVerticalAlign(0, 0, 0, mCurrRowsIdx, eColIdx, eVAlign.Top);
                book.SetWarpText(0, 0, 0, mCurrRowsIdx, eColIdx, true);

                // The sheet is first marked unlocked, then A–D and F–J are locked. Of the written
                // columns this leaves column E, the translated text, as the one editable column
                // once Protect is applied.
                book.LockSheet(0, false);
                book.LocRange(0, 0, 0, mCurrRowsIdx, dColIdx, true);
                book.LocRange(0, 0, fColIdx, mCurrRowsIdx, iColIdx + 1, true);

                book.Protect(0, true);

                book.Save(inFileName);

                result = true;
            }
            catch (Exception ex)
            {
                // The exception details are not kept, so the caller sees only a false result.
                ex.ToString();
            }
            finally
            {
                // Runs on success and on failure alike, so the survey never stays on the export
                // language.
                mSurvey.CurrentLanguageID = tmpCurrentLanguageID;
            }
            return result;
        }

        /// <summary>
        /// Writes one row per UI text subtype, in ascending numeric order of the enum. The original
        /// cell shows the survey's stored text, or the resource default when that text is empty.
        /// The translation cell is blank when the translation matches that original ignoring case.
        /// </summary>
        private void WriteAllSurveyTexts(ExcelBook ioBook, Survey inSurvey)
        {
            string aTxtInSurveyDB = string.Empty;
            string aTxtTranslated = string.Empty;
            string aTxtInResource = string.Empty;

            foreach (eUIPartsSubType textsubtype in Enum.GetValues(typeof(eUIPartsSubType)))
            {
                // The key carries the numeric subtype value. The index column repeats that number,
                // and the description column holds the enum name.
                ioBook[0, mCurrRowsIdx, kCodeColIdx] = kExcelPreSpecialChar + kExcelKeySurveyTexts + ((int)textsubtype).ToString();
                ioBook[0, mCurrRowsIdx, kIndexColIdx] = (int)textsubtype;
                ioBook[0, mCurrRowsIdx, kDescColIdx] = textsubtype.ToString();

                switch (textsubtype)
                {
                    // Subtypes with their own survey properties use the stored text as the
                    // original and the T-suffixed property as the translation, each paired with a
                    // named resource string.
                    case eUIPartsSubType.QuestionCounterResetText:
                        aTxtInSurveyDB = inSurvey.QuestionCounterResetText;
                        aTxtTranslated = inSurvey.QuestionCounterResetTextT;
                        aTxtInResource = Resources.ResMgr.GetString("QuestionCounterResetText");
                        break;
                    case eUIPartsSubType.QuestionNumericResetText:
                        aTxtInSurveyDB = inSurvey.QuestionNumericResetText;
                        aTxtTranslated = inSurvey.QuestionNumericResetTextT;
                        aTxtInResource = Resources.ResMgr.GetString("QuestionNumericResetText");
                        break;
                    case eUIPartsSubType.QuestionStopperResetText:
                        aTxtInSurveyDB = inSurvey.QuestionStopperResetText;
                        aTxtTranslated = inSurvey.QuestionStopperResetTextT;
                        aTxtInResource = Resources.ResMgr.GetString("QuestionStopperResetText");
                        break;
                    case eUIPartsSubType.QuestionFormSurveyCanceled:
                        aTxtInSurveyDB = inSurvey.QuestionFormSurveyCanceled;
                        aTxtTranslated = inSurvey.QuestionFormSurveyCanceledT;
                        aTxtInResource = Resources.ResMgr.GetString("msg_QuestionForm_SurveyCanceled");
                        break;
                    case eUIPartsSubType.QuestionFormSurveyFiltered:
                        aTxtInSurveyDB = inSurvey.QuestionFormSurveyFiltered;
                        aTxtTranslated = inSurvey.QuestionFormSurveyFilteredT;
                        aTxtInResource = Resources.ResMgr.GetString("msg_QuestionForm_SurveyFiltered");
                        break;
                    case eUIPartsSubType.QuestionFormCanotExit:
                        aTxtInSurveyDB = inSurvey.QuestionFormCanotExit;
                        aTxtTranslated = inSurvey.QuestionFormCanotExitT;
                        aTxtInResource = Resources.ResMgr.GetString("QuestionCanotExit");
                        break;
                    case eUIPartsSubType.QuestionFormSureToCancelNoSave:
                        aTxtInSurveyDB = inSurvey.QuestionFormSureToCancelNoSave;
                        aTxtTranslated = inSurvey.QuestionFormSureToCancelNoSaveT;
                        aTxtInResource = Resources.ResMgr.GetString("ques_QuestionForm_SureToCancelNoSave");
                        break;
                    case eUIPartsSubType.QuestionFormSureToCancel:
                        aTxtInSurveyDB = inSurvey.QuestionFormSureToCancel;
                        aTxtTranslated = inSurvey.QuestionFormSureToCancelT;
                        aTxtInResource = Resources.ResMgr.GetString("ques_QuestionForm_SureToCancel");
                        break;
                    case eUIPartsSubType.QuestionFormSaved:
                        aTxtInSurveyDB = inSurvey.QuestionFormSaved;
                        aTxtTranslated = inSurvey.QuestionFormSavedT;
                        aTxtInResource = Resources.ResMgr.GetString("msg_QuestionForm_Saved");
                        break;
                    case eUIPartsSubType.PromptOnSubmitText:
                        aTxtInSurveyDB = inSurvey.PromptOnSubmitText;
                        aTxtTranslated = inSurvey.PromptOnSubmitTextT;
                        aTxtInResource = Resources.ResMgr.GetString("PromptOnSubmitText");
                        break;
                    case eUIPartsSubType.PromptOnCancelText:
                        aTxtInSurveyDB = inSurvey.PromptOnCancelText;
                        aTxtTranslated = inSurvey.PromptOnCancelTextT;
                        aTxtInResource = Resources.ResMgr.GetString("PromptOnCancelText");
                        break;
                    case eUIPartsSubType.PromptOnFilterText:
                        aTxtInSurveyDB = inSurvey.PromptOnFilterText;
                        aTxtTranslated = inSurvey.PromptOnFilterTextT;
                        aTxtInResource = Resources.ResMgr.GetString("PromptOnFilterText");
                        break;
                    // Every other subtype has no stored original, so the resource string always
                    // becomes the original. The translation comes from GetSurveyUIText.
                    default:
                        aTxtInSurveyDB = string.Empty;
                        aTxtTranslated = inSurvey.GetSurveyUIText(textsubtype);
                        aTxtInResource = Resources.ResMgr.GetString(textsubtype);
                        break;
                }

                // Fallback example: if QuestionFormSaved is empty and the resource gives "Saved",
                // the original cell shows "Saved".
                ioBook[0, mCurrRowsIdx, kOrigColIdx] = string.IsNullOrEmpty(aTxtInSurveyDB) ? aTxtInResource : aTxtInSurveyDB;
                // The comparison uses the same fallback value shown in the original cell, so a
                // translation equal to it leaves the cell empty.
                ioBook[0, mCurrRowsIdx, kTransColIdx] = GetTranslatedTextIfNeeded(aTxtTranslated, string.IsNullOrEmpty(aTxtInSurveyDB) ? aTxtInResource : aTxtInSurveyDB);
                mCurrRowsIdx++;
            }
        }

        /// <summary>
        /// One row per quota, with the bucket ID in both the key and the index. The translation is
        /// not filtered through GetTranslatedTextIfNeeded, so it is written even when it equals the
        /// invariant message.
        /// </summary>
        private void WriteBucketToExcel(ExcelBook ioBook, BucketData inBuk, bool inWriteExtraFields)
        {
            ioBook[0, mCurrRowsIdx, kCodeColIdx] = kExcelPreSpecialChar + kExcelKeyQutoa + inBuk.GetID();
            ioBook[0, mCurrRowsIdx, kIndexColIdx] = inBuk.GetID();
            ioBook[0, mCurrRowsIdx, kDescColIdx] = inBuk.Name;
            ioBook[0, mCurrRowsIdx, kOrigColIdx] = GetInvariantBucketMessage(inBuk.GetID());
            ioBook[0, mCurrRowsIdx, kTransColIdx] = Survey.GetTranslatedBucketMessage(inBuk.GetID(), string.Empty);
            mCurrRowsIdx++;
        }
        
        /// <summary>
        /// The scale row carries no text of its own. On import it switches the answer context to
        /// this scale, so the answer rows written right after it are looked up in the scale's
        /// answers.
        /// </summary>
        private void WriteScaleToExcel(ExcelBook ioBook, SurveyScale inScale, bool inWriteExtraFields)
        {
            ioBook[0, mCurrRowsIdx, kCodeColIdx] = kExcelPreSpecialChar + kExcelKeyScale + inScale.ScaleID;
            ioBook[0, mCurrRowsIdx, kIndexColIdx] = inScale.ScaleID;
            ioBook[0, mCurrRowsIdx, kDescColIdx] = inScale.Name;
            mCurrRowsIdx++;

            foreach (Answer answer in inScale.Answers)
            {
                WriteAnswerToExcel(ioBook, answer, inWriteExtraFields);
            }
        }

        /// <summary>
        /// Writes one answer row with a 1-based display index (Index 0 shows as 1). The key uses
        /// the answer ID, which import matches inside the current scale or question context.
        /// </summary>
        private void WriteAnswerToExcel(ExcelBook ioBook, Answer inAnswer, bool inWriteExtraFields)
        {
            ioBook[0, mCurrRowsIdx, kCodeColIdx] = kExcelPreSpecialChar + kExcelKeyAnswer + inAnswer.ID;
            ioBook[0, mCurrRowsIdx, kIndexColIdx] = inAnswer.Index + 1;
            ioBook[0, mCurrRowsIdx, kOrigColIdx] = inAnswer.Text;
            ioBook[0, mCurrRowsIdx, kTransColIdx] = GetTranslatedTextIfNeeded(inAnswer.TranslatedText, 
                inAnswer.Text);
            if (inWriteExtraFields)
            {
                ioBook[0, mCurrRowsIdx, kVariableNameColdIdx] = inAnswer.VariableName;
                ioBook[0, mCurrRowsIdx, kShortIDColIdx] = inAnswer.ShortID;
                ioBook[0, mCurrRowsIdx, kCodingColIdx] = inAnswer.Coding;
                if (Survey.ShowHTMLEditor)
                {
                    // Column index 8 gets the translated HTML, left empty when it equals the plain
                    // translated text ignoring case.
                    ioBook[0, mCurrRowsIdx, 8] = GetTranslatedTextIfNeeded(
                        inAnswer.TranslatedHtmlText, inAnswer.TranslatedText);
                }
            }
            mCurrRowsIdx++;
        }

        /// <summary>
        /// Each chapter produces two rows, a name row and a text row, both with the chapter's
        /// 1-based index. Then come its questions, then its child chapters recursively, giving a
        /// depth-first order.
        /// </summary>
        private void WriteChapterToExcel(ExcelBook ioBook, Chapter inChapter, bool inWriteExtraFields)
        {
            ioBook[0, mCurrRowsIdx, kCodeColIdx] = kExcelPreSpecialChar + kExcelKeyChapterName + inChapter.ID;
            ioBook[0, mCurrRowsIdx, kIndexColIdx] = inChapter.Idx + 1;
            ioBook[0, mCurrRowsIdx, kDescColIdx] = inChapter.Name + " - Name";
            ioBook[0, mCurrRowsIdx, kOrigColIdx] = inChapter.Name;
            ioBook[0, mCurrRowsIdx, kTransColIdx] = GetTranslatedTextIfNeeded(inChapter.TranslateName, inChapter.Name);
            mCurrRowsIdx++;
            ioBook[0, mCurrRowsIdx, kCodeColIdx] = kExcelPreSpecialChar + kExcelKeyChapterText + inChapter.ID;
            ioBook[0, mCurrRowsIdx, kIndexColIdx] = inChapter.Idx + 1;
            ioBook[0, mCurrRowsIdx, kDescColIdx] = inChapter.Name + " - Text";
            ioBook[0, mCurrRowsIdx, kOrigColIdx] = inChapter.Text;
            ioBook[0, mCurrRowsIdx, kTransColIdx] = GetTranslatedTextIfNeeded(inChapter.TranslatedText, inChapter.Text);
            if (inWriteExtraFields && Survey.ShowHTMLEditor)
            {
                ioBook[0, mCurrRowsIdx, 8] = GetTranslatedTextIfNeeded(inChapter.
                    TranslatedHtmlText, inChapter.TranslatedText);
            }
            mCurrRowsIdx++;
            // Questions come before subchapters, so each question row directly precedes its own
            // topics, answers and rules.
            foreach (Question question in inChapter.Questions)
            {
                WriteQuestionToExcel(ioBook, question, inWriteExtraFields);
            }
            foreach (Chapter chapter in inChapter.Chapters)
            {
                WriteChapterToExcel(ioBook, chapter, inWriteExtraFields);
            }

        }

        /// <summary>
        /// Writes the question text row and the instruction row. Then come topics (or a note naming
        /// their scale), then answers, high/low texts or a scale note, and then validation rules.
        /// The question text goes to the description column, and the translation is compared
        /// against it.
        /// </summary>
        private void WriteQuestionToExcel(ExcelBook ioBook, Question inQuestion, bool inWriteExtraFields)
        {
            ioBook[0, mCurrRowsIdx, kCodeColIdx] = kExcelPreSpecialChar + kExcelKeyQuestion + inQuestion.ID;
            ioBook[0, mCurrRowsIdx, kIndexColIdx] = inQuestion.mIdx + 1;
            ioBook[0, mCurrRowsIdx, kDescColIdx] = inQuestion.mText;
            ioBook[0, mCurrRowsIdx, kTransColIdx] = GetTranslatedTextIfNeeded(inQuestion.TranslatedText, 
                inQuestion.mText);
            if (inWriteExtraFields)
            {
                ioBook[0, mCurrRowsIdx, kVariableNameColdIdx] = inQuestion.VariableName;
                ioBook[0, mCurrRowsIdx, kShortIDColIdx] = inQuestion.ShortID;
                if (Survey.ShowHTMLEditor)
                {
                    ioBook[0, mCurrRowsIdx, 8] = GetTranslatedTextIfNeeded(
                        inQuestion.TranslatedHtmlText, inQuestion.TranslatedText);
                }
            }
            mCurrRowsIdx++;
            // The instruction row shares the question's index and ID. On import it also sets the
            // question context.
            ioBook[0, mCurrRowsIdx, kCodeColIdx] = kExcelPreSpecialChar + kExcelKeyInstruction + inQuestion.ID;
            ioBook[0, mCurrRowsIdx, kIndexColIdx] = inQuestion.mIdx + 1;
            ioBook[0, mCurrRowsIdx, kDescColIdx] = inQuestion.Instructions;
            ioBook[0, mCurrRowsIdx, kTransColIdx] = GetTranslatedTextIfNeeded(
                inQuestion.TranslatedInstructionText, inQuestion.Instructions);
            mCurrRowsIdx++;
            // Topics drawn from a scale (TopicScaleID > 0) get only an italic note naming the
            // scale ID, and their texts are not repeated here. Otherwise each topic is listed
            // under a "Topics" comment row.
            if (inQuestion.Topics.Count > 0)
            {
                if (inQuestion.TopicScaleID > 0)
                {
                    ioBook[0, mCurrRowsIdx, kCodeColIdx] = kExcelPreSpecialChar + kExcelKeyComment;
                    ioBook[0, mCurrRowsIdx, kDescColIdx] =
                        "Topics are in scale " + inQuestion.TopicScaleID.ToString();
                    ioBook.SetFontItalic(0, mCurrRowsIdx, kDescColIdx, true);
                    mCurrRowsIdx++;
                }
                else
                {
                    ioBook[0, mCurrRowsIdx, kCodeColIdx] = kExcelPreSpecialChar + kExcelKeyComment;
                    ioBook[0, mCurrRowsIdx, kDescColIdx] = "Topics";
                    mCurrRowsIdx++;
                    foreach (Topic topic in inQuestion.Topics)
                    {
                        WriteTopicToExcel(ioBook, topic, inWriteExtraFields);
                    }
                }
            }

            // Answers that live in a scale get only an italic note with the scale ID. The high/low
            // and answer branches below are then skipped.
            if (inQuestion.ScaleID > 0)
            {
                ioBook[0, mCurrRowsIdx, kCodeColIdx] = kExcelPreSpecialChar + kExcelKeyComment;
                ioBook[0, mCurrRowsIdx, kDescColIdx] =
                    "Answers are in scale " + inQuestion.ScaleID.ToString();
                ioBook.SetFontItalic(0, mCurrRowsIdx, kDescColIdx, true);
                mCurrRowsIdx++;
            }
            else
                if (inQuestion.QuestionType == eQuestionType.eqtScale ||
                    inQuestion.QuestionType == eQuestionType.eqtScale)
            {
                ioBook[0, mCurrRowsIdx, kCodeColIdx] = kExcelPreSpecialChar + kExcelKeyComment;
                ioBook[0, mCurrRowsIdx, kDescColIdx] = "Texts";
                mCurrRowsIdx++;

                // Two high/low rows follow, with index 1 for the upper text and 2 for the lower.
                // The key has no ID, so import attaches them to the current question context.
                ioBook[0, mCurrRowsIdx, kCodeColIdx] = kExcelPreSpecialChar + kExcelKeyHighLow;
                ioBook[0, mCurrRowsIdx, kIndexColIdx] = 1;
                ioBook[0, mCurrRowsIdx, kOrigColIdx] = inQuestion.mUpperText;
                ioBook[0, mCurrRowsIdx, kTransColIdx] = GetTranslatedTextIfNeeded(inQuestion.TranslatedUpperText,
                    inQuestion.mUpperText);
                mCurrRowsIdx++;
                ioBook[0, mCurrRowsIdx, kCodeColIdx] = kExcelPreSpecialChar + kExcelKeyHighLow;
                ioBook[0, mCurrRowsIdx, kIndexColIdx] = 2;
                ioBook[0, mCurrRowsIdx, kOrigColIdx] = inQuestion.mLowerText;
                ioBook[0, mCurrRowsIdx, kTransColIdx] = GetTranslatedTextIfNeeded(inQuestion.TranslatedLowerText,
                    inQuestion.mLowerText);
                mCurrRowsIdx++;
            }
            else
                if (inQuestion.QuestionType == eQuestionType.eqtMultiNumeric)
                {
                    ioBook[0, mCurrRowsIdx, kCodeColIdx] = kExcelPreSpecialChar + kExcelKeyComment;
                    ioBook[0, mCurrRowsIdx, kDescColIdx] = "Texts";
                    mCurrRowsIdx++;

                    ioBook[0, mCurrRowsIdx, kCodeColIdx] = kExcelPreSpecialChar + kExcelKeyHighLow;
                    ioBook[0, mCurrRowsIdx, kIndexColIdx] = 1;
                    ioBook[0, mCurrRowsIdx, kOrigColIdx] = inQuestion.TotalGlobalMax;
                    ioBook[0, mCurrRowsIdx, kTransColIdx] = GetTranslatedTextIfNeeded(inQuestion.TranslatedTotalText,
                        inQuestion.TotalGlobalMax);
                    mCurrRowsIdx++;
                    ioBook[0, mCurrRowsIdx, kCodeColIdx] = kExcelPreSpecialChar + kExcelKeyHighLow;
                    ioBook[0, mCurrRowsIdx, kIndexColIdx] = 2;
                    ioBook[0, mCurrRowsIdx, kOrigColIdx] = inQuestion.RemainGlobalMaxText;
                    ioBook[0, mCurrRowsIdx, kTransColIdx] = GetTranslatedTextIfNeeded(inQuestion.TranslatedRemainText,
                        inQuestion.RemainGlobalMaxText);
                    mCurrRowsIdx++;
                }
                else
                    if (inQuestion.IsAnswersQuestion)
            {
                ioBook[0, mCurrRowsIdx, kCodeColIdx] = kExcelPreSpecialChar + kExcelKeyComment;
                ioBook[0, mCurrRowsIdx, kDescColIdx] = "Answers";
                mCurrRowsIdx++;
                foreach (Answer answer in inQuestion.Answers)
                {
                    WriteAnswerToExcel(ioBook, answer, inWriteExtraFields);
                }
            }
            // Validation rules are fetched by the question's position index (mIdx), not by its ID.
            // The section is written only when at least one condition exists.
            ValidateInfo validateInfo = this.UserLogic.GetValidation(inQuestion.mIdx);
            if (validateInfo != null && validateInfo.conditions.Length > 0)
            {
                ioBook[0, mCurrRowsIdx, kCodeColIdx] = kExcelPreSpecialChar + kExcelKeyComment;
                ioBook[0, mCurrRowsIdx, kDescColIdx] = "Validation Rules";
                mCurrRowsIdx++;
                foreach (ValidateInfo.ValidateCondition condition in validateInfo.conditions)
                {
                    WriteValidationRuleToExcel(ioBook, condition, inQuestion.ID);
                }

            }
        }

        /// <summary>
        /// The rule message is both the original and the default translation. Only when a
        /// non-default language is set is the stored translation fetched. With the default language
        /// the translation equals msg, so the cell ends up blank.
        /// </summary>
        private void WriteValidationRuleToExcel(ExcelBook ioBook, ValidateInfo.ValidateCondition inCondition, int inQuestionID)
        {
            ioBook[0, mCurrRowsIdx, kCodeColIdx] = kExcelPreSpecialChar + kExcelKeyValidationRules + inCondition.ID;
            ioBook[0, mCurrRowsIdx, kOrigColIdx] = inCondition.msg;
            string translationText = inCondition.msg;
            if (!IsDefaultLanguageSet())
            {
                translationText = Survey.GetTranslatedValidationText(inQuestionID, inCondition.msg, inCondition.ID);
            }
            ioBook[0, mCurrRowsIdx, kTransColIdx] = GetTranslatedTextIfNeeded(translationText, inCondition.msg);
            mCurrRowsIdx++;
        }


        /// <summary>
        /// Same layout as an answer row without the coding column. On import the topic ID is
        /// resolved inside the current question.
        /// </summary>
        private void WriteTopicToExcel(ExcelBook ioBook, Topic inTopic, bool inWriteExtraFields)
        {
            ioBook[0, mCurrRowsIdx, kCodeColIdx] = kExcelPreSpecialChar + kExcelKeyTopic + inTopic.ID;
            ioBook[0, mCurrRowsIdx, kIndexColIdx] = inTopic.Index + 1;
            ioBook[0, mCurrRowsIdx, kOrigColIdx] = inTopic.Text;
            ioBook[0, mCurrRowsIdx, kTransColIdx] = GetTranslatedTextIfNeeded(inTopic.TranslatedText, 
                inTopic.Text);
            if (inWriteExtraFields)
            {
                ioBook[0, mCurrRowsIdx, kVariableNameColdIdx] = inTopic.VariableName;
                ioBook[0, mCurrRowsIdx, kShortIDColIdx] = inTopic.ShortID;
                if (Survey.ShowHTMLEditor)
                {
                    ioBook[0, mCurrRowsIdx, 8] = GetTranslatedTextIfNeeded(
                        inTopic.TranslatedHtmlText, inTopic.TranslatedText);
                }
            }
            mCurrRowsIdx++;
        }

        /// <summary>
        /// Compares ignoring case and returns an empty string when the two texts match, so
        /// untranslated items show blank cells. For example, ("Yes", "yes") gives "" and ("Oui",
        /// "Yes") gives "Oui". Two nulls count as equal and give "". A null translation with a
        /// non-null original is returned as null.
        /// </summary>
        private string GetTranslatedTextIfNeeded(string inTranslatedText, string inOriginalText)
        {
            string retVal = String.Empty;
            if (string.Compare(inTranslatedText, inOriginalText, true) != 0)
            {
                retVal = inTranslatedText;
            }
            return retVal;
        }

        #endregion Export all texts to Excel

        #region Import texts from Excel

        /// <summary>
        /// Reads only row 0's code cell and parses the number after the language key. outLang stays
        /// -1 and the result false when the key is absent. A missing cell or a non-numeric suffix
        /// throws, and the exception text is returned in outLoggResult. mCurrRowsIdx is reset to 0
        /// as a side effect.
        /// </summary>
        public bool GetImportSurveyTextsLang(string inFileName, out int outLang, out string outLoggResult)
        {
            bool result = false;
            outLang = -1;
            mCurrRowsIdx = 0;
            outLoggResult = String.Empty;

            try
            {
                ExcelBook aBook = new ExcelBook(inFileName);
                if (aBook != null)
                {
                    string keyCell = aBook[0, mCurrRowsIdx, kCodeColIdx].ToString();
                    if (keyCell.StartsWith(kExcelKeyLangID))
                    {
                        outLang = int.Parse(keyCell.Substring(kExcelKeyLangID.Length));
                        result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                outLoggResult = ex.ToString();
            }

            return result;
        }

        /// <summary>
        /// Applies translations from the sheet to the survey. An explicit inLangID wins when that
        /// language exists in the survey; otherwise the language comes from row 0. If neither
        /// resolves, nothing is read and false is returned with an empty log. Lookup misses are
        /// logged and skipped without failing the import.
        /// </summary>
        public bool ImportSurveyTexts(string inFileName, Nullable<int> inLangID, out string outLoggResult)
        {
            bool result = false;
            // The Read* methods run while CurrentLanguageID is the imported language; this saved
            // ID is restored in finally.
            int tmpCurrentLanguageID = mSurvey.CurrentLanguageID;

            StringBuilder aLogg = new StringBuilder();

            {
                outLoggResult = String.Empty;

                try
                {
                    mCurrRowsIdx = 0;
                    ExcelBook aBook = new ExcelBook(inFileName);

                    if (aBook != null)
                    {
                        SurveyLanguage lang = null;
                        // If the explicit ID is not among the survey's languages, lang stays null
                        // and the sheet's own language key is tried instead.
                        if (inLangID.HasValue && inLangID.HasValue)
                        {
                            lang = mSurvey.SurveyLanguages.GetByID(inLangID.Value);
                        }

                        if (lang == null)
                        {
                            string keyCell = aBook[0, mCurrRowsIdx, kCodeColIdx].ToString();
                            if (keyCell.StartsWith(kExcelKeyLangID))
                            {
                                int langID = int.Parse(keyCell.Substring(kExcelKeyLangID.Length));
                                lang = mSurvey.SurveyLanguages.GetByID(langID);
                            }
                        }

                        if (lang != null)
                        {

                            mSurvey.CurrentLanguageID = lang.LangID;
                            // Skip the header row holding the language key.
                            mCurrRowsIdx++;
                            bool stillLooping = true;
                            string keyCell = string.Empty;
                            int rowID = -1;
                            // tmpSubExportID is the ID of the last scale, question or instruction
                            // row seen, and tmpInSale tells whether that context is a scale. Child
                            // rows with no parent ID of their own rely on these values.
                            int tmpSubExportID = -1;
                            bool tmpInSale = false;
                            // Reading stops at the first row whose code cell is null or empty, so
                            // a blank row in the middle of the sheet ends the import there.
                            while (stillLooping && aBook[0, mCurrRowsIdx, kCodeColIdx] != null)
                            {
                                keyCell = aBook[0, mCurrRowsIdx, kCodeColIdx].ToString();
                                if (string.IsNullOrEmpty(keyCell))
                                {
                                    stillLooping = false;
                                }
                                else
                                {
                                    // Comment rows such as section headings are skipped, but the
                                    // row cursor still advances below.
                                    if (!keyCell.StartsWith(kExcelKeyComment))
                                    {
                                        if (keyCell.StartsWith(kExcelKeySurveyTexts))
                                        {
                                            ReadSurveyTextFromExcel(aBook, mSurvey);
                                        }
                                        else if (keyCell.StartsWith(kExcelKeyScale))
                                        {
                                            // A scale row only sets the context. The answer rows
                                            // after it are resolved in this scale until a question
                                            // or instruction row switches the context back.
                                            rowID = int.Parse(keyCell.Substring(kExcelKeyScale.Length));
                                            tmpSubExportID = rowID;
                                            tmpInSale = true;
                                        }
                                        else if (keyCell.StartsWith(kExcelKeyQutoa))
                                        {
                                            rowID = int.Parse(keyCell.Substring(kExcelKeyQutoa.Length));
                                            ReadQuotaFromExcel(aBook, rowID);
                                        }
                                        else if (keyCell.StartsWith(kExcelKeyChapterText))
                                        {
                                            // A missing chapter is logged and the row is skipped,
                                            // and the loop continues.
                                            rowID = int.Parse(keyCell.Substring(kExcelKeyChapterText.Length));
                                            Chapter chapter = mSurvey.GetChapterByID(rowID);
                                            if (chapter != null)
                                            {
                                                ReadChapterTextFromExcel(aBook, chapter);
                                            }
                                            else
                                            {
                                                aLogg.AppendFormat(
                                                    "Could not find chapter: ChapaterID[{0}]\r\n", rowID);
                                            }
                                        }
                                        else if (keyCell.StartsWith(kExcelKeyChapterName))
                                        {
                                            rowID = int.Parse(keyCell.Substring(kExcelKeyChapterName.Length));
                                            Chapter chapter = mSurvey.GetChapterByID(rowID);
                                            if (chapter != null)
                                            {
                                                ReadChapterNameFromExcel(aBook, chapter);
                                            }
                                            else
                                            {
                                                aLogg.AppendFormat(
                                                    "Could not find chapter: ChapaterID[{0}]\r\n", rowID);
                                            }
                                        }
                                        else if (keyCell.StartsWith(kExcelKeyQuestion))
                                        {
                                            // A question row switches the context to this
                                            // question, so the topic, answer, high/low and
                                            // validation rows after it attach to it.
                                            rowID = int.Parse(keyCell.Substring(kExcelKeyQuestion.Length));
                                            tmpSubExportID = rowID;
                                            tmpInSale = false;
                                            Question question = mSurvey.Questions.GetQuestionByID(rowID);
                                            if (question != null)
                                            {
                                                ReadQuestionFromExcel(aBook, question);
                                            }
                                            else
                                            {
                                                aLogg.AppendFormat(
                                                    "Could not find Question: QuestioID[{0}]\r\n", rowID);
                                            }
                                        }
                                        else if (keyCell.StartsWith(kExcelKeyInstruction))
                                        {
                                            rowID = int.Parse(keyCell.Substring(kExcelKeyQuestion.Length));
                                            tmpSubExportID = rowID;
                                            tmpInSale = false;
                                            Question question = mSurvey.Questions.GetQuestionByID(rowID);
                                            if (question != null)
                                            {
                                                ReadInstructionFromExcel(aBook, question);
                                            }
                                            else
                                            {
                                                aLogg.AppendFormat(
                                                    "Could not find Question: QuestioID[{0}]\r\n", rowID);
                                            }
                                        }
                                        else if (keyCell.StartsWith(kExcelKeyTopic))
                                        {
                                            rowID = int.Parse(keyCell.Substring(kExcelKeyTopic.Length));
                                            Question question =
                                                mSurvey.Questions.GetQuestionByID(tmpSubExportID);
                                            if (question != null)
                                            {
                                                Topic topicTmp = question.Topics.GetTopicByID(rowID);
                                                if (topicTmp != null)
                                                {
                                                    ReadTopicFromExcel(aBook, topicTmp);
                                                }
                                                else
                                                {
                                                    aLogg.AppendFormat(
                                                        "Could not find Topic: TopicID[{0}]\r\n", rowID); ;
                                                }
                                            }
                                            else
                                            {
                                                aLogg.AppendFormat(
                                                   "Error while reading Topic. Could not find Question: QuestioID[{0}]\r\n", tmpSubExportID); ;
                                            }
                                        }
                                        else if (keyCell.StartsWith(kExcelKeyAnswer))
                                        {
                                            // The answer is looked up by ID in the current
                                            // context. For example, after rows Scale 7 and Answer
                                            // 12, answer 12 of scale 7 is updated; after a
                                            // Question 30 row, Answer 12 refers to question 30's
                                            // answer.
                                            rowID = int.Parse(keyCell.Substring(kExcelKeyAnswer.Length));
                                            Answer answerTmp = null;
                                            if (tmpInSale)
                                            {
                                                SurveyScale scale = mSurvey.SurveyScales.GetScaleByID(tmpSubExportID);
                                                if (scale != null)
                                                {
                                                    scale.Answers.FindByID(rowID, out answerTmp);
                                                }
                                                else
                                                {
                                                    aLogg.AppendFormat("Could not find Scale: ScaleID[{0}]\r\n", tmpSubExportID); ;
                                                }
                                            }
                                            else
                                            {
                                                Question question =
                                                    mSurvey.Questions.GetQuestionByID(tmpSubExportID);
                                                if (question != null)
                                                {
                                                    question.Answers.FindByID(rowID, out answerTmp);
                                                }
                                                else
                                                {
                                                    aLogg.AppendFormat(
                                                        "Error while reading Answer. Could not find Question: QuestionID[{0}]\r\n", tmpSubExportID); ;
                                                }
                                            }
                                            if (answerTmp != null)
                                            {
                                                ReadAnswerFromExcel(aBook, answerTmp);
                                            }
                                            else
                                            {
                                                aLogg.AppendFormat(
                                                    "Could not find Answer: AnswerID[{0}]\r\n", rowID);
                                            }
                                        }
                                        else if (keyCell.StartsWith(kExcelKeyHighLow))
                                        {
                                            // High/low rows carry no ID and always use the current
                                            // context question.
                                            Question question = mSurvey.Questions.GetQuestionByID(tmpSubExportID);
                                            if (question != null)
                                            {
                                                ReadHighLowFromExcel(aBook, question);
                                            }
                                            else
                                            {
                                                aLogg.AppendFormat(
                                                    "Error while reading High Low texts. Could not find Question: QuestionID[{0}]\r\n", tmpSubExportID); ;
                                            }
                                        }
                                        else if (keyCell.StartsWith(kExcelKeyValidationRules))
                                        {
                                            Question tmpQuestion = mSurvey.Questions.GetQuestionByID(tmpSubExportID);
                                            rowID = int.Parse(keyCell.Substring(kExcelKeyAnswer.Length));
                                            if (tmpQuestion != null)
                                            {
                                                bool foundCondition = false;
                                                ValidateInfo.ValidateCondition condition = null;
                                                ValidateInfo info = this.UserLogic.GetValidation(tmpQuestion.mIdx);
                                                // Linear search through the question's validation
                                                // conditions that stops at the first condition whose
                                                // ID matches.
                                                for (int ii = 0; (!foundCondition && ii < info.conditions.Length); ii++)
                                                {
                                                    if (info.conditions[ii].ID == rowID)
                                                    {
                                                        foundCondition = true;
                                                        condition = info.conditions[ii];
                                                    }
                                                }
                                                if (foundCondition)
                                                {
                                                    ReadValidationRuleFromExcel(aBook, tmpQuestion, condition);
                                                }
                                                else
                                                {
                                                    aLogg.AppendFormat(
                                                        "Could not find Validation Rule: ID[{0}]\r\n", rowID);
                                                }
                                            }
                                            else
                                            {
                                                aLogg.AppendFormat(
                                                    "Error while reading validation rule. Could not find Question: QuestionID[{0}]\r\n"
                                                    , tmpSubExportID);
                                            }
                                        }
                                    }
                                    // Every non-empty row advances the cursor, including comment
                                    // rows and rows with unrecognised prefixes, which are ignored.
                                    mCurrRowsIdx++;
                                }
                            }

                            // Reached only when the loop finished without an exception.
                            result = true;
                        }
                    }


                }
                catch (Exception ex)
                {
                    // An exception ends the import at the current row. Rows already read are not
                    // rolled back here, the result stays false, and SetSurveyScales is not called.
                    aLogg.Append("Exception: " + ex.ToString());
                }
                finally
                {
                    mSurvey.CurrentLanguageID = tmpCurrentLanguageID;
                }
            }
            // The log is returned even on success, because it can contain lookup misses.
            outLoggResult = aLogg.ToString();

            if (result)
            {
                // After a successful import the survey's scale collection is passed to
                // SetSurveyScales.
                SetSurveyScales(mSurvey.SurveyScales);
            }

            return result;
        }



        #endregion

    }
}
