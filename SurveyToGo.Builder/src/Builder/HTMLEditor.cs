/*
 * Modal dialog around an HtmlEditorControl for one piece of text. Callers use only the static
 * Edit, which fills the editor, sets its direction and shows it. On OK it returns both the plain
 * text and the HTML.
 */
using System;
using System.Windows.Forms;
using SurveyToGo.ControlLib;

namespace SurveyToGo.Builder
{
    /// <summary>
    /// Edits one text (an answer's or a topic's) in the HTML editor, in a dialog.
    /// </summary>
    public class HTMLEditor : Form
    {
        private HtmlEditorControl mEditor;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// Private, so the dialog is only created and shown by Edit.
        /// </summary>
        private HTMLEditor()
        {
            mEditor = new HtmlEditorControl();
            btnOK = new Button();
            btnCancel = new Button();
            Panel lButtons = new Panel();
            lButtons.Dock = DockStyle.Bottom;
            lButtons.Height = 34;
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new System.Drawing.Point(380, 6);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(462, 6);
            lButtons.Controls.Add(btnOK);
            lButtons.Controls.Add(btnCancel);
            mEditor.Dock = DockStyle.Fill;
            Controls.Add(mEditor);
            Controls.Add(lButtons);
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(544, 320);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Edit Text";
        }

        /// <summary>
        /// Shows inText (HTML or plain) for editing; on OK gives back the plain text (outText) and
        /// the HTML (outHtml).
        /// </summary>
        public static bool Edit(string inText, bool inRightAlign, out string outText, out string outHtml)
        {
            // The outs must be assigned on every path; on Cancel the caller gets null for both.
            outText = outHtml = null;
            using (HTMLEditor lDlg = new HTMLEditor())
            {
                lDlg.mEditor.SetTexts(inText, null, inText, false);
                // A true inRightAlign shows the editor right to left.
                lDlg.mEditor.RightToLeft = inRightAlign ? RightToLeft.Yes : RightToLeft.No;
                // Shown with no owner window. Any result but OK returns false before anything is
                // read back.
                if (lDlg.ShowDialog() != DialogResult.OK)
                    return false;
                // Both forms are read from the editor after it closes but before the using block
                // disposes it.
                outText = lDlg.mEditor.Text;
                outHtml = lDlg.mEditor.Html;
                return true;
            }
        }
    }
}
