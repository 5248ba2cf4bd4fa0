/*
 * Fills a TreeView from a sampling tree. RenderTree clears the view and adds a root labelled with
 * the sample name and size, then RenderNodes recursively adds one tree node per child sample node.
 * Child nodes flagged for too small a count, too small a percent or bad children are painted red,
 * while the root is painted red only for bad children. Each sample node gets its tree node's
 * FullPath stored as ExternalIndex, which links the model to its place in the view. Both methods
 * catch every exception and report the outcome as a bool.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using SurveyToGo.Builder.Samples;

namespace SurveyToGo.Builder.Panels {
    using STGNode = SurveyToGo.Builder.Samples.STGNode;
    /// <summary>
    /// Utility class to render sampling tree 
    /// </summary>
    internal class TreeHelper {
        //
        // Constant Section
        //
        private const string kTreeSampleName = "{0} (N:{1})";
        private const string kNodeDefaultName = "New Node";
        /// <summary>
        /// Child label built from name, percent and real count: for example "Male", 40 and 12 give
        /// "Male (40%|12)".
        /// </summary>
        private const string kNodeName = "{0} ({1}%|{2})";



        public bool RenderTree(STGSample inSample, string inSampleName, TreeView inTreeView) {
            bool aSuccess = false;

            try {
                if (inSample != null) {
                    inTreeView.Nodes.Clear();

                    // With the name "Wave1" and a sample size of 300, the root label reads "Wave1
                    // (N:300)".
                    TreeNode aTreeNodeMain = new TreeNode(string.Format(kTreeSampleName, inSampleName, inSample.SampleSize), 0, 0);
                    if (inSample.Root.BadChildren) {
                        aTreeNodeMain.BackColor = Color.Red;
                    }
                    inTreeView.Nodes.Add(aTreeNodeMain);

                    // Get the external index 
                    inSample.Root.ExternalIndex = aTreeNodeMain.FullPath;
                    // The root's Name is overwritten with the display name passed in, so it
                    // matches the label.
                    inSample.Root.Name = inSampleName;

                    aSuccess = this.RenderNodes(aTreeNodeMain, inSample.Root);
                }

            }
            catch (Exception aException) {
                aException.ToString();
            }

            return aSuccess;

        }

        private bool RenderNodes(TreeNode inTreeNode, STGNode inNode) {
            bool aSuccess = false;
            TreeNode aNewNode = null;

            try {

                foreach (STGNode aNode in inNode.Children) {
                    // Sweet to look at
                    //
                    aNewNode = new TreeNode(string.Format(kNodeName, aNode.Name, aNode.Percent, aNode.RealCount), 0, 0);

                    // Unsweet to look at
                    //
                    if (aNode.HasTooLittle || aNode.PercentTooLittle || aNode.BadChildren) {
                        aNewNode.BackColor = Color.Red;
                    }
                    inTreeNode.Nodes.Add(aNewNode);
                    // The parent is expanded after each child is added, so every rendered level is
                    // shown open.
                    inTreeNode.Expand();

                    // Get the external index 
                    aNode.ExternalIndex = aNewNode.FullPath;
                    // The recursive result is ignored, so this level still returns true even if an
                    // exception stopped a deeper level.
                    this.RenderNodes(aNewNode, aNode);

                }
                aSuccess = true;
            }
            catch (Exception aException) {
                aException.ToString();
            }

            return aSuccess;
        }
    }
}
