/*
 * Keeps an editable copy of a sample definition's constraints and requirements in two lists and
 * shows them in two list boxes built in code. Init stores the hierarchy, copies the definition's
 * arrays in and draws both boxes through ShowLists. The Add and Remove handlers change a list and
 * then redraw through ShowLists. FillRequire writes the lists back as new arrays. Both Add dialogs
 * receive the hierarchy that Init stored, which is null until Init has run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ALVATRA;
using CommonControls.Sample_Creator;

namespace EVVAVEL.OperatorConsole.UserControls
{
    /// <summary>
    /// The sample definition's constraints and requirements, each listed with Add and Remove;
    /// Add opens the constraint or requirement dialog on the sample's hierarchy.
    /// </summary>
    public class MainConstraintsRequirementsUC : UserControl
    {
        private ListBox lstConstraints;
        private ListBox lstRequirements;
        /// <summary>
        /// Hierarchy given by Init and passed to both Add dialogs.
        /// </summary>
        private SOLocationHierarchy mHierarchy;
        /// <summary>
        /// Working copy of the constraints; element order is the order shown in lstConstraints, so
        /// an index selected there is also an index here.
        /// </summary>
        private List<SOConstraint> mConstraints = new List<SOConstraint>();
        private List<SORequirement> mRequirements = new List<SORequirement>();

        public MainConstraintsRequirementsUC()
        {
            // The two sections are 260 pixels apart. Each has an 18-high title and a 220-high list
            // starting 20 below its top, so constraints fill 0 to 240 and requirements start at
            // 260.
            lstConstraints = AddList("Constraints:", 0, new EventHandler(AddConstraint_Click), new EventHandler(RemoveConstraint_Click));
            lstRequirements = AddList("Requirements:", 260, new EventHandler(AddRequirement_Click), new EventHandler(RemoveRequirement_Click));
            Size = new Size(576, 526);
        }

        /// <summary>
        /// Builds one section at inTop: a title, a list box that widens with the control, and Add
        /// and Remove buttons anchored to the right edge beside it. Returns the list box so the
        /// caller can keep it.
        /// </summary>
        private ListBox AddList(string inTitle, int inTop, EventHandler inAdd, EventHandler inRemove)
        {
            Label title = new Label();
            title.Text = inTitle;
            title.SetBounds(0, inTop, 200, 18);
            ListBox list = new ListBox();
            list.SetBounds(0, inTop + 20, 460, 220);
            list.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            Button add = new Button();
            add.Text = "Add...";
            add.SetBounds(470, inTop + 20, 90, 23);
            add.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            add.Click += inAdd;
            Button remove = new Button();
            remove.Text = "Remove";
            remove.SetBounds(470, inTop + 50, 90, 23);
            remove.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            remove.Click += inRemove;
            Controls.AddRange(new Control[] { title, list, add, remove });
            return list;
        }

        /// <summary>Shows the definition's constraints and requirements on the sample's hierarchy.</summary>
        public void Init(SOLocationHierarchy inHierarchy, SampleFileRequrements inRequirements)
        {
            mHierarchy = inHierarchy;
            // Clearing first lets Init be called again and replace the lists rather than append to
            // them. A null definition or a null array leaves the matching list empty.
            mConstraints.Clear();
            mRequirements.Clear();
            if (inRequirements != null && inRequirements.Constraints != null)
            {
                mConstraints.AddRange(inRequirements.Constraints);
            }
            if (inRequirements != null && inRequirements.Requirements != null)
            {
                mRequirements.AddRange(inRequirements.Requirements);
            }
            ShowLists();
        }

        /// <summary>Writes the listed constraints and requirements into the definition.</summary>
        public void FillRequire(SampleFileRequrements ioRequirements)
        {
            // ToArray hands the definition new arrays, so later edits in this control are not seen
            // there until FillRequire runs again.
            ioRequirements.Constraints = mConstraints.ToArray();
            ioRequirements.Requirements = mRequirements.ToArray();
        }

        /// <summary>
        /// Rebuilds both boxes from scratch, so item i of each box is element i of its list; the
        /// Remove handlers rely on that.
        /// </summary>
        private void ShowLists()
        {
            lstConstraints.Items.Clear();
            foreach (SOConstraint constraint in mConstraints)
            {
                // A constraint with ID 3, Max 10 and hierarchy item "North" shows as "ConstID[3]:
                // Max[10] for [North]".
                lstConstraints.Items.Add(string.Format("ConstID[{0}]: Max[{1}] for [{2}]", constraint.ID, constraint.Max, constraint.HierarchyItemName));
            }
            lstRequirements.Items.Clear();
            foreach (SORequirement requirement in mRequirements)
            {
                lstRequirements.Items.Add(requirement.RequirementName);
            }
        }

        private void AddConstraint_Click(object sender, EventArgs e)
        {
            // The new ID is one above the highest existing ID and never below 1: IDs 1, 4 and 2
            // give 5, and an empty list gives 1.
            int id = 1;
            foreach (SOConstraint constraint in mConstraints)
            {
                id = Math.Max(id, constraint.ID + 1);
            }
            SOConstraint added;
            // The returned constraint is kept only when the dialog returns true; otherwise the
            // list and the display stay as they were.
            if (AddConstraint.ShowForm(this, mHierarchy, id, out added))
            {
                mConstraints.Add(added);
                ShowLists();
            }
        }

        private void AddRequirement_Click(object sender, EventArgs e)
        {
            // Numbered like constraints but counted over requirements only, so a constraint and a
            // requirement may share an ID.
            int id = 1;
            foreach (SORequirement requirement in mRequirements)
            {
                id = Math.Max(id, requirement.ID + 1);
            }
            SORequirement added;
            if (AddRequirement.ShowForm(this, mHierarchy, id, out added))
            {
                mRequirements.Add(added);
                ShowLists();
            }
        }

        private void RemoveConstraint_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, so the button does nothing then.
            if (lstConstraints.SelectedIndex >= 0)
            {
                mConstraints.RemoveAt(lstConstraints.SelectedIndex);
                ShowLists();
            }
        }

        private void RemoveRequirement_Click(object sender, EventArgs e)
        {
            if (lstRequirements.SelectedIndex >= 0)
            {
                mRequirements.RemoveAt(lstRequirements.SelectedIndex);
                ShowLists();
            }
        }
    }
}
