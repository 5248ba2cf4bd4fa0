/*
 * Adds location-property columns to a caller's table whose rows carry store and location IDs. A
 * singleton reached through Manager caches the property definitions; they are fetched via
 * LoadSurveryorInstances while the cache is null, and Reload(true) drops them.
 * AddLocationPropColumns adds a uniquely named column for each active, surveyor-visible property
 * and records the first column of each known property type. It then copies values from the table
 * GetAllLocationProps returns, matching rows on the store and location pair. FillFromLocation
 * reads requested columns from a separate database file, skipping names the locations table lacks.
 * Both methods swallow exceptions, so a failure leaves the table partly filled instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;

using SurveyToGo.Logic;

namespace SurveyToGo.Pocket.ExtraTools
{
    public class LocationPropsMgr
    {
        /// <summary>
        /// Keys under which each added column's ExtendedProperties store its property ID and known
        /// type.
        /// </summary>
        public enum eLocationPropsExt
        {
            LocPropID,
            LocPropKnown
        }

        private const string kDBPassword = "DB_PASSWORD_PLACEHOLDER";

        private static LocationPropsMgr sThis;
        protected LocationProps mLocationProps;

        private LocationPropsMgr()
        {
        }
        public static LocationPropsMgr Manager
        {
            get
            {
                if (sThis == null)
                {
                    sThis = new LocationPropsMgr();
                }
                return sThis;
            }
        }

        /// <summary>
        /// Calls LoadSurveryorInstances while the field is null, so after Reload(true) the next
        /// access loads again.
        /// </summary>
        public LocationProps LocationProps
        {
            get
            {
                if (mLocationProps == null)
                {
                   LoadSurveryorInstances();
                }
                return mLocationProps;
            }
        }

        protected void LoadSurveryorInstances()
        {
           
            LoadAssigningFromFile();
        }

        protected void LoadAssigningFromFile()
        {
            
        }



        public void AddLocationPropColumns(
            DataTable ioTable, 
            string inStoreIDCol, 
            string inLocationIDCol,
            out Dictionary<ePropKnownType, int> outKnownPropsToColumns)
        {
            // Assigned before the try, so callers always get a dictionary even when the work below
            // fails and is swallowed.
            outKnownPropsToColumns = new Dictionary<ePropKnownType, int>();

            try
            {
                // Maps a property ID to the ordinal of the column added for it in ioTable.
                Dictionary<int, int> lPropsToColumns = new Dictionary<int, int>();

                if (LocationProps.Count > 0)
                {
                    bool lFoundActiveProps = false;
                    foreach (LocationProp locationProp in LocationProps)
                    {
                        // Only active properties that are not hidden from the surveyor get a
                        // column.
                        if ((locationProp.IsActive)&&(!locationProp.HideFromSurveyor))
                        {
                            lFoundActiveProps = true;
                            // Added under a temporary _LP_ name so its ordinal is known before the
                            // final name is chosen.
                            DataColumn lCol = new DataColumn(string.Format("_LP_{0}", locationProp.ID), locationProp.GetColumnType());
                            ioTable.Columns.Add(lCol);
                            lPropsToColumns.Add(locationProp.ID, lCol.Ordinal);
                            bool lColNameDone = false;
                            int lNameAppendIdx = -1;
                            // Tries CodeName, then CodeName_1, CodeName_2 and so on until the
                            // rename succeeds, since a name already in the table throws. For
                            // example, with a Region column present, the new one becomes Region_1
                            // and its caption gets the same suffix.
                            while (!lColNameDone)
                            {
                                try
                                {
                                    lNameAppendIdx++;                                    
                                    ioTable.Columns[lCol.Ordinal].ColumnName = locationProp.CodeName + (lNameAppendIdx == 0 ? string.Empty : "_" + lNameAppendIdx.ToString());
                                    ioTable.Columns[lCol.Ordinal].Caption = locationProp.PropName + (lNameAppendIdx == 0 ? string.Empty : "_" + lNameAppendIdx.ToString());
                                    lColNameDone = true;
                                }
                                catch
                                {
                                }
                            }
                            // Only the first column of each known type is recorded, and Unknown is
                            // skipped; a second property of the same type keeps its column but
                            // gets no entry.
                            if ((locationProp.KnownType != ePropKnownType.Unknown) &&
                                (!outKnownPropsToColumns.ContainsKey(locationProp.KnownType)))
                            {
                                outKnownPropsToColumns.Add(locationProp.KnownType, lCol.Ordinal);
                            }                            
                            lCol.ExtendedProperties.Add(eLocationPropsExt.LocPropID, locationProp.ID);
                            lCol.ExtendedProperties.Add(eLocationPropsExt.LocPropKnown, locationProp.KnownType);
                        }
                    }
                    if (lFoundActiveProps)
                    {
                        // Collects the distinct store IDs of the rows. A missing column (IndexOf
                        // gives -1) or a non-int value throws, and the outer catch then leaves the
                        // new columns empty.
                        List<int> lStoreIDs = new List<int>();
                        int lStoreIDIdx = ioTable.Columns.IndexOf(inStoreIDCol);
                        int lLocIDIdx = ioTable.Columns.IndexOf(inLocationIDCol);
                        foreach (DataRow row in ioTable.Rows)
                        {
                            int lStoreID = (int)row[lStoreIDIdx];
                            if (!lStoreIDs.Contains(lStoreID))
                            {
                                lStoreIDs.Add(lStoreID);
                            }
                        }

                        DataTable lDT = GetAllLocationProps(lStoreIDs.ToArray());

                        if (lDT != null)
                        {
                            // Maps the _LP_ column index in the source table to the matching
                            // column ordinal in ioTable, for properties present in both.
                            Dictionary<int, int> lCIForDestToPropID = new Dictionary<int, int>();
                            foreach (LocationProp locationProp in LocationProps)
                            {
                                if (lPropsToColumns.ContainsKey(locationProp.ID))
                                {
                                    int lDestCI = lPropsToColumns[locationProp.ID];
                                    int lSrcCI = lDT.Columns.IndexOf("_LP_" + locationProp.ID.ToString());
                                    if (lSrcCI >= 0)
                                    {
                                        lCIForDestToPropID.Add(lSrcCI, lDestCI);
                                    }
                                }
                            }
                            object[] lFindArgs = new object[2];
                            if (lCIForDestToPropID.Count > 0)
                            {
                                foreach (DataRow row in ioTable.Rows)
                                {
                                    int lStoreID = (int)row[lStoreIDIdx];
                                    int lLocationID = (int)row[lLocIDIdx];
                                    DataRow lRow = null;
                                    if (lDT != null)
                                    {
                                        lFindArgs[0] = lStoreID;
                                        lFindArgs[1] = lLocationID;
                                        // Rows.Find needs the source table's primary key to be the
                                        // store ID and location ID columns, in that order; rows
                                        // with no match keep DBNull in their new columns.
                                        lRow = lDT.Rows.Find(lFindArgs);
                                        if (lRow != null)
                                        {
                                            foreach (KeyValuePair<int, int> kvp in lCIForDestToPropID)
                                            {
                                                row[kvp.Value] = lRow[kvp.Key];
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {                
            }

        }

        /// <summary>
        /// Returns _LP_ names for every active property, hidden ones included, unlike the columns
        /// AddLocationPropColumns adds.
        /// </summary>
        public string[] GetLocationPropsColumnNames()
        {
            List<string> lLocationPropsRetVal = new List<string>();
            foreach (LocationProp locationProp in LocationProps)
            {
                if (locationProp.IsActive)
                {
                    lLocationPropsRetVal.Add(string.Format("_LP_{0}", locationProp.ID));
                }
            }
            return lLocationPropsRetVal.ToArray();
        }

        /// <summary>
        /// Returns an empty table without columns, so AddLocationPropColumns finds no source
        /// columns and copies nothing.
        /// </summary>
        public DataTable GetAllLocationProps(int[] inStoreIDs)
        {            
            return new DataTable();

        }

        /// <summary>
        /// Opens its own connection to the file at inPath instead of using DBConnection, and the
        /// finally block closes it even when a step fails.
        /// </summary>
        private void FillFromLocation(string inPath, string inSelectFmt, DataTable ioTable, string[] inLocationProps)
        {
            SqlCeConnection lCon = null;

            try
            {
                lCon = new SqlCeConnection(string.Format("data source={0}; password={1}", inPath, kDBPassword));
                lCon.Open();                
                
                SqlCeCommand lCmd = lCon.CreateCommand();
                // The where 1 = 0 query returns no rows but exposes the locations table's columns.
                // GetOrdinal throws for a missing name, so only requested columns that exist are
                // kept.
                lCmd.CommandText = "select * from locations where 1 = 0 ";
                List<string> lValidStr = new List<string>();
                using (SqlCeDataReader lDR = lCmd.ExecuteReader())
                {                                        
                    foreach (string prop in inLocationProps)
                    {
                        try
                        {
                            if (lDR.GetOrdinal(prop) >= 0)
                            {
                                lValidStr.Add(prop);
                            }
                        }
                        catch
                        {
                        }
                    }                    
                    lDR.Close();
                }
                string lSelect;
                if (lValidStr.Count > 0)
                {
                    // inSelectFmt must hold a {0} slot. For example, with _LP_3 and _LP_9
                    // requested but only _LP_3 present, the slot receives ", _LP_3"; with none
                    // present it receives an empty string.
                    lSelect = string.Format(inSelectFmt, ", " + string.Join(", ", lValidStr.ToArray()));
                }
                else
                {
                    lSelect = string.Format(inSelectFmt, string.Empty);
                }
                SqlCeDataAdapter lAdap = new SqlCeDataAdapter(lSelect, lCon);
                lAdap.Fill(ioTable);
 
            }
            catch
            {
            }
            finally
            {
                if (lCon != null)
                {
                    lCon.Close();
                }
            }
        }

        /// <summary>
        /// Only true clears the cached properties, so the next LocationProps access loads again;
        /// false does nothing.
        /// </summary>
        public void Reload(bool inFromFile)
        {
            if (inFromFile)
            {
                mLocationProps = null;
            }
        }
        public void Update(DataSet inPackageDS)
        {
        }
    }
}
