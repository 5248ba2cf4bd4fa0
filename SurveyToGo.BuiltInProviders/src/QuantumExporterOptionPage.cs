/*
 * Wizard page for Quantum export options: an Excel map file path and whether multichoice answers
 * become separate variables. It shares state with the wizard through the dictionary given to the
 * constructor, keyed by eExportOptions member names. OnBeforeShow copies stored values into the
 * controls. OnNext checks that the file exists, has an .xls or .xlsx extension, and has a first
 * table that passes QuantumMap.ValidateTable. Only then are the controls written back and the
 * wizard advanced; otherwise a message is shown and the page stays.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Windows.Forms;
using Lorbenix.UILib.Wizard;
using SurveyToGo.Providers;

using SPSGWrap;

namespace SurveyToGo.BuiltInProviders
{
    public partial class QuantumExporterOptionPage : WizPage
    {
        private HybridDictionary mProps;

        public QuantumExporterOptionPage(HybridDictionary inProps)
        {
            InitializeComponent();
            mProps = inProps;
        }

        /// <summary>
        /// Keys are the enum names as strings, the same keys WritePage reads.
        /// </summary>
        private void ReadProps()
        {
            mProps[eExportOptions.ExcelMapFileNameForQuantum.ToString()] = txtImportMapFile.Text;
            mProps[eExportOptions.QuantumExportMultiChoiceAsSeperate.ToString()] = chkBreakMultiChoice.Checked;
        }

        private void WritePage()
        {
            // The flag is unboxed directly, so mProps must already hold a bool under this key
            // before the page is shown.
            chkBreakMultiChoice.Checked = (bool)mProps[eExportOptions.QuantumExportMultiChoiceAsSeperate.ToString()];
            if(mProps[eExportOptions.ExcelMapFileNameForQuantum.ToString()] != null)
            {
                string temp = mProps[eExportOptions.ExcelMapFileNameForQuantum.ToString()].ToString();
                // Next is enabled only for a non-empty stored path. Otherwise the text box and the
                // Next state are left unchanged.
                if(!String.IsNullOrEmpty(temp))
                {
                    txtImportMapFile.Text = temp;
                    Wizard.NextEnabled = true;
                }
            }
        }

        public override void OnBeforeShow(NavDirection Direction)
        {
            WritePage();
            base.OnBeforeShow(Direction);
        }

        private void btnOpenFileDialog_Click(object sender, EventArgs e)
        {
            // Cancelling the dialog leaves the path and the Next state untouched.
            if(openXslt.ShowDialog() == DialogResult.OK)
            {
                txtImportMapFile.Text = openXslt.FileName;
                Wizard.NextEnabled = true;
            }
        }

        public override void OnNext()
        {
            string filePath = txtImportMapFile.Text;
            if(File.Exists(filePath))
            {
                string fileExt = Path.GetExtension(filePath);
                // Upper-casing makes "map.Xlsx" yield ".XLSX", so any letter case matches.
                fileExt = fileExt.ToUpper();
                if(String.Compare(fileExt, ".XLS") == 0 ||
                   String.Compare(fileExt, ".XLSX") == 0)
                {
                    try
                    {
                        System.Data.DataSet mapTable = WorkbookWrap.ReadAsDataSet(filePath);

                        string message = String.Empty;

                        // Only the first table of the workbook is validated, and its failure text
                        // is shown as is.
                        if(!QuantumMap.ValidateTable(mapTable.Tables[0], out message))
                        {
                            MessageBox.Show(message);
                        }
                        else
                        {
                            // The values are stored before base.OnNext runs, so they are in mProps
                            // when the page is left.
                            ReadProps();
                            base.OnNext();
                        }
                    }
                    catch
                    {
                        // This catches anything thrown in the try, including from ReadProps or
                        // base.OnNext.
                        MessageBox.Show("There is an unknown problem with the file");
                    }
                    
                }
                else
                {
                    MessageBox.Show("The file is not an Excel file");
                    return;
                }
            }
            else
            {
                MessageBox.Show("The file does not exist");
            }
        }

    }
}
