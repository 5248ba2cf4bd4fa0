/*
 * Wraps a CodeEditor in a modal dialog. EditCode sets the title, the checker and the code type
 * chosen from the flavor, then loads ioCode and shows the dialog. On OK the edited text is written
 * back to ioCode and true is returned; on cancel ioCode keeps its old value. The editor's
 * CheckCode event is answered by the given checker.
 */
using System;
using System.Windows.Forms;
using SurveyToGo.CodeEditing;

namespace SurveyToGo.Builder
{
    /// <summary>
    /// Edits a piece of survey code in a dialog (CodeEditor); its Validate link asks inCheck for
    /// the code's errors. On OK the edited code is handed back.
    /// </summary>
    public class CodeEditDlg : Form
    {
        private CodeEditor cdeCode;
        /// <summary>
        /// Set by EditCode after construction and before ShowDialog; may be null.
        /// </summary>
        private Func<string, string[]> mCheck;

        private CodeEditDlg()
        {
            ClientSize = new System.Drawing.Size(560, 380);
            cdeCode = new CodeEditor();
            Button lOK = new Button();
            Button lCancel = new Button();
            Panel lButtons = new Panel();
            lButtons.Dock = DockStyle.Bottom;
            lButtons.Height = 36;
            lOK.Text = "OK";
            lOK.DialogResult = DialogResult.OK;
            lOK.Location = new System.Drawing.Point(396, 6);
            lCancel.Text = "Cancel";
            lCancel.DialogResult = DialogResult.Cancel;
            lCancel.Location = new System.Drawing.Point(478, 6);
            lButtons.Controls.Add(lOK);
            lButtons.Controls.Add(lCancel);
            cdeCode.Dock = DockStyle.Fill;
            cdeCode.CheckCode += new EventHandler<CodeEditor.CheckScriptEventArgs>(cdeCode_CheckCode);
            Controls.Add(cdeCode);
            // The filling editor is added before the bottom panel. WinForms docks controls
            // starting from the last added, so the panel claims its strip first and the editor
            // fills what remains.
            Controls.Add(lButtons);
            CancelButton = lCancel;
            StartPosition = FormStartPosition.CenterParent;
        }

        private void cdeCode_CheckCode(object sender, CodeEditor.CheckScriptEventArgs e)
        {
            // With no checker, OutErrors keeps whatever the event args already held.
            if (mCheck != null)
                e.OutErrors = mCheck(e.Code);
        }

        public static bool EditCode(IWin32Window inOwner, SurveyToGo.UserLogic.Creator.eFlavor inFlavor, ref string ioCode, string inTitle, Func<string, string[]> inCheck)
        {
            using (CodeEditDlg lDlg = new CodeEditDlg())
            {
                lDlg.Text = inTitle;
                lDlg.mCheck = inCheck;
                lDlg.cdeCode.CodeType = CodeEditor.GetByFlavor(inFlavor);
                lDlg.cdeCode.Code = ioCode;
                if (lDlg.ShowDialog(inOwner) != DialogResult.OK)
                    return false;
                // Reached only on OK, so a cancelled edit never touches ioCode.
                ioCode = lDlg.cdeCode.Code;
                return true;
            }
        }
    }
}
