/*
 * Keeps the favorite tabs that XmlSerializer writes and reads under a TALTALORFavorites root
 * element, and lets callers add, remove and rename them. Tabs are found by their Guid ID, and the
 * Tabs array is copied from and into the list.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace TALTALORFavorites
{
	#region TALTALORFavoritesData	
	[System.Xml.Serialization.XmlRootAttribute("TALTALORFavorites", Namespace="", IsNullable=false)]
	[Serializable()]
    public class TALTALORFavoritesData 
    {
        private List<FavoriteTab> mTabs = new List<FavoriteTab>();
        /// <summary>
        /// XmlSerializer reads an array property by setting it whole, so each load replaces the
        /// list; mTabs starts empty until this runs.
        /// </summary>
        public FavoriteTab[] Tabs
        {
            set
            {
                mTabs = new List < FavoriteTab >(value);
            }
            get
            {
                // ToArray makes a new array on each read, so replacing its elements leaves mTabs
                // unchanged, though the FavoriteTab objects themselves are shared.
                return mTabs.ToArray();
            }
        }

        public void AddTab(FavoriteTab inTab)
        {
            mTabs.Add(inTab);
        }

        public void AddTab(
            string inUserID,
            string inTitle,
            EVVAVEL.OperatorConsole.TabManager.TabData inTabData,
            byte[] inImage)
        {
            mTabs.Add(new FavoriteTab(inUserID, inTitle, inTabData, inImage));
        }

        public void RemoveTab(Guid inTabID)
        {
            // -1 means no match; an unknown ID leaves the list as it is, and only the first tab
            // with that ID is removed.
            int ind = -1;
            if (mTabs != null)
            {
                for (int t = 0; t < mTabs.Count; t++)
                {
                    if (mTabs[t].ID == inTabID)
                    {
                        ind = t;
                        break;
                    }
                }
            }
            if (ind != -1)
            {
                mTabs.RemoveAt(ind);
            }
        }

        public void RenameTab(Guid inTabID, string inNewTitle)
        {
            if (mTabs != null)
            {
                for (int t = 0; t < mTabs.Count; t++)
                {
                    if (mTabs[t].ID == inTabID)
                    {
                        mTabs[t].Title = inNewTitle;
                        // Stops at the first match; an unknown ID renames nothing.
                        break;
                    }
                }
            }
        }
    }
	#endregion
}
