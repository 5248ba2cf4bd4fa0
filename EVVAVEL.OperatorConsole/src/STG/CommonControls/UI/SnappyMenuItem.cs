using System;
using System.Windows.Forms;

namespace STG.CommonControls.UI
{
    /// <summary>
    /// Custom Drop down menu item. (Simple VB6 style)
    /// </summary>
    public class SnappyMenuItem : MenuItem
    {
        SnappyNodeVerb mSnappyMenuVerb         = new SnappyNodeVerb(); // SnappyNodeVerb for menu item 
        /// <summary>
        /// Callers read SnappyMenuItemType to tell a node item from a verb submenu item when
        /// handling Click.
        /// </summary>
        eSnappyMenuItemType mSnappyMenuItemType= eSnappyMenuItemType.TreeNode; // Node OR Verb(submenu item). To determine what function to use. 

        /// <summary>
        /// inNodeVerb must not be null, since its Name becomes the menu text; inEventHandler is
        /// attached to Click.
        /// </summary>
        public SnappyMenuItem( SnappyNodeVerb inNodeVerb, EventHandler inEventHandler, eSnappyMenuItemType inSnappyMenuItemType )
        {
            mSnappyMenuVerb = inNodeVerb;
            this.Text = mSnappyMenuVerb.Name;

            this.Click += inEventHandler;
            mSnappyMenuItemType = inSnappyMenuItemType;
        }

        public SnappyNodeVerb SnappyMenuVerb
        {
            get { return mSnappyMenuVerb; }
        }

        public eSnappyMenuItemType SnappyMenuItemType 
        {
            get { return mSnappyMenuItemType; }
        }
       
    }


}
