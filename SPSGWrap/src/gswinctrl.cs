/*
 * Defines a vertical alignment enum that ExcelBook uses. It also defines the code half of
 * UIWrapper, a WinForms user control that fills itself with a SpreadsheetGear WorkbookView.
 * ClearAll and Load replace the workbook the view shows, and Save writes it to disk.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel.Design;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;

namespace SPSGWrap
{
    /// <summary>
    /// The values are 0 to 4 in declaration order, and ExcelBook casts them to VAlign by number.
    /// </summary>
    public enum eVAlign
    {
        Top,
        Center,
        Bottom,
        Justify,
        Distributed,
    }

    public partial class UIWrapper : UserControl
    {
        public UIWrapper()
            : base()
        {
            this.InitializeComponent();
            if (!DesignMode)
            {
                this.mView = new SpreadsheetGear.Windows.Forms.WorkbookView();
                this.Controls.Add(this.mView);
                this.mView.Location = new System.Drawing.Point(0, 0);
                // The view is docked to fill the whole control.
                this.mView.Dock = DockStyle.Fill;
            }
        }

        public void ClearAll()
        {
            IWorkbook lBook = Factory.GetWorkbook();
            // Replaces the view's workbook with a new empty one.
            this.mView.ActiveWorkbook = lBook;
        }

        public void Save(String inFilePath)
        {
            IWorkbook lBook = this.mView.ActiveWorkbook;
            // The view's lock is held while saving, and the finally block releases it even if
            // SaveAs throws.
            this.mView.GetLock();
            try
            {
                lBook.SaveAs(inFilePath,
                    (0 == String.Compare(Path.GetExtension(inFilePath), ".xlsx", true)) ?
                        FileFormat.OpenXMLWorkbook : FileFormat.Excel8);
            }
            finally
            {
                this.mView.ReleaseLock();
            }
        }

        public void Load(String inFilePath)
        {
            IWorkbook lBook = Factory.GetWorkbook(inFilePath);
            this.mView.ActiveWorkbook = lBook;
        }
    }
}
