/*
 * Shows a set of favorite tabs as FavoriteBox controls in a three-column table, or a hint panel
 * when there are none. SetFavorites stores the array and rebuilds the display. The tab interface
 * members report the tab as never dirty, always allow it to close and supply no local menus.
 */
using System;
using System.Windows.Forms;

namespace EVVAVEL.OperatorConsole.Favorites
{
    public partial class FavoritesTable : UserControl, TabManager.IInnerTab
    {
        /// <summary>
        /// A null or empty array selects the hint panel instead of the table.
        /// </summary>
        private TALTALORFavorites.FavoriteTab[] mFavoritesTabs;

        public FavoritesTable()
        {
            InitializeComponent();
        }

        public void SetFavorites(TALTALORFavorites.FavoriteTab[] inFavoritesTabs)
        {
            mFavoritesTabs = inFavoritesTabs;
            ShowFavorites();
        }


        /// <summary>
        /// Existing boxes are removed first, so repeated SetFavorites calls replace the boxes
        /// rather than adding to them. Boxes are added in array order.
        /// </summary>
        private void ShowFavorites()
        {
            tblFavorites.Controls.Clear();
            tblFavorites.Visible = false;
            pEmptyfavorites.Visible = false;

            if (mFavoritesTabs != null && mFavoritesTabs.Length > 0)
            {
                tblFavorites.Visible = true;
                FavoriteBox i_Box;
                foreach (TALTALORFavorites.FavoriteTab i_FavTab in mFavoritesTabs)
                {
                    i_Box = new FavoriteBox(i_FavTab);
                    tblFavorites.Controls.Add(i_Box);
                }
            }
            else
            {
                pEmptyfavorites.Visible = true;
            }
        }


        #region IInnerTab Members

        public event EventHandler Dirty_Changed;

        public event EventHandler CloseTab;

        public bool TabClosing()
        {
            return true;
        }

        public void TabClosed()
        {
            
        }

        /// <summary>
        /// The setter ignores its value and the getter is always false, so closing never prompts.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return false;
            }
            set
            {
                
            }
        }

        public System.Windows.Forms.Control GetControl()
        {
            return this;
        }

        public void GetLocalMenus(out System.Windows.Forms.MenuStrip outMenuStrip, out System.Windows.Forms.ToolStrip outToolStrip)
        {
            outMenuStrip = null;
            outToolStrip = null;
        }

        #endregion

        #region ITab Members

        public TabManager.TabData GetTabData()
        {
            // Only the tab type is filled in.
            return new TabManager.TabData() { TabType = TabManager.eTabType.FavoritesTab };
        }

        #endregion
    }
}
