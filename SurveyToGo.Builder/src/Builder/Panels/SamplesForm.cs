/*
 * Edits sampling plans kept on the server through SamplesManager and attaches a saved plan to the
 * open survey. OnLoad fills the descriptor and operator combos and the sample list. Picking a list
 * entry loads that sample into mSample, and New starts an unsaved one with a single 100% root. The
 * node buttons change mSample's tree in memory, and ShowSample then redraws it. Save inserts or
 * updates the sample and reads the list again, and Delete removes the selected entry. Assign hands
 * the saved sample to the survey's server instance and merges the engine's resulting quota buckets
 * into the survey's bucket data. mSample is the shared state that every handler checks before use.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SurveyToGo.Builder.Samples;
using SurveyToGo.SurveyModel;
using SurveyToGo.UserLogic.Creator;
using SurveyToGo.WebServices.Services.Sampler;
using static SurveyToGo.Builder.Samples.ItemWarper;

namespace SurveyToGo.Builder.Panels
{
    using STGNode = SurveyToGo.Builder.Samples.STGNode;

    /// <summary>
    /// The server's samples (SamplesManager): the list, the selected sample's tree (TreeHelper), a
    /// new sample built of criteria nodes from the descriptors and operators offered, saved,
    /// deleted, and assigned to the open survey, whose quotas its leaves become.
    /// </summary>
    public class SamplesForm : Form
    {
        /// <summary>A sample in the list: its name, size and the instance it is assigned to.</summary>
        private class SampleItem
        {
            /// <summary>
            /// Filled by LoadSamplesInfo; its ID is what loading, deleting and reselecting use.
            /// </summary>
            public readonly SamplesInfo Info;

            public SampleItem(SamplesInfo inInfo)
            {
                Info = inInfo;
            }

            public override string ToString()
            {
                // E.g. Name "Adults", Size 500, InstanceID 12 shows "Adults (N:500, instance 12)";
                // with InstanceID 0 or below it shows "Adults (N:500)".
                return Info.InstanceID > 0 ? string.Format("{0} (N:{1}, instance {2})", Info.Name, Info.Size, Info.InstanceID)
                    : string.Format("{0} (N:{1})", Info.Name, Info.Size);
            }
        }

        private readonly SurveyEngine mEngine;
        private readonly SamplesManager mManager = new SamplesManager();
        private readonly TreeHelper mTreeHelper = new TreeHelper();
        /// <summary>
        /// The sample being edited: null when none is chosen, and an ID of 0 or below marks one
        /// that was never saved, which Save inserts instead of updating.
        /// </summary>
        private STGSample mSample;

        private ListBox listSamples;
        private TreeView treeSample;
        private TextBox txtName;
        private NumericUpDown numSize;
        private TextBox txtNodeName;
        private NumericUpDown numPercent;
        private ComboBox comboDescriptor;
        private ComboBox comboOperator;
        private TextBox txtValue1;
        private TextBox txtValue2;
        private Button btnNew;
        private Button btnDelete;
        private Button btnAddNode;
        private Button btnRemoveNode;
        private Button btnSave;
        private Button btnAssign;
        private Button btnClose;

        public SamplesForm(SurveyEngine inEngine)
        {
            mEngine = inEngine;
            InitializeComponent();
            Text = "Samples - Survey: " + inEngine.Survey.mName;
        }

        private void InitializeComponent()
        {
            listSamples = new ListBox();
            treeSample = new TreeView();
            txtName = new TextBox();
            numSize = new NumericUpDown();
            txtNodeName = new TextBox();
            numPercent = new NumericUpDown();
            comboDescriptor = new ComboBox();
            comboOperator = new ComboBox();
            txtValue1 = new TextBox();
            txtValue2 = new TextBox();
            btnNew = new Button();
            btnDelete = new Button();
            btnAddNode = new Button();
            btnRemoveNode = new Button();
            btnSave = new Button();
            btnAssign = new Button();
            btnClose = new Button();

            AddLabel("Samples:", 8, 8);
            listSamples.Location = new Point(8, 26);
            listSamples.Size = new Size(240, 340);
            listSamples.SelectedIndexChanged += new EventHandler(listSamples_SelectedIndexChanged);
            btnNew.Text = "&New";
            btnNew.Location = new Point(8, 376);
            btnNew.Click += new EventHandler(btnNew_Click);
            btnDelete.Text = "&Delete";
            btnDelete.Location = new Point(92, 376);
            btnDelete.Click += new EventHandler(btnDelete_Click);

            AddLabel("Name:", 260, 8);
            txtName.Location = new Point(310, 6);
            txtName.Size = new Size(150, 20);
            AddLabel("Size:", 468, 8);
            numSize.Location = new Point(506, 6);
            numSize.Size = new Size(70, 20);
            numSize.Maximum = 1000000;
            numSize.Value = 100;
            treeSample.Location = new Point(260, 36);
            treeSample.Size = new Size(316, 330);
            treeSample.HideSelection = false;

            AddLabel("Node name:", 590, 8);
            txtNodeName.Location = new Point(590, 26);
            txtNodeName.Size = new Size(170, 20);
            AddLabel("Percent of its parent:", 590, 54);
            numPercent.Location = new Point(590, 72);
            numPercent.Size = new Size(70, 20);
            numPercent.DecimalPlaces = 1;
            numPercent.Value = 50;
            AddLabel("Descriptor:", 590, 100);
            comboDescriptor.Location = new Point(590, 118);
            comboDescriptor.Size = new Size(170, 21);
            comboDescriptor.DropDownStyle = ComboBoxStyle.DropDownList;
            AddLabel("Operator:", 590, 146);
            comboOperator.Location = new Point(590, 164);
            comboOperator.Size = new Size(170, 21);
            comboOperator.DropDownStyle = ComboBoxStyle.DropDownList;
            AddLabel("Value (and second value):", 590, 192);
            txtValue1.Location = new Point(590, 210);
            txtValue1.Size = new Size(82, 20);
            txtValue2.Location = new Point(678, 210);
            txtValue2.Size = new Size(82, 20);
            btnAddNode.Text = "&Add Node";
            btnAddNode.Location = new Point(590, 242);
            btnAddNode.Size = new Size(80, 23);
            btnAddNode.Click += new EventHandler(btnAddNode_Click);
            btnRemoveNode.Text = "&Remove Node";
            btnRemoveNode.Location = new Point(674, 242);
            btnRemoveNode.Size = new Size(92, 23);
            btnRemoveNode.Click += new EventHandler(btnRemoveNode_Click);

            btnSave.Text = "&Save";
            btnSave.Location = new Point(260, 376);
            btnSave.Click += new EventHandler(btnSave_Click);
            btnAssign.Text = "Assign to &Survey";
            btnAssign.Location = new Point(344, 376);
            btnAssign.Size = new Size(110, 23);
            btnAssign.Click += new EventHandler(btnAssign_Click);
            btnClose.Text = "&Close";
            btnClose.Location = new Point(686, 376);
            btnClose.DialogResult = DialogResult.Cancel;

            Controls.AddRange(new Control[] { listSamples, treeSample, txtName, numSize, txtNodeName, numPercent, comboDescriptor,
                comboOperator, txtValue1, txtValue2, btnNew, btnDelete, btnAddNode, btnRemoveNode, btnSave, btnAssign, btnClose });
            CancelButton = btnClose;
            ClientSize = new Size(772, 410);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        private void AddLabel(string inText, int inX, int inY)
        {
            Label lLabel = new Label();
            lLabel.Text = inText;
            lLabel.AutoSize = true;
            // Each label is drawn 2 pixels below the Y it is given.
            lLabel.Location = new Point(inX, inY + 2);
            Controls.Add(lLabel);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The items are the HeaderItemWarper and OperatorWarper objects that btnAddNode_Click
            // casts back; they are loaded once each time the form opens.
            comboDescriptor.Items.AddRange(mManager.LoadDescriptors());
            comboOperator.Items.AddRange(mManager.LoadOperators());
            // With -1 no entry is selected, so no sample is loaded and the tree stays empty until
            // the user picks one.
            RefreshList(-1);
        }

        /// <summary>Lists the server's samples again and selects inSelectID's.</summary>
        private void RefreshList(int inSelectID)
        {
            Dictionary<int, SamplesInfo> lSamples;
            string lErrors;
            // Cleared before loading, so after a failed load the list stays empty; clearing may
            // raise SelectedIndexChanged, whose handler returns when no item is selected.
            listSamples.Items.Clear();
            if (!mManager.LoadSamplesInfo(out lSamples, out lErrors))
            {
                MessageBox.Show(this, lErrors, Program.cProgramName);
                return;
            }
            foreach (SamplesInfo lInfo in lSamples.Values)
            {
                int lIndex = listSamples.Items.Add(new SampleItem(lInfo));
                if (lInfo.ID == inSelectID)
                    listSamples.SelectedIndex = lIndex;
            }
        }

        private void ShowSample()
        {
            // The tree is emptied even when mSample is null, while the name and size boxes keep
            // their text.
            treeSample.Nodes.Clear();
            if (mSample == null)
                return;
            txtName.Text = mSample.Name;
            // The size box tops out at 1,000,000, so a sample of 2,500,000 shows as 1,000,000 and
            // is saved that way unless the user changes it.
            numSize.Value = Math.Min(numSize.Maximum, mSample.SampleSize);
            mSample.Validate();
            // NodeOf maps tree nodes back by their FullPath, so the tree drawn here has to mirror
            // mSample's node structure.
            mTreeHelper.RenderTree(mSample, mSample.Name, treeSample);
            treeSample.ExpandAll();
        }

        private void listSamples_SelectedIndexChanged(object sender, EventArgs e)
        {
            SampleItem lItem = listSamples.SelectedItem as SampleItem;
            if (lItem == null)
                return;
            string lErrors;
            // A failed load sets mSample to null, so ShowSample below empties the tree.
            mSample = mManager.LoadSample(lItem.Info.ID, out lErrors);
            if (mSample == null)
                MessageBox.Show(this, "Could not load the sample. " + lErrors, Program.cProgramName);
            ShowSample();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            // Deselecting makes the handler return without replacing mSample, and leaves no list
            // entry tied to the new sample.
            listSamples.ClearSelected();
            string lName = txtName.Text.Length > 0 ? txtName.Text : "New Sample";
            // The root always starts at 100 percent; child percents are shares of their parent.
            mSample = new STGSample((int)numSize.Value, new STGNode(lName, 100));
            mSample.Name = lName;
            ShowSample();
        }

        /// <summary>The sample's node that a tree node shows (the root when none is selected).</summary>
        private STGNode NodeOf(TreeNode inTreeNode)
        {
            // FullPath is the chain of labels from the tree's root down, which the sample root's
            // GetChildByIndex resolves to a node.
            return inTreeNode == null ? mSample.Root : mSample.Root.GetChildByIndex(inTreeNode.FullPath);
        }

        /// <summary>A criteria node under the selected node: the descriptor, operator and operands chosen.</summary>
        private void btnAddNode_Click(object sender, EventArgs e)
        {
            HeaderItemWarper lDescriptor = comboDescriptor.SelectedItem as HeaderItemWarper;
            OperatorWarper lOperator = comboOperator.SelectedItem as OperatorWarper;
            if (mSample == null || lDescriptor == null || lOperator == null)
            {
                MessageBox.Show(this, "Start a new sample or pick one, then choose a descriptor and an operator.", Program.cProgramName);
                return;
            }
            object[] lOperands;
            // Unary operators take no operand, Trinary take both value boxes, and any other
            // operator takes only the first value box.
            if (lOperator.op.OperatorType == eOperatorType.Unary)
                lOperands = new object[0];
            else if (lOperator.op.OperatorType == eOperatorType.Trinary)
                lOperands = new object[] { txtValue1.Text, txtValue2.Text };
            else
                lOperands = new object[] { txtValue1.Text };
            // Without a typed node name the name is built, e.g. descriptor "Age", operator ">" and
            // value "30" give "Age > 30".
            string lName = txtNodeName.Text.Length > 0 ? txtNodeName.Text : lDescriptor.name + " " + lOperator.op.Name + " " + txtValue1.Text;
            // With nothing selected the new node goes under the root; the percent box's 50.0
            // becomes a 50 share of the parent.
            NodeOf(treeSample.SelectedNode).AddChild(new STGNode(lName, (float)numPercent.Value, lDescriptor, lOperator.op, lOperands));
            // ShowSample writes mSample's name and size back into the boxes, so the typed values
            // are copied in first or they would be overwritten.
            mSample.Name = txtName.Text;
            mSample.SampleSize = (int)numSize.Value;
            ShowSample();
        }

        private void btnRemoveNode_Click(object sender, EventArgs e)
        {
            TreeNode lSelected = treeSample.SelectedNode;
            // The root has no parent and cannot be removed; with no selection nothing happens.
            if (mSample == null || lSelected == null || lSelected.Parent == null)
                return;
            NodeOf(lSelected.Parent).RemoveChild(NodeOf(lSelected));
            ShowSample();
        }

        /// <summary>A new sample is inserted, a loaded one updated; the list is read again.</summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (mSample == null)
                return;
            mSample.Name = txtName.Text;
            mSample.SampleSize = (int)numSize.Value;
            mSample.Validate();
            string lErrors;
            // IDs of 0 or below mark a sample never stored, which SaveSample inserts; any other ID
            // is updated in place.
            bool lIsNew = mSample.ID <= 0;
            if (!(lIsNew ? mManager.SaveSample(mSample, out lErrors) : mManager.UpdateSample(mSample, out lErrors)))
            {
                MessageBox.Show(this, "Could not save the sample: each node needs a descriptor and an operator. " + lErrors, Program.cProgramName);
                return;
            }
            // The scan below looks for a newer ID; e.g. with mSample.ID 0 and listed samples named
            // "Adults" with IDs 4 and 9, ID 9 is reselected.
            int lSelectID = mSample.ID;
            if (lIsNew)
            {
                // The newest sample of this name is the one just saved.
                Dictionary<int, SamplesInfo> lSamples;
                // If this second list read fails, lSelectID keeps mSample's own ID and the refresh
                // may select nothing.
                if (mManager.LoadSamplesInfo(out lSamples, out lErrors))
                    foreach (SamplesInfo lInfo in lSamples.Values)
                        if (lInfo.Name == mSample.Name && lInfo.ID > lSelectID)
                            lSelectID = lInfo.ID;
            }
            // Reselecting reloads the sample from the server, so mSample then carries its stored
            // ID and a later Save updates it.
            RefreshList(lSelectID);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            SampleItem lItem = listSamples.SelectedItem as SampleItem;
            if (lItem == null)
                return;
            string lErrors;
            // Even when deletion fails, the sample is dropped from the editor and the list is read
            // again.
            if (!mManager.DeleteSample(lItem.Info.ID, out lErrors))
                MessageBox.Show(this, lErrors, Program.cProgramName);
            mSample = null;
            ShowSample();
            RefreshList(-1);
        }

        /// <summary>
        /// The saved sample's leaves become quota buckets of the survey (its properties' quotas) and
        /// its copy is kept with the survey's instance on the server.
        /// </summary>
        private void btnAssign_Click(object sender, EventArgs e)
        {
            // Only a stored sample (positive ID) can be assigned.
            if (mSample == null || mSample.ID <= 0)
            {
                MessageBox.Show(this, "Save the sample first.", Program.cProgramName);
                return;
            }
            if (mEngine.InstanceID <= 0)
            {
                MessageBox.Show(this, "Save the survey to the server first: the sample is assigned to its instance there.", Program.cProgramName);
                return;
            }
            // The engine is passed along with the instance ID; the buckets that AssignSample adds
            // reach the engine's UserLogic, which the merge below reads.
            if (!mManager.AssignSample(mEngine, mSample, mEngine.InstanceID))
            {
                MessageBox.Show(this, "Could not assign the sample: the shares under each node must add up to 100%, and each quota's condition must compile.", Program.cProgramName);
                return;
            }
            // The survey's quota list takes the buckets the sample added to its logic.
            List<BucketData> lBuckets = new List<BucketData>(mEngine.GetBucketData() ?? new BucketData[0]);
            foreach (BucketData lBucket in mEngine.UserLogic.GetBuckets())
                if (!lBuckets.Exists(b => b.GetID() == lBucket.GetID()))
                    lBuckets.Add(lBucket);
            mEngine.SetBucketData(lBuckets.ToArray());
            MessageBox.Show(this, "The sample's quotas were set on the survey.", Program.cProgramName);
            // Reading the list again lets the entry show its assigned instance.
            RefreshList(mSample.ID);
        }
    }
}
