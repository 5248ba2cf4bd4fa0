// Stand-in for the SpreadsheetGear library, written from its callers (034 SPSGWrap): creates and opens workbooks.
using System;

namespace SpreadsheetGear
{
    public static class Factory
    {
        /// <summary>A new workbook with one empty sheet, "Sheet1".</summary>
        public static IWorkbook GetWorkbook()
        {
            Workbook lBook = new Workbook();
            lBook.AddSheet();
            return lBook;
        }

        /// <summary>Opens an .xls or .xlsx file (the content decides, not the extension).</summary>
        public static IWorkbook GetWorkbook(string filename)
        {
            return Workbook.Load(filename);
        }
    }
}
