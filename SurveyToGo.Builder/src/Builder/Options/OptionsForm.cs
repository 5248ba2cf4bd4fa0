/*
 * Shows the designer's options as one tab per option panel and saves them only when OK is pressed.
 * The constructor lays out a tab control over a bottom strip of buttons. It then puts each panel
 * on its own auto-scrolling tab and loads its values at once, so every page is filled before the
 * form is shown. OK saves the panels in the order of mPanels, which is also their tab order, and
 * then closes with DialogResult.OK. Cancel closes without calling any SaveOptions, so nothing
 * edited on any page is kept.
 */
using System;
using System.Windows.Forms;

namespace SurveyToGo.Builder.Options
{
    /// <summary>
    /// The designer's options: one tab a page (OptionPanelBase); OK saves every page.
    /// </summary>
    public class OptionsForm : Form
    {
        private TabControl tabPages;
        /// <summary>
        /// The one list of pages: it sets both the order of the tabs and the order in which
        /// SaveOptions runs.
        /// </summary>
        private OptionPanelBase[] mPanels;

        public OptionsForm()
        {
            ClientSize = new System.Drawing.Size(560, 480);
            tabPages = new TabControl();
            Button lOK = new Button();
            Button lCancel = new Button();
            Panel lButtons = new Panel();
            lButtons.Dock = DockStyle.Bottom;
            lButtons.Height = 36;
            lOK.Text = "OK";
            lOK.Location = new System.Drawing.Point(396, 6);
            // OK gets no DialogResult of its own; the form closes with OK only from btnOK_Click,
            // after every panel has been saved.
            lOK.Click += new EventHandler(btnOK_Click);
            lCancel.Text = "Cancel";
            lCancel.DialogResult = DialogResult.Cancel;
            lCancel.Location = new System.Drawing.Point(478, 6);
            lButtons.Controls.Add(lOK);
            lButtons.Controls.Add(lCancel);
            tabPages.Dock = DockStyle.Fill;
            // The Fill-docked tab control is added before the Bottom-docked button strip, so the
            // strip takes its 36 pixels first and the tabs fill the rest.
            Controls.Add(tabPages);
            Controls.Add(lButtons);
            CancelButton = lCancel;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Options";

            // TALTALOROptionPanel holds the Questions page's settings again: saved after it, it
            // would store them back as they were loaded.
            mPanels = new OptionPanelBase[] { new OptionPanelGeneral(), new OptionPanelQuestions() };
            foreach (OptionPanelBase lPanel in mPanels)
            {
                TabPage lPage = new TabPage(lPanel.PageName);
                lPage.AutoScroll = true;
                lPanel.Location = new System.Drawing.Point(0, 0);
                lPage.Controls.Add(lPanel);
                tabPages.TabPages.Add(lPage);
                // Each panel loads its values right after it is placed on its tab.
                lPanel.LoadOptions();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            foreach (OptionPanelBase lPanel in mPanels)
                lPanel.SaveOptions();
            DialogResult = DialogResult.OK;
        }
    }
}
