// Stand-in for the SpreadsheetGear library, written from its callers (034 SPSGWrap): the enums and flags they use.
using System;

namespace SpreadsheetGear
{
    /// <summary>File formats that workbooks are saved in.</summary>
    public enum FileFormat
    {
        Excel8,
        OpenXMLWorkbook,
    }

    /// <summary>Vertical alignment of cell text. SPSGWrap.eVAlign casts to it by number.</summary>
    public enum VAlign
    {
        Top,
        Center,
        Bottom,
        Justify,
        Distributed,
    }
}

namespace SpreadsheetGear.Data
{
    /// <summary>How IWorkbook.GetDataSet reads sheets into tables.</summary>
    [Flags]
    public enum GetDataFlags
    {
        /// <summary>Cells come back as their displayed text.</summary>
        FormattedText = 1,
        /// <summary>The first row is data, not column names.</summary>
        NoColumnHeaders = 2,
    }

    /// <summary>How IRange.CopyFromDataTable writes a table into cells.</summary>
    [Flags]
    public enum SetDataFlags
    {
        /// <summary>Column names are not written as a first row.</summary>
        NoColumnHeaders = 1,
        /// <summary>Values are written as text.</summary>
        AllText = 2,
    }
}
