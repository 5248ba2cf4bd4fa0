/*
 * Gives the console one entry point for hierarchy and location work over two back ends taken at
 * construction. Hierarchy create, update, delete, load and project-assignment calls go straight to
 * the ALVATRA provider. The SurveyToGo API taken from that same provider serves location stores,
 * their data tables and column changes through its subject store service. The location methods
 * report through a bool result plus an error string: they catch exceptions and return the
 * exception text instead of throwing. SaveHierarchyItemProperties only edits the given item in
 * memory and makes no back-end call itself.
 */
using System;
using System.Collections.Generic;
using System.Data;

using SurveyToGo.WebServices.Services;
using STGSubjStore = SurveyToGo.WebServices.Services.STGSubjStore;
using ALVATRA;
using ViewItems = EVVAVEL.OperatorConsole.ViewItems;
using BaseObjects = EVVAVEL.OperatorConsole.BaseObjects;

namespace EVVAVEL.OperatorConsole
{
    class HierarchyManager
    {
        /// <summary>
        /// Placeholder a column chooser shows when nothing is chosen. SaveHierarchyItemProperties
        /// stores an empty string instead of this text, matching it case-insensitively.
        /// </summary>
        private const string kEmptyColumn = "<Choose Column>";

        private ALVATRA.ALVATRAProvider mALVATRA;
        private SurveyToGo.ClientAPI.APIProvider mSTGAPI;
        #region Constructors
        public HierarchyManager(ALVATRA.ALVATRAProvider inALVATRA)
        {
            mALVATRA = inALVATRA;
            // The cast to the concrete APIProvider is needed because the location methods use its
            // STGSubjStoreService. A provider whose STGAPI has another type makes this constructor
            // throw InvalidCastException.
            mSTGAPI = (SurveyToGo.ClientAPI.APIProvider)inALVATRA.STGAPI;
        }
        #endregion
        #region Public Methods
        public bool AddHierarchy(Guid inClientId, string inHierarchyName, string inHierarchyDesc, out ALVATRA.SOHierarchy outHierarchy, out string outErrors)
        {
            return mALVATRA.AddHierarchy(inClientId, inHierarchyName, inHierarchyDesc, out outHierarchy, out outErrors);
        }
        /// <summary>
        /// Builds a LocationStore for each store the service returns for store type 1. A null reply
        /// still succeeds and gives an empty array. Any exception leaves outLocations null, returns
        /// false and puts the exception text in outErrors.
        /// </summary>
        public bool GetLocations(out EVVAVEL.OperatorConsole.BaseObjects.LocationStore[] outLocations, out string outErrors)
        {
            bool bRes = false;
            List<EVVAVEL.OperatorConsole.BaseObjects.LocationStore> locationsList = new List<EVVAVEL.OperatorConsole.BaseObjects.LocationStore>();
            outLocations = null;
            outErrors = String.Empty;
            try
            {
                STGSubjStore.StoreDesc[] storeDescs = mSTGAPI.STGSubjStoreService.GetStoresByType(1);//get locations stores
                if (storeDescs != null)
                {
                    foreach (STGSubjStore.StoreDesc storeDesc in storeDescs)
                    {
                        locationsList.Add(new EVVAVEL.OperatorConsole.BaseObjects.LocationStore(storeDesc));
                    }
                }
                outLocations = locationsList.ToArray();
                bRes = true;
            }
            catch (Exception ex)
            {
                outErrors = ex.ToString();
            }
            return bRes;
        }
        /// <summary>
        /// Works in two steps: ALVATRA supplies the IDs of the client's locations, then the subject
        /// store service resolves those IDs to type 1 store descriptions. A null or empty ID list
        /// skips the store call, and it or a null reply still succeeds with an empty array. If
        /// ALVATRA reports failure, its own error text is overwritten by a fixed message.
        /// </summary>
        public bool GetClientLocations(Guid inClientID, out EVVAVEL.OperatorConsole.BaseObjects.LocationStore[] outLocations, out string outErrors)
        {
            bool bRes = false;
            int[] locationsIDs = null;
            List<EVVAVEL.OperatorConsole.BaseObjects.LocationStore> locationsList = new List<EVVAVEL.OperatorConsole.BaseObjects.LocationStore>();
            outErrors = String.Empty;
            outLocations = null;
            try
            {
                // On success, outErrors keeps whatever text ALVATRA wrote into it.
                if (mALVATRA.GetClientLocationIDs(inClientID, out locationsIDs, out outErrors))
                {
                    if (locationsIDs != null)
                    {
                        if (locationsIDs.Length > 0)
                        {
                            STGSubjStore.StoreDesc[] storeDescs = mSTGAPI.STGSubjStoreService.GetStoresByIDs(1, locationsIDs);
                            if (storeDescs != null)
                            {
                                foreach (STGSubjStore.StoreDesc storeDesc in storeDescs)
                                {
                                    locationsList.Add(new EVVAVEL.OperatorConsole.BaseObjects.LocationStore(storeDesc));
                                }
                            }
                        }
                    }
                    outLocations = locationsList.ToArray();
                    bRes = true;
                }
                else
                {
                    outErrors = "Fail to get the locations of the client";
                }
            }
            catch (Exception ex)
            {
                outErrors = ex.ToString();
            }
            return bRes;
        }
        /// <summary>
        /// Fetches the store's top-level data with template type 3 and returns the first table
        /// only. A null data set, or one with no tables, returns false with a fixed message.
        /// </summary>
        public bool GetLocationTemplate(int inStoreId, out System.Data.DataTable outLocationtable, out string outErrors)
        {
            const int kHierarchyTemplateType = 3;
            bool bRes = false;
            outErrors = String.Empty;
            outLocationtable = null;
            try
            {
                DataSet locationDS = mSTGAPI.STGSubjStoreService.GetDataForSubjectTop(inStoreId, kHierarchyTemplateType, null);
                if (locationDS != null && locationDS.Tables != null && locationDS.Tables.Count > 0)
                {
                    outLocationtable = locationDS.Tables[0];
                    bRes = true;
                }
                else
                {
                    outErrors = "Can not get location table";
                }
            }
            catch (Exception ex)
            {
                outErrors = ex.ToString();
            }
            return bRes;
        }
        /// <summary>
        /// Follows the same contract as GetLocationTemplate, but reads one location store's data by
        /// ID and again returns only its first table.
        /// </summary>
        public bool GetLocationData(int inLocationID, out System.Data.DataTable outLocationtable, out string outErrors)
        {
            bool bRes = false;
            outErrors = String.Empty;
            outLocationtable = null;
            try
            {
                DataSet locationDS = mSTGAPI.STGSubjStoreService.GetData(inLocationID);
                if (locationDS != null && locationDS.Tables != null && locationDS.Tables.Count > 0)
                {
                    outLocationtable = locationDS.Tables[0];
                    bRes = true;
                }
                else
                {
                    outErrors = "Can not get location table";
                }
            }
            catch (Exception ex)
            {
                outErrors = ex.ToString();
            }
            return bRes;
        }
        /// <summary>
        /// Copies the name, description and person title onto the item. Each column argument that
        /// equals the placeholder in any case becomes an empty string; for example "&lt;choose
        /// column&gt;" becomes "" while "City" is kept. A null column argument compares unequal to
        /// the placeholder, so it is stored as null, not as an empty string. The method returns
        /// true in every case where it completes.
        /// </summary>
        public bool SaveHierarchyItemProperties(SOHierarchyItem inItem, string inName, string inDesc, string inLocNameCol, string inLocValCol, string inPersonTitle, string inPersonNameCol, string inPersonValCol)
        {
            bool bRes = false;


            inItem.LocationName = inName;
            inItem.Description = inDesc;
            inItem.PersonName = inPersonTitle;

            inItem.LocationNameCol = String.Compare(inLocNameCol, kEmptyColumn, true) == 0 ? String.Empty : inLocNameCol;
            inItem.LocationValueCol = String.Compare(inLocValCol, kEmptyColumn, true) == 0 ? String.Empty : inLocValCol;
            inItem.PersonNameCol = String.Compare(inPersonNameCol, kEmptyColumn, true) == 0 ? String.Empty : inPersonNameCol;
            inItem.PersonValueCol = String.Compare(inPersonValCol, kEmptyColumn, true) == 0 ? String.Empty : inPersonValCol;
            bRes = true;
            return bRes;
        }
        public bool UpdateHierarchy(SOHierarchy inHierarchy, out string outErrors)
        {
            return mALVATRA.UpdateHierarchy(inHierarchy, out outErrors);
        }
        public bool GetLocationHierarchy(SOHierarchy inHierarchy, out SOLocationHierarchy outLocationHierarchy, out string outErrors)
        {
            return mALVATRA.LoadLocationHierarchy(inHierarchy, out outLocationHierarchy, out outErrors);
        }
        public bool DeleteHierarchy(int inHierarchyID, out string outErrors)
        {
            return mALVATRA.DeleteHierarchy(inHierarchyID, out outErrors);
        }
        public bool UpdateFullHierarchyTables(SOHierarchy inHierarchy, out string outErrors)
        {
            return mALVATRA.UpdateFullHierarchyTables(inHierarchy, out outErrors);
        }
        public bool UpdateHierarchyTables(int inHierarchyID, out string outErrors)
        {
            return mALVATRA.UpdateHierarchyTables(inHierarchyID, out outErrors);
        }
        /// <summary>
        /// Wraps the single ID in a one-element array so both overloads end in
        /// SetProjectHierarchies.
        /// </summary>
        public bool SetProjectHierarchy(Guid inProjectID, int inHierarchyID, out string outErrors)
        {
            int[] hierarchyIDArray = new int[] { inHierarchyID };
            return SetProjectHierarchy(inProjectID, hierarchyIDArray, out outErrors);
        }
        public bool SetProjectHierarchy(Guid inProjectID, int[] inHierarchyIDs, out string outErrors)
        {
            return mALVATRA.SetProjectHierarchies(inProjectID, inHierarchyIDs, out outErrors);
        }
        /// <summary>
        /// Serialises the header items to XML and asks the subject store service to alter the
        /// location's store with them. Success is the service's own answer; a false answer leaves
        /// outErrors empty.
        /// </summary>
        public bool InsShadowColumns(int inLocationID,SurveyToGo.SubjectStore.SubjStoreInterface.HeaderItem[] inItems, out string outErrors)
        {
            bool bRes = false;
            // The current timeout is saved so the finally block can restore it whether the call
            // succeeds, returns false or throws. Without that, later calls on the shared service
            // would keep the 600000 value.
            int timeout = mSTGAPI.STGSubjStoreService.Timeout;
            outErrors = String.Empty;
            try
            {
                string inHeaderItemXML = SurveyToGo.SubjectStore.SubjStoreInterface.HeaderItem.ToXML(inItems);
                mSTGAPI.STGSubjStoreService.Timeout = 600000;
                bRes = mSTGAPI.STGSubjStoreService.AlterSubjectStore(inLocationID, inHeaderItemXML);
            }
            catch(Exception ex)
            {
                outErrors = ex.ToString();
            }
            finally
            {
                mSTGAPI.STGSubjStoreService.Timeout = timeout;
            }
            return bRes;
        }
        #endregion
    }
}
