/*
 * Streams survey results into a nested XML document through an XmlWriter, driven by the override
 * hooks of ResultsExporter. ResetDocument opens the writer and reads the export options.
 * StartHeader and EndHeader open the Survey and SurveyResults elements, and SaveAndCloseDocument
 * closes them. Each subject gets a Subject element, each chapter a Questions element (wrapped in a
 * Chapter element unless chapters are flat), and RenderSubjectAnswer writes one Question element
 * per answer. Column callbacks for extra fields, location and subject store values and scores only
 * store values in per-subject holders, which StartSubject clears and EndSubject writes out
 * together with the subject's attachments.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Xml;
using Lorbenix.UILib.Wizard;
using System.Collections.Specialized;
using SurveyToGo.Logic;
using SurveyToGo.Providers;
using System.Reflection;
using System.Drawing;
using System.ComponentModel;
using System.IO;

namespace SurveyToGo.BuiltInProviders 
{
    /// <summary>
    /// Exports results into a simple xml structure
    /// </summary>
    public class XmlExportProvider : ResultsExporter, IExportProvider, IDisposable
    {
        protected const string kErrorGetingValue = "";

        #region Xml tags constants
        /// <summary>
        /// Element and attribute names of the output. Some names repeat across levels: Text and
        /// Index are used for question, answer and topic children, and ID names both the survey
        /// attribute and the attachment element, so readers must tell them apart by the parent
        /// element.
        /// </summary>
        protected const string kRootStart = "Survey";                   // Topmmost tag
        protected const string kSurveyNameAttrb = "Name";               // Attribute
        protected const string kSurveyIDAttrb = "ID";                   // Attribute
        protected const string kSurveyClientDataAttrb = "ClientData";   // Attribute
        protected const string kSurveyDescriptionAttrb = "Description"; // Attribute
        protected const string kSurveyTimeCreatedAttrb = "TimeCreated"; // Attribute
        protected const string kSurveyOrganizationAttrb = "Organization"; // Attribute

        protected const string kSurveyIsReportAttrb = "IsReport";       // Attribute
        protected const string kSurveyResultStart = "SurveyResults";    


        // Subject meta
        protected const string kSubjectStart = "Subject";       
        /// <summary>
        /// InnerID carries the subject id passed to StartSubject; StartSubject writes
        /// HideSubjectInfo as the literal false for every subject.
        /// </summary>
        protected const string kSubjectStartAttrInnerID = "InnerID";    // Attribute
        protected const string kHideSubjectInfoAttrb = "HideSubjectInfo";    // Attribute

        // Question
        protected const string kQuestionsRoot = "Questions";    // contains Questions (kQuestionStart)
        protected const string kQuestionStart = "Question";     // Element
        protected const string kQuestionText = "Text";      // Element
        protected const string kQuestionIndex = "Index";    // Element
        protected const string kQuestionVariable = "Variable";
        protected const string kQuestionID = "QuestionID";  // Element
        protected const string kQuestionType = "QType";     // Element
        protected const string kQuestionAnswer = "QuestionAnswer";   // Element
        protected const string kQuestionComment = "QuestionComment";   // Element
        protected const string kQuestionDateTimeType = "QuestionDateTimeType";   // Element
        protected const string kQuestionAttachments = "QuestionAttachments";// Element
        protected const string kEmbeddedQuestionAttachments = "EmbeddedQuestionAttachments"; // Element
        protected const string kMarkedAnswer = "MarkedAnswer";   // Element
        
        // Answers for questions
        protected const string kAnswersRoot = "Answers";    // child of kQuestionStart, contains Answer elements

        // Each answer start
        protected const string kAnswerElement = "Answer";   // child of kAnswersRoot
        /// <summary>
        /// Children of each Answer element written by WriteSubjectAnswers; OtherSpec appears only
        /// when the chosen answer is an other-specify answer, and it holds the subject answer's
        /// additional text.
        /// </summary>
        protected const string kAnswerIsOtherSpec = "IsOtherSpec";  // Element
        protected const string kAnswerOtherSpec = "OtherSpec";  // Element
        protected const string kAnswerText = "Text";        // Element
        protected const string kAnswerID = "AnswerID";      // Element
        protected const string kAnswerIdx = "Index";        // Element
        protected const string kAnswerCode = "Code";        // Element
        protected const string kAnswerVariable = "AnswerVariable";
        protected const string kAnswerShortID = "AnswerShortID";

        // Topics
        protected const string kTopicsRoot = "Topics";

        // For each topics
        protected const string kTopicElement = "Topic";
        protected const string kTopicText = "Text";
        protected const string kTopicID = "TopicID";
        protected const string kTopicIdx = "Index";
        protected const string kTopicAnswer = "TopicAnswer";
        protected const string kTopicVariable = "TopicVariable";
        protected const string kTopicShortID = "TopicShortID";
        /// <summary>
        /// Same string as kQuestionComment, so a per-topic comment inside a Topic element has the
        /// same tag name as a question-level comment.
        /// </summary>
        protected const string kTopicComment = "QuestionComment";
        
        // Attachments
        protected const string kAttachmentsRoot = "Attachments";
        protected const string kAttchmentElement = "Attachment";
        protected const string kEmbeddedAttachmentsRoot = "EmbeddedAttachments";

        // For each attachment
        protected const string kAttchmentURL = "Url";               // String
        protected const string kAttchmentID = "ID";                 // Int
        protected const string kAttchmentData = "Data";             // The attachment stream
        protected const string kAttchmentName = "Name";             // String Friendly file name
        protected const string kAttchmentDescription = "Description";   // String 
        protected const string kAttchmentTime = "TimeStamp";        // DateTime
        /// <summary>
        /// Also used as the optional column name looked up in the attachment table; when that
        /// column is absent, every attachment gets iteration -1.
        /// </summary>
        protected const string kAttchmentIter = "IterationIdx";     // int
        
        /// <summary>
        /// Attribute on each Attachment element, written as true or false from the
        /// UseAttachmentNameAsLink option.
        /// </summary>
        protected const string kAttchmentUseNameAttrb = "UseName";
        protected const string kAttchmentQuestionIndex = "QuestionIndex";
        protected const string kAttchmentQuestionVariable = "QuestionVariable";
        protected const string kAttchmentQuestionID = "QuestionID";

        // Scores
        protected const string kScoresRoot = "Scores";
        /// <summary>
        /// A Score element is written only for a score that has a value for the current subject,
        /// and its value has no decimal places.
        /// </summary>
        protected const string kScoreElement = "Score";
        protected const string kScoreID = "ScoreID";
        protected const string kScoreName = "ScoreName";
        protected const string kScoreValue = "ScoreValue";

        // Chapters
        protected const string kChapterElement = "Chapter";
        /// <summary>
        /// Chapter child elements and attributes; in flat mode the index, iteration id and
        /// has-iteration flag are written on each Question element instead.
        /// </summary>
        protected const string kChapterName = "ChapterName";
        protected const string kChapterIndex = "ChapterIndex";
        protected const string kChapterIterationID = "ChapterIterationID";
        protected const string kChapterIterationName = "ChapterIterationName";
        protected const string kChapterShowIterFixedText = "ShowIterFixedText";
        protected const string kChapterHasIterationName = "HasIterationName";
        #endregion

        /// <summary>
        /// Created by ResetDocument and closed by SaveAndCloseDocument; every write in this class
        /// goes through it, so any write before ResetDocument throws on the null writer.
        /// </summary>
        protected XmlWriter mXmlWriter = null;

        // remember the column we are in
        protected int mCurrentCol = 0;

        /// <summary>
        /// Id of the subject being written, set in StartSubject and used to select that subject's
        /// rows from the attachment table.
        /// </summary>
        protected int mCurrSubjectID = 0;

        // Options
        protected bool mHideNulls = false;

        /// <summary>
        /// Turns true once any score of the current subject has a value; StartSubject resets it,
        /// and DoRenderScoresForSubject writes the Scores element only when it is set.
        /// </summary>
        protected bool mSubjectHasScore = false;
        protected bool mExportComments = false;
        /// <summary>
        /// When set, attachments bound to a question are written inside that Question element and
        /// EndSubject writes only the remaining ones; otherwise all of the subject's attachments
        /// are written at the end of the subject.
        /// </summary>
        protected bool mQuestionAttachmentsInAnswers = false;
        private bool mUseAttachmentNameAsLink = false;

        /// <summary>
        /// Tracks whether a Questions element is open; StartChapter and EndChapter both close it
        /// first, so a new chapter never starts while the previous Questions element is still open.
        /// </summary>
        protected bool mQuestionsTagOpen = false;
        /// <summary>
        /// Enables writing picture attachments inline as base64 data, using the width and height
        /// fields below.
        /// </summary>
        private bool mEmbbedImages = false;

        /// <summary>
        /// Set by StartHeader; LoadAttachemtsForCurrentSubject uses it to resolve attachment
        /// question ids, so the header must be written before the first subject starts.
        /// </summary>
        protected Survey mSurvey = null;

        /// <summary>
        /// Extra columns kept in registration order for rendering, with the dictionary for lookup
        /// by column; RenderExtraColTitle fills both, and each column appears only once.
        /// </summary>
        List<ExtraField> mExtraFields = new List<ExtraField>();
        Dictionary<eExtraColumns, ExtraField> mExtraFieldDict = new Dictionary<eExtraColumns, ExtraField>();

        /// <summary>
        /// Location fields: the list keeps output order, and the dictionary finds a field by its
        /// store field name. This is the same pairing as for the extra fields.
        /// </summary>
        List<LocationProp> mLocationProps = new List<LocationProp>();
        Dictionary<string, LocationProp> mLocationPropsDict = new Dictionary<string, LocationProp>();

        /// <summary>
        /// Subject store fields, paired the same way: the list gives output order and the
        /// dictionary is keyed by store field name.
        /// </summary>
        List<SubjectStoreProp> mSubjectStoreProps = new List<SubjectStoreProp>();
        Dictionary<string, SubjectStoreProp> mSubjectStorePropsDict = new Dictionary<string, SubjectStoreProp>();

        // Field names (question names)
        protected List<string> mQuestionFields = new List<string>();

        /// <summary>
        /// Score holders keyed by ScoreID, created once by RenderScoreTitle and reused across
        /// subjects; StartSubject clears their values.
        /// </summary>
        Dictionary<int, ScoreData> mSubjectScores = new Dictionary<int, ScoreData>();

        /// <summary>
        /// Default embedded image size. LoadXMLSettings replaces it with the EmbbedImageWidth and
        /// EmbbedImageHeight options when it reads them, and it is written as Width and Height
        /// beside embedded data.
        /// </summary>
        private int mEmbbedImageWidth = 350;

        private int mEmbbedImageHeight = 300;

        /// <summary>
        /// Attachments of the current subject, rebuilt from the attachment table by each
        /// StartSubject, so flags set on them never carry over to the next subject.
        /// </summary>
        private List<AttachmentDetails> mCurrSubjectAttachments = new List<AttachmentDetails>();

        /// <summary>
        /// Enables the inherited mExportSubjectAttachments option for this exporter.
        /// </summary>
        public XmlExportProvider()
        {
            mExportSubjectAttachments = true;
        }

        /// <summary>
        /// Fixed capability answers for IExportProvider: this provider exports results only, offers
        /// no object or pages, and relies on the default file save.
        /// </summary>
        public bool SupportsResultsOptions
        {
            get { return true; }
        }

        public bool SupportsSurveyOptions
        {
            get { return false; }
        }

        public bool IsAvailable
        {
            get { return true; }
        }

        public bool SupportsSurveys
        {
            get { return false; }
        }

        public bool SupportsResults
        {
            get { return true; }
        }

        public bool SupportsBoth
        {
            get { return false; }
        }

        public bool UserVisible
        {
            get { return true; }
        }

        public bool SupportsObject
        {
            get { return false; }
        }

        /// <summary>
        /// No object is exposed, which matches SupportsObject returning false.
        /// </summary>
        public object GetObject()
        {
            return null;
        }

        public bool SupportsCompressedTable
        {
            get { return true; }
        }

        public bool SupportsXmlExport
        {
            get { return true; }
        }

        public bool SupportsColumnName
        {
            get { return false; }
        }

        public bool UsesDefaultFileSave
        {
            get { return true; }
        }

        public virtual string ProviderName
        {
            get { return "Xml Provider"; }
        }

        /// <summary>
        /// Builds a new 32 by 32 bitmap from the embedded icon resource on each read; nothing is
        /// cached.
        /// </summary>
        public virtual Image LargeImage
        {
            get 
            {
                Icon icon = new Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream("SurveyToGo.BuiltInProviders.XML_Icon.ico"), 32, 32);
                return icon.ToBitmap();
            }
        }

        /// <summary>
        /// Builds a new 16 by 16 bitmap from the same icon resource on each read.
        /// </summary>
        public virtual Image SmallImage
        {
            get 
            {
                Icon icon = new Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream("SurveyToGo.BuiltInProviders.XML_Icon.ico"), 16, 16);
                return icon.ToBitmap();
            }
        }

        public virtual bool HasPropertyPage
        {
            get { return false; }
        }

        public bool SupportAttachments
        {
            get { return false; }
        }

        /// <summary>
        /// The extension and its description do not depend on the export properties; subclasses may
        /// override both.
        /// </summary>
        public virtual string GetFileExtention(System.Collections.Specialized.HybridDictionary inExportProps)
        {
            return ".xml";
        }

        public virtual string GetFileExtentionDesc(System.Collections.Specialized.HybridDictionary inExportProps)
        {
            return "Xml Files (*.xml)";
        }

        /// <summary>
        /// Fills both save-dialog values from the two virtual methods, so a subclass that overrides
        /// them changes the save properties as well.
        /// </summary>
        public void GetFileSaveProps(out string outDefExt, out string outDefExtDesc, System.Collections.Specialized.HybridDictionary inExportProps)
        {
            outDefExt = GetFileExtention(inExportProps);
            outDefExtDesc = GetFileExtentionDesc(inExportProps);
        }

        
        /// <summary>
        /// No property page or export wizard page is offered, consistent with HasPropertyPage
        /// returning false.
        /// </summary>
        public virtual WizPage GetPropPage(System.Collections.Specialized.HybridDictionary inExportProps)
        {
            return null;
        }

        public WizPage GetExportPage(System.Collections.Specialized.HybridDictionary inExportProps)
        {
            return null;
        }

        public virtual bool OpenExportFile
        {
            get { return true; }
        }

        /// <summary>
        /// Duplicate column names are accepted; AddColumnName simply appends every name it
        /// receives.
        /// </summary>
        protected override bool SupportsDuplicateColumns
        {
            get { return true; }
        }

        /// <summary>
        /// Opens a new indented UTF-8 writer and then reloads the options. ConformanceLevel.Auto
        /// lets the writer choose between document and fragment rules from what is actually
        /// written.
        /// </summary>
        protected override void ResetDocument()
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.ConformanceLevel = ConformanceLevel.Auto;
            settings.Indent = true;
            // default is utf8
            settings.Encoding = System.Text.Encoding.UTF8;

            mXmlWriter = this.CreateWriter(settings);
            LoadXMLSettings();
        }

        /// <summary>
        /// The default target is the file at mFileName; a subclass can override this to write
        /// elsewhere with the same settings.
        /// </summary>
        protected virtual XmlWriter CreateWriter(XmlWriterSettings inSettings)
        {
            return XmlWriter.Create(mFileName, inSettings);
        }

        /// <summary>
        /// Reads the options in a fixed order. Each entry is cast directly, so a missing key (null)
        /// or a wrong type throws. The empty catch then ends the reading, and that option and all
        /// later ones keep their current values. For example, if EmbbedImages is absent, the width
        /// and height stay at 350 and 300.
        /// </summary>
        protected void LoadXMLSettings()
        {
            try
            {
                mHideNulls = (bool)mExportProps[eExportOptions.HideNullAnswers.ToString()];
                mExportComments = (bool)mExportProps[eExportOptions.ExportComments.ToString()];
                mQuestionAttachmentsInAnswers = (bool)mExportProps[eExportOptions.QuestionAttachmentsInAnswers.ToString()];
                mUseAttachmentNameAsLink = (bool)mExportProps[eExportOptions.UseAttachmentNameAsLink.ToString()];
                mEmbbedImages = (bool)mExportProps[eExportOptions.EmbbedImages.ToString()];
                mEmbbedImageWidth = (int)mExportProps[eExportOptions.EmbbedImageWidth.ToString()];
                mEmbbedImageHeight = (int)mExportProps[eExportOptions.EmbbedImageHeight.ToString()];


            }
            catch
            {
            }
        }

        /// <summary>
        /// Flat output needs both the inherited FlatChapters option and SupportsFlat; a subclass
        /// that returns false from SupportsFlat always gets Chapter elements.
        /// </summary>
        private bool IsFlat
        {
            get
            {
                return FlatChapters && SupportsFlat;
            }
        }

        protected virtual bool SupportsFlat
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Closes any open Questions element, then in nested mode writes a Chapter element. Its
        /// attributes must come before its child elements, because XmlWriter rejects attributes
        /// after content. The Chapter element stays open until EndChapter, and the new Questions
        /// element stays open until EndChapter or the next StartChapter.
        /// </summary>
        protected override void StartChapter(Chapter chapter, string iterationName, int inIterationIndex)
        {
            // question tag may not have been closed. close it now
            if (mQuestionsTagOpen)
            {
                mXmlWriter.WriteEndElement();
                mQuestionsTagOpen = false;
            }

            if (!IsFlat)
            {
                mXmlWriter.WriteStartElement(kChapterElement);
                // HasIterationName and ShowIterFixedText are the True or False text of
                // HasIteration and IterateToMax; ChapterIndex is one-based, so Idx 0 is written as
                // 1.
                mXmlWriter.WriteAttributeString(kChapterHasIterationName, chapter.HasIteration.ToString());
                mXmlWriter.WriteAttributeString(kChapterShowIterFixedText, chapter.IterateToMax.ToString());
                mXmlWriter.WriteAttributeString(kChapterIndex, (chapter.Idx + 1).ToString());
                mXmlWriter.WriteAttributeString(kChapterIterationID, inIterationIndex.ToString());

                // The main chapter gets no ChapterName element, and any other name is trimmed; the
                // comparison is case sensitive.
                if (0 != string.Compare(chapter.Name, "[Main Chapter]"))
                {
                    mXmlWriter.WriteElementString(kChapterName, chapter.Name.Trim());
                }

                // Written for every chapter in nested mode, even when the name is empty;
                // iterationName must not be null, because Trim is called on it.
                mXmlWriter.WriteElementString(kChapterIterationName, iterationName.Trim());
            }

            mXmlWriter.WriteStartElement(kQuestionsRoot);
            mQuestionsTagOpen = true;
        }

        /// <summary>
        /// Closes the Questions element if it is open, then the Chapter element in nested mode. It
        /// must pair with StartChapter under the same flat setting, or the element nesting goes out
        /// of step.
        /// </summary>
        protected override void EndChapter(Chapter chapter, string iterationName, int inIterationIndex)
        {
            // close the question section (it could already be closed if no new subject was started)
            if (mQuestionsTagOpen)
            {
                mXmlWriter.WriteEndElement();
                mQuestionsTagOpen = false;
            }

            if (!IsFlat)
            {
                mXmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Starts a subject
        /// </summary>
        protected override void StartSubject(int inSubjectID)
        {
            // Opens the Subject element and resets per-subject state: the row counter, the stored
            // values of scores, extra fields, location and subject store properties, and the score
            // flag, so nothing from the previous subject leaks in. The attachments are reloaded
            // last, after mCurrSubjectID is set, because the loader selects rows by it.
            mXmlWriter.WriteStartElement(kSubjectStart);
            mXmlWriter.WriteAttributeString(kSubjectStartAttrInnerID, inSubjectID.ToString());
            mXmlWriter.WriteAttributeString(XmlExportProvider.kHideSubjectInfoAttrb, "false");

            mCurrRow = 0;
            mCurrSubjectID = inSubjectID;

            foreach (var data in mSubjectScores.Values)
            {
                data.Clear();
            }

            foreach (var field in mExtraFields)
            {
                field.Clear();
            }

            foreach (var field in mLocationProps)
            {
                field.Clear();
            }

            foreach (var field in mSubjectStoreProps)
            {
                field.Clear();
            }

            mSubjectHasScore = false;

            LoadAttachemtsForCurrentSubject();
        }

        /// <summary>
        /// Ends a subject row
        /// </summary>
        protected override void EndSubject(int inSubjectID)
        {
            // Everything gathered during the subject is written after its answers, inside the
            // Subject element, in this order: extra fields, location properties, subject store
            // properties, scores, then attachments. The Subject element is closed last.
            if (mExtraFields.Count > 0)
            {
                DoRenderExtraFields(mXmlWriter, mExtraFields);
            }

            if (mLocationProps.Count > 0)
            {
                DoRenderLocationProps(mXmlWriter, mLocationProps);
            }

            if (mSubjectStoreProps.Count > 0)
            {
                DoRenderSubjectStoreProps(mXmlWriter, mSubjectStoreProps);
            }

            DoRenderScoresForSubject();

            // With attachments inside answers, RenderSubjectAnswer has already written the
            // question-bound ones, so only those with no question, or flagged unbound while
            // questions were rendered, are written here. Otherwise the parameterless overload
            // writes every attachment of the subject.
            if (mQuestionAttachmentsInAnswers)
            {
                //Render Unbounded attachments only
                if(this.HasSubjectQuestionHasAttachments(-1, null))
                {
                    HandleAttachmentForSubject(-1, null);
                }
            }
            else
            {
                HandleAttachmentForSubject();
            }



            // end the subject
            mXmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Wraps the properties in a SubjectStoreProps element; each property writes itself only if
        /// it received a value, so the wrapper can be empty.
        /// </summary>
        protected virtual void DoRenderSubjectStoreProps(XmlWriter inWriter, List<SubjectStoreProp> inProps)
        {
            inWriter.WriteStartElement("SubjectStoreProps");
            foreach (var prop in inProps)
            {
                prop.Render(inWriter);
            }
            inWriter.WriteEndElement();
        }

        /// <summary>
        /// Wraps the properties in a LocationProps element; properties without a value for this
        /// subject are left out, so the wrapper can be empty.
        /// </summary>
        protected virtual void DoRenderLocationProps(XmlWriter inWriter, List<LocationProp> inProps)
        {
            inWriter.WriteStartElement("LocationProps");
            foreach (var prop in inProps)
            {
                prop.Render(inWriter);
            }
            inWriter.WriteEndElement();
        }

        /// <summary>
        /// Picks the layout from the XMLSbjFieldsAsExtra option: absent or false gives one element
        /// per column, while true gives an ExtraFields wrapper with verbose entries.
        /// </summary>
        protected virtual void DoRenderExtraFields(XmlWriter inWriter, List<ExtraField> inProps)
        {
            bool renderAttrb = false;

            if (mExportProps.Contains(eExportOptions.XMLSbjFieldsAsExtra.ToString()))
            {
                renderAttrb = (bool)mExportProps[eExportOptions.XMLSbjFieldsAsExtra.ToString()];
            }

            if (!renderAttrb)
            {
                DoRenderExtraFieldRegular(inWriter, inProps);
            }
            else
            {
                DoRenderExtraFieldVerbose(inWriter, inProps);
            }
        }

        /// <summary>
        /// Writes each extra field as an element named after its column. A Field attribute holds
        /// the title unless the XMLSbjFieldNames option is present and false. Fields with no value
        /// still produce an empty element.
        /// </summary>
        protected void DoRenderExtraFieldRegular(XmlWriter inWriter, List<ExtraField> inProps)
        {
            bool addColTitleAttrb = true;

            if (mExportProps.Contains(eExportOptions.XMLSbjFieldNames.ToString()))
            {
                addColTitleAttrb = (bool)mExportProps[eExportOptions.XMLSbjFieldNames.ToString()];
            }

            foreach (var prop in inProps)
            {
                prop.RenderAsElement(inWriter, addColTitleAttrb);
            }
        }

        /// <summary>
        /// Verbose layout: fields without a value are left out, and date columns carry separate
        /// date and time parts.
        /// </summary>
        protected void DoRenderExtraFieldVerbose(XmlWriter inWriter, List<ExtraField> inProps)
        {
            inWriter.WriteStartElement("ExtraFields");
            foreach (var prop in inProps)
            {
                prop.RenderAsField(inWriter);
            }
            inWriter.WriteEndElement();
        }

        /// <summary>
        /// Creates the header of the result (survey info)
        /// </summary>
        protected override void StartHeader(Survey inSurvey)
        {
            // Keeps the survey for later attachment lookups and opens the root Survey element,
            // which stays open until SaveAndCloseDocument; its attributes must be written here,
            // before any child element.
            mSurvey = inSurvey;
            mXmlWriter.WriteStartElement(XmlExportProvider.kRootStart);

            // Attributes
            mXmlWriter.WriteAttributeString(XmlExportProvider.kSurveyNameAttrb, inSurvey.mName);
            mXmlWriter.WriteAttributeString(kSurveyClientDataAttrb, inSurvey.ClientData);
            mXmlWriter.WriteAttributeString(kSurveyIDAttrb, inSurvey.ID.ToString());
            mXmlWriter.WriteAttributeString(kSurveyDescriptionAttrb, inSurvey.mDescription);
            // TimeCreated uses the default ToString, so its format follows the current culture.
            mXmlWriter.WriteAttributeString(kSurveyTimeCreatedAttrb, inSurvey.TimeCreated.ToString()); 
            // The organization comes from WebServices.DBMain.UserInfo rather than from the survey
            // object.
            mXmlWriter.WriteAttributeString(XmlExportProvider.kSurveyOrganizationAttrb, WebServices.DBMain.UserInfo.Organization);
        }

        /// <summary>
        /// Ends the header section
        /// </summary>
        protected override void EndHeader()
        {
            // We write the start of the results element here and the end in SaveAndCloseDocument
            mXmlWriter.WriteStartElement(kSurveyResultStart);
        }

        /// <summary>
        /// Saves and closes the document
        /// </summary>
        protected override void SaveAndCloseDocument()
        {
            // Write the end of the result element
            mXmlWriter.WriteEndElement();

            // Write the end of the header element
            mXmlWriter.WriteEndElement();

            // Save and close
            mXmlWriter.Flush();
            // The two WriteEndElement calls above close SurveyResults and Survey, so every element
            // opened after EndHeader must already be closed by this point. Close also releases the
            // output file.
            mXmlWriter.Close();
        }

        /// <summary>
        /// Registers an extra column once. Its title is looked up in the export options under the
        /// title enum's name, and a missing title becomes an empty string. Later calls for the same
        /// column are ignored.
        /// </summary>
        protected override void RenderExtraColTitle(eExtraColumns inCol, eExtraColumnTitles inExtraColTitle)
        {
            // extra columns are rendered as elements of the subject
            if (!mExtraFieldDict.ContainsKey(inCol))
            {
                object title = base.mExportProps[inExtraColTitle.ToString()];
                ExtraField field = new ExtraField(inCol, title != null ? title.ToString() : string.Empty);

                mExtraFields.Add(field);
                mExtraFieldDict.Add(inCol, field);
            }

        }

        /// <summary>
        /// Creates a value holder for the score; registering the same ScoreID twice throws, because
        /// Dictionary.Add rejects duplicate keys.
        /// </summary>
        protected override void RenderScoreTitle(Score inScore)
        {
            //extra columns are rendered as elements of the subject
            ScoreData data = new ScoreData();
            data.Score = inScore;

            mSubjectScores.Add(inScore.ScoreID, data);
        }

        /// <summary>
        /// Registers a subject store field by its store field name; repeated registrations are
        /// ignored.
        /// </summary>
        protected override void RenderSubjStoreFieldTitle(SubjStoreFieldPair inFieldPair)
        {
            if (!mSubjectStorePropsDict.ContainsKey(inFieldPair.StoreFieldName))
            {
                SubjectStoreProp prop = new SubjectStoreProp(inFieldPair);

                mSubjectStoreProps.Add(prop);
                mSubjectStorePropsDict.Add(inFieldPair.StoreFieldName, prop);
            }
        }

        /// <summary>
        /// Registers a location field by its store field name; repeated registrations are ignored.
        /// </summary>
        protected override void RenderLocationFieldTitle(LocationFieldPair inFieldPair)
        {
            if (!mLocationPropsDict.ContainsKey(inFieldPair.StoreFieldName))
            {
                LocationProp prop = new LocationProp(inFieldPair);

                mLocationProps.Add(prop);
                mLocationPropsDict.Add(inFieldPair.StoreFieldName, prop);
            }

        }

        /// <summary>
        /// Stores the value for the current subject; values for fields that were never registered
        /// by a title call are dropped.
        /// </summary>
        protected override void RenderLocationProp(object inValue, LocationFieldPair inFieldPair)
        {
            LocationProp prop;

            if (mLocationPropsDict.TryGetValue(inFieldPair.StoreFieldName, out prop))
            {
                prop.Set(inValue);
            }
        }

        /// <summary>
        /// Stores the value for the current subject; unregistered store field names are dropped.
        /// </summary>
        protected override void RenderSubjectProp(object inValue, SubjStoreFieldPair inFieldPair)
        {
            SubjectStoreProp prop;

            if (mSubjectStorePropsDict.TryGetValue(inFieldPair.StoreFieldName, out prop))
            {
                prop.Set(inValue);
            }
        }


        /// <summary>
        /// Stores the cell in its extra field if that column was registered, advances the inherited
        /// row counter, and returns true whether or not the column was registered.
        /// </summary>
        protected override bool SetExtraColCell(eExtraColumns inExtraCol, object cellVal)
        {
            // extra columns are rendered as elements of the subject
            bool outCellAdded = true;

            ExtraField field;

            if (mExtraFieldDict.TryGetValue(inExtraCol, out field))
            {
                field.Set(cellVal);
            }

            mCurrRow++;

            // we always return true so we continue to the next cell 
            return outCellAdded;
        }

        /// <summary>
        /// Routes the null through SetCell so the row counter still advances, and reports that no
        /// cell was added.
        /// </summary>
        protected override bool SetExtraColCellNull(eExtraColumns inExtraCol, object cellVal)
        {
            bool outCellAdded = false;

            // insert a null cell and increment the mCurrRow
            SetCell(string.Empty, typeof(string));

            return outCellAdded;
        }

        /// <summary>
        /// Nothing is written here; only the row counter moves. inCellVal must not be null, because
        /// ToString is called on it.
        /// </summary>
        protected override void SetCell(object inCellVal, Type inValType)
        {
            string outVal = inCellVal.ToString();

            mCurrRow++;
        }

        /// <summary>
        /// Collects column names in call order, duplicates included.
        /// </summary>
        protected override void AddColumnName(string inString, eQuestionType? inType)
        {
            mQuestionFields.Add(inString);
        }

        /// <summary>
        /// Scores that were never registered through RenderScoreTitle are ignored. The flag is only
        /// ever turned on here, so one scored value marks the whole subject as scored.
        /// </summary>
        protected override void RenderSubjectScoreCol(Score inScore, decimal? inSubjectScore)
        {
            ScoreData data;

            if (inScore != null && mSubjectScores.TryGetValue(inScore.ScoreID, out data))
            {
                mSubjectHasScore |= inSubjectScore != null && inSubjectScore.HasValue;
                data.Set(inSubjectScore);
            }
        }

        #region Answers to XML

        /// <summary>
        /// Renders the answer(s) of a question to xml.
        /// </summary>               
        protected override void RenderSubjectAnswer(Question inQues, SubjectAnswer inSubjectAnser, bool inIgnoreIsNull, int inIterationIdx)
        {
            // Writes one Question element. A null answer is skipped when HideNullAnswers is on,
            // unless inIgnoreIsNull is set or the type is eqtNoQuestion. The element holds text,
            // ids, a one-based index, the variable and the type, then type-specific answer
            // content, then question attachments when requested.
            string inMissingValue = inQues.MissingValue;

            ShortSubjectAnswer[] shortAnswer;

            // Complex questions are never hidden as null answers
            if (inQues.QuestionType != eQuestionType.eqtNoQuestion)
            {
                if (mHideNulls && inSubjectAnser.IsNullAnswer && !inIgnoreIsNull)
                {
                    //Skip
                    return;
                }
            }

            // Question start
            mXmlWriter.WriteStartElement(kQuestionStart);

            //The QUESRION attributes
            // For flat chapters, add the chapter and iteration details
            if (this.IsFlat)
            {
                // Attributes come first, because XmlWriter cannot add attributes to the Question
                // element after its children. Flat mode copies the chapter details here; for
                // example, a question in chapter Idx 2 at iteration 0 gets ChapterIndex 3 and
                // ChapterIterationID 0.
                mXmlWriter.WriteAttributeString(kChapterIndex, (inQues.Chapter.Idx + 1).ToString());
                mXmlWriter.WriteAttributeString(kChapterIterationID, inIterationIdx.ToString());

                string inIterationName;
                int inIterationMaxIndex;

                // -1 is effect of a "Invalid" answer that was entered using a paradata
                if (inIterationIdx != -1)
                {
                    // A valid iteration index takes its name from the chapter; index -1 instead
                    // writes HasIterationName as False with an empty iteration name element.
                    Chapter.GetIterationDetails(inQues.Chapter, inIterationIdx, out inIterationName, out inIterationMaxIndex);
                    mXmlWriter.WriteAttributeString(kChapterHasIterationName, bool.TrueString);
                    mXmlWriter.WriteElementString(kChapterIterationName, inIterationName.Trim());
                }
                else
                {
                    mXmlWriter.WriteAttributeString(kChapterHasIterationName, bool.FalseString);
                    mXmlWriter.WriteElementString(kChapterIterationName, "");
                }
            }

            // Question text follows the selected text type and iteration. QuestionID is the short
            // id, and Index is one-based, so mIdx 4 becomes 5.
            mXmlWriter.WriteElementString(kQuestionText, Question.GetQuestionText(mTextType, inQues, inIterationIdx));
            mXmlWriter.WriteElementString(kQuestionID, inQues.ShortID.ToString());
            mXmlWriter.WriteElementString(kQuestionIndex, (inQues.mIdx +1).ToString());
            mXmlWriter.WriteElementString(kQuestionVariable, inQues.VariableName);
            mXmlWriter.WriteElementString(kQuestionType, inQues.QuestionType.ToString());

            // eqtNoQuestion has no answer of its own and gets a single-space QuestionAnswer; the
            // switch below has no case for it.
            if (inQues.QuestionType == eQuestionType.eqtNoQuestion)
            {
                //Render empty value for complex questions
                mXmlWriter.WriteElementString(kQuestionAnswer, " ");
            }

            switch (inQues.QuestionType)
            {
                // Case for closed questions
                case eQuestionType.eqtAmerican: 
                    {
                        // Single choice: QuestionAnswer holds the first short answer's text and is
                        // left out when that text is empty. The comment is added when
                        // ExportComments is on, and then the Answers list describes the chosen
                        // answer.
                        shortAnswer = inQues.GetShortSubjectAnswers(true, mTextType, inSubjectAnser, mHideNulls, true, inIgnoreIsNull); 
                        if (shortAnswer != null && shortAnswer.Length > 0)
                        {
                            if (!string.IsNullOrEmpty(shortAnswer[0].AnswerText))
                            {
                                mXmlWriter.WriteElementString(kQuestionAnswer, shortAnswer[0].AnswerText);
                            }
                            
                        }

                        if (mExportComments && !string.IsNullOrEmpty(inSubjectAnser.AnswerComment))
                        {
                            mXmlWriter.WriteElementString(kQuestionComment, inSubjectAnser.AnswerComment);
                        }

                        WriteSubjectAnswers(mXmlWriter, mTextType, inSubjectAnser, shortAnswer);

                        break; 
                    }

                // Case for multiple response questions, the checked values are comma separated
                case eQuestionType.eqtMultiSelect:
                case eQuestionType.eqtMassiveMultiSelect:
                    {
                        try
                        {
                            List<string> answerTexts = new List<string>();
                            // All selected answer texts are joined with commas, so Red and Blue
                            // give Red,Blue, and an empty selection gives an empty QuestionAnswer.
                            // Any exception in this case is caught, so the question element is
                            // still closed and whatever was already written is kept.
                            shortAnswer = inQues.GetShortSubjectAnswers(true, mTextType, inSubjectAnser, mHideNulls, true, inIgnoreIsNull);

                            if (shortAnswer != null)
                            {
                                foreach (ShortSubjectAnswer ans in shortAnswer)
                                {
                                    answerTexts.Add(ans.AnswerText);
                                }

                                mXmlWriter.WriteElementString(kQuestionAnswer, string.Join(",", answerTexts.ToArray()));

                                if (mExportComments && !string.IsNullOrEmpty(inSubjectAnser.AnswerComment))
                                {
                                    mXmlWriter.WriteElementString(kQuestionComment, inSubjectAnser.AnswerComment);
                                }

                                WriteSubjectAnswers(mXmlWriter, mTextType, inSubjectAnser, shortAnswer);
                            }
                        }
                        catch
                        {
                        }

                        break;
                    }

                case eQuestionType.eqtNumeric:
                case eQuestionType.eqtYesNo:
                case eQuestionType.eqtExpression:
                case eQuestionType.eqtScale:
                    {                        
                        // Single-value types write only the first short answer's text, and nothing
                        // when that text is missing or empty.
                        shortAnswer = inQues.GetShortSubjectAnswers(true, mTextType, inSubjectAnser, mHideNulls, true, inIgnoreIsNull);

                        if (shortAnswer != null && shortAnswer.Length > 0 && !string.IsNullOrEmpty(shortAnswer[0].AnswerText))
                        {
                            mXmlWriter.WriteElementString(kQuestionAnswer, shortAnswer[0].AnswerText);
                        }

                        break;
                    }

                // Case for DateTime question
                case eQuestionType.eqtDateTime:
                    {
                        // put the date time precision as an element
                        mXmlWriter.WriteElementString(kQuestionDateTimeType, inQues.DateTimeFormat.ToString());

                        // The date-time precision element is written before this, even when the
                        // answer is empty, so the type is always present for date questions.
                        shortAnswer = inQues.GetShortSubjectAnswers(true, mTextType, inSubjectAnser, mHideNulls, true, inIgnoreIsNull);

                        if (shortAnswer != null && shortAnswer.Length > 0 && !string.IsNullOrEmpty(shortAnswer[0].AnswerText))
                        {
                            mXmlWriter.WriteElementString(kQuestionAnswer, shortAnswer[0].AnswerText);
                        }

                        break;
                    }

                // Case for open questions
                case eQuestionType.eqtFreeText:
                    {
                        // In case it is not a signature question we need to render the asnwers
                        // because for signature there are usually no topics or for paint on image
                        // there could be topics but no value in answers
                        if (!inQues.ShowAsSignature && !inQues.ShowAsPaintOnImage)
                        {
                            // Signature and paint-on-image questions skip this whole block, which
                            // leaves the common question elements and any attachments.
                            shortAnswer = inQues.GetShortSubjectAnswers(true, mTextType, inSubjectAnser, mHideNulls, true, inIgnoreIsNull);

                            if (shortAnswer != null)
                            {
                                //In case unsplited topics are used, put the value inside the AnswerResults node
                                if (inQues.Topics.Count == 0 || inQues.ExportTopicsUnSplited)
                                {
                                    // Without topics, or when topics are exported unsplit, the
                                    // first short answer goes into QuestionAnswer; otherwise each
                                    // short answer becomes a Topic element under Topics.
                                    if (shortAnswer.Length > 0)
                                    {
                                        mXmlWriter.WriteElementString(kQuestionAnswer, shortAnswer[0].AnswerText);
                                    }
                                }
                                else
                                {
                                    // Create the topic root node element as child of questionElement
                                    mXmlWriter.WriteStartElement(kTopicsRoot);

                                    foreach (ShortSubjectAnswer ans in shortAnswer)
                                    {
                                        // Create the topic element as child of topicRootNode
                                        mXmlWriter.WriteStartElement(kTopicElement);

                                        //fill the values inside the topic node
                                        WriteTopicContents(mXmlWriter, ans);

                                        mXmlWriter.WriteEndElement();
                                    }

                                    mXmlWriter.WriteEndElement();
                                }
                                                                    
                            }
                        }
                        break;
                    }
                    

                // Case for topic only question
                // Also Case Mix question
                // Also case for ranking question
                case eQuestionType.eqtCounters:
                case eQuestionType.eqtMultiText:
                case eQuestionType.eqtMultiNumeric:
                case eQuestionType.eqtMatrix:
                case eQuestionType.eqtRating:
                    {
                        // Topic-based types write a Topics element with one Topic per short
                        // answer. A null result writes no Topics element at all, while an empty
                        // array writes an empty one.
                        shortAnswer = inQues.GetShortSubjectAnswers(true, mTextType, inSubjectAnser, mHideNulls, true, inIgnoreIsNull);
                        if (shortAnswer != null)
                        {
                            // Create the topic root node element as child of questionElement
                            mXmlWriter.WriteStartElement(kTopicsRoot);

                            foreach (ShortSubjectAnswer ans in shortAnswer)
                            {
                                // Create the topic element as child of topicRootNode
                                mXmlWriter.WriteStartElement(kTopicElement);

                                //fill the values inside the topic node
                                WriteTopicContents(mXmlWriter, ans);

                                mXmlWriter.WriteEndElement();
                            }

                            mXmlWriter.WriteEndElement();
                        }
                        break;
                    }

                // Case for topics with comments
                case eQuestionType.eqtMultiTopics:
                    {
                        // Works like the topic types above, but each Topic also gets its own
                        // comment and an Answers list for that topic's answer.
                        shortAnswer = inQues.GetShortSubjectAnswers(true, mTextType, inSubjectAnser, mHideNulls, true, inIgnoreIsNull);
                        if (shortAnswer != null)
                        {
                            // Create the topic root node element as child of questionElement
                            mXmlWriter.WriteStartElement(kTopicsRoot);

                            foreach (ShortSubjectAnswer ans in shortAnswer)
                            {
                                // Create the topic element as child of topicRootNode
                                mXmlWriter.WriteStartElement(kTopicElement);

                                //fill the values inside the topic node
                                WriteTopicContents(mXmlWriter, ans);

                                // TopicIdx is one-based, so topic 3 reads AdditonalComments[2];
                                // the length check keeps that index inside the array.
                                if (inSubjectAnser.AdditonalComments != null && ans.TopicIdx <= inSubjectAnser.AdditonalComments.Length
                                        && mExportComments
                                        && !string.IsNullOrEmpty(inSubjectAnser.AdditonalComments[ans.TopicIdx - 1]))
                                {
                                    //Export comment in topic level
                                    mXmlWriter.WriteElementString(kTopicComment, inSubjectAnser.AdditonalComments[ans.TopicIdx - 1]);
                                }

                                // Passes the single short answer through the params array, so this
                                // Answers list holds only this topic's answer.
                                WriteSubjectAnswers(mXmlWriter, mTextType, inSubjectAnser, ans);

                                mXmlWriter.WriteEndElement();
                            }

                            mXmlWriter.WriteEndElement();
                        }
                        break;
                    }
            }


            // The check also has a side effect: a same-question attachment with a negative
            // iteration that does not match this iteration is flagged unbound, so EndSubject
            // writes it at subject level instead.
            if (mQuestionAttachmentsInAnswers && HasSubjectQuestionHasAttachments(inQues.ID, inIterationIdx))
            {
                // Render the attachments of the question
                HandleAttachmentForSubject(inQues.ID, inIterationIdx);
            }

            // Close question
            mXmlWriter.WriteEndElement();
        }

        // See the start of this file for the XML tags explainations
        private static void WriteSubjectAnswers(XmlWriter inWriter, eTextType inTextType, SubjectAnswer inSubjectAnswer, params ShortSubjectAnswer[] inSA)
        {
            // Writes nothing for a null or empty list; otherwise it writes an Answers element with
            // one Answer per short answer. A short answer without an Answer object leaves an empty
            // Answer element. Code, ShortID and VariableName come from the answer definition,
            // while Index and AnswerID come from the short answer.
            if (inSA != null && inSA.Length > 0)
            {
                // Create the Answers Root element
                inWriter.WriteStartElement(XmlExportProvider.kAnswersRoot);


                foreach (ShortSubjectAnswer ans in inSA)
                {
                    // Create a single Answer element and fill with values
                    inWriter.WriteStartElement(kAnswerElement);

                    if (ans.Answer != null)
                    {
                        inWriter.WriteElementString(kAnswerIsOtherSpec, ans.Answer.IsOtherSpecify.ToString());

                        if (ans.Answer.IsOtherSpecify)
                        {
                            // AdditionalText belongs to the whole subject answer, so every
                            // other-specify answer in the list shows the same text.
                            inWriter.WriteElementString(kAnswerOtherSpec, inSubjectAnswer.AdditionalText);
                        }

                        // The answer text is taken from the answer definition in the chosen text
                        // type, not from the short answer's AnswerText.
                        inWriter.WriteElementString(kAnswerText, Question.GetAnswerText(inTextType, ans.Answer, string.Empty, false));
                        inWriter.WriteElementString(kAnswerIdx, ans.AnswerIdx.ToString());
                        inWriter.WriteElementString(kAnswerID, ans.AnswerID.ToString());
                        inWriter.WriteElementString(kAnswerCode, ans.Answer.Coding.ToString());
                        inWriter.WriteElementString(kAnswerShortID, ans.Answer.ShortID);
                        inWriter.WriteElementString(kAnswerVariable, ans.Answer.VariableName);
                        
                    }

                    inWriter.WriteEndElement();
                }

                inWriter.WriteEndElement();

            }
        }

        // See the start of this file for the XML tags explainations
        private static void WriteTopicContents(XmlWriter inWriter, ShortSubjectAnswer ans)
        {
            // Writes the topic values in a fixed order; ans.Topic must not be null, because its
            // ShortID and VariableName are read.
            inWriter.WriteElementString(kTopicText, ans.TopicText);
            inWriter.WriteElementString(kTopicIdx, ans.TopicIdx.ToString());
            inWriter.WriteElementString(kTopicID, ans.TopicID.ToString());
            inWriter.WriteElementString(kTopicAnswer, ans.AnswerText);
            inWriter.WriteElementString(kTopicShortID, ans.Topic.ShortID);
            inWriter.WriteElementString(kTopicVariable, ans.Topic.VariableName);
            
        }
        #endregion

        #region Attachments

        // See the start of the file for the XML Tags explainations
        private void DoAddAttachElems(string inStartElement, List<AttachmentDetails> inList, bool inIsEmbbeded)
        {
            // Writes a wrapper element named inStartElement with one Attachment per entry, holding
            // its link, id, name, description, time, iteration and question details. QuestionIndex
            // is -1 and the question fields are empty for attachments with no known question.
            mXmlWriter.WriteStartElement(inStartElement);

            foreach (var at in inList)
            {
                mXmlWriter.WriteStartElement(kAttchmentElement);
                mXmlWriter.WriteAttributeString(kAttchmentUseNameAttrb, mUseAttachmentNameAsLink ? "true" : "false");

                mXmlWriter.WriteElementString(kAttchmentURL, at.URL);
                mXmlWriter.WriteElementString(kAttchmentID, at.ID.ToString());

                mXmlWriter.WriteElementString(kAttchmentName, at.Name);
                mXmlWriter.WriteElementString(kAttchmentDescription, at.Description);
                mXmlWriter.WriteElementString(kAttchmentTime, at.TimeStamp.ToString());
                mXmlWriter.WriteElementString(kAttchmentIter, at.IterationIdx.ToString());
                mXmlWriter.WriteElementString(kAttchmentQuestionID, at.QuestionShortID);
                mXmlWriter.WriteElementString(kAttchmentQuestionIndex, at.QuestionIndex.ToString());
                mXmlWriter.WriteElementString(kAttchmentQuestionVariable, at.QuestionVariableName);

                if (inIsEmbbeded)
                {
                    // Embedded pictures also carry the configured display size and their bytes as
                    // base64 in a Data element; if the bytes cannot be fetched, Data stays empty.
                    mXmlWriter.WriteElementString("Width", this.mEmbbedImageWidth.ToString());
                    mXmlWriter.WriteElementString("Height", this.mEmbbedImageHeight.ToString());

                    mXmlWriter.WriteStartElement(kAttchmentData);
                    byte[] attchData = GetAttachData(at.ID, at.Size);
                    if (attchData != null)
                    {
                        // Writes exactly Size bytes, which is also the length of the buffer
                        // GetAttachData allocated.
                        mXmlWriter.WriteBase64(attchData, 0, at.Size);
                    }
                    mXmlWriter.WriteEndElement();                   
                }
                mXmlWriter.WriteEndElement();
            }

            mXmlWriter.WriteEndElement();
        }


        /// <summary>
        /// Allocates a buffer of the recorded size and lets the base class fill it through a
        /// MemoryStream over that buffer. A MemoryStream over an array cannot grow, so content
        /// longer than inSize makes the write throw. That case, a reported failure and any other
        /// exception all return null.
        /// </summary>
        private byte[] GetAttachData(int inAttachID, int inSize)
        {
            byte[] outAttchData = new byte[inSize];
            try
            {
                using (MemoryStream ms = new MemoryStream(outAttchData))
                {
                    // Get the attachment data to the memory stream
                    if (!base.GetResultAttachment(inAttachID, ms))
                    {
                        outAttchData = null;
                    }
                }
            }
            catch
            {
                outAttchData = null;
            }

            return outAttchData;
        }

        /// <summary>
        /// Rebuilds the attachment list from the inherited attachment table for the current
        /// subject. Column positions are looked up once by name, and the iteration column is
        /// optional. A positive question id with no matching question becomes -1; otherwise the
        /// short id, the variable and the one-based index are kept.
        /// </summary>
        protected void LoadAttachemtsForCurrentSubject()
        {
            AttachmentDetails atDet = null;

            mCurrSubjectAttachments.Clear();

            DataTable attchDataTable = base.mAttachTable;

            if (attchDataTable != null && attchDataTable.Rows.Count > 0)
            {
                // Every named column except the iteration column must exist, because Columns[name]
                // returns null for an unknown name and reading Ordinal would then throw.
                int imgurlInd = attchDataTable.Columns["ImageURL"].Ordinal;
                int atIndInd = attchDataTable.Columns["AttachID"].Ordinal;
                int nameInd = attchDataTable.Columns["Name"].Ordinal;
                int timeInd = attchDataTable.Columns["TimeStamp"].Ordinal;
                int descInd = attchDataTable.Columns["Description"].Ordinal;
                int quesInd = attchDataTable.Columns["QuestionID"].Ordinal;
                int typeInd = attchDataTable.Columns["Type"].Ordinal;
                int sizeInd = attchDataTable.Columns["Size"].Ordinal;
                int flagsInd = attchDataTable.Columns["Flags"].Ordinal;
                int iterInd = attchDataTable.Columns.IndexOf(kAttchmentIter);

                string questionID;
                string variableName;
                int questionIdx;

                // The filter text is built from the id; subject 42, for example, gives SubjectID =
                // 42.
                foreach (DataRow answerRow in attchDataTable.Select("SubjectID = " + mCurrSubjectID))
                {
                    int questionId = (int)answerRow[quesInd];

                    questionID = string.Empty;
                    variableName = string.Empty;
                    questionIdx = -1;


                    // Ids of zero or below are kept as they are and count as not bound to any
                    // question.
                    if (questionId > 0)
                    {
                        Question q = mSurvey.Questions.GetQuestionByID(questionId);


                        if (q == null)
                        {
                            questionId = -1;
                        }
                        else
                        {
                            questionID = q.ShortID;
                            variableName = q.VariableName;
                            questionIdx = q.mIdx + 1;
                        }
                    }

                    // Integer columns are unboxed directly with an int cast, so they must hold
                    // Int32 values; a DBNull there throws. The time stamp is reparsed from its
                    // string form.
                    atDet = new AttachmentDetails((int)answerRow[atIndInd],
                                                (int)answerRow[sizeInd],
                                                answerRow[imgurlInd].ToString(),
                                                answerRow[nameInd].ToString(),
                                                DateTime.Parse(answerRow[timeInd].ToString()),
                                                questionId,
                                                (ServerClientEnums.eAttachmentType)(int)answerRow[typeInd],
                                                answerRow[descInd].ToString(),
                                                (int)answerRow[flagsInd],
                                                iterInd >= 0 ? (int)answerRow[iterInd] : -1,
                                                questionID,
                                                variableName,
                                                questionIdx);


                    mCurrSubjectAttachments.Add(atDet);
                }
            }

        }

        /// <summary>
        /// Writes every attachment of the subject, because -999 matches any question id.
        /// </summary>
        protected void HandleAttachmentForSubject()
        {
            HandleAttachmentForSubject(-999, null);
        }

        /// <summary>
        /// Filters the subject's attachments by question and iteration, splits them into plain and
        /// embedded lists, and writes each list in its own wrapper. Id -999 takes all attachments,
        /// a specific id takes that question's, and -1 takes those with no question or flagged
        /// unbound. A null iteration matches any iteration.
        /// </summary>
        protected void HandleAttachmentForSubject(int inQuestionID, int? inIterationIdx)
        {
            bool isUnbound = (inQuestionID > 0);

            if (mCurrSubjectAttachments.Count > 0)
            {
                List<AttachmentDetails> attachs = new List<AttachmentDetails>();
                List<AttachmentDetails> atEmbeded = new List<AttachmentDetails>();

                foreach (var attRow in mCurrSubjectAttachments)
                {
                    // For example, an attachment of question 5 matches a call for question 5 and
                    // the -999 call, but matches a -1 call only after it has been flagged unbound.
                    if (inQuestionID == -999 || attRow.QuestionID == inQuestionID || ((inQuestionID == -1) && attRow.QuestionID <= 0) ||
                        (inQuestionID == -1 && attRow.IsUnbound))
                    {
                        if (inIterationIdx == null || !inIterationIdx.HasValue)
                        {

                            // A picture is embedded only when embedding is on and it is neither a
                            // link nor archived; everything else is listed by reference.
                            if (mEmbbedImages && attRow.Type == ServerClientEnums.eAttachmentType.Picture && !attRow.IsLink && !attRow.IsArchived)
                            {
                                atEmbeded.Add(attRow);
                            }
                            else
                            {
                                attachs.Add(attRow);
                            }
                            
                        }
                        else if (inIterationIdx.Value == attRow.IterationIdx)
                        {
                            if (mEmbbedImages && attRow.Type == ServerClientEnums.eAttachmentType.Picture && !attRow.IsLink && !attRow.IsArchived)
                            {
                                atEmbeded.Add(attRow);
                            }
                            else
                            {
                                attachs.Add(attRow);
                            }
                        }
                    }
                }

                if (attachs.Count > 0)
                {
                    string startElement;

                    // A positive question id selects the question-level wrapper names; the -1 and
                    // -999 calls use Attachments and EmbeddedAttachments. For example, question 12
                    // gets QuestionAttachments and EmbeddedQuestionAttachments.
                    if (isUnbound)
                    {
                        startElement = kQuestionAttachments;
                    }
                    else
                    {
                        startElement = kAttachmentsRoot;
                    }

                    DoAddAttachElems(startElement, attachs, false);
                }

                if (atEmbeded.Count > 0)
                {
                    string startElement;

                    if (isUnbound)
                    {
                        startElement = kEmbeddedQuestionAttachments;
                    }
                    else
                    {
                        startElement = kEmbeddedAttachmentsRoot;
                    }

                    DoAddAttachElems(startElement, atEmbeded, true);
                }
            }
        }

        /// <summary>
        /// Reports whether any attachment matches the question (or, for -1, has no question or is
        /// flagged unbound) and the iteration, stopping at the first match. Along the way, a
        /// matching-question attachment with a negative iteration that differs from the requested
        /// one is flagged unbound; an attachment of question 7 with iteration -1, checked at
        /// iteration 0, is an example. Flags set before a match stay set.
        /// </summary>
        protected bool HasSubjectQuestionHasAttachments(int inQuestionID, int? inIterationIdx)
        {
            bool outHasUnboundAttr = false;

            foreach (var atd in mCurrSubjectAttachments)
            {
                if (atd.QuestionID == inQuestionID || (inQuestionID == -1 && atd.QuestionID <= 0) ||
                    (inQuestionID == -1 && atd.IsUnbound))
                {
                    if (inIterationIdx == null || !inIterationIdx.HasValue)
                    {
                        outHasUnboundAttr = true;
                        break;
                    }
                    else if (inIterationIdx.Value == atd.IterationIdx)
                    {
                        outHasUnboundAttr = true;
                        break;
                    }
                    else if (atd.IterationIdx < 0)
                    {
                        atd.IsUnbound = true;
                    }

                }
            }

            return outHasUnboundAttr;

        }

        #endregion

        /// <summary>
        /// Writes a Scores element only if some score had a value for this subject; each ScoreData
        /// writes itself only when it holds a value.
        /// </summary>
        protected void DoRenderScoresForSubject()
        {
            if (mSubjectHasScore)
            {
                if (mSubjectScores.Keys.Count > 0)
                {
                    mXmlWriter.WriteStartElement(XmlExportProvider.kScoresRoot);

                    foreach (ScoreData data in mSubjectScores.Values)
                    {
                        data.Render(mXmlWriter);
                    }

                    mXmlWriter.WriteEndElement();

                }
            }
        }

        #region IDisposable Members

        /// <summary>
        /// The writer is closed by SaveAndCloseDocument, so disposal has nothing left to release.
        /// </summary>
        public void Dispose()
        {
            //nothing to do here
        }

        #endregion


        #region Helper classes
        /// <summary>
        /// Holds one location field's value for the current subject. Clear sets it to null so the
        /// field is left out, and Set stores the value's text, or - for a null. A reported null is
        /// therefore written as -, while an unreported field is omitted.
        /// </summary>
        protected class LocationProp
        {
            LocationFieldPair mField;
            string mVal;

            public LocationProp(LocationFieldPair inPair)
            {
                mField = inPair;
            }

            internal void Clear()
            {
                mVal = null;
            }

            public string Val
            {
                get { return mVal; }
            }

            public string Title
            {
                get { return mField.DisplayColumnName; }
            }

            internal void Set(object inValue)
            {
                mVal = inValue != null ? inValue.ToString() : "-";
            }

            internal void Render(XmlWriter inXmlWriter)
            {
                if (mVal != null)
                {
                    inXmlWriter.WriteStartElement("LocationProp");
                    inXmlWriter.WriteAttributeString("Field", mField.StoreFieldName);
                    inXmlWriter.WriteElementString("Title", mField.DisplayColumnName);
                    inXmlWriter.WriteElementString("Value", mVal);
                    inXmlWriter.WriteEndElement();

                }
            }
        }

        /// <summary>
        /// Follows the same value rules as LocationProp and is written as a SubjectStoreProp
        /// element.
        /// </summary>
        protected class SubjectStoreProp
        {
            SubjStoreFieldPair mField;
            string mVal;

            public SubjectStoreProp(SubjStoreFieldPair inPair)
            {
                mField = inPair;
            }

            internal void Clear()
            {
                mVal = null;
            }

            public string Val
            {
                get { return mVal; }
            }

            public string Title
            {
                get { return mField.DisplayColumnName; }
            }

            internal void Set(object inValue)
            {
                mVal = inValue != null ? inValue.ToString() : "-";
            }

            internal void Render(XmlWriter inXmlWriter)
            {
                if (mVal != null)
                {
                    inXmlWriter.WriteStartElement("SubjectStoreProp");
                    inXmlWriter.WriteAttributeString("Field", mField.StoreFieldName);
                    inXmlWriter.WriteElementString("Title", mField.DisplayColumnName);
                    inXmlWriter.WriteElementString("Value", mVal);
                    inXmlWriter.WriteEndElement();

                }
            }
        }

        /// <summary>
        /// Holds one extra column's value for the current subject, with the parsed date kept
        /// separately for date columns so the verbose layout can split it.
        /// </summary>
        protected class ExtraField
        {
            DateTime? mDateTime;
            string mVal;

            eExtraColumns mCol;
            string mTitle;

            public DateTime? DateValue
            {
                get
                {
                    return mDateTime;
                }
            }

            public string Val
            {
                get { return mVal; }
            }

            public string Title
            {
                get { return mTitle; }
            }

            public ExtraField(eExtraColumns inCol, string inTitle)
            {
                mCol = inCol;
                mTitle = inTitle;
            }

            internal void Clear()
            {
                mVal = null;
                mDateTime = null;
            }

            /// <summary>
            /// Starts from an empty string, so a failed conversion still leaves a value. The five
            /// date columns are parsed and stored as UTC ISO 8601 text, and text that does not
            /// parse is kept as given. In the date branch a null value throws inside the try and
            /// leaves the empty string.
            /// </summary>
            internal void Set(object cellVall)
            {
                mVal = string.Empty;

                if (mCol == eExtraColumns.VisitStart || mCol == eExtraColumns.VisitEnd || mCol == eExtraColumns.Date ||
                    mCol == eExtraColumns.Upload || mCol == eExtraColumns.ReviewTime)
                {
                    try
                    {
                        DateTime dt;
                        if (DateTime.TryParse(cellVall.ToString(), out dt))
                        {
                            // Utc serialization mode converts the parsed time to UTC and appends
                            // Z, so the text can differ from the local time it was parsed from.
                            mDateTime = dt;
                            // ISO 8601 format YYYY-MM-DDTHH:mm:ssZ
                            cellVall = System.Xml.XmlConvert.ToString(mDateTime.Value, XmlDateTimeSerializationMode.Utc);
                        }

                        mVal = cellVall != null ? cellVall.ToString() : null;
                    }
                    catch
                    {
                    }
                }
                // For duration break to days hours and minutes
                else if (mCol == eExtraColumns.Duration)
                {
                    try
                    {
                        // Durations are written as days:hours:minutes, so 1 day 2 hours 5 minutes
                        // gives 01:02:05. Seconds are dropped, and a value that is not a TimeSpan
                        // leaves the empty string.
                        if (cellVall is TimeSpan)
                        {
                            TimeSpan timeSpan = (TimeSpan)cellVall;

                            mVal = string.Format("{0:D2}:{1:D2}:{2:D2}", timeSpan.Days, timeSpan.Hours, timeSpan.Minutes);
                        }
                    }
                    catch 
                    {
                    }

                }
                else
                {
                    // Other columns keep the value's text, or null when there is no value, so they
                    // are then left out of the verbose layout.
                    mVal = cellVall != null ? cellVall.ToString() : null;
                }
            }

            /// <summary>
            /// Always writes the element, named after the column enum, with an empty body when
            /// there is no value.
            /// </summary>
            internal void RenderAsElement(XmlWriter inXmlWriter, bool inAddFieldAttribute)
            {
                inXmlWriter.WriteStartElement(mCol.ToString());
                if (inAddFieldAttribute)
                {
                    inXmlWriter.WriteAttributeString("Field", mTitle);
                }
                if (mVal != null)
                {
                    inXmlWriter.WriteValue(mVal);
                }
                inXmlWriter.WriteEndElement();
            }

            /// <summary>
            /// Writes nothing for a missing value. Dates are split into short date and time parts
            /// formatted by the current culture, and HasDate 1 or 0 tells readers whether DateData
            /// is present.
            /// </summary>
            internal void RenderAsField(XmlWriter inXmlWriter)
            {
                if (mVal != null)
                {
                    inXmlWriter.WriteStartElement("ExtraField");
                    inXmlWriter.WriteAttributeString("Field", mCol.ToString());

                    if (mDateTime != null && mDateTime.HasValue)
                    {
                        inXmlWriter.WriteAttributeString("HasDate", "1");
                        inXmlWriter.WriteStartElement("DateData");
                        inXmlWriter.WriteElementString("DatePart", mDateTime.Value.ToShortDateString());
                        inXmlWriter.WriteElementString("TimePart", mDateTime.Value.ToShortTimeString());
                        inXmlWriter.WriteEndElement();
                    }
                    else
                    {
                        inXmlWriter.WriteAttributeString("HasDate", "0");
                    }

                    inXmlWriter.WriteElementString("Title", mTitle);
                    inXmlWriter.WriteElementString("Value", mVal);

                    inXmlWriter.WriteEndElement();
                }

            }
        }

        /// <summary>
        /// Pairs a registered score with the current subject's value; the Score field is set once
        /// when the score is registered.
        /// </summary>
        class ScoreData
        {
            public Score Score;
            private decimal? mValue;

            public void Clear()
            {
                mValue = null;
            }

            public void Set(decimal? inValue)
            {
                mValue = inValue;
            }

            /// <summary>
            /// F0 writes the value with no decimal places, rounding any fraction, so 87.0 is
            /// written as 87.
            /// </summary>
            internal void Render(XmlWriter inXmlWriter)
            {
                if (mValue != null && mValue.HasValue)
                {
                    inXmlWriter.WriteStartElement(kScoreElement);
                    inXmlWriter.WriteElementString(kScoreID, Score.ScoreID.ToString());
                    inXmlWriter.WriteElementString(kScoreName, Score.Name);
                    inXmlWriter.WriteElementString(kScoreValue, string.Format("{0:F0}", mValue.Value));

                    inXmlWriter.WriteEndElement();
                }
            }
        }
        #endregion
    }
}
