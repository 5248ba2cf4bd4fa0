/*
 * Provides small editors for sample constraints and requirements on a location hierarchy.
 * HierarchyItemUC holds the shared part: a level list filled by SetHierarchy, a number field, an
 * ID set by SetID, and OK and Cancel buttons that both raise Close. OK first calls the virtual
 * Accept, which ConstraintsUC and RequirementUC override to build an SOConstraint or SORequirement
 * from the chosen level and number. The host fills the levels and the ID before the user presses
 * OK. After Close, it checks IsConstraintAdded or IsRequirementAdded to tell an accepted OK from a
 * Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ALVATRA;

namespace EVVAVEL.OperatorConsole.UserControls
{
    /// <summary>
    /// The common part of the sample's constraint and requirement editors: the hierarchy level
    /// it applies to, a number (the most or the desired count), OK and Cancel; Close is raised
    /// when the user is done.
    /// </summary>
    public class HierarchyItemUC : UserControl
    {
        protected ComboBox cmbLevel;
        protected NumericUpDown numValue;
        private Label lblLevel;
        private Label lblValue;
        private Button btnOK;
        private Button btnCancel;
        /// <summary>
        /// Stays -1 unless SetID is called before OK, and is copied into the constraint or
        /// requirement that Accept builds.
        /// </summary>
        protected int mID = -1;

        public event EventHandler Close;

        public HierarchyItemUC(string inValueName)
        {
            lblLevel = new Label();
            lblLevel.Text = "Level:";
            lblLevel.SetBounds(8, 12, 70, 20);
            cmbLevel = new ComboBox();
            cmbLevel.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbLevel.SetBounds(80, 8, 180, 21);
            lblValue = new Label();
            lblValue.Text = inValueName + ":";
            lblValue.SetBounds(8, 44, 70, 20);
            numValue = new NumericUpDown();
            // Values run from 0, the NumericUpDown default minimum, to 1,000,000, so the int cast
            // in Accept never overflows.
            numValue.Maximum = 1000000;
            numValue.SetBounds(80, 40, 100, 21);
            btnOK = new Button();
            btnOK.Text = "OK";
            btnOK.SetBounds(104, 76, 75, 23);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel = new Button();
            btnCancel.Text = "Cancel";
            btnCancel.SetBounds(185, 76, 75, 23);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            Controls.AddRange(new Control[] { lblLevel, cmbLevel, lblValue, numValue, btnOK, btnCancel });
            Size = new Size(274, 110);
        }

        /// <summary>
        /// Wraps a hierarchy item so that the level list shows its LocationName through ToString.
        /// </summary>
        private class LevelItem
        {
            public SOHierarchyItem Item;

            public override string ToString()
            {
                return Item.LocationName;
            }
        }

        /// <summary>Offers the levels of the hierarchy.</summary>
        public void SetHierarchy(SOLocationHierarchy inHierarchy)
        {
            // Clearing first means a second call replaces the levels. A null hierarchy leaves the
            // list empty, and OK is then refused.
            cmbLevel.Items.Clear();
            if (inHierarchy != null && inHierarchy.Hierarchy != null)
            {
                foreach (SOHierarchyItem item in inHierarchy.Hierarchy.Items)
                {
                    LevelItem level = new LevelItem();
                    level.Item = item;
                    cmbLevel.Items.Add(level);
                }
            }
            if (cmbLevel.Items.Count > 0)
            {
                // The first level is preselected, so OK succeeds even if the user never opens the
                // list.
                cmbLevel.SelectedIndex = 0;
            }
        }

        /// <summary>The ID the new constraint or requirement gets.</summary>
        public void SetID(int inID)
        {
            mID = inID;
        }

        protected SOHierarchyItem SelectedLevel
        {
            get { return cmbLevel.SelectedItem == null ? null : ((LevelItem)cmbLevel.SelectedItem).Item; }
        }

        /// <summary>Keeps what the user entered; false when it is not complete (no level).</summary>
        protected virtual bool Accept()
        {
            // Subclasses call this first and build their object only when it passes.
            return SelectedLevel != null;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A refused OK keeps the editor open and does not raise Close.
            if (!Accept())
            {
                MessageBox.Show("Please choose a level.");
                return;
            }
            if (Close != null)
            {
                Close(this, EventArgs.Empty);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Close is raised without running Accept, so nothing is built and the Added flag stays
            // as it was.
            if (Close != null)
            {
                Close(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>A sample constraint: at most Max rows for a hierarchy level.</summary>
    public class ConstraintsUC : HierarchyItemUC
    {
        private SOConstraint mConstraint;

        public ConstraintsUC()
            : base("Max")
        {
        }

        public bool IsConstraintAdded
        {
            get { return mConstraint != null; }
        }

        public SOConstraint Constraint
        {
            get { return mConstraint; }
        }

        protected override bool Accept()
        {
            if (!base.Accept())
            {
                return false;
            }
            // The constraint is built only here, so IsConstraintAdded turns true only after an
            // accepted OK. For example, picking a level and entering 50 gives a Max of 50 for that
            // level's ID and name.
            mConstraint = new SOConstraint();
            mConstraint.ID = mID;
            mConstraint.HierarchyItemID = SelectedLevel.ID;
            mConstraint.HierarchyItemName = SelectedLevel.LocationName;
            mConstraint.Max = (int)numValue.Value;
            return true;
        }
    }

    /// <summary>A sample requirement: the desired number of rows for a hierarchy level.</summary>
    public class RequirementUC : HierarchyItemUC
    {
        private SORequirement mRequirement;

        public RequirementUC()
            : base("Desired")
        {
        }

        public bool IsRequirementAdded
        {
            get { return mRequirement != null; }
        }

        public SORequirement Requirement
        {
            get { return mRequirement; }
        }

        protected override bool Accept()
        {
            if (!base.Accept())
            {
                return false;
            }
            // Follows the same pattern as ConstraintsUC, with the number stored as Desired.
            // IsRequirementAdded turns true only after an accepted OK.
            mRequirement = new SORequirement();
            mRequirement.ID = mID;
            mRequirement.HierarchyItemID = SelectedLevel.ID;
            mRequirement.HierarchyItemName = SelectedLevel.LocationName;
            mRequirement.Desired = (int)numValue.Value;
            return true;
        }
    }
}
