/*
 * Dialog that lists, for the given quota bucket IDs, each result counted in a bucket, one row per
 * bucket and result. ShowQoutasSubjects clears the list, asks the survey's default instance for
 * the bucket and subject pairs, and shows each pair with the bucket's name from inNames. Callers
 * create the form, call ShowQoutasSubjects, then show it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SurveyToGo.ClientAPI;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Instances;
using SurveyToGo.ClientInterface.Surveys;

namespace CommonControls.Quotas
{
    /// <summary>
    /// The results counted in the chosen quotas (EditQuotaControl's totals grid: double click or right
    /// click): one row per quota and result ID, over the survey's default instance.
    /// </summary>
    public class ShowQuotasSubjects : Form
    {
        private ListView lvSubjects;

        public ShowQuotasSubjects()
        {
            lvSubjects = new ListView();
            lvSubjects.Name = "lvSubjects";
            lvSubjects.View = View.Details;
            lvSubjects.FullRowSelect = true;
            lvSubjects.Dock = DockStyle.Fill;
            lvSubjects.Columns.Add("Quota", 200);
            lvSubjects.Columns.Add("Result ID", 100);
            Controls.Add(lvSubjects);
            Text = "Quota Results";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(340, 300);
        }

        public void ShowQoutasSubjects(ISurvey inSurvey, bool inUseQAResp, int[] inBucketIDs, Dictionary<int, string> inNames)
        {
            lvSubjects.Items.Clear();
            IInstance lInstance = inSurvey.GetDefaultInstance();
            // The query covers the default instance and survey with only the given buckets;
            // inSurvey must not be null.
            IBucketAndSubject[] lSubjects = lInstance.GetBucketsSubjects(new BucketsSurveyWireImpl(lInstance.ID, inSurvey.ID, inBucketIDs), null, inUseQAResp);
            // A null answer yields an empty list instead of an error.
            foreach (IBucketAndSubject lSubject in lSubjects ?? new IBucketAndSubject[0])
            {
                string lName;
                // A bucket missing from inNames is shown by its numeric ID.
                if (!inNames.TryGetValue(lSubject.BucketID, out lName))
                {
                    lName = lSubject.BucketID.ToString();
                }
                lvSubjects.Items.Add(new ListViewItem(new string[] { lName, lSubject.SubjectID.ToString() }));
            }
        }
    }
}
