/*
 * A tab page where the user picks a survey and then either opens a data-view tab for it or runs
 * the export wizard for its results or its survey definition. Init passes the survey IDs to the
 * selector and stores the project ID and name that GetTabData reports. The action button is
 * enabled only while a survey is selected, and its caption switches between "View" and "Export"
 * with the Quick View radio. The IInnerTab members describe a tab that is never dirty, always
 * agrees to close and has no local menus.
 */
#region Using
using System;
using System.Windows.Forms;
using SurveyToGo.Storing.WebService;
using SurveyToGo.ExportWizard;
using SurveyToGo.SurveyModel;
using SurveyToGo.Storing;
using EVVAVEL.OperatorConsole;
using ALVATRA;

#endregion

namespace EVVAVEL.OperatorConsole.TabControls
{
    public partial class CollectedDataTab : UserControl, TabManager.IInnerTab
    {
        #region Members
        private Guid mProjectID;
        private string mProjectName;
        #endregion

        public CollectedDataTab()
        {
            InitializeComponent();
        }

        public void Init(Guid inProjectID, string inProjectName, Guid[] inSurveyID)
        {
            ucSelectSurvey.Init(inSurveyID);
            mProjectID = inProjectID;
            mProjectName = inProjectName;
            helpLink1.ProjectID = inProjectID;
        }

        // DoExportWizard: Runs the export wizard to capture user input needed for exporting results or surveys
        private void DoExportWizard()
        {
            WSStore aws = new WSStore(null, null);

            // Declare the export wizard instance
            ExportWizardForm dlg = null;
            // Define export variables
            bool succeeded = false;
            string exportMsg;
            string exportResultMsg = "Export Failed.";
            try
            {
                try
                {
                    ISurveyStoreSurvey aSurveyInfo = null;
                    // An empty selected ID passes null survey info to the wizard.
                    if (ucSelectSurvey.SelectedSurveyID !=Guid.Empty)
                    {
                        aSurveyInfo = ucSelectSurvey.SelectedSurvey;
                    }
                    dlg = new ExportWizardForm(true, aSurveyInfo, true);
                    UsageHelper.ReportState(SurveyToGo.WebServices.Services.DBMain.eUsageState.ExportStarted);

                    // Only the Results radio maps to eetResult, and every other case exports the
                    // survey. Quick View never gets here because btnExport_Click sends it to the
                    // view tab.
                    ActionTypes action = ActionTypes.eetResult;
                    if (radioResults.Checked)
                    {
                        action = ActionTypes.eetResult;
                    }
                    else
                    {
                        action = ActionTypes.eetSurvey;
                    }

                    // Show dialog, if returns OK then execute
                    if (dlg.ShowWizard(action) == Lorbenix.UILib.Wizard.WizardResult.Finish)
                    {
                        try
                        {
                            Cursor.Current = Cursors.WaitCursor;
                            // Export
                            succeeded = dlg.Export(Form.ActiveForm, out exportMsg);
                            // Show relevant dialog as per results
                            if (succeeded)
                            {
                                exportResultMsg = "Export Succeeded!";
                                UsageHelper.ReportState(SurveyToGo.WebServices.Services.DBMain.eUsageState.ExportSucceeded);
                            }
                            else
                            {
                                // The failure text is appended to "Export Failed.": an empty
                                // exportMsg gives "Export Failed.\n\nTarget file may be in use or
                                // survey contains errors.", shown with an error icon.
                                if (String.IsNullOrEmpty(exportMsg))
                                {
                                    exportResultMsg += "\n\nTarget file may be in use or survey contains errors.";
                                }
                                else
                                {
                                    exportResultMsg += "\n\n" + exportMsg;
                                }
                                UsageHelper.ReportState(SurveyToGo.WebServices.Services.DBMain.eUsageState.ExportFailed, exportResultMsg);
                            }
                        }
                        catch (Exception ex)
                        {
                            // An exception from Export leaves succeeded false, so its message is
                            // added to the failure text and shown in the error box below.
                            exportResultMsg += "\n\n" + ex.Message;
                        }
                        Cursor.Current = Cursors.Default;
                        // The open-file prompt appears only after a successful export, with the
                        // wizard's open option set and a non-empty target file name. Every other
                        // outcome shows a plain OK box, with an information or error icon.
                        if (succeeded && dlg.OpenExportFile && dlg.TargetFileName != String.Empty)
                        {
                            exportResultMsg += "\n\nDo you want to open the exported file?";
                            if (MessageBox.Show(this, exportResultMsg, "SurveyToGo",
                                             MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                try
                                {
                                    System.Diagnostics.Process.Start(dlg.TargetFileName);
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show(this, "Could not open target file.\n\n" + ex.Message,
                                                     "SurveyToGo");
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show(this, exportResultMsg, "SurveyToGo",
                                             MessageBoxButtons.OK,
                                             succeeded ? MessageBoxIcon.Information : MessageBoxIcon.Error);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception outside the export step, such as one from building the wizard,
                    // is shown with its full text.
                    MessageBox.Show(ex.ToString());
                }
            }
            finally
            {
                // The wizard is disposed whether the user finished, cancelled or hit an error.
                if (dlg != null)
                    dlg.Dispose();
            }
        }

        #region IInnerTab interface

        #region Members
        public event EventHandler CloseTab;
        public event EventHandler Dirty_Changed;
        #endregion

        /// <summary>
        /// The tab always agrees to close because it holds no unsaved state.
        /// </summary>
        public bool TabClosing()
        {
            return true;
        }


        public void TabClosed() 
        {

        }


        /// <summary>
        /// Always reports clean, and values assigned to it are ignored.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return false;
            }
            set
            {
            }
        }


        public Control GetControl()
        {
            return this;
        }


        public void GetLocalMenus(out MenuStrip outMenuStrip, out ToolStrip outToolStrip)
        {
            outMenuStrip = null;
            outToolStrip = null;
        }


        /// <summary>
        /// Describes the tab by its type plus the project ID and name stored in Init.
        /// </summary>
        public EVVAVEL.OperatorConsole.TabManager.TabData GetTabData()
        {
            EVVAVEL.OperatorConsole.TabManager.TabData retVal = new EVVAVEL.OperatorConsole.TabManager.TabData();
            retVal.TabType = EVVAVEL.OperatorConsole.TabManager.eTabType.GlobalSurveyDataManagement;
            retVal.AddParam(EVVAVEL.OperatorConsole.TabManager.eTabParamNames.TabParamProjectGuid, mProjectID);
            retVal.AddParam(EVVAVEL.OperatorConsole.TabManager.eTabParamNames.TabParamProjectName, mProjectName);
            return retVal;
        }

        #endregion

        #region Event Handlers

        private void btnExport_Click(object sender, EventArgs e)
        {
            // The button is enabled only while a survey ID is selected, so the view tab gets that
            // survey's ID and name.
            if (radioData.Checked)
            {
                GlobalTabCreator.Instance.OpenViewSurveyDataTab(ucSelectSurvey.SelectedSurveyID, ucSelectSurvey.SelectedSurvey.Name);
            }
            else
            {
                DoExportWizard();
            }
        }

        private void ucSelectSurvey_SelectedSurveyChanged(object sender, EventArgs e)
        {
            // The button turns on when a survey is selected and off when the selection clears.
            btnExport.Enabled = (ucSelectSurvey.SelectedSurveyID!=Guid.Empty);
        }
        #endregion

        private void radioData_CheckedChanged(object sender, EventArgs e)
        {
            btnExport.Text = radioData.Checked ? "View" : "Export";
        }

    }
}
