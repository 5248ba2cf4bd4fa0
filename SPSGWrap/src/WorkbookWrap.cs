/*
 * Moves tabular data between spreadsheet files and ADO.NET DataSet and DataTable objects through
 * SpreadsheetGear. The read path loads a workbook into a DataSet and drops rows whose cells are
 * all null. ReadAsTypedDataTable then lines up the first sheet's columns with a caller's typed
 * DataTable, matching by name, by caption or by a sanitized name, before importing the rows. The
 * write overloads copy one table or each table of a set into a new workbook and send it to a path,
 * a stream or a byte array. Most of them report failure as false and swallow the exception. The
 * nested ExcelBook holds one workbook and reaches every sheet through a zero-based index.
 */
using System;
using System.IO;
using SpreadsheetGear;
using SpreadsheetGear.Data;
using System.Data;

namespace SPSGWrap
{
    /// <summary>
    /// Holds only static helpers, plus the nested ExcelBook for work that spans more than one call
    /// on the same workbook.
    /// </summary>
    public class WorkbookWrap
    {
        public static DataSet ReadAsDataSet(string inPath)
        {
            // Defaults: typed values rather than formatted text, the first row read as headers,
            // and empty rows removed.
            return ReadAsDataSet(inPath, false, false, false);
        }

        public static DataSet ReadAsDataSet(string inPath, bool inAllText)
        {
            return ReadAsDataSet(inPath, inAllText, false, false);
        }

        public static DataSet ReadAsDataSet(string inPath, bool inAllText,
                                            bool inNoColumnHeaders, bool inNoClearNulls)
        {
            // Any exception from loading or converting reaches the caller, because this overload
            // has no try block.
            IWorkbook book = Factory.GetWorkbook(inPath);
            // The flags are combined with OR, and a false option adds 0. With both options off,
            // GetDataFlags is 0, so the sheet's own value types are kept and the first row names
            // the columns.
            DataSet set =
                book.GetDataSet(
                    (inAllText ? GetDataFlags.FormattedText : 0) |
                    (inNoColumnHeaders ? GetDataFlags.NoColumnHeaders : 0));

            // The cleanup runs only when a set came back and the caller did not pass
            // inNoClearNulls.
            if ((set != null) && (!inNoClearNulls))
            {
                //Clear out rows of data that contain no values.
                foreach (DataTable table in set.Tables)
                {
                    // The loop walks backward so that RemoveAt(i) shifts only rows it has already
                    // checked.
                    for (int i = table.Rows.Count - 1; i >= 0; i--)
                    {
                        bool lAllNull = true;
                        object lDBNull = System.DBNull.Value;
                        object[] lArr = table.Rows[i].ItemArray;
                        // The inner loop stops at the first cell that holds a value. A row stays
                        // unless all of its cells are null or DBNull.
                        for (int j = 0; lAllNull && (j < lArr.Length); j++)
                        {
                            lAllNull = (lArr[j] == null) || (lArr[j] == lDBNull);
                        }
                        if (lAllNull)
                        {
                            table.Rows.RemoveAt(i);
                        }
                    }
                }
            }
            return set;
        }

        /// <summary>
        /// Fills ioDataTable from the first sheet of the file at inPath. It returns true once every
        /// row has been imported. On failure, outError holds the reason, and for a row failure it
        /// also holds the row number.
        /// </summary>
        public static bool ReadAsTypedDataTable(DataTable ioDataTable, string inPath,
                                                bool inNoColumnHeaders, bool inNoClearNulls,
                                                out string outError)
        {
            bool lReturn = false;
            outError = String.Empty;
            // The value -1 means no row has been imported yet. The catch block uses it to decide
            // whether to name a row.
            int lRowIdx = -1;
            try
            {
                // The workbook is read as formatted text, so every cell arrives as a string.
                // ImportRow then converts each string to the type of the matching column in
                // ioDataTable.
                DataSet lSet = ReadAsDataSet(inPath, true, inNoColumnHeaders, inNoClearNulls);
                if ((lSet != null) && (lSet.Tables.Count > 0))
                {
                    // Only the first table is used, and any later sheets are ignored.
                    DataTable lActualTable = lSet.Tables[0];

                    bool lColMatchSuccess = true;
                    for (int i = 0; lColMatchSuccess && (i < ioDataTable.Columns.Count); i++)
                    {
                        String lColumnName = ioDataTable.Columns[i].ColumnName;
                        String lColumnCaption = ioDataTable.Columns[i].Caption;
                        bool lFoundColumn = lActualTable.Columns.Contains(lColumnName);
                        // The caption is tried only when the exact ColumnName is absent.
                        bool lFoundByCaption = !lFoundColumn &&
                                                   (lActualTable.Columns.Contains(lColumnCaption));
                        if (lFoundColumn || lFoundByCaption)
                        {
                            if (lFoundByCaption)
                            {
                                // The found column is renamed to the wanted ColumnName, because
                                // ImportRow pairs columns by name.
                                lActualTable.Columns[lColumnCaption].ColumnName = lColumnName;
                            }
                        }
                        else
                        {
                            bool lGuessWorked = false;
                            try
                            {
                                DataColumn lGuessedName = null;
                                foreach (DataColumn lCol in lActualTable.Columns)
                                {
                                    // The sanitized form of each sheet column is compared with the
                                    // wanted name, case-sensitively. For example, a sheet header
                                    // "Unit Price ($)" becomes "Unit_Price_" and so matches a
                                    // typed column named Unit_Price_.
                                    if (0 == String.Compare(GuessFieldName(-1, lCol.ColumnName), lColumnName))
                                    {
                                        lGuessedName = lCol;
                                        break;
                                    }
                                }
                                if (lGuessedName != null)
                                {
                                    lGuessedName.ColumnName = lColumnName;
                                    lGuessWorked = true;
                                }
                            }
                            catch
                            {
                            }
                            // outError is assigned here, not appended, so it holds only the last
                            // column that could not be matched. Matching still goes on to the next
                            // column.
                            if (!lGuessWorked)
                            {
                                outError = String.Format("Column Missing: Column [{0}] does not exist!\r\n",
                                                         lColumnName);
                            }
                            // The flag is set back to true, so an unmatched column does not stop
                            // the import. The typed column that has no source simply gets no
                            // values.
                            lColMatchSuccess = true;
                        }
                    }

                    if (lColMatchSuccess)
                    {
                        lRowIdx = 0;
                        System.Collections.Generic.List<int> lIntCols =
                            new System.Collections.Generic.List<int>();
                        foreach (DataColumn lColumn in ioDataTable.Columns)
                        {
                            // Only int and decimal columns that exist in the sheet table are
                            // collected, and each is stored by its ordinal in lActualTable.
                            if (((lColumn.DataType == typeof(int)) || (lColumn.DataType == typeof(decimal))) &&
                                lActualTable.Columns.Contains(lColumn.ColumnName))
                            {
                                lIntCols.Add(lActualTable.Columns[lColumn.ColumnName].Ordinal);
                            }
                        }

                        foreach (DataRow lRow in lActualTable.Rows)
                        {
                            foreach (int i in lIntCols)
                            {
                                // A blank or whitespace-only string cannot convert to int or
                                // decimal during ImportRow, so it is replaced with DBNull first.
                                // Other column types get no such handling.
                                if (lRow[i].ToString().Trim() == String.Empty)
                                {
                                    lRow[i] = DBNull.Value;
                                }
                            }
                            ioDataTable.ImportRow(lRow);
                            // lRowIdx counts imported rows. It is the zero-based index of the row
                            // being worked on when an exception is thrown.
                            lRowIdx++;
                        }
                        lReturn = true;
                    }
                }
                else
                {
                    outError = "No Data Found";
                }
            }
            catch (Exception ex)
            {
                // The row is reported as lRowIdx + 2, so a failure on the first data row (index 0)
                // reads "Row: 2". The text is appended after any missing-column message already in
                // outError.
                outError += ((lRowIdx != -1) ? ("Row: " + (lRowIdx + 2).ToString()) : String.Empty) + " " +
                            ex.ToString();
            }
            return lReturn;
        }

        /// <summary>
        /// Turns a header into a name made only of letters, digits and underscores. It trims the
        /// header, changes spaces to underscores and drops every other character. If that throws,
        /// for example on a null name, it falls back to "Field_" plus inFieldIdx + 1. The one call
        /// passes -1, which gives "Field_0".
        /// </summary>
        private static string GuessFieldName(int inFieldIdx, string inWantedName)
        {
            String lResult = String.Format("Field_{0}", inFieldIdx + 1);
            try
            {
                System.Text.StringBuilder lSBuilder = new System.Text.StringBuilder(inWantedName.Trim());
                lSBuilder.Replace(' ', '_');
                // The loop runs backward so that Remove(i, 1) does not skip the character after a
                // removed one.
                for (int i = lSBuilder.Length - 1; i >= 0; i--)
                {
                    if(!Char.IsLetterOrDigit(lSBuilder[i]) && (lSBuilder[i] != '_'))
                    {
                        lSBuilder.Remove(i, 1);
                    }
                }
                lResult = lSBuilder.ToString();
            }
            catch
            {
            }
            return lResult;
        }

        /// <summary>
        /// Writes without headers and keeps typed values. The format depends on the file extension.
        /// </summary>
        public static bool WriteFromTable(string inPath, DataTable inTable)
        {
            return WriteFromTable(inPath, inTable, false);
        }

        public static bool WriteFromTable(string inPath, DataTable inTable, bool inAllText)
        {
            bool lReturn = false;
            try
            {
                IWorkbook book = Factory.GetWorkbook();
                // NoColumnHeaders means the column names are not written, so the first data row
                // lands in the sheet's first row.
                book.Worksheets[0].Range.CopyFromDataTable(inTable,
                                                           SetDataFlags.NoColumnHeaders |
                                                           (inAllText ? SetDataFlags.AllText : 0));
                // The extension is compared with ".xlsx" ignoring case. "Report.XLSX" is saved as
                // an Open XML workbook, while ".xls", ".csv" or no extension at all gives the
                // Excel 97-2003 format.
                book.SaveAs(inPath,
                    (0 == String.Compare(Path.GetExtension(inPath), ".xlsx", true)) ?
                        FileFormat.OpenXMLWorkbook : FileFormat.Excel8);
                // The method reaches true only if copying and saving both succeeded. Any exception
                // is swallowed by the empty catch, and the method returns false.
                lReturn = true;
            }
            catch
            {
            }
            return lReturn;
        }

        public static bool WriteFromTable(System.IO.Stream ioStream, DataTable inTable)
        {
            // The default output is the Excel 97-2003 format with typed values.
            return WriteFromTable(ioStream, inTable, false, false);
        }

        public static bool WriteFromTable(System.IO.Stream ioStream, DataTable inTable,
                                          bool inAllText, bool inUseXLSX)
        {
            bool lReturn = false;
            try
            {
                IWorkbook book = Factory.GetWorkbook();
                book.Worksheets[0].Range.CopyFromDataTable(inTable,
                                                           SetDataFlags.NoColumnHeaders |
                                                           (inAllText ? SetDataFlags.AllText : 0));
                // The format comes only from inUseXLSX, because a stream has no extension. The
                // caller keeps ownership of ioStream, and it is not closed here.
                book.SaveToStream(ioStream, inUseXLSX ? FileFormat.OpenXMLWorkbook : FileFormat.Excel8);
                lReturn = true;
            }
            catch
            {
            }
            return lReturn;
        }

        /// <summary>
        /// The byte array version keeps typed values. outData is null whenever the method returns
        /// false.
        /// </summary>
        public static bool WriteFromTable(DataTable inTable, bool inUseXLSX, out byte[] outData)
        {
            return WriteFromTable(inTable, false, inUseXLSX, out outData);
        }
    
        public static bool WriteFromTable(DataTable inTable, bool inAllText, bool inUseXLSX, out byte[] outData)
        {
            bool lReturn = false;
            // outData is cleared before the try block, so a failed call never leaves a partial
            // array.
            outData = null;
            try
            {
                IWorkbook book = Factory.GetWorkbook();
                book.Worksheets[0].Range.CopyFromDataTable(inTable,
                                                           SetDataFlags.NoColumnHeaders |
                                                           (inAllText ? SetDataFlags.AllText : 0));
                outData = book.SaveToMemory(inUseXLSX ? SpreadsheetGear.FileFormat.OpenXMLWorkbook : SpreadsheetGear.FileFormat.Excel8 );
                lReturn = true;
            }
            catch
            {
            }
            return lReturn;
        }

        /// <summary>
        /// Writes each table as its own sheet without headers. The format depends on the path's
        /// extension.
        /// </summary>
        public static bool WriteFromDataSet(String inPath, DataSet inDataSet)
        {
            return WriteFromDataSet(inPath, inDataSet, false);
        }

        public static bool WriteFromDataSet(String inPath, DataSet inDataSet, bool inAllText)
        {
            bool lReturn = false;
            try
            {
                IWorkbook book = Factory.GetWorkbook();

                foreach (DataTable table in inDataSet.Tables)
                {
                    IWorksheet sheet = book.Worksheets.Add();
                    // Each sheet takes its table's TableName. If naming, copying or saving throws,
                    // the whole call returns false and nothing is written.
                    sheet.Name = table.TableName;
                    sheet.Range.CopyFromDataTable(table,
                                                  SetDataFlags.NoColumnHeaders |
                                                  (inAllText ? SetDataFlags.AllText : 0));
                }
                // The sheet at index 0 is deleted after the loop. The added sheets keep their
                // names, whatever their final indexes.
                book.Sheets[0].Delete();
                book.SaveAs(inPath,
                    (0 == String.Compare(Path.GetExtension(inPath), ".xlsx", true)) ?
                        FileFormat.OpenXMLWorkbook : FileFormat.Excel8);
                lReturn = true;
            }
            catch
            {
            }
            return lReturn;
        }

        /// <summary>
        /// The defaults are typed values and the Excel 97-2003 format.
        /// </summary>
        public static bool WriteFromDataSet(System.IO.Stream ioStream, DataSet inDataSet)
        {
            return WriteFromDataSet(ioStream, inDataSet, false, false);
        }

        public static bool WriteFromDataSet(System.IO.Stream ioStream, DataSet inDataSet,
                                            bool inAllText, bool inUseXLSX)
        {
            bool lReturn = false;
            try
            {
                IWorkbook book = Factory.GetWorkbook();

                foreach (DataTable table in inDataSet.Tables)
                {
                    IWorksheet sheet = book.Worksheets.Add();
                    sheet.Name = table.TableName;
                    sheet.Range.CopyFromDataTable(table,
                                                  SetDataFlags.NoColumnHeaders |
                                                  (inAllText ? SetDataFlags.AllText : 0));
                }
                // This deletes sheet 0 as in the path overload, then writes to a stream that the
                // caller keeps ownership of.
                book.Sheets[0].Delete();
                book.SaveToStream(ioStream, inUseXLSX ? FileFormat.OpenXMLWorkbook : FileFormat.Excel8);
                lReturn = true;
            }
            catch
            {
            }
            return lReturn;
        }

        /// <summary>
        /// The defaults are typed values and the Excel 97-2003 format. outData is null on failure.
        /// </summary>
        public static bool WriteFromDataSet(DataSet inDataSet, out byte[] outData)
        {
            return WriteFromDataSet(inDataSet, false, false, out outData);
        }

        public static bool WriteFromDataSet(DataSet inDataSet, bool inAllText, bool inUseXLSX, out byte[] outData)
        {
            bool lReturn = false;
            outData = null;
            try
            {
                IWorkbook book = Factory.GetWorkbook();

                foreach (DataTable table in inDataSet.Tables)
                {
                    IWorksheet sheet = book.Worksheets.Add();
                    sheet.Name = table.TableName;
                    sheet.Range.CopyFromDataTable(table,
                                                  SetDataFlags.NoColumnHeaders |
                                                  (inAllText ? SetDataFlags.AllText : 0));
                }
                // This deletes sheet 0 as in the path overload. outData is set only when the save
                // to memory succeeds.
                book.Sheets[0].Delete();
                outData = book.SaveToMemory(inUseXLSX ? FileFormat.OpenXMLWorkbook : FileFormat.Excel8);
                lReturn = true;
            }
            catch
            {
            }
            return lReturn;
        }

        /// <summary>
        /// Wraps a single workbook, created empty or loaded from a file, for building it cell by
        /// cell. All members address sheets by zero-based index, and rows and columns by zero-based
        /// offsets. Save, Save(String), SaveToMemory or SaveToStream writes the result, and Close
        /// releases the workbook.
        /// </summary>
        public class ExcelBook
        {
            public ExcelBook()
            {
                mBook = Factory.GetWorkbook();
            }

            public ExcelBook(String inFileName)
            {
                // A load failure is thrown from the constructor, and no ExcelBook is created.
                mBook = Factory.GetWorkbook(inFileName);
            }

            public Int32 AddSheet(String inName)
            {
                IWorksheet lSheet = mBook.Worksheets.Add();
                lSheet.Name = inName;
                // The returned index is the one the other members expect as their sheet argument.
                return lSheet.Index;
            }

            public Int32 GetSheetByName(String inName)
            {
                // Returns -1 when there is no sheet of that name, whether the lookup gives null or
                // throws.
                int lReturn = -1;
                try
                {
                    IWorksheet lSheet = mBook.Worksheets[inName];
                    if (lSheet != null)
                    {
                        lReturn = lSheet.Index;
                    }
                }
                catch
                {
                }
                return lReturn;
            }

            public String GetSheetName(Int32 inIdx)
            {
                // Returns null for an index that has no sheet, instead of throwing.
                String lReturn = null;
                try
                {
                    IWorksheet lSheet = mBook.Worksheets[inIdx];
                    if (lSheet != null)
                    {
                        lReturn = lSheet.Name;
                    }
                }
                catch
                {
                }
                return lReturn;
            }

            /// <summary>
            /// An invalid index or a rejected name is ignored without a sign, and the sheet keeps
            /// its old name.
            /// </summary>
            public void SetSheetName(Int32 inIdx, String inName)
            {
                try
                {
                    IWorksheet lSheet = mBook.Worksheets[inIdx];
                    if (lSheet != null)
                    {
                        lSheet.Name = inName;
                    }
                }
                catch
                {
                }
            }

            /// <summary>
            /// Like SetSheetName, this does nothing when the sheet index is not valid.
            /// </summary>
            public void SetSheetStandardWidth(Int32 inIdx, double inWidth)
            {
                try
                {
                    IWorksheet lSheet = mBook.Worksheets[inIdx];
                    if (lSheet != null)
                    {
                        lSheet.StandardWidth = inWidth;
                    }
                }
                catch
                {
                }
            }

            /// <summary>
            /// inRange is an address string such as "A1:C1". Unlike the sheet-name helpers, the
            /// cell and format setters pass any exception on to the caller.
            /// </summary>
            public void SetColumnWidth(Int32 inSheet, String inRange, double inWidth)
            {
                mBook.Worksheets[inSheet].Cells[inRange].ColumnWidth = inWidth;
            }

            public void SetColumnWidth(Int32 inSheet, Int32 inRow1Offset, Int32 inCol1Offset,
                                       Int32 inRow2offset, Int32 inCol2Offset, double inWidth)
            {
                // The four offsets are the zero-based first row, first column, last row and last
                // column, and both corners are included.
                mBook.Worksheets[inSheet].Cells[inRow1Offset, inCol1Offset,
                                                inRow2offset, inCol2Offset].ColumnWidth =
                    inWidth;
            }

            public void LockSheet(Int32 inSheet, Boolean inLock)
            {
                // This sets the Locked flag on every cell of the sheet. The lock takes effect only
                // after Protect turns on content protection.
                mBook.Worksheets[inSheet].Range.Locked = inLock;
            }

            public void Lock(Int32 inSheet, Int32 inRow, Int32 inColumn, Boolean inLock)
            {
                mBook.Worksheets[inSheet].Cells[inRow, inColumn].Locked = inLock;
            }

            /// <summary>
            /// This is the same as Lock, but for a range given by an address string.
            /// </summary>
            public void LocRange(Int32 inSheet, String inRange, Boolean inLock)
            {
                mBook.Worksheets[inSheet].Cells[inRange].Locked = inLock;
            }

            public void LocRange(Int32 inSheet, Int32 inRow1Offset, Int32 inCol1Offset, Int32 inRow2offset,
                                 Int32 inCol2Offset, Boolean inLock)
            {
                mBook.Worksheets[inSheet].Cells[inRow1Offset, inCol1Offset,
                                                inRow2offset, inCol2Offset].Locked = inLock;
            }

            public void Protect(Int32 inSheet, Boolean inProtect)
            {
                // Turns content protection on or off. While it is on, the cells marked Locked by
                // the methods above cannot be edited.
                mBook.Worksheets[inSheet].ProtectContents = inProtect;
            }

            public void SetFontBold(Int32 inSheet, String inRange, Boolean inBold)
            {
                mBook.Worksheets[inSheet].Cells[inRange].Font.Bold = inBold;
            }

            public void SetFontBold(Int32 inSheet, Int32 inRowIdx, Int32 inColIdx, Boolean inBold)
            {
                mBook.Worksheets[inSheet].Cells[inRowIdx, inColIdx].Font.Bold = inBold;
            }

            public void SetFontItalic(Int32 inSheet, String inRange, Boolean inItalic)
            {
                mBook.Worksheets[inSheet].Cells[inRange].Font.Italic = inItalic;
            }

            public void SetFontItalic(Int32 inSheet, Int32 inRowIdx, Int32 inColIdx, Boolean inItalic)
            {
                mBook.Worksheets[inSheet].Cells[inRowIdx, inColIdx].Font.Italic = inItalic;
            }

            public void SetWarpText(Int32 inSheet, String inRange, Boolean inWrapText)
            {
                mBook.Worksheets[inSheet].Cells[inRange].WrapText = inWrapText;
            }

            public void SetWarpText(Int32 inSheet, Int32 inRow1Offset, Int32 inCol1Offset, Int32 inRow2offset,
                                    Int32 inCol2Offset, Boolean inWrapText)
            {
                mBook.Worksheets[inSheet].Cells[inRow1Offset, inCol1Offset, inRow2offset,
                                                inCol2Offset].WrapText = inWrapText;
            }

            public void SetVerticalAlign(Int32 inSheet, String inRange, eVAlign inVerticalAlign)
            {
                // The cast maps by numeric value, so the member order of eVAlign, from Top = 0 to
                // Distributed = 4, must match VAlign.
                mBook.Worksheets[inSheet].Cells[inRange].VerticalAlignment = (VAlign)inVerticalAlign;
            }

            public void SetVerticalAlign(Int32 inSheet, Int32 inRow1Offset, Int32 inCol1Offset, Int32 inRow2offset,
                                         Int32 inCol2Offset, eVAlign inVerticalAlign)
            {
                mBook.Worksheets[inSheet].Cells[inRow1Offset, inCol1Offset, inRow2offset,
                                                inCol2Offset].VerticalAlignment = (VAlign)inVerticalAlign;
            }

            /// <summary>
            /// Zero-based index of the sheet's last row that holds a value (0 on an empty sheet).
            /// </summary>
            public Int32 GetLastRow(Int32 inSheet)
            {
                IRange lUsed = mBook.Worksheets[inSheet].UsedRange;
                // A used range that starts at row 2 and spans 5 rows gives 2 + 5 − 1 = 6.
                return lUsed.Row + lUsed.RowCount - 1;
            }

            /// <summary>
            /// Reads or writes one cell's raw value, addressed by zero-based sheet, row and column.
            /// </summary>
            public object this[Int32 inSheet, Int32 inRow, Int32 inColumn]
            {
                get { return mBook.Worksheets[inSheet].Cells[inRow, inColumn].Value; }
                set { mBook.Worksheets[inSheet].Cells[inRow, inColumn].Value = value; }
            }

            public void Close()
            {
                mBook.Close();
            }

            public void Save()
            {
                mBook.Save();
            }

            public void Save(String inFileName)
            {
                // The format rule is the same as in WriteFromTable: ".xlsx" in any case gives Open
                // XML, and any other extension gives Excel 97-2003.
                mBook.SaveAs(inFileName,
                    (0 == String.Compare(Path.GetExtension(inFileName), ".xlsx", true)) ?
                        FileFormat.OpenXMLWorkbook : FileFormat.Excel8);
            }

            public byte[] SaveToMemory(bool inUseXLSX)
            {
                return mBook.SaveToMemory(inUseXLSX ? FileFormat.OpenXMLWorkbook : FileFormat.Excel8);
            }

            public void SaveToStream(System.IO.Stream ioStream, bool inUseXLSX)
            {
                mBook.SaveToStream(ioStream, inUseXLSX ? FileFormat.OpenXMLWorkbook : FileFormat.Excel8);
            }

            /// <summary>
            /// Both constructors assign this field, and every member works on it.
            /// </summary>
            SpreadsheetGear.IWorkbook mBook;
        }
    }
}
