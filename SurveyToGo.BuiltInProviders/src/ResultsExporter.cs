/*
 * Turns a survey's subjects into a table with one header row of column titles and one row per
 * subject, writing through abstract title and cell hooks that subclasses implement for a concrete
 * output format. ExportFromProvider runs the whole export: it reads options from the property
 * dictionary, then writes the header either in column-array order or by walking the chapter tree.
 * It then pulls each subject from the data provider and writes its cells in the same layout, and
 * can finally save answer attachments and an attachment list through the web service. Title and
 * cell routines move the shared mCurrCol counter as they add columns, so the per-question title
 * code and cell code must add the same columns in the same order for every question type. The
 * column array mixes question ids with encoded extra and score ids, and ShouldRenderCol decides
 * per entry whether it contributes. Helpers at the end parse counter interval text, write CSV and
 * split wide column ranges into table-sized pieces.
 */
using System;
using System.Text;
using System.IO;
using System.Data;
using System.Collections.Generic;
using System.Collections.Specialized;
using SurveyToGo.Logic;
using SurveyToGo.Storing;
using SurveyToGo.Providers;

namespace SurveyToGo.BuiltInProviders
{
    /// <summary>
    /// Subclasses provide the output document and the writing of cells and titles; this base
    /// decides which columns exist, their titles and order, and the value each subject gets in each
    /// column.
    /// </summary>
    public abstract class ResultsExporter
    {
        #region members
        
		/// <summary>
		/// When false, the ordered multi choice, multi topic and single choice cells use answer
		/// codes even for questions marked ExportAsText. It starts true and only SetExportAsText
		/// changes it.
		/// </summary>
		private bool mSupportExportAsText = true;

        /// <summary>
        /// Question cache for GetQuestionById, keyed by question id. Entries, including null ones
        /// for ids the survey lacks, stay for the life of the instance, since nothing here removes
        /// them.
        /// </summary>
        private Dictionary<int, Question> mQuestions = new Dictionary<int, Question>();

        protected int mCurrRow = 1;
        /// <summary>
        /// AddCommentTitle formats a question's title through this, so a title of Q1 gives a
        /// comment column named Q1_A.
        /// </summary>
        protected const string kCommentTitleFormat = "{0}_A";
        /// <summary>
        /// Intervals column name from AddCommentTitle: a title of Q1 gives Q1_T.
        /// RenderQuestionTitle also appends a literal "_T" for the second column of a free text
        /// question exported both ways.
        /// </summary>
        protected const string kIntervalsTitleFormat = "{0}_T";
        /// <summary>
        /// Title format used when the ColTitleFormat option is missing or blank. After token
        /// replacement it becomes "{2}", so each column is titled by its variable name alone.
        /// </summary>
        protected const string kDefColTitle = "$V";
        /// <summary>
        /// Filled from the data provider during each export and searched by GetSurveyorNameByID
        /// when a subject carries no surveyor name of its own.
        /// </summary>
        private Surveyors mSurveyors;
        /// <summary>
        /// Number of subject ids the provider reported, returned by GetSubjectsCount. It is
        /// assigned after ResetDocument runs, so during that call it still holds the previous
        /// export's count, or 0 on a first export.
        /// </summary>
        private int mSubjectCount;
        /// <summary>
        /// Survey of the current export, set at the very start of ExportFromProvider.
        /// GetAttachTable reads it to look up question indexes and texts, so it must be set before
        /// that call.
        /// </summary>
        private Survey mSurvey;

        /// <summary>
        /// When false, a question or special column id that appears more than once in the column
        /// array produces columns only at its first position, in the header and in every row.
        /// </summary>
        protected abstract bool SupportsDuplicateColumns { get; }
        /// <summary>
        /// Called once per export, after the first progress report and before the header row or any
        /// subject row is written.
        /// </summary>
        protected abstract void ResetDocument();
        /// <summary>
        /// Attachment table cache. GetAttachTable fills it on the first call that gets a table back
        /// from the service and returns that same table on later calls.
        /// </summary>
        protected DataTable mAttachTable = null;
        /// <summary>
        /// Only a subclass can set this. When true, ExportFromProvider loads and caches the
        /// attachment table before writing the header.
        /// </summary>
        protected bool mExportSubjectAttachments = false;
        /// <summary>
        /// Export options, assigned at the start of ExportFromProvider. Keys are either option
        /// names as strings or Type objects for the store and location arrays. Most reads cast the
        /// value directly, so a missing or wrongly typed value throws.
        /// </summary>
        protected HybridDictionary mExportProps = null;

        private SubjectAnswer mTempSubjectAnswer = new SubjectAnswer();
        /// <summary>
        /// Running column position shared by the title and cell code. This class only moves it up
        /// or down by one and never sets a start value.
        /// </summary>
        protected int mCurrCol = 0;

        /// <summary>
        /// Output path from the latest ExportFromProvider call; ExportFromProvider deletes the file
        /// at that path when the export does not succeed.
        /// </summary>
        protected string mFileName;

        /// <summary>
        /// Which text variant titles and text cells use. It is read from the TextType option at the
        /// start of each export and passed to every GetQuestionText, GetAnswerText and GetTopicText
        /// call here.
        /// </summary>
        protected eTextType mTextType;
        #endregion

        #region Abstraction
        /// <summary>
        /// Opens a subject's row. Both row renderers call it first, then write store, location and
        /// column cells, and then call EndSubject with the same id.
        /// </summary>
        protected abstract void StartSubject(int inSubjectID);
		protected abstract void EndSubject(int inSubjectID);
        /// <summary>
        /// Opens the header row. Both header renderers call it after the title format is prepared
        /// and before any title, and close it with EndHeader.
        /// </summary>
        protected abstract void StartHeader(Survey inSurvey);
        protected abstract void EndHeader();
        /// <summary>
        /// Called from the finally block of ExportFromProvider after success, cancel or exception
        /// alike. If it throws, the export returns false and the output file is deleted.
        /// </summary>
        protected abstract void SaveAndCloseDocument();
        /// <summary>
        /// Chapter brackets for subclasses; the defaults do nothing. The chapter export calls them
        /// around each chapter and each iteration of it, while the flat export wraps a row's
        /// question cells in the root chapter.
        /// </summary>
        protected virtual void StartChapter(Chapter chapter, string iterationName, int inIterationIndex) { }
        protected virtual void EndChapter(Chapter chapter, string iterationName, int inIterationIndex) { }

        /// <summary>
        /// Both arguments are the same decoded index cast to two enums, so the two enums must list
        /// their values in the same order for titles to match columns.
        /// </summary>
        protected abstract void RenderExtraColTitle(eExtraColumns inExtraCol, eExtraColumnTitles inExtraColTitle);
		/// <summary>
		/// Called once per store field, in field array order, before any column array title;
		/// RenderSubjectStoreFields writes the matching cells in the same order.
		/// </summary>
		protected abstract void RenderSubjStoreFieldTitle(SubjStoreFieldPair inFieldPair);
        /// <summary>
        /// Location field titles follow all store field titles, matching the order
        /// RenderLocationFields uses in each row.
        /// </summary>
        protected abstract void RenderLocationFieldTitle(LocationFieldPair inFieldPair);
        
        /// <summary>
        /// Writes a non-null extra value. RenderSubjectExtraCol ignores both the result and any
        /// exception and advances one column regardless.
        /// </summary>
        protected abstract bool SetExtraColCell(eExtraColumns inExtraCol, object cellVal);

        /// <summary>
        /// Handles a null extra value. The default writes nothing and returns false, so such cells
        /// stay empty unless a subclass overrides this.
        /// </summary>
        protected virtual bool SetExtraColCellNull(eExtraColumns inExtraCol, object cellVal)
        {
            return false;
        }

        /// <summary>
        /// Writes one value into the current column. Callers advance mCurrCol afterwards, and most
        /// wrap the call in a try so a failing cell does not stop the row. The type is a hint such
        /// as double, string or decimal, and is null for interval text.
        /// </summary>
        protected abstract void SetCell(object inCellVal, System.Type inValType);

        /// <summary>
        /// Richer title hook that carries the question, answer, topic, other-specify flag and
        /// iteration. The default drops all of that and forwards only the title and type. Comment
        /// and intervals titles skip this hook and call AddColumnName directly.
        /// </summary>
        protected virtual void DoAddColumnName(string inString, eQuestionType? inQType, Question inQuestion, Answer inAnswer, Topic inTopic, bool inIsOtherSpec, int inIterationID)
        {
            AddColumnName(inString, inQType);
        }

        /// <summary>
        /// The default adds nothing, so a subclass that keeps no column names writes an empty
        /// header.
        /// </summary>
        protected virtual void AddColumnName(string inString, eQuestionType? inQType)
        {
        }

        /// <summary>
        /// Score columns use the score name as is, without the title format, and pass a null type.
        /// Unlike question titles, this does not advance mCurrCol.
        /// </summary>
        protected virtual void RenderScoreTitle(Score inScore)
        {
            AddColumnName(inScore.Name, null);
        }
        #endregion

        #region Protected
        /// <summary>
        /// Lets a subclass force code output in the cell paths that check mSupportExportAsText.
        /// </summary>
        protected void SetExportAsText(bool value)
        {
			mSupportExportAsText = value;
        }

        /// <summary>
        /// Returns the count set during the current export, or the previous export's count when
        /// read before that point.
        /// </summary>
        protected int GetSubjectsCount()
        {
            return mSubjectCount;
        }

        /// <summary>
        /// A question that is null, not exportable, or a free or multi text question while text
        /// export is switched off, gets no columns. The header, the chapter grouping and the row
        /// code all use this test, so they agree on which questions are present.
        /// </summary>
        protected bool GetIsToExport(Question inQuestion)
        {
            bool textQues = inQuestion != null && ((inQuestion.QuestionType == eQuestionType.eqtFreeText) ||
                (inQuestion.QuestionType == eQuestionType.eqtMultiText));

            bool doNotExportText = GetIsDoNotExportText();
            return inQuestion != null && inQuestion.Exportable && !(textQues && doNotExportText);
        }

        /// <summary>
        /// False when the option is absent. A present value must be a bool or the cast throws, and
        /// mExportProps must already be assigned.
        /// </summary>
        protected bool GetIsDoNotExportText()
        {
            return mExportProps.Contains(eExportOptions.DoNotExportTextQuestions.ToString()) &&
                (bool)mExportProps[eExportOptions.DoNotExportTextQuestions.ToString()];
        }

        /// <summary>
        /// When true, no other-specify column is titled and no other-specify cell is written, for
        /// any question type.
        /// </summary>
        protected bool GetIsDoNotExpOtherSpec()
        {
            return mExportProps.Contains(eExportOptions.DoNotExportOtherSpecify.ToString()) &&
                (bool)mExportProps[eExportOptions.DoNotExportOtherSpecify.ToString()];
        }

        /// <summary>
        /// Only these four tokens are recognized in a title format; any other text after "$" stays
        /// literal in the titles.
        /// </summary>
        private enum eColTitleParts
        {
            SID, 
            T,
            V,
            C
        }

        /// <summary>
        /// Writes the header row in column-array order for flat export. The number and order of
        /// columns written here must equal what RenderSubjectByQuestions writes for every subject
        /// row, or cells shift under the wrong titles.
        /// </summary>
        private void RenderTitleRowByQuestions(Survey inSurvey, int[] inColsArray, Score[] inScores)
        {
            // Starts from the default format; a non-blank option replaces it after trimming.
            string lColTitle = ResultsExporter.kDefColTitle;
            string lBaseColTitleFormat = GetBaseColTitleFormat();
            // A missing option gives null here and a whitespace-only one trims to empty; both keep
            // the default "$V".
            if (lBaseColTitleFormat != null)
            {
                if (lBaseColTitleFormat.Trim() != string.Empty)
                {
                    lColTitle = lBaseColTitleFormat.Trim();
                }
            }

            // Turns tokens such as "$SID" and "$V" into format slots {0}..{3}, in the order
            // ShortID, text, variable name, chapter name. GetTitle passes its arguments in that
            // order. Example: "$SID_$V" becomes "{0}_{2}".
            string[] lColTitleParts = Enum.GetNames(typeof(eColTitleParts));
            int i;
            for (i = 0; i < lColTitleParts.Length; i++)
            {
                // The replace order follows the enum order, so reordering the enum changes which
                // slot each token maps to.
                lColTitle = lColTitle.Replace("$" + lColTitleParts[i], "{" + i.ToString() + "}");
            }

            // Called only once the format string is ready; below, the format only changes by a
            // temporary per-iteration prefix.
            StartHeader(inSurvey);

            // Store and location columns always come before the column-array columns. The row
            // renderers write them in the same order: store fields first, then location fields.
            RenderLocationAndSubjectStoreHeaders();

            // Index of the current entry in inColsArray, handed to ShouldRenderCol so it can look
            // back at earlier entries.
            int misrasNoOfset = 0;
            foreach (int lColID in inColsArray)
            {
                if (ShouldRenderCol(inColsArray, lColID, misrasNoOfset))
                {
                    // Special columns are encoded as multiples of kExtra. Column id k * kExtra
                    // decodes to index k - 1. Indexes below NotExport are extra fields, and the
                    // rest are scores offset by NotExport.
                    if (lColID <= (int)SurveyXmlConstants.SpecialColValue.kExtra)
                    {
                        int lExtraCol = lColID / (int)SurveyXmlConstants.SpecialColValue.kExtra - 1;
                        if (lExtraCol < (int)eExtraColumns.Last)  // there is "nonames" we do not want to render
                        {
                            eExtraColumns lecolid = (eExtraColumns)lExtraCol;
                            eExtraColumnTitles ltitcolid = (eExtraColumnTitles)lExtraCol;
                            // Extra column titles are written entirely by the subclass hook; this
                            // method does not advance mCurrCol for them.
                            RenderExtraColTitle(lecolid, ltitcolid);
                        }
                        else
                        {
                            // The score index is the decoded index minus NotExport, and it indexes
                            // the non-QA scores array. The same array must be passed to the row
                            // renderers.
                            int lScoreCol = lExtraCol - (int)eExtraColumns.Last;
                            // The score array passed here comes from GetNonQAScores in
                            // ExportFromProvider, and the same array is used when writing score
                            // cells in rows.
                            RenderScoreTitle(inScores[lScoreCol]);
                        }
                    }
                    else if (lColID >= 0) // this is a question col
                    {
                        // An id the survey does not contain gives null, which GetIsToExport
                        // rejects, so the entry adds no column.
                        Question lQues = inSurvey.Questions.GetQuestionByID(lColID);
                        if (GetIsToExport(lQues))
                        {
                            // A non-null result means the question's chapter lies in an iterated
                            // chapter. In this flat layout only that chapter's iterations are
                            // expanded, and RenderSubjectByQuestions loops over the same
                            // iterations for the cells.
                            if (lQues.Chapter.GetIterationChapter() != null)
                            {
                                Chapter lIterationChapter = lQues.Chapter.GetIterationChapter();

                                // A question inside an iterated chapter gets one set of columns
                                // per iteration, and each title is prefixed with the iteration
                                // name and "_".
                                foreach (int lIterationIdx in lIterationChapter.GetIterations())
                                {
                                    // The prefix comes from the overridable
                                    // GetIterationNameForVariable, so a subclass changes it in one
                                    // place for both header layouts.
                                    string lIterationName = GetIterationNameForVariable(lIterationChapter, lIterationIdx);
                                    string lOldColTitle = lColTitle;
                                    lColTitle = lIterationName + "_" + lColTitle;
                                    DoRenderQuestionTitle(lQues, lColTitle, lIterationIdx);

                                    // The prefix is undone so the next iteration, and the next
                                    // question, start from the plain format.
                                    lColTitle = lOldColTitle;
                                }
                            }
                            else
                            {
                                // -1 means no iteration, so the question text is fetched without
                                // one.
                                DoRenderQuestionTitle(lQues, lColTitle, -1);
                            }
                        }
                    }
                }
                // The position advances for every entry, including skipped ones, because
                // ShouldRenderCol searches only the entries before it.
                misrasNoOfset++;
            }

            EndHeader();
        }

        /// <summary>
        /// Store titles come first, then location titles, each only when its field array is stored
        /// under its Type key. The HybridDictionary indexer returns null for a missing key, so an
        /// absent array adds no titles. The row code checks the same keys, which keeps cell counts
        /// equal to title counts.
        /// </summary>
        private void RenderLocationAndSubjectStoreHeaders()
        {
            if (mExportProps[typeof(SubjStoreFieldPair[])] != null)
            {
                SubjStoreFieldPair[] lFieldPairs = (SubjStoreFieldPair[])mExportProps[typeof(SubjStoreFieldPair[])];

                foreach (SubjStoreFieldPair lFieldPair in lFieldPairs)
                {
                    RenderSubjStoreFieldTitle(lFieldPair);
                }
            }

            if (mExportProps[typeof(LocationFieldPair[])] != null)
            {
                LocationFieldPair[] lFieldPairs = (LocationFieldPair[])mExportProps[typeof(LocationFieldPair[])];

                foreach (LocationFieldPair lFieldPair in lFieldPairs)
                {
                    RenderLocationFieldTitle(lFieldPair);
                }
            }
        }

        /// <summary>
        /// Returns null when the option is absent, and callers then keep the default format. A
        /// non-string value makes the cast throw. Subclasses can override this to supply their own
        /// format.
        /// </summary>
        protected virtual string GetBaseColTitleFormat()
        {
            return (string)mExportProps[eExportOptions.ColTitleFormat.ToString()];
        }

        /// <summary>
        /// Header for the chapter export. Extra and score columns come first in array order, then
        /// question columns follow the chapter tree instead of the array. RenderSubjectByChapters
        /// must keep this same split.
        /// </summary>
        private void RenderTitleRowByChapters(Survey inSurvey, int[] mColsArray, 
            Score[] inScores, Dictionary<Chapter, List<Question>> chapterQuestions)
        {
            // Format preparation matches RenderTitleRowByQuestions, so both layouts accept the
            // same format option and tokens.
            string lColTitle = ResultsExporter.kDefColTitle;
            string lBaseColTitleFormat = GetBaseColTitleFormat();
            if (lBaseColTitleFormat != null)
            {
                if (lBaseColTitleFormat.Trim() != string.Empty)
                {
                    lColTitle = lBaseColTitleFormat.Trim();
                }
            }

            // Same token replacement as the flat header: each "$Name" from eColTitleParts becomes
            // its positional slot.
            string[] lColTitleParts = Enum.GetNames(typeof(eColTitleParts));
            int i;
            for (i = 0; i < lColTitleParts.Length; i++)
            {
                lColTitle = lColTitle.Replace("$" + lColTitleParts[i], "{" + i.ToString() + "}");
            }

            StartHeader(inSurvey);

            RenderLocationAndSubjectStoreHeaders();

            // Array position for ShouldRenderCol, advanced for every entry including skipped ones.
            int c = 0;
            foreach (int lColID in mColsArray)
            {
                // Only extra and score entries produce titles in this loop. Question entries are
                // ignored here and appear later through the chapter walk, which uses a grouping
                // built with the same duplicate filter.
                if (ShouldRenderCol(mColsArray, lColID, c))
                {
                    if (lColID <= (int)SurveyXmlConstants.SpecialColValue.kExtra)
                    {
                        int lExtraCol = lColID / (int)SurveyXmlConstants.SpecialColValue.kExtra - 1;
                        if (lExtraCol < (int)eExtraColumns.Last)  // there is "nonames" we do not want to render
                        {
                            eExtraColumns lecolid = (eExtraColumns)lExtraCol;
                            eExtraColumnTitles ltitcolid = (eExtraColumnTitles)lExtraCol;
                            RenderExtraColTitle(lecolid, ltitcolid);
                        }
                        else
                        {
                            int lScoreCol = lExtraCol - (int)eExtraColumns.Last;
                            RenderScoreTitle(inScores[lScoreCol]);
                        }
                    }
                }
                c++;
            }

            // Starts from the root with -1, which means no enclosing iteration.
            RenderChaptersHeadersRecursive(inSurvey.RootChapter, chapterQuestions, inSurvey, -1, lColTitle);

            EndHeader();
        }

        /// <summary>
        /// Prefix used in column titles for an iteration. Both header walks call it, and a subclass
        /// can override it without affecting the chapter names passed to StartChapter.
        /// </summary>
        protected virtual string GetIterationNameForVariable(Chapter inChapter, int inIterationId)
        {
            return inChapter.GetIterationName(inIterationId, "I_");
        }

        /// <summary>
        /// Static form of the default prefix for callers without an exporter instance. It matches
        /// the default GetIterationNameForVariable, not any subclass override.
        /// </summary>
        public static string GetIterationNameForVariableGeneral(Chapter inChapter, int inIterationId)
        {
            return inChapter.GetIterationName(inIterationId, "I_");
        }

        /// <summary>
        /// Name passed to StartChapter and EndChapter in the row walk. It is separate from the
        /// variable prefix so the two can be overridden independently.
        /// </summary>
        protected virtual string GetIterationNameForChapterTitle(Chapter inChapter, int inIterationId)
        {
            return inChapter.GetIterationName(inIterationId, "I_");
        }

        /// <summary>
        /// Walks the chapter tree depth first. Questions of a chapter come before its sub-chapters,
        /// matching the order in RenderChaptersRecursive. An iterated chapter repeats its questions
        /// and all sub-chapters once per iteration.
        /// </summary>
        private void RenderChaptersHeadersRecursive(Chapter inChapter, 
            Dictionary<Chapter, List<Question>> inChapterQuestions, Survey inSurvey, int inCurIteration, string inColTitleFormat)
        {
            string lIterationName;
            string lColTitleFormat;

            // A chapter without grouped questions still recurses, because its sub-chapters may
            // hold questions.
            bool hasQuesAtChapter = inChapterQuestions.ContainsKey(inChapter);
            // An iterated chapter ignores inCurIteration and uses its own iterations. Nested
            // inside another iterated chapter, its questions get only the inner iteration's
            // prefix, and they are titled once per inner iteration for each outer iteration the
            // caller loops over.
            if (inChapter.HasIteration)
            {
                foreach (int lIterIdx in inChapter.GetIterations())
                {


                    if (hasQuesAtChapter)
                    {
                        foreach (Question lQues in inChapterQuestions[inChapter])
                        {
                            if (GetIsToExport(lQues))
                            {
                                // The prefix uses this chapter's own iteration name for the
                                // current iteration index.
                                lIterationName = GetIterationNameForVariable(inChapter, lIterIdx);
                                lColTitleFormat = inColTitleFormat;
                                // The prefix is applied to a local copy only and restored after
                                // each question, so sibling questions and sub-chapters get a
                                // single prefix.
                                inColTitleFormat = lIterationName + "_" + inColTitleFormat;
                                DoRenderQuestionTitle(lQues, inColTitleFormat, lIterIdx);

                                inColTitleFormat = lColTitleFormat;
                            }
                        }
                    }

                    foreach (Chapter lChapter in inChapter.Chapters)
                    {
                        // Sub-chapters receive the unprefixed format together with the iteration
                        // index. They add the prefix themselves, using the iterated ancestor's
                        // name.
                        RenderChaptersHeadersRecursive(lChapter, inChapterQuestions, inSurvey, lIterIdx, inColTitleFormat);
                    }
                }
            }
            else
            {
                string lOldColTitleFormat;
                // A plain chapter reached from an iterated ancestor inherits that ancestor's
                // current iteration.
                if (inCurIteration != -1)
                {
                    // Inside an iteration, a plain chapter takes its name from the nearest
                    // iterated chapter.
                    lIterationName = GetIterationNameForVariable(inChapter.GetIterationChapter(), inCurIteration);

                    if (hasQuesAtChapter)
                    {
                        foreach (Question lQues in inChapterQuestions[inChapter])
                        {
                            if (GetIsToExport(lQues))
                            {
                                lOldColTitleFormat = inColTitleFormat;
                                inColTitleFormat = lIterationName + "_" + inColTitleFormat;
                            
                                DoRenderQuestionTitle(lQues, inColTitleFormat, inCurIteration);

                                inColTitleFormat = lOldColTitleFormat;
                            }
                        }
                    }

                    foreach (Chapter lChapter in inChapter.Chapters)
                    {
                        // The same iteration index is passed down, so deeper plain chapters keep
                        // prefixing with it.
                        RenderChaptersHeadersRecursive(lChapter, inChapterQuestions, inSurvey, inCurIteration, inColTitleFormat);
                    }
                }
                else // inCurIteration == -1
                {
                    // Outside any iteration, titles use the format unchanged.
                    if (hasQuesAtChapter)
                    {
                        foreach (Question lQues in inChapterQuestions[inChapter])
                        {
                            if (GetIsToExport(lQues))
                            {
                                DoRenderQuestionTitle(lQues, inColTitleFormat, -1);
                            }
                        }
                    }

                    foreach (Chapter lChapter in inChapter.Chapters)
                    {
                        // Sub-chapters also start with -1; an iterated one among them still
                        // expands its own iterations.
                        RenderChaptersHeadersRecursive(lChapter, inChapterQuestions, inSurvey, -1, inColTitleFormat);
                    }
                }
            }
        }

        /// <summary>
        /// Answer column title from the answer's short id, answer text and variable name, plus the
        /// chapter name of the owning question.
        /// </summary>
        protected string GetTitle(Answer inAnswer, string inColTitleFormat)
        {
            return GetTitle(
                inAnswer.ShortID, 
                Question.GetAnswerText(mTextType, inAnswer, String.Empty, false),
                inAnswer.VariableName,
                inAnswer.Question.Chapter.Name,
                inColTitleFormat);
        }

        /// <summary>
        /// Topic column title built like the answer title, from the topic's own short id, text and
        /// variable name.
        /// </summary>
        protected string GetTitle(Topic inTopic, string inColTitleFormat)
        {
            return GetTitle(
                inTopic.ShortID,
                Question.GetTopicText(mTextType, inTopic),
                inTopic.VariableName,
                inTopic.Question.Chapter.Name,
                inColTitleFormat);
        }
        
        /// <summary>
        /// Question title. The question text may depend on the iteration, while the short id,
        /// variable name and chapter name do not.
        /// </summary>
        protected string GetTitle(Question inQuestion, string inColTitleFormat, int inIterationID)
        {
            return GetTitle(
                inQuestion.ShortID,
                Question.GetQuestionText(mTextType, inQuestion, inIterationID),
                inQuestion.VariableName,
                inQuestion.Chapter.Name,
                inColTitleFormat);
        }

        /// <summary>
        /// Other-specify title, identical to the question title except that slot {2} holds
        /// OtherSpecVarName, so the default "$V" format titles the column with that name.
        /// </summary>
        protected string GetOSTitle(Question inQuestion, string inColTitleFormat, int inIterationID)
        {
            return GetTitle(
                inQuestion.ShortID,
                Question.GetQuestionText(mTextType, inQuestion, inIterationID),
                inQuestion.OtherSpecVarName,
                inQuestion.Chapter.Name,
                inColTitleFormat);

        }
        
        /// <summary>
        /// Fills the prepared format in the slot order set up by the token replacement. Example:
        /// format "{0}_{2}" with short id Q3 and variable name age gives Q3_age. A format
        /// containing a lone brace makes string.Format throw.
        /// </summary>
        protected string GetTitle(string inShortID, string inText, string inVariableName, string inChapterName, string inColTitleFormat)
        {
            return string.Format(inColTitleFormat, inShortID, inText, inVariableName, inChapterName);
        }

        /// <summary>
        /// When false, multimedia questions get neither titles nor cells; the title and cell
        /// dispatchers check it the same way.
        /// </summary>
        protected virtual bool ExportMultimedia
        {
            get { return false; }
        }
        /// <summary>
        /// When true, single choice and multi choice questions use the per-answer coded layout even
        /// when the question does not ask for separate coding. Title and cell code both read it, so
        /// they stay aligned.
        /// </summary>
        protected virtual bool AlwaysCodeAmericanSeperatly
        {
            get { return false; }
        }

        /// <summary>
        /// Skips multimedia questions unless ExportMultimedia is true, exactly as
        /// DoRenderSubjectAnswer does for the cells.
        /// </summary>
        private void DoRenderQuestionTitle(Question inQues, string inColTitleFormat, int inIterationIndex)
        {
            if (inQues.QuestionType != eQuestionType.eqtMultimedia || ExportMultimedia)
            {
                RenderQuestionTitle(inQues, inColTitleFormat, inIterationIndex);
            }
        }

        /// <summary>
        /// Writes one title per answer column and advances mCurrCol for each. The column set for
        /// every question type must match RenderSubjectAnswer for the same type.
        /// </summary>
        protected virtual void RenderQuestionTitle(Question inQues, string inColTitleFormat, int inIterationIndex)
        {
            switch (inQues.QuestionType)
            {
                // A multimedia question gets one column and no comment column; the row writes an
                // empty string there.
                case eQuestionType.eqtMultimedia:
                    DoAddColumnName(GetTitle(inQues, inColTitleFormat, inIterationIndex), inQues.QuestionType, inQues, null, null, false, inIterationIndex);
                    mCurrCol++;
                    break;

                case eQuestionType.eqtFreeText:
                    // The main column exists when there are no topics or when topics are exported
                    // unsplit.
                    if (inQues.Topics.Count == 0 || inQues.ExportTopicsUnSplited)
                    {
                        string lColTitleFormat = GetTitle(inQues, inColTitleFormat, inIterationIndex);
                        DoAddColumnName(lColTitleFormat, inQues.QuestionType, inQues, null, null, false, inIterationIndex);
                        mCurrCol++;

                        if (inQues.ExportBothWays)
                        {
                            // A question exported both ways gets a second column named with the
                            // "_T" suffix, which receives AdditionalText.
                            string lIntervalsTitle = lColTitleFormat + "_T";
                            DoAddColumnName(lIntervalsTitle, inQues.QuestionType, inQues, null, null, false, inIterationIndex);
                            mCurrCol++;
                        }

                        // The comment or intervals title is derived from the main column title,
                        // not from the raw format.
                        AddCommentTitle(inQues, lColTitleFormat);
                    }

                    // Topic columns are added even when the unsplit column was also added, so an
                    // OpenText question with topics and the unsplit option gets both.
                    if (inQues.Topics.Count > 0)
                    {
                        // add a column for each topic
                        foreach (Topic lTopic in inQues.Topics)
                        {
                            // Inactive topics get no column here, and the row loops skip them too
                            // while keeping their own active-topic counter.
                            if (lTopic.IsActive)
                            {
                                string lColTitleFormat = GetTitle(lTopic, inColTitleFormat);
                                DoAddColumnName(lColTitleFormat, inQues.QuestionType, inQues, null, lTopic, false, inIterationIndex);
                                mCurrCol++;

                                AddCommentTitle(inQues, lColTitleFormat);
                            }
                        }
                    }
                    break;

                case eQuestionType.eqtAmerican:
                    // Single choice coded as one value gets one code column, an optional
                    // other-specify column and an optional comment column. The row's shared single
                    // choice layout writes the same three cells.
                    if (!inQues.CodeAnsSepartly && !AlwaysCodeAmericanSeperatly)
                    {
                        string lColTitleFormat = GetTitle(inQues, inColTitleFormat, inIterationIndex);
                        DoAddColumnName(lColTitleFormat, inQues.QuestionType, inQues, null, null, false, inIterationIndex);
                        mCurrCol++;
                        // The other-specify column appears only when the question has such an
                        // answer and the option does not suppress it.
                        if (inQues.HasOtherSpecify)
                        {
                            if (!GetIsDoNotExpOtherSpec())
                            {
                                DoAddColumnName(GetOSTitle(inQues, inColTitleFormat, inIterationIndex), inQues.QuestionType, inQues, null, null, true, inIterationIndex);
                                mCurrCol++;
                            }
                        }
                        AddCommentTitle(inQues, lColTitleFormat);
                        break;
                    }
                    else
                    {
                        // Separately coded single choice falls through to the per-answer layout of
                        // multi choice.
                        goto case eQuestionType.eqtMultiSelect;
                    }
                // One value column plus an optional comment or intervals column.
                case eQuestionType.eqtScale:
                case eQuestionType.eqtNumeric:
                case eQuestionType.eqtYesNo:
                case eQuestionType.eqtDateTime:
                case eQuestionType.eqtExpression:
                    {
                        string lColTitleFormat = GetTitle(inQues, inColTitleFormat, inIterationIndex);
                        DoAddColumnName(lColTitleFormat, inQues.QuestionType, inQues, null, null, false, inIterationIndex);
                        mCurrCol++;

                        AddCommentTitle(inQues, lColTitleFormat);
                    }
                    break;

                // One column per active topic, each followed by its own comment or intervals
                // column from AddCommentTitle.
                case eQuestionType.eqtMultiTopics:
                case eQuestionType.eqtMultiNumeric:
                case eQuestionType.eqtMatrix:
                case eQuestionType.eqtStopper:
                case eQuestionType.eqtMultiText:
                    foreach (Topic lTop in inQues.Topics)
                    {
                        if (lTop.IsActive)
                        {
                            string lColTitleFormat = GetTitle(lTop, inColTitleFormat);
                            DoAddColumnName(lColTitleFormat, inQues.QuestionType, inQues, null, lTop, false, inIterationIndex);
                            mCurrCol++;

                            AddCommentTitle(inQues, lColTitleFormat);
                        }
                    }
                    break;
                // In split mode each active topic gets a value column and then a comment or
                // intervals column. The row code writes the intervals cell for each topic in that
                // same position.
                case eQuestionType.eqtCounters:
                    foreach (Topic lTopic in inQues.Topics)
                    {
                        if (lTopic.IsActive)
                        {
                            string lColTitleFormat = GetTitle(lTopic, inColTitleFormat);
                            DoAddColumnName(lColTitleFormat, inQues.QuestionType, inQues, null, lTopic, false, inIterationIndex);
                            mCurrCol++;
                            if (!inQues.ExportTopicsUnSplited)
                            {
                                AddCommentTitle(inQues, lColTitleFormat);
                            }
                        }
                    }
                    // In unsplit mode, topics get no comment columns of their own. A single
                    // comment or intervals column follows all topics.
                    if (inQues.ExportTopicsUnSplited)
                    {
                        string lColTitleFormat = GetTitle(inQues, inColTitleFormat, inIterationIndex);
                        AddCommentTitle(inQues, lColTitleFormat);
                    }
                    break;
                case eQuestionType.eqtMultiSelect:
                case eQuestionType.eqtRating:
                    // Set when the coded block already added an other-specify column, so the
                    // ordered block does not add a second one.
                    bool lOtherAlreadyAdded = false;
                    // Coded mode gives one 0/1 column per active answer. The other-specify text
                    // goes right after its answer, or after all answers when OtherSpecAtEnd is
                    // set.
                    if (inQues.ExportBothWays || inQues.CodeAnsSepartly || AlwaysCodeAmericanSeperatly)
                    {
                        // Holds the other-specify answer when its column is deferred to the end;
                        // if several answers are other-specify, the last one seen is kept.
                        Answer lAtNotCodedAnswers = null;
                        foreach (Answer lAnswer in inQues.Answers)
                        {
                            if (lAnswer.IsActive)
                            {
                                string lColTitleFormat = GetTitle(lAnswer, inColTitleFormat);
                                DoAddColumnName(lColTitleFormat, inQues.QuestionType, inQues, lAnswer, null, false, inIterationIndex);
								mCurrCol++;
                                if (lAnswer.IsOtherSpecify)
                                {
                                    if (!GetIsDoNotExpOtherSpec())
                                    {
                                        if (inQues.OtherSpecAtEnd)
                                        {
                                            lAtNotCodedAnswers = lAnswer;
                                        }
                                        else
                                        {
                                            // Titled from the question, so every other-specify
                                            // column of this question gets the same title.
                                            string lOSColTitleFormat = GetOSTitle(lAnswer.Question, inColTitleFormat, inIterationIndex);
                                            DoAddColumnName(lOSColTitleFormat, inQues.QuestionType, inQues, null, null, true, inIterationIndex);
											mCurrCol++;
                                            lOtherAlreadyAdded= true; 
                                        }
                                    }
                                }
                            }
                        }

                        if (lAtNotCodedAnswers != null)
                        {
                            if (!GetIsDoNotExpOtherSpec())
                            {
                                string lOSColTitleFormat = GetOSTitle(lAtNotCodedAnswers.Question, inColTitleFormat, inIterationIndex);
                                DoAddColumnName(lOSColTitleFormat, inQues.QuestionType, inQues, null, null, true, inIterationIndex);
                                mCurrCol++;
                                lOtherAlreadyAdded = true;
                            }
                        }
                    }

                    // Also reached through the goto from separately coded single choice; for that
                    // type this test is false, so only the coded columns are produced.
                    if (inQues.QuestionType == eQuestionType.eqtMultiSelect || inQues.QuestionType == eQuestionType.eqtRating)
                    {
                        // Ordered mode gives columns "_O1".."_On". Here n is RangeMax, or the
                        // active answer count when RangeMax is 1 or less. Example: RangeMax 3
                        // gives _O1, _O2 and _O3.
                        if (inQues.ExportBothWays || !inQues.CodeAnsSepartly && !AlwaysCodeAmericanSeperatly)
                        {
                            // RangeMax is the number of ordered choices; when it is 1 or less, one
                            // column per active answer is made instead. Example: 4 active answers
                            // and RangeMax 1 give _O1 to _O4.
                            int lAnswerCount = (int)inQues.RangeMax;
                            if (inQues.RangeMax <= 1)
                            {
                                lAnswerCount = inQues.Answers.GetActiveAnswersCount();
                            }
                            const string lAnswerTitleFormat = "_O{0}";
                            for (int i = 0; i < lAnswerCount; i++)
                            {
                                string lAnswerTitle = String.Format(lAnswerTitleFormat, i + 1);

                                // The base title is the same on each pass and only the suffix
                                // changes, for example Q5_O1 then Q5_O2.
                                string lColTitleFormat = GetTitle(inQues, inColTitleFormat, inIterationIndex);
                                DoAddColumnName(lColTitleFormat + lAnswerTitle, inQues.QuestionType, inQues, null, null, false, inIterationIndex);

                                mCurrCol++;
                            }

                            // Only one other-specify column is added per question, so it is
                            // skipped if coded mode already added one.
                            if (inQues.HasOtherSpecify && !lOtherAlreadyAdded && !GetIsDoNotExpOtherSpec())
                            {
                                DoAddColumnName(GetOSTitle(inQues, inColTitleFormat, inIterationIndex), inQues.QuestionType, inQues, null, null, true, inIterationIndex);
                                mCurrCol++;
                            }
                        }
                    }
                    
                    {
                        // One comment or intervals column closes the question in every mode,
                        // titled from the question title.
                        string lColTitleFormat = GetTitle(inQues, inColTitleFormat, inIterationIndex);
                        AddCommentTitle(inQues, lColTitleFormat);
                    }
                    break;

                // Questions with no question type produce no columns, and the row code writes no
                // cells for them.
                case eQuestionType.eqtNoQuestion:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Adds at most one extra column after a question's answer columns. A comment column is
        /// added when comments are shown; otherwise an intervals column is added when counter times
        /// are kept.
        /// </summary>
        private void AddCommentTitle(Question inQues, string inColTitle)
        {
            // Header side of the comment rule. Rows fill comment columns through SetCommentValue,
            // and intervals columns only in the counters case of RenderSubjectAnswer.
            string lColTitle = string.Empty;
            try
            {
                // Comments win over intervals: a question with both flags gets only the comment
                // column.
                if (inQues.ShowAddComment)
                {
                    lColTitle = String.Format(ResultsExporter.kCommentTitleFormat, inColTitle);
                    AddColumnName(lColTitle, null);
                    mCurrCol++;
                }
                else if (inQues.KeepCounterTimes)
                {
                    lColTitle = String.Format(ResultsExporter.kIntervalsTitleFormat, inColTitle);
                    AddColumnName(lColTitle, null);
                    mCurrCol++;
                }
            }
            catch { }//column already exist
        }
        
        /// <summary>
        /// Whether a column-array entry produces columns. With duplicates unsupported, only the
        /// first occurrence of an id counts, found by searching the entries before inCurrArraPos.
        /// Every header and row loop must pass the same position so that they agree.
        /// </summary>
        private bool ShouldRenderCol(int[] inColsArray, int inColID, int inCurrArraPos)
        {
            // render col even if it exists as duplicate
            bool lShouldRender = 
                (inColID <= (int)SurveyXmlConstants.SpecialColValue.kExtra || inColID >= 0);  // render extra and questions columns

            // With duplicates unsupported, the range check above is replaced, so only the
            // look-back decides. Example: for the array [5, 7, 5], position 0 searches no entries
            // and renders, while position 2 searches positions 0 and 1, finds 5 and skips.
            if (!SupportsDuplicateColumns)
            {
                // test if col has already been rendered
                lShouldRender = Array.IndexOf(inColsArray, inColID, 0, inCurrArraPos) == -1;
            }

            return lShouldRender;
        }

        /// <summary>
        /// Always advances one column, even when the value is null or the cell could not be set.
        /// </summary>
        private void RenderSubjectExtraCol(Survey inSurvey, eExtraColumns inExtraCol, Subject inSubject)
        {
            object lCellVal = DoGetExtraColCellVal(inSurvey, inExtraCol, inSubject);

            // Null and non-null values go to different hooks, so a subclass can render a blank
            // cell in its own way.
            bool lOk = false;
            try
            {
                if (lCellVal != null)
                {
                    lOk = SetExtraColCell(inExtraCol, lCellVal);
                }
                else
                {
                    lOk = SetExtraColCellNull(inExtraCol, lCellVal);
                }
            }
            catch { }//column isn't from the required type
            mCurrCol++;
        }

        /// <summary>
        /// Maps each extra column to a subject value. Enum members without a case return null.
        /// Subclasses can override this to change a value while keeping the column.
        /// </summary>
        protected virtual object DoGetExtraColCellVal(Survey inSurvey, eExtraColumns inExtraCol, Subject inSubject)
        {
            object lCellVal = null;
            switch (inExtraCol)
            {
                case eExtraColumns.SubjectNum:
                    lCellVal = inSubject.ID;
                    break;
                case eExtraColumns.Filtered:
                    lCellVal = inSubject.FilteredOut;
                    // A positive FilteredOut holds a question id. It is exported as the question's
                    // 1-based position when that question exists; otherwise the raw value is kept.
                    if (inSubject.FilteredOut > -1)
                    {
                        // Looked up directly in the survey, not through the question cache.
                        Question lQues = inSurvey.Questions.GetQuestionByID(inSubject.FilteredOut);
                        if (lQues != null)
                            lCellVal = lQues.mIdx + 1;
                    }
                    break;
                case eExtraColumns.Date:
                    // The pattern is fixed, but ':' in a custom format is replaced by the current
                    // culture's time separator.
                    lCellVal = inSubject.mTimeStamp.ToString("yyyy-MM-dd HH:mm:ss");
                    break;
                case eExtraColumns.SurveyorName:
                    // The subject's stored surveyor name wins; otherwise the id is searched in the
                    // surveyor list, which gives an empty string when not found.
                    lCellVal = ((inSubject.SurveyorName != null) ? inSubject.SurveyorName : GetSurveyorNameByID(inSubject.mSurveyorID));
                    break;
                case eExtraColumns.SubjectName:
                    lCellVal = inSubject.mName.Trim();
                    break;
                case eExtraColumns.UserUnique:
                    lCellVal = inSubject.UserUnique.Trim();
                    break;
                case eExtraColumns.Duration:
                    // The session time is SubmitTime minus the timestamp, as a TimeSpan.
                    lCellVal = inSubject.SubmitTime - inSubject.mTimeStamp;
                    break;
                case eExtraColumns.Upload:
                    {
                        DateTime lTime = inSubject.UploadTime;
                        lCellVal = lTime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    break;
                case eExtraColumns.SubjectData:
                    lCellVal = inSubject.SubjectData;
                    break;
                case eExtraColumns.ReviewerComment:
                    lCellVal = inSubject.ReviewerComment;
                    break;
                case eExtraColumns.SurveyorComment:
                    lCellVal = inSubject.SurveyorComment;
                    break;
                case eExtraColumns.ReviewTime:
                    {
                        DateTime lTime = inSubject.ReviewTime;
                        lCellVal = lTime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    break;
                case eExtraColumns.Completed:
                    lCellVal = inSubject.Completed;
                    break;
                case eExtraColumns.StopQuestion:
                    // The last question is exported only for incomplete subjects, as a 1-based
                    // index.
                    if (!inSubject.Completed)
                    { 
                        // Example: LastVisitedQuesIdx 4 exports 5. Completed subjects leave the
                        // cell null.
                        lCellVal = inSubject.LastVisitedQuesIdx + 1;
                    }
                    break;
                case eExtraColumns.SubjectMode:
                    lCellVal = inSubject.Test;
                    break;
                case eExtraColumns.Longitude:
                    // NaN means no recorded position, which leaves the cell null.
                    if (!Double.IsNaN(inSubject.Longitude))
                        lCellVal = inSubject.Longitude;
                    break;
                case eExtraColumns.Latitude:
                    if (!Double.IsNaN(inSubject.Latitude))
                        lCellVal = inSubject.Latitude;
                    break;
                case eExtraColumns.Status:
                    // Status is exported as its English text, not as its number.
                    lCellVal = Subject.GetSubjectStatusTextEng((int)inSubject.Status);
                    break;
                case eExtraColumns.ParentSubjectID:
                    // -1 means the subject has no parent, which leaves the cell null.
                    if (inSubject.ParentSubjectID != -1)
                    {
                        lCellVal = inSubject.ParentSubjectID;
                    }

                    break;
                case eExtraColumns.OrigUTCMins:
                    // The offset in minutes is shown in hours, with a "+" for positive values.
                    // Example: 150 gives "+2.5", -300 gives "-5", and 0 gives "0". The
                    // kLongTimeZone value leaves the cell null.
                    if (inSubject.OrigUTCMins != (int)Subject.eFreeSubjOrigUtcVal.kLongTimeZone)
                    {
                        double lTimeZoneNum = (inSubject.OrigUTCMins / 60.0);
                        // ToString uses the current culture, so the decimal separator may not be a
                        // point.
                        string lTimeZoneStr = lTimeZoneNum > 0 ? "+" + lTimeZoneNum.ToString() : lTimeZoneNum.ToString();
                        lCellVal = lTimeZoneStr;
                    }
                    break;
                case eExtraColumns.QAScore:
                    // NaN or -1 means there is no QA score, so the cell stays null.
                    if (!double.IsNaN(inSubject.QAScore) &&
                        inSubject.QAScore != -1)
                    { 
                        lCellVal = inSubject.QAScore;
                    }
                    break;
                case eExtraColumns.FreeScenarioName:
                    lCellVal = inSubject.FreeScenarioName;
                    break;
                case eExtraColumns.LocationID:
                    lCellVal = inSubject.LocationID;
                    break;
                case eExtraColumns.ExtRefNum:
                    lCellVal = inSubject.ExtRefNum;
                    break;
                case eExtraColumns.VisitStart:
                    // MinValue and MaxValue both mean the visit time is unset.
                    if (inSubject.VisitStart != DateTime.MinValue && inSubject.VisitStart != DateTime.MaxValue)
                    {
                    DateTime lTime = inSubject.VisitStart;
                    lCellVal = lTime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    break;
                case eExtraColumns.VisitEnd:
                    if (inSubject.VisitEnd != DateTime.MinValue && inSubject.VisitEnd != DateTime.MaxValue)
                    {
                    lCellVal = inSubject.VisitEnd.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    break;
                case eExtraColumns.RunningIndex:
                    lCellVal = inSubject.RunningIndex;
                    break;
                case eExtraColumns.SurveyDeviceIndex:
                    // Display forms of the device indexes, taken as given from the subject.
                    lCellVal = inSubject.GetSurveyDisplayDeviceIndex();
                    break;
                case eExtraColumns.DeviceIndex:
                    lCellVal = inSubject.GetDisplayDeviceIndex();
                    break;
                case eExtraColumns.LocationName:
                    // A missing location name becomes an empty string, so the non-null hook
                    // handles it.
                    lCellVal = inSubject.LocationName == null ? string.Empty : inSubject.LocationName;
                    break;
                case eExtraColumns.TaskID:
                    lCellVal = inSubject.TaskID;
                    break;
            }
            return lCellVal;
        }

        /// <summary>
        /// A missing score is written as an empty string cell instead of a decimal.
        /// </summary>
        protected virtual void RenderSubjectScoreCol(Score inScore, decimal? inSubjectScore)
        {
            // a call to RenderSubjectScoreCol will only be done with inScore with type eScoreType.OpenText
            // or eScoreType.RangeCalculatedScore
            if (inSubjectScore != null && inSubjectScore.HasValue)
            {
                // Score cells are typed decimal, unlike answer cells.
                SetCell(inSubjectScore.Value, typeof(decimal));
            }
            else
            {
				SetCell(string.Empty, typeof(string));
            }
            mCurrCol++;
        }

        /// <summary>
        /// Gate matching DoRenderQuestionTitle, so a skipped multimedia question has neither title
        /// nor cells.
        /// </summary>
        private void DoRenderSubjectAnswer(Question inQues, SubjectAnswer inSubjectAnswer, bool inIgnoreIsNull, int inIterationIdx)
        {
            if (inQues.QuestionType != eQuestionType.eqtMultimedia || ExportMultimedia)
            {
                RenderSubjectAnswer(inQues, inSubjectAnswer, inIgnoreIsNull, inIterationIdx);
            }
        }

        /// <summary>
        /// Writes one subject's cells for a question. Every branch must advance mCurrCol exactly as
        /// RenderQuestionTitle added titles. Failed SetCell calls are swallowed but the column
        /// still advances, so later cells stay aligned.
        /// </summary>
        protected virtual void RenderSubjectAnswer(Question inQues, SubjectAnswer inSubjectAnswer, bool inIgnoreIsNull, int inIterationIdx)
        {
            bool lSetCell = false;
            object lCellVal = null;
            int i = 0;
            // lCurTopic counts active topics and indexes the answer arrays, while i walks every
            // topic including inactive ones.
            int lCurTopic = 0;
            switch (inQues.QuestionType)
            {
                // Multimedia has one cell and no comment cell, matching its title.
                case eQuestionType.eqtMultimedia:
                    SetCell(string.Empty, typeof(string));
                    mCurrCol++;
                    break;
                // The value is the trimmed text answer or the missing value, with a double type
                // hint, followed by an optional comment cell. The comment column is advanced only
                // when SetCommentValue reports one.
                case eQuestionType.eqtScale:
                case eQuestionType.eqtNumeric:
                case eQuestionType.eqtYesNo:
                    try
                    {
                        SetCell(GetSubjectAnswer(inSubjectAnswer, inIgnoreIsNull, inQues.MissingValue), typeof(double));
                    }
                    catch { }
                    mCurrCol++;

                    try
                    {
                        lSetCell = SetCommentValue(inQues, inSubjectAnswer);
                    }
                    catch { }
                    if (lSetCell)
                    { mCurrCol++; }
                    break;
                case eQuestionType.eqtFreeText:
                    try
                    {
                        // Same condition as the header's main free text column.
                        if (inQues.Topics.Count == 0 || inQues.ExportTopicsUnSplited)
                        {
                            lCellVal = GetSubjectAnswer(inSubjectAnswer, inIgnoreIsNull, inQues.MissingValue);
                            // Trace: ExportAsText alone puts AdditionalText in the single column.
                            // ExportBothWays writes the text answer first, then AdditionalText in
                            // the "_T" column. Otherwise the text answer, or the missing value, is
                            // written.
                            if (inQues.ExportAsText && !inQues.ExportBothWays)
                            {
                                lCellVal = inSubjectAnswer.AdditionalText;
                            }
                            else if (inQues.ExportBothWays)
                            {
                                SetCell(lCellVal, typeof(string));
                                mCurrCol++;
                                lCellVal = inSubjectAnswer.AdditionalText;
                            }
                            SetCell(lCellVal, typeof(string));
                            mCurrCol++;

                            try
                            {
                                lSetCell = SetCommentValue(inQues, inSubjectAnswer);
                            }
                            catch { }
                            if (lSetCell)
                            { mCurrCol++; }
                        }
                    }
                    catch { }

                    // render a cell for each topic
                    lCurTopic = 0;
                    for (i = 0; i < inQues.Topics.Count; i++)
                    {
                        if (inQues.Topics[i].IsActive)
                        {
                            try
                            {
                                // Topics missing from the answer array become empty strings and
                                // are then turned into the missing value.
                                lCellVal = (inSubjectAnswer.StringChoices.Length > lCurTopic) ? inSubjectAnswer.StringChoices[lCurTopic] : string.Empty;
                                // Null entries become empty strings so the next step treats them
                                // as missing.
                                lCellVal = string.IsNullOrEmpty((string)lCellVal) ? string.Empty : lCellVal;

                                lCellVal = inSubjectAnswer.IsNullAnswer || (string.IsNullOrEmpty((string)lCellVal)) ? inQues.MissingValue : lCellVal;
                                SetCell(lCellVal, typeof(string));
                            }
                            catch { }
                            mCurrCol++;
                            try
                            {
                                // The pattern of decrementing when no comment is written and then
                                // always incrementing leaves mCurrCol unchanged when the question
                                // has no comment column, and advances it by one when it does.
                                if (!SetCommentValue(inQues, inSubjectAnswer, lCurTopic))
                                {
                                    mCurrCol--;
                                }
                            }
                            catch { }
                            mCurrCol++;
                            // Advances only for active topics, so the answer arrays hold one entry
                            // per active topic.
                            lCurTopic++;
                        }
                    }
                    break;
                case eQuestionType.eqtMultiNumeric:
                    // render a cell number for each topic
                    lCurTopic = 0;
                    for (i = 0; i < inQues.Topics.Count; i++)
                    {
                        if (inQues.Topics[i].IsActive)
                        {
                            try
                            {
                                // -99999 marks a topic with no stored value. It is written out as
                                // the question's missing value.
                                lCellVal = (inSubjectAnswer.ChoicesDec.Length > lCurTopic) ? inSubjectAnswer.ChoicesDec[lCurTopic] : (decimal)- 99999;
                                // Example: a stored 12.5 becomes the string 12.5 sent with a
                                // double type hint; a null answer gives the missing value whatever
                                // is stored.
                                lCellVal = (inSubjectAnswer.IsNullAnswer || ((decimal)lCellVal == (decimal)(- 99999)) ? inQues.MissingValue : lCellVal.ToString());
                                
                                SetCell(lCellVal, typeof(double));
                            }
                            catch { }
                            mCurrCol++;
                            try
                            {
                                if (!SetCommentValue(inQues, inSubjectAnswer, lCurTopic))
                                {
                                    mCurrCol--;
                                } 
                            }
                            catch { }
                            mCurrCol++;
                            lCurTopic++;
                        }
                    }
                    break;
                case eQuestionType.eqtCounters:
                    // Interval text is parsed once per answer, into one string or a per-topic
                    // dictionary depending on the unsplit option.
                    string lUnsplittedIntervals = null;
                    Dictionary<int, StringBuilder> lSplittedIntervals = null;
                    // Without counter times or without AdditionalText both stay null, and the
                    // columns are still advanced below so the layout holds.
                    if (inQues.KeepCounterTimes && !string.IsNullOrEmpty(inSubjectAnswer.AdditionalText))
                    {
                        if (inQues.ExportTopicsUnSplited)
                        {
                            lUnsplittedIntervals = GetIntervalsUnsplitted(inSubjectAnswer.AdditionalText);
                        }
                        else
                        {
                            lSplittedIntervals = GetIntervalsSplitted(inSubjectAnswer.AdditionalText, inQues.TreatAsTimeSpan);
                        }
                    }

                    lCurTopic = 0;
                    for (i = 0; i < inQues.Topics.Count; i++)
                    {
                        if (inQues.Topics[i].IsActive)
                        {
                            try
                            {
                                // A missing or -1 count exports the missing value. inIgnoreIsNull
                                // lets the stored counts of a null answer through.
                                double lNumVal = (inSubjectAnswer.ChoicesNums.Length > lCurTopic) ? inSubjectAnswer.ChoicesNums[lCurTopic] : -1;
                                lCellVal = (inSubjectAnswer.IsNullAnswer && !inIgnoreIsNull) || lNumVal == -1 ? inQues.MissingValue : lNumVal.ToString();
                                SetCell(lCellVal, typeof(double));
                            }
                            catch { }
                            mCurrCol++;
                            // One interval cell is written per topic, even when that topic has no
                            // intervals, so the column count stays fixed. As in the header, a
                            // comment column takes the place of the intervals column.
                            if (inQues.KeepCounterTimes && !inQues.ShowAddComment && !inQues.ExportTopicsUnSplited)
                            {
                                // The dictionary is keyed by topic position i, not by the
                                // active-topic counter. These are the same only when every topic
                                // is active.
                                if (lSplittedIntervals != null && lSplittedIntervals.ContainsKey(i))
                                {
                                    // SetIntervalColumn swallows its own errors, so a failed write
                                    // does not stop the row.
                                    SetIntervalColumn(lSplittedIntervals[i].ToString());
                                }
                                mCurrCol++;
                            }
                            // Split mode without comments: the intervals cell above was written
                            // and advanced, SetCommentValue returns false, and the decrement and
                            // increment leave mCurrCol in place. With comments, the comment takes
                            // that slot. In unsplit mode the test short-circuits and no per-topic
                            // slot is kept.
                            try
                            {
                                if (inQues.ExportTopicsUnSplited || !SetCommentValue(inQues, inSubjectAnswer, lCurTopic))
                                {
                                    mCurrCol--;
                                }
                            }
                            catch { }
                            mCurrCol++;
                            lCurTopic++;
                        }
                    }

                    // In unsplit mode, the single comment or intervals column follows all topics.
                    if (inQues.ExportTopicsUnSplited)
                    {
                        // Comment first, as in AddCommentTitle; otherwise, when counter times are
                        // kept, the intervals column is advanced even if there was no interval
                        // text.
                        if (SetCommentValue(inQues, inSubjectAnswer))
                        { mCurrCol++; }
                        else if (inQues.KeepCounterTimes)
                        {
                            if (lUnsplittedIntervals != null)
                            {
                                SetIntervalColumn(lUnsplittedIntervals);
                            }
                            mCurrCol++;
                        }
                    }
                    break;
                case eQuestionType.eqtExpression:
                    try
                    {
                        // Expression values are written with a string type hint, unlike the
                        // numeric types above, though the header titles them alike.
                        SetCell(GetSubjectAnswer(inSubjectAnswer, inIgnoreIsNull, inQues.MissingValue), typeof(string));
                    }
                    catch { }
                    mCurrCol++;
                    try
                    {
                        lSetCell = SetCommentValue(inQues, inSubjectAnswer);
                    }
                    catch { }
                    if (lSetCell)
                    { mCurrCol++; }
                    break;

                case eQuestionType.eqtMultiSelect:
                case eQuestionType.eqtRating:
                    // Row-side twin of lOtherAlreadyAdded in the header; set only when a coded
                    // other-specify cell is written.
                    bool lOtherAlredyRendered = false;
                    // Same test as the header's coded block, giving one cell per active answer.
                    if (inQues.ExportBothWays || inQues.CodeAnsSepartly || AlwaysCodeAmericanSeperatly)
                    {
                        lCurTopic = 0;
                        Answer lAtNotCodedAnswers = null;
                        foreach (Answer lAnswer in inQues.Answers)
                        {
                            if (lAnswer.IsActive)
                            {
                                try
                                {
                                    // Example: the chosen answer writes its CodingChecked value
                                    // and every other active answer its CodingUnChecked value.
                                    lCellVal = inSubjectAnswer.ExistChoiceID(lAnswer.ID) ? lAnswer.CodingChecked.ToString() : lAnswer.CodingUnChecked.ToString();
                                    SetCell(lCellVal, typeof(double));
                                }
                                catch { }
                                mCurrCol++;

                                try
                                {
                                    if (lAnswer.IsOtherSpecify && !GetIsDoNotExpOtherSpec())
                                    {
                                        if (inQues.OtherSpecAtEnd)
                                        {
                                            lAtNotCodedAnswers = lAnswer;
                                            // When OtherSpecAtEnd is set, this cancels the
                                            // increment below. The other-specify cell is written
                                            // once after all answers.
                                            mCurrCol--;
                                        }
                                        else
                                        {
                                            lOtherAlredyRendered = true;
                                            if (inSubjectAnswer.ExistChoiceID(lAnswer.ID))
                                            {
                                                lCellVal = inSubjectAnswer.AdditionalText;
                                                // Other-specify text gets a double type hint when
                                                // the question allows only numeric or integer input.
                                                SetCell(lCellVal, inQues.OnlyNumericInput || inQues.OnlyIntegerInput ? typeof(double) : typeof(string));
                                            }
                                            else
                                            {
                                                SetCell(string.Empty, inQues.OnlyNumericInput || inQues.OnlyIntegerInput ? typeof(double) : typeof(string));
                                                
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // An answer that is not other-specify gets no extra cell,
                                        // so the increment below is cancelled.
                                        mCurrCol--;
                                    }
                                }
                                catch { }
                                mCurrCol++;
                                lCurTopic++;
                            }
                        }

                        // The deferred other-specify cell goes after all answer cells, matching
                        // the header's deferred column.
                        if (lAtNotCodedAnswers != null)
                        {
                            if (!GetIsDoNotExpOtherSpec())
                            {
                                lOtherAlredyRendered = true;
                                if (inSubjectAnswer.ExistChoiceID(lAtNotCodedAnswers.ID))
                                {
                                    lCellVal = inSubjectAnswer.AdditionalText;
                                    SetCell(lCellVal, inQues.OnlyNumericInput || inQues.OnlyIntegerInput ? typeof(double) : typeof(string));
                                }
                                else
                                {
                                    SetCell(string.Empty, inQues.OnlyNumericInput || inQues.OnlyIntegerInput ? typeof(double) : typeof(string));

                                }
                                mCurrCol++;
                            }
                        }
                    }

                    // render a cell for each answer
                    // first resolve the A number column
                    if (inQues.ExportBothWays || !inQues.CodeAnsSepartly && !AlwaysCodeAmericanSeperatly)
                    {
						string lOtherVarName = string.Empty;
                        bool lOtherOK = false;
                        // Same count rule as the header: RangeMax, or the active answer count when
                        // RangeMax is 1 or less.
                        int lAnswerCount = (int)inQues.RangeMax;
                        if (inQues.RangeMax <= 1)
                        {
                            lAnswerCount = inQues.Answers.GetActiveAnswersCount();
                        }
                        for (i = 0; i < lAnswerCount; i++)
                        {
                            try
                            {
                                // Slot i holds the i-th chosen answer id. Empty slots and unknown
                                // ids keep the missing value.
                                int lAnsId = (inSubjectAnswer.ChoicesIDs.Length > i) ? inSubjectAnswer.ChoicesIDs[i] : -1;
                                lAnsId = lAnsId == -1 ? -1 : lAnsId;
                                // Starts as the missing value; a valid chosen id replaces it with
                                // text or code.
                                lCellVal = inQues.MissingValue;

                                Answer lAnswer = null;
                                // FindByID returns -1 when the id is not found for the answer's
                                // scale, which keeps the missing value.
                                if (!inSubjectAnswer.IsNullAnswer && lAnsId >= 0 && 
                                    inQues.Answers.FindByID(lAnsId, inSubjectAnswer.ScaleID, out lAnswer) != -1)
                                {
                                    if (inQues.ExportAsText && mSupportExportAsText)
                                    {
                                        lCellVal = Question.GetAnswerText(mTextType, lAnswer, String.Empty, false);
                                    }
                                    else
                                    { 
                                        lCellVal = lAnswer.Coding;
                                    }
                                    if (lAnswer.IsOtherSpecify)
                                    {
                                        if (!GetIsDoNotExpOtherSpec())
                                        {
                                            // The other-specify text is remembered here and
                                            // written once, after all ordered columns.
                                            lOtherOK = true;
                                            if (inSubjectAnswer.ExistChoiceID(lAnswer.ID))
                                            {
                                                lOtherVarName = inSubjectAnswer.AdditionalText;
                                            }
                                            else
                                            {
                                                lOtherVarName = string.Empty;
                                            }
                                        }
                                    }

                                }
                                // Written with a double type hint even when the value is answer
                                // text.
                                SetCell(lCellVal, typeof(double));
                            }
                            catch { } 
                            mCurrCol++;
                        }

                        // One shared other-specify cell after the ordered cells, written only if
                        // the coded block wrote none, as in the header.
                        if (inQues.HasOtherSpecify && !lOtherAlredyRendered && !GetIsDoNotExpOtherSpec())
                        {
                            // If no ordered slot held the other-specify answer, the cell is left
                            // unset but the column still advances.
                            if (lOtherOK)
                            {
                                SetCell(lOtherVarName, inQues.OnlyNumericInput || inQues.OnlyIntegerInput ? typeof(double) : typeof(string));
                            }
                            
                            mCurrCol++;
                        }
                    }

                    try
                    {
                        // One comment cell for the whole question, matching the header's closing
                        // column.
                        lSetCell = SetCommentValue(inQues, inSubjectAnswer);
                    }
                    catch { }

                    if (lSetCell)
                    { mCurrCol++; }
                    break;

                case eQuestionType.eqtMatrix:
                    // render a cell number for each topic
                    lCurTopic = 0;
                    for (i = 0; i < inQues.Topics.Count; i++)
                    {
                        if (inQues.Topics[i].IsActive)
                        {
                            try
                            {
                                // Slots are indexed by active topic, not by position in the topic
                                // list.
                                double lNumVal = (inSubjectAnswer.ChoicesNums.Length > lCurTopic) ? inSubjectAnswer.ChoicesNums[lCurTopic] : -1;
                                // A value of RangeMax + 1 is treated like -1 and exported as
                                // missing.
                                lNumVal = (lNumVal == -1 || lNumVal == (double)inQues.RangeMax + 1) ? -1 : lNumVal;
                                // Example with RangeMax 5: a stored 6 or -1 exports the missing
                                // value, and a stored 3 exports 3.
                                lCellVal = (inSubjectAnswer.IsNullAnswer || lNumVal == -1) ? inQues.MissingValue : lNumVal.ToString();
                                SetCell(lCellVal, typeof(double));
                            }
                            catch { }
                            mCurrCol++;
                            try
                            {
                                if (!SetCommentValue(inQues, inSubjectAnswer, lCurTopic))
                                {
                                    mCurrCol--;
                                }
                            }
                            catch { }
                            mCurrCol++;
                            lCurTopic++;
                        }
                    }
                    break;

                case eQuestionType.eqtMultiTopics:
                    // render a cell for each topic
                    lCurTopic = 0;
                    for (i = 0; i < inQues.Topics.Count; i++)
                    {
                        if (inQues.Topics[i].IsActive)
                        {
                            try
                            {
                                // One slot per active topic holding the chosen answer id, or -1
                                // when the slot is missing.
                                int lAnsId = (inSubjectAnswer.ChoicesIDs.Length > lCurTopic) ? inSubjectAnswer.ChoicesIDs[lCurTopic] : -1;
                                lAnsId = lAnsId == -1 ? -1 : lAnsId;

                                Answer lAnswer;
                                if ((inSubjectAnswer.IsNullAnswer && !inIgnoreIsNull) || lAnsId < 0)
                                {
                                    lCellVal = inQues.MissingValue;
                                }
                                else if (inQues.Answers.FindByID(lAnsId, inSubjectAnswer.ScaleID, out lAnswer) != -1)
                                {
                                    // Text or code, chosen the same way as for ordered multi
                                    // choice.
                                    if (inQues.ExportAsText && mSupportExportAsText)
                                    {
                                        lCellVal = Question.GetAnswerText(mTextType, lAnswer, String.Empty, false);
                                    }
                                    else
                                    {
                                        lCellVal = lAnswer.Coding;
                                    }
                                }
                                SetCell(lCellVal, typeof(double));
                            }
                            catch { }
                            mCurrCol++;

                            try
                            {
                                if (!SetCommentValue(inQues, inSubjectAnswer, lCurTopic))
                                {
                                    mCurrCol--;
                                }
                            }
                            catch { }
                            mCurrCol++;
                            lCurTopic++;
                        }
                    }
                    break;

                case eQuestionType.eqtMultiText:
                    lCurTopic = 0;
                    for (i = 0; i < inQues.Topics.Count; i++)
                    {
                        if (inQues.Topics[i].IsActive)
                        {
                            try
                            {
                                // Same missing-value rules as the free text topic cells.
                                lCellVal = inSubjectAnswer.StringChoices.Length > lCurTopic ? inSubjectAnswer.StringChoices[lCurTopic] : string.Empty;
                                lCellVal = (string.IsNullOrEmpty((string)lCellVal)) ? string.Empty : lCellVal;
                                lCellVal = inSubjectAnswer.IsNullAnswer || (string.IsNullOrEmpty((string)lCellVal)) ? inQues.MissingValue : lCellVal;
                                SetCell(lCellVal, typeof(string));
                            }
                            catch { }
                            mCurrCol++;
                            try
                            {
                                if (!SetCommentValue(inQues, inSubjectAnswer, lCurTopic))
                                {
                                    mCurrCol--;
                                }
                            }
                            catch { }
                            mCurrCol++;
                            lCurTopic++;
                        }
                    }
                    break;
                    
                case eQuestionType.eqtDateTime:
                    try
                    {
                        // A null answer gives the missing value unless inIgnoreIsNull is set;
                        // otherwise the date is formatted with the question's format, seconds flag
                        // and span flag.
                        lCellVal = inSubjectAnswer.IsNullAnswer && !inIgnoreIsNull ?
                            inQues.MissingValue : FormatDateTime(inSubjectAnswer.DateTimeAnswer, inQues.DateTimeFormat, !inQues.NoSeconds, inQues.TreatAsTimeSpan);
                        SetCell(lCellVal, typeof(string));
                    }
                    catch { }
                    mCurrCol++;
                    try
                    {
                        lSetCell = SetCommentValue(inQues, inSubjectAnswer);
                    }
                    catch { }
                    if (lSetCell)
                    { mCurrCol++; }
                    break;

                case eQuestionType.eqtStopper:
                    lCurTopic = 0;
                    for (i = 0; i < inQues.Topics.Count; i++)
                    {
                        if (inQues.Topics[i].IsActive)
                        {
                            try
                            {
                                // The stored number only signals presence; the exported time comes
                                // from GetStopperTime for the same active-topic index.
                                double lNumVal = inSubjectAnswer.ChoicesNums.Length > lCurTopic ? inSubjectAnswer.ChoicesNums[lCurTopic] : -1;
                                lNumVal = lNumVal == -1 ? -1 : inSubjectAnswer.GetStopperTime(lCurTopic);

                                lCellVal = inSubjectAnswer.IsNullAnswer && !inIgnoreIsNull || (lNumVal == -1) ?
                                    inQues.MissingValue : (object)lNumVal;

                                SetCell(lCellVal, typeof(double));
                            }
                            catch { }
                            mCurrCol++;
                            try
                            {
                                if (!SetCommentValue(inQues, inSubjectAnswer, lCurTopic))
                                {
                                    mCurrCol--;
                                }
                            }
                            catch { }
                            mCurrCol++;
                            lCurTopic++;
                        }
                    }
                    break;

                case eQuestionType.eqtAmerican:
                    // Separate coding gives one coded cell per active answer, matching the
                    // header's goto into the multi choice coded titles.
                    if (inQues.CodeAnsSepartly || AlwaysCodeAmericanSeperatly)
                    {
                        Answer lAnsterAtEnd = null;
                        int lSelId = -1; 
                        try
                        {
                            // A null answer gives no selection unless inIgnoreIsNull is set, and
                            // an empty answer also gives none.
                            if (!inSubjectAnswer.IsNullAnswer || inIgnoreIsNull)
                            { 
                                if (!inSubjectAnswer.IsEmpty())
                                {
                                    Answer lSelcetedAns;
                                    // An unknown id leaves lSelcetedAns null. The catch then
                                    // leaves lSelId at -1, and every answer column gets the
                                    // missing value.
                                    inQues.Answers.FindByID(inSubjectAnswer.IDAnswer, inSubjectAnswer.ScaleID, out lSelcetedAns);
                                    
                                    lSelId= lSelcetedAns.ID;
                                }
                            }
                        }
                        catch { }

                        foreach (Answer lAnswer in inQues.Answers)
                        {
                            if (lAnswer.IsActive)
                            {
                                try
                                {
                                    // With no selection, every answer cell gets the missing value
                                    // instead of the unchecked code.
                                    if (lSelId == -1)
                                    {
                                        lCellVal = inQues.MissingValue;
                                        SetCell(lCellVal, typeof(double));
                                    }
                                    else
                                    {
                                        // Example: the selected answer gets CodingChecked and all
                                        // other active answers CodingUnChecked.
                                        lCellVal = lAnswer.ID == lSelId ? lAnswer.CodingChecked.ToString() : lAnswer.CodingUnChecked.ToString();
                                        SetCell(lCellVal, typeof(double));
                                    }
                                }
                                catch { }
                                mCurrCol++;
                                try
                                {
                                    if (lAnswer.IsOtherSpecify && !GetIsDoNotExpOtherSpec())
                                    {
                                        if (inQues.OtherSpecAtEnd)
                                        {
                                            lAnsterAtEnd = lAnswer;
                                            // Cancels the increment below; the deferred cell is
                                            // written after the loop.
                                            mCurrCol--;
                                        }
                                        else
                                        {
                                            if (lSelId == lAnswer.ID)
                                            {
                                                lCellVal = inSubjectAnswer.AdditionalText;
                                                SetCell(lCellVal, inQues.OnlyNumericInput || inQues.OnlyIntegerInput ? typeof(double) : typeof(string));
                                            }
                                            else
                                            {
                                                SetCell(string.Empty, inQues.OnlyNumericInput || inQues.OnlyIntegerInput ? typeof(double) : typeof(string));
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // This answer has no other-specify cell, so the increment
                                        // below is cancelled.
                                        mCurrCol--;
                                    }
                                }
                                catch { }
                                mCurrCol++;
                            }
                        }

                        if (lAnsterAtEnd != null)
                        {
                            if (!GetIsDoNotExpOtherSpec())
                            {
                                if (lSelId == lAnsterAtEnd.ID)
                                {
                                    lCellVal = inSubjectAnswer.AdditionalText;
                                    SetCell(lCellVal, inQues.OnlyNumericInput || inQues.OnlyIntegerInput ? typeof(double) : typeof(string));
                                }
                                else
                                {
                                    SetCell(string.Empty, inQues.OnlyNumericInput || inQues.OnlyIntegerInput ? typeof(double) : typeof(string));
                                }
                                mCurrCol++;
                            }
                        }

                        try
                        {
                            // Comment cell last, as in the header.
                            if (SetCommentValue(inQues, inSubjectAnswer))
                            { mCurrCol++; }
                        }
                        catch { }
                        break;
                    }

                    // Shared layout: one code cell, then an optional other-specify cell, then an
                    // optional comment cell. This matches the non-separate SingleChoice header.
                    bool lAnsIsOtherSpec = false;
                    // Chooses the type hint: string when text or special coding is used, double
                    // otherwise.
                    bool lAsText = false;

                    Answer lAnswr;
                    try
                    {
                        // A null answer without inIgnoreIsNull, or an empty answer, exports the
                        // missing value.
                        if ((inSubjectAnswer.IsNullAnswer && !inIgnoreIsNull) || inSubjectAnswer.IsEmpty())
                        {
                            lCellVal = inQues.MissingValue;
                        }
                        else
                        {
                            inQues.Answers.FindByID(inSubjectAnswer.IDAnswer, inSubjectAnswer.ScaleID, out lAnswr);
                            // An id that is not found leaves lCellVal null, so a null value is
                            // written with a double type hint.
                            if (lAnswr != null)
                            {
                                // Codeless or special-coded questions are exported as text.
                                // Special coding values map to the answer text, an empty cell, or
                                // the coding as a string.
                                if ((inQues.ExportAsText && mSupportExportAsText) || inQues.IsSpecialCodedAnswers()) //need to render as text if survey is codeless or using special answers from pocket xml.
                                {
                                    lAsText = true;
                                    if ((inQues.ExportAsText && mSupportExportAsText) || lAnswr.Coding == Answer.sCodingAnswerTextValue)
                                    {
                                        lCellVal = Question.GetAnswerText(mTextType, lAnswr, string.Empty, false);
                                    }
                                    else if (lAnswr.Coding == Answer.sCodingEmptyValue)
                                    {
                                        lCellVal = string.Empty;
                                    }
                                    else
                                    {
                                        lCellVal = lAnswr.Coding.ToString();
                                    }
                                }
                                else
                                {
                                    // Plain numeric coding is written as a double.
                                    lCellVal = (double)lAnswr.Coding;
                                }

                                if (lAnswr.IsOtherSpecify)
                                {
                                    lAnsIsOtherSpec = true;
                                }
                            }
                        }
                        SetCell(lCellVal, lAsText ? typeof(string) : typeof(double));
                    }
                    catch { }
                    mCurrCol++;
                    try
                    {
                        // If the question has an other-specify column, it gets a cell here (empty
                        // when the chosen answer is not other-specify). If it has none, the column
                        // is cancelled.
                        if ((lAnsIsOtherSpec || inQues.HasOtherSpecify) && !GetIsDoNotExpOtherSpec())
                        {
                            if (lAnsIsOtherSpec)
                            {
                                SetCell(inSubjectAnswer.AdditionalText, inQues.OnlyNumericInput || inQues.OnlyIntegerInput ? typeof(double) : typeof(string));
                            }
                            else
                            {
                                SetCell(string.Empty, inQues.OnlyNumericInput || inQues.OnlyIntegerInput ? typeof(double) : typeof(string));
                            }
                        }
                        else
                        {
                            //the survey doesnt have a Other Specify Answer choice so we need to remove it.
                            mCurrCol--;
                        }
                    }
                    catch { }
                    mCurrCol++;
                    try
                    {
                        // Optional comment cell after the code and other-specify cells.
                        lSetCell = SetCommentValue(inQues, inSubjectAnswer);
                    }
                    catch { }
                    if (lSetCell)
                    { mCurrCol++; }
                    break;
                    // render a cell number for each topic
                    for (i = 0; i < inQues.Topics.Count; i++)
                    {
                        if (!inQues.Topics[i].IsActive)
                        {
                            continue;
                        }
                        string[] lSinglGridValues = new string[] { "Not Found", "Found", "Found With Help"};
                        try
                        {
                            lCellVal = inQues.MissingValue;
                            if (!(inSubjectAnswer.IsNullAnswer && !inIgnoreIsNull))
                            {
                                switch (inSubjectAnswer.ChoicesIDs[i])
                                {
                                    case (int)eSingleGridValues.NotFound:
                                        // Right-to-left questions get fixed RTL-language labels;
                                        // other questions get the English labels.
                                        lCellVal = inQues.EffectiveRTL ? "לא נמצא" : lSinglGridValues[0];
                                        break;
                                    case (int)eSingleGridValues.Found:
                                        lCellVal = inQues.EffectiveRTL ? "נמצא" : lSinglGridValues[1];
                                        break;
                                    case (int)eSingleGridValues.FoundWithHelp:
                                        lCellVal = inQues.EffectiveRTL ? "נמצא עם עזרה" : lSinglGridValues[2];
                                        break;
                                }
                            }

                            SetCell(lCellVal, typeof(string));
                        }
                        catch { }
                        mCurrCol++;
                        try
                        {
                            if (!SetCommentValue(inQues, inSubjectAnswer, i))
                            {
                                mCurrCol--;
                            }
                        }
                        catch { }
                        mCurrCol++;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Formats a date answer by eDateTimeFormat. DateTime.MinValue means no value and returns
        /// an empty string. A time span uses fixed 24-hour patterns; other times follow the current
        /// culture.
        /// </summary>
        protected virtual string FormatDateTime(DateTime inDateTime, eDateTimeFormat inFormat, bool inHasSeconds, bool inIsSpan)
        {
            string lRes = string.Empty;
            if (inDateTime != DateTime.MinValue)
            {
                // Format values without a case, and DateTime.MinValue, return an empty string.
                switch (inFormat)
                {
                    // Short date pattern of the current culture.
                    case eDateTimeFormat.OnlyDate:
                        lRes = inDateTime.ToShortDateString();
                        break;
                    case eDateTimeFormat.OnlyTime:
                        if (inIsSpan)
                        {
                            // HH is a 24-hour field, so a span of 14 hours and 5 minutes shows as
                            // 14:05 instead of a clock time.
                            lRes = inHasSeconds ? inDateTime.ToString("HH:mm:ss") : inDateTime.ToString("HH:mm");
                        }
                        else
                        {
                            // Culture time patterns, which may use a 12-hour clock.
                            lRes = inHasSeconds ? inDateTime.ToLongTimeString() : inDateTime.ToShortTimeString();
                        }
                        break;
                    case eDateTimeFormat.DateAndTime:
                        // The current culture's default date and time text.
                        lRes = inDateTime.ToString();
                        break;
                }
            }
            return lRes;
        }

        /// <summary>
        /// An empty or whitespace-only answer, or a null answer (unless inIgnoreIsNull is set),
        /// becomes inMissingValue.
        /// </summary>
        private string GetSubjectAnswer(SubjectAnswer inAnswer, bool inIgnoreIsNull, string inMissingValue)
        {
            // A null text answer counts as empty. Example: "  " trims to empty and returns
            // inMissingValue.
            string lTextAnswer = inAnswer.TextAnswer != null ? inAnswer.TextAnswer.Trim() : string.Empty;
            if (lTextAnswer == string.Empty || (inAnswer.IsNullAnswer && !inIgnoreIsNull))
            {
                lTextAnswer = inMissingValue;
            }
            return lTextAnswer;
        }

        /// <summary>
        /// Single comment for the whole answer, taken from AnswerComment.
        /// </summary>
        private bool SetCommentValue(Question inQues, SubjectAnswer inAnswer)
        {
            return SetCommentValue(inQues, inAnswer, 0, false);
        }

        /// <summary>
        /// Per-topic comment taken from AdditonalComments at inIndex.
        /// </summary>
        private bool SetCommentValue(Question inQues, SubjectAnswer inAnswer, int inIndex)
        {
            return SetCommentValue(inQues, inAnswer, inIndex, true);
        }

        /// <summary>
        /// Returns true whenever the question shows comments, even if writing failed, because the
        /// caller must still advance past the comment column. With inMultiComment, the comment is
        /// taken by topic index, and an out-of-range index writes an empty cell.
        /// </summary>
        private bool SetCommentValue(Question inQues, SubjectAnswer inAnswer, int inIndex, bool inMultiComment)
        {
            bool lSetCell = false;
            try
            {
                if (inQues.ShowAddComment)
                {
                    lSetCell = true;
                    if (!inMultiComment)
                    {
                        if (!SetCommentValue(inAnswer.AnswerComment, typeof(string)))
                        {
                        }
                    }
                    else if (inIndex >= 0 && inIndex < inAnswer.AdditonalComments.Length)
                    {
                        if (!SetCommentValue(inAnswer.AdditonalComments[inIndex], typeof(string)))
                        {
                        }
                    }
                    else
                    {
                        SetCommentValue(string.Empty, typeof(string));
                    }
                }
            }
            catch { }
            return lSetCell;
        }

        /// <summary>
        /// Reports false if SetCell throws; the callers here do not act on the result.
        /// </summary>
        private bool SetCommentValue(string inComment, Type inType)
        {
            bool lOk = false;
            try
            {
                SetCell(inComment, inType);
                lOk = true;
            }
            catch 
            { }
            return lOk;
        }

        /// <summary>
        /// Passes a null type hint, leaving the cell type to the subclass.
        /// </summary>
        private bool SetIntervalColumn(string inIntervals)
        {
            bool lOk = false;
            try
            {
                SetCell(inIntervals, null);
                lOk = true;
            }
            catch { }
            return lOk;
        }

        /// <summary>
        /// A null value becomes "-". This writes one cell but does not advance mCurrCol; the caller
        /// does.
        /// </summary>
        protected virtual void RenderSubjectProp(object inValue, SubjStoreFieldPair inFieldPair)
        {
            string lCellVal = "-";
            try
            {
                lCellVal = inValue != null ? inValue.ToString() : "-";
                SetCell(lCellVal, typeof(string));
            }
            catch { }
        }

		/// <summary>
		/// Hooks around a subject's store cells, called only when a store field list exists.
		/// </summary>
		protected virtual void StartSubjectStoreFields()
		{

		}
		protected virtual void EndSubjectStoreFields()
		{

		}
		
        /// <summary>
        /// Writes store field cells whenever the field list exists, as the header does. Without
        /// stores, every field gets an empty value.
        /// </summary>
        private void RenderSubjectStoreFields(Subject inSubject)
		{
			bool lFound = false;
			// No field list means no store titles and no store cells.
			if (mExportProps[typeof(SubjStoreFieldPair[])] != null)
			{
				SubjStoreFieldPair[] lFieldPairs = (SubjStoreFieldPair[])mExportProps[typeof(SubjStoreFieldPair[])];
				if (mExportProps[typeof(ResultsSubjStore[])] != null)
				{
                    StartSubjectStoreFields();
					// there are subject stores to export
					ResultsSubjStore[] lStores = (ResultsSubjStore[])mExportProps[typeof(ResultsSubjStore[])];

					foreach (ResultsSubjStore lStore in lStores)
					{
						// find the store and substore for the subject
						if (lStore.StoreID == inSubject.SubjStoreID && lStore.SubStoreID == inSubject.SubSubjStoreID)
						{
							foreach(SubjStoreFieldPair lFieldPair in lFieldPairs)
							{
								// Values are looked up by the subject's UserUnique and the field's
								// store name.
								object lVal = lStore.GetValue(inSubject.UserUnique, lFieldPair.StoreFieldName);
								RenderSubjectProp(lVal, lFieldPair);
								mCurrCol++;
							}
							lFound = true;
							break;
						}
					}
					// no SubjStore was found set the empty column value
					if (!lFound)
					{
						// Without a matching store, each field still gets a "-" cell, keeping the
						// count equal to the titles.
						for (int i = 0; i < lFieldPairs.Length; i++)
						{
							RenderSubjectProp(null, lFieldPairs[i]);
							mCurrCol++;
						}
					}
                    EndSubjectStoreFields();
				}
				else
				{
                    StartSubjectStoreFields();
					for (int i = 0; i < lFieldPairs.Length; i++)
					{
						RenderSubjectProp(null, lFieldPairs[i]);
						mCurrCol++;
					}
                    EndSubjectStoreFields();
				}
			}
		}

        /// <summary>
        /// Like RenderSubjectProp: null becomes "-" and the caller advances the column.
        /// </summary>
        protected virtual void RenderLocationProp(object inValue, LocationFieldPair inFieldPair)
        {
            string lCellVal = "-";
            try
            {
                lCellVal = inValue != null ? inValue.ToString() : "-";
                SetCell(lCellVal, typeof(string));
            }
            catch { }
        }

        protected virtual void StartLocationFields()
        {

        }
        protected virtual void EndLocationFields()
        {

        }

        /// <summary>
        /// Same shape as RenderSubjectStoreFields. Stores match on LocationStoreID as a string and
        /// values are looked up by LocationID as a string; no match or no stores gives "-" in every
        /// field.
        /// </summary>
        private void RenderLocationFields(Subject inSubject)
        {
            bool lFound = false;
            if (mExportProps[typeof(LocationFieldPair[])] != null)
            {
                LocationFieldPair[] lFieldPairs = (LocationFieldPair[])mExportProps[typeof(LocationFieldPair[])];
                if (mExportProps[typeof(LocationStore[])] != null)
                {
                    StartLocationFields();
                    // there are subject stores to export
                    LocationStore[] lStores = (LocationStore[])mExportProps[typeof(LocationStore[])];

                    foreach (LocationStore lStore in lStores)
                    {
                        // find the store and substore for the subject
                        if (lStore.SubStoreID == inSubject.LocationStoreID.ToString())
                        {
                            foreach (LocationFieldPair lFieldPair in lFieldPairs)
                            {
                                object lVal = lStore.GetValue(inSubject.LocationID.ToString(), lFieldPair.StoreFieldName);
                                RenderLocationProp(lVal, lFieldPair);
                                mCurrCol++;
                            }
                            lFound = true;
                            break;
                        }
                    }
                    // no SubjStore was found set the empty column value
                    if (!lFound)
                    {
                        for (int i = 0; i < lFieldPairs.Length; i++)
                        {
                            RenderLocationProp(null, lFieldPairs[i]);
                            mCurrCol++;
                        }
                    }
                    EndLocationFields();
                }
                else
                {
                    StartLocationFields();
                    for (int i = 0; i < lFieldPairs.Length; i++)
                    {
                        RenderLocationProp(null, lFieldPairs[i]);
                        mCurrCol++;
                    }
                    EndLocationFields();
                }
            }
        }

        /// <summary>
        /// Caches lookups by id, including ones that found nothing, so a missing question is looked
        /// up only once.
        /// </summary>
        private Question GetQuestionById(Survey inSurvey, int inQuestionId)
        {
            Question lQues;
            if (!mQuestions.TryGetValue(inQuestionId, out lQues))
            {
                lQues = inSurvey.Questions.GetQuestionByID(inQuestionId);
                // Null results are stored too, so the survey is not asked again for that id.
                mQuestions.Add(inQuestionId, lQues);
            }
            return lQues;
        }
        /// <summary>
        /// True selects the flat column-array layout. The option must be present as a bool or the
        /// unboxing throws.
        /// </summary>
        protected bool FlatChapters
        {
            get
            {
                return (bool)mExportProps[eExportOptions.FlatChapterHierarchy.ToString()];
            }
        }

        /// <summary>
        /// Runs a whole export: header row, one row per subject, then optional attachments and
        /// attachment list. Progress goes from 70 to 100. Returns false on cancel or on a save
        /// failure, and in that case the output file is deleted.
        /// </summary>
        public bool ExportFromProvider(IExportProgressViewer inProgressViewer, IExportDataProvider inDataProvider, string inFileName, HybridDictionary inExportProps)
        {
            // The survey and subject ids come from the provider; the ids feed the subject count
            // and the attachment lookups.
            mSurvey = inDataProvider.GetSurvey();
            int[] lSubjIDs = inDataProvider.GetSubjectIDs();

            bool lOk = false;
            bool lContinue = true;

            mFileName = inFileName;

            new Subjects();
            // Options must be assigned before anything reads them, including GetBaseColTitleFormat
            // and FlatChapters.
            mExportProps = inExportProps;

            // These option keys are unboxed directly, so they must be present with the right type
            // or an exception is thrown.
            mTextType = (eTextType)(int)mExportProps[eExportOptions.TextType.ToString()];
            
			// Column array of question ids and encoded extra and score ids, read with a direct
			// cast.
			int[] lColsArray = (int[])mExportProps[eExportPropsKeys.ColsArray.ToString()];
            try
			{                                                                        
                if (inProgressViewer != null)
                {
                    inProgressViewer.ProgressMade(70);
                    inProgressViewer.StatusChanged("Starting to export results.");

                }
                
                // Resets the subclass document before any header or row is written.
                ResetDocument();
                // Non-QA scores; score entries in the column array index into this array in the
                // header and in every row.
                Score[] lScores = mSurvey.Scores.GetNonQAScores();

				mSubjectCount = lSubjIDs.Length;

                mSurveyors = inDataProvider.GetSurveyors();

                // Loads the attachment table before rendering when a subclass asked for it.
                if (mExportSubjectAttachments)
                {
                    GetAttachTable(mSurvey.ID, lSubjIDs);
                }

                // The IgnoreIsNull option becomes the inIgnoreIsNull argument of every cell
                // renderer.
                bool lRenderOpenTexts = (bool)mExportProps[eExportOptions.IgnoreIsNull.ToString()];
                bool lRenderByChapters = !FlatChapters;
                // Denominator for progress only; rows are driven by HasNextSubject, not by this
                // count.
                int lSubjectCount = inDataProvider.GetSubjectIDs().Length;
                // Rows take 30 points of progress, or 20 when attachments are also exported.
                // Example: 5 of 10 subjects with 30 gives 70 + 15 = 85.
                int lResultsPercent = 30;
                if ((bool)mExportProps[eResultsOptions.ExportResultAttachments.ToString()] || (bool)mExportProps[eResultsOptions.ExportResultAttachmentList.ToString()])
                {
                    lResultsPercent = 20;
                }
                if (!lRenderByChapters)
                {
                    RenderTitleRowByQuestions(mSurvey, lColsArray, lScores);
                    int j = 0;
                    int lCurrPercent;
                    while (inDataProvider.HasNextSubject())
                    {
                        RenderSubjectByQuestions(inDataProvider, mSurvey, lColsArray, lScores, lRenderOpenTexts);
                        // Pre-increment: after the first of 4 subjects with 30 points, progress is
                        // 70 + 7 = 77, since 7.5 is truncated.
                        lCurrPercent = 70 + (int)((++j / (double)lSubjectCount) * lResultsPercent);
                        if (inProgressViewer != null)
                        {
                            inProgressViewer.ProgressMade(lCurrPercent);
                            inProgressViewer.StatusChanged("Exported " + j + " results out of " + lSubjectCount + ".");
                            // Cancel is only recorded. The loop still renders the remaining
                            // subjects, and it only blocks the attachment steps and the final
                            // result.
                            if (inProgressViewer.CancelClicked())
                            {
                                lContinue = false;
                            }
                        }
                    }
                }
                else
                {
                    // Questions are grouped by chapter before the header, so the header and every
                    // row walk the same grouping.
                    Dictionary<Chapter, List<Question>> lChapters = ColsArrayToChapterDictionary(mSurvey, lColsArray);
                    RenderTitleRowByChapters(mSurvey, lColsArray, lScores, lChapters);
                    int j = 0;
                    int lCurrPercent = 70;
                    while (inDataProvider.HasNextSubject())
                    {
                        RenderSubjectByChapters(lChapters, inDataProvider, mSurvey, lColsArray, lScores, lRenderOpenTexts);
                        lCurrPercent = 70 + (int)((++j / (double)lSubjectCount) * lResultsPercent);
                        if (inProgressViewer != null)
                        {
                            inProgressViewer.ProgressMade(lCurrPercent);
                            inProgressViewer.StatusChanged("Exported " + j + " results out of " + lSubjectCount + ".");
                            if (inProgressViewer.CancelClicked())
                            {
                                lContinue = false;
                            }
                        }
                    }
                }

                // Attachment files are saved only when the rows were not cancelled.
                if ((bool)mExportProps[eResultsOptions.ExportResultAttachments.ToString()])
                {
                    if (lContinue)
                    {
                        if (inProgressViewer != null)
                        {
                            inProgressViewer.StatusChanged("Exporting survey result attachments...");
                        }
                        // ExportAttachments returns true or throws. An exception goes to the
                        // finally block with lOk still false, so the output file is deleted.
                        lContinue = ExportAttachments(mSurvey.ID, lSubjIDs, (bool)mExportProps[eExportOptions.OverrideAttachmentFiles.ToString()]);
                    }
                }

                if ((bool)mExportProps[eResultsOptions.ExportResultAttachmentList.ToString()])
                {
                    if (lContinue)
                    {
                        if (inProgressViewer != null)
                        {
                            inProgressViewer.StatusChanged("Exporting survey attachments list...");
                        }
                        // A false result here also makes the whole export return false and deletes
                        // the output file.
                        lContinue = ExportAttachmentList(mSurvey.ID, lSubjIDs);
                    }
                }

                if (inProgressViewer != null)
                {
                    if (lContinue)
                    {
                        // 100 is reported only when nothing was cancelled or failed.
                        inProgressViewer.ProgressMade(100);
                        inProgressViewer.StatusChanged("Export completed, saving export to file...");
                    }                    
                }

                // Reached only when no exception was thrown above.
                inDataProvider.Close();
                // A cancel at any step makes the result false.
                lOk = lContinue;
            } 
			catch(NotSupportedException ex)
			{
				ex.ToString();
				throw;
			}
            catch (Exception)
            {
                throw;
            }
            finally
            {
                try
                {
                    // The document is always saved and closed, even after an exception. A failed
                    // save turns the result into false, so the file below is removed.
                    SaveAndCloseDocument();
                    if (inProgressViewer != null)
                    {
                        inProgressViewer.StatusChanged("Done.");
                    }
                }
                catch { lOk = false; }

                // A cancel, a failed attachment step, an exception or a failed save all arrive
                // here with lOk false.
                if (!lOk)
                {
                    try
                    {
                        System.IO.File.Delete(inFileName);
                    }
                    catch { } // in case of an error export file is deleted.
                }
            }
            return lOk;
        }

        /// <summary>
        /// Groups exportable question ids by chapter, in array order, ignoring iterations.
        /// Duplicate ids are filtered the same way as in the headers.
        /// </summary>
        private Dictionary<Chapter, List<Question>> ColsArrayToChapterDictionary(Survey inSurvey, int[] mColsArray)
        {
            Dictionary<Chapter, List<Question>> lRes = new Dictionary<Chapter, List<Question>>();
            
            //we dont care about iteration we just need questions instances and chapters
            int j = 0;
            foreach (int lColID in mColsArray)
			{
                if (ShouldRenderCol(mColsArray, lColID, j))
                {
                    if (lColID >= 0)  // question col
                    {
                        Question lQues = GetQuestionById(inSurvey, lColID);
                        if (GetIsToExport(lQues))
                        {
                            Chapter lChapter = lQues.Chapter;
                            if (!lRes.ContainsKey(lChapter))
                            {
                                lRes.Add(lChapter, new List<Question>());
                            }
                            lRes[lChapter].Add(lQues);
                        }
                    }
                }
                j++;
            }
            return lRes;
        }

        /// <summary>
        /// Row for the chapter export: store and location cells, then extra and score columns in
        /// array order, then the chapter tree. This mirrors RenderTitleRowByChapters.
        /// </summary>
        private void RenderSubjectByChapters(Dictionary<Chapter, List<Question>> chapterQuestions,
            IExportDataProvider inDataProvider, Survey inSurvey, int[] mColsArray, Score[] scores, bool igonreIsNull)
        {
            // Takes the next subject from the provider; ExportFromProvider checks HasNextSubject
            // before each call.
            Subject lSubj = inDataProvider.GetNextSubject();
            StartSubject(lSubj.ID);
            RenderSubjectStoreFields(lSubj);
            RenderLocationFields(lSubj);
            int i = 0;
            foreach (int lColID in mColsArray)
            {
                if (ShouldRenderCol(mColsArray, lColID, i))
                {
                    if (lColID <= (int)SurveyXmlConstants.SpecialColValue.kExtra)
                    {
                        int lExtraCol = lColID / (int)SurveyXmlConstants.SpecialColValue.kExtra - 1;
                        if (lExtraCol < (int)eExtraColumns.Last)  // there is "nonames" we do not want to render
                        {
                            eExtraColumns lecolid = (eExtraColumns)lExtraCol;
                            RenderSubjectExtraCol(inSurvey, lecolid, lSubj);
                        }
                        else
                        {
                            int lScoreCol = lExtraCol - (int)eExtraColumns.Last;
                            // The provider supplies the score value; false means the subject has
                            // none.
                            decimal lScoreVal = 0;
                            // A score with no value still writes an empty cell, so the columns
                            // stay aligned.
                            if (inDataProvider.GetScoreValue(scores[lScoreCol], lSubj, out lScoreVal))
                            {
                                RenderSubjectScoreCol(scores[lScoreCol], lScoreVal);
                            }
                            else
                            {
                                RenderSubjectScoreCol(scores[lScoreCol], null);
                            }
                        }
                    }
                }
                i++;
            }

            // Question cells follow the chapter tree with the same grouping the header used,
            // starting outside any iteration.
            RenderChaptersRecursive(inSurvey.RootChapter, lSubj, chapterQuestions, inDataProvider, inSurvey, igonreIsNull, -1);

            EndSubject(lSubj.ID);
        }

        /// <summary>
        /// Mirrors RenderChaptersHeadersRecursive. Each chapter and iteration gets a StartChapter
        /// and EndChapter pair around its questions and sub-chapters.
        /// </summary>
        private void RenderChaptersRecursive(Chapter inChapter, Subject inSubj, Dictionary<Chapter, List<Question>> inChapterQuestions, 
            IExportDataProvider inDataProvider, Survey inSurvey, bool inIgonreIsNull, int inCurrIteration)
        {
            string lIterationName = String.Empty;
            // A plain chapter inside an iteration is announced with its iterated ancestor's
            // chapter-title name.
            if (inCurrIteration != -1)
            {
                lIterationName = GetIterationNameForChapterTitle(inChapter.GetIterationChapter(), inCurrIteration);
            }

            bool hasQuesAtChapter = inChapterQuestions.ContainsKey(inChapter);
            // As in the header walk, an iterated chapter uses its own iterations and ignores
            // inCurrIteration.
            if (inChapter.HasIteration)
            {
                foreach (int lIterEach in inChapter.GetIterations())
                {
                    lIterationName = GetIterationNameForChapterTitle(inChapter, lIterEach);

                    StartChapter(inChapter, lIterationName, lIterEach);
                    if (hasQuesAtChapter)
                    {
                        foreach (Question lQues in inChapterQuestions[inChapter])
                        {
                            if (GetIsToExport(lQues))
                            {
                                // Answers are fetched per iteration index; outside iterations the
                                // overload without an index is used.
                                SubjectAnswer lSubjAnswer = inDataProvider.GetSubjectAnswer(lQues, inSubj, inIgonreIsNull, lIterEach);
                                DoRenderSubjectAnswer(lQues, lSubjAnswer, inIgonreIsNull, lIterEach);
                            }
                        }
                    }
                    foreach (Chapter lChapter in inChapter.Chapters)
                    {
                        RenderChaptersRecursive(lChapter, inSubj, inChapterQuestions, inDataProvider, inSurvey, inIgonreIsNull, lIterEach);
                    }
                    EndChapter(inChapter, lIterationName, lIterEach);
                }
            }
            else
            {
                if (inCurrIteration != -1)
                {
                    StartChapter(inChapter, lIterationName, inCurrIteration);

                    if (hasQuesAtChapter)
                    {
                        foreach (Question lQues in inChapterQuestions[inChapter])
                        {
                            if (GetIsToExport(lQues))
                            {
                                SubjectAnswer lSubjAnswer = inDataProvider.GetSubjectAnswer(lQues, inSubj, inIgonreIsNull, inCurrIteration);
                                DoRenderSubjectAnswer(lQues, lSubjAnswer, inIgonreIsNull, inCurrIteration);
                            }
                        }
                    }

                    foreach (Chapter lChapter in inChapter.Chapters)
                    {
                        RenderChaptersRecursive(lChapter, inSubj, inChapterQuestions, inDataProvider, inSurvey, inIgonreIsNull, inCurrIteration);
                    }
                    EndChapter(inChapter, lIterationName, inCurrIteration);
                }
                else // inCurrIteration == -1
                {
                    StartChapter(inChapter, string.Empty, -1);
                    if (hasQuesAtChapter)
                    {
                        foreach (Question lQues in inChapterQuestions[inChapter])
                        {
                            if (GetIsToExport(lQues))
                            {
                                SubjectAnswer lSubjAnswer = inDataProvider.GetSubjectAnswer(lQues, inSubj, inIgonreIsNull);
                                DoRenderSubjectAnswer(lQues, lSubjAnswer, inIgonreIsNull, -1);
                            }
                        }
                    }

                    foreach (Chapter lChapter in inChapter.Chapters)
                    {
                        RenderChaptersRecursive(lChapter, inSubj, inChapterQuestions, inDataProvider, inSurvey, inIgonreIsNull, -1);
                    }
                    EndChapter(inChapter, string.Empty, -1);
                }
            }
        }

        /// <summary>
        /// Row for the flat export. It follows the column array like RenderTitleRowByQuestions. The
        /// root chapter is opened before the first question column and closed at the end.
        /// </summary>
        private void RenderSubjectByQuestions(IExportDataProvider inDataProvider, Survey inSurvey, int[] mColsArray, Score[] scores, bool igonreIsNull)
        {
            Subject lSubj = inDataProvider.GetNextSubject();
            StartSubject(lSubj.ID);
            RenderSubjectStoreFields(lSubj);
            RenderLocationFields(lSubj);
            int j = 0;
            // The root chapter is opened lazily, at most once per row, when the first question
            // entry is reached.
            bool lOpenedChapter = false;
            foreach (int lColID in mColsArray)
			{
                if (ShouldRenderCol(mColsArray, lColID, j))
                {
                    if (lColID <= (int)SurveyXmlConstants.SpecialColValue.kExtra)
                    {
                        int lExtraCol = lColID / (int)SurveyXmlConstants.SpecialColValue.kExtra - 1;
                        if (lExtraCol < (int)eExtraColumns.Last)  // there is "nonames" we do not want to render
                        {
                            eExtraColumns lecolid = (eExtraColumns)lExtraCol;
                            RenderSubjectExtraCol(inSurvey, lecolid, lSubj);
                        }
                        else
                        {
                            int lScoreCol = lExtraCol - (int)eExtraColumns.Last;
                            decimal lScoreVal = 0;
                            if (inDataProvider.GetScoreValue(scores[lScoreCol], lSubj, out lScoreVal))
                            {
                                RenderSubjectScoreCol(scores[lScoreCol], lScoreVal);
                            }
                            else
                            {
                                RenderSubjectScoreCol(scores[lScoreCol], null);
                            }
                        }

                    }
                    else if (lColID >= 0)
                    {
                        if (!lOpenedChapter)
                        {
                            StartChapter(inSurvey.RootChapter, string.Empty, -1);
                            lOpenedChapter = true;
                        }
                        // Uses the cached lookup, unlike the flat header, with the same result for
                        // the same id.
                        Question lQues = GetQuestionById(inSurvey, lColID);
                        if (GetIsToExport(lQues))
                        {
                            if (lQues.Chapter.GetIterationChapter() != null)
                            {
                                Chapter lIterationChapter = lQues.Chapter.GetIterationChapter();
                                foreach (int lIterationIdx in lIterationChapter.GetIterations())
                                {
                                    // One answer per iteration of the nearest iterated chapter,
                                    // matching the per-iteration titles.
                                    SubjectAnswer lSubjAnswer = inDataProvider.GetSubjectAnswer(lQues, lSubj, igonreIsNull, lIterationIdx);
                                    DoRenderSubjectAnswer(lQues, lSubjAnswer, igonreIsNull, lIterationIdx);
                                    
                                }
                            }
                            else
                            {
                                SubjectAnswer lSubjAnswer = inDataProvider.GetSubjectAnswer(lQues, lSubj, igonreIsNull);
                                DoRenderSubjectAnswer(lQues, lSubjAnswer, igonreIsNull, -1);
                            }
                        }
                    }
                }
                j++;
            }

            // EndChapter is called even when no question column opened the chapter.
            EndChapter(inSurvey.RootChapter, string.Empty, -1);
            EndSubject(lSubj.ID);
        }


        /// <summary>
        /// Wraps the DataSet in an OldDataProvider and exports without a progress viewer.
        /// </summary>
        public bool Export(Survey inSurvey, DataSet inDataSet, int[] inSubjectIDs, string inFileName, HybridDictionary inExportProps)
        {
            OldDataProvider lProvider = new OldDataProvider(inDataSet, inSurvey, inSubjectIDs);
            return ExportFromProvider(null, lProvider, inFileName, inExportProps);
        }

        /// <summary>
        /// Reads the table named CompressedData from the DataSet and exports without a progress
        /// viewer.
        /// </summary>
        public bool ExportCompressed(Survey inSurvey, DataSet inDataSet, int[] inSubjectIDs, string inFileName, HybridDictionary inExportProps)
        {
            CompressedDataProvider lProvider = new CompressedDataProvider(inSurvey, inDataSet.Tables["CompressedData"], inSubjectIDs);
            
            return ExportFromProvider(null, lProvider, inFileName, inExportProps);
        }

        /// <summary>
        /// Reads results from XML text and forwards the progress viewer.
        /// </summary>
        public bool ExportFromXml(IExportProgressViewer inProgressViewer, Survey inSurvey, string xml, int[] inSubjectIDs, string inFileName, HybridDictionary inExportProps)
        {
            XmlDataProvider lProvider = new XmlDataProvider(xml, inSurvey, inSubjectIDs);
            return ExportFromProvider(inProgressViewer, lProvider, inFileName, inExportProps);
        }

        #region Attachments
        
        /// <summary>
        /// Saves answer attachments only, skipping result and non-answer attachments, as files
        /// named from subject id and name. A null service reply throws with the service's error
        /// message.
        /// </summary>
        private bool ExportAttachments(Guid inSurveyId, int[] subjectIDs, bool inOverrideFiles)
        {
            bool lOk = false;
            try
            {
                // Names with a counter: subject id, base name, counter part and extension.
                string lFullFileNameFormat = "{0}_{1}{2}{3}";
                // First candidate: subject id, underscore, base name and extension.
                string lExistFileNameFormat = "{0}_{1}{2}";
                string lSubjectID = string.Empty;
                string lBaseFileName = string.Empty;
                string lExt = string.Empty;
				string lFullFileName = string.Empty;
                string lFullPathName = string.Empty;
                int lFilesCount = 1;
                
                SurveyToGo.WebServices.Services.DBMain.ResultFilterWire lFilter = new SurveyToGo.WebServices.Services.DBMain.ResultFilterWire();
                lFilter.Mask = SurveyToGo.WebServices.Services.DBMain.eResultFilterMask.SubjectIDs;
                lFilter.SubjectIDs = subjectIDs;
                lFilter.SurveyID = inSurveyId;
                // The service call asks for the attachments of exactly these subjects in this
                // survey.
                SurveyToGo.WebServices.Services.DBMain.ResultAttachmentWireEx[] lSubjectAttachments = SurveyToGo.WebServices.DBMain.Service.GetResultAttachments(lFilter, true, null);

                if (lSubjectAttachments != null)
                {
					// Destination folder from options; a failure to create it is ignored here and
					// surfaces later when a file is written.
					string lDestFolder = (string)mExportProps[eResultsOptions.ResultAttachmentsDirectory.ToString()];
					try
					{
						if (!Directory.Exists(lDestFolder))
						{
							// Try to create the directory.
							Directory.CreateDirectory(lDestFolder);
						}
					}
					catch { }
                    // Paths written in this run. They keep two attachments with the same name from
                    // overwriting each other even when overriding existing files is allowed.
                    List<string> lCreatedFilesPaths = new List<string>();
                    foreach (SurveyToGo.WebServices.Services.DBMain.ResultAttachmentWireEx lCurrAttachment in lSubjectAttachments)
                    {
                        // Only answer attachments pass, since both flag bits must be clear.
                        if ((lCurrAttachment.Flags & (int)ServerClientEnums.eAttachmentFlags.isResultAttachment) == 0 &&
                            (lCurrAttachment.Flags & (int)ServerClientEnums.eAttachmentFlags.isNotAnswerAttachment) == 0)
                        {
                            // Name candidates are: "12_photo.jpg", then "12_photo_1.jpg",
                            // "12_photo_2.jpg", and so on. An empty base name gives "12_1.jpg".
                            lFilesCount = 0;
                            lSubjectID = lCurrAttachment.SubjectID.ToString();
                            byte[] lBytes = lCurrAttachment.Data;
							lBaseFileName = Path.GetFileNameWithoutExtension(lCurrAttachment.Name);
                            lExt = Path.HasExtension(lCurrAttachment.Name) ?
                            Path.GetExtension(lCurrAttachment.Name) : GetExtension(lCurrAttachment.Type);
                            do
                            {
								if (lFilesCount == 0)
                                {
									lFullFileName = string.Format(lExistFileNameFormat, lSubjectID, lBaseFileName, lExt);
                                }
                                else
                                {
									lFullFileName = string.Format(lFullFileNameFormat, lSubjectID, lBaseFileName, (lBaseFileName != string.Empty) ? "_" + lFilesCount.ToString() : lFilesCount.ToString(), lExt);
                                }

								lFullPathName = Path.Combine(lDestFolder, lFullFileName);
                                lFilesCount++;
                            }
                            while (File.Exists(lFullPathName) && (!inOverrideFiles || lCreatedFilesPaths.Contains(lFullPathName)));

                            lCreatedFilesPaths.Add(lFullPathName);
                            // Large or not-inlined data is fetched in parts. A partial file is
                            // deleted if fetching fails.
                            if (lCurrAttachment.DataTooBig || lCurrAttachment.Data == null)
                            {
                                bool lBigAttachOk = false;
                                // File.Create truncates any existing file at that path.
                                using (FileStream lBigAttachmentStream = File.Create(lFullPathName))
                                {
                                    lBigAttachOk = GetResultAttachment(lCurrAttachment.AttachID, lBigAttachmentStream);
                                }
                                if (!lBigAttachOk)
                                {
                                    try
                                    {
                                        System.IO.File.Delete(lFullPathName);
                                    }
                                    catch { }
                                }
                            }
                            else
                            {
                                // Inline data is written in one call, replacing any existing file.
                                System.IO.File.WriteAllBytes(lFullPathName, lBytes);
                            }
                        }
                    }
                    lOk = true;
                }
                else
                {
                    // A null reply turns into an exception carrying the service error message.
                    throw new Exception(SurveyToGo.WebServices.Assigner.AuthInfoHeader.ErrorMessage);
                }
            }
            catch (Exception lEx)
            {
                lEx.ToString();
                // Errors propagate to ExportFromProvider, which deletes the output file.
                throw;
            }
            return lOk;
        }

        /// <summary>
        /// Reads the attachment in 512000-byte parts until the service reports the last part. An
        /// empty part stops the loop and returns false.
        /// </summary>
        protected bool GetResultAttachment(int inAttachID, Stream ioStream)
        {
            bool lOk = false;
            try
            {
                bool lLast = false;
                // Advanced by the bytes actually received, so the next request continues where
                // this one ended.
                int lOffset = 0;
                lOk = true;
                while (lLast == false && lOk !=false)
                {
                    byte[] lBytes;
                    int lChunkSize;
                    // Requests at most 512000 bytes at the current offset; lLast reports whether
                    // this was the final part.
                    lBytes = SurveyToGo.WebServices.DBMain.Service.GetResultAttachmentPart(inAttachID, lOffset, 512000, out lChunkSize, out lLast);
                    if (lBytes != null && lBytes.Length > 0)
                    {
                        ioStream.Write(lBytes, 0, lBytes.Length);
                        lOffset += lBytes.Length;
                    }
                    else
                    {
                        lOk = false;
                    }
                }
            }
            catch
            {
                // Service or stream errors return false, and ExportAttachments then deletes the
                // partial file.
                lOk = false;
            }
            return lOk;
        }

        /// <summary>
        /// Writes CSV with commas between values. Values containing a comma, newline or quote are
        /// quoted, with inner quotes doubled. DBNull becomes an empty field. When inColumnIdx is
        /// given, only those columns are written, in that order. The writer is closed, which also
        /// closes inStream.
        /// </summary>
        public static void WriteToCSV(Stream inStream, DataTable inTable, bool inWithHeader, Encoding inEncoding, int[] inColumnIdx)
        {
            StreamWriter lStreamWriter = new StreamWriter(inStream, inEncoding);

            DataColumnCollection lColumns = inTable.Columns;
            bool lOnlyShow = false;
            // An index list selects and orders the output columns; null writes every column in
            // table order.
            if (inColumnIdx != null)
            {
                lOnlyShow = true;
            }
            int lColsCount = lOnlyShow ? inColumnIdx.Length : lColumns.Count;
            for (int i = 0; i < lColsCount; i++)
            {
                // Header names are written as they are, without quoting.
                lStreamWriter.Write(lColumns[lOnlyShow ? inColumnIdx[i] : i].ColumnName);
                if (i < lColsCount - 1)
                {
                    lStreamWriter.Write(",");
                }
            }
            lStreamWriter.WriteLine(string.Empty);

            DataRow lRow;
            int lRowCount = inTable.Rows.Count;

            int lColIdx;
            for (int i = 0; i < lRowCount; i++)
            {
                lRow = inTable.Rows[i];

                for (int j = 0; j < lColsCount; j++)
                {
                    lColIdx = lOnlyShow ? inColumnIdx[j] : j;
                    if (!Convert.IsDBNull(lRow[lColIdx]))
                    {
                        string lValue = lRow[lColIdx].ToString();

                        // Example: the value say "hi", ok is written as "say ""hi"", ok" inside
                        // quotes. A lone carriage return does not trigger quoting.
                        if (lValue.Contains(",") || lValue.Contains("\n") || lValue.Contains("\""))
                        {
                            lStreamWriter.Write('\"');
                            lStreamWriter.Write(lValue.Replace("\"", "\"\""));
                            lStreamWriter.Write('\"');
                        }
                        else
                        {
                            lStreamWriter.Write(lValue);
                        }
                    }
                    if (j < lColsCount - 1)
                    {
                        lStreamWriter.Write(",");
                    }
                }
                lStreamWriter.WriteLine(string.Empty);
            }
            lStreamWriter.Flush();
            lStreamWriter.Close();
        }

        /// <summary>
        /// Fetches the attachment table once and caches it, adding a 1-based question index and the
        /// question text. Both are 0 or empty when the question id is not positive or is unknown.
        /// </summary>
        protected DataTable GetAttachTable(Guid surveyId, int[] subjectIDs)
        {
            if (mAttachTable == null)
            {
                SurveyToGo.WebServices.Services.DBMain.ResultFilterWire lResFilterWire = new SurveyToGo.WebServices.Services.DBMain.ResultFilterWire();
                lResFilterWire.Mask = SurveyToGo.WebServices.Services.DBMain.eResultFilterMask.SubjectIDs;
                lResFilterWire.SubjectIDs = subjectIDs;
                lResFilterWire.SurveyID = surveyId;
                // Asks the service for bulk results for these subjects; only the
                // SubjectAttachments table of the reply is used.
                DataSet lDataSet = SurveyToGo.WebServices.DBMain.Service.GetBulkResultsParams(lResFilterWire, false,
                                                                                              true, false, false, false);
                if (lDataSet != null && lDataSet.Tables["SubjectAttachments"] != null)
                {
                    mAttachTable = lDataSet.Tables["SubjectAttachments"];

                    // The two columns are added to the returned table itself, once, since the
                    // table is cached.
                    int lQuestionIdxCol = mAttachTable.Columns.Add("QuestionIdx", typeof(int)).Ordinal;
                    int lQuestionTextCol = mAttachTable.Columns.Add("QuestionText", typeof(string)).Ordinal;
                    int lQuestionIDCol = mAttachTable.Columns.IndexOf("QuestionID");
                    int lIterationIndex = mAttachTable.Columns.IndexOf("IterationIdx");
                    // Without a QuestionID column the added columns stay empty.
                    if (lQuestionIDCol != -1)
                    {
                        int lQuestionIdx;
                        string lQuestionText;
                        int lQuestionID;
                        int lQuestionIteration;
                        foreach (DataRow lRow in mAttachTable.Rows)
                        {
                            lQuestionIdx = 0;
                            lQuestionText = String.Empty;
                            lQuestionID = (int)lRow[lQuestionIDCol];
                            lQuestionIteration = (int)lRow[lIterationIndex];
                            // Ids of 0 or below keep index 0 and empty text.
                            if (lQuestionID > 0)
                            {
                                Question lQuestion = mSurvey.Questions.GetQuestionByID(lQuestionID);
                                if (lQuestion != null)
                                {
                                    // mIdx is zero-based; the list shows it from 1.
                                    lQuestionIdx = lQuestion.mIdx + 1;
                                    lQuestionText = Question.GetQuestionText(mTextType, lQuestion, lQuestionIteration);
                                }
                            }
                            lRow[lQuestionIdxCol] = lQuestionIdx;
                            lRow[lQuestionTextCol] = lQuestionText;
                        }
                    }
                }
            }
            return mAttachTable;
        }

        /// <summary>
        /// Writes the attachment list as a workbook for .xls or .xlsx, or as ASCII CSV otherwise.
        /// Errors are swallowed and return false.
        /// </summary>
        private bool ExportAttachmentList(Guid surveyId, int[] subjectIDs)
        {
            bool lOk = false;

            FileStream outputStream = null;
            FileInfo lFileInfo = null;
            try
            {
                DataTable lDt = GetAttachTable(surveyId, subjectIDs);
                DataTable lXLSDataTable = null;
                if (lDt != null)
                {
                    // The path comes from options and its extension picks the format. The
                    // comparison is case-sensitive, so .XLS falls through to CSV.
                    lFileInfo = new FileInfo((string)mExportProps[eResultsOptions.ResultAttachmentListPath.ToString()]);
                    // Creates or truncates the file before any rows are prepared.
                    outputStream = File.Create(lFileInfo.FullName);

                    // Six columns in fixed order: subject id, question index, question text, name,
                    // timestamp and image URL. A missing column makes the lookup throw, which
                    // returns false.
                    List<int> lColsToRender = new List<int>();
                    lColsToRender.Add(lDt.Columns["SubjectID"].Ordinal);
                    lColsToRender.Add(lDt.Columns["QuestionIdx"].Ordinal);
                    lColsToRender.Add(lDt.Columns["QuestionText"].Ordinal);
                    lColsToRender.Add(lDt.Columns["Name"].Ordinal);
                    lColsToRender.Add(lDt.Columns["TimeStamp"].Ordinal);
                    lColsToRender.Add(lDt.Columns["ImageURL"].Ordinal);


                    // Both workbook extensions first copy only the chosen columns into a new
                    // table.
                    if (lFileInfo.Extension == ".xls")
                    {
                        lXLSDataTable = GetClonedDataTable(lDt, lColsToRender);
                        SPSGWrap.WorkbookWrap.WriteFromTable(outputStream, lXLSDataTable, true, false);
                    }
                    else if (lFileInfo.Extension == ".xlsx")
                    {
                        lXLSDataTable = GetClonedDataTable(lDt, lColsToRender);
                        SPSGWrap.WorkbookWrap.WriteFromTable(outputStream, lXLSDataTable, true, false);
                    }
                    else
                    {
                        // Encoding.ASCII replaces characters outside ASCII with '?'.
                        WriteToCSV(outputStream, lDt, true, Encoding.ASCII, lColsToRender.ToArray());
                    }
                    lOk = true;
                }
                else
                {
                    // Thrown to reach the catch below, which returns false.
                    throw new Exception(SurveyToGo.WebServices.Assigner.AuthInfoHeader.ErrorMessage);
                }
            }
			catch (Exception lEx)
            {
                lEx.ToString();
            }
            finally
            {
                // The stream is closed whenever it was created, including after errors.
                if (outputStream != null)
                {
                    outputStream.Close();
                }
            }
            return lOk;
        }

        /// <summary>
        /// Builds a table with only the listed columns, same names and types, in list order, then
        /// copies the rows into it.
        /// </summary>
        private DataTable GetClonedDataTable(DataTable inOrigData, List<int> inColsToClone)
        {
            DataTable lNewTable = new DataTable();
            foreach (int lColIdx in inColsToClone)
            {
                DataColumn lTempCol = new DataColumn(inOrigData.Columns[lColIdx].ColumnName, inOrigData.Columns[lColIdx].DataType);
                lNewTable.Columns.Add(lTempCol);  
            }
            // Merge with MissingSchemaAction.Ignore copies only the columns created above, which
            // limits the workbook to the chosen fields.
            lNewTable.Merge(inOrigData, true, MissingSchemaAction.Ignore);

            return lNewTable;
        }

        /// <summary>
        /// Used only when the attachment name has no extension. Unknown types get "." as the
        /// extension.
        /// </summary>
        private string GetExtension(int inAttachmentType)
        {
            string lExt = string.Empty;
            try
            {
                switch ((ServerClientEnums.eAttachmentType)inAttachmentType)
                {
                    case ServerClientEnums.eAttachmentType.Video:
                        lExt = ".avi";
                        break;
                    case ServerClientEnums.eAttachmentType.None:
                        lExt = ".";
                        break;
                    case ServerClientEnums.eAttachmentType.Picture:
                        lExt = ".jpg";
                        break;
                    case ServerClientEnums.eAttachmentType.Sound:
                        lExt = ".wav";
                        break;
                    case ServerClientEnums.eAttachmentType.Text:
                        lExt = ".txt";
                        break;
                    default:
                        lExt = ".";
                        break;
                }
            }
            catch (Exception lEx)
            {
                lEx.ToString();
            }
            return lExt;
        }
        #endregion

        #region Intervals

        /// <summary>
        /// Builds one multi-line text from every interval across all runs. Rows with -999 print as
        /// "-- text --", and other rows print as "T{index};V{timer};{value}".
        /// </summary>
        private string GetIntervalsUnsplitted(string inAddtionalText)
        {
            StringBuilder lBuilder = new StringBuilder();
            // Example: 1;5;00:00:10&2;3;00:00:04*1;2;00:00:01 gives the lines T1;V5;00:00:10,
            // T2;V3;00:00:04, **Initialized** and T1;V2;00:00:01.
            string[] lInitializersSplited = inAddtionalText.Split(sepInit);
            for (int i = 0; i < lInitializersSplited.Length; i++)
            {
                string[] lItervalsSplitted = lInitializersSplited[i].Split(sepIntervals);
                foreach (string lInterval in lItervalsSplitted)
                {
                    string[] lSplittedParts = lInterval.Split(sepParts);
                    // Entries without exactly three parts, including empty ones, are skipped.
                    if (lSplittedParts.Length == 3)
                    {
                        if (lSplittedParts[0] == "-999")
                        {
                            lBuilder.AppendFormat("-- {0} --", lSplittedParts[2]);
                            lBuilder.AppendLine();
                        }
                        else
                        {
                            lBuilder.AppendFormat("T{0};V{1};{2}", lSplittedParts[0], lSplittedParts[1], lSplittedParts[2]);
                            lBuilder.AppendLine();
                        }
                    }
                }

                if (i < lInitializersSplited.Length - 1)
                {
                    lBuilder.AppendLine("**Initialized**");
                }
            }
            return lBuilder.ToString();
        }

        /// <summary>
        /// These separators are shared by both interval parsers and must match how AdditionalText
        /// is stored.
        /// </summary>
        private readonly char[] sepInit = new char[] { '*' };
        private readonly char[] sepIntervals = new char[] { '&' };
        private readonly char[] sepParts = new char[] { ';' };

        private Dictionary<int, StringBuilder> GetIntervalsSplitted(string inAddtionalText, bool inAsTimeSpans)
        {
            Dictionary<int, StringBuilder> lRes = new Dictionary<int, StringBuilder>();

            int lIndex = -1;
            TimeSpan lThisIntervalTimeSpan;
            TimeSpan lPrevIntervalTimeSpan;
            // Value of the previous parsed entry in the current run, whatever its key; it is zero
            // at the start of each run.
            TimeSpan lOrigIntervalTimeSpan = TimeSpan.Zero;

            string[] lInitializersSplited = inAddtionalText.Split(sepInit);
            for (int i = 0; i < lInitializersSplited.Length; i++)
            {
                // The running base resets at each initializer run, so differences never cross a
                // "**Initialized**" marker.
                lOrigIntervalTimeSpan = System.TimeSpan.Zero;

                string[] lItervalsSplitted = lInitializersSplited[i].Split(sepIntervals);
                foreach (string lInterval in lItervalsSplitted)
                {
                    // Each entry is "index;timer;value". With '*' separating initializer runs and
                    // '&' separating entries, a single text can hold several runs of several
                    // entries each.
                    string[] lSplittedParts = lInterval.Split(sepParts);
                    // An entry is kept only if it has exactly three parts and an integer index
                    // other than -999. Rows with -999 appear only in the unsplit text.
                    if (lSplittedParts.Length == 3 && int.TryParse(lSplittedParts[0], out lIndex) && lIndex != -999)
                    {
                        // Index 1 is stored under key 0. The key is compared with the topic loop
                        // position in RenderSubjectAnswer.
                        lIndex--; // the index has been modified to be natural. e.g is question interval 1, its stored as 0. 
                        string lTopicId = "T" + lSplittedParts[0] + ";";
                        string lTimerValue = "V" + lSplittedParts[1] + ";";
                        string lIntervalValue = lSplittedParts[2];

                        if (!lRes.ContainsKey(lIndex))
                        {
                            lRes.Add(lIndex, new StringBuilder());
                        }
                     
                        // With inAsTimeSpans, the first entry under a key keeps its absolute
                        // value. Later entries show the difference from the previously parsed
                        // value. Example: "1;5;00:00:10&1;7;00:00:25" gives "T1;V5;00:00:10" and
                        // "T1;V7;00:00:15" under key 0.
                        if (inAsTimeSpans && TimeSpan.TryParse(lIntervalValue, out lThisIntervalTimeSpan))
                        { 
                            lPrevIntervalTimeSpan = lThisIntervalTimeSpan;

                            // The base is the previous entry of any key. Example:
                            // 1;1;00:00:10&2;1;00:00:12&1;2;00:00:30 gives key 0 00:00:10, key 1
                            // 00:00:12 as its first entry, then key 0 00:00:18. A zero base, as at
                            // the start of a later run, keeps the value absolute.
                            if (lRes[lIndex].Length > 0 && lOrigIntervalTimeSpan != TimeSpan.Zero)
                            {
                                lPrevIntervalTimeSpan = lThisIntervalTimeSpan.Subtract(lOrigIntervalTimeSpan);
                            }
                            

                            lOrigIntervalTimeSpan = lThisIntervalTimeSpan;
                            // TimeSpan.ToString gives the hh:mm:ss form, with a leading minus for
                            // a negative difference.
                            lIntervalValue = lPrevIntervalTimeSpan.ToString();
                        }
                        // Values that are not time spans, or all values when inAsTimeSpans is
                        // false, keep their raw text.
                        lRes[lIndex].Append(lTopicId + lTimerValue + lIntervalValue);
                        lRes[lIndex].AppendLine();
                    }
                }
                // The marker is written between runs only, never after the last one. Only keys
                // already present get it.
                if (i < lInitializersSplited.Length - 1)
                {
                    foreach (KeyValuePair<int, StringBuilder> lKeyVal in lRes)
                    {
                        lKeyVal.Value.AppendLine("**Initialized**");
                    }
                }
            }
            return lRes;
        }
        #endregion

        #region Utils
        /// <summary>
        /// Default table width of 255 columns; subclasses can override it to change how
        /// GenerateColumnPairs splits columns.
        /// </summary>
        protected virtual int MaxColumnsInTable
        {
            get
            {
                return 255;
            }
        }

        /// <summary>
        /// Same as the two-argument form without a special row.
        /// </summary>
        protected List<ColumnPair> GenerateColumnPairs(int inColumnsCount)
        {
            return GenerateColumnPairs(inColumnsCount, false);
        }

        /// <summary>
        /// Splits column indexes 0 to n-1 into inclusive ranges that each fit a table. Example with
        /// n 600 and width 255: lTablesCount is 1 + ceil(345 / 254) = 3, giving 0-254, 255-508 and
        /// 509-599.
        /// </summary>
        protected List<ColumnPair> GenerateColumnPairs(int inColumnsCount, bool inFirstTableHasSpecialRow)
        {
            List<ColumnPair> lColumnPairs = new List<ColumnPair>();
            int lCurrStart = 0;
            int lCurrentEnd = 0;

            if (inFirstTableHasSpecialRow)
            {
                // The special row counts as one more column, so the ranges cover one extra index.
                inColumnsCount++;
            }

            if (inColumnsCount <= this.MaxColumnsInTable)
            {
                // Everything fits in one table, so a single range is returned.
                lColumnPairs.Add(new ColumnPair(0, inColumnsCount - 1));
            }
            else
            {
                // first table has 1 col of its own
                int lTablesCount = 1 + (int)Math.Ceiling((float)(inColumnsCount - this.MaxColumnsInTable) / (float)(this.MaxColumnsInTable - 1));
                if (inFirstTableHasSpecialRow)
                {
                    // With the special row, the first range ends one index earlier, at 253 for
                    // width 255.
                    lColumnPairs.Add(new ColumnPair(0, this.MaxColumnsInTable - 2));
                    lCurrStart = MaxColumnsInTable - 2;
                }
                else
                {
                    lColumnPairs.Add(new ColumnPair(0, this.MaxColumnsInTable - 1));
                    lCurrStart = MaxColumnsInTable - 1;
                }
                
                // start from second table
                for (int i = 2; i <= lTablesCount; i++)
                {
                    // Each range starts one past the previous end, so the ranges never overlap.
                    lCurrStart++;
                    if (i == lTablesCount)
                    {
                        lColumnPairs.Add(new ColumnPair(lCurrStart, inColumnsCount - 1));
                    }
                    else
                    {
                        // Middle ranges hold width - 1 columns, for example 255 to 508 for width
                        // 255.
                        lCurrentEnd = lCurrStart + this.MaxColumnsInTable - 1 - 1;
                        lColumnPairs.Add(new ColumnPair(lCurrStart, lCurrentEnd));
                    }

                    // This carries the end forward for the next start. On the last pass
                    // lCurrentEnd keeps its earlier value, but the loop ends right after.
                    lCurrStart = lCurrentEnd;
                }
            }
            
            return lColumnPairs;
        }
        /// <summary>
        /// Linear search; returns an empty string when the list is missing or has no surveyor with
        /// this id.
        /// </summary>
        private string GetSurveyorNameByID(Guid inID)
        {
            if (mSurveyors != null)
            {
                foreach (Surveyor lSurveyor in mSurveyors)
                {
                    if (lSurveyor.ID == inID)
                    {
                        return lSurveyor.mName;
                    }
                }
            }
            return string.Empty;
        }
        #endregion

        #endregion

    }
}
