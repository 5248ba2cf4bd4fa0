// Stand-in for the SpreadsheetGear library, written from its callers (034 SPSGWrap): reads and
// writes the workbook model as .xls (Excel8) or .xlsx (OpenXMLWorkbook) through NPOI.
using System;
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using NpoiWorkbook = NPOI.SS.UserModel.IWorkbook;
using NpoiFont = NPOI.SS.UserModel.IFont;

namespace SpreadsheetGear
{
    internal static class NpoiFiles
    {
        /// <summary>The .xls format has 256 columns; default formats are written that far.</summary>
        private const int kDefaultStyleColumns = 256;

        internal static byte[] Write(Workbook inBook, FileFormat inFormat)
        {
            NpoiWorkbook lBook = (inFormat == FileFormat.OpenXMLWorkbook) ? (NpoiWorkbook)new XSSFWorkbook() : new HSSFWorkbook();
            Dictionary<string, ICellStyle> lStyles = new Dictionary<string, ICellStyle>();
            foreach (Worksheet lSheet in inBook.mSheets)
            {
                NPOI.SS.UserModel.ISheet lOut = lBook.CreateSheet(lSheet.Name);
                lOut.DefaultColumnWidth = lSheet.StandardWidth;
                foreach (KeyValuePair<int, double> lWidth in lSheet.mColumnWidths)
                {
                    lOut.SetColumnWidth(lWidth.Key, (int)Math.Min(255 * 256, lWidth.Value * 256));
                }
                if (lSheet.mDefault.FormatKey != new Cell().FormatKey)
                {
                    for (int c = 0; c < kDefaultStyleColumns; c++)
                    {
                        lOut.SetDefaultColumnStyle(c, GetStyle(lBook, lStyles, lSheet.mDefault));
                    }
                }
                foreach (KeyValuePair<long, Cell> lPair in lSheet.mCells)
                {
                    int lRowIdx = (int)(lPair.Key / 65536);
                    IRow lRow = lOut.GetRow(lRowIdx) ?? lOut.CreateRow(lRowIdx);
                    ICell lCell = lRow.CreateCell((int)(lPair.Key % 65536));
                    Cell lModel = lPair.Value;
                    if (lModel.Value is double)
                    {
                        lCell.SetCellValue((double)lModel.Value);
                    }
                    else if (lModel.Value is bool)
                    {
                        lCell.SetCellValue((bool)lModel.Value);
                    }
                    else if (lModel.Value is DateTime)
                    {
                        lCell.SetCellValue((DateTime)lModel.Value);
                        if (lModel.NumberFormat == null)
                        {
                            lModel = lModel.CopyFormat();
                            lModel.NumberFormat = "m/d/yy h:mm";
                        }
                    }
                    else if (lModel.Value != null)
                    {
                        lCell.SetCellValue((string)lModel.Value);
                    }
                    lCell.CellStyle = GetStyle(lBook, lStyles, lModel);
                }
                if (lSheet.ProtectContents)
                {
                    lOut.ProtectSheet(String.Empty);
                }
            }
            using (MemoryStream lStream = new MemoryStream())
            {
                lBook.Write(lStream);
                return lStream.ToArray();
            }
        }

        private static ICellStyle GetStyle(NpoiWorkbook inBook, Dictionary<string, ICellStyle> ioStyles, Cell inFormat)
        {
            ICellStyle lStyle;
            if (!ioStyles.TryGetValue(inFormat.FormatKey, out lStyle))
            {
                lStyle = inBook.CreateCellStyle();
                NpoiFont lFont = inBook.CreateFont();
                lFont.IsBold = inFormat.Bold;
                lFont.IsItalic = inFormat.Italic;
                lStyle.SetFont(lFont);
                lStyle.WrapText = inFormat.WrapText;
                lStyle.VerticalAlignment = (VerticalAlignment)Enum.Parse(typeof(VerticalAlignment), inFormat.VAlign.ToString());
                lStyle.IsLocked = inFormat.Locked;
                if (inFormat.NumberFormat != null)
                {
                    lStyle.DataFormat = inBook.CreateDataFormat().GetFormat(inFormat.NumberFormat);
                }
                ioStyles[inFormat.FormatKey] = lStyle;
            }
            return lStyle;
        }

        /// <summary>Fills the model from the file's bytes; returns the format the file is in.</summary>
        internal static FileFormat Read(Workbook ioBook, byte[] inData)
        {
            NpoiWorkbook lBook;
            using (MemoryStream lStream = new MemoryStream(inData))
            {
                lBook = WorkbookFactory.Create(lStream);
            }
            for (int i = 0; i < lBook.NumberOfSheets; i++)
            {
                NPOI.SS.UserModel.ISheet lIn = lBook.GetSheetAt(i);
                Worksheet lSheet = new Worksheet(ioBook, lIn.SheetName);
                ioBook.mSheets.Add(lSheet);
                lSheet.StandardWidth = lIn.DefaultColumnWidth;
                lSheet.ProtectContents = lIn.Protect;
                int lMaxCol = 0;
                for (int r = lIn.FirstRowNum; r <= lIn.LastRowNum; r++)
                {
                    IRow lRow = lIn.GetRow(r);
                    if (lRow == null)
                    {
                        continue;
                    }
                    foreach (ICell lCell in lRow.Cells)
                    {
                        Cell lModel = lSheet.GetCell(r, lCell.ColumnIndex, true);
                        lMaxCol = Math.Max(lMaxCol, lCell.ColumnIndex);
                        // A formula cell is read as its cached result only, so saving the book
                        // again writes a constant; SpreadsheetGear keeps the formula itself.
                        CellType lType = (lCell.CellType == CellType.Formula) ? lCell.CachedFormulaResultType : lCell.CellType;
                        switch (lType)
                        {
                            case CellType.Numeric:
                                lModel.Value = DateUtil.IsCellDateFormatted(lCell) ? (object)lCell.DateCellValue : lCell.NumericCellValue;
                                break;
                            case CellType.String:
                                lModel.Value = lCell.StringCellValue;
                                break;
                            case CellType.Boolean:
                                lModel.Value = lCell.BooleanCellValue;
                                break;
                            case CellType.Error:
                                lModel.Value = FormulaError.ForInt(lCell.ErrorCellValue).String;
                                break;
                        }
                        // Of a cell's style only bold, italic, wrap, vertical alignment, lock and
                        // number format are read here, and Write sets only these; SpreadsheetGear
                        // keeps the rest of a cell's format, such as font name, size, colours and
                        // borders.
                        ICellStyle lStyle = lCell.CellStyle;
                        NpoiFont lFont = lStyle.GetFont(lBook);
                        lModel.Bold = lFont.IsBold;
                        lModel.Italic = lFont.IsItalic;
                        lModel.WrapText = lStyle.WrapText;
                        lModel.Locked = lStyle.IsLocked;
                        lModel.VAlign = (VAlign)Enum.Parse(typeof(VAlign), lStyle.VerticalAlignment.ToString());
                        lModel.FormatIndex = lStyle.DataFormat;
                        string lFormat = lStyle.GetDataFormatString();
                        lModel.NumberFormat = ((lFormat == null) || (lFormat == "General")) ? null : lFormat;
                    }
                }
                for (int c = 0; c <= lMaxCol; c++)
                {
                    if (lIn.GetColumnWidth(c) != (int)(lIn.DefaultColumnWidth * 256))
                    {
                        lSheet.mColumnWidths[c] = lIn.GetColumnWidth(c) / 256.0;
                    }
                }
            }
            return (lBook is XSSFWorkbook) ? FileFormat.OpenXMLWorkbook : FileFormat.Excel8;
        }
    }
}
