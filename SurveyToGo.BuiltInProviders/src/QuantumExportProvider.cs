/*
 * Writes survey results as a Quantum data file plus a companion "_axis" file, laid out by a
 * column-map spreadsheet. ResetDocument loads the map into a QuantumMap and opens the data stream.
 * The title-render overrides then append names to mColumnNames while mCurrCol advances in step.
 * For each subject, StartSubject allocates mValues sized to those names, SetCell fills slot
 * mCurrCol - 1, and EndSubject pairs names with values and writes the lines the map returns.
 * SaveAndCloseDocument asks the map for the axis lines from the stored survey, writes them, and
 * closes the data stream.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Text;
using Lorbenix.UILib.Wizard;
using SurveyToGo.Logic;
using SurveyToGo.Providers;
using SPSGWrap;
using System.Reflection;
using System.IO;
using System.Data;

namespace SurveyToGo.BuiltInProviders
{
    public class QuantumExportProvider : ResultsExporter, IExportProvider, IDisposable
    {
        /// <summary>
        /// Holds one string per collected column name for the current subject, indexed by mCurrCol
        /// - 1. It exists only between StartSubject and EndSubject and is null otherwise, so
        /// SetCell outside a subject throws.
        /// </summary>
        private String[] mValues;
        /// <summary>
        /// Built in ResetDocument and used in three places: marking zero-padded variables while
        /// titles are added, formatting each subject's lines, and producing the axis lines at
        /// close.
        /// </summary>
        private QuantumMap mQuantumMap;
        /// <summary>
        /// Data-file writer opened in ResetDocument and closed only in SaveAndCloseDocument.
        /// </summary>
        private StreamWriter mSW;
        private string mSubjectIDColumnTitle = String.Empty;  // This is the header text of the SubjectID column
        protected Survey mSurvey;
        /// <summary>
        /// Column titles in column order. Duplicate names are kept here, but InsertValues uses only
        /// the first occurrence of each name.
        /// </summary>
        protected List<String> mColumnNames = new List<String>();

        #region IExportProvider Members

        public QuantumExportProvider()
        {
            SetExportAsText(false);
        }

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

        /// <summary>
        /// Disposing has an empty body, so neither this finalizer nor Dispose closes mSW. Only
        /// SaveAndCloseDocument does.
        /// </summary>
        ~QuantumExportProvider()
        {
            Disposing(false);
        }

        #endregion

        #region IExportProvider Members


        public bool SupportsResultsOptions
        {
            get { return true; }
        }

        public bool SupportsSurveyOptions
        {
            get { return false; }
        }



        /// <summary>
        /// The page edits the same property dictionary that ResetDocument and
        /// AlwaysCodeAmericanSeperatly later read options from.
        /// </summary>
        public WizPage GetPropPage(HybridDictionary inExportProps)
        {
            return new QuantumExporterOptionPage(inExportProps);
        }
        public bool IsAvailable
        {
            get { return true; }
        }

        public WizPage GetExportPage(HybridDictionary inExportProps)
        {
            return null;

        }
        public bool HasPropertyPage
        {
            get { return true; }
        }

        public bool UsesDefaultFileSave
        {
            get { return true; }
        }
        #endregion

        /// <summary>
        /// Each read reopens the embedded icon resource at 32x32 and returns a new bitmap.
        /// </summary>
        public virtual System.Drawing.Image LargeImage
        {
            get
            {
                Icon icon = new Icon(Assembly.GetExecutingAssembly().
                       GetManifestResourceStream("SurveyToGo.BuiltInProviders.Quantum.ico"), 32, 32);
                return icon.ToBitmap();
            }
        }

        public virtual System.Drawing.Image SmallImage
        {
            get
            {
                Icon icon = new Icon(Assembly.GetExecutingAssembly().
                    GetManifestResourceStream("SurveyToGo.BuiltInProviders.Quantum.ico"), 16, 16);
                return icon.ToBitmap();
            }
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

        public virtual string ProviderName
        {
            get { return "Quantum Provider"; }
        }


        public virtual string GetFileExtention(HybridDictionary inExportProps)
        {
            return ".dat";
        }

        public virtual string GetFileExtentionDesc(HybridDictionary inExportProps)
        {
            return "Data (*.dat)";
        }

        public bool SupportAttachments
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Always yields ".dat" and "Data (*.dat)", whatever the export properties hold.
        /// </summary>
        public void GetFileSaveProps(out string outDefExt, out string outDefExtDesc,
            HybridDictionary inExportProps)
        {
            outDefExt = GetFileExtention(inExportProps);
            outDefExtDesc = GetFileExtentionDesc(inExportProps);
        }

        public bool OpenExportFile
        {
            get { return false; }
        }

        protected override bool SupportsDuplicateColumns
        {
            get
            {
                return true;
            }
        }

        protected override string GetBaseColTitleFormat()
        {
            return kDefColTitle;
        }

        protected override void RenderExtraColTitle(eExtraColumns inCol, eExtraColumnTitles inExtraColTitle)
        {
            // The title is looked up by the enum member's name. A missing key yields null, which
            // is added as a column name and makes the dictionary lookup in InsertValues throw.
            string titleText = (string)this.mExportProps[((eExtraColumnTitles)inExtraColTitle).ToString()];
            if (inExtraColTitle == eExtraColumnTitles.ColTitleSubjectNum)
            {
                this.mSubjectIDColumnTitle = titleText;  // Store away the Subject ID column title
            }
            AddColumnName(titleText, null);
            // Advancing here keeps mCurrCol equal to mColumnNames.Count + 1 through the header.
            this.mCurrCol++;
        }

        /// <summary>
        /// DateTime.MinValue and any format not listed give an empty string. Span times use fixed
        /// 24-hour patterns. Plain times and full date-times use the current culture's default
        /// formats.
        /// </summary>
        protected override string FormatDateTime(DateTime inDateTime, eDateTimeFormat inFormat, bool inHasSeconds,
            bool inIsSpan)
        {
            string retVal = String.Empty;
            if (inDateTime != DateTime.MinValue)
            {
                switch (inFormat)
                {
                    case eDateTimeFormat.OnlyDate:
                        // In a .NET custom format, "/" is replaced by the culture's date
                        // separator, so the output is not always slash-separated.
                        retVal = inDateTime.ToString("yyyy/MM/dd");
                        break;
                    case eDateTimeFormat.OnlyTime:
                        if (inIsSpan)
                        {
                            if (inHasSeconds)
                                retVal = inDateTime.ToString("HH:mm:ss");
                            else
                                retVal = inDateTime.ToString("HH:mm");
                        }
                        else
                        {
                            if (inHasSeconds)
                                retVal = inDateTime.ToLongTimeString();
                            else
                                retVal = inDateTime.ToShortTimeString();
                        }
                        break;
                    case eDateTimeFormat.DateAndTime:
                        retVal = inDateTime.ToString();
                        break;
                }
            }
            return retVal;
        }

        protected override void RenderSubjStoreFieldTitle(SubjStoreFieldPair inFieldPair)
        {
            AddColumnName(inFieldPair.StoreFieldName, null);
            mCurrCol++;
        }

        protected override void RenderLocationFieldTitle(LocationFieldPair inFieldPair)
        {
            AddColumnName(inFieldPair.StoreFieldName, null);
            mCurrCol++;
        }


        /// <summary>
        /// The slot is mCurrCol - 1 because columns are counted from 1. A null value leaves the
        /// slot null, and inValType is not consulted.
        /// </summary>
        protected override void SetCell(object inCellVal, Type inValType)
        {
            if (inCellVal != null)
            {
                // Only a boxed bool matches this exact type test. It is written as "1" or "0".
                // Every other value uses its ToString.
                if (inCellVal.GetType() == typeof(bool))
                {
                    mValues[this.mCurrCol - 1] = (((bool)inCellVal) == true) ? "1" : "0";
                }
                else
                {
                    this.mValues[this.mCurrCol - 1] = inCellVal.ToString();
                }
            }
        }

        /// <summary>
        /// Any exception from SetCell, such as an index past the end of mValues, is swallowed and
        /// reported as false.
        /// </summary>
        protected override bool SetExtraColCell(eExtraColumns inExtraColType, object inVal)
        {
            bool retVal = false;
            try
            {
                this.SetCell(inVal, typeof(String));
                retVal = true;
            }
            catch { }
            return retVal;
        }

         /// <summary>
        ///  Loads the column map and opens the data file for writing.
        /// </summary>
        protected override void ResetDocument()
        {
           
            // The column-map spreadsheet path is read from the ExcelMapFileNameForQuantum option. The map must exist
            // before titles are added, because DoAddColumnName marks zero-padded variables on it.
            var tableFilePath = this.mExportProps[eExportOptions.ExcelMapFileNameForQuantum.ToString()].ToString();
            // Only the first table of the workbook is used as the column map.
            DataSet data = WorkbookWrap.ReadAsDataSet(tableFilePath);
            this.mQuantumMap = new QuantumMap(data.Tables[0],
                GetIsDoNotExpOtherSpec(), GetIsDoNotExportText(), this.mTextType);

            // FileMode.Create truncates an existing file. With ASCII encoding, characters outside
            // ASCII are written as '?'.
            this.mSW = new StreamWriter(File.Open(mFileName, FileMode.Create),
                        System.Text.Encoding.ASCII);
        }

        protected override void StartSubject(int inSubjectID)
        {
            // The array length comes from the titles collected so far, so the header must be
            // complete before the first subject starts.
            mValues = new string[mColumnNames.Count];
            this.mCurrCol = 1;
        }

        protected override void EndSubject(int inSubjectID)
        {
            // Values are flushed before mValues is cleared. A later SetCell without a new
            // StartSubject therefore throws rather than writing into the old row.
            InsertValues(inSubjectID);
            mValues = null;
            this.mCurrRow++;
        }

        /// <summary>
        /// Reads the QuantumExportMultiChoiceAsSeperate option. If it is missing or not a bool, false is stored back so later
        /// reads find a value.
        /// </summary>
        protected override bool AlwaysCodeAmericanSeperatly
        {
            get
            {
                bool retVal = false;
                try
                {
                    retVal = (bool)mExportProps[eExportOptions.QuantumExportMultiChoiceAsSeperate.ToString()];
                }
                catch
                {
                    mExportProps[eExportOptions.QuantumExportMultiChoiceAsSeperate.ToString()] = retVal;
                }
                return retVal;
            }
        }



        /// <summary>
        /// The axis path is the data file's folder and base name with "_axis" appended and no
        /// extension. For example, out\survey.dat gives out\survey_axis. FileMode.Create then
        /// overwrites it, and each char array becomes one line.
        /// </summary>
        void GenerateAxisFile(List<char[]> inLst)
        {
            string axisFilePath = Path.Combine(Path.GetDirectoryName(this.mFileName),
                Path.GetFileNameWithoutExtension(this.mFileName) + "_axis");

            FileStream fs;
            if (!File.Exists(axisFilePath))
            {
                fs = File.Create(axisFilePath);
                fs.Close();
            }

            StreamWriter axisFile = new StreamWriter(File.Open(axisFilePath, FileMode.Create),
                        System.Text.Encoding.ASCII);
            String s;
            foreach (char[] c in inLst)
            {
                s = new String(c);
                axisFile.WriteLine(s);
            }


            axisFile.Close();
            axisFile = null;
        }

        /// <summary>
        /// Builds a name-to-value map in column order that keeps the first value for a repeated
        /// name. For names [A, B, A] with values ["1", "2", "3"], it gives A = "1" and B = "2". The
        /// map turns this into output lines that are written in order. Any exception, including a
        /// null column name or a map failure, is replaced by one generic message, and the original
        /// error is dropped.
        /// </summary>
        private void InsertValues(int inSubjectID)
        {
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                int i;

                for (i = 0; i < mColumnNames.Count; i++)
                {
                    if (!dic.ContainsKey(mColumnNames[i] as string))
                    {
                        dic.Add(mColumnNames[i] as string, mValues[i] as string);
                    }
                }
                List <char[]> lst = mQuantumMap.GetDataForSubject(dic, inSubjectID);

                foreach (char[] c in lst)
                {
                    mSW.WriteLine(c);
                }
            }
            catch (Exception)
            {
                throw new Exception("Error occurred while trying to insert values, file may be in use.");
            }
        }

        /// <summary>
        /// The survey is kept so SaveAndCloseDocument can pass it to the map for the axis file. Row
        /// 1 is the header.
        /// </summary>
        protected override void StartHeader(Survey inSurvey)
        {
            mSurvey = inSurvey;
            this.mCurrCol = 1;
            this.mCurrRow = 1;
        }

        /// <summary>
        /// Subjects start at row 2, and EndSubject advances mCurrRow by one after each subject.
        /// </summary>
        protected override void EndHeader()
        {
            this.mCurrCol = 1;
            mCurrRow = 2;
        }

        /// <summary>
        /// inQuestion is dereferenced without a null check. Answer-list columns that are not
        /// other-specify entries are registered as zero-padded before the name is stored.
        /// </summary>
        protected override void DoAddColumnName(string inString, eQuestionType? inQType, Question inQuestion,
            Answer inAnswer,
            Topic inTopic, bool inIsOtherSpec, int inIterationID)
        {
            //If the question is multiple choice (but not OtherSpecify answers) we should mark it as zero
            //stuffed.
            if (inQuestion.IsAnswersQuestion && !inIsOtherSpec)
            {
                this.mQuantumMap.SetVarAsZeroPadded(inString);
            }
            this.mColumnNames.Add(inString);
        }

        protected override void AddColumnName(string inString, eQuestionType? inType)
        {
            this.mColumnNames.Add(inString);
        }

        /// <summary>
        /// The axis file is written before the data stream is closed, so an error in the map or in
        /// axis writing leaves mSW open.
        /// </summary>
        protected override void SaveAndCloseDocument()
        {
            List<char[]> lst = this.mQuantumMap.GetDataForAxisFile(this.mSurvey);
            this.GenerateAxisFile(lst);

            if (this.mSW != null)
            {
                this.mSW.Close();
            }

        }
        #region IDisposable Members
        private void Disposing(bool inDisposing)
        {
           
        }

        public void Dispose()
        {
            Disposing(true);
            GC.SuppressFinalize(this);
        }
        #endregion 
    }
}
