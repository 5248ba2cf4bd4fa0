/*
 * Holds one location store's ID, name and description, copied from a subject-store StoreDesc when
 * the object is built. Each value can be changed afterwards through its property without touching
 * the source description.
 */
namespace EVVAVEL.OperatorConsole.BaseObjects
{
    public class LocationStore
    {
        private int mID;
        private string mName;
        private string mDescription;
        public LocationStore(SurveyToGo.WebServices.Services.STGSubjStore.StoreDesc inLocation)
        {
            mID = inLocation.storeID;
            mName = inLocation.storeName;
            mDescription = inLocation.Description;
        }
        public int ID
        {
            set { mID = value; }
            get { return mID; }
        }
        public string Name
        {
            set { mName = value; }
            get { return mName; }
        }
        public string Description
        {
            set { mDescription = value; }
            get { return mDescription; }
        }
    }
}
