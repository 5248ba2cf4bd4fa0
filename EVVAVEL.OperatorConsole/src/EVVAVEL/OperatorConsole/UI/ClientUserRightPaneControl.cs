/*
 * Builds a read-only two-column list of a client user's details from the node it is given: name,
 * external ID, surveyor and active flags, own rights and rights with groups, then one row per
 * assigned survey. All rows are filled once in the constructor and nothing here changes them
 * later, so showing changed data needs a new control.
 */
using System;
using System.Windows.Forms;
using SurveyToGo.ClientInterface.Instances;
using SurveyToGo.ServerClientEnums;

namespace EVVAVEL.OperatorConsole.UI
{
    /// <summary>
    /// The right pane of a client user's node: the user's details, own and group rights, and the surveys
    /// assigned to the user.
    /// </summary>
    public class ClientUserRightPaneControl : UserControl
    {
        /// <summary>
        /// The list is docked to fill the control, so it takes the whole right pane it is placed
        /// in.
        /// </summary>
        public ClientUserRightPaneControl(ClientUserNode inNode)
        {
            ListView lvDetails = new ListView();
            lvDetails.Name = "lvDetails";
            lvDetails.View = View.Details;
            lvDetails.FullRowSelect = true;
            lvDetails.Dock = DockStyle.Fill;
            lvDetails.Columns.Add("Property", 160);
            lvDetails.Columns.Add("Value", 320);
            Controls.Add(lvDetails);

            SurveyToGo.ClientInterface.Security.IUser lUser = inNode.GetIUser;
            AddRow(lvDetails, "User name", lUser.Name);
            AddRow(lvDetails, "External ID", lUser.ExtRefID);
            AddRow(lvDetails, "Surveyor", lUser.IsSurveyor ? "Yes" : "No");
            AddRow(lvDetails, "Active", lUser.Active ? "Yes" : "No");
            AddRow(lvDetails, "Own rights", inNode.UserRights.ToString());
            AddRow(lvDetails, "Rights with groups", inNode.GroupRights.ToString());
            IInstances lAssigned = inNode.AssignedSurveys;
            // A null assignment list adds no survey rows, which leaves just the six fixed rows.
            if (lAssigned != null)
            {
                foreach (IInstance lInstance in lAssigned)
                {
                    AddRow(lvDetails, "Assigned survey", lInstance.Survey.Name);
                }
            }
        }

        private static void AddRow(ListView inList, string inName, string inValue)
        {
            // Null values become empty text so every row has both cells. For example, a user
            // without an external ID shows an empty Value cell.
            inList.Items.Add(new ListViewItem(new string[] { inName, inValue ?? string.Empty }));
        }
    }
}
