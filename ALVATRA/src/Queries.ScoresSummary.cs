/*
 * Builds project score results by filling a SimpleGroupingQueryDescriptor and sending it to
 * mProvider.SOMainService.GetSimpleGroupDataQuery, which returns a DataSet.
 * DoGetProjectScoresSummary reuses one descriptor for an overall query and then a grouped query,
 * and turns the rows into ScoreSummary entries. The public GetProjectScoresWithSummaries...
 * methods collect DataTables from GetProjectScores or GetProjectScoresByInfo into one DataSet, and
 * consumers tell the tables apart by name: "MainScores", then optional "RootFiltered" or per-level
 * tables, then "Root". Methods with a catch block write the exception text to outError and return
 * null, and each later service call overwrites outError.
 */
using System;
using System.Collections.Generic;
using SOServices.Services.SOMain;
using System.Data;

namespace ALVATRA
{
    public partial class Queries
    {
        /// <summary>
        /// Runs two queries on one descriptor. The first is grouped by ProjectStoreID only and
        /// gives a single overall entry. The second depends on inBasedOnHierarchy: grouped rows for
        /// inGroupItem, or main and sub-score rows. inWithScoreSubCatagories matters only when
        /// inBasedOnHierarchy is false. Returns null if anything throws, including a null inParams
        /// or a column value of an unexpected type.
        /// </summary>
        private ScoreSummary[] DoGetProjectScoresSummary(Guid inProjectID, GeneralSearchParams inParams, GroupItem inGroupItem, FilterHierarchy[] inHierarchySearchParams, bool inBasedOnHierarchy, bool inWithScoreSubCatagories, out string outError)
        {
            // Stays null unless the method reaches the ToArray call at the end, so callers can
            // test for null to detect a failure.
            ScoreSummary[] retVal = null;

            outError = string.Empty;
            try
            {
                List<ScoreSummary> temp = new List<ScoreSummary>();
                SimpleGroupingQueryDescriptor desc = new SimpleGroupingQueryDescriptor();
                desc.ProjectID = inProjectID;

                // Every setting made here stays on desc for the second query unless a branch below
                // replaces it. The hierarchy branch keeps these filters and this GroupByKnownCols.
                // The category branch replaces both.
                desc.CubeType = eCubeType.Data;
                if (inHierarchySearchParams != null)
                {
                    desc.FilerHierarchies = inHierarchySearchParams;
                }
                desc.GroupByKnownCols = new int[] { (int)eScoreDataCubeKnownColumns.ProjectStoreID };
                // Both filters are sent on this query: ShouldNotify must match "1" and Template
                // must match "0". Column -1 with KnownColumn set picks the column by its
                // known-column index.
                desc.FilterInfos = new FilterInfoCube[2];
                desc.FilterInfos[0] = new FilterInfoCube();
                desc.FilterInfos[0].Column = -1;
                desc.FilterInfos[0].KnownColumn = (int)eScoreDataCubeKnownColumns.ShouldNotify;
                desc.FilterInfos[0].Values = new string[] { "1" };
                desc.FilterInfos[1] = new FilterInfoCube();
                desc.FilterInfos[1].Column = -1;
                desc.FilterInfos[1].KnownColumn = (int)eScoreDataCubeKnownColumns.Template;
                desc.FilterInfos[1].Values = new string[] { "0" };

                // SetQuery runs only after grouping and filters are set, because it works on the
                // finished descriptor. The hierarchy branch below does not call it again, so the
                // state it sets here carries into that branch's query.
                inParams.SetQuery(desc, 17, false);

                DataSet set = mProvider.SOMainService.GetSimpleGroupDataQuery(desc, out outError);

                // Only the first row is read. An empty or missing result adds no overall entry,
                // and the list then holds only what the second query adds. The casts require a
                // non-null string and decimal, and anything else throws into the catch.
                if (set != null && set.Tables.Count == 1 && set.Tables[0].Rows.Count > 0)
                {
                    string groupID = (string)set.Tables[0].Rows[0][eScoreDataCubeKnownColumns.ProjectStoreID.ToString()];
                    decimal score = (decimal)set.Tables[0].Rows[0][eSOScoreDataKnownCubeMeasurements.Score.ToString()];
                    // The same overall row is wrapped by a different factory depending on the
                    // mode, so the first list entry always marks which path built the list.
                    if (inBasedOnHierarchy)
                    {
                        temp.Add(ScoreSummary.CreateByGroupMain(groupID, score));
                    }
                    else
                    {
                        temp.Add(ScoreSummary.CreateByRootScores(groupID, score));
                    }
                }
                // In hierarchy mode the second query runs only when inGroupItem has a value.
                // Otherwise the result is just the overall entry, or an empty array.
                if (inBasedOnHierarchy)
                {
                    #region hierarchy score

                    desc.AddRowCount = true;
                    // Each non-empty grouping option sets its own array, so a hierarchy level, a
                    // custom field and a custom field group can all apply at once.
                    // GroupByHierarchy of -1 means no hierarchy grouping.
                    if (inGroupItem != null && inGroupItem.HasValue)
                    {
                        if (inGroupItem.GroupByHierarchy > -1)
                        {
                            desc.GroupByHierarchyCols = new int[] { inGroupItem.GroupByHierarchy };
                        }
                        if (!string.IsNullOrEmpty(inGroupItem.GroupByCustomField))
                        {
                            desc.GroupByCustomFields = new string[] { inGroupItem.GroupByCustomField };
                        }
                        if (!string.IsNullOrEmpty(inGroupItem.GroupByCustomFieldGroup))
                        {
                            desc.GroupByCustomFieldGroups = new string[] { inGroupItem.GroupByCustomFieldGroup };
                        }
                        desc.ShouldTranslate = true;

                        desc.SortAsc = true;
                        desc.SortByColumn = (int)eScoreDataCubeKnownColumns.Column2;

                        // This reuses desc from the first query with only the grouping,
                        // translation, sorting and row-count settings changed, so the ShouldNotify
                        // and Template filters still apply.
                        set = mProvider.SOMainService.GetSimpleGroupDataQuery(desc, out outError);
                        if (set != null && set.Tables.Count == 1 && set.Tables[0].Rows.Count > 0)
                        {
                            // The group's name is read from column index 1 of the result. If a
                            // companion column with the same name plus "_N" exists, its value is
                            // preferred. For example, with columns X and X_N, a row whose X_N is
                            // null falls back to X's text.
                            string idxStr = set.Tables[0].Columns[1].ColumnName;
                            string transIdxStr = idxStr;

                            if (set.Tables[0].Columns.Contains(transIdxStr + "_N"))
                            {
                                transIdxStr += "_N";
                            }

                            foreach (DataRow row in set.Tables[0].Rows)
                            {
                                decimal score = (decimal)row[eSOScoreDataKnownCubeMeasurements.Score.ToString()];
                                string groupID = (string)row[eScoreDataCubeKnownColumns.ProjectStoreID.ToString()];
                                string txt;
                                if (row.IsNull(transIdxStr))
                                {
                                    txt = row[idxStr].ToString();
                                }
                                else
                                {
                                    txt = row[transIdxStr].ToString();
                                }

                                // One entry is added per result row, in the order returned, which
                                // was requested ascending by Column2.
                                temp.Add(ScoreSummary.CreateByGroup(groupID, txt, score));
                            }
                        }
                    }
                    #endregion
                }
                else
                {
                    #region category/main score

                    // Row counting and ascending sort apply in both sub-modes. Translation is
                    // turned off, unlike in the hierarchy branch.
                    desc.AddRowCount = true;
                    desc.ShouldTranslate = false;
                    desc.SortAsc = true;

                    // With sub-categories, rows are grouped down to ScoreRef, and the filter keeps
                    // only rows whose ShouldNotify and Template are both 0 or both 1. Placeholders
                    // map to ExpParts by index, so {0} is ShouldNotify and {1} is Template.
                    if (inWithScoreSubCatagories)
                    {
                        desc.SortByColumn = (int)eScoreDataCubeKnownColumns.ScoreTypeTrans;
                        desc.GroupByKnownCols = new int[] { (int)eScoreDataCubeKnownColumns.ProjectStoreID, (int)eScoreDataCubeKnownColumns.ScoreRef, (int)eScoreDataCubeKnownColumns.ShouldNotify, (int)eScoreDataCubeKnownColumns.Template };
                        desc.FilterInfos = new FilterInfoCube[1];
                        desc.FilterInfos[0] = new FilterInfoCube();

                        desc.FilterInfos[0].UseExpression = true;
                        desc.FilterInfos[0].Expression = new FilterExpression();
                        desc.FilterInfos[0].Expression.ExpFormat = "({1} = 0 and {0} = 0) or ({1} = 1 and {0} = 1)";
                        desc.FilterInfos[0].Expression.ExpParts = new ExpresionColumn[2];
                        desc.FilterInfos[0].Expression.ExpParts[0] = new ExpresionColumn();
                        desc.FilterInfos[0].Expression.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                        desc.FilterInfos[0].Expression.ExpParts[0].ColumnIdx = (int)eScoreDataCubeKnownColumns.ShouldNotify;
                        desc.FilterInfos[0].Expression.ExpParts[1] = new ExpresionColumn();
                        desc.FilterInfos[0].Expression.ExpParts[1].ColumnType = eExpressionColumnType.eKnown;
                        desc.FilterInfos[0].Expression.ExpParts[1].ColumnIdx = (int)eScoreDataCubeKnownColumns.Template;
                    }
                    else
                    {
                        // Without sub-categories, rows are grouped by store and ShouldNotify only,
                        // and only rows with Template "0" and ShouldNotify "0" are kept. This
                        // replaces the first query's ShouldNotify "1" filter.
                        desc.SortByColumn = (int)eScoreDataCubeKnownColumns.ProjectStore;
                        desc.GroupByKnownCols = new int[] { (int) eScoreDataCubeKnownColumns.ProjectStoreID, (int)eScoreDataCubeKnownColumns.ShouldNotify };
                        desc.FilterInfos = new FilterInfoCube[2];
                        desc.FilterInfos[0] = new FilterInfoCube();
                        desc.FilterInfos[0].Column = -1;
                        desc.FilterInfos[0].KnownColumn = (int)eScoreDataCubeKnownColumns.Template;
                        desc.FilterInfos[0].Values = new string[] { "0" };
                        desc.FilterInfos[1] = new FilterInfoCube();
                        desc.FilterInfos[1].Column = -1;
                        desc.FilterInfos[1].KnownColumn = (int)eScoreDataCubeKnownColumns.ShouldNotify;
                        desc.FilterInfos[1].Values = new string[] { "0" };
                    }

                    // Adds a computed column named after Column1: max(ScoreMin) + 9999 *
                    // max(Template + 0). For example, a group with max ScoreMin 5 gives 5 when
                    // Template is 0 and 10004 when Template is 1. The {0} and {1} placeholders map
                    // to ExpParts[0] and ExpParts[1].
                    ExpressionDef exp = new ExpressionDef();
                    exp.ColumnName = eScoreInfoKnownCube.Column1.ToString();
                    exp.ExpFormat = "max({0}) + (9999 *  max({1} + 0))";
                    exp.ExpParts = new ExpresionColumn[2];
                    exp.ExpParts[0] = new ExpresionColumn();
                    exp.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                    exp.ExpParts[0].ColumnIdx = (int)eScoreDataCubeKnownColumns.ScoreMin;
                    exp.ExpParts[1] = new ExpresionColumn();
                    exp.ExpParts[1].ColumnType = eExpressionColumnType.eKnown;
                    exp.ExpParts[1].ColumnIdx = (int)eScoreDataCubeKnownColumns.Template;
                    desc.Expressions = new ExpressionDef[] { exp };

                    // SetQuery is applied again with the same arguments as the first query, after
                    // the filters, grouping and expressions were replaced.
                    inParams.SetQuery(desc, 17, false);

                    set = mProvider.SOMainService.GetSimpleGroupDataQuery(desc, out outError);
                    // Unlike the first query, an empty table is accepted here and simply adds
                    // nothing.
                    if (set != null && set.Tables.Count == 1)
                    {
                        foreach (DataRow row in set.Tables[0].Rows)
                        {
                            decimal score = (decimal)row[eSOScoreDataKnownCubeMeasurements.Score.ToString()];
                            if (inWithScoreSubCatagories)
                            {
                                // The Template column must come back as a boolean. Template rows
                                // become sub-score entries keyed by ScoreRef, and the others
                                // become main entries keyed by ProjectStoreID.
                                if ((bool)row[eScoreDataCubeKnownColumns.Template.ToString()])
                                {
                                    string idxName = (string)row[eScoreDataCubeKnownColumns.ScoreRef.ToString()];
                                    temp.Add(ScoreSummary.CreateBySubScores(idxName, score));
                                }
                                else
                                {
                                    string idxName = (string)row[eScoreDataCubeKnownColumns.ProjectStoreID.ToString()];
                                    temp.Add(ScoreSummary.CreateByMainScores(idxName, score));
                                }
                            }
                            else
                            {
                                string idxName = (string)row[eScoreDataCubeKnownColumns.ProjectStoreID.ToString()];
                                temp.Add(ScoreSummary.CreateByMainScores(idxName, score));
                            }
                        }
                    }
                    #endregion
                }
                // Order of the result: the overall entry from the first query, if any, then the
                // entries of the second query in row order.
                retVal = temp.ToArray();
            }
            catch (Exception e)
            {
                // Records the full exception text, with stack trace, and leaves retVal null, so
                // entries gathered before the failure are dropped.
                outError = e.ToString();
            }
            return retVal;
        }

        /// <summary>
        /// Returns the name of the column at inIdx, or null when inIdx is negative or past the last
        /// column. outTrans is chosen in this order: the column at inDefaultTransIdx when that is
        /// not -1, then the name plus "_N" if that column exists, then the column itself when
        /// inReturnMeAsTrans is set, else null. inDefaultTransIdx is used without a range check, so
        /// it must be a valid index.
        /// </summary>
        private string FindColumn(DataTable inTable, int inIdx, int inDefaultTransIdx, bool inReturnMeAsTrans, out string outTrans)
        {
            string retVal = null;
            outTrans = null;

            if (inIdx > -1 && inTable.Columns.Count > inIdx)
            {
                retVal = inTable.Columns[inIdx].ColumnName;

                if (inDefaultTransIdx != -1)
                {
                    outTrans = inTable.Columns[inDefaultTransIdx].ColumnName;
                }
                else if (inTable.Columns.Contains(retVal + "_N"))
                {
                    outTrans = retVal + "_N";
                }
                else if (inReturnMeAsTrans)
                {
                    outTrans = retVal;
                }
            }
            return retVal;
        }

        #region GetProjectScoresWithSummariesBy...

        /// <summary>
        /// Converts the column-data filter with SOHieararchyValueItemQuery.CreateArray and forwards
        /// every other argument unchanged, in the same position, to the query-array overload.
        /// </summary>
        public DataSet GetProjectScoresWithSummariesByHieararchy(Guid inProjectID, GeneralSearchParams inParams, GroupItem inGroupItem, SOHieararchyColumnData[] inFilter, bool? inScoreCatagories, bool inOnlyRoot, string[] inScoreNames,
            bool inDoNotUseCustomFieldInWholeProject, bool inIsFromStoreReport, out string outError)
        {
            return GetProjectScoresWithSummariesByHieararchy(inProjectID, inParams, inGroupItem, SOHieararchyValueItemQuery.CreateArray(inFilter), inScoreCatagories, inOnlyRoot, inScoreNames, 
                inDoNotUseCustomFieldInWholeProject, inIsFromStoreReport, out outError);
        }

        /// <summary>
        /// Adds up to three tables in this order. "MainScores" is added only when inGroupItem has a
        /// value. "RootFiltered" is added when a row filter is given, or when the custom-field flag
        /// is set and inParams has custom field values. "Root" is always added, with no group and
        /// no hierarchy filter.
        /// </summary>
        public DataSet GetProjectScoresWithSummariesByHieararchy(Guid inProjectID, GeneralSearchParams inParams, GroupItem inGroupItem, SOHieararchyValueItemQuery[] inFilter, bool? inScoreCatagories, bool inOnlyRoot, string[] inScoreNames,
                bool inUseCustomFieldInRootFilteredAndNotInWholeProject, bool inIsFromStoreReport, out string outError)
        {
            DataSet retVal = new DataSet();
            outError = string.Empty;
            try
            {
                DataTable table;
                if (inGroupItem != null && inGroupItem.HasValue)
                {
                    //first we take the whole project scores, then we filter by the row filter
                    table = GetProjectScoresByInfo(inProjectID, inParams, inGroupItem, inFilter, inScoreCatagories, inOnlyRoot, inIsFromStoreReport, false, inScoreNames, out outError);
                    // If the table comes back null, setting TableName throws. The catch then
                    // replaces outError with that exception and the whole DataSet becomes null.
                    table.TableName = "MainScores";
                    retVal.Tables.Add(table);
                }

                if ((inFilter != null && inFilter.Length > 0) || (inUseCustomFieldInRootFilteredAndNotInWholeProject && inParams != null && inParams.CustomFieldValues != null && inParams.CustomFieldValues.Length > 0))
                {
                    //first we take the whole project scores, then we filter by the row filter
                    table = GetProjectScoresByInfo(inProjectID, inParams, null, inFilter, inScoreCatagories, inOnlyRoot, false, false, inScoreNames, out outError);
                    table.TableName = "RootFiltered";
                    retVal.Tables.Add(table);
                }

                // The flag is passed to GetProjectScores as inDoNotUseCustomField, which hands it
                // to SetQuery as the third argument. So only the "Root" table is affected by it in
                // this method.
                table = GetProjectScores(inProjectID, inParams, null, null, inScoreCatagories, inOnlyRoot, false, false, inScoreNames, inUseCustomFieldInRootFilteredAndNotInWholeProject, out outError);
                table.TableName = "Root";
                retVal.Tables.Add(table);
                
            }
            catch (Exception e)
            {
                outError = e.ToString();
                retVal = null;
            }

            return retVal;
        }
        
        /// <summary>
        /// Converts the column-data filter with SOHieararchyValueItemQuery.CreateArray and forwards
        /// the rest unchanged to the query-array overload.
        /// </summary>
        public DataSet GetProjectScoresWithSummariesByVisit(Guid inProjectID, GeneralSearchParams inParams, SOHieararchyColumnData[] inFilter, bool? inScoreCatagories, bool inOnlyRoot, 
            string[] inScoreNames, bool inUseCustomFieldFilterInRootFilteredAndNotWholeProject, out string outError)
        {
            return GetProjectScoresWithSummariesByVisit(inProjectID, inParams, SOHieararchyValueItemQuery.CreateArray(inFilter), inScoreCatagories, inOnlyRoot
                , inScoreNames, inUseCustomFieldFilterInRootFilteredAndNotWholeProject, out outError);
        }

        /// <summary>
        /// "MainScores" is always built here and has no group item. The optional "RootFiltered"
        /// call differs from it only in the eighth argument, false instead of true. "Root" is built
        /// as in the hierarchy overload.
        /// </summary>
        public DataSet GetProjectScoresWithSummariesByVisit(Guid inProjectID, GeneralSearchParams inParams, SOHieararchyValueItemQuery[] inFilter, bool? inScoreCatagories, bool inOnlyRoot
            , string[] inScoreNames, bool inUseCustomFieldFilterInRootFilteredAndNotWholeProject, out string outError)
        {
            DataSet retVal = new DataSet();
            outError = string.Empty;
            try
            {
                //first we take the whole project scores, then we filter by the row filter
                DataTable table = GetProjectScoresByInfo(inProjectID, inParams, null, inFilter, inScoreCatagories, inOnlyRoot, false, true, inScoreNames, out outError);

                table.TableName = "MainScores";
                retVal.Tables.Add(table);

                if ((inFilter != null && inFilter.Length > 0) || (inUseCustomFieldFilterInRootFilteredAndNotWholeProject && inParams != null && inParams.CustomFieldValues != null && inParams.CustomFieldValues.Length > 0))
                {
                    //first we take the whole project scores, then we filter by the row filter
                    table = GetProjectScoresByInfo(inProjectID, inParams, null, inFilter, inScoreCatagories, inOnlyRoot, false, false, inScoreNames, out outError);
                    table.TableName = "RootFiltered";
                    retVal.Tables.Add(table);
                }
                
                table = GetProjectScores(inProjectID, inParams, null, null, inScoreCatagories, inOnlyRoot, false, false, inScoreNames, inUseCustomFieldFilterInRootFilteredAndNotWholeProject, out outError);
                table.TableName = "Root";
                retVal.Tables.Add(table);
            }
            catch (Exception e)
            {
                outError = e.ToString();
                retVal = null;
            }

            return retVal;
        }

        /// <summary>
        /// Leaf variant: same as the hierarchy overload below, except that the main table is
        /// grouped on the hierarchy's leaf ID and requested with leaves.
        /// </summary>
        public DataSet GetProjectScoresWithSummariesByLeaf(Guid inProjectID, GeneralSearchParams inParams, SOHierarchy inHierarchy, SOLocationHierarchyDataItem inHierarchySearchParams, bool? inScoreCatagories, bool inOnlyRoot,
            string[] inScoreNames, out string outError)
        {
            return DoGetProjectScoresWithSummariesByHieararchy(inProjectID, inParams, inHierarchy, inHierarchySearchParams, inScoreCatagories, inOnlyRoot, inScoreNames, true, out outError);
        }

        public DataSet GetProjectScoresWithSummariesByHieararchy(Guid inProjectID, GeneralSearchParams inParams, SOHierarchy inHierarchy, SOLocationHierarchyDataItem inHierarchySearchParams, bool? inScoreCatagories, bool inOnlyRoot, string[] inScoreNames, out string outError)
        {
            return DoGetProjectScoresWithSummariesByHieararchy(inProjectID, inParams, inHierarchy, inHierarchySearchParams, inScoreCatagories, inOnlyRoot, inScoreNames, false, out outError);
        }

        /// <summary>
        /// Builds one GroupItem per parent hierarchy item. It queries "MainScores" with all of
        /// them, or with the leaf only when inGroupByLeaf is set. It then drops the last parent and
        /// its group one at a time, adding a table per remaining level. For example, parents [A, B,
        /// C] give MainScores grouped by A, B and C, then a table grouped by A and B named after B,
        /// then one grouped by A named after A. "Root" comes last.
        /// </summary>
        private DataSet DoGetProjectScoresWithSummariesByHieararchy(Guid inProjectID, GeneralSearchParams inParams, SOHierarchy inHierarchy, SOLocationHierarchyDataItem inHierarchySearchParams, bool? inScoreCatagories, bool inOnlyRoot, string[] inScoreNames,
            bool inGroupByLeaf, out string outError)
        {
            DataSet retVal = new DataSet();
            outError = string.Empty;
            try
            {
                DataTable table;
                if (inHierarchy != null && inHierarchy.Items != null && inHierarchy.Items.Length > 0)
                {
                    List<SOHierarchyItem> parentItems = new List<SOHierarchyItem>();
                    
                    // Without search parameters only the first hierarchy item is used. parentItems
                    // then has one entry, so the level loop below never runs and never reads
                    // .Parent on a null value.
                    if (inHierarchySearchParams == null)
                    {
                        parentItems.Add(inHierarchy.Items[0]);
                    }
                    else
                    {
                        parentItems.AddRange(SOLocationHierarchyDataItem.BuildParentsHierarchyItems(inHierarchySearchParams, true));
                    }
                    List<GroupItem> groups = null, parentGroups = null;

                    #region init group items

                    // groups and parentGroups are separate lists holding the same GroupItem
                    // objects. The loop below removes entries from groups only, so the main
                    // query's list is not affected.
                    if (parentItems != null && parentItems.Count > 0 && parentItems[0] != null)
                    {
                        groups = new List<GroupItem>();
                        parentGroups = new List<GroupItem>();
                        for (int i = 0; i < parentItems.Count; i++)                                                
                        {
                            GroupItem group = new GroupItem();
                            group.GroupByHierarchy = parentItems[i].ID;
                            groups.Add(group);
                            parentGroups.Add(group);
                        }
                    }

                    // In leaf mode the main query is grouped only on the leaf ID, and the parent
                    // groups remain for the per-level tables.
                    if (inGroupByLeaf)
                    {
                        parentGroups = new List<GroupItem>();
                        GroupItem group = new GroupItem();
                        group.GroupByHierarchy = inHierarchy.GetLeafID();
                        parentGroups.Add(group);
                    }

                    #endregion 

                    table = GetProjectScores(inProjectID, inParams, (parentGroups != null ? parentGroups.ToArray() : null), inHierarchySearchParams, inScoreCatagories, inOnlyRoot, inGroupByLeaf, false, inScoreNames, false, out outError);
                    if (table != null)
                    {
                        table.TableName = "MainScores";
                    }
                    retVal.Tables.Add(table);

                    // Each pass drops the last parent and its group, queries with the remaining
                    // groups and the current search parameters, names the table after the new last
                    // parent, then moves the search parameters to their Parent. The order matters:
                    // the filter moves up only after the query that uses it.
                    while (parentItems.Count > 1)
                    {
                        if (groups != null && groups.Count > 0)
                        {
                            groups.RemoveAt(groups.Count - 1);
                        }
                        
                        parentItems.RemoveAt(parentItems.Count - 1);

                        SOHierarchyItem parent = parentItems[parentItems.Count - 1];

                        table = GetProjectScores(inProjectID, inParams, (groups != null ? groups.ToArray() : null), inHierarchySearchParams, inScoreCatagories, inOnlyRoot, false, false, inScoreNames, false, out outError);

                        // Table names take the form Depth_ID_LocationName, so a parent at depth 2
                        // with ID 7 and location name N becomes "2_7_N".
                        table.TableName = string.Format("{0}_{1}_{2}", parent.Depth.ToString(), parent.ID.ToString(), parent.LocationName);
                        retVal.Tables.Add(table);

                        inHierarchySearchParams = inHierarchySearchParams.Parent;
                    }
                }

                table = GetProjectScores(inProjectID, inParams, null, null, inScoreCatagories, inOnlyRoot, false, false, inScoreNames, false, out outError);
                table.TableName = "Root";
                retVal.Tables.Add(table);
            }
            catch (Exception e)
            {
                outError = e.ToString();
                retVal = null;
            }
            return retVal;
        }

        /// <summary>
        /// Visit variant: "MainScores" is grouped by every parent level and requested with visits.
        /// Then one table is added per link in the inHierarchySearchParams chain, dropping the last
        /// group after each one, and "Root" comes last. If the chain and the group list are the
        /// same length, a chain P3, P2, P1 gives tables grouped by three, two and one levels, named
        /// after P3, P2 and P1.
        /// </summary>
        public DataSet GetProjectScoresWithSummariesByVisit(Guid inProjectID, GeneralSearchParams inParams, SOLocationHierarchyDataItem inHierarchySearchParams, bool? inScoreCatagories, bool inOnlyRoot, string[] inScoreNames, out string outError)
        {
            DataSet retVal = new DataSet();
            outError = string.Empty;
            try
            {
                DataTable table;

                List<GroupItem> groups = null;
                SOHierarchyItem[] parentItems = SOLocationHierarchyDataItem.BuildParentsHierarchyItems(inHierarchySearchParams, false);

                if (parentItems != null && parentItems.Length > 0 && parentItems[0] != null)
                {
                    groups = new List<GroupItem>();
                    for (int i = 0; i < parentItems.Length; i++)
                    {
                        GroupItem group = new GroupItem();
                        group.GroupByHierarchy = parentItems[i].ID;
                        groups.Add(group);
                    }
                }
                


                table = GetProjectScores(inProjectID, inParams, (groups != null ? groups.ToArray() : null), inHierarchySearchParams, inScoreCatagories, inOnlyRoot, false, true, inScoreNames, false, out outError);
                table.TableName = "MainScores";
                retVal.Tables.Add(table);

                // Unlike the hierarchy overload, the table is named from the current search
                // parameters before they move up, and the group is removed after the query. So the
                // first per-level table uses the same grouping as "MainScores", without visits.
                while (inHierarchySearchParams != null)
                {
                    table = GetProjectScores(inProjectID, inParams, (groups != null ? groups.ToArray() : null), inHierarchySearchParams, inScoreCatagories, inOnlyRoot, false, false, inScoreNames, false, out outError);

                    table.TableName = string.Format("{0}_{1}_{2}", inHierarchySearchParams.HierarchyItem.Depth.ToString(), inHierarchySearchParams.HierarchyItem.ID.ToString(), inHierarchySearchParams.HierarchyItem.LocationName);
                    retVal.Tables.Add(table);

                    inHierarchySearchParams = inHierarchySearchParams.Parent;

                    if (groups != null && groups.Count > 0)
                    {
                        groups.RemoveAt(groups.Count - 1);
                    }
                }

                table = GetProjectScores(inProjectID, inParams, null, null, inScoreCatagories, inOnlyRoot, false, false, inScoreNames, false, out outError);
                table.TableName = "Root";
                retVal.Tables.Add(table);
                
            }
            catch (Exception e)
            {
                outError = e.ToString();
                retVal = null;
            }

            return retVal;
        }

        #endregion

        #region private methods to fetch the daatasets

        /// <summary>
        /// Builds one descriptor from the group items, the known-column flags, the info-cube
        /// filters, inParams and an optional hierarchy filter, runs it, and returns the single
        /// result table renamed "ScoreData". Returns null when the result does not have exactly one
        /// table or when anything throws. Callers rename the table after the call.
        /// </summary>
        private DataTable GetProjectScores(Guid inProjectID, GeneralSearchParams inParams, GroupItem[] inGroupItems, SOLocationHierarchyDataItem inHierarchySearchParams, bool? inScoreCatagories, bool inOnlyRoot, bool inWithLeaves, bool inWithVisits, string[] inScoreNames, 
            bool inDoNotUseCustomField, out string outError)
        {
            DataTable retVal = null;
            try
            {
                SimpleGroupingQueryDescriptor desc = new SimpleGroupingQueryDescriptor();
                desc.ProjectID = inProjectID;
                desc.AddRowCount = true;
                desc.CubeType = eCubeType.Data;
                desc.ShouldTranslate = false;

                #region set group by

                // Grouping values are merged from all group items into three arrays. Translation
                // is requested only when group items are present. Items with GroupByHierarchy -1
                // or empty custom fields add nothing.
                if (inGroupItems != null && inGroupItems.Length > 0)
                {
                    List<int> hierarchyIdx = new List<int>();
                    List<string> customFieldGroups = new List<string>();
                    List<string> customFields = new List<string>();
                    foreach (GroupItem inGroupItem in inGroupItems)
                    {
                        if (inGroupItem.GroupByHierarchy > -1)
                        {
                            hierarchyIdx.Add(inGroupItem.GroupByHierarchy);
                        }
                        if (!string.IsNullOrEmpty(inGroupItem.GroupByCustomField))
                        {
                            customFields.Add(inGroupItem.GroupByCustomField);
                        }
                        if (!string.IsNullOrEmpty(inGroupItem.GroupByCustomFieldGroup))
                        {
                            customFieldGroups.Add(inGroupItem.GroupByCustomFieldGroup);
                        }
                    }
                    desc.GroupByHierarchyCols = hierarchyIdx.ToArray();
                    desc.GroupByCustomFields = customFields.ToArray();
                    desc.GroupByCustomFieldGroups = customFieldGroups.ToArray();
                    desc.ShouldTranslate = true;
                }
                #endregion

                SetQueryKnownColumns(desc, inWithLeaves, inWithVisits);

                desc.FilterInfos = GetInfoCubeFilters(inOnlyRoot, inScoreCatagories, inScoreNames);
                // SetQuery is called after grouping, known columns and filters are set. The
                // hierarchy filter is assigned after it, so that filter is the value the service
                // receives.
                inParams.SetQuery(desc, 17, inDoNotUseCustomField);
                if (inHierarchySearchParams != null)
                {
                    // outError from building the hierarchy filter is overwritten by the service
                    // call on the next line.
                    desc.FilerHierarchies = SOLocationHierarchyDataItem.BuildHierarchyFilter(inHierarchySearchParams, out outError);
                }

                DataSet tempDs = mProvider.SOMainService.GetSimpleGroupDataQuery(desc, out outError);
                if (tempDs != null && tempDs.Tables.Count == 1)
                {
                    retVal = tempDs.Tables[0];
                    // Detaches the table from the returned DataSet. A DataTable can belong to only
                    // one DataSet, and callers add this table to their own.
                    tempDs.Tables.Clear();
                    retVal = FixEmptyScoreCats(retVal);
                    retVal.TableName = "ScoreData";
                }

            }
            catch (Exception e)
            {
                outError = e.ToString();
            }
            return retVal;
        }

        /// <summary>
        /// Fills empty category names in place and returns the same table. It acts only when both
        /// IsScoreCat and ScoreCat columns exist. Rows with IsScoreCat true and an empty or DBNull
        /// ScoreCat get "NoName_ " plus a counter in row order, so three such rows become "NoName_
        /// 1", "NoName_ 2" and "NoName_ 3". Rows with IsScoreCat false are left empty.
        /// </summary>
        private DataTable FixEmptyScoreCats(DataTable inDt)
        {
            if (inDt.Columns.Contains("IsScoreCat") && inDt.Columns.Contains("ScoreCat"))
            {
                int count = 1;
                bool isScoreCat;


                foreach (DataRow row in inDt.Rows)
                {
                    // IsScoreCat must be a non-null boolean in every row. Otherwise the cast
                    // throws, and there is no catch here, so the exception goes to the caller.
                    isScoreCat = (bool)row["IsScoreCat"];

                    if (string.IsNullOrEmpty(row["ScoreCat"].ToString()))
                    {
                        if (isScoreCat)
                        {
                            row["ScoreCat"] = "NoName_ " + count;
                            count++;
                        }
                        
                    }
                }
            }
            return inDt;
        }
        #endregion

    }
}
