// Stand-in for the SpreadsheetGear library, written from its callers (034 SPSGWrap): the workbook,
// sheet and range interfaces with only the members they call.
using System;
using System.Data;
using System.IO;
using SpreadsheetGear.Data;

namespace SpreadsheetGear
{
    public interface IWorkbook
    {
        IWorksheets Worksheets { get; }
        ISheets Sheets { get; }
        /// <summary>One table per worksheet, named after the sheet.</summary>
        DataSet GetDataSet(GetDataFlags flags);
        /// <summary>Saves to the path and format the workbook was last loaded from or saved as.</summary>
        void Save();
        void SaveAs(string filename, FileFormat fileFormat);
        void SaveToStream(Stream stream, FileFormat fileFormat);
        byte[] SaveToMemory(FileFormat fileFormat);
        void Close();
    }

    public interface ISheets
    {
        ISheet this[int index] { get; }
    }

    public interface IWorksheets
    {
        /// <summary>Zero-based; throws for an index with no sheet.</summary>
        IWorksheet this[int index] { get; }
        /// <summary>Case-insensitive; null when no sheet has that name.</summary>
        IWorksheet this[string name] { get; }
        /// <summary>Appends a new empty sheet.</summary>
        IWorksheet Add();
    }

    public interface ISheet
    {
        string Name { get; set; }
        int Index { get; }
        void Delete();
    }

    public interface IWorksheet : ISheet
    {
        /// <summary>Every cell of the sheet.</summary>
        IRange Range { get; }
        /// <summary>Cells["A1"] / Cells["A1:C3"], Cells[row, col], Cells[row1, col1, row2, col2]; zero-based.</summary>
        IRange Cells { get; }
        /// <summary>The smallest block that holds every cell with a value; A1 on an empty sheet.</summary>
        IRange UsedRange { get; }
        /// <summary>Width of columns with no width of their own, in characters.</summary>
        double StandardWidth { set; }
        /// <summary>When true, cells marked Locked cannot be edited.</summary>
        bool ProtectContents { set; }
    }

    public interface IRange
    {
        IRange this[string address] { get; }
        IRange this[int row, int column] { get; }
        IRange this[int row1, int column1, int row2, int column2] { get; }
        /// <summary>Zero-based first row.</summary>
        int Row { get; }
        int RowCount { get; }
        /// <summary>Value of the top-left cell: double, string, bool, DateTime or null.</summary>
        object Value { get; set; }
        double ColumnWidth { set; }
        bool Locked { set; }
        bool WrapText { set; }
        VAlign VerticalAlignment { set; }
        IFont Font { get; }
        /// <summary>Writes the table from the range's top-left cell on.</summary>
        void CopyFromDataTable(DataTable dataTable, SetDataFlags flags);
    }

    public interface IFont
    {
        bool Bold { set; }
        bool Italic { set; }
    }
}
