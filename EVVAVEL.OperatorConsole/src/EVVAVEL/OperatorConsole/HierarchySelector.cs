using System;
using System.Windows.Forms;
using ALVATRA;

namespace EVVAVEL.OperatorConsole
{
    /// <summary>
    /// The location hierarchies of a project as a tree with check boxes (one root per hierarchy, its locations
    /// below), for picking the locations the operations view looks at.
    /// </summary>
    public class HierarchySelector : UserControl
    {
        private TreeView tvHierarchy;

        public HierarchySelector()
        {
            tvHierarchy = new TreeView();
            tvHierarchy.CheckBoxes = true;
            tvHierarchy.Dock = DockStyle.Fill;
            this.Controls.Add(tvHierarchy);
            this.Name = "HierarchySelector";
        }

        /// <summary>Fills the tree with the project's hierarchies; shows an empty tree when they can't be read.</summary>
        public void MyInit(ALVATRAProvider inProv, Guid inProjectID)
        {
            tvHierarchy.BeginUpdate();
            tvHierarchy.Nodes.Clear();
            SOLocationHierarchy[] hierarchies;
            string error;
            if (inProv.GetProjectHierarchyData(inProjectID, true, false, false, out hierarchies, out error) && hierarchies != null)
            {
                foreach (SOLocationHierarchy hierarchy in hierarchies)
                {
                    TreeNode root = tvHierarchy.Nodes.Add(hierarchy.Hierarchy.Name);
                    root.Tag = hierarchy;
                    AddItems(root, hierarchy.Childrens);
                }
            }
            tvHierarchy.EndUpdate();
        }

        private static void AddItems(TreeNode inParent, SOLocationHierarchyDataItem[] inItems)
        {
            if (inItems == null)
            {
                return;
            }
            foreach (SOLocationHierarchyDataItem item in inItems)
            {
                TreeNode node = inParent.Nodes.Add(item.LocationName);
                node.Tag = item;
                AddItems(node, item.Childrens);
            }
        }

        /// <summary>Unchecks every location.</summary>
        public void ClearSelection()
        {
            foreach (TreeNode node in tvHierarchy.Nodes)
            {
                Uncheck(node);
            }
        }

        private static void Uncheck(TreeNode inNode)
        {
            inNode.Checked = false;
            foreach (TreeNode child in inNode.Nodes)
            {
                Uncheck(child);
            }
        }
    }
}
