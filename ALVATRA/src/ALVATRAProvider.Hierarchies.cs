/*
 * Wraps hierarchy, location, subject-data and client operations for ALVATRAProvider. It calls the
 * SOMainService web service and the SurveyToGo API held in mSTGAPI and STGAPI, and turns wire
 * objects into SOHierarchy, SOProject, SOLocation and related objects. Most methods return a
 * Boolean, reset their out values first, and turn any exception into the error string with
 * e.ToString(); several fall back to SOMainService.AuthInfoHeaderValue.ErrorMessage when a service
 * call fails without text. The Int32-ID overloads load the full hierarchy through GetHierarchy
 * with loading on, then delegate to the SOHierarchy overload. Table rebuilds read grouped rows
 * from the location subject store named by a hierarchy's LocationId, build an SOLocationHierarchy,
 * and send translation tables and hierarchy data back to SOMainService, while
 * CopyLocationAndHierarchies chains a store copy, client registration, hierarchy recreation, table
 * rebuild and notification remapping, stopping at the first failing step.
 */
using System;
using System.Data;
using System.Collections.Generic;
using SOServices;
using SOServices.Services;

namespace ALVATRA
{
    public partial class ALVATRAProvider
    {
        /// <summary>
        /// Reads subject execution rows for the caller's result filter into outTable. Returns true
        /// only when filter creation and GetSubjectExecutionData complete without throwing; on an
        /// exception outTable stays null and outError holds the full exception text, stack trace
        /// included.
        /// </summary>
        public Boolean GetSubjectData(SurveyToGo.ClientInterface.Surveys.IResultFilter inResultFilter, out DataTable outTable, out String outError)
        {
            Boolean lresult = false;
            outTable = null;
            outError = null;
            try
            {
                // The survey filter is passed on as created, with none of its properties set, so
                // the rows selected depend on that filter's defaults together with inResultFilter.
                SurveyToGo.ClientInterface.Surveys.ISurveyFilter lSurveyFilter = (SurveyToGo.ClientInterface.Surveys.ISurveyFilter)mSTGAPI.CreateFilter(SurveyToGo.ClientInterface.Base.eFilterType.eftSurvey);
                outTable = mSTGAPI.GetSubjectExecutionData(lSurveyFilter, inResultFilter);
                lresult = true;
            }
            catch (Exception e)
            {
                outError = e.ToString();
            }
            return lresult;
        }

        public Boolean GetClientSubjectData(Guid inProjectID, DateTime inStart, DateTime inEnd, SurveyToGo.ClientInterface.eSubjectStatus inStatus, out DataTable outTable, out String outError)
        {
            outTable = null;
            outError = null;
            return false;
        }

        /// <summary>
        /// Collects the SurveyToGo survey IDs linked to an SO project, then reads their subject
        /// execution data limited by submit date, subject status, subject IDs and user IDs. Both
        /// filters are local and built fresh on each call.
        /// </summary>
        public Boolean GetProjectSubjectData(Guid inProjectID,
                                                DateTime inStart,
                                                DateTime inEnd,
                                                SurveyToGo.ClientInterface.eSubjectStatus[] inStatus,
                                                Int32[] inSubjectIDs,
                                                String[] inUserIDs,
                                                out DataTable outTable,
                                                out String outError)
        {
            Boolean lresult = false;
            Guid[] lSTGSurveyIDs = null;
            outTable = null;
            outError = null;
            try
            {
                SOServices.Services.SOMain.SOSurveyWire[] lSurveys = null;
                // When the project's surveys cannot be read, the method returns false with that
                // service's error text, outTable stays null and no SurveyToGo call is made.
                if (SOMainService.GetSOSurveysByProjectID(inProjectID, out lSurveys, out outError))
                {
                    // Each SO survey contributes its STGSurveyID in the same order; a project with
                    // three linked surveys gives a three-element Guid array. An empty survey list
                    // gives an empty ID array, and what the filter then matches is decided by
                    // GetSubjectExecutionData.
                    lSTGSurveyIDs = new Guid[lSurveys.Length];
                    for (Int32 i = 0; i < lSurveys.Length; i++)
                        lSTGSurveyIDs[i] = lSurveys[i].STGSurveyID;
                    SurveyToGo.ClientInterface.Surveys.ISurveyFilter lSurveyFilter = (SurveyToGo.ClientInterface.Surveys.ISurveyFilter)mSTGAPI.CreateFilter(SurveyToGo.ClientInterface.Base.eFilterType.eftSurvey);
                    SurveyToGo.ClientInterface.Surveys.IResultFilter lResultFilter = (SurveyToGo.ClientInterface.Surveys.IResultFilter)mSTGAPI.CreateFilter(SurveyToGo.ClientInterface.Base.eFilterType.eftResults);
                    // Surveys marked deleted are excluded, whatever the caller passes.
                    lSurveyFilter.Deleted = SurveyToGo.ClientInterface.eFilter.No;
                    lSurveyFilter.SurveyIDs = lSTGSurveyIDs;
                    // The date range and the three arrays are passed through unchanged, so a null
                    // array reaches the result filter as null.
                    lResultFilter.SubmitDateStart = inStart;
                    lResultFilter.SubmitDateEnd = inEnd;
                    lResultFilter.SubjectStatus = inStatus;
                    lResultFilter.SubjectIDs = inSubjectIDs;
                    lResultFilter.UsersIDs = inUserIDs;

                    // Both filters go to a single GetSubjectExecutionData call; true means the
                    // call returned, even when the table it gave is empty.
                    outTable = mSTGAPI.GetSubjectExecutionData(lSurveyFilter, lResultFilter);
                    lresult = true;
                }
            }
            catch (Exception e)
            {
                outError = e.ToString();
            }
            return lresult;
        }

        /// <summary>
        /// Resolves a project's hierarchy IDs through SOMainService and loads them in one batch
        /// through the Int32[] overload of GetHierarchies; inFullLoad is handed on as that
        /// overload's load flag.
        /// </summary>
        public Boolean GetProjectHierarchies(Guid inProjectID, Boolean inFullLoad, out SOHierarchy[] outHierarchies, out String outError)
        {
            Boolean lresult = false;
            Int32[] lHierarchyIDs = null;
            outHierarchies = null;
            outError = String.Empty;
            try
            {
                if (SOMainService.GetProjectHierarchyIDs(inProjectID, out lHierarchyIDs, out outError))
                {
                    // The result and the error text come from GetHierarchies; when
                    // GetProjectHierarchyIDs fails, its own error text is returned with false and
                    // no hierarchies are loaded.
                    lresult = GetHierarchies(lHierarchyIDs, inFullLoad, out outHierarchies, out outError);
                }
            }
            catch (Exception e)
            {
                outError = e.ToString();
            }
            return lresult;
        }

        /// <summary>
        /// Lists the SO projects attached to one hierarchy, converting each wire object with
        /// SOProject.GetSOProject in the order the service returns them.
        /// </summary>
        public Boolean GetProjectsByhierarchy(Int32 inHierarchyID, out SOProject[] outProjects, out String outErrors)
        {
            Boolean lresult = false;
            outProjects = null;
            outErrors = String.Empty;
            try
            {
                SOServices.Services.SOMain.SOProjectWire[] projects;

                if (SOMainService.GetProjectsByHierarchy(inHierarchyID, out projects, out outErrors))
                {
                    // A successful call that returns no array still gives true, with outProjects
                    // left null, so callers need to check for null as well as the Boolean.
                    if (projects != null)
                    {
                        outProjects = new SOProject[projects.Length];
                        for (Int32 i = 0; i < projects.Length; i++)
                        {
                            outProjects[i] = SOProject.GetSOProject(projects[i]);
                        }
                    }
                    lresult = true;
                }
            }
            catch (Exception e)
            {
                outErrors = e.ToString();
            }
            return lresult;
        }

        /// <summary>
        /// Sends the project's hierarchy ID list to SOMainService and returns its result. The
        /// service's error text is passed through as is, with no fallback to the auth header
        /// message.
        /// </summary>
        public Boolean SetProjectHierarchies(Guid inProjectID, Int32[] inHierarchies, out String outError)
        {
            Boolean lresult = false;
            outError = String.Empty;
            try
            {
                if (SOMainService.SetProjectHierarchies(inProjectID, inHierarchies, out outError))
                {
                    lresult = true;
                }
            }
            catch (Exception e)
            {
                outError = e.ToString();
            }
            return lresult;
        }

        /// <summary>
        /// Loads one hierarchy by ID through the batch call GetHierarchiesByIDs, with inLoad passed
        /// as the service's load flag. Many methods in this file start with this call and pass true
        /// so that the hierarchy arrives with its items.
        /// </summary>
        public Boolean GetHierarchy(Int32 inHierarchyID, Boolean inLoad, out SOHierarchy outHierarchy, out String outError)
        {
            Boolean lresult = false;
            outHierarchy = null;
            outError = String.Empty;
            try
            {
                SOServices.Services.SOMain.HierarchyWire[] hierarchies = null;
                // A one-element array lets the single lookup reuse the batch service call.
                Int32[] hierarchyIDs = { inHierarchyID };
                if (SOMainService.GetHierarchiesByIDs(hierarchyIDs, inLoad, out hierarchies, out outError))
                {
                    // Only the first returned element is used. If the service succeeds but returns
                    // an empty array, indexing it throws, and the catch turns that into false with
                    // the exception text.
                    outHierarchy = SOHierarchy.getSOHierarchy(hierarchies[0]);
                    lresult = true;
                }
                else if (outError == String.Empty)
                {
                    // The auth header message is used only when the service left outError exactly
                    // equal to String.Empty; a null error is returned as null.
                    outError = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception e)
            {
                outError = e.ToString();
            }
            return lresult;
        }

        /// <summary>
        /// Loads all hierarchies of a client, converting each wire object with
        /// SOHierarchy.getSOHierarchy in the order the service returns them. Error handling matches
        /// GetHierarchy.
        /// </summary>
        public Boolean GetHierarchies(Guid inClientID, Boolean inLoad, out SOHierarchy[] outHierarchies, out String outError)
        {
            Boolean lresult = false;
            outHierarchies = null;
            outError = String.Empty;
            try
            {
                SOServices.Services.SOMain.HierarchyWire[] hierarchies = null;
                if (SOMainService.GetHierarchies(inClientID, inLoad, out hierarchies, out outError))
                {
                    outHierarchies = new SOHierarchy[hierarchies.Length];
                    for (Int32 i = 0; i < hierarchies.Length; i++)
                        outHierarchies[i] = SOHierarchy.getSOHierarchy(hierarchies[i]);
                    lresult = true;
                }
                else if (outError == String.Empty)
                {
                    outError = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception e)
            {
                outError = e.ToString();
            }
            return lresult;
        }

        /// <summary>
        /// Same as the client overload, but the service also filters the client's hierarchies by
        /// location ID.
        /// </summary>
        public Boolean GetHierarchies(Int32 inLocationID, Guid inClientID, Boolean inLoad, out SOHierarchy[] outHierarchies, out String outError)
        {
            Boolean lresult = false;
            outHierarchies = null;
            outError = String.Empty;
            try
            {
                SOServices.Services.SOMain.HierarchyWire[] hierarchies = null;
                if (SOMainService.GetHierarchiesLocation(inLocationID, inClientID, inLoad, out hierarchies, out outError))
                {
                    outHierarchies = new SOHierarchy[hierarchies.Length];
                    for (Int32 i = 0; i < hierarchies.Length; i++)
                        outHierarchies[i] = SOHierarchy.getSOHierarchy(hierarchies[i]);
                    lresult = true;
                }
                else if (outError == String.Empty)
                {
                    outError = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception e)
            {
                outError = e.ToString();
            }
            return lresult;
        }

        /// <summary>
        /// Batch form of GetHierarchy: the output holds one SOHierarchy per returned wire object,
        /// in service order, so its length follows what the service returned rather than the length
        /// of inHierarchyIDs.
        /// </summary>
        public Boolean GetHierarchies(Int32[] inHierarchyIDs, Boolean inLoad, out SOHierarchy[] outHierarchies, out String outError)
        {
            Boolean lresult = false;
            outHierarchies = null;
            outError = String.Empty;
            try
            {
                SOServices.Services.SOMain.HierarchyWire[] hierarchies = null;
                if (SOMainService.GetHierarchiesByIDs(inHierarchyIDs, inLoad, out hierarchies, out outError))
                {
                    outHierarchies = new SOHierarchy[hierarchies.Length];
                    for (Int32 i = 0; i < hierarchies.Length; i++)
                        outHierarchies[i] = SOHierarchy.getSOHierarchy(hierarchies[i]);
                    lresult = true;
                }
                else if (outError == String.Empty)
                {
                    outError = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception e)
            {
                outError = e.ToString();
            }
            return lresult;
        }

        /// <summary>
        /// Fills an existing SOHierarchy with the items of a freshly loaded copy of the same ID.
        /// The caller's object is changed in place through AddItem rather than replaced, so
        /// references to it see the new items; ioHierarchy.ID must already be set.
        /// </summary>
        public Boolean LoadHierarchy(SOHierarchy ioHierarchy, out String outError)
        {
            Boolean lresult = false;
            outError = String.Empty;
            try
            {
                SOHierarchy lHierarchy = null;
                if (GetHierarchy(ioHierarchy.ID, true, out lHierarchy, out outError))
                {
                    // Only Items are copied; the loaded copy's other data, extra items included,
                    // is not transferred to ioHierarchy.
                    foreach (SOHierarchyItem lItem in lHierarchy.Items)
                    {
                        ioHierarchy.AddItem(lItem);
                    }
                    lresult = true;
                }
            }
            catch (Exception e)
            {
                outError = e.ToString();
            }
            return lresult;
        }

        /// <summary>
        /// Converts the hierarchy with SOHierarchy.GetHierarchyWire and saves it through
        /// SOMainService. CopyHierarchies uses this to store the items added to a newly created
        /// hierarchy.
        /// </summary>
        public Boolean UpdateHierarchy(SOHierarchy inHierarchy, out String outError)
        {
            Boolean lresult = false;
            outError = String.Empty;
            try
            {
                SOServices.Services.SOMain.HierarchyWire lHierarchy = SOHierarchy.GetHierarchyWire(inHierarchy);
                if (SOMainService.UpdateHierarchy(lHierarchy, out outError))
                {
                    lresult = true;
                }
                else if (String.IsNullOrEmpty(outError))
                {
                    // String.IsNullOrEmpty here means a null error from the service is also
                    // replaced by the auth header message, unlike in GetHierarchy and the
                    // GetHierarchies overloads.
                    outError = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception e)
            {
                outError = e.ToString();
            }
            return lresult;
        }

        /// <summary>
        /// Creates an empty hierarchy for a client and returns it as an SOHierarchy, so the caller
        /// receives the ID the service assigned. outHierarchy stays null on failure.
        /// </summary>
        public Boolean AddHierarchy(Guid inClientID, String inName, String inDescription, out SOHierarchy outHierarchy, out String outError)
        {
            Boolean lresult = false;
            outError = String.Empty;
            outHierarchy = null;
            try
            {
                SOServices.Services.SOMain.HierarchyWire lHierarchy = null;
                if (SOMainService.AddHierarchy(inClientID, inName, inDescription, out lHierarchy, out outError))
                {
                    outHierarchy = SOHierarchy.getSOHierarchy(lHierarchy);
                    lresult = true;
                }
                else if (String.IsNullOrEmpty(outError))
                {
                    outError = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception e)
            {
                outError = e.ToString();
            }
            return lresult;
        }

        /// <summary>
        /// Pass-through to SOMainService.DeleteHierarchy; its result and error text are returned
        /// unchanged, and only an exception replaces the text.
        /// </summary>
        public Boolean DeleteHierarchy(Int32 inHierarchyID, out String outErrors)
        {
            Boolean lresult = false;
            outErrors = String.Empty;
            try
            {
                lresult = SOMainService.DeleteHierarchy(inHierarchyID, out outErrors);
            }
            catch (Exception e)
            {
                outErrors = e.ToString();
            }
            return lresult;
        }

        /// <summary>
        /// Loads the full hierarchy by ID and rebuilds both its translation tables and its
        /// hierarchy data. When the load fails, the load's error is returned and nothing is sent.
        /// </summary>
        public Boolean UpdateHierarchyTables(Int32 inHierarchyID, out String outError)
        {
            outError = String.Empty;
            SOHierarchy lFullHierarchy;
            Boolean lresult = false;
            if (GetHierarchy(inHierarchyID, true, out lFullHierarchy, out outError))
            {
                lresult = UpdateFullHierarchyTables(lFullHierarchy, out outError);
            }
            return lresult;
        }

        public Boolean UpdateFullHierarchyTables(SOHierarchy inFullHierarchy, out String outError)
        {
            Boolean lresult = false;
            outError = String.Empty;
            // The && makes the order matter: hierarchy data is sent only after the translation
            // tables succeed, and outError holds the text of whichever call ran last. If the
            // translation step fails, UpdateHierarchyData is never called and the translation
            // error is returned.
            lresult = UpdateFullHierarchyTranslationTables(inFullHierarchy, out outError) &&
                        UpdateHierarchyData(inFullHierarchy, out outError);
            return lresult;
        }

        /// <summary>
        /// Loads the full hierarchy by ID and rebuilds only its translation tables.
        /// </summary>
        public Boolean UpdateHierarchyTranslationTables(Int32 inHierarchyID, out String outError)
        {
            outError = String.Empty;
            SOHierarchy lFullHierarchy;
            Boolean lresult = false;
            if (GetHierarchy(inHierarchyID, true, out lFullHierarchy, out outError))
            {
                lresult = UpdateFullHierarchyTranslationTables(lFullHierarchy, out outError);
            }
            return lresult;
        }

        /// <summary>
        /// Builds the translation tables from the location store and sends them to SOMainService
        /// keyed by the hierarchy's ID. Nothing is sent when the tables cannot be built, and the
        /// build's error is returned.
        /// </summary>
        public Boolean UpdateFullHierarchyTranslationTables(SOHierarchy inFullHierarchy, out String outError)
        {
            outError = String.Empty;
            Boolean lresult = false;
            DataSet dataSet;

            if (LoadLocationHierarchyDataTable(inFullHierarchy, out dataSet, out outError))
            {
                lresult = SOMainService.UpdateHierarchyTranslationTable(inFullHierarchy.ID, dataSet, true, out outError);
            }

            return lresult;
        }

        /// <summary>
        /// Loads the full hierarchy by ID and rebuilds only its hierarchy data.
        /// </summary>
        public Boolean UpdateHierarchyData(Int32 inHierarchyID, out String outError)
        {
            outError = String.Empty;
            SOHierarchy lFullHierarchy;
            Boolean lresult = false;
            if (GetHierarchy(inHierarchyID, true, out lFullHierarchy, out outError))
            {
                lresult = UpdateHierarchyData(lFullHierarchy, out outError);
            }
            return lresult;
        }

        /// <summary>
        /// Builds the location tree for the hierarchy, turns it into a list of HiearchyDataWire
        /// records with CreateHierarchyDataArray, and sends that list to SOMainService as the
        /// hierarchy's data.
        /// </summary>
        public Boolean UpdateHierarchyData(SOHierarchy inFullHierarchy, out String outError)
        {
            outError = String.Empty;
            Boolean lresult = false;
            SOLocationHierarchy lLocationHierarchy;

            // When the tree cannot be built, its error is returned and no update is sent.
            if (LoadLocationHierarchy(inFullHierarchy, out lLocationHierarchy, out outError))
            {
                List<SOServices.Services.SOMain.HiearchyDataWire> lHierarchyUpdate;
                lLocationHierarchy.CreateHierarchyDataArray(out lHierarchyUpdate);

                lresult = SOMainService.UpdateHierarchyData(inFullHierarchy.ID, lHierarchyUpdate.ToArray(), out outError);
            }
            return lresult;
        }

        /// <summary>
        /// Loads the full hierarchy by ID, then builds its location tree through the SOHierarchy
        /// overload.
        /// </summary>
        public Boolean LoadLocationHierarchy(Int32 inHierarchyID, out SOLocationHierarchy outLocationHierarchy, out String outErrors)
        {
            outErrors = String.Empty;
            SOHierarchy lHiearchy;
            Boolean lresult = false;
            outLocationHierarchy = null;
            if (GetHierarchy(inHierarchyID, true, out lHiearchy, out outErrors))
            {
                lresult = LoadLocationHierarchy(lHiearchy, out outLocationHierarchy, out outErrors);
            }
            return lresult;
        }

        /// <summary>
        /// Builds an SOLocationHierarchy tree by asking the subject store for the hierarchy's
        /// location rows grouped by the columns its items name, then passing the first returned
        /// table to BuildTree. Only Items are used here; ExtraItems take no part in the grouping.
        /// </summary>
        public Boolean LoadLocationHierarchy(SOHierarchy inHierarchy, out SOLocationHierarchy outLocationHierarchy, out String outErrors)
        {
            Boolean lresult = false;
            List<String> lGroupByElements = new List<String>();
            String lGroupBy = String.Empty;
            DataSet lSubjectTable;

            String lPersonName = String.Empty;
            String lPersonValue = String.Empty;
            String lLocationName = String.Empty;
            String lLocationValue = String.Empty;

            outLocationHierarchy = null;
            outErrors = String.Empty;
            try
            {
                SurveyToGo.ClientAPI.APIProvider api = mSTGAPI;
                // For each item, each non-empty column name is wrapped in square brackets; empty
                // or null names are left out.
                foreach (SOHierarchyItem item in inHierarchy.Items)
                {
                    lLocationName = String.IsNullOrEmpty(item.LocationNameCol) ? String.Empty : String.Format("[{0}]", item.LocationNameCol);
                    lLocationValue = String.IsNullOrEmpty(item.LocationValueCol) ? String.Empty : String.Format("[{0}]", item.LocationValueCol);
                    lPersonName = String.IsNullOrEmpty(item.PersonNameCol) ? String.Empty : String.Format("[{0}]", item.PersonNameCol);
                    lPersonValue = String.IsNullOrEmpty(item.PersonValueCol) ? String.Empty : String.Format("[{0}]", item.PersonValueCol);

                    // Columns are collected per item in location name, location value, person
                    // value, person name order, and a bracketed name already seen is not added
                    // again. For example, item one with LocationNameCol City and LocationValueCol
                    // CityId, and item two with the same location columns plus PersonValueCol Rep,
                    // give "[City]", "[CityId]", "[Rep]".
                    if (lLocationName != String.Empty && !lGroupByElements.Contains(lLocationName))
                        lGroupByElements.Add(lLocationName);

                    if (lLocationValue != String.Empty && !lGroupByElements.Contains(lLocationValue))
                        lGroupByElements.Add(lLocationValue);

                    if (lPersonValue != String.Empty && !lGroupByElements.Contains(lPersonValue))
                        lGroupByElements.Add(lPersonValue);

                    if (lPersonName != String.Empty && !lGroupByElements.Contains(lPersonName))
                        lGroupByElements.Add(lPersonName);
                }
                // All columns are joined with commas into one string, such as
                // "[City],[CityId],[Rep]". With no columns, lGroupBy stays String.Empty.
                if (lGroupByElements.Count > 0)
                    lGroupBy = String.Join(",", lGroupByElements.ToArray());
                // The whole column list goes to GetDataGroupBy as a single array element, unlike
                // LoadLocationHierarchyDataTable, which passes one element per column pair.
                lSubjectTable = api.STGSubjStoreService.GetDataGroupBy(inHierarchy.LocationId, new String[] { lGroupBy });
                // Any non-null DataSet with at least one table counts as success; only Tables[0]
                // is used.
                if (lSubjectTable != null && lSubjectTable.Tables != null && lSubjectTable.Tables.Count > 0)
                {
                    outLocationHierarchy = new SOLocationHierarchy(inHierarchy);
                    outLocationHierarchy.BuildTree(lSubjectTable.Tables[0]);
                    lresult = true;
                }
                else
                {
                    // A null or table-less result is reported with this fixed message, and
                    // outLocationHierarchy stays null.
                    outErrors = "Could not get the location store table";
                }
            }
            catch (Exception e)
            {
                outErrors = e.ToString();
            }
            return lresult;
        }

        /// <summary>
        /// Loads the full hierarchy by ID and reads its stored hierarchy data through the
        /// SOHierarchy overloads, without a project ID.
        /// </summary>
        public Boolean GetLocationHierarchy(Int32 inHierarchyID, Boolean inWithTranslation, Boolean inWithExtra, Boolean inWithOrderedAsFlat, out SOLocationHierarchy outLocationHierarchy, out String outErrors)
        {
            outErrors = String.Empty;
            SOHierarchy lHiearchy;
            Boolean lresult = false;
            outLocationHierarchy = null;
            if (GetHierarchy(inHierarchyID, true, out lHiearchy, out outErrors))
            {
                lresult = GetLocationHierarchy(lHiearchy, inWithTranslation, inWithExtra, inWithOrderedAsFlat, out outLocationHierarchy, out outErrors);
            }
            return lresult;
        }

        /// <summary>
        /// Guid.Empty is passed as the project ID when the caller has none.
        /// </summary>
        public Boolean GetLocationHierarchy(SOHierarchy inHierarchy, Boolean inWithTranslation, Boolean inWithExtra, Boolean inWithOrderedAsFlat, out SOLocationHierarchy outLocationHierarchy, out String outErrors)
        {
            return GetLocationHierarchy(inHierarchy, inWithTranslation, Guid.Empty, inWithExtra, inWithOrderedAsFlat, out outLocationHierarchy, out outErrors);
        }

        public Boolean GetLocationHierarchy(SOHierarchy inHierarchy, Boolean inWithTranslation, Guid inProjectID, Boolean inWithExtra, Boolean inWithOrderedAsFlat, out SOLocationHierarchy outLocationHierarchy, out String outErrors)
        {
            // Public entry to the private overload with inJustMark false and no caller-supplied
            // user hierarchies, so the user hierarchies the service returns are the ones used.
            return GetLocationHierarchy(false, null, inHierarchy, inWithTranslation, inProjectID, inWithExtra, inWithOrderedAsFlat, out outLocationHierarchy, out outErrors);
        }

        /// <summary>
        /// Reads a hierarchy's stored data from SOMainService, not from the subject store, and
        /// loads it into a new SOLocationHierarchy. The Boolean result reflects only
        /// GetHierarchyData and LoadFromDataArray; the extra-item and ordered-item steps that
        /// follow run afterwards without changing it.
        /// </summary>
        private Boolean GetLocationHierarchy(Boolean inJustMark, SOServices.Services.SOMain.UserHierarchyWire[] inUserHierar, SOHierarchy inHierarchy, Boolean inWithTranslation, Guid inProjectID, Boolean inWithExtra, Boolean inWithOrderedAsFlat, out SOLocationHierarchy outLocationHierarchy, out String outErrors)
        {
            Boolean lresult = false;
            outLocationHierarchy = null;
            outErrors = String.Empty;
            try
            {
                SOServices.Services.SOMain.HiearchyDataWire[] lHierarchies;
                SOServices.Services.SOMain.UserHierarchyWire[] lUserHierarchies;
                SOServices.Services.SOMain.UserHierarchyDataWire[][] lUserHierarchiesData = null;
                // lUserHierarchies comes back from the service together with the hierarchy rows;
                // inWithTranslation and inProjectID are passed through to the service unchanged.
                if (SOMainService.GetHierarchyData(inHierarchy.ID, inWithTranslation, inProjectID, out lHierarchies, out outErrors, out lUserHierarchies))
                {
                    outLocationHierarchy = new SOLocationHierarchy(inHierarchy);
                    // User hierarchies supplied by the caller take the place of the ones the
                    // service returned.
                    if (inUserHierar != null)
                        lUserHierarchies = inUserHierar;

                    // Per-user data is used only when there is exactly one user hierarchy and it
                    // belongs to this hierarchy's ID; with none, with two or more, or with a
                    // different ID, LoadFromDataArray receives null for it.
                    if (lUserHierarchies != null && lUserHierarchies.Length == 1 && lUserHierarchies[0].HierarchyId == inHierarchy.ID)
                        lUserHierarchiesData = lUserHierarchies[0].Hierarchies;

                    lresult = outLocationHierarchy.LoadFromDataArray(inJustMark, lHierarchies, lUserHierarchiesData);
                }

                SOHieararchyColumnData[] lItemColumnData;
                // For each extra item, its column data is fetched from SOMainService by hierarchy
                // and item ID and attached to the tree. GetProjectColumnData returns null when
                // that fetch fails, and the null is passed to SetExtraItem as is.
                if (inWithExtra)
                {
                    foreach (SOHierarchyItem item in inHierarchy.ExtraItems)
                    {
                        lItemColumnData = this.GetProjectColumnData(inHierarchy.ID, item.ID);
                        outLocationHierarchy.SetExtraItem(item.ID, lItemColumnData);
                    }
                }

                // The same fetch as for extra items, done for each regular item and stored through
                // SetOrderedItem instead.
                if (inWithOrderedAsFlat)
                {
                    foreach (SOHierarchyItem item in inHierarchy.Items)
                    {
                        lItemColumnData = this.GetProjectColumnData(inHierarchy.ID, item.ID);
                        outLocationHierarchy.SetOrderedItem(item.ID, lItemColumnData);
                    }
                }
            }
            catch (Exception e)
            {
                outErrors = e.ToString();
            }
            return lresult;
        }

        /// <summary>
        /// Builds the translation DataSet for a hierarchy from the location subject store. Unlike
        /// LoadLocationHierarchy, it groups by one value and name column pair per element, covers
        /// ExtraItems too, and hands the whole DataSet to BuildTranslationTables rather than one
        /// table to BuildTree.
        /// </summary>
        internal Boolean LoadLocationHierarchyDataTable(SOHierarchy inHierarchy, out DataSet outTransaltionTables, out String outErrors)
        {
            Boolean lresult = false;
            List<String> lGroupByElements = new List<String>();
            String lGroupBy = String.Empty;
            DataSet lSubjectTable = null;

            String lPersonName = String.Empty;
            String lPersonNameCol = String.Empty;
            String lPersonValue = String.Empty;
            String lPersonValueCol = String.Empty;
            String lLocationName = String.Empty;
            String lLocationNameCol = String.Empty;
            SOLocationHierarchy tstLocationHierarchy = null;

            outTransaltionTables = null;
            outErrors = String.Empty;
            try
            {
                SurveyToGo.ClientAPI.APIProvider api = mSTGAPI;
                List<String> lColList = new List<String>();
                // Per item, lPersonName takes the item's LocationNameCol, lPersonNameCol its
                // LocationValueCol, lPersonValue its PersonNameCol and lPersonValueCol its
                // PersonValueCol; null names become String.Empty.
                foreach (SOHierarchyItem item in inHierarchy.Items)
                {
                    lPersonName = String.IsNullOrEmpty(item.LocationNameCol) ? String.Empty : item.LocationNameCol;
                    lPersonNameCol = String.IsNullOrEmpty(item.LocationValueCol) ? String.Empty : item.LocationValueCol;
                    lPersonValue = String.IsNullOrEmpty(item.PersonNameCol) ? String.Empty : item.PersonNameCol;
                    lPersonValueCol = String.IsNullOrEmpty(item.PersonValueCol) ? String.Empty : item.PersonValueCol;

                    // lColList is cleared before each pair, so every group-by element holds only
                    // one pair's columns, value column first.
                    lColList.Clear();
                    if (lPersonNameCol != String.Empty)
                        lColList.Add(String.Format("[{0}]", lPersonNameCol));
                    if (lPersonName != String.Empty)
                        lColList.Add(String.Format("[{0}]", lPersonName));
                    // One element is added per item even when both columns are empty, in which
                    // case the element is an empty string. For LocationValueCol CityId and
                    // LocationNameCol City the element is "[CityId],[City]".
                    lGroupByElements.Add(String.Join(",", lColList.ToArray()));     //( [ColValueLC], [ColValue] ) 

                    lColList.Clear();
                    if (lPersonValueCol != String.Empty)
                        lColList.Add(String.Format("[{0}]", lPersonValueCol));
                    if (lPersonValue != String.Empty)
                        lColList.Add(String.Format("[{0}]", lPersonValue));
                    // A second element for the same item, built from the person columns:
                    // PersonValueCol RepId and PersonNameCol Rep give "[RepId],[Rep]". Each
                    // regular item therefore adds exactly two elements.
                    lGroupByElements.Add(String.Join(",", lColList.ToArray()));     //( [PersonValueCol], [PersonValue] )
                }

                // Extra items add only their location pair, one element each, after the elements
                // of all regular items.
                foreach (SOHierarchyItem item in inHierarchy.ExtraItems)
                {
                    lLocationName = String.IsNullOrEmpty(item.LocationNameCol) ? String.Empty : item.LocationNameCol;
                    lLocationNameCol = String.IsNullOrEmpty(item.LocationValueCol) ? String.Empty : item.LocationValueCol;
                    lColList.Clear();
                    if (lLocationNameCol != String.Empty)
                        lColList.Add(String.Format("[{0}]", lLocationNameCol));
                    if (lLocationName != String.Empty)
                        lColList.Add(String.Format("[{0}]", lLocationName));
                    lGroupByElements.Add(String.Join(",", lColList.ToArray()));     //( [ColValueLC], [ColValue] ) 
                }

                // The subject store is queried only when there is at least one element; a
                // hierarchy with no items and no extra items leaves lSubjectTable null and ends
                // with the fixed error below.
                if (lGroupByElements.Count > 0)
                {
                    lGroupBy = String.Join(",", lGroupByElements.ToArray());
                    // Each element is passed separately, so the store receives a list of column
                    // pairs rather than one comma-joined string.
                    lSubjectTable = api.STGSubjStoreService.GetDataGroupBy(inHierarchy.LocationId, lGroupByElements.ToArray());
                }

                if (lSubjectTable != null && lSubjectTable.Tables != null && lSubjectTable.Tables.Count > 0)
                {
                    tstLocationHierarchy = new SOLocationHierarchy(inHierarchy);
                    // The provider passes itself to BuildTranslationTables; that call's result,
                    // tables and error text become this method's outputs.
                    lresult = tstLocationHierarchy.BuildTranslationTables(this, lSubjectTable, out outTransaltionTables, out outErrors);
                }
                else
                {
                    outErrors = "Could not get the location store table";
                }
            }
            catch (Exception e)
            {
                outErrors = e.ToString();
            }
            return lresult;
        }

        /// <summary>
        /// Returns the subject store descriptions of the locations registered to a client,
        /// converted with SOLocation.GetSOLoaction. A client with no location IDs succeeds with an
        /// empty array, not null.
        /// </summary>
        public Boolean GetClientLocations(Guid inClientID, out SOLocation[] outLocations, out String outErrors)
        {
            Boolean lresult = false;
            outLocations = null;
            outErrors = String.Empty;
            Int32[] lLocationIDs = null;
            SurveyToGo.WebServices.Services.STGSubjStore.StoreDesc[] lStoreTables = null;
            try
            {
                if (GetClientLocationIDs(inClientID, out lLocationIDs, out outErrors))
                {
                    if (lLocationIDs != null && lLocationIDs.Length > 0)
                    {
                        // Stores are requested by ID from the SurveyToGo subject store service,
                        // with the Locations store type cast to Int32 for the call.
                        lStoreTables = ((SurveyToGo.ClientAPI.APIProvider)STGAPI).STGSubjStoreService.GetStoresByIDs((Int32)SurveyToGo.ClientInterface.eStoreType.Locations, lLocationIDs);
                        if (lStoreTables != null)
                        {
                            outLocations = new SOLocation[lStoreTables.Length];
                            for (Int32 i = 0; i < lStoreTables.Length; i++)
                                outLocations[i] = SOLocation.GetSOLoaction(lStoreTables[i]);
                            lresult = true;
                        }
                        else if (outErrors == String.Empty)
                        {
                            // A null store list counts as failure; the auth header message is used
                            // only if outErrors is still exactly String.Empty.
                            outErrors = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                        }
                    }
                    else
                    {
                        // A null or zero-length ID list succeeds with an empty array, and no store
                        // call is made.
                        outLocations = new SOLocation[0];
                        lresult = true;
                    }
                }
            }
            catch (Exception e)
            {
                outErrors = e.ToString();
            }
            return lresult;
        }

        /// <summary>
        /// Concatenates the column infos of the hierarchies attached to a project, in the order
        /// GetProjectHierarchies returns them. Returns null when the hierarchies cannot be loaded
        /// or anything throws; the error text is not returned to the caller.
        /// </summary>
        public SOHieararchyColumnInfo[] GetProjectColumnInfos(Guid inProjectID)
        {
            SOHieararchyColumnInfo[] lProjectColumnInfos = null;
            SOHierarchy[] lHierarchy;
            String lerror = String.Empty;
            try
            {
                List<SOHieararchyColumnInfo> lColumnInfos = new List<SOHieararchyColumnInfo>();
                if (this.GetProjectHierarchies(inProjectID, true, out lHierarchy, out lerror))
                {
                    foreach (SOHierarchy hier in lHierarchy)
                    {
                        lColumnInfos.AddRange(hier.GetColumnInfo());
                    }
                    lProjectColumnInfos = lColumnInfos.ToArray();
                }
            }
            catch (Exception e)
            {
                e.ToString();
            }
            return lProjectColumnInfos;
        }

        /// <summary>
        /// Reads the column data of one hierarchy item from SOMainService and wraps each wire
        /// record in SOHieararchyColumnData. Returns null when the call fails or throws, and
        /// GetLocationHierarchy passes that null on to SetExtraItem and SetOrderedItem.
        /// </summary>
        public SOHieararchyColumnData[] GetProjectColumnData(Int32 inHierarchyID, Int32 inItemID)
        {
            SOHieararchyColumnData[] lColVals = null;
            String lerror = String.Empty;
            try
            {
                SOServices.Services.SOMain.HierarchyColumnDataWire[] lColValsWire;
                // The service takes the item ID first and the hierarchy ID second, the reverse of
                // this method's parameter order.
                if (SOMainService.GetHierarchyColumnData(inItemID, inHierarchyID, out lColValsWire, out lerror))
                {
                    lColVals = new SOHieararchyColumnData[lColValsWire.Length];
                    for (Int32 i = 0; i < lColValsWire.Length; i++)
                        lColVals[i] = new SOHieararchyColumnData(lColValsWire[i]);
                }
            }
            catch (Exception e)
            {
                e.ToString();
            }
            return lColVals;
        }

        /// <summary>
        /// Copies a project's location store to a new store, registers it with the target client
        /// and, when asked, recreates the source project's hierarchies on it. outLocationID starts
        /// at -1 and is set by CopySubjectStore. Each step runs only if the one before succeeded,
        /// and the failing step's error text is returned.
        /// </summary>
        public Boolean CopyLocationAndHierarchies(Int32 inProjectLocationID,
                                                    String inNewProjectName,
                                                    Guid inTargetClientID,
                                                    Guid inOrigClientID,
                                                    Guid inTargetProjectId,
                                                    Guid inOrigProjectId,
                                                    Boolean inUseHierarchies,
                                                    Boolean inCopyhierarchies,
                                                    Boolean inCopyNotifications,
                                                    out Int32 outLocationID,
                                                    out String outErrors)
        {
            Boolean lresult = false;
            Boolean lflag = true;
            SurveyToGo.ClientAPI.APIProvider lapi = mSTGAPI;
            // lSameClient is true when the origin and target client IDs differ, which makes the
            // hierarchy copy below run even if inCopyhierarchies is false.
            Boolean lSameClient = inOrigClientID != inTargetClientID;
            // The store service's current timeout is saved so the finally block can restore it on
            // every path.
            Int32 lTimeOut = lapi.STGSubjStoreService.Timeout;
            outErrors = String.Empty;
            outLocationID = -1;
            try
            {
                // The timeout is raised to 600 * 1000 milliseconds, ten minutes, for all calls
                // made through this store service object during the method, including the subject
                // store reads made while rebuilding hierarchy tables.
                lapi.STGSubjStoreService.Timeout = 600 * 1000;
                // For a project named Spring the new store is named "Location_Spring".
                String lNewLocationName = "Location_" + inNewProjectName;
                // A failed copy sets a fixed error text and clears lflag, so every later step is
                // skipped.
                if (!lapi.STGSubjStoreService.CopySubjectStore(inProjectLocationID, lNewLocationName, false, out outLocationID))
                {
                    outErrors = "Could not copy the location";
                    lflag = false;
                }

                // The new store ID is added to the target client's locations; this call's error
                // text replaces outErrors.
                if (lflag)
                    lflag = AddClientLocations(inTargetClientID, new Int32[] { outLocationID }, out outErrors);

                if (lflag)
                {
                    // Hierarchies are copied only when inUseHierarchies is set and either the
                    // client IDs differ or inCopyhierarchies is true; otherwise the method
                    // succeeds after registering the location.
                    if (inUseHierarchies && (lSameClient || inCopyhierarchies))
                    {
                        SOHierarchy[] lHierarchies;
                        // Source hierarchies are loaded in full so that their items and extra
                        // items can be copied.
                        lflag = GetProjectHierarchies(inOrigProjectId, true, out lHierarchies, out outErrors);
                        if (lflag)
                        {
                            // The new location ID is handed on so that each copied hierarchy
                            // points at the new store.
                            lflag = this.CopyHierarchies(inTargetProjectId,
                                                                inOrigProjectId,
                                                                inOrigClientID,
                                                                inTargetClientID,
                                                                inCopyNotifications, lHierarchies, inNewProjectName, outLocationID, out outErrors);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                outErrors = e.ToString();
                lflag = false;
            }
            finally
            {
                // Restoring the timeout in finally covers both the normal and the exception path;
                // lresult is taken from lflag here, so an exception, which clears lflag, yields
                // false.
                lapi.STGSubjStoreService.Timeout = lTimeOut;
                lresult = lflag;
            }
            return lresult;
        }

        private Boolean CopyHierarchies(Guid inTargetProjectId,
                                        Guid inOrigProjectId,
                                        Guid inOrigClientID,
                                        Guid inTargetClientID,
                                        Boolean inCopyNotifications,
                                        SOHierarchy[] inHierarchies, String inNewProjectName, Int32 inLocationID, out String outErrors)
        {
            // For each source hierarchy, this creates a copy under the target client named
            // "<name>_<project>", points it at the new location, copies its items and extra items,
            // saves it, and rebuilds its tables. The copy stops at the first step that fails,
            // whether AddHierarchy, UpdateHierarchy, the reload, the table rebuild or the
            // notification copy, and returns false with that step's error text.
            Boolean lresult = false;
            Boolean lflag = true;
            SOHierarchy lNewHierarchy;
            String lNewHierarchyName = String.Empty;
            outErrors = String.Empty;

            try
            {
                foreach (SOHierarchy hierarchy in inHierarchies)
                {
                    // For hierarchy Regions and project Spring, the copy is named "Regions_Spring"
                    // and keeps the source description.
                    lNewHierarchyName = hierarchy.Name + "_" + inNewProjectName;
                    if (AddHierarchy(inTargetClientID, lNewHierarchyName, hierarchy.Description, out lNewHierarchy, out outErrors))
                    {
                        // The location ID is set on the local object before saving, so
                        // UpdateHierarchy stores it together with the copied items.
                        lNewHierarchy.LocationId = inLocationID;
                        foreach (SOHierarchyItem item in hierarchy.Items)
                            lNewHierarchy.AddNewItem(item);
                        foreach (SOHierarchyItem extraItem in hierarchy.ExtraItems)
                            lNewHierarchy.AddNewExtraItem(extraItem);
                        // Items added with AddNewItem and AddNewExtraItem reach the service only
                        // through this save; the reload that follows gives the copy as stored for
                        // the table rebuild.
                        lflag = this.UpdateHierarchy(lNewHierarchy, out outErrors);
                        // The reload passes lNewHierarchy as its own out parameter. If the reload
                        // fails, lNewHierarchy becomes null, and the remaining steps are skipped.
                        lflag = lflag && this.GetHierarchy(lNewHierarchy.ID, true, out lNewHierarchy, out outErrors);
                        lflag = lflag && this.UpdateFullHierarchyTables(lNewHierarchy, out outErrors);

                        // Notification links are copied only after the tables are rebuilt, reading
                        // the original links by the source hierarchy's ID and storing the copies
                        // under the new hierarchy's ID.
                        if (lflag && inCopyNotifications)
                        {
                            lflag = CopyHierarchyNotifications(inNewProjectName,
                                                                inTargetClientID,
                                                                inOrigClientID,
                                                                inTargetProjectId,
                                                                inOrigProjectId,
                                                                hierarchy.ID,
                                                                lNewHierarchy.ID,
                                                                out outErrors);
                        }
                    }
                    else
                    {
                        lflag = false;
                    }
                    // Hierarchies copied before the failing one stay created on the target client;
                    // nothing is undone.
                    if (!lflag)
                        break;
                }
                lresult = lflag;
            }
            catch (Exception e)
            {
                outErrors = e.ToString();
            }
            return lresult;
        }

        /// <summary>
        /// Copies the notification group links of one hierarchy from the original project to the
        /// new project and hierarchy. When the client IDs differ, the original client's
        /// notification groups are first cloned to the target client with "_" plus the project name
        /// added to their names, and each link is redirected to its clone's ID; otherwise the links
        /// keep their group IDs.
        /// </summary>
        private Boolean CopyHierarchyNotifications(String inNewProjectName,
                                                    Guid inTargetClientID,
                                                    Guid inOrigClientID,
                                                    Guid inTargetProjectId,
                                                    Guid inOrigProjectId,
                                                    Int32 inOrigHierarchyID,
                                                    Int32 inNewHierarchyID,
                                                    out String outErrors)
        {
            Boolean lresult = false;
            Boolean lflag = true;
            KeyValuePair<String, Int32>[] lproject_HierarchyNotifys;
            SONotifyGroup[] lclient_NotifyGroups = null;
            Dictionary<Int32, Int32> lorig_new_notifys = new Dictionary<Int32, Int32>();
            // As in CopyLocationAndHierarchies, lSameClient is true when the two client IDs
            // differ, and it selects the cloning path.
            Boolean lSameClient = inTargetClientID != inOrigClientID;
            // The suffix both names the clones and finds them again: for project Spring, group
            // Managers is cloned as Managers_Spring.
            String lpostName = "_" + inNewProjectName;
            try
            {
                // The original project's links for this hierarchy come back as key and group-ID
                // pairs; a failure here ends the method with false.
                lflag = GetProjectHierarchyNotifyGroups(inOrigProjectId, inOrigHierarchyID, out lproject_HierarchyNotifys, out outErrors);
                if (lflag)
                {
                    if (lSameClient)
                    {
                        // All groups of the original client are cloned, not only those linked to
                        // this hierarchy.
                        lflag = GetClientNotifyGroups(inOrigClientID, false, out lclient_NotifyGroups, out outErrors);
                        SONotifyGroup[] lsame_client_NotifyGroups = null;
                        if (lflag)
                            lflag = GetClientNotifyGroups(inTargetClientID, false, out lsame_client_NotifyGroups, out outErrors);
                        if (lflag)
                        {
                            List<SONotifyGroup> lnew_NotifyGroups = new List<SONotifyGroup>();
                            for (Int32 i = 0; i < lclient_NotifyGroups.Length; i++)
                            {
                                // A group already cloned for this project, for an earlier
                                // hierarchy, is not cloned again.
                                if (ContainsNotifyGroupName(lsame_client_NotifyGroups, lclient_NotifyGroups[i].GroupName + lpostName))
                                    continue;
                                // Clone(inTargetClientID) makes a copy for the target client, and
                                // the suffix is then appended to its name.
                                SONotifyGroup lclone = lclient_NotifyGroups[i].Clone(inTargetClientID);
                                lclone.GroupName += lpostName;
                                lnew_NotifyGroups.Add(lclone);
                            }
                            // New clones are saved in one call; when each group was already cloned
                            // for an earlier hierarchy, the array sent is empty.
                            lflag = UpdateNotifyGroups(lnew_NotifyGroups.ToArray(), out outErrors);
                            if (lflag)
                            {
                                // The target client's groups are read again so the clones carry
                                // the IDs the service assigned them.
                                lflag = GetClientNotifyGroups(inTargetClientID, false, out lsame_client_NotifyGroups, out outErrors);
                                if (lflag)
                                {
                                    Boolean Found = false;
                                    // Each target group is matched by name against each original
                                    // group plus the suffix; original Managers with ID 7 and
                                    // target Managers_Spring with ID 42 give the entry 7 to 42.
                                    // The inner loop stops at the first match, and target groups
                                    // that match no original group are skipped.
                                    for (Int32 i = 0; i < lsame_client_NotifyGroups.Length; i++)
                                    {
                                        Found = false;
                                        for (Int32 j = 0; !Found && (j < lclient_NotifyGroups.Length); j++)
                                        {
                                            if (lsame_client_NotifyGroups[i].GroupName == lclient_NotifyGroups[j].GroupName + lpostName)
                                            {
                                                // If two target groups carry the same suffixed name,
                                                // the second Add of the same original ID throws, and
                                                // the catch returns false with the exception text.
                                                lorig_new_notifys.Add(lclient_NotifyGroups[j].NotifyGroupID, lsame_client_NotifyGroups[i].NotifyGroupID);
                                                Found = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // The new project's links are written only if the earlier steps succeeded;
                    // when the client IDs are equal, no groups are read or cloned first.
                    if (lflag)
                    {
                        KeyValuePair<String, Int32>[] lnewProject_HierarchyNotifys = new KeyValuePair<String, Int32>[lproject_HierarchyNotifys.Length];
                        for (Int32 i = 0; i < lproject_HierarchyNotifys.Length; i++)
                        {
                            // Keys are copied unchanged. When the client IDs differ, each group ID
                            // is replaced through the map, and an ID with no clone makes the
                            // indexer throw KeyNotFoundException, which the catch returns as false
                            // with its text.
                            lnewProject_HierarchyNotifys[i] = new KeyValuePair<string, int>(lproject_HierarchyNotifys[i].Key, lSameClient ? lorig_new_notifys[lproject_HierarchyNotifys[i].Value] : lproject_HierarchyNotifys[i].Value);
                        }
                        // The links are stored under the target project and the new hierarchy's
                        // ID.
                        lflag = UpdateHierarchyNotifyGroup(inTargetProjectId, inNewHierarchyID, lnewProject_HierarchyNotifys, out outErrors);
                    }
                }
                lresult = lflag;
            }
            catch (Exception e)
            {
                outErrors = e.ToString();
            }
            return lresult;
        }

        /// <summary>
        /// Linear search for an exact, case-sensitive match on GroupName; an empty array gives
        /// false.
        /// </summary>
        private static Boolean ContainsNotifyGroupName(SONotifyGroup[] inGroups, String inName)
        {
            foreach (SONotifyGroup group in inGroups)
            {
                if (group.GroupName == inName)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the SurveyToGo task location data for one location across the surveys linked to
        /// an SO project, or null if the surveys cannot be read or a call throws; the error text is
        /// discarded.
        /// </summary>
        public DataSet GetTaskLocationData(Guid inProjectID, Int32 inLocationID)
        {
            DataSet lresult = null;
            String lerror;
            try
            {
                SOServices.Services.SOMain.SOSurveyWire[] sostgsurveys = null;
                if (SOMainService.GetSOSurveysByProjectID(inProjectID, out sostgsurveys, out lerror))
                {
                    List<Guid> lsurveys = new List<Guid>();
                    foreach (SOServices.Services.SOMain.SOSurveyWire sostgsurvey in sostgsurveys)
                    {
                        lsurveys.Add(sostgsurvey.STGSurveyID);
                    }
                    // Survey IDs are passed in the order the SO service returned them.
                    lresult = STGAPI.GetTaskLocationInfo(inLocationID, lsurveys.ToArray());
                }
            }
            catch (Exception e)
            {
                lerror = e.ToString();
            }
            return lresult;
        }

        /// <summary>
        /// Returns the first client flagged IsDefaultClient, or null if there is none. With
        /// inCreate set, a missing default client is created through CreateDefault; if GetClients
        /// fails, null is returned without an attempt to create one.
        /// </summary>
        public SOClient GetDefautClient(Boolean inCreate, out String outError)
        {
            SOClient lresult = null;
            SOClient[] lAllClients = null;

            outError = String.Empty;
            if (this.GetClients(false, out lAllClients, out outError))
            {
                foreach (SOClient client in lAllClients)
                {
                    if (client.IsDefaultClient)
                    {
                        lresult = client;
                        break;
                    }
                }

                // CreateDefault calls back into this method with inCreate false, so the two
                // methods recurse at most once.
                if (inCreate && lresult == null)
                {
                    lresult = this.CreateDefault(out outError);
                }
            }
            return lresult;
        }

        /// <summary>
        /// Adds a client with the default name, description and IsDefault flag, and falls back to
        /// looking the default client up when AddClient gives no object. mClientAdded then runs
        /// with the client's ID and name whenever a client was obtained, whether it came from
        /// AddClient or from the lookup.
        /// </summary>
        public SOClient CreateDefault(out String outError)
        {
            SOClient lresult = null;
            String clientName = String.Empty;
            String clientDesc = String.Empty;
            String connString = String.Empty;
            Int32 isDefault = 0;
            clientName = kDefaultCustomerName;
            clientDesc = kDefaultCustomerDesc;
            // The default customer name is also used as the connection string value.
            connString = kDefaultCustomerName;
            isDefault = (Int32)eSOClientFlags.IsDefault;
            this.AddClient(clientName, clientDesc, isDefault, String.Empty, connString, out lresult, out outError);

            // The lookup passes inCreate false, so it never creates another client; outError is
            // overwritten by the lookup's result.
            if (lresult == null)
            {
                lresult = this.GetDefautClient(false, out outError);
            }

            // The callback runs only when a client was obtained and a handler is attached.
            if (lresult != null && mClientAdded != null)
            {
                mClientAdded(lresult.ClientId, lresult.ClientName);
            }

            return lresult;
        }

        public Boolean GetAllClientUsedLocationIDs(Guid inClientID, out Int32[] outLocationIDs, out String outErrors)
        {
            outLocationIDs = null;
            outErrors = String.Empty;
            return false;
        }

        /// <summary>
        /// Fetches the location store IDs registered to a client from SOMainService.
        /// GetClientLocations uses it and treats a null or empty result as no locations.
        /// </summary>
        public Boolean GetClientLocationIDs(Guid inClientID, out Int32[] outLocationIDs, out String outErrors)
        {
            Boolean lresult = false;
            outLocationIDs = null;
            outErrors = String.Empty;
            try
            {
                if (SOMainService.GetClientLocationIDs(inClientID, out outLocationIDs, out outErrors))
                {
                    lresult = true;
                }
                else if (outErrors == String.Empty)
                {
                    // As elsewhere, the auth header message fills in only an error left exactly
                    // String.Empty.
                    outErrors = SOMainService.AuthInfoHeaderValue.ErrorMessage;
                }
            }
            catch (Exception e)
            {
                outErrors = e.ToString();
            }
            return lresult;
        }
    }
}
