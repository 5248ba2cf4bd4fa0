/*
 * Wraps a SnappyNode as a ListView row. It copies the node's text and image index once at
 * construction and forwards verb queries and execution to the node.
 */
using System.Windows.Forms;


namespace STG.CommonControls.UI
{
    public class SnappyListItem : ListViewItem
    {
        private SnappyNode mSnappyListNode;

        public SnappyListItem(SnappyNode inSnappyNode)
        {
            mSnappyListNode = inSnappyNode;

            // Text and image are copied only here, so later changes on the node don't show in the
            // row.
            Text = mSnappyListNode.Text;
            this.ImageIndex = mSnappyListNode.ImageIndex;
        }

        public SnappyNode SnappyListNode
        {
            get
            {
                return mSnappyListNode;
            }
        }

        public SnappyNodeVerb[] GetVerbs()
        {
            return mSnappyListNode.GetVerbs();
        }

        public System.Collections.Hashtable GetAvailableVerbs()
        {
            return mSnappyListNode.GetAvailableVerbs();
        }

        public void DoVerb(int ID)
        {
            mSnappyListNode.DoVerb(ID);
        }
    }
}
