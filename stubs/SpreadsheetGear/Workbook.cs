// Stand-in for the SpreadsheetGear library, written from its callers (034 SPSGWrap): an in-memory
// workbook of sheets and cells. Files are read and written by NPOI (see NpoiFiles.cs).
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using SpreadsheetGear.Data;

namespace SpreadsheetGear
{
    /// <summary>A cell's value and format.</summary>
    internal class Cell
    {
        public object Value;
        public string NumberFormat;
        public short FormatIndex;
        public bool Bold, Italic, WrapText;
        public VAlign VAlign = VAlign.Bottom;
        public bool Locked = true;

        public Cell CopyFormat()
        {
            Cell lCell = (Cell)MemberwiseClone();
            lCell.Value = null;
            return lCell;
        }

        public string FormatKey
        {
            get { return String.Join("|", Bold, Italic, WrapText, VAlign, Locked, NumberFormat); }
        }
    }

    internal class Workbook : IWorkbook, IWorksheets, ISheets
    {
        internal readonly List<Worksheet> mSheets = new List<Worksheet>();
        private string mFullName;
        private FileFormat mFileFormat = FileFormat.Excel8;

        public IWorksheets Worksheets { get { return this; } }
        public ISheets Sheets { get { return this; } }

        IWorksheet IWorksheets.this[int index] { get { return mSheets[index]; } }
        ISheet ISheets.this[int index] { get { return mSheets[index]; } }

        IWorksheet IWorksheets.this[string name]
        {
            get { return mSheets.Find(s => String.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }

        public IWorksheet Add()
        {
            return AddSheet();
        }

        internal Worksheet AddSheet()
        {
            int lNum = mSheets.Count + 1;
            while (((IWorksheets)this)["Sheet" + lNum] != null)
            {
                lNum++;
            }
            Worksheet lSheet = new Worksheet(this, "Sheet" + lNum);
            mSheets.Add(lSheet);
            return lSheet;
        }

        public DataSet GetDataSet(GetDataFlags flags)
        {
            DataSet lSet = new DataSet();
            foreach (Worksheet lSheet in mSheets)
            {
                lSet.Tables.Add(lSheet.GetDataTable(flags));
            }
            return lSet;
        }

        public void Save()
        {
            if (mFullName == null)
            {
                throw new InvalidOperationException("The workbook has no file yet: use SaveAs.");
            }
            SaveAs(mFullName, mFileFormat);
        }

        public void SaveAs(string filename, FileFormat fileFormat)
        {
            File.WriteAllBytes(filename, SaveToMemory(fileFormat));
            mFullName = filename;
            mFileFormat = fileFormat;
        }

        public void SaveToStream(Stream stream, FileFormat fileFormat)
        {
            byte[] lData = SaveToMemory(fileFormat);
            stream.Write(lData, 0, lData.Length);
        }

        public byte[] SaveToMemory(FileFormat fileFormat)
        {
            return NpoiFiles.Write(this, fileFormat);
        }

        public void Close()
        {
            mSheets.Clear();
        }

        internal static Workbook Load(string filename)
        {
            Workbook lBook = new Workbook();
            lBook.mFileFormat = NpoiFiles.Read(lBook, File.ReadAllBytes(filename));
            lBook.mFullName = filename;
            return lBook;
        }
    }

    internal class Worksheet : IWorksheet
    {
        internal const int kMaxRow = 1048575, kMaxColumn = 16383;

        private readonly Workbook mBook;
        private string mName;
        /// <summary>Cells by row * 65536 + column.</summary>
        internal readonly SortedDictionary<long, Cell> mCells = new SortedDictionary<long, Cell>();
        internal readonly SortedDictionary<int, double> mColumnWidths = new SortedDictionary<int, double>();
        /// <summary>Format of cells not yet created; whole-sheet ranges change it.</summary>
        internal Cell mDefault = new Cell();

        public Worksheet(Workbook inBook, string inName)
        {
            mBook = inBook;
            mName = inName;
            StandardWidth = 8.43;
        }

        public string Name
        {
            get { return mName; }
            // The stub stores any name unchecked, including one that another sheet already has.
            // SpreadsheetGear, like Excel, throws for such a name. With a duplicate here, the name
            // indexer finds only the first sheet with that name.
            set { mName = value; }
        }

        public int Index { get { return mBook.mSheets.IndexOf(this); } }

        public void Delete()
        {
            if (mBook.mSheets.Count == 1)
            {
                throw new InvalidOperationException("A workbook must keep at least one sheet.");
            }
            mBook.mSheets.Remove(this);
        }

        public IRange Range { get { return new Range(this, 0, 0, kMaxRow, kMaxColumn); } }
        public IRange Cells { get { return Range; } }

        public IRange UsedRange
        {
            get
            {
                int lRow1 = int.MaxValue, lCol1 = int.MaxValue, lRow2 = -1, lCol2 = -1;
                // Only cells holding a value widen this block, so cells that only carry formatting
                // fall outside it. The SpreadsheetGear interface comment says the same.
                // SpreadsheetGear's own UsedRange also takes in cells that are formatted but
                // empty.
                foreach (KeyValuePair<long, Cell> lPair in mCells)
                {
                    if (lPair.Value.Value != null)
                    {
                        int lRow = (int)(lPair.Key / 65536), lCol = (int)(lPair.Key % 65536);
                        lRow1 = Math.Min(lRow1, lRow);
                        lRow2 = Math.Max(lRow2, lRow);
                        lCol1 = Math.Min(lCol1, lCol);
                        lCol2 = Math.Max(lCol2, lCol);
                    }
                }
                return (lRow2 < 0) ? new Range(this, 0, 0, 0, 0) : new Range(this, lRow1, lCol1, lRow2, lCol2);
            }
        }
        public double StandardWidth { get; set; }
        public bool ProtectContents { get; set; }

        internal static long Key(int inRow, int inColumn)
        {
            return inRow * 65536L + inColumn;
        }

        internal Cell GetCell(int inRow, int inColumn, bool inCreate)
        {
            Cell lCell;
            if (!mCells.TryGetValue(Key(inRow, inColumn), out lCell) && inCreate)
            {
                lCell = mDefault.CopyFormat();
                mCells[Key(inRow, inColumn)] = lCell;
            }
            return lCell;
        }

        internal DataTable GetDataTable(GetDataFlags inFlags)
        {
            DataTable lTable = new DataTable(mName);
            // The used range: the smallest block that holds every cell with a value.
            int lRow1 = int.MaxValue, lCol1 = int.MaxValue, lRow2 = -1, lCol2 = -1;
            foreach (KeyValuePair<long, Cell> lPair in mCells)
            {
                if (lPair.Value.Value != null)
                {
                    int lRow = (int)(lPair.Key / 65536), lCol = (int)(lPair.Key % 65536);
                    lRow1 = Math.Min(lRow1, lRow);
                    lRow2 = Math.Max(lRow2, lRow);
                    lCol1 = Math.Min(lCol1, lCol);
                    lCol2 = Math.Max(lCol2, lCol);
                }
            }
            if (lRow2 < 0)
            {
                return lTable;
            }
            bool lHeaders = (inFlags & GetDataFlags.NoColumnHeaders) == 0;
            bool lText = (inFlags & GetDataFlags.FormattedText) != 0;
            int lFirstData = lHeaders ? lRow1 + 1 : lRow1;
            for (int c = lCol1; c <= lCol2; c++)
            {
                Type lType = null;
                for (int r = lFirstData; r <= lRow2; r++)
                {
                    Cell lCell = GetCell(r, c, false);
                    if ((lCell != null) && (lCell.Value != null))
                    {
                        lType = ((lType == null) || (lType == lCell.Value.GetType())) ? lCell.Value.GetType() : typeof(object);
                    }
                }
                Cell lHeader = lHeaders ? GetCell(lRow1, c, false) : null;
                string lName = (lHeader != null) && (lHeader.Value != null) ? DisplayText(lHeader) : String.Empty;
                if (lName.Length == 0)
                {
                    lName = "Column" + (c - lCol1 + 1);
                }
                string lUnique = lName;
                for (int n = 2; lTable.Columns.Contains(lUnique); n++)
                {
                    lUnique = lName + n;
                }
                lTable.Columns.Add(lUnique, lText ? typeof(string) : (lType ?? typeof(object)));
            }
            for (int r = lFirstData; r <= lRow2; r++)
            {
                DataRow lRow = lTable.NewRow();
                for (int c = lCol1; c <= lCol2; c++)
                {
                    Cell lCell = GetCell(r, c, false);
                    if ((lCell != null) && (lCell.Value != null))
                    {
                        lRow[c - lCol1] = lText ? DisplayText(lCell) : lCell.Value;
                    }
                }
                lTable.Rows.Add(lRow);
            }
            return lTable;
        }

        /// <summary>The text the cell shows, after its number format.</summary>
        internal static string DisplayText(Cell inCell)
        {
            object lValue = inCell.Value;
            if (lValue is bool)
            {
                return (bool)lValue ? "TRUE" : "FALSE";
            }
            if (lValue is DateTime)
            {
                if (inCell.NumberFormat == null)
                {
                    return ((DateTime)lValue).ToString(CultureInfo.CurrentCulture);
                }
                lValue = NPOI.SS.UserModel.DateUtil.GetExcelDate((DateTime)lValue);
            }
            if (lValue is double)
            {
                return new NPOI.SS.UserModel.DataFormatter(CultureInfo.CurrentCulture).FormatRawCellContents(
                    (double)lValue, inCell.FormatIndex, inCell.NumberFormat ?? "General");
            }
            return Convert.ToString(lValue, CultureInfo.CurrentCulture);
        }
    }

    internal class Range : IRange, IFont
    {
        private readonly Worksheet mSheet;
        private readonly int mRow1, mCol1, mRow2, mCol2;

        public Range(Worksheet inSheet, int inRow1, int inCol1, int inRow2, int inCol2)
        {
            if ((inRow1 < 0) || (inCol1 < 0) || (inRow2 > Worksheet.kMaxRow) || (inCol2 > Worksheet.kMaxColumn) ||
                (inRow1 > inRow2) || (inCol1 > inCol2))
            {
                throw new ArgumentOutOfRangeException("row/column", "Range outside the sheet.");
            }
            mSheet = inSheet;
            mRow1 = inRow1;
            mCol1 = inCol1;
            mRow2 = inRow2;
            mCol2 = inCol2;
        }

        public IRange this[int row, int column]
        {
            get { return new Range(mSheet, mRow1 + row, mCol1 + column, mRow1 + row, mCol1 + column); }
        }

        public IRange this[int row1, int column1, int row2, int column2]
        {
            get { return new Range(mSheet, mRow1 + row1, mCol1 + column1, mRow1 + row2, mCol1 + column2); }
        }

        public int Row { get { return mRow1; } }
        public int RowCount { get { return mRow2 - mRow1 + 1; } }

        /// <summary>An A1 reference, "B2" or "B2:D5".</summary>
        public IRange this[string address]
        {
            get
            {
                string[] lParts = address.Split(':');
                int lRow1, lCol1, lRow2, lCol2;
                ParseCell(lParts[0], out lRow1, out lCol1);
                ParseCell(lParts[lParts.Length - 1], out lRow2, out lCol2);
                return this[Math.Min(lRow1, lRow2), Math.Min(lCol1, lCol2), Math.Max(lRow1, lRow2), Math.Max(lCol1, lCol2)];
            }
        }

        private static void ParseCell(string inRef, out int outRow, out int outCol)
        {
            string lRef = inRef.Trim().Replace("$", String.Empty).ToUpperInvariant();
            int i = 0;
            outCol = 0;
            while ((i < lRef.Length) && (lRef[i] >= 'A') && (lRef[i] <= 'Z'))
            {
                outCol = outCol * 26 + (lRef[i++] - 'A' + 1);
            }
            if ((i == 0) || !int.TryParse(lRef.Substring(i), NumberStyles.None, CultureInfo.InvariantCulture, out outRow) ||
                (outRow < 1))
            {
                throw new ArgumentException("Not a cell reference: " + inRef);
            }
            outRow--;
            outCol--;
        }

        private bool IsWholeSheet
        {
            get { return (mRow1 == 0) && (mCol1 == 0) && (mRow2 == Worksheet.kMaxRow) && (mCol2 == Worksheet.kMaxColumn); }
        }

        /// <summary>Changes every cell of the range; for the whole sheet, also the cells to come.</summary>
        private void Apply(Action<Cell> inChange)
        {
            if (IsWholeSheet)
            {
                inChange(mSheet.mDefault);
                foreach (Cell lCell in mSheet.mCells.Values)
                {
                    inChange(lCell);
                }
                return;
            }
            for (int r = mRow1; r <= mRow2; r++)
            {
                for (int c = mCol1; c <= mCol2; c++)
                {
                    inChange(mSheet.GetCell(r, c, true));
                }
            }
        }

        public object Value
        {
            get
            {
                Cell lCell = mSheet.GetCell(mRow1, mCol1, false);
                return (lCell != null) ? lCell.Value : null;
            }
            set
            {
                // As typed into a cell: a leading apostrophe marks the rest as text.
                object lValue = value;
                string lText = value as string;
                if ((lText != null) && lText.StartsWith("'"))
                {
                    lValue = lText.Substring(1);
                }
                Apply(c => c.Value = ToCellValue(lValue, false));
            }
        }

        /// <summary>Numbers become double; text, bool and DateTime stay; null and DBNull empty the cell.</summary>
        private static object ToCellValue(object inValue, bool inAsText)
        {
            if ((inValue == null) || (inValue is DBNull))
            {
                return null;
            }
            if (inAsText)
            {
                return Convert.ToString(inValue, CultureInfo.CurrentCulture);
            }
            switch (Type.GetTypeCode(inValue.GetType()))
            {
                case TypeCode.Boolean:
                case TypeCode.DateTime:
                case TypeCode.String:
                    return inValue;
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return Convert.ToDouble(inValue, CultureInfo.InvariantCulture);
                default:
                    return inValue.ToString();
            }
        }

        public double ColumnWidth
        {
            set
            {
                for (int c = mCol1; c <= mCol2; c++)
                {
                    mSheet.mColumnWidths[c] = value;
                }
            }
        }

        public bool Locked { set { Apply(c => c.Locked = value); } }
        public bool WrapText { set { Apply(c => c.WrapText = value); } }
        public VAlign VerticalAlignment { set { Apply(c => c.VAlign = value); } }
        public IFont Font { get { return this; } }
        public bool Bold { set { Apply(c => c.Bold = value); } }
        public bool Italic { set { Apply(c => c.Italic = value); } }

        public void CopyFromDataTable(DataTable dataTable, SetDataFlags flags)
        {
            bool lText = (flags & SetDataFlags.AllText) != 0;
            int lRow = mRow1;
            if ((flags & SetDataFlags.NoColumnHeaders) == 0)
            {
                for (int c = 0; c < dataTable.Columns.Count; c++)
                {
                    mSheet.GetCell(lRow, mCol1 + c, true).Value = dataTable.Columns[c].ColumnName;
                }
                lRow++;
            }
            foreach (DataRow lDataRow in dataTable.Rows)
            {
                if (lDataRow.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                for (int c = 0; c < dataTable.Columns.Count; c++)
                {
                    object lValue = ToCellValue(lDataRow[c], lText);
                    Cell lCell = mSheet.GetCell(lRow, mCol1 + c, lValue != null);
                    if (lCell != null)
                    {
                        lCell.Value = lValue;
                    }
                }
                lRow++;
            }
        }
    }
}
