/*
 * Turns survey results into a Word report in two stages. First the report XML is written into an
 * in-memory stream, and then an XSLT stylesheet turns that XML into one or more .doc files.
 * ResetDocument empties the stream and reloads the Word options, and CreateWriter points the
 * inherited writer at that stream. StartHeader opens the root element, RenderSubjectAnswer and the
 * DoRender overrides add each subject's content, and property lists become three-column TableCell
 * grids. SaveAndCloseDocument closes the open elements and flushes before calling
 * CreateWordDocument, because the transform reads the stream's bytes directly.
 */
using System;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.IO;
using System.Text;

using SurveyToGo.Logic;
using SurveyToGo.Providers;
using static SurveyToGo.WebServices.DBMain;
using Lorbenix.UILib.Wizard;


namespace SurveyToGo.BuiltInProviders
{
    /// <summary>
    /// Export provider whose output is XML run through a stylesheet, with its settings taken from
    /// the Word property page through mExportProps.
    /// </summary>
    public class WordExportProvider : XmlExportProvider
    {

        /// <summary>
        /// Right-to-left mode: it sets the RTL root attribute and the IsRTL stylesheet parameter,
        /// and it reverses the cell order in each property-table group.
        /// </summary>
        protected bool mRTL;
        /// <summary>
        /// Selects the Hebrew label set over the English one when stylesheet parameters are built.
        /// </summary>
        protected bool mHebrew;
        /// <summary>
        /// When set, the report is split into several numbered files instead of being written to
        /// mFileName itself.
        /// </summary>
        protected bool mSeparateFiles;
        /// <summary>
        /// When set, RenderSubjectAnswer writes the full choice lists below; otherwise it defers to
        /// the inherited rendering.
        /// </summary>
        protected bool mExportFullAnswers;

        /// <summary>
        /// Attribute names written on the report's root element by WriterHeaderToXmlWriter.
        /// </summary>
        protected const string kRTLAttrb = "RTL";
        protected const string kIncludeTitlePageAttrb = "IncludeTitlePage";

        /// <summary>
        /// An empty name makes CreateWordDocument fall back to the DefaultExport.xslt resource
        /// embedded in this assembly.
        /// </summary>
        protected String mXsltFileName = String.Empty;
        /// <summary>
        /// Stays true until LoadWordExporterProps reads the option.
        /// </summary>
        protected bool mIncludeTitlePage = true;

        /// <summary>
        /// Holds the whole report XML for one export. It lives as long as the provider, so
        /// ResetDocument truncates it, and CreateWordDocument reads its raw buffer up to Length.
        /// </summary>
        private MemoryStream mStream = new MemoryStream();
        /// <summary>
        /// A value of -1 means the option was never read, and the split path then treats it as one
        /// subject per file.
        /// </summary>
        protected int mSubjectsPerFile = -1;

        public WordExportProvider()
            : base()
        {
        }

        /// <summary>
        /// Multimedia answers are part of this export.
        /// </summary>
        protected override bool ExportMultimedia
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Only the nested report layout is offered; flat output is not.
        /// </summary>
        protected override bool SupportsFlat
        {
            get
            {
                return false;
            }
        }

        public override Image LargeImage
        {
            get
            {
                // Each read builds a new 32x32 bitmap from the embedded Word icon.
                Icon icon = new Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream("SurveyToGo.BuiltInProviders.Word_Icon.ico"), 32, 32);
                return icon.ToBitmap();
            }
        }

        public override Image SmallImage
        {
            get
            {
                // Same embedded icon as LargeImage, decoded at 16x16.
                Icon icon = new Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream("SurveyToGo.BuiltInProviders.Word_Icon.ico"), 16, 16);
                return icon.ToBitmap();
            }
        }

        public override string ProviderName
        {
            get
            {
                return "Microsoft Word Provider";
            }
        }

        public override bool HasPropertyPage
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The extension is fixed whatever the options are. The split path in CreateWordDocument
        /// also depends on mFileName containing ".doc".
        /// </summary>
        public override string GetFileExtention(HybridDictionary inExportProps)
        {
            return ".doc";
        }

        public override string GetFileExtentionDesc(HybridDictionary inExportProps)
        {
            return "Microsoft Word Files (*.doc)";
        }

        public override WizPage GetPropPage(HybridDictionary inExportProps)
        {
            return new WordExporterOptionPage(inExportProps);
        }

        /// <summary>
        /// Reports false in split mode, because the output then goes to numbered files derived from
        /// mFileName rather than to that file.
        /// </summary>
        public override bool OpenExportFile
        {
            get
            {
                return !mSeparateFiles;
            }
        }

        protected override void ResetDocument()
        {
            // Each document starts in an empty stream: an export that failed part way and is run
            // again on this provider (the DataSet path after the XML one) leaves its XML in it.
            mStream.SetLength(0);
            // The options are read again for every document, so property-page changes take effect
            // on the next run.
            base.ResetDocument();
            LoadWordExporterProps();
        }

        /// <summary>
        /// The inherited writer fills mStream instead of a file; a file on disk appears only in
        /// CreateWordDocument.
        /// </summary>
        protected override XmlWriter CreateWriter(XmlWriterSettings inSettings)
        {
            return XmlWriter.Create(mStream, inSettings);
        }

        protected override void StartHeader(Survey inSurvey)
        {
            // Kept in mSurvey because WriterHeaderToXmlWriter reads it, both here and again for
            // each split file.
            mSurvey = inSurvey;
            WriterHeaderToXmlWriter(mXmlWriter);
        }

        protected override string GetIterationNameForChapterTitle(Chapter inChapter, int inIterationIdx)
        {
            // An empty default is passed for the iteration name.
            return inChapter.GetIterationName(inIterationIdx, String.Empty);
        }

        /// <summary>
        /// Opens the root element and writes its attributes but leaves it open, so callers must
        /// close it. SaveAndCloseDocument does this for the main report, and the split path does it
        /// for each file. The creation time is taken when this runs, so every split file carries
        /// its own timestamp.
        /// </summary>
        private void WriterHeaderToXmlWriter(XmlWriter inWriter)
        {
            inWriter.WriteStartElement(kRootStart);
            inWriter.WriteAttributeString("Name", mSurvey.mName);
            inWriter.WriteAttributeString("Description", mSurvey.mDescription);
            inWriter.WriteAttributeString(kSurveyTimeCreatedAttrb, DateTime.Now.ToString());
            inWriter.WriteAttributeString(kSurveyOrganizationAttrb, UserInfo.Organization);
            inWriter.WriteAttributeString(kRTLAttrb, mRTL ? "on" : "off");
            inWriter.WriteAttributeString(kIncludeTitlePageAttrb, mIncludeTitlePage ? "true" : "false");
            inWriter.WriteAttributeString(kSurveyIsReportAttrb, "true");
        }

        /// <summary>
        /// In full mode it writes one Question element holding the text, the short ID, a 1-based
        /// index and content shaped by question type, then any attachments, and then closes the
        /// element. Otherwise the inherited rendering is used unchanged.
        /// </summary>
        protected override void RenderSubjectAnswer(SurveyToGo.Logic.Question inQues, SurveyToGo.Logic.SubjectAnswer inSubjectAnser, bool inIgnoreIsNull,int inIterationIdx)
        {
            if (mExportFullAnswers)
            {
                #region Export Full
                String missingVal = inQues.MissingValue;
                ShortSubjectAnswer[] sa = null;
                // A null answer is skipped only when HideNulls is on, the caller does not force
                // output, and the question is a real question; text-only items are always written.
                if ((inQues.QuestionType != eQuestionType.eqtNoQuestion) && (mHideNulls) && (inSubjectAnser.IsNullAnswer) && (!inIgnoreIsNull))
                {
                    return;
                }
                mXmlWriter.WriteStartElement(kQuestionStart);
                mXmlWriter.WriteElementString("Text", Question.GetQuestionText(mTextType, inQues, inIterationIdx));
                mXmlWriter.WriteElementString("QuestionID", inQues.ShortID.ToString());
                // mIdx is zero-based, so the first question shows as 1.
                mXmlWriter.WriteElementString("Index", (inQues.mIdx + 1).ToString());

                if (inQues.QuestionType == eQuestionType.eqtNoQuestion)
                {
                    // Text-only items get a single-space answer element, and no other case below
                    // applies to them.
                    mXmlWriter.WriteElementString(kQuestionAnswer, " ");
                }

                switch (inQues.QuestionType)
                {
                    case eQuestionType.eqtNumeric:
                    case eQuestionType.eqtFreeText:
                    case eQuestionType.eqtYesNo:
                    case eQuestionType.eqtDateTime:
                    case eQuestionType.eqtExpression:
                        // Only the first short answer is used, and an empty answer text writes no
                        // answer element.
                        sa = inQues.GetShortSubjectAnswers(true,mTextType,inSubjectAnser,mHideNulls,true,inIgnoreIsNull);
                        if (sa != null && sa.Length > 0 && !String.IsNullOrEmpty(sa[0].AnswerText) )
                        {
                            mXmlWriter.WriteElementString(kQuestionAnswer, sa[0].AnswerText);
                        }
                        break;
                    case eQuestionType.eqtAmerican:
                    case eQuestionType.eqtMultiSelect:
                    case eQuestionType.eqtRating:
                        try
                        {
                            List<int> rankPosition = null;
                            string addInfoStr = String.Empty;
                            String mark = String.Empty;
                            // Every choice is written, marked true or false, so the report shows
                            // the whole option list rather than only what was selected.
                            foreach (Answer ans in inQues.Answers)
                            {
                                addInfoStr = String.Empty;
                                mXmlWriter.WriteStartElement(kQuestionAnswer);
                                mark = (inSubjectAnser.ExistChoiceID(ans.ID)) ? "true" : "false";
                                mXmlWriter.WriteAttributeString(kMarkedAnswer, mark);
                                if (inQues.QuestionType == eQuestionType.eqtRating)
                                {
                                    // Rank is the choice's position in ChoicesIDs. For example, if
                                    // ChoicesIDs is {7,3,9}, choice 3 is at index 1 and is written
                                    // as "2-" followed by its text. A choice that was not ranked
                                    // gets no prefix.
                                    rankPosition = new List<int>(inSubjectAnser.ChoicesIDs);
                                    int idx = rankPosition.IndexOf(ans.ID);
                                    if (idx != -1)
                                    {
                                        addInfoStr = (idx + 1).ToString() + "-";
                                    }
                                }
                                // The other-specify choice shows the subject's additional text
                                // after its label, whether or not it was marked. The variable is
                                // reused here only as a scratch string for the label.
                                if (ans.IsOtherSpecify)
                                {
                                    missingVal = ans.TranslatedText + " " + inSubjectAnser.AdditionalText;
                                }
                                else
                                {
                                    missingVal = ans.TranslatedText;
                                }
                                // Write answer text
                                mXmlWriter.WriteString(addInfoStr + missingVal);
                                mXmlWriter.WriteEndElement();
                            }
                            // The question comment is written only when comment export is on and
                            // the comment is non-empty.
                            if (mExportComments && !String.IsNullOrEmpty(inSubjectAnser.AnswerComment))
                            {
                                mXmlWriter.WriteElementString("QuestionComment", inSubjectAnser.AnswerComment);
                            }
                        }
                        catch
                        {
                        }
                        break;
                    case eQuestionType.eqtMultiTopics:
                        // ctr pairs each topic with ChoicesIDs by position, so the answer chosen
                        // for topic n is ChoicesIDs[n].
                        int ctr = 0;

                        mXmlWriter.WriteStartElement(kTopicsRoot);
                        for (int j=0;j<inQues.Topics.Count;j++)
                        {
                            try
                            {
                                Topic top = inQues.Topics[j];
                                mXmlWriter.WriteStartElement(kTopicElement);
                                mXmlWriter.WriteElementString("Text", top.TranslatedText);
                                // Topic indexes here start at 0, unlike the 1-based question
                                // index.
                                mXmlWriter.WriteElementString("Index", ctr.ToString());
                                mXmlWriter.WriteElementString(kTopicID, top.ID.ToString());

                                // A topic with no matching entry gets -1, which matches no answer
                                // ID. For example, with three topics and ChoicesIDs {4,6}, the
                                // third topic has no marked answer.
                                int marked = ((inSubjectAnser.ChoicesIDs.Length > ctr) ? inSubjectAnser.ChoicesIDs[ctr] : -1);
                                foreach (Answer ans in inQues.Answers)
                                {
                                    mXmlWriter.WriteStartElement(kTopicAnswer);
                                        String mark = (ans.ID == marked) ? "true" : "false";
                                        mXmlWriter.WriteAttributeString(kMarkedAnswer, mark);
                                        mXmlWriter.WriteString(ans.TranslatedText);
                                    mXmlWriter.WriteEndElement();
                                }
                                // Per-topic comments are indexed like ChoicesIDs, and the length
                                // check covers arrays shorter than the topic list.
                                if (inSubjectAnser.AdditonalComments != null && ctr < inSubjectAnser.AdditonalComments.Length
                                    && mExportComments && !String.IsNullOrEmpty(inSubjectAnser.AdditonalComments[ctr]))
                                {
                                    mXmlWriter.WriteElementString("QuestionComment", inSubjectAnser.AdditonalComments[ctr]);
                                }
                                mXmlWriter.WriteEndElement();
                            }
                            catch
                            {
                            }
                            // Incremented outside the try, so a topic that throws still moves the
                            // pairing on to the next topic.
                            ctr++;
                        }
                        mXmlWriter.WriteEndElement();
                        break;
                    case eQuestionType.eqtMatrix:
                    case eQuestionType.eqtCounters:
                    case eQuestionType.eqtMultiNumeric:
                    case eQuestionType.eqtMultiText:
                    case eQuestionType.eqtStopper:

                        // Grid-like types write one Topic element per short answer, using the
                        // topic text, index and ID that come with it. A null result writes no
                        // Topics element.
                        sa = inQues.GetShortSubjectAnswers(true, mTextType, inSubjectAnser, mHideNulls, true, inIgnoreIsNull);
                        if (sa != null)
                        {
                            mXmlWriter.WriteStartElement(kTopicsRoot);
                            foreach (ShortSubjectAnswer curr in sa)
                            {
                                mXmlWriter.WriteStartElement(kTopicElement);
                                mXmlWriter.WriteElementString("Text", curr.TopicText);
                                mXmlWriter.WriteElementString("Index", curr.TopicIdx.ToString());
                                mXmlWriter.WriteElementString(kTopicID, curr.TopicID.ToString());
                                mXmlWriter.WriteElementString(kTopicAnswer, curr.AnswerText);
                                mXmlWriter.WriteEndElement();
                            }
                            mXmlWriter.WriteEndElement();
                        }
                        break;
                    case eQuestionType.eqtMultimedia:
                        // Signature and paint-on-image answers write nothing here. Other media
                        // write one answer when there are no topics or topics stay unsplit, and a
                        // Topics block otherwise.
                        if (!inQues.ShowAsSignature && !inQues.ShowAsPaintOnImage)
                        {
                            sa = inQues.GetShortSubjectAnswers(true, mTextType, inSubjectAnser, mHideNulls, true, inIgnoreIsNull);
                            if (sa != null)
                            {
                                if ((inQues.Topics.Count == 0) || (inQues.ExportTopicsUnSplited))
                                {
                                    // Not a matrix, return inner answer
                                    if (sa.Length > 0)
                                    {
                                        mXmlWriter.WriteElementString(kQuestionAnswer, sa[0].AnswerText);
                                    }
                                }
                                else
                                {
                                    mXmlWriter.WriteStartElement(kTopicsRoot);
                                    foreach (ShortSubjectAnswer curr in sa)
                                    {
                                        mXmlWriter.WriteStartElement(kTopicElement);
                                        mXmlWriter.WriteElementString("Text", curr.TopicText);
                                        mXmlWriter.WriteElementString("Index", curr.TopicIdx.ToString());
                                        mXmlWriter.WriteElementString(kTopicID, curr.TopicID.ToString());
                                        mXmlWriter.WriteElementString(kTopicAnswer, curr.AnswerText);
                                        mXmlWriter.WriteEndElement();
                                    }
                                    mXmlWriter.WriteEndElement();
                                }
                            }
                        }
                        break;
                }
                #endregion

                // Attachments are written after the answer content and before the Question element
                // closes, so they stay inside it.
                if (mQuestionAttachmentsInAnswers && (HasSubjectQuestionHasAttachments(inQues.ID, inIterationIdx)))
                {
                    HandleAttachmentForSubject(inQues.ID, inIterationIdx);
                }

                mXmlWriter.WriteEndElement();
            }
            else
            {
                base.RenderSubjectAnswer(inQues, inSubjectAnser, inIgnoreIsNull, inIterationIdx);
            }
        }

        protected override void SaveAndCloseDocument()
        {
            // Closes the two elements still open at the end of the report, innermost first; the
            // second one is the root opened by WriterHeaderToXmlWriter.
            mXmlWriter.WriteEndElement();

            mXmlWriter.WriteEndElement();

            // The flush must come first: CreateWordDocument reads mStream's buffer, and unflushed
            // XML would be missing from it.
            mXmlWriter.Flush();
            CreateWordDocument();
            mXmlWriter.Close();
        }

        protected override void DoRenderSubjectStoreProps(XmlWriter inWriter, List<SubjectStoreProp> inProps)
        {
            // The inherited output is kept, and a Word-specific grid is added after it under its
            // own element name.
            base.DoRenderSubjectStoreProps(inWriter, inProps);

            // Header and value lists are filled in the same order, because RenderTableCells pairs
            // them by index.
            List<TableCell> headerRow = new List<TableCell>();
            List<TableCell> valRow = new List<TableCell>();

            for (int i = 0; i < inProps.Count; i++)
            {
                headerRow.Add(TableCell.CreateHeader(inProps[i]));
                valRow.Add(TableCell.CreateValue(inProps[i]));
            }

            RenderTableCells("SubjectStorePropsWord", inWriter, headerRow.ToArray(), valRow.ToArray());
        }

        protected override void DoRenderLocationProps(XmlWriter inWriter, List<LocationProp> inProps)
        {
            // Same layout as the subject store properties, under the LocationPropsWord element.
            base.DoRenderLocationProps(inWriter, inProps);

            List<TableCell> headerRow = new List<TableCell>();
            List<TableCell> valRow = new List<TableCell>();

            for (int i = 0; i < inProps.Count; i++)
            {
                headerRow.Add(TableCell.CreateHeader(inProps[i]));
                valRow.Add(TableCell.CreateValue(inProps[i]));
            }

            RenderTableCells("LocationPropsWord", inWriter, headerRow.ToArray(), valRow.ToArray());
        }

        protected override void DoRenderExtraFields(XmlWriter inWriter, List<ExtraField> inProps)
        {
            // The verbose form is written instead of the inherited one, and is then followed by
            // the Word grid.
            DoRenderExtraFieldVerbose(inWriter, inProps);

            List<TableCell> headerRow = new List<TableCell>();
            List<TableCell> valRow = new List<TableCell>();

            for (int i = 0; i < inProps.Count; i++)
            {
                headerRow.Add(TableCell.CreateHeader(inProps[i]));
                valRow.Add(TableCell.CreateValue(inProps[i]));
            }

            RenderTableCells("ExtraFieldsWord", inWriter, headerRow.ToArray(), valRow.ToArray());
        }

        /// <summary>
        /// Lays the items out as three columns. Each group of three gives a header row and then a
        /// value row, and each row is wrapped in SOR and EOR marker cells. inValues must be at
        /// least as long as inHeader. With no items, only an empty element is written.
        /// </summary>
        private void RenderTableCells(String inElement, XmlWriter inWriter, TableCell[] inHeader, TableCell[] inValues)
        {
            List<TableCell> cells = new List<TableCell>();
            List<TableCell> skipCells = new List<TableCell>();
            List<TableCell> skipCells2 = new List<TableCell>();

            for (int i = 0; i < inHeader.Length; i++)
            {
                // A group is flushed before item i is added. For example, with 4 items the flush
                // at i=3 emits items 0 to 2, and item 3 starts the next group.
                if ((i > 0) && (i % 3 == 0))
                {
                    // In right-to-left mode both rows of a group are reversed, so the last item of
                    // the group comes first.
                    if (mRTL)
                    {
                        skipCells.Reverse();
                        skipCells2.Reverse();
                    }
                    cells.Add(TableCell.SOR());
                    cells.AddRange(skipCells);
                    cells.Add(TableCell.EOR());

                    cells.Add(TableCell.SOR());
                    cells.AddRange(skipCells2);
                    cells.Add(TableCell.EOR());

                    skipCells.Clear();
                    skipCells2.Clear();
                }

                skipCells.Add(inHeader[i]);
                skipCells2.Add(inValues[i]);
            }

            // The last, partial group is padded with empty cells up to three. With 4 items, the
            // second group becomes item 3 plus two blank headers and two blank values.
            if (skipCells.Count > 0)
            {
                while (skipCells.Count < 3)
                {
                    skipCells.Add(TableCell.CreateEmptyHeader());
                    skipCells2.Add(TableCell.CreateEmptyValue());
                }
                cells.Add(TableCell.SOR());
                // The padding is added before the reversal, so in right-to-left mode the blank
                // cells come first.
                if (mRTL)
                {
                    skipCells.Reverse();
                    skipCells2.Reverse();
                }
                cells.AddRange(skipCells);
                cells.Add(TableCell.EOR());
                cells.Add(TableCell.SOR());
                cells.AddRange(skipCells2);
                cells.Add(TableCell.EOR());
                skipCells.Clear();
                skipCells2.Clear();
            }

            inWriter.WriteStartElement(inElement);
            foreach (TableCell curr in cells)
            {
                curr.Render(inWriter);
            }
            inWriter.WriteEndElement();
        }

        /// <summary>
        /// Loads the stylesheet from mXsltFileName or the embedded default, fills its label
        /// parameters, and transforms mStream's XML into the output. The XML is first copied to a
        /// temp file and loaded as an XPathDocument. GetBuffer returns the whole internal array,
        /// which can be longer than the content, so only Length bytes are written.
        /// </summary>
        protected void CreateWordDocument()
        {
            #region Word Exporter Code
            XslCompiledTransform docTransformer = null;
            XPathNavigator nav = null;
            XmlTextWriter wordOutput = null;
            XmlReader inReader = null;

            String resultTempPath = String.Empty;

            try
            {
                if (String.IsNullOrEmpty(mXsltFileName))
                {
                    Stream wordXslt = Assembly.GetExecutingAssembly().GetManifestResourceStream("SurveyToGo.BuiltInProviders.DefaultExport.xslt");
                    inReader = XmlReader.Create(wordXslt);
                }
                else
                {
                    inReader = XmlReader.Create(mXsltFileName);
                }

                docTransformer = new XslCompiledTransform();
                docTransformer.Load(inReader);

                XsltArgumentList argList = new XsltArgumentList();

                // Sets the Params for the XSLT document
                argList.AddParam("IsRTL", "", (mRTL) ? 1 : 0);
                // Chooses the label strings the stylesheet prints. Some English labels reuse
                // element-name constants as their text.
                if (mHebrew)
                {
                    argList.AddParam("tReport", "", "דוח ");
                    argList.AddParam("tOrg", "", "ארגון");
                    argList.AddParam("tDate", "", "תאריך");
                    argList.AddParam("tPage", "", "עמוד");
                    argList.AddParam("tOf", "", "מתוך");
                    argList.AddParam("tSubjTitle", "", "דוח עבור בקרה: ");
                    argList.AddParam("tAtcClick", "", "קבצים מצורפים (לפתיחה CTRL + לחיצה על הקישור):");
                    argList.AddParam("tAtcLink", "", "קישור לקובץ המצורף");
                    argList.AddParam("tScoreTitle", "", "ציוני בקרה");
                    argList.AddParam("tScoreValue", "", "ערך");
                    argList.AddParam("tScoreName", "", "שם");
                    argList.AddParam("tScoreNumber", "", "מס");
                    argList.AddParam("tQuestionAnswer", "", "תשובה");
                    argList.AddParam("tQuestion", "", "שאלה");
                    argList.AddParam("tQuestionIndex", "", "מס' שאלה");
                    argList.AddParam("tComment", "", "הערות");
                    argList.AddParam("tAttachTitle", "", "קישורים");
                }
                else
                {
                    argList.AddParam("tReport", "", "Report ");
                    argList.AddParam("tOrg", "", kSurveyOrganizationAttrb);
                    argList.AddParam("tDate", "", "Report Date");
                    argList.AddParam("tPage", "", "Page");
                    argList.AddParam("tOf", "", "of");
                    argList.AddParam("tSubjTitle", "", "Report For Subject: ");
                    argList.AddParam("tAtcClick", "", "Attachments (CTRL + Click to follow link):");
                    argList.AddParam("tAtcLink", "", "Link to attachment");
                    argList.AddParam("tScoreTitle", "", "Subject's scores");
                    argList.AddParam("tScoreValue", "", "Value");
                    argList.AddParam("tScoreName", "", "Name");
                    argList.AddParam("tScoreNumber", "", "ID");
                    argList.AddParam("tQuestionAnswer", "", kAnswerElement);
                    argList.AddParam("tQuestion", "", kQuestionStart);
                    argList.AddParam("tQuestionIndex", "", "Question ID");
                    argList.AddParam("tComment", "", "Comment");
                    argList.AddParam("tAttachTitle", "", kAttachmentsRoot);
                }

                if (mSeparateFiles)
                {
                    // The base name is mFileName up to its last ".doc"; a name without ".doc"
                    // makes Substring throw. For example, "report.doc" becomes "report".
                    String fileName = mFileName.Substring(0, mFileName.LastIndexOf(".doc"));
                    // An unset count of -1 becomes one subject per file.
                    int subjectsPerFile = (mSubjectsPerFile != -1) ? mSubjectsPerFile : 1;
                    int ctr = 0;
                    int fileCtr = 1;

                    mStream.Position = 0;
                    // A single reader scans the whole report, and each outer pass continues from
                    // where the previous one stopped.
                    XmlReader resultReader = new XmlTextReader(mStream);

                    // Each pass builds a fresh document with the same root header and a Result
                    // wrapper, then copies up to subjectsPerFile subject subtrees into it.
                    while (!resultReader.EOF)
                    {
                        ctr = 0;
                        MemoryStream wordMemoryStream = new MemoryStream();

                        XmlWriterSettings wordSettings = new XmlWriterSettings();
                        wordSettings.ConformanceLevel = ConformanceLevel.Auto;
                        wordSettings.Indent = true;
                        wordSettings.Encoding = Encoding.UTF8;

                        XmlWriter subjectWriter = XmlWriter.Create(wordMemoryStream, wordSettings);
                        WriterHeaderToXmlWriter(subjectWriter);
                        subjectWriter.WriteStartElement(kSurveyResultStart);
                        
                        List<int> subjectInnerIds = new List<int>();
                        while ((ctr < subjectsPerFile) && (resultReader.ReadToFollowing(kSubjectStart)))
                        {
                            // The subject's inner ID is parsed as an int and is used in the file
                            // name when files hold one subject each.
                            int subjId = int.Parse(resultReader[kSubjectStartAttrInnerID]);
                            subjectInnerIds.Add(subjId);

                            // Copies the whole subject subtree, and the reader is left past it for
                            // the next ReadToFollowing.
                            subjectWriter.WriteNode(resultReader.ReadSubtree(), false);
                            ctr++;
                        }
                        subjectWriter.WriteEndElement();        // Result
                        subjectWriter.WriteEndElement();        // Root
                        subjectWriter.Flush();
                        // A final pass that finds no more subjects writes no file, and the loop
                        // then ends at EOF.
                        if (ctr > 0)
                        {
                            resultTempPath = Path.GetTempFileName();

                            byte[] bufferStream = wordMemoryStream.GetBuffer();
                            // Save memory stream to a temp file
                            using (FileStream outFile = File.OpenWrite(resultTempPath))
                            {
                                outFile.Write(bufferStream, 0, (int)wordMemoryStream.Length);
                            }

                            // Load the temp file and get its navigator
                            XPathDocument doc = new XPathDocument(resultTempPath);
                            nav = doc.CreateNavigator();

                            String outFileName = String.Empty;
                            // With one subject per file, names use the inner ID, such as
                            // report_15.doc. Otherwise they are numbered from 1: with 2 per file
                            // and 5 subjects, report_1 to report_3 are written, and the last holds
                            // one subject.
                            if (subjectsPerFile == 1)
                            {
                                outFileName = String.Format("{0}_{1}.doc", fileName, subjectInnerIds[0]);
                            }
                            else
                            {
                                outFileName = String.Format("{0}_{1}.doc", fileName, fileCtr++);
                            }

                            // Any existing file with the target name is deleted first, so the new
                            // output replaces it.
                            if (File.Exists(outFileName))
                            {
                                File.Delete(outFileName);
                            }
                            wordOutput = new XmlTextWriter(outFileName, Encoding.UTF8);
                            // The XML declaration is written ahead of the stylesheet's output.
                            wordOutput.WriteProcessingInstruction("xml", "version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"");
                            docTransformer.Transform(nav, argList, wordOutput);

                            wordOutput.Flush();
                            wordOutput.Close();

                            // Each file's temp copy is removed as soon as that file is written;
                            // the finally block deletes only the last path if it still exists.
                            File.Delete(resultTempPath);
                        }
                    }
                }
                else
                {

                    // Single-file mode transforms the whole report in one pass into mFileName.
                    resultTempPath = Path.GetTempFileName();

                    byte[] bufferStream = mStream.GetBuffer();
                    // Save memory stream to a temp file
                    using (FileStream outFile = File.OpenWrite(resultTempPath))
                    {
                        outFile.Write(bufferStream, 0, (int)mStream.Length);
                    }

                    // Load the temp file and get its navigator
                    XPathDocument doc = new XPathDocument(resultTempPath);
                    nav = doc.CreateNavigator();

                    if (File.Exists(mFileName))
                    {
                        File.Delete(mFileName);
                    }
                    wordOutput = new XmlTextWriter(mFileName, Encoding.UTF8);
                    wordOutput.WriteProcessingInstruction("xml", "version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"");
                    docTransformer.Transform(nav, argList, wordOutput);

                    wordOutput.Close();
                }
            }
            catch (Exception ex)
            {
                wordOutput = null;
                nav = null;
                // Rethrown as a plain Exception whose message is the original exception's full
                // text, including its type and stack trace.
                throw new Exception(ex.ToString());
            }
            finally
            {
                // Runs whether or not the export succeeded: it closes the stylesheet reader and
                // deletes any leftover temp file.
                if (inReader != null)
                {
                    inReader.Close();
                }
                wordOutput = null;
                nav = null;

                if (File.Exists(resultTempPath))
                {
                    File.Delete(resultTempPath);
                }
            }
            #endregion
        }

        /// <summary>
        /// Reads the seven Word options from mExportProps by enum name. The casts require bool
        /// values, an int for ResultsInFile, and a non-null XSLT entry. Reading stops at the first
        /// missing or mistyped entry. Options read before it keep their new values, and the rest
        /// keep what they held before, or their field defaults on a first run.
        /// </summary>
        protected void LoadWordExporterProps()
        {
            try
            {
                mXsltFileName = mExportProps[eExportOptions.XsltFileName.ToString()].ToString();
                mRTL = (bool)mExportProps[eExportOptions.WordRTL.ToString()];
                mHebrew = (bool)mExportProps[eExportOptions.IsHebrew.ToString()];
                mIncludeTitlePage = (bool)mExportProps[eExportOptions.IncludeTitlePage.ToString()];
                mSeparateFiles = (bool)mExportProps[eExportOptions.SeparateWordFiles.ToString()];
                mExportFullAnswers = (bool)mExportProps[eExportOptions.ExportFullAnswers.ToString()];
                mSubjectsPerFile = (int)mExportProps[eExportOptions.ResultsInFile.ToString()];
            }
            catch
            {
            }
        }

        /// <summary>
        /// One cell of a property grid, or a row marker. Render checks the flags in a fixed order:
        /// end marker, start marker, header, dated value, plain value.
        /// </summary>
        class TableCell
        {
            private bool IsHeader;
            private bool IsDate;
            private DateTime? Date;
            private String Value;

            private bool IsSOR;
            private bool IsEOR;

            /// <summary>
            /// A value cell also carries the field's date when one is set, so Render can print
            /// separate date and time parts.
            /// </summary>
            public static TableCell CreateValue(ExtraField inField)
            {
                TableCell cell = new TableCell();

                cell.Value = inField.Val;
                if (inField.DateValue != null)
                {
                    if (inField.DateValue != null)
                    {
                        cell.IsDate = true;
                        cell.Date = inField.DateValue;
                    }
                }

                return cell;
            }

            public static TableCell CreateHeader(ExtraField inField)
            {
                TableCell cell = new TableCell();
                cell.IsHeader = true;
                cell.Value = inField.Title;
                return cell;
            }

            public static TableCell CreateValue(SubjectStoreProp inProp)
            {
                TableCell cell = new TableCell();
                cell.Value = inProp.Val;
                return cell;
            }

            public static TableCell CreateHeader(SubjectStoreProp inProp)
            {
                TableCell cell = new TableCell();
                cell.IsHeader = true;
                cell.Value = inProp.Title;
                return cell;
            }

            public static TableCell CreateValue(LocationProp inProp)
            {
                TableCell cell = new TableCell();
                cell.Value = inProp.Val;
                return cell;
            }

            public static TableCell CreateHeader(LocationProp inProp)
            {
                TableCell cell = new TableCell();
                cell.IsHeader = true;
                cell.Value = inProp.Title;
                return cell;
            }

            public static TableCell CreateEmptyValue()
            {
                TableCell cell = new TableCell();
                cell.Value = String.Empty;
                return cell;
            }

            public static TableCell CreateEmptyHeader()
            {
                TableCell cell = new TableCell();
                cell.IsHeader = true;
                cell.Value = String.Empty;
                return cell;
            }

            /// <summary>
            /// Start-of-row marker; it carries no value.
            /// </summary>
            public static TableCell SOR()
            {
                TableCell cell = new TableCell();
                cell.IsSOR = true;
                return cell;
            }

            /// <summary>
            /// End-of-row marker; it carries no value.
            /// </summary>
            public static TableCell EOR()
            {
                TableCell cell = new TableCell();
                cell.IsEOR = true;
                return cell;
            }

            /// <summary>
            /// Writes one TableCell element. Markers get only their attribute, headers get HEADER
            /// and a Value, and values get VALUE, a HasDate flag and a Value. Dated values also get
            /// a DateData element holding the short date and short time, formatted in the current
            /// culture.
            /// </summary>
            internal void Render(XmlWriter inXmlWriter)
            {
                inXmlWriter.WriteStartElement("TableCell");

                if (IsEOR)
                {
                    inXmlWriter.WriteAttributeString("EOR", "1");
                }
                else
                    if (IsSOR)
                    {
                        inXmlWriter.WriteAttributeString("SOR", "1");
                    }
                    else
                        if (IsHeader)
                        {
                            inXmlWriter.WriteAttributeString("HEADER", "1");
                            inXmlWriter.WriteElementString("Value", this.Value);
                        }
                        else
                            if ((IsDate) && (Date != null) && (Date.HasValue))
                            {
                                inXmlWriter.WriteAttributeString("VALUE", "1");
                                inXmlWriter.WriteAttributeString("HasDate", "1");
                                inXmlWriter.WriteStartElement("DateData");
                                inXmlWriter.WriteElementString("DatePart", this.Date.Value.ToShortDateString());
                                inXmlWriter.WriteElementString("TimePart", this.Date.Value.ToShortTimeString());
                                inXmlWriter.WriteEndElement();
                                inXmlWriter.WriteElementString("Value", this.Value);
                            }
                            else
                            {
                                inXmlWriter.WriteAttributeString("VALUE", "1");
                                inXmlWriter.WriteAttributeString("HasDate", "0");
                                inXmlWriter.WriteElementString("Value", this.Value);
                            }
                inXmlWriter.WriteEndElement();
            }
        }
    }
}
