/*
 * One entry of a user hierarchy path: a hierarchy item ID, a location code, a person code and an
 * order, set once in the constructor and exposed read-only. The two static methods copy these four
 * values field for field to and from UserHierarchyDataWire, which SOUserHierarchy uses when
 * converting whole paths.
 */
using SOServices.Services.SOMain;

namespace ALVATRA
{
    public class SOUserHierarchyData
    {
        private int mOrder;
        private int mHierarchyItemID;
        private int mLocationCode;
        private int mPersonCode;

        /// <summary>
        /// Argument order is item ID, location code, person code, then order;
        /// GetSOUserHierarchyData passes the wire fields in that order.
        /// </summary>
        public SOUserHierarchyData(int inHierarchyItemID, int inLocationCode, int inPersonCode, int inOrder)
        {
            this.mHierarchyItemID = inHierarchyItemID;
            this.mLocationCode = inLocationCode;
            this.mPersonCode = inPersonCode;
            this.mOrder = inOrder;
        }

        public int HierarchyItemID { get{return this.mHierarchyItemID;} }
        public int LocationCode{ get{return this.mLocationCode;} }
        public int PersonCode { get{return this.mPersonCode;} }
        public int Order { get{return this.mOrder;} }

        /// <summary>
        /// Builds a new wire object on each call; a null argument throws when its properties are
        /// read.
        /// </summary>
        public static UserHierarchyDataWire GetUserHierarchyDataWire(SOUserHierarchyData inUserHierarchyData)
        {
            UserHierarchyDataWire uhdWire = new UserHierarchyDataWire();

            uhdWire.HierarchyItemID = inUserHierarchyData.HierarchyItemID;
            uhdWire.LocationCode = inUserHierarchyData.LocationCode;
            uhdWire.PersonCode = inUserHierarchyData.PersonCode;
            uhdWire.Order = inUserHierarchyData.Order;

            return uhdWire;
        }

        public static SOUserHierarchyData GetSOUserHierarchyData(UserHierarchyDataWire inUserHierarchyData)
        {
            SOUserHierarchyData soUHD = new SOUserHierarchyData(inUserHierarchyData.HierarchyItemID,
                inUserHierarchyData.LocationCode, inUserHierarchyData.PersonCode, inUserHierarchyData.Order);
            
            return soUHD;
        }
    }
}
