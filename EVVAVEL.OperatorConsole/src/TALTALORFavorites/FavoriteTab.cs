/*
 * Holds one saved favorite tab: the owning user's ID, a display title, image bytes, a
 * TabManager.TabData snapshot, and a Guid by which the favorites list finds the entry to remove or
 * rename.
 */
using System;
using System.Xml.Serialization;
using System.Drawing;

namespace TALTALORFavorites
{
    public class FavoriteTab
    {
        private Guid mID;
        private string mTitle;
        private byte[] mImage;
        private EVVAVEL.OperatorConsole.TabManager.TabData mTabData;
        private string mUserID;

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor; here mID stays Guid.Empty until
        /// the ID setter restores the stored value.
        /// </summary>
        public FavoriteTab()
        {
        }

        public FavoriteTab(
            string inUserID,
            string inTitle,
            EVVAVEL.OperatorConsole.TabManager.TabData inTabData,
            byte[] inImage)
        {
            mUserID = inUserID;
            mTitle = inTitle;
            mTabData = inTabData;
            mImage = inImage;
            // Each new favorite gets a fresh Guid, so favorites with equal titles and data stay
            // distinct to RemoveTab and RenameTab.
            mID = Guid.NewGuid();
        }

        #region public properties
        public string UserID
        {
            get { return mUserID; }
            set { mUserID = value; }
        }

        public EVVAVEL.OperatorConsole.TabManager.TabData TabData
        {
            get { return mTabData; }
            set { mTabData = value; }
        }

        public byte[] Image
        {
            get { return mImage; }
            set { mImage = value; }
        }

        public string Title
        {
            get
            {
                return mTitle;
            }
            set
            {
                mTitle = value;
            }
        }

        public Guid ID
        {
            get
            {
                return mID;
            }
            set 
            { 
                mID = value; 
            }
        }
        #endregion
    }
}
