/*
 * A drop-down picker for location hierarchy items. MyInit fills the combo box with wrappers that
 * pair each item with its LocationName, and AddNoFilter can then put a null-valued <NONE> entry at
 * the top. SelectedItem translates between those wrappers and the items themselves. Every
 * selection change in the combo box is passed on as ItemSelectionChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Lorbenix.GenericLib;
using ALVATRA;

namespace EVVAVEL.OperatorConsole
{
    public partial class HierarchyItemValueSelector : UserControl
    {
        /// <summary>
        /// Set by MyInit, and read only while MyInit builds the list.
        /// </summary>
        private SOLocationHierarchy mLocationHierarchy;

        /// <summary>
        /// These attributes keep the property out of the designer's property grid and out of
        /// generated designer code.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SOHierarchyItem SelectedItem
        {
            get
            {
                // Returns null when nothing is selected, and also for the <NONE> entry, whose
                // wrapped value is null.
                ObjectString<SOHierarchyItem> lSelectedItem = cmbItems.SelectedItem as ObjectString<SOHierarchyItem>;
                if (lSelectedItem == null)
                    return null;
                else
                    return lSelectedItem.Value;
            }
            set {
                // Matching uses object.Equals on the wrapped value, so the first matching wrapper
                // wins, and a null value selects a <NONE> entry if one exists.
                foreach (object lEntry in cmbItems.Items)
                {
                    ObjectString<SOHierarchyItem> lWrapped = lEntry as ObjectString<SOHierarchyItem>;
                    if (lWrapped != null && object.Equals(lWrapped.Value, value))
                    {
                        cmbItems.SelectedItem = lEntry;
                        return;
                    }
                }
                // Reached only when no wrapper matched, so the raw value is assigned, and the
                // entries added here are all wrappers.
                cmbItems.SelectedItem = value;
            }
        }

        public HierarchyItemValueSelector()
        {
            this.InitializeComponent();
        }

        public event EventHandler ItemSelectionChanged;

  
        /// <summary>
        /// Example: Items A, B and ExtraItems C list as A, B, C, each shown by its LocationName.
        /// </summary>
        public void MyInit(SOLocationHierarchy inHierarchy)
        {
            this.mLocationHierarchy = inHierarchy;
            List<ObjectString<SOHierarchyItem>> lItems = new List<ObjectString<SOHierarchyItem>>();
            foreach (SOHierarchyItem lItem in this.mLocationHierarchy.Hierarchy.Items)
            {
                lItems.Add(new ObjectString<SOHierarchyItem>(lItem, lItem.LocationName));
            }
            foreach (SOHierarchyItem lItem in this.mLocationHierarchy.Hierarchy.ExtraItems)
            {
                lItems.Add(new ObjectString<SOHierarchyItem>(lItem, lItem.LocationName));
            }
            // Clearing drops any <NONE> entry, so AddNoFilter has to be called after MyInit.
            // Regular items are listed before extra items.
            this.cmbItems.Items.Clear();
            this.cmbItems.Items.AddRange(lItems.ToArray());
        }

        private void cmbItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The sender passed on is this control, not the combo box.
            if (this.ItemSelectionChanged != null)
                this.ItemSelectionChanged(this, EventArgs.Empty);
        }

        public void AddNoFilter()
        {
            // Selecting index 0 raises ItemSelectionChanged. Each call inserts another <NONE>
            // entry.
            cmbItems.Items.Insert(0, new ObjectString<SOHierarchyItem>(null, "<NONE>"));
            cmbItems.SelectedIndex = 0;
        }

    }
}
