/*
 * Shows a fixed dialog with one labelled text box per organization property, filled from an
 * IOrgProps that Edit either loads by organization ID or receives from the caller. On OK, Save
 * copies every box back into that same object and asks it to save itself. The dialog closes with
 * OK only when that save succeeds. The static Edit methods are the only way to open it, and they
 * report true only for a saved edit.
 */
using System.Drawing;
using System.Windows.Forms;
using SurveyToGo.ClientAPI;
using SurveyToGo.ClientInterface;

namespace EVVAVEL.OperatorConsole
{
    /// <summary>
    /// Edits an organization's properties (English name and contact details) and saves them to
    /// the server.
    /// </summary>
    public class EditLocProps : Form
    {
        /// <summary>
        /// Holds the object the boxes were filled from; Save writes into this same instance before
        /// calling its Save.
        /// </summary>
        private IOrgProps mOrgProps;
        /// <summary>
        /// Parallel to sLabels: box i edits property i, so the order here, in the constructor's
        /// values array and in Save's indices must stay the same.
        /// </summary>
        private TextBox[] mBoxes;
        private static readonly string[] sLabels = { "English Name", "Company", "First Name", "Last Name", "E-mail", "Phone", "Mobile Phone", "Address", "Country", "Web Site" };

        private EditLocProps(IOrgProps inOrgProps)
        {
            mOrgProps = inOrgProps;
            Text = "Organization Properties - " + inOrgProps.OrgName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            // Height grows 28 pixels per row; with the ten labels it is 40 + 10 * 28 = 320,
            // leaving room below the last row for the buttons.
            ClientSize = new Size(400, 40 + sLabels.Length * 28);
            // Listed in sLabels order so that values[i] lands in the box beside label i.
            string[] values = { inOrgProps.OrgEnglishName, inOrgProps.ContactCompanyName, inOrgProps.ContactFirstName, inOrgProps.ContactLastName, inOrgProps.ContactEmail,
                                inOrgProps.ContactPhone, inOrgProps.ContactMobilePhone, inOrgProps.ContactAddress, inOrgProps.ContactCountry, inOrgProps.ContactWebSite };
            mBoxes = new TextBox[sLabels.Length];
            for (int i = 0; i < sLabels.Length; i++)
            {
                Label label = new Label();
                label.Text = sLabels[i];
                // Each label sits 3 pixels below its box's top; row 2, for example, puts the label
                // at y = 69 and the box at y = 66.
                label.Location = new Point(10, 13 + i * 28);
                label.AutoSize = true;
                mBoxes[i] = new TextBox();
                mBoxes[i].Location = new Point(120, 10 + i * 28);
                mBoxes[i].Width = 270;
                mBoxes[i].Text = values[i];
                Controls.Add(label);
                Controls.Add(mBoxes[i]);
            }
            Button ok = new Button();
            ok.Text = "OK";
            // Both buttons sit 32 pixels above the bottom edge, which is y = 288 for a
            // 320-pixel-high form.
            ok.Location = new Point(230, ClientSize.Height - 32);
            // OK has no DialogResult of its own, so the dialog stays open unless Save sets
            // DialogResult after a successful save.
            ok.Click += delegate { Save(); };
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Location = new Point(315, ClientSize.Height - 32);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private void Save()
        {
            mOrgProps.OrgEnglishName = mBoxes[0].Text;
            mOrgProps.ContactCompanyName = mBoxes[1].Text;
            mOrgProps.ContactFirstName = mBoxes[2].Text;
            mOrgProps.ContactLastName = mBoxes[3].Text;
            mOrgProps.ContactEmail = mBoxes[4].Text;
            mOrgProps.ContactPhone = mBoxes[5].Text;
            mOrgProps.ContactMobilePhone = mBoxes[6].Text;
            mOrgProps.ContactAddress = mBoxes[7].Text;
            mOrgProps.ContactCountry = mBoxes[8].Text;
            mOrgProps.ContactWebSite = mBoxes[9].Text;
            // On failure the dialog stays open with the edits still in the boxes, but mOrgProps
            // already holds the new values.
            if (mOrgProps.Save())
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show(this, "Could not save the organization properties.", "SurveyToGo Management Console Error");
            }
        }

        /// <summary>Loads the organization's properties and edits them; true when they were saved.</summary>
        public static bool Edit(Form inOwner, APIProvider inAPI, string inOrgID)
        {
            // A null result shows an error and returns false without opening the dialog.
            IOrgProps orgProps = inAPI.OrganizationManager.GetOrgProps(inOrgID);
            if (orgProps == null)
            {
                MessageBox.Show(inOwner, "Could not load the organization properties.", "SurveyToGo Management Console Error");
                return false;
            }
            return Edit(inOwner, inAPI, orgProps);
        }

        /// <summary>Edits the given properties; true when they were saved.</summary>
        public static bool Edit(Form inOwner, APIProvider inAPI, IOrgProps inOrgProps)
        {
            // The form is disposed as soon as ShowDialog returns; only a DialogResult of OK counts
            // as saved.
            using (EditLocProps dlg = new EditLocProps(inOrgProps))
            {
                return dlg.ShowDialog(inOwner) == DialogResult.OK;
            }
        }
    }
}
