using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Design;
using SurveyToGo.Logic;
using static SPSGWrap.WorkbookWrap; 
using SurveyToGo.Providers;
using Lorbenix.UILib.Wizard;
using System.Reflection;


namespace SurveyToGo.BuiltInProviders
{
	/// <summary>
	/// Export provider for exporting results and surveys to an Excel file format
	/// 
	/// The Survey header row is built in Survey To Go by having a list of labels,
	/// each corresponding to the tables on the server. All the results rows follow
	/// the header row in a matching column order.
	/// </summary>
	public class ExcelExportProvider : ResultsExporter, IExportProvider, IDisposable
	{
		/// <summary>
		/// One workbook per column group, indexed by table number minus one; filled by CreateSheets
		/// and cleared entry by entry in SaveAndCloseDocument.
		/// </summary>
		private ExcelBook[] mExcelDoc;

		/////////////////////////////////////////////////////////////////////////             
		/// <summary>
		/// Text array of the current row
		/// </summary>
		private String[] mValues;

		/// <summary>
		/// Specifies whether or not to use the Rows as Columns flip-layout
		/// </summary>
		private bool mRowsAsColumns;

		/// <summary>
		/// Gets true to indicate that the provider is shown to the user
		/// </summary>
		public bool UserVisible
		{
			get { return true; }
		}

		/// <summary>
		/// Gets false to indicate that this provider does not export to an object
		/// </summary>
		public bool SupportsObject
		{
			get { return false; }
		}

		/// <summary>
		/// Returns the exported object, always null for this provider
		/// </summary>
		public object GetObject()
		{
			return null;
		}

		/// <summary>
		/// Gets true to indicate that this provider supports the compressed table export
		/// </summary>
		public bool SupportsCompressedTable
		{
			get { return true; }
		}

		/// <summary>
		/// Gets true to indicate that this provider supports the xml export
		/// </summary>
		public bool SupportsXmlExport
		{
			get { return true; }
		}

		/// <summary>
		/// Gets true to indicate that this provider supports column names
		/// </summary>
		public bool SupportsColumnName
		{
			get { return true; }
		}

		/// <summary>
		/// The names of all the columns in the header
		/// </summary>
		protected List<string> mColumnNames = new List<string>();

		/// <summary>
		/// The column ranges of each generated table
		/// </summary>
		private List<ColumnPair> mColumnPairs = new List<ColumnPair>();

		/// <summary>
		/// The title of the subject ID column, used as the ID column of the sub-tables
		/// </summary>
		private string mSubjectIDColumnTitle = string.Empty;

		/// <summary>
		/// Initializes a new instance of the ExcelExportProvider class.
		/// </summary>
		public ExcelExportProvider()
		{
		}

		/// <summary>
		/// Finalizer path; passes false so Disposing can tell it was not reached through Dispose.
		/// </summary>
		~ExcelExportProvider()
		{
			Disposing(false);
		}

		/// <summary>
		/// true to indicate that this provider supports exporting subject results
		/// </summary>
		public bool SupportsResultsOptions
		{
			get { return true; }
		}

		/// <summary>
		/// false to indicate that this provider does not support exporting a survey structure
		/// </summary>
		public bool SupportsSurveyOptions
		{
			get { return false; }
		}

		/// <overloads>
		/// Overload/Inherited from IExportProvider  
		/// </overloads>
		/// <summary>
		/// Returns a property page to show at the App.UI's Export Options dialog
		/// </summary> 
		/// <param name="inExportProps">
		/// Gets the user configured properties for the exporting process
		/// </param>
		/// <returns>
		/// The property page which fits to the data above
		/// </returns>
		public WizPage GetPropPage(HybridDictionary inExportProps)
		{
            return null;
		}
 
		/// <summary> 
		/// gets true to indicate that the provider is available for use
		/// </summary> 
		/// <remarks>
		/// Can be configured to true if needed additional install or any other thing
		/// </remarks>
		public bool IsAvailable
		{
			get { return true; }
		}

		/// <summary>
		/// Gets the results export options page to show at the App.UI's exporting wizard.
		/// </summary>
		/// <param name="inExportProps">
		/// Gets the user configured properties for the exporting process
		/// </param>
		/// <returns>
		/// The property page which fits to the data above
		/// </returns>
		public WizPage GetExportPage(HybridDictionary inExportProps)
		{
            return null;
		}

		/// <summary> 
		/// Gets true to indicate that the property page is relevant
		/// </summary>
		public bool HasPropertyPage
		{
			get { return false; }
		}

		public bool UsesDefaultFileSave
		{
			get { return true; }
		}

		/// <summary>
		/// Gets the image resource used by the App.UI 
		/// </summary>
		public virtual System.Drawing.Image LargeImage
		{
			get
			{
				// Create from Resource only since GDI+ cannot manage the icon properly
				Icon myIcon =
					new Icon(Assembly.GetExecutingAssembly().
						GetManifestResourceStream("SurveyToGo.BuiltInProviders.icoExcelExport32x32_16x16.ico"),
					     	32, 32);
				return myIcon.ToBitmap();			
			}
		}

		/// <summary>
		/// Gets the image resource used by the App.UI
		/// </summary>
		public virtual System.Drawing.Image SmallImage
		{
			get
			{
				// Create from Resource only since GDI+ cannot manage the icon properly
				Icon myIcon =
					new Icon(Assembly.GetExecutingAssembly().
						GetManifestResourceStream("SurveyToGo.BuiltInProviders.icoExcelExport32x32_16x16.ico"),
					     	16, 16);
				return myIcon.ToBitmap();			
			}
		}

		/// <summary>
		/// Gets false to indicate that this exporter does not support exporting a survey structure
		/// </summary>
		public bool SupportsSurveys
		{
			get { return false; }
		}

		/// <summary> 
		/// Gets true to indicate that this exporter supports subject results export
		/// </summary>
		public bool SupportsResults
		{
			get { return true; }
		}

		/// <summary>
		/// Gets false to indicate that this exporter does not support exporting a survey structure or subject results simultaneously
		/// </summary>
		public bool SupportsBoth
		{
			get { return false; }
		}

		/// <summary>
		/// Gets the friendly name of the provider
		/// </summary>
		public virtual string ProviderName
		{ 
			get { return "Microsoft Excel Provider"; }
		}

		/// <summary>
		/// Returns the file extention of the exporting destination format
		/// </summary>
		/// <param name="inExportProps">
		/// Gets the user configured properties for the exporting process
		/// </param>
		/// <returns>
		/// The file extention as it should be passed to the SaveFileDialog
		/// </returns>
		public virtual string GetFileExtention(HybridDictionary inExportProps)
		{
			return ".xls";
		}

		/// <summary>
		/// Returns the file extention description of the exporting destination format
		/// </summary>
		/// <param name="inExportProps">
		/// Gets the user configured properties for the exporting process
		/// </param>
		/// <returns>
		/// The file extention description as it should be passed to the SaveFileDialog
		/// </returns>
		public virtual string GetFileExtentionDesc(HybridDictionary inExportProps)
		{
			return "Microsoft Excel Files (*.xls)";
		}

		/// <summary>
		/// Returns true if the export provider is configured to export attachemnts (if any) along with the Excel document.
		/// </summary>
		public bool SupportAttachments
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Returns the the file save properties of the export format
		/// </summary>
		/// <param name="outDefExt">
		/// the default extention of the export format
		/// </param>
		/// <param name="outDefExtDesc">
		/// the default extention description of the format
		/// </param>
		/// <param name="inExportProps">
		/// Gets the user configured properties for the exporting process
		/// </param>
		public void GetFileSaveProps(out string outDefExt, out string outDefExtDesc, HybridDictionary inExportProps)
		{
			outDefExt = GetFileExtention(inExportProps);
			outDefExtDesc = GetFileExtentionDesc(inExportProps);
		}

		/// <summary>
		/// Gets true to indicate that the generated files should be displayed with a default Windows application
		/// </summary>
		public bool OpenExportFile
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// true to indicate that this provider supports exporting both Rows as Columns and Usual mode in one file
		/// </summary>
		protected override bool SupportsDuplicateColumns
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// See details in the base class
		/// </summary>
		protected override void RenderExtraColTitle(eExtraColumns inCol, eExtraColumnTitles inExtraColTitle)
		{
			// Get the proper title from the export properties collection
			string columnTitle = (string)mExportProps[inExtraColTitle.ToString()];
            // Only the subject ID title is kept, because CreateSheets writes it as the first
            // column of every table after the first so those files can be joined back on the ID.
            if (inExtraColTitle == eExtraColumnTitles.ColTitleSubjectNum)
            {
                // store this ID field to be the ID field of sub-tables (in case the Subject ID was used as the ID for this table).
                mSubjectIDColumnTitle = columnTitle;
            }			

			// Write the new column title
			this.AddColumnName(columnTitle, null);

			// mCurrCol is 1-based and moves in step with mColumnNames, so SetCell later writes
			// each value into the slot whose index matches its title.
			mCurrCol++;
		}

		/// <summary>
		/// Converts a DateTime value to a textual format which follows the export properties of Date-Time conversion
		/// </summary>
		protected override string FormatDateTime(DateTime inDateTime, eDateTimeFormat inFormat, bool inHasSeconds, bool inIsSpan)
		{
			// The date-time mask should follow the above eDateTimeFormat settings
			String dateTimeVal = string.Empty;
			// DateTime.MinValue is treated as "no value" and exported as an empty string rather
			// than a year-one date.
			if (inDateTime != DateTime.MinValue)
			{
				switch (inFormat)
				{
					case eDateTimeFormat.OnlyDate:
						dateTimeVal = inDateTime.ToString("yyyy/MM/dd");
						break;

					case eDateTimeFormat.OnlyTime:
						// A span is formatted with fixed 24-hour patterns, so 1 hour 5 minutes
						// gives "01:05" instead of a culture clock time such as "1:05 AM".
						if (inIsSpan)
						{
							if (inHasSeconds)
								dateTimeVal = inDateTime.ToString("HH:mm:ss");
							else
								dateTimeVal = inDateTime.ToString("HH:mm");
						}
						else
						{
							if (inHasSeconds)
								dateTimeVal = inDateTime.ToLongTimeString();
							else
								dateTimeVal = inDateTime.ToShortTimeString();
						}
						break;

					case eDateTimeFormat.DateAndTime:
						// Uses the current culture's default pattern, so the text differs between
						// machines.
						dateTimeVal = inDateTime.ToString();
						break;
				}
			}

			return dateTimeVal;
		}

		/// <summary>
		/// See details in the base class
		/// </summary>
		protected override void RenderSubjStoreFieldTitle(SubjStoreFieldPair inFieldPair)
		{
			this.AddColumnName(inFieldPair.StoreFieldName, null);

			mCurrCol++;
		}

		/// <summary>
		/// See details in the base class
		/// </summary>
		protected override void RenderLocationFieldTitle(LocationFieldPair inFieldPair)
		{
			this.AddColumnName(inFieldPair.StoreFieldName, null);

			mCurrCol++;
		}

		/// <summary>
		/// Sets an extra subject column cell on the current row of a specific type
		/// </summary>
		/// <param name="inCellVal">
		/// The value to be set
		/// </param>
		/// <param name="inValType">
		/// .Net type of the cell to be set
		/// </param>
		protected override void SetCell(Object inCellVal, Type inValType)
		{
			if (inCellVal != null)
			{
				// Only exception is (==) and (=)) that should be changed to ('==)  and ('=))
				string stringVal = inCellVal.ToString();
				// Values that are exactly "==" or "=)" get a leading apostrophe so the spreadsheet
				// keeps them as text instead of reading them as a formula.
				switch (stringVal)
				{
					case "==":
					case "=)":
						stringVal = '\'' + stringVal;
						break;
				}

				// Set the value on the current row at its proper column
				mValues[(this.mCurrCol - 1)] = stringVal;
			}
		}

		/// <summary>
		/// See details in the base class
		/// </summary>
		protected override bool SetExtraColCell(eExtraColumns inExtraColType, Object inVal)
		{
			bool isSupported = false;

			// Any failure, such as mCurrCol pointing past the end of mValues, is swallowed and
			// reported as an unsupported column through the false return value.
			try
			{
				// Set the val as string
				SetCell(inVal, typeof(string));

				// This is a supported type 
				isSupported = true;
			}
			catch
			{
				// Eat exception
			}

			return isSupported;
		}

		/// <summary>
		/// Prepares to render an document that is about to start generation
		/// </summary>
		protected override void ResetDocument()
		{
			// Read once per document; this assumes the export properties always hold a bool under
			// this key, otherwise the cast throws.
			mRowsAsColumns = (bool)mExportProps[eExportOptions.SwapRowsCols.ToString()];
			// The titles of an export that failed part way (and is run again on this provider) go.
			mColumnNames.Clear();
		}

		/// <summary>
		/// Intializes the data buffer fof the new subject which is about to be generated
		/// </summary>
		protected override void StartSubject(int inSubjectID)
		{
			// Initial the values array
            mValues = new string[mColumnNames.Count];

			// Column numbering restarts at 1 for every subject, matching the order in which the
			// titles were added.
			mCurrCol = 1;
		}

		/// <summary>
		/// Finish the generation of the last subject
		/// </summary>
		protected override void EndSubject(int inSubjectID)
		{
			// Add the values to the proper sheets
			InsertValues(inSubjectID);

			// Release the values
			mValues = null;

			// Each subject takes the next row; the header left mCurrRow at 2, so the first subject
			// goes into row 2.
			mCurrRow++;
		}

		private void DoSetCell(ExcelBook inDoc, int inRow, int inCol, object inValue)
		{
			// Every workbook is written on its first sheet only; tables are split across files,
			// not across sheets.
			int sheet = 0;
			int row;
			int col;

			// Both modes take 1-based row and column numbers and write 0-based cells. When rows
			// are swapped, (row 3, col 5) lands at cell row 4, col 2, so a subject fills a column
			// and titles run down column 0.
			if (mRowsAsColumns)
			{
				row = (inCol - 1);
				col = (inRow - 1);
			}
			else
			{
				// Default Mode
				row = (inRow - 1);
				col = (inCol - 1);
			}

			inDoc[sheet, row, col] = inValue;		
		}

		/// <summary>
		/// Inserts the current row's values to the proper sheets
		/// </summary>
		private void InsertValues(int inSubjectID)
		{
			ExcelBook excelDoc = null;
			int startInd;
			int endInd;
			int currRow = 0;
			int tableOffset = -1;
			bool tableFound = false;

			try
			{
				if (mRowsAsColumns)
				{
					// Add to proper sheet and offset row
					// Find the proper table

					// Get the actual Row - it is the current row (excluding the headers and base) minus the last header row minus 1 since row count is 1 based
					int normalRow = mCurrRow - 2;

					// When rows are swapped, tables are split by subject rather than by column, so
					// the table is the column pair whose range holds this subject's 0-based index.
					for (int table = 1; table <= mColumnPairs.Count && tableFound == false; table++)
					{
						startInd = mColumnPairs[table - 1].StartIndex;
						endInd = mColumnPairs[table - 1].EndIndex;

						if (normalRow >= startInd && normalRow <= endInd)
						{
							// Table found
							tableOffset = table;
							tableFound = true;
						}
					}

					// Check that the table header was identified
					if (tableOffset != -1)
					{
						// Open the proper table
						excelDoc = CreateAndOpenFile(tableOffset, false);

						// Calculate the offset in this table (starting from row 2 since 1 is already occupied with the table header)
						currRow = (normalRow % (this.MaxColumnsInTable - 1)) + 2;

						// Add the values to the proper current row
						for (int i = 0; i < mValues.Length; i++)
						{
							DoSetCell(excelDoc, currRow, (i + 1), mValues[i]);
						}
					}
				}
				else
				{
					// Ordinary Mode
					for (int table = 1; table <= mColumnPairs.Count; table++)
					{
						// Open the doc
						excelDoc = CreateAndOpenFile(table, false);

						// Every table after the first starts with the subject ID in column 1, so
						// its own values are shifted one column to the right.
						if (table != 1)
						{
							// Add an id value
							currRow++;
                            // Written as an int rather than a string so the cell keeps a numeric
                            // type.
                            DoSetCell(excelDoc, mCurrRow, 1, inSubjectID); // Added as a number and not a string - so it will be more correct with XP.
						}

						// Iterate the values of this specific table
						startInd = mColumnPairs[table - 1].StartIndex;
						endInd = mColumnPairs[table - 1].EndIndex;

						for (int ind = startInd; ind <= endInd; ind++)
						{
							currRow++;
							DoSetCell(excelDoc, mCurrRow, currRow, mValues[ind]);
						}

						// Reinitialize
						currRow = 0;
					}
				}
			}
			catch (Exception) 
			{
                // Any failure is rethrown as a generic exception and the original exception is not
                // attached.
                throw new Exception("Error occurred while trying to insert values to excel document, file may be in use.");
			}
		}

		/// <summary>
		/// Adds the header row of the survey which will include all column names
		/// </summary>
		/// <param name="inSurvey">The exported survey</param>
		protected override void StartHeader(Survey inSurvey)
		{
			mCurrCol = 1;
			mCurrRow = 1;
		}

		/// <summary>
		/// Completes the generation of the subject header. Bash excel has only one line of headers
		/// </summary>
		protected override void EndHeader()
		{
			if (mRowsAsColumns)
			{
				// Apply re-layouting of the header for Rows as Columns export option
				mColumnPairs = GenerateColumnPairs(GetSubjectsCount(), true);
			}
			else
			{
				// Apply ordinary layouting of the header for In Series export option
				mColumnPairs = GenerateColumnPairs(mColumnNames.Count);
			}

			// Create all files required for this actual export
			CreateSheets();

			mCurrCol = 1;
			// Row 1 is left to the titles, so subject rows start at 2.
			mCurrRow = 2;
		}

		/// <summary>
		/// Create the right amount of sheets according to the header data
		/// </summary>
        private void CreateSheets()
        {
			ExcelBook tempBook = null;
            int startInd;
            int endInd;
            int currCol = 0;
            string[] colNames = mColumnNames.ToArray();

            try
            {
				mExcelDoc = new ExcelBook[mColumnPairs.Count];

                for (int table = 1; table <= mColumnPairs.Count; table++)
                {
					// Creating the file saves an empty workbook right away and registers it in
					// mExcelDoc, so later calls to CreateAndOpenFile(..., false) find it.
					tempBook = CreateAndOpenFile(table, true);

					if (mRowsAsColumns)
					{
						// When rows are swapped, every table gets the full list of titles, because
						// each file holds all columns for its share of the subjects.
						for (int i = 1; i <= colNames.Length; i++)
						{
							DoSetCell(tempBook, mCurrRow, i, colNames[i-1]);
						}
					}
					else
					{
						// Ordinary Mode 
						// Iterate the values of this specific table
						startInd = mColumnPairs[table - 1].StartIndex;
						endInd = mColumnPairs[table - 1].EndIndex;

						// Add ID column to all tables (beside the Base table), since it is a table ID
						if (table != 1)
						{
							// Add an id value
							currCol++;
							DoSetCell(tempBook, mCurrRow, currCol, mSubjectIDColumnTitle);
						}

						for (int ind = startInd; ind <= endInd; ind++)
						{
							currCol++;
							DoSetCell(tempBook, mCurrRow, currCol, colNames[ind]);
						}
					}

					currCol = 0;
				}
            }
            catch (Exception exc)
            {
				// Setup stops at the failing table and the failure is passed on to the caller;
				// later tables stay null in mExcelDoc.
				exc.ToString();
				SaveAndCloseDocument(tempBook);
				throw;
            }
        }

		/// <summary>
		/// Creates the excel document and "opens" it for inserting values
		/// </summary>
		/// <param name="inTableNum">Number of the excel sheet</param>
		/// <param name="inIsCreate">true if this call should create the new file</param>
		/// <returns>The excel doc</returns>
		private ExcelBook CreateAndOpenFile(int inTableNum, bool inIsCreate)
		{
			ExcelBook book = null;
			if (inIsCreate)
			{
				string fileName = GenerateFileName(inTableNum);

				book = new ExcelBook();
				book.Save(fileName);

				mExcelDoc[inTableNum - 1] = book;
			}
			else
			{
				book = mExcelDoc[inTableNum - 1];
			}

			return book;
		}

		private string GenerateFileName(int inTableNum)
		{
			// Table 1 keeps the chosen name; later tables get their number before the extension,
			// so "out.xls" gives "out2.xls". This expects mFileName to contain a dot, since
			// LastIndexOf returns -1 and Insert throws otherwise.
			return (inTableNum == 1) ? mFileName : mFileName.Insert(mFileName.LastIndexOf("."), inTableNum.ToString());
		}

		protected override void AddColumnName(string inString, eQuestionType? inType)
		{
			// We don't do any extra processing on the column name for this export type
			mColumnNames.Add(inString);
		}

		private void SaveAndCloseDocument(ExcelBook inExcelDoc)
		{
		}
		
		/// <summary>
		/// Terminate all opened files
		/// </summary>
		protected override void SaveAndCloseDocument()
		{
			if (mExcelDoc != null)
			{			
				for (int i = 0; i < mExcelDoc.Length; i++)
				{
					if (mExcelDoc[i] != null)
					{
						// Saves to the path the book was first saved to, then drops the reference
						// so a second call does nothing for that file.
						mExcelDoc[i].Save();
						mExcelDoc[i] = null;
					}
				}				
			}		
		}

		/// <summary>
		/// Performs the actual release of all managed resources
		/// </summary>
		/// <param name="inDisposing">
		/// true when invoked from Dispose, false when invoked from the destructor
		/// </param>
		private void Disposing(bool inDisposing)
		{
		}

		/// <summary>
		/// Terminates all used resources
		/// </summary>
		public void Dispose()
		{
			Disposing(true);
			// Cleanup is already done here, so the finalizer does not need to run.
			GC.SuppressFinalize(this);
		}
	}
}
