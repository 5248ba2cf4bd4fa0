using System.Windows.Forms;

namespace STG.CommonControls.UI
{
	/// <summary>
	/// The right pane's list: shows the children of the selected tree node, one row per node.
	/// </summary>
	public class SnappyListView : ListView
	{
		public SnappyListView()
		{
			View = View.Details;
			Dock = DockStyle.Fill;
			FullRowSelect = true;
			Columns.Add("Name", 300);
		}

		public void Fill(TreeNodeCollection inNodes)
		{
			BeginUpdate();
			try
			{
				Items.Clear();
				SmallImageList = (inNodes.Count > 0 && inNodes[0].TreeView != null) ? inNodes[0].TreeView.ImageList : null;
				foreach (TreeNode node in inNodes)
				{
					ListViewItem item = new ListViewItem(node.Text, node.ImageIndex);
					item.Tag = node;
					Items.Add(item);
				}
			}
			finally
			{
				EndUpdate();
			}
		}
	}
}
