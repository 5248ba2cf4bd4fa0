/*
 * Records which parts of a hierarchy a user or group may see, as a list of paths, each a list of
 * per-level entries. The two static methods convert to and from the service wire form, turning
 * each path into an array of wire entries and each entry through SOUserHierarchyData's converters.
 */
using System.Collections.Generic;

using SOServices.Services.SOMain;


namespace ALVATRA
{
	public class SOUserHierarchy
	{
		private int mHierarchyID;
		private string mUserID;
		private bool mIsGroup;
		private List<List<SOUserHierarchyData>> mUserHierarchies = new List<List<SOUserHierarchyData>>();

		public SOUserHierarchy(int inHierarchyID, string inUserID, bool inIsGroup)
		{
			this.mHierarchyID = inHierarchyID;
			this.mUserID = inUserID;
			this.mIsGroup = inIsGroup;
		}

		public int HierarchyID { get { return this.mHierarchyID; } }
		public string UserId { get { return this.mUserID; } }
		public bool IsGroup { get { return this.mIsGroup; } }
        /// <summary>
        /// Returns a new array of the inner lists; the lists themselves are shared, so changing one
        /// changes this object.
        /// </summary>
        public List<SOUserHierarchyData>[] UserHierarchies { get { return this.mUserHierarchies.ToArray(); } }

        /// <summary>
        /// Copies the entries into a new list, so later changes to the caller's array do not affect
        /// the stored path.
        /// </summary>
        public void AddHierarchyData(SOUserHierarchyData[] inHierarchyData)
        {
            this.mUserHierarchies.Add(new List<SOUserHierarchyData>(inHierarchyData));
        }

        public static UserHierarchyWire GetUserHierarchyWire(SOUserHierarchy inUserHierarchy)
        {
            UserHierarchyWire uhWire = new UserHierarchyWire();
            uhWire.HierarchyId = inUserHierarchy.HierarchyID;
            uhWire.UserID = inUserHierarchy.UserId;
            uhWire.IsGroup = inUserHierarchy.IsGroup;

            List<UserHierarchyDataWire[]> l = new List<UserHierarchyDataWire[]>();
            List<UserHierarchyDataWire> l1;
            foreach (List<SOUserHierarchyData> l2 in inUserHierarchy.UserHierarchies)
            {
                l1 = new List<UserHierarchyDataWire>();
                foreach (SOUserHierarchyData soUHData in l2)
                {
                    l1.Add(SOUserHierarchyData.GetUserHierarchyDataWire(soUHData));
                }
                l.Add(l1.ToArray());
            }
            uhWire.Hierarchies = l.ToArray();
            
            return uhWire;
        }

        public static SOUserHierarchy GetSOUserHierarchy(UserHierarchyWire inUserHierarchy)
        {
            SOUserHierarchy soUH = new SOUserHierarchy(inUserHierarchy.HierarchyId, inUserHierarchy.UserID, inUserHierarchy.IsGroup);

            List<SOUserHierarchyData> lSoUHD = new List<SOUserHierarchyData>();
            // A null Hierarchies on the wire makes this foreach throw.
            foreach (UserHierarchyDataWire[] hds in inUserHierarchy.Hierarchies)
            {
                // Reusing one list is harmless because AddHierarchyData copies the array made from
                // it.
                lSoUHD.Clear();
                foreach (UserHierarchyDataWire hdw in hds)
                {
                    lSoUHD.Add(SOUserHierarchyData.GetSOUserHierarchyData(hdw));
                }
                soUH.AddHierarchyData(lSoUHD.ToArray());
            }
            
            return soUH;
        }
	}
}
