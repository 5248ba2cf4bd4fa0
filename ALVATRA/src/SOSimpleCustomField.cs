/*
 * Holds a simple custom field as a plain property bag: a name, group and list flags, and a
 * TranTabID. No flag word or wire conversion is involved, and TranTabID starts at 0, not -1.
 */
using System;

namespace ALVATRA
{
    public class SOSimpleCustomField
    {
        public SOSimpleCustomField()
        {

        }

        #region private members
        private string mName;
        
        private bool mIsGroup;
        
        private bool mIsList;

        private int mTranTabID;
        #endregion
                
        #region public properties
        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }
        
        public bool IsGroup
        {
            get { return mIsGroup; }
            set { mIsGroup = value; }
        }

        public bool IsList
        {
            get { return mIsList; }
            set { mIsList = value; }
        }

		public Int32 TranTabID
		{
			get{ return mTranTabID; }
			set{ mTranTabID = value; }
		}
		#endregion
    }
}
