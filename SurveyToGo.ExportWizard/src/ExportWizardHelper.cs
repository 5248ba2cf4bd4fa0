/*
 * Runs the export wizard modally and, once the user clicks Finish, performs the export. It then
 * reports the outcome in a message box and can offer to open the exported file. Through out
 * parameters it hands back the export type, the exported survey and the provider name. The return
 * value is true only when the export itself succeeded.
 */
using System;
using SurveyToGo.Logic;
using System.Windows.Forms;

namespace SurveyToGo.ExportWizard
{
	public class ExportWizardHelper : ExportHelper
	{		
		private static bool sInit;

		/// <summary>
		/// Delegates to the full overload with Guid.Empty as the survey ID.
		/// </summary>
		public static bool StartUIExport(IWin32Window inOwner, bool inOpenFileInFinish, 
			out int outExportType, out Survey outSurvey, out string outProviderName)
		{

			return StartUIExport(inOwner, inOpenFileInFinish, Guid.Empty, out outExportType, out outSurvey, out outProviderName);
		}

        public static bool StartUIExport(IWin32Window inOwner, bool inOpenFileInFinish, Guid inSurveyID,
			out int outExportType, out Survey outSurvey, out string outProviderName)
		{
			bool resultBool = false;

			// Defaults are assigned first so that every path leaves the outs set: -1, null and
			// String.Empty. This includes a cancelled wizard and a failed export.
			outExportType = -1;
			outSurvey = null;
			outProviderName = String.Empty;

            using (ExportWizardForm exportWizardForm = new ExportWizardForm(true, inSurveyID, null))
            {
                // Anything other than Finish skips the export entirely, and the method returns
                // false with the default outs.
                if (exportWizardForm.ShowWizard(inOwner, ActionTypes.eetResult) == Lorbenix.UILib.Wizard.WizardResult.Finish)
                {
                    bool result = false;
                    string resultString = "Export Failed.";

                    try
                    {
                        // The wait cursor is reset after the try/catch, so it is restored whether
                        // Export returns normally or throws.
                        Cursor.Current = Cursors.WaitCursor;
                        string failureString;
                        result = exportWizardForm.Export(inOwner, out failureString);
                        if (result)
                        {
                            resultString = "Export Succeeded!";
                            outExportType = (int)exportWizardForm.ExportType;
                            outSurvey = exportWizardForm.GetExportedSurvey();
                            outProviderName = exportWizardForm.GetProviderName();
                        }
                        else
                        {
                            // An empty failure reason is replaced by a generic hint. Otherwise the
                            // provider's text is appended below "Export Failed.".
                            if (String.IsNullOrEmpty(failureString))
                                resultString += "\n\nTarget file may be in use or survey contains errors.";
                            else
                                resultString += "\n\n" + failureString;
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception is reported like a failed export: its message is appended,
                        // and result stays false.
                        resultString += "\n\n" + ex.Message;
                    }
                    Cursor.Current = Cursors.Default;

                    // The Yes/No prompt appears only when the caller asked for it, the export
                    // succeeded, the form's OpenExportFile flag is set and a target file name
                    // exists. Every other case falls through to a plain OK box.
                    if (inOpenFileInFinish && result != false && exportWizardForm.OpenExportFile && exportWizardForm.TargetFileName != string.Empty)
                    {
                        resultString += "\n\nDo you want to open the exported file?";

                        if (MessageBox.Show(inOwner, resultString, "Export Wizard",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            try
                            {
                                // Opens the file through the shell. A failure here shows its own
                                // box but does not change the returned result.
                                System.Diagnostics.Process.Start(exportWizardForm.TargetFileName);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(inOwner, "Could not open target file.\n\n" + ex.Message, "SurveyToGo");
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(inOwner, resultString, "Export Wizard",
                            MessageBoxButtons.OK, (result ? MessageBoxIcon.Information : MessageBoxIcon.Hand));
                    }

                    // Reflects only the export outcome, not whether the file was opened
                    // afterwards.
                    resultBool = result;
                }
            }
			return resultBool;
		}
	}
}
