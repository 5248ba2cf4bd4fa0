/*
 * Builds a Word-readable survey questionnaire with no subject answers by first writing the survey
 * as intermediate XML into memory and then running an XSLT stylesheet over it to produce the
 * output file. Export sets the shared state (survey, options, file name, text type), opens the
 * XmlWriter and the Survey and SurveyResults elements, then emits one blank Subject. The survey's
 * chapter tree is walked recursively and each chapter gets a Questions block of exportable
 * questions. SaveAndCloseDocument then closes the open elements and calls CreateWordDocument to
 * transform the buffered XML. DummyDataProvider supplies an empty subject with every answer marked
 * non-null, since only the question layout is exported.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SurveyToGo.Logic;
using System.Data;
using SurveyToGo.Storing;
using System.Collections.Specialized;
using Lorbenix.UILib.Wizard;
using SurveyToGo.Providers;
using System.Xml;
using SurveyToGo.WebServices;
using System.IO;
using System.Xml.Xsl;
using System.Reflection;

namespace SurveyToGo.BuiltInProviders
{
    /// <summary>
    /// Writes one Export per instance: the memory stream is created with the object and released in
    /// SaveAndCloseDocument, so a second call finds mStream null.
    /// </summary>
    public class WordSurveyExportProvider : IExportProvider, IDisposable
    {
        #region IExportProvider Members

        /// <summary>
        /// Root element and attribute names of the intermediate XML; the XSLT stylesheet reads
        /// these names, so renaming one changes what the stylesheet finds.
        /// </summary>
        protected const string kRootStart = "Survey";
        protected const string kSurveyNameAttrb = "Name";
        protected const string kSurveyDescriptionAttrb = "Description";
        protected const string kSurveyTimeCreatedAttrb = "TimeCreated";
        protected const string kSurveyOrganizationAttrb = "Organization";
        protected const string kSurveyIsReportAttrb = "IsReport";
        protected const string kRTLAttrb = "RTL";
        protected const string kIncludeTitlePageAttrb = "IncludeTitlePage";

        /// <summary>
        /// Element names for the results, subject and chapter levels of the intermediate XML,
        /// nested as SurveyResults &gt; Subject &gt; Chapter.
        /// </summary>
        protected const string kSurveyResultStart = "SurveyResults";
        protected const string kSubjectStart = "Subject";
        protected const string kSubjectStartAttrInnerID = "InnerID";
        protected const string kHideSubjectInfoAttrb = "HideSubjectInfo";
        protected const string kChapterElement = "Chapter";
        protected const string kChapterShowIterFixedText = "ShowIterFixedText";
        protected const string kChapterHasIterationName = "HasIterationName";

        /// <summary>
        /// Element names inside a chapter and a question; Text and Index are each reused at both
        /// question and topic level.
        /// </summary>
        protected const string kChapterName = "ChapterName";
        protected const string kChapterIterationName = "ChapterIterationName";
        protected const string kTopicsRoot = "Topics";
        protected const string kQuestionsStart = "Questions";
        protected const string kQuestionStart = "Question";
        protected const string kQuestionText = "Text";
        protected const string kQuestionIndex = "Index";
        protected const string kQuestionID = "QuestionID";
        protected const string kTopicElement = "Topic";
        protected const string kTopicText = "Text";
        protected const string kTopicID = "TopicID";
        protected const string kTopicIdx = "Index";
        protected const string kTopicAnswer = "TopicAnswer";
        protected const string kQuestionAnswer = "QuestionAnswer";

        /// <summary>
        /// Options passed to Export, read by key with eExportOptions names converted to strings.
        /// </summary>
        private HybridDictionary mExportProps;
        /// <summary>
        /// Created in ResetDocument over mStream and set to null in SaveAndCloseDocument.
        /// </summary>
        private XmlWriter mXmlWriter;
        // Stream used for storing the generated XML file in memory before running the appropriate XSLT stylesheet on it
        private System.IO.MemoryStream mStream = new System.IO.MemoryStream();

        /// <summary>
        /// When empty, CreateWordDocument loads the stylesheet embedded in the assembly instead of
        /// reading a file.
        /// </summary>
        private string mXsltFileName = string.Empty;

        private Survey mSurvey;
        private bool mRTL;
        protected bool mHebrew = false;
        /// <summary>
        /// True while a chapter's Questions element is open; StartChapter and EndChapter use it so
        /// that a nested Chapter is written after the parent's Questions block closes, not inside
        /// it.
        /// </summary>
        private bool mQuestionsTagOpen;
        private bool mHideNulls;
        private string mFileName;
        protected eTextType mTextType;

        /// <summary>
        /// Capability flags read by the host: this provider handles survey export only, with no
        /// results, compressed, XML or object export.
        /// </summary>
        public bool SupportsXmlExport { get { return false; } }

        public bool UserVisible { get { return true; } }

        public bool SupportsObject { get { return false; } }

        public object GetObject() { return null; }

        public bool SupportsCompressedTable { get { return false; } }

        public bool SupportsResultsOptions { get { return false; } }

        public bool SupportsSurveyOptions { get { return false; } }

        public bool SupportsColumnName { get { return false; } }

        public bool IsAvailable { get { return true; } }

        public bool SupportsSurveys { get { return true; } }

        public bool SupportsResults { get { return false; } }

        public bool SupportsBoth { get { return false; } }

        public bool UsesDefaultFileSave { get { return true; } }

        public string ProviderName { get { return "Microsoft Word Provider"; } }

        public System.Drawing.Image LargeImage
        {
            get
            {
                // Each call loads the embedded icon again at 32 by 32 and returns a new bitmap
                // from it.
                System.Drawing.Icon iconTemp = new System.Drawing.Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream("SurveyToGo.BuiltInProviders.Word_Icon.ico"), 32, 32);
                return iconTemp.ToBitmap();
            }
        }

        public System.Drawing.Image SmallImage
        {
            get
            {
                // Same embedded icon as LargeImage, loaded at 16 by 16.
                System.Drawing.Icon iconTemp = new System.Drawing.Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream("SurveyToGo.BuiltInProviders.Word_Icon.ico"), 16, 16);
                return iconTemp.ToBitmap();
            }
        }

        public bool HasPropertyPage { get { return false; } }

        public bool SupportAttachments { get { return false; } }

        public string GetFileExtention(HybridDictionary inExportProps) { return ".doc"; }

        public string GetFileExtentionDesc(HybridDictionary inExportProps) { return "Microsoft Word Files (*.doc)"; }

        /// <summary>
        /// Fills both file-save values from the two getters above, so the extension stays ".doc"
        /// whatever the options hold.
        /// </summary>
        public void GetFileSaveProps(out string outDefExt, out string outDefExtDesc, HybridDictionary inExportProps)
        {
            outDefExt = this.GetFileExtention(inExportProps);
            outDefExtDesc = this.GetFileExtentionDesc(inExportProps);
        }

        public WizPage GetPropPage(HybridDictionary inExportProps) { return null; }

        public WizPage GetExportPage(HybridDictionary inExportProps) { return null; }

        public bool OpenExportFile
        {
            get { return true; }
        }

        /// <summary>
        /// Returns true only when the XML was written and transformed into inFileName; on any
        /// failure the output file is deleted and, if the failure came from the main block, the
        /// exception reaches the caller.
        /// </summary>
        public bool Export(Survey inSurvey, DataSet inDataSet, int[] inSubjectIDs, string inFileName, HybridDictionary inExportProps)
        {
            bool fExportSuccess = false;
            mSurvey = inSurvey;
            mExportProps = inExportProps;
            mFileName = inFileName;
            try
            {
                mRTL = mSurvey.IsSurveyRTL;
                // The option is stored as a boxed int and unboxed before conversion to eTextType;
                // a missing key or another boxed type throws here, before the writer exists.
                mTextType = (eTextType)(int)mExportProps[eExportOptions.TextType.ToString()];

                // Must run before StartHeader because it creates mXmlWriter, which StartHeader and
                // all later writes use.
                ResetDocument();

                // StartHeader opens Survey and EndHeader opens SurveyResults; both stay open until
                // SaveAndCloseDocument writes their two end elements.
                StartHeader(mXmlWriter);
                EndHeader();

                bool fHideNulls = (bool)mExportProps[eExportOptions.HideNullAnswers.ToString()];
                // Groups exportable questions by chapter once, so each chapter visit in the
                // recursion looks up its own list.
                Dictionary<Chapter, List<Question>> final = ColsArrayToChapterDictionary(mSurvey);

                DummyDataProvider provider = new DummyDataProvider(inSurvey);
                Subject subj = provider.GetNextSubject();
                // Subject ID -1 and HideSubjectInfo "true" mark the single subject as a blank
                // questionnaire with no real respondent.
                StartSubject(-1);

                // Starts from the root chapter with iteration -1, meaning no inherited iteration.
                RenderChaptersRecursive(mSurvey.RootChapter, subj, final, provider, mSurvey, fHideNulls, -1);

                EndSubject();

                fExportSuccess = true;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // Runs on success and on failure: it closes the remaining elements and writes the
                // output file, and any failure there turns the result into false.
                try
                {
                    SaveAndCloseDocument();
                }
                catch
                {
                    fExportSuccess = false;
                }

                // Removes the output file left by a failed or partial export; errors from the
                // delete itself are ignored.
                if (!fExportSuccess)
                {
                    try
                    {
                        File.Delete(inFileName);
                    }
                    catch
                    {
                    }
                }
            }

            return fExportSuccess;
        }

        public bool ExportCompressed(Survey curSurvey, DataSet inDataSet, int[] inSubjectIDs, string inFileName, HybridDictionary inExportProps) { throw new Exception("The method or operation is not implemented."); }

        public bool ExportFromXml(IExportProgressViewer inProgressViewer, Survey curSurvey, string xml, int[] inSubjectIDs, string inFileName, HybridDictionary inExportProps) { throw new Exception("The method or operation is not implemented."); }

        #endregion

        #region XML
        private bool ExportAllQuestionVariableData { get { return false; } }
        #region Start Exporting
        /// <summary>
        /// Auto conformance lets the writer accept the element sequence without a document-level
        /// declaration check; indentation and UTF-8 apply to the buffered XML, not the final file.
        /// </summary>
        protected void ResetDocument()
        {
            System.Xml.XmlWriterSettings settings = new XmlWriterSettings();
            settings.ConformanceLevel = ConformanceLevel.Auto;
            settings.Indent = true;
            settings.Encoding = System.Text.Encoding.UTF8;

            mXmlWriter = XmlWriter.Create(mStream, settings);

            // Reads the language flag here so it is set before CreateWordDocument picks the label
            // texts.
            LoadWordExporterProps();
        }
        private void LoadWordExporterProps()
        {
            try
            {
                // A missing key or a non-bool value throws on unboxing; the catch swallows it and
                // mHebrew keeps its current value, false by default.
                mHebrew = (bool)mExportProps[eExportOptions.IsHebrew.ToString()];
            }
            catch { }
        }
        /// <summary>
        /// Writes the Survey element and its attributes; TimeCreated is the export time in the
        /// current culture's format, not the survey's creation time.
        /// </summary>
        private void StartHeader(XmlWriter inWriter)
        {
            inWriter.WriteStartElement(kRootStart);
            inWriter.WriteAttributeString(kSurveyNameAttrb, mSurvey.mName);
            inWriter.WriteAttributeString(kSurveyDescriptionAttrb, mSurvey.mDescription);
            inWriter.WriteAttributeString(kSurveyTimeCreatedAttrb, DateTime.Now.ToString());
            inWriter.WriteAttributeString(kSurveyOrganizationAttrb, DBMain.UserInfo.Organization);
            // RTL is written as "on" or "off", while the stylesheet parameter IsRTL gets 1 or 0
            // from the same flag.
            inWriter.WriteAttributeString(kRTLAttrb, mRTL ? "on" : "off");
            inWriter.WriteAttributeString(kIncludeTitlePageAttrb, "false");
            inWriter.WriteAttributeString(kSurveyIsReportAttrb, "false");
        }

        protected void EndHeader() { mXmlWriter.WriteStartElement(kSurveyResultStart); }

        /// <summary>
        /// Opens a Subject element that EndSubject closes after all chapters are rendered.
        /// </summary>
        protected void StartSubject(int inSubjectID)
        {
            mXmlWriter.WriteStartElement(kSubjectStart);
            mXmlWriter.WriteAttributeString(kSubjectStartAttrInnerID, inSubjectID.ToString());
            mXmlWriter.WriteAttributeString(kHideSubjectInfoAttrb, "true");
        }
        #endregion
        #region Chapters
        /// <summary>
        /// Writes one Chapter element per chapter, or one per iteration for an iterating chapter,
        /// with its questions and then its child chapters nested inside. The iteration id is passed
        /// down so questions in non-iterating child chapters are rendered for the enclosing
        /// iteration. For example, a chapter whose GetIterations returns {3, 5} produces two
        /// Chapter elements, rendering its questions with 3 and then 5, and recursing into every
        /// child chapter once under each.
        /// </summary>
        private void RenderChaptersRecursive(Chapter inChapter, Subject inSubj, Dictionary<Chapter, List<Question>> inChapterQuestions, IExportDataProvider inDataProvider, Survey inSurvey, bool inIgonreIsNull, int inCurrIteration)
        {
            string iterationName = string.Empty;
            // For a non-iterating chapter inside an iteration, the name comes from the nearest
            // iterating chapter with "Iteration " passed to GetIterationName.
            if (inCurrIteration != -1)
                iterationName = inChapter.GetIterationChapter().GetIterationName(inCurrIteration, "Iteration ");

            bool fChapterExists = inChapterQuestions.ContainsKey(inChapter);
            // Its own iterations override any inherited one: the name computed above is replaced
            // per iteration, and children receive each iterId.
            if (inChapter.HasIteration)
            {
                int[] iterIds = inChapter.GetIterations();
                foreach (int iterId in iterIds)
                {
                    iterationName = inChapter.GetIterationName(iterId, string.Empty);
                    StartChapter(inChapter, iterationName);

                    // Chapters with no exportable questions have no dictionary key, so only their
                    // child chapters are rendered.
                    if (fChapterExists)
                        foreach (Question q in inChapterQuestions[inChapter])
                            if (q != null && q.Exportable)
                                RenderQuestion(q, iterId);

                    foreach (Chapter chap in inChapter.Chapters)
                        RenderChaptersRecursive(chap, inSubj, inChapterQuestions, inDataProvider, inSurvey, inIgonreIsNull, iterId);

                    EndChapter(inChapter, iterationName);
                }
            }
            else
            {
                // Inherited iteration case: a single Chapter element, and questions and children
                // use the enclosing iteration id.
                if (inCurrIteration != -1)
                {
                    StartChapter(inChapter, iterationName);
                    if (fChapterExists)
                        foreach (Question q in inChapterQuestions[inChapter])
                            if (q != null && q.Exportable)
                                RenderQuestion(q, inCurrIteration);

                    foreach (Chapter chap in inChapter.Chapters)
                        RenderChaptersRecursive(chap, inSubj, inChapterQuestions, inDataProvider, inSurvey, inIgonreIsNull, inCurrIteration);

                    EndChapter(inChapter, iterationName);
                }
                else
                {
                    // No iteration anywhere above: empty iteration name and -1 for every question
                    // and child.
                    StartChapter(inChapter, string.Empty);

                    if (fChapterExists)
                        foreach (Question q in inChapterQuestions[inChapter])
                            if (q != null && q.Exportable)
                                RenderQuestion(q, -1);

                    foreach (Chapter chap in inChapter.Chapters)
                        RenderChaptersRecursive(chap, inSubj, inChapterQuestions, inDataProvider, inSurvey, inIgonreIsNull, -1);

                    EndChapter(inChapter, string.Empty);
                }
            }
        }

        /// <summary>
        /// Closes the parent's open Questions element first, so a child Chapter becomes a sibling
        /// of that block inside the parent Chapter.
        /// </summary>
        protected void StartChapter(Chapter chapter, string inIterationName)
        {
            if (mQuestionsTagOpen)
            {
                mXmlWriter.WriteEndElement();
                mQuestionsTagOpen = false;
            }
            mXmlWriter.WriteStartElement(kChapterElement);
            // Booleans are written with ToString, giving "True" or "False"; HasIterationName
            // carries HasIteration and ShowIterFixedText carries IterateToMax.
            mXmlWriter.WriteAttributeString(kChapterHasIterationName, chapter.HasIteration.ToString());
            mXmlWriter.WriteAttributeString(kChapterShowIterFixedText, chapter.IterateToMax.ToString());
            // The name element is left out when the chapter name is exactly "[Main Chapter]"; the
            // comparison is case-sensitive.
            if (string.Compare(chapter.Name, "[Main Chapter]") != 0)
                mXmlWriter.WriteElementString(kChapterName, chapter.Name.Trim());
            mXmlWriter.WriteElementString(kChapterIterationName, inIterationName.Trim());
            // Left open so RenderQuestion calls land inside it; EndChapter or the next
            // StartChapter closes it.
            mXmlWriter.WriteStartElement(kQuestionsStart);
            mQuestionsTagOpen = true;
        }

        /// <summary>
        /// If no child chapter was started, the Questions element is still open and is closed
        /// before the Chapter element itself.
        /// </summary>
        protected void EndChapter(Chapter chapter, string iterationName)
        {
            if (mQuestionsTagOpen)
            {
                mXmlWriter.WriteEndElement();
                mQuestionsTagOpen = false;
            }

            mXmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Writes one Question element with its text, short ID and 1-based index, then either a
        /// Topics block or a list of QuestionAnswer elements depending on the question kind.
        /// </summary>
        protected void RenderQuestion(Question inQues, int inIterationIdx)
        {
            mXmlWriter.WriteStartElement(kQuestionStart);
            mXmlWriter.WriteElementString(kQuestionText, GetQuestionText(inQues, inIterationIdx));
            mXmlWriter.WriteElementString(kQuestionID, inQues.ShortID.ToString());
            // mIdx is zero-based; a question with mIdx 0 is written with Index 1.
            mXmlWriter.WriteElementString(kQuestionIndex, (inQues.mIdx + 1).ToString());
            int index;
            Topic topic;
            // A topics question is checked first, so a question that has both topics and answers
            // lists its answers under each topic, not as QuestionAnswer elements.
            if (inQues.IsTopicsQuestion)//Question is topics question
            {
                index = 0;
                mXmlWriter.WriteStartElement(kTopicsRoot);
                for (int i = 0; i < inQues.Topics.Count; i++)
                {
                    // Tracks whether the Topic element was opened, so the catch closes only an
                    // element that was started and the writer's nesting stays balanced.
                    bool fTopicStarted = false;
                    try
                    {
                        topic = inQues.Topics[i];
                        mXmlWriter.WriteStartElement(kTopicElement);
                        fTopicStarted = true;
                        mXmlWriter.WriteElementString(kTopicText, GetTopicText(inQues, topic, inIterationIdx));
                        mXmlWriter.WriteElementString(kTopicIdx, index.ToString());
                        mXmlWriter.WriteElementString(kTopicID, topic.ID.ToString());
                        // Each topic repeats the full answer list; without answers a single empty
                        // TopicAnswer is written.
                        if (inQues.IsAnswersQuestion)
                        {
                            foreach (Answer answer in inQues.Answers)
                            {
                                mXmlWriter.WriteElementString(kTopicAnswer, GetAnswerText(inQues, answer, inIterationIdx));
                            }
                        }
                        else
                            mXmlWriter.WriteElementString(kTopicAnswer, string.Empty);

                        mXmlWriter.WriteEndElement();
                    }
                    catch
                    {
                        if (fTopicStarted)
                            mXmlWriter.WriteEndElement();
                    }
                    // Incremented even when a topic fails, so Index stays equal to the topic's
                    // position in Topics, starting at 0.
                    index++;
                }
                mXmlWriter.WriteEndElement();
            }
            else if (inQues.IsAnswersQuestion)//Question is answers question
            {
                // A failure while writing answers stops the remaining answers for this question
                // and is ignored; the Question element is still closed below.
                try
                {
                    foreach (Answer a in inQues.Answers)
                    {
                        mXmlWriter.WriteElementString(kQuestionAnswer, GetAnswerText(inQues, a, inIterationIdx));
                    }
                }
                catch
                { }
            }
            mXmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Text comes from Question.GetQuestionText for the chosen text type and iteration. When
        /// ExportAllQuestionVariableData is true and the question kind carries a variable, the
        /// variable name is prefixed in brackets; for example, variable Age without other-specify
        /// gives "[Age] How old are you?", and with other-specify variable Age_O gives "[Age/Age_O]
        /// How old are you?".
        /// </summary>
        private string GetQuestionText(Question inQues, int inIterationIdx)
        {
            string sResult = Question.GetQuestionText(mTextType, inQues, inIterationIdx);
            if (ExportAllQuestionVariableData && inQues.Exportable)
            {
                if (inQues.IsTopicsQuestion || inQues.QuestionType == eQuestionType.eqtStopper
                    || inQues.QuestionType == eQuestionType.eqtMultimedia || inQues.QuestionType == eQuestionType.eqtNoQuestion)
                {
                    //Do nothing
                }
                else
                {
                    // Multi-select questions coded per answer, and massive multi-selects coded per
                    // answer without both-way export, get no question-level prefix.
                    if (inQues.QuestionType == eQuestionType.eqtMultiSelect && inQues.CodeAnsSepartly || (inQues.QuestionType == eQuestionType.eqtMassiveMultiSelect && inQues.ExportBothWays == false && inQues.CodeAnsSepartly))
                    {
                        //Do nothing
                    }
                    else
                    {
                        Chapter chapIter = inQues.Chapter.GetIterationChapter();

                        string questVarName = inQues.VariableName;
                        string OtherVarName = inQues.OtherSpecVarName;

                        // Inside an iterating chapter, the iteration name from GetIterationName
                        // with "I_" as its argument is put before both variable names.
                        if (chapIter != null)
                        {
                            questVarName = chapIter.GetIterationName(inIterationIdx, "I_") + questVarName;
                            OtherVarName = chapIter.GetIterationName(inIterationIdx,
                                "I_") + OtherVarName;
                        }

                        questVarName = ReverseForRTL(questVarName);
                        OtherVarName = ReverseForRTL(OtherVarName);

                        if (inQues.HasOtherSpecify)
                            sResult = "[" + questVarName + "/" + OtherVarName + "] " + sResult;
                        else
                            sResult = "[" + questVarName + "] " + sResult;
                    }
                }
            }

            return sResult;
        }

        private string ReverseForRTL(string inString)
        {
            return inString;
        }

        /// <summary>
        /// Same bracket prefix as question text, using the topic's variable name and the iteration
        /// name of the question's iterating chapter if it has one.
        /// </summary>
        private string GetTopicText(Question inQues, Topic inTopic, int inIterationIdx)
        {
            string sResult = Question.GetTopicText(mTextType, inTopic);
            if (ExportAllQuestionVariableData && inQues.Exportable)
            {
                Chapter chapIter = inQues.Chapter.GetIterationChapter();

                string questVarName = inTopic.VariableName;

                if (chapIter != null)
                    questVarName = chapIter.GetIterationName(inIterationIdx, "I_") + questVarName;
                questVarName = ReverseForRTL(questVarName);
                sResult = "[" + questVarName + "] " + sResult;
            }

            return sResult;
        }

        /// <summary>
        /// With ExportAllQuestionVariableData true, answers of ordinary questions get their coding
        /// in angle brackets, so coding 3 and text Yes give "&lt;3&gt; Yes". Per-answer-coded
        /// multi-selects instead get a bracketed variable name and the checked/unchecked codings,
        /// such as "[V] &lt;1/0&gt; Yes", adding "-3" after the unchecked coding when
        /// ExportBothWays is set.
        /// </summary>
        private string GetAnswerText(Question inQues, Answer inAnswer, int inIterationIdx)
        {
            string sResult = Question.GetAnswerText(mTextType, inAnswer, string.Empty, false);

            if (ExportAllQuestionVariableData && inQues.Exportable)
            {
                if (inQues.QuestionType != eQuestionType.eqtStopper && inQues.QuestionType != eQuestionType.eqtMultimedia &&
                    inQues.QuestionType != eQuestionType.eqtNoQuestion &&
                    !(inQues.QuestionType == eQuestionType.eqtMultiSelect && inQues.CodeAnsSepartly) &&
                    (inQues.QuestionType != eQuestionType.eqtMassiveMultiSelect || !inQues.ExportBothWays && !inQues.CodeAnsSepartly))
                {
                    sResult = "<" + inAnswer.Coding + "> " + sResult;
                }
                else
                {
                    //Check if we have a chapter interation and if we do prefix its iteration names

                    Chapter chapIter = inQues.Chapter.GetIterationChapter();

                    string ansVarName = inAnswer.VariableName;

                    if (chapIter != null)
                        ansVarName = chapIter.GetIterationName(inIterationIdx, "I_");

                    ansVarName = ReverseForRTL(ansVarName);

                    if (inQues.ExportBothWays)
                        sResult = "[" + ansVarName + "] <" + inAnswer.CodingChecked + "/" +
                            inAnswer.CodingUnChecked + "-" + inAnswer.Coding + "> " + sResult;
                    else
                        sResult = "[" + ansVarName + "] <" + inAnswer.CodingChecked + "/" +
                        inAnswer.CodingUnChecked + "> " + sResult;
                }
            }
            return sResult;
        }

        #endregion
        /// <summary>
        /// Groups non-null exportable questions by their chapter, keeping the order of
        /// inSurvey.Questions within each list; chapters without such questions get no entry.
        /// </summary>
        private Dictionary<Chapter, List<Question>> ColsArrayToChapterDictionary(Survey inSurvey)
        {
            Dictionary<Chapter, List<Question>> chaptQuestDic = new Dictionary<Chapter, List<Question>>();
            foreach (Question colsRow in inSurvey.Questions)
                if (colsRow != null && colsRow.Exportable)
                {
                    Chapter colChapter = colsRow.Chapter;
                    if (chaptQuestDic.ContainsKey(colChapter) == false)
                        chaptQuestDic.Add(colChapter, new List<Question>());
                    chaptQuestDic[colChapter].Add(colsRow);
                }
            return chaptQuestDic;
        }

        /// <summary>
        /// Closes the Subject element opened by StartSubject.
        /// </summary>
        protected void EndSubject() { mXmlWriter.WriteEndElement(); }

        /// <summary>
        /// The two end elements close SurveyResults and then Survey; Flush must come before
        /// CreateWordDocument because the transform reads mStream's bytes directly.
        /// </summary>
        protected void SaveAndCloseDocument()
        {
            mXmlWriter.WriteEndElement();
            mXmlWriter.WriteEndElement();
            mXmlWriter.Flush();

            CreateWordDocument();

            mXmlWriter.Close();
            mXmlWriter = null;
            if (mStream != null)
            {
                mStream.Dispose();
                mStream = null;
            }
        }

        /// <summary>
        /// Loads the stylesheet, builds the label parameters, copies the buffered XML to a
        /// temporary file, loads it as an XPathDocument and transforms it into mFileName. Any error
        /// is rethrown as a new Exception carrying the full text of the original, and the temporary
        /// file is deleted in every case.
        /// </summary>
        protected void CreateWordDocument()
        {
            XslCompiledTransform transform = null;
            System.Xml.XPath.XPathNavigator nav = null;
            XmlTextWriter writer = null;
            XmlReader reader = null;
            string tempFile = string.Empty;

            try
            {
                if (string.IsNullOrEmpty(mXsltFileName))
                {
                    // Default stylesheet embedded in the assembly under this resource name.
                    Stream stylesheetStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("SurveyToGo.BuiltInProviders.DefaultExport.xslt");
                    reader = XmlReader.Create(stylesheetStream);
                }
                else
                    reader = XmlReader.Create(mXsltFileName);

                transform = new XslCompiledTransform();
                transform.Load(reader);

                XsltArgumentList args = new XsltArgumentList();

                // The stylesheet receives direction as 1 for right-to-left and 0 otherwise.
                args.AddParam("IsRTL", "", mRTL ? 1 : 0);
                // Both branches set the same parameter names; only the label texts differ, Hebrew
                // when the IsHebrew option was set and English otherwise.
                if (mHebrew)
                {
                    args.AddParam("tReport", "", "דוח ");
                    args.AddParam("tOrg", "", "ארגון");
                    args.AddParam("tDate", "", "תאריך");
                    args.AddParam("tPage", "", "עמוד");
                    args.AddParam("tOf", "", "מתוך");
                    args.AddParam("tSubjTitle", "", "דוח עבור בקרה: ");
                    args.AddParam("tAtcClick", "", "קבצים מצורפים (לפתיחה CTRL + לחיצה על הקישור):");
                    args.AddParam("tAtcLink", "", "קישור לקובץ המצורף");
                    args.AddParam("tScoreTitle", "", "ציוני בקרה");
                    args.AddParam("tScoreValue", "", "ערך");
                    args.AddParam("tScoreName", "", "שם");
                    args.AddParam("tScoreNumber", "", "מס");
                    args.AddParam("tQuestionAnswer", "", "תשובה");
                    args.AddParam("tQuestion", "", "שאלה");
                    args.AddParam("tQuestionIndex", "", "מס' שאלה");
                    args.AddParam("tComment", "", "הערות");
                    args.AddParam("tAttachTitle", "", "קישורים");
                }
                else
                {
                    args.AddParam("tReport", "", "Report ");
                    args.AddParam("tOrg", "", kSurveyOrganizationAttrb);
                    args.AddParam("tDate", "", "Report Date");
                    args.AddParam("tPage", "", "Page");
                    args.AddParam("tOf", "", "of");
                    args.AddParam("tSubjTitle", "", "Report For Subject: ");
                    args.AddParam("tAtcClick", "", "Attachments (CTRL + Click to follow link):");
                    args.AddParam("tAtcLink", "", "Link to attachment");
                    args.AddParam("tScoreTitle", "", "Subject's scores");
                    args.AddParam("tScoreValue", "", "Value");
                    args.AddParam("tScoreName", "", kSurveyNameAttrb);
                    args.AddParam("tScoreNumber", "", "ID");
                    args.AddParam("tQuestionAnswer", "", "Answer");
                    args.AddParam("tQuestion", "", kQuestionStart);
                    args.AddParam("tQuestionIndex", "", "Question ID");
                    args.AddParam("tComment", "", "Comment");
                    args.AddParam("tAttachTitle", "", "Attachments");
                }

                tempFile = Path.GetTempFileName();

                // GetBuffer can return an array longer than the data written, so only
                // mStream.Length bytes are copied.
                byte[] bytes = mStream.GetBuffer();
                using (System.IO.FileStream fs = File.OpenWrite(tempFile))
                {
                    fs.Write(bytes, 0, (int)mStream.Length);
                }

                System.Xml.XPath.XPathDocument doc = new System.Xml.XPath.XPathDocument(tempFile);
                nav = doc.CreateNavigator();

                // An existing file at the target path is deleted before the transform writes the
                // new output there.
                if (File.Exists(mFileName))
                    File.Delete(mFileName);

                writer = new XmlTextWriter(mFileName, System.Text.Encoding.UTF8);
                // The UTF-8 declaration with standalone="yes" is written by hand before the
                // transform output.
                writer.WriteProcessingInstruction("xml", "version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"");

                transform.Transform(nav, args, writer);

                writer.Close();
            }
            catch (Exception ex)
            {
                writer = null;
                nav = null;
                throw new Exception(ex.ToString());
            }
            finally
            {
                writer = null;
                nav = null;

                if (File.Exists(tempFile))
                    File.Delete(tempFile);
            }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Releases the memory stream when SaveAndCloseDocument has not already done so; calling it
        /// twice is harmless because the field is set to null.
        /// </summary>
        public void Dispose()
        {
            if (mStream != null)
            {
                mStream.Dispose();
                mStream = null;
            }
        }

        #endregion
    }

    /// <summary>
    /// Provides survey-only data: there are no subject IDs, surveyors or scores, and HasNextSubject
    /// is false.
    /// </summary>
    public class DummyDataProvider : IExportDataProvider
    {
        private Survey mSurvey;

        public DummyDataProvider(Survey inSurvey)
        {
            mSurvey = inSurvey;
        }

        public void Close()
        {
        }

        public int[] GetSubjectIDs()
        { return null; }
        
        public Survey GetSurvey()
        {
	        return mSurvey;
        }

        public bool HasNextSubject()
        {
	        return false;
        }

        /// <summary>
        /// Returns a new empty Subject on every call, even though HasNextSubject reports none.
        /// </summary>
        public Subject GetNextSubject()
        {
	        return new Subject();
        }

        public SubjectAnswer GetSubjectAnswer(Question inQuestion, Subject inSubject, bool inIgnoreNulls)
        {
            return GetSubjectAnswer(inQuestion, inSubject, inIgnoreNulls, -1);
        }

        /// <summary>
        /// Every answer is built fresh from the question and marked as not null, whatever the
        /// iteration or null-handling argument.
        /// </summary>
        public SubjectAnswer GetSubjectAnswer(Question inQuestion, Subject inSubject, bool inIgnoreNulls, int iterationId)
        {
            SubjectAnswer sa = new SubjectAnswer(inQuestion);
            sa.IsNullAnswer = false;
            return sa;
        }

        public Surveyors GetSurveyors() { return null; }

        /// <summary>
        /// Reports no score: outScore is -1 and the return is false.
        /// </summary>
        public bool GetScoreValue(Score inScore, Subject inSubject, out decimal outScore)
        {
            outScore = -1;
            return false;
        }
    }
}
