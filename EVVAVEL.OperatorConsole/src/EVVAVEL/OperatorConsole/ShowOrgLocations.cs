/*
 * Shows a fixed-size modal picker listing every location store that HierarchyManager.GetLocations
 * returns, one row per store with its name and description and the store kept in the row's Tag.
 * The list is filled once, in the constructor; when the lookup fails, its error text is shown in a
 * message box and the dialog opens with an empty list. OK, Enter and a double-click all go through
 * btnOK_Click, which closes the dialog with OK only when a row is selected, so a caller seeing OK
 * can rely on SelectedLocation not being null.
 */
using System;
using System.Windows.Forms;
using ALVATRA;
using EVVAVEL.OperatorConsole.BaseObjects;

namespace EVVAVEL.OperatorConsole.UI
{
    /// <summary>
    /// The organisation's location lists (location stores) to choose one from ("Add Location List" of a
    /// client's Locations node); OK only with a list selected.
    /// </summary>
    public class ShowOrgLocations : Form
    {
        private ListView lvLocations;
        private Button btnOK;

        public ShowOrgLocations(ALVATRAProvider inALVATRA)
        {
            lvLocations = new ListView();
            lvLocations.Name = "lvLocations";
            lvLocations.View = View.Details;
            lvLocations.FullRowSelect = true;
            lvLocations.MultiSelect = false;
            lvLocations.HideSelection = false;
            lvLocations.Columns.Add("Name", 160);
            lvLocations.Columns.Add("Description", 220);
            lvLocations.SetBounds(12, 12, 400, 220);
            // A double-click goes through the same check as OK, so double-clicking empty space
            // does not close the dialog.
            lvLocations.DoubleClick += new EventHandler(btnOK_Click);
            btnOK = new Button();
            btnOK.Text = "OK";
            // OK gets no DialogResult of its own; the form closes only when btnOK_Click sets one.
            btnOK.SetBounds(256, 240, 75, 23);
            btnOK.Click += new EventHandler(btnOK_Click);
            Button btnCancel = new Button();
            btnCancel.Text = "Cancel";
            // On a modal dialog this closes it with Cancel without any handler.
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(337, 240, 75, 23);
            Controls.AddRange(new Control[] { lvLocations, btnOK, btnCancel });
            Text = "Select Location List";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(424, 275);
            // Enter clicks OK and Escape clicks Cancel, with the same selection check.
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            LocationStore[] lLocations;
            string lError;
            if (new HierarchyManager(inALVATRA).GetLocations(out lLocations, out lError))
            {
                foreach (LocationStore lLocation in lLocations)
                {
                    ListViewItem lItem = new ListViewItem(new string[] { lLocation.Name, lLocation.Description });
                    lItem.Tag = lLocation;
                    lvLocations.Items.Add(lItem);
                }
            }
            else
            {
                // The dialog still opens after the message, with nothing to choose, so only Cancel
                // can close it.
                MessageBox.Show(lError, "SurveyToGo Management Console Error");
            }
        }

        public LocationStore SelectedLocation
        {
            // Null when no row is selected; otherwise the store put into the row's Tag above.
            get { return lvLocations.SelectedItems.Count == 0 ? null : (LocationStore)lvLocations.SelectedItems[0].Tag; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (SelectedLocation != null)
            {
                // Setting DialogResult on a modal form closes it and returns this value from
                // ShowDialog.
                DialogResult = DialogResult.OK;
            }
        }
    }
}
