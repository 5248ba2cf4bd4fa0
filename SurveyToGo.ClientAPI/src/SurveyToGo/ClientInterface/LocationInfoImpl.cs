/*
 * Holds a location store ID and the location IDs given at construction and exposes both through
 * ILocationInfo as read-only properties. The array is returned as given, not copied.
 */
namespace SurveyToGo.ClientInterface
{
    public class LocationInfoImpl : ILocationInfo
    {
        int mLocationStoreID;
        int[] mLocationIDs;

        public LocationInfoImpl(int inLocStoreID, int[] inLocIDs)
        {
            mLocationStoreID = inLocStoreID;
            mLocationIDs = inLocIDs;
        }

        public int LocationStoreID
        {
            get { return mLocationStoreID; }
        }
        public int[] LocationIDs
        {
            get { return mLocationIDs; }
        }
    }
}
