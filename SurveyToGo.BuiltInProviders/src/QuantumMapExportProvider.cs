/*
 * Builds a Quantum variable map and saves it as an .xls workbook when a survey is exported. The
 * ResultsExporter base makes the calls. StartHeader resets the row and column counters. Each
 * column title then arrives through AddColumnName or a Render…Title override and becomes one row
 * of a DataTable that is created on first use. EndHeader appends a row with the survey ID and
 * name, and SaveAndCloseDocument writes the table to mFileName. The per-subject and per-cell
 * overrides write nothing, so the file lists columns, not answers.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Windows.Forms;

using SPSGWrap;

namespace SurveyToGo.BuiltInProviders
{
    /// <summary>
    /// This class is used for exporting the data of the application to Quantum map format
    /// </summary>
    public class QuantumMapExportProvider : ResultsExporter, SurveyToGo.Providers.IExportProvider, IDisposable
    {
        /// <summary>
        /// Finalizer side of the dispose pattern; Disposing releases nothing in either mode, and
        /// Dispose suppresses this call once it has run.
        /// </summary>
        ~QuantumMapExportProvider()
        {
            Disposing(false);
        }

        #region IExportProvider Members

        public bool UserVisible
        {
            get { return true; }
        }

        public bool SupportsObject
        {
            get { return false; }
        }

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

        public bool SupportsResultsOptions
        {
            get { return true; }
        }

        public bool SupportsSurveyOptions
        {
            get { return false; }

        }

        public Lorbenix.UILib.Wizard.WizPage GetPropPage(HybridDictionary inExportProps)
        {
            return new QuantumMapExporterOptionPage(inExportProps);
        }

        public bool IsAvailable
        {
            get { return true; }
        }

        public Lorbenix.UILib.Wizard.WizPage GetExportPage(HybridDictionary inExportProps)
        {
            return null;
        }

        public bool HasPropertyPage
        {
            get { return true; }
        }

        public bool UsesDefaultFileSave { get { return true; } }

        public virtual System.Drawing.Image LargeImage
        {
            get
            {
                System.Drawing.Icon imgIcon;
                // Reads the embedded Quantum icon on every access and returns a new 32x32 bitmap
                // each time.
                System.IO.Stream strm = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("SurveyToGo.BuiltInProviders.Quantum.ico");
                imgIcon = new System.Drawing.Icon(strm, 32, 32);
                return (imgIcon.ToBitmap());
            }
        }

        public virtual System.Drawing.Image SmallImage
        {
            get
            {
                System.Drawing.Icon imgIcon;
                System.IO.Stream strm = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("SurveyToGo.BuiltInProviders.Quantum.ico");

                // Uses the same embedded icon as LargeImage, requested at 16x16.
                imgIcon = new System.Drawing.Icon(strm, 16, 16);
                return (imgIcon.ToBitmap());
            }
        }
        /// <summary>
        /// This exporter is offered for surveys only, since SupportsResults and SupportsBoth are
        /// both false.
        /// </summary>
        public bool SupportsSurveys
        {
            get { return true; }
        }

        public bool SupportsResults
        {
            get { return false; }
        }

        public bool SupportsBoth
        {
            get { return false; }
        }

        public virtual string ProviderName
        {
            get { return "Quantum Map"; }
        }

        /// <summary>
        /// Returns the extention of the file to save
        /// </summary>
        /// <returns>File extension</returns>
        public virtual string GetFileExtention(HybridDictionary inExportProps)
        {
            // Always ".xls", whatever options are passed in.
            return ".xls";
        }

        public virtual string GetFileExtentionDesc(HybridDictionary inExportProps)
        {
            return ("Microsoft Excel Files (*.xls)");
        }

        #endregion
        #region ResultsExporter abstract member implementtion
        protected override bool AlwaysCodeAmericanSeperatly
        {
            get
            {
                bool lRetVal = false;
                // HybridDictionary returns null for an absent key, and unboxing that null to bool
                // throws. The catch then stores false under the key, so a missing option reads as
                // false now and on later reads.
                try
                {
                    lRetVal = (bool)mExportProps[SurveyToGo.Providers.eExportOptions.QuantumExportMultiChoiceAsSeperate.ToString()];
                }
                catch
                {
                    mExportProps[SurveyToGo.Providers.eExportOptions.QuantumExportMultiChoiceAsSeperate.ToString()] = lRetVal;
                }
                return lRetVal;
            }
        }

        public bool SupportAttachments
        {
            get { return true; }
        }

        public void GetFileSaveProps(out string outDefExt, out string outDefExtDesc, HybridDictionary inExportProps)
        {
            outDefExt = GetFileExtention(inExportProps);
            outDefExtDesc = GetFileExtentionDesc(inExportProps);
        }

        public bool OpenExportFile
        {
            get { return true; }
        }

        protected override bool SupportsDuplicateColumns
        {
            get { return (true); }
        }

        protected override string GetBaseColTitleFormat()
        {
            return(kDefColTitle);
        }

        private string mSubjectIDColumnTitle = string.Empty;

        /// <summary>
        /// The title text is looked up in mExportProps under the title enum's name. The
        /// subject-number title is also kept in mSubjectIDColumnTitle. Each title becomes one map
        /// row and moves mCurrCol one column to the right.
        /// </summary>
        protected override void RenderExtraColTitle(Providers.eExtraColumns inCol, Providers.eExtraColumnTitles inExtraColTitle)
        {
            string ColTitle = (string)mExportProps[inExtraColTitle.ToString()];
            if (inExtraColTitle == Providers.eExtraColumnTitles.ColTitleSubjectNum)
            {
                mSubjectIDColumnTitle = ColTitle;
            }
            AddColumnName(ColTitle, null);
            mCurrCol++;
        }

        protected override void RenderSubjStoreFieldTitle(Logic.SubjStoreFieldPair inFieldPair)
        {
            // Subject store fields, and location fields below, use the store field name as the
            // variable name and pass no question type.
            AddColumnName(inFieldPair.StoreFieldName, null);
            mCurrCol++;
        }
        protected override void RenderLocationFieldTitle(Logic.LocationFieldPair inFieldPair)
        {
            AddColumnName(inFieldPair.StoreFieldName, null);            
            mCurrCol++;
        }

        /// <summary>
        /// No cell values are written, so only the column map built during the header reaches the
        /// file.
        /// </summary>
        protected override void SetCell(object inCellVal, Type inValType)
        {
        }

        protected override bool SetExtraColCell(Providers.eExtraColumns inExtraColType, object inVal)
        {
            // Reports every extra column type as supported.
            return (true); //if we got here, the extra column data is supported
        }

        protected override void ResetDocument()
        {
        }

        protected override void StartSubject(int inSubjectID)
        {
        }

        protected override void EndSubject(int inSubjectID)
        {
        }

        protected override void StartHeader(Logic.Survey inSurvey)
        {
            // Keeps the survey for EndHeader and puts the cursor at row 1, column 1 before any
            // titles are added.
            mSurvey = inSurvey;
            mCurrCol = 1;
            mCurrRow = 1;
        }

        protected override void EndHeader()
        {
            // This runs only if some column title has already created the table. The survey row is
            // therefore added after all title rows and fills the table's first two columns.
            if ((mSurvey != null) && (mData != null))
            {
                DataRow dr = mData.NewRow();
                dr[0] = "SurveyID: " + mSurvey.ID;
                dr[1] = "SurveyName: " + mSurvey.mName;
                mData.Rows.Add(dr);
            }
            mCurrCol = 1;
            mCurrRow = 2;
        }

        /// <summary>
        /// Adds one map row for each exported column unless one of the filters below drops it.
        /// </summary>
        protected override void DoAddColumnName(string inString, Logic.eQuestionType? inQType, Logic.Question inQuestion, Logic.Answer inAnswer, Logic.Topic inTopic, bool inIsOtherSpec, int inIterationIndex)
        {
            if (mData == null)
            {
                mData = QuantumMap.GenerateTable();
            }
            string qst = Logic.Question.GetQuestionText(this.mTextType, inQuestion, inIterationIndex);
            // Both options count as false when their key is absent from mExportProps.
            bool lSingleOther = (mExportProps.Contains(Providers.eExportOptions.singleOtherSpecify.ToString()) && (bool)mExportProps[Providers.eExportOptions.singleOtherSpecify.ToString()]);
            bool lValsForMissing = (mExportProps.Contains(Providers.eExportOptions.valForMissing.ToString()) && (bool)mExportProps[Providers.eExportOptions.valForMissing.ToString()]);
            // With singleOtherSpecify on, other-specify columns get no row.
            if (!inIsOtherSpec || !lSingleOther)
            {
                bool lMissVal = false;
                if (inQType.HasValue && inQType.HasValue)
                {
                    // American and MultiTopics questions are the missing-value types. A column of
                    // one of these types is skipped only when valForMissing is also on.
                    lMissVal = (inQType.Value == Logic.eQuestionType.eqtAmerican) || (inQType.Value == Logic.eQuestionType.eqtMultiTopics);
                }
                if (!lMissVal || !lValsForMissing)
                {
                    // A null answer, topic or question passes its check. Otherwise its text must
                    // pass QuantumMap.GetIsStringOKForExport, and any failure drops the row.
                    if ((((inAnswer == null) || QuantumMap.GetIsStringOKForExport(inAnswer.Text)) 
                      && ((inTopic == null) || QuantumMap.GetIsStringOKForExport(inTopic.Text)) 
                      && ((inQuestion == null) || QuantumMap.GetIsStringOKForExport(qst))))
                    {
                        DataRow dr = mData.NewRow();
                        dr["VariableName"] = inString;
                        if (inQType.HasValue && inQType.HasValue)
                        {
                            dr["QuestionType"] = inQType.Value.ToString();
                        }
                        if (inQuestion != null)
                        {
                            dr["QuestionText"] = qst;
                            // Stored one-based, so a question with mIdx 0 is written as 1.
                            dr["QuestionIndex"] = inQuestion.mIdx + 1;
                        }
                        if (inAnswer != null)
                        {
                            dr["AnswerText"] = inAnswer.Text;
                        }
                        if (inTopic != null)
                        {
                            dr["TopicText"] = inTopic.Text;
                        }
                        dr["IsOtherSpecify"] = inIsOtherSpec.ToString();
                        // The iteration index is written as given; AddColumnName passes -1.
                        dr["IterationNumber"] = inIterationIndex;
                        mData.Rows.Add(dr);
                    }
                }
            }
        }

        protected override void AddColumnName(string inString, Logic.eQuestionType? inType)
        {
            // Plain names carry no question, answer or topic and are never other-specify, so only
            // the valForMissing filter on their type can drop them.
            DoAddColumnName(inString, inType, null, null, null, false, -1);
        }

        private void SaveAndCloseDocument(WorkbookWrap.ExcelBook inExcelDoc)
        {
        }
        protected override void SaveAndCloseDocument()
        {
            // Writes every row collected in mData to mFileName in one call.
            WorkbookWrap.WriteFromTable(mFileName, mData);
        }

        #endregion
        private Logic.Survey mSurvey;
        #region IDisposable Members
        SPSGWrap.WorkbookWrap.ExcelBook[] mExcelDoc;

        private void Disposing(bool inDisposing)
        {
        }

        public void Dispose()
        {
            Disposing(true);
            // Disposing(true) does no work here; suppressing finalization stops the finalizer from
            // running afterwards.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Map table, created by QuantumMap.GenerateTable on the first DoAddColumnName call and
        /// null until then.
        /// </summary>
        private DataTable mData;

        #endregion
   }
}
