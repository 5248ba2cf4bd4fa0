/*
 * Collects exported results in a DataTable held in memory, which a caller reads back through
 * GetObject. The base exporter drives the callbacks. ResetDocument starts a fresh table, and
 * StartHeader and the column-title callbacks then add one column each. For every subject,
 * StartSubject creates a row, SetCell and SetExtraColCell write at mCurrCol, and EndSubject adds
 * the row. The IExportProvider properties hide the provider from users and turn off file saving,
 * extensions and wizard pages, since nothing is written to disk.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using Lorbenix.UILib.Wizard;
using SurveyToGo.Logic;
using SurveyToGo.Providers;

namespace SurveyToGo.BuiltInProviders
{
    /// <summary>
    /// Exports results into a DataTable held in memory (no file), for the console's tabulation:
    /// one row per interview; a question's column is named by its variable name, a multi-select
    /// answer's column by the answer's variable name. ExportHelper loads it for eExportProvider.DataTable.
    /// </summary>
    public class DataTableExport : ResultsExporter, IExportProvider, IDisposable
    {
        private DataTable mTable;
        /// <summary>
        /// The row being filled; it is null outside a subject, which makes Set ignore values
        /// written during the header.
        /// </summary>
        private DataRow mRow;

        public bool UserVisible { get { return false; } }
        public bool SupportsObject { get { return true; } }
        /// <summary>
        /// Null until the first ResetDocument, and afterwards the table of the latest export.
        /// </summary>
        public object GetObject() { return mTable; }
        public bool SupportsXmlExport { get { return true; } }
        public bool SupportsCompressedTable { get { return false; } }
        public bool SupportsResultsOptions { get { return false; } }
        public bool SupportsSurveyOptions { get { return false; } }
        public bool IsAvailable { get { return true; } }
        public bool SupportsSurveys { get { return false; } }
        public bool SupportsResults { get { return true; } }
        public bool SupportsColumnName { get { return true; } }
        public bool SupportsBoth { get { return false; } }
        public bool UsesDefaultFileSave { get { return false; } }
        public string ProviderName { get { return "Data Table"; } }
        public Image LargeImage { get { return null; } }
        public Image SmallImage { get { return null; } }
        public bool HasPropertyPage { get { return false; } }
        public bool SupportAttachments { get { return false; } }
        public bool OpenExportFile { get { return false; } }

        public string GetFileExtention(HybridDictionary inExportProps) { return string.Empty; }
        public string GetFileExtentionDesc(HybridDictionary inExportProps) { return string.Empty; }

        public void GetFileSaveProps(out string outDefExt, out string outDefExtDesc, HybridDictionary inExportProps)
        {
            outDefExt = string.Empty;
            outDefExtDesc = string.Empty;
        }

        public WizPage GetPropPage(HybridDictionary inExportProps) { return null; }
        public WizPage GetExportPage(HybridDictionary inExportProps) { return null; }

        /// <summary>
        /// Duplicate titles are allowed here because AddColumn renames them, while a DataTable
        /// itself rejects two columns with the same name.
        /// </summary>
        protected override bool SupportsDuplicateColumns { get { return true; } }

        private void AddColumn(string inName)
        {
            // An empty title is named after its position: with three columns present it becomes
            // Column3.
            string name = string.IsNullOrEmpty(inName) ? "Column" + mTable.Columns.Count : inName;
            string unique = name;
            // Appends _2, _3 and so on until the name is free: adding Q1 when Q1 and Q1_2 exist
            // gives Q1_3.
            for (int i = 2; mTable.Columns.Contains(unique); i++)
            {
                unique = name + "_" + i;
            }
            mTable.Columns.Add(unique, typeof(object));
        }

        protected override void DoAddColumnName(string inString, eQuestionType? inQType, Question inQuestion, Answer inAnswer, Topic inTopic, bool inIsOtherSpec, int inIterationID)
        {
            string name = inString;
            // Other-specify and topic columns keep the given title. Otherwise an answer's variable
            // name wins. The question's variable name is used only for a column with no answer, so
            // an answer without a variable name keeps the given title.
            if (!inIsOtherSpec && inTopic == null)
            {
                if (inAnswer != null && !string.IsNullOrEmpty(inAnswer.VariableName))
                {
                    name = inAnswer.VariableName;
                }
                else if (inAnswer == null && inQuestion != null && !string.IsNullOrEmpty(inQuestion.VariableName))
                {
                    name = inQuestion.VariableName;
                }
            }
            AddColumn(name);
        }

        protected override void AddColumnName(string inString, eQuestionType? inQType)
        {
            AddColumn(inString);
        }

        protected override void RenderExtraColTitle(eExtraColumns inExtraCol, eExtraColumnTitles inExtraColTitle)
        {
            AddColumn(inExtraColTitle.ToString());
        }

        protected override void RenderSubjStoreFieldTitle(SubjStoreFieldPair inFieldPair)
        {
            AddColumn(inFieldPair.StoreFieldName);
        }

        protected override void RenderLocationFieldTitle(LocationFieldPair inFieldPair)
        {
            AddColumn(inFieldPair.StoreFieldName);
        }

        private void Set(object inValue)
        {
            // Values that arrive with no current row, or with mCurrCol outside the columns, are
            // dropped without error.
            if (mRow != null && mCurrCol >= 0 && mCurrCol < mTable.Columns.Count)
            {
                // Null is stored as DBNull, the value a DataRow uses for an empty cell.
                mRow[mCurrCol] = inValue ?? DBNull.Value;
            }
        }

        protected override bool SetExtraColCell(eExtraColumns inExtraCol, object cellVal)
        {
            Set(cellVal);
            return true;
        }

        protected override void SetCell(object inCellVal, Type inValType)
        {
            Set(inCellVal);
        }

        protected override void ResetDocument()
        {
            // Each export gets a new table, so a table handed out earlier by GetObject is not
            // changed.
            mTable = new DataTable("Results");
            mRow = null;
        }

        protected override void StartHeader(Survey inSurvey)
        {
            mCurrCol = 0;
        }

        protected override void EndHeader()
        {
        }

        protected override void StartSubject(int inSubjectID)
        {
            mCurrCol = 0;
            // NewRow gives the row the table's columns, but the row joins the table only in
            // EndSubject.
            mRow = mTable.NewRow();
        }

        protected override void EndSubject(int inSubjectID)
        {
            mTable.Rows.Add(mRow);
            mRow = null;
        }

        /// <summary>
        /// There is nothing to save: the table stays in memory for GetObject.
        /// </summary>
        protected override void SaveAndCloseDocument()
        {
        }

        public void Dispose()
        {
        }
    }
}
