/*
 * Builds a titled, single-select list of surveys and raises SelectedSurveyChanged whenever the
 * list's selection changes. Init clears the list, looks up each given ID through a new WSStore and
 * adds one row per survey returned, keeping the survey object in the row's Tag. SelectedSurvey and
 * SelectedSurveyID read that Tag back, so both return nothing until Init has filled the list and
 * the user has picked a row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SurveyToGo.Storing;
using SurveyToGo.Storing.WebService;

namespace EVVAVEL.OperatorConsole
{
    /// <summary>
    /// Lists the surveys of the given IDs (a project's surveys) by name, as the results store
    /// holds them, and tells when the user selects another one.
    /// </summary>
    public class SelectSurveyControl : UserControl
    {
        private Label lblTitle;
        private ListView lvSurveys;

        public event EventHandler SelectedSurveyChanged;

        public SelectSurveyControl()
        {
            lblTitle = new Label();
            lblTitle.Text = "Select Survey:";
            lblTitle.Dock = DockStyle.Top;
            lblTitle.Height = 18;
            lvSurveys = new ListView();
            lvSurveys.Dock = DockStyle.Fill;
            lvSurveys.View = View.Details;
            lvSurveys.FullRowSelect = true;
            // Keeps the picked row highlighted after focus moves to another control.
            lvSurveys.HideSelection = false;
            // With one selection at most, SelectedItems[0] is always the whole selection.
            lvSurveys.MultiSelect = false;
            lvSurveys.Columns.Add("Survey", 200);
            lvSurveys.Columns.Add("Version", 60);
            // ListView raises this when a row is deselected as well as when one is selected, so
            // moving from one row to another can notify twice, the first time with SelectedSurvey
            // null.
            lvSurveys.SelectedIndexChanged += new EventHandler(lvSurveys_SelectedIndexChanged);
            // The Fill list is added before the Top label so the label docks first and the list
            // fills only the space below it; in the other order the list would cover the label.
            Controls.Add(lvSurveys);
            Controls.Add(lblTitle);
            Size = new Size(319, 252);
        }

        /// <summary>Lists the surveys of the IDs that the store finds (deleted ones are left out).</summary>
        public void Init(Guid[] inSurveyIDs)
        {
            // Clearing comes before the null check, so a null array leaves an empty list rather
            // than the previous surveys.
            lvSurveys.Items.Clear();
            if (inSurveyIDs == null)
            {
                return;
            }
            WSStore store = new WSStore(null, null);
            foreach (Guid id in inSurveyIDs)
            {
                ISurveyStoreSurvey survey = store.GetSurveyByID(id);
                // An ID the store returns null for gets no row, so the list can be shorter than
                // the array.
                if (survey != null)
                {
                    ListViewItem item = new ListViewItem(survey.Name);
                    item.SubItems.Add(survey.Version.ToString());
                    // SelectedSurvey reads the survey back from this Tag.
                    item.Tag = survey;
                    lvSurveys.Items.Add(item);
                }
            }
        }

        public ISurveyStoreSurvey SelectedSurvey
        {
            get { return lvSurveys.SelectedItems.Count > 0 ? (ISurveyStoreSurvey)lvSurveys.SelectedItems[0].Tag : null; }
        }

        /// <summary>Guid.Empty when no survey is selected.</summary>
        public Guid SelectedSurveyID
        {
            // Reads SelectedSurvey twice; each read looks at the current selection.
            get { return SelectedSurvey != null ? SelectedSurvey.ID : Guid.Empty; }
        }

        private void lvSurveys_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Null when nobody has subscribed.
            if (SelectedSurveyChanged != null)
            {
                SelectedSurveyChanged(this, EventArgs.Empty);
            }
        }
    }
}
