/*
 * Builds score queries against the service's data cubes and reshapes the results into named
 * DataTables. GetProjectScoresByInfo puts together a grouping query on the info cube from its
 * grouping, known-column and filter helpers, and returns one detached table named "ScoreData". The
 * three public GetProjectPerformancePeriods overloads only turn their hierarchy input into
 * FilterHierarchy filters (one of them also builds a GroupItem) before all of them call
 * DoGetProjectPerformancePeriods. That method hands the Question sub type to
 * DoGetProjectPerformancePeriodsNoScores. Otherwise it queries the performance cube, turns
 * per-period GOOD and TOTAL sums into percentages, and copies per-period counts from a second
 * table returned by DoGetProjectExcutionPeriods. Exceptions inside the query methods are caught
 * and reported as text through outError.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SOServices;
using SOServices.Services.SOMain;
using System.Xml.Serialization;
using System.Xml.Linq;
using System.Web.Services;
using Lorbenix.GenericLib;


namespace ALVATRA
{
    public partial class Queries
    {
        /// <summary>
        /// Returns the single table from the info-cube grouping query, or null when the service
        /// does not return exactly one table. inParams is used without a null check, so it must be
        /// supplied. A GroupItem that is null or has no value gives an ungrouped, untranslated
        /// query.
        /// </summary>
        private DataTable GetProjectScoresByInfo(Guid inProjectID, GeneralSearchParams inParams, GroupItem inGroupItem, SOHieararchyValueItemQuery[] inHierarchySearchParams, bool? inScoreCatagories, bool inOnlyRoot, bool inWithLeaves, bool inWithVisit, string[] inScoreNames, out string outError)
        {
            System.Data.DataTable retVal = null;

            try
            {
                SimpleGroupingQueryDescriptor query = new SimpleGroupingQueryDescriptor();
                query.ProjectID = inProjectID;
                query.AddRowCount = true;
                query.CubeType = eCubeType.InfoData;
                // Translation starts off and is switched on only when a grouping is requested
                // below.
                query.ShouldTranslate = false;

                // Each grouping kind (hierarchy, custom field, custom field group) is added on its
                // own, so more than one can be set on the same query.
                if (inGroupItem != null && inGroupItem.HasValue)
                {
                    query.ShouldTranslate = true;
                    // A negative hierarchy value means no hierarchy grouping.
                    if (inGroupItem.GroupByHierarchy > -1)
                    {
                        query.GroupByHierarchyCols = new int[] {inGroupItem.GroupByHierarchy };
                    }
                    if (!string.IsNullOrEmpty(inGroupItem.GroupByCustomField))
                    {
                        query.GroupByCustomFields = new string[] { inGroupItem.GroupByCustomField };
                    }
                    if (!string.IsNullOrEmpty(inGroupItem.GroupByCustomFieldGroup))
                    {
                        query.GroupByCustomFieldGroups = new string[] { inGroupItem.GroupByCustomFieldGroup};
                    }
                }
               
                SetQueryKnownColumns(query, inWithLeaves, inWithVisit);
                // GetInfoCubeFilters can force the root-only filter when score categories are
                // requested, even if inOnlyRoot is false.
                query.FilterInfos = GetInfoCubeFilters(inOnlyRoot, inScoreCatagories, inScoreNames);
                // The interval is fixed to BuildYear here, whatever interval the caller's search
                // settings hold.
                inParams.SetQuery(query, (int)eSOReportInterval.BuildYear, false);

                if (inHierarchySearchParams != null)
                {
                    // Value-item queries are converted to FilterHierarchy entries; with null no
                    // hierarchy filter is set on the query.
                    query.FilerHierarchies = SOHieararchyValueItemQuery.CreateFilter(inHierarchySearchParams);
                }


                // outError is filled by the service call and is overwritten only if an exception
                // reaches the catch block.
                System.Data.DataSet ds = mProvider.SOMainService.GetSimpleGroupDataQuery(query, out outError);
                if (ds != null && ds.Tables.Count == 1)
                {
                    retVal = ds.Tables[0];
                    // An ADO.NET DataTable can belong to only one DataSet at a time, so clearing
                    // the set detaches the result and lets callers add it to another DataSet.
                    ds.Tables.Clear();
                    retVal = FixEmptyScoreCats(retVal);
                    retVal.TableName = "ScoreData";
                }
            }
            catch (Exception err)
            {
                // The full exception text, stack trace included, goes back to the caller; retVal
                // is still returned if it was assigned before the exception.
                outError = err.ToString();
            }
            
            return retVal;
        }

        /// <summary>
        /// Chooses the known cube columns to group by. Visits take precedence over leaves. Each
        /// richer set repeats the smaller one and appends to it: the base four columns always come
        /// first, leaves add three, and visits add two more. When inWithVisits is true,
        /// inWithLeaves has no effect.
        /// </summary>
        private void SetQueryKnownColumns(SimpleGroupingQueryDescriptor ioQuery, bool inWithLeaves, bool inWithVisits)
        {
            if (inWithVisits)
            {
                ioQuery.GroupByKnownCols = new int[] { 6, 12, 9, 14, 2, 5, 4, 0, 1 };
            }
            else if (inWithLeaves)
            {
                ioQuery.GroupByKnownCols = new int[] { 6, 12, 9, 14, 2, 5, 4 };
            }
            else
            {
                ioQuery.GroupByKnownCols = new int[] { 6, 12, 9, 14 };
            }
        }

        /// <summary>
        /// Builds the info-cube filter list. A null inScoreCatagories adds no category or name
        /// filter. True filters score categories by name and forces the root-only filter. False
        /// keeps only non-category rows and filters them by score name. IsValid = 1 is always
        /// appended last. Example: true with names {"A","B"} gives ScoreCat in {A,B}, then IsRoot =
        /// 1, then IsValid = 1.
        /// </summary>
        private FilterInfoCube[] GetInfoCubeFilters(bool inOnlyRoot, bool? inScoreCatagories, string[] inScoreNames)
        {
            List<FilterInfoCube> retVal = new List<FilterInfoCube>();

            if (inScoreCatagories.HasValue)
            {
                if (inScoreCatagories.Value)
                {
                    // Overwriting the parameter makes the IsRoot filter below apply whenever
                    // categories are requested, whatever the caller passed.
                    inOnlyRoot = true;
                    // A null or empty name list adds no ScoreCat filter, so every category passes.
                    if (inScoreNames != null && inScoreNames.Length > 0)
                    {
                        FilterInfoCube filter = new FilterInfoCube();
                        // Every filter built here leaves Column at -1 and names its column through
                        // KnownColumn.
                        filter.Column = -1;
                        filter.KnownColumn = (int)eSOScoreDataCubeKnownColumns.ScoreCat;
                        filter.Values = inScoreNames;
                        retVal.Add(filter);
                    }
                }
                else
                {
                    // Non-category rows are selected with IsScoreCat = 0 even when no names are
                    // given. Example: false, no names and inOnlyRoot false give only IsScoreCat =
                    // 0 and IsValid = 1.
                    FilterInfoCube filter = new FilterInfoCube();
                    filter.Column = -1;
                    filter.KnownColumn = (int)eSOScoreDataCubeKnownColumns.IsScoreCat;
                    filter.Values = new string[] { "0" };
                    retVal.Add(filter);

                    if (inScoreNames != null && inScoreNames.Length > 0)
                    {
                        filter = new FilterInfoCube();
                        filter.Column = -1;
                        filter.KnownColumn = (int)eSOScoreDataCubeKnownColumns.ScoreName;
                        filter.Values = inScoreNames;
                        retVal.Add(filter);
                    }
                }
            }

            if (inOnlyRoot)
            {
                FilterInfoCube filter = new FilterInfoCube();
                filter.Column = -1;
                filter.KnownColumn = (int)eSOScoreDataCubeKnownColumns.IsRoot;
                filter.Values = new string[] { "1" };
                retVal.Add(filter);
            }

            FilterInfoCube filter2 = new FilterInfoCube();
            filter2.Column = -1;
            filter2.KnownColumn = (int)eSOScoreDataCubeKnownColumns.IsValid;
            filter2.Values = new string[] { "1" };
            retVal.Add(filter2);

            return retVal.ToArray();
        }

        /// <summary>
        /// get the performance periods for the provided projectid,
        /// </summary>
        /// <param name="inProjectID">mandatory</param>
        /// <param name="inParams">mandatory</param>
        /// <param name="inInterval">mandatory</param>
        /// <param name="inGroupItem">optional - null to set to none</param>
        /// <param name="inFilter">optional null to set to none</param>
        /// <param name="inType">mandatory</param>
        /// <param name="inChapterForQuestion">optional null to not set a value for data</param>
        /// <param name="inBasedOnHierarchy">mandatory</param>
        /// <param name="outSeriesNameColumn">mandatory</param> - set to string empty on start
        /// <param name="outTransSeriesNameColumn">mandatory</param> - set to string empty on start
        /// <param name="outTableBreakColumn">mandatory</param> - set to string empty on start
        /// <param name="outTransTableBreakColumn">mandatory</param> - set to string empty on start
        /// <param name="outPeriodCount">mandatory</param> - set to -1 on start
        /// <param name="outError">mandatory</param> - set to string empty on start
        public DataTable GetProjectPerformancePeriods(Guid inProjectID,
                                       GeneralSearchParams inParams,
                                       eSOReportInterval inInterval,
                                       GroupItem inGroupItem,
                                       SOHieararchyColumnData[] inFilter,
                                       ePerformancePeriodSubType inType,
                                       string inValue,
                                       string inChapterForQuestion,
                                       bool inBasedOnHierarchy,
                                       out string outSeriesNameColumn,
                                       out string outTransSeriesNameColumn,
                                       out string outTableBreakColumn,
                                       out string outTransTableBreakColumn,
                                       out int outPeriodCount,
                                       out string outError)
        {
            // The column data is first turned into value-item queries and then into
            // FilterHierarchy entries, which is the form every overload passes on.
            SOHieararchyValueItemQuery[] filters = SOHieararchyValueItemQuery.CreateArray(inFilter);
            return DoGetProjectPerformancePeriods(inProjectID,
                                       inParams,
                                       inInterval,
                                       inGroupItem,
                                       SOHieararchyValueItemQuery.CreateFilter(filters),
                                       inType,
                                       inValue,
                                       inChapterForQuestion,
                                       inBasedOnHierarchy,
                                       out outSeriesNameColumn,
                                       out outTransSeriesNameColumn,
                                       out outTableBreakColumn,
                                       out outTransTableBreakColumn,
                                       out outPeriodCount,
                                       out outError);
        }

        /// <summary>
        /// get the performance periods for the provided projectid,
        /// </summary>
        /// <param name="inProjectID">mandatory</param>
        /// <param name="inParams">mandatory</param>
        /// <param name="inInterval">mandatory</param>
        /// <param name="inGroupItem">optional - null to set to none</param>
        /// <param name="inFilter">optional null to set to none</param>
        /// <param name="inType">mandatory</param>
        /// <param name="inChapterForQuestion">optional null to not set a value for data</param>
        /// <param name="inBasedOnHierarchy">mandatory</param>
        /// <param name="outSeriesNameColumn">mandatory</param> - set to string empty on start
        /// <param name="outTransSeriesNameColumn">mandatory</param> - set to string empty on start
        /// <param name="outTableBreakColumn">mandatory</param> - set to string empty on start
        /// <param name="outTransTableBreakColumn">mandatory</param> - set to string empty on start
        /// <param name="outPeriodCount">mandatory</param> - set to -1 on start
        /// <param name="outError">mandatory</param> - set to string empty on start
        public DataTable GetProjectPerformancePeriods(Guid inProjectID,
                                       GeneralSearchParams inParams,
                                       eSOReportInterval inInterval,
                                       GroupItem inGroupItem,
                                       SOHieararchyValueItemQuery[] inFilter,
                                       ePerformancePeriodSubType inType,
                                       string inValue,
                                       string inChapterForQuestion,
                                       bool inBasedOnHierarchy,
                                       out string outSeriesNameColumn,
                                       out string outTransSeriesNameColumn,
                                       out string outTableBreakColumn,
                                       out string outTransTableBreakColumn,
                                       out int outPeriodCount,
                                       out string outError)
        {
            // Same as the overload above, except the value-item queries are already built, so only
            // the filter conversion is needed.
            return DoGetProjectPerformancePeriods(inProjectID,
                                       inParams,
                                       inInterval,
                                       inGroupItem,
                                       SOHieararchyValueItemQuery.CreateFilter(inFilter),
                                       inType,
                                       inValue,
                                       inChapterForQuestion,
                                       inBasedOnHierarchy,
                                       out outSeriesNameColumn,
                                       out outTransSeriesNameColumn,
                                       out outTableBreakColumn,
                                       out outTransTableBreakColumn,
                                       out outPeriodCount,
                                       out outError);
        }

        /// <summary>
        /// get the performance periods for the provided projectid,
        /// </summary>
        /// <param name="inProjectID">mandatory</param>
        /// <param name="inParams">mandatory</param>
        /// <param name="inInterval">mandatory</param>
        /// <param name="inHierarchy">optional - used for grouping when no search params are given</param>
        /// <param name="inHierarchySearchParams">optional null to set to none</param>
        /// <param name="inType">mandatory</param>
        /// <param name="inChapterForQuestion">optional null to not set a value for data</param>
        /// <param name="inBasedOnHierarchy">mandatory</param>
        /// <param name="outSeriesNameColumn">mandatory</param> - set to string empty on start
        /// <param name="outTransSeriesNameColumn">mandatory</param> - set to string empty on start
        /// <param name="outTableBreakColumn">mandatory</param> - set to string empty on start
        /// <param name="outTransTableBreakColumn">mandatory</param> - set to string empty on start
        /// <param name="outPeriodCount">mandatory</param> - set to -1 on start
        /// <param name="outError">mandatory</param> - set to string empty on start
        public DataTable GetProjectPerformancePeriods(Guid inProjectID,
                                       GeneralSearchParams inParams,
                                       eSOReportInterval inInterval,
                                       SOHierarchy inHierarchy,
                                       SOLocationHierarchyDataItem inHierarchySearchParams,
                                       ePerformancePeriodSubType inType,
                                       string inValue,
                                       string inChapterForQuestion,
                                       bool inBasedOnHierarchy,
                                       out string outSeriesNameColumn,
                                       out string outTransSeriesNameColumn,
                                       out string outTableBreakColumn,
                                       out string outTransTableBreakColumn,
                                       out int outPeriodCount,
                                       out string outError)
        {
            // Derives the grouping from the hierarchy input. Search params with children group by
            // the first child's hierarchy item. Without search params, the first item of
            // inHierarchy is used. Search params with no children, or both inputs null, leave item
            // null, which means no grouping.
            GroupItem item = null;
            if (inHierarchySearchParams != null)
            {
                if (inHierarchySearchParams.Childrens.Length > 0)
                {
                    item = new GroupItem();
                    item.GroupByHierarchy = inHierarchySearchParams.Childrens[0].HierarchyItemID;
                }
            }
            else if(inHierarchy != null)
            {
                item = new GroupItem();
                // Items[0] is read without a length check, so the hierarchy must hold at least one
                // item.
                item.GroupByHierarchy = inHierarchy.Items[0].ID;
            }

            // A hierarchy filter is built only from search params; inHierarchy alone groups the
            // data but does not filter it.
            FilterHierarchy[] filter = 
                inHierarchySearchParams != null ? 
                SOLocationHierarchyDataItem.BuildHierarchyFilter(inHierarchySearchParams, out outError) : null;
            return DoGetProjectPerformancePeriods(inProjectID,
                                       inParams,
                                       inInterval,
                                       item,
                                       filter,
                                       inType,
                                       inValue,
                                       inChapterForQuestion,
                                       inBasedOnHierarchy,
                                       out outSeriesNameColumn,
                                       out outTransSeriesNameColumn,
                                       out outTableBreakColumn,
                                       out outTransTableBreakColumn,
                                       out outPeriodCount,
                                       out outError);
        }

        /// <summary>
        /// Core of the performance-period overloads. Every out value is reset first. The Question
        /// sub type goes to DoGetProjectPerformancePeriodsNoScores. All other sub types query the
        /// performance cube, pick the series and table-break columns, add P_n_CNT, P_n_PERF and
        /// P_T_CNT columns, fill them, and drop the raw per-period sums.
        /// </summary>
        private DataTable DoGetProjectPerformancePeriods(Guid inProjectID,
                                       GeneralSearchParams inParams,
                                       eSOReportInterval inInterval,
                                       GroupItem inGroupItem,
                                       FilterHierarchy[] inHierarchySearchParams,
                                       ePerformancePeriodSubType inType,
                                       string inValue,
                                       string inChapterForQuestion,
                                       bool inBasedOnHierarchy,
                                       out string outSeriesNameColumn,
                                       out string outTransSeriesNameColumn,
                                       out string outTableBreakColumn,
                                       out string outTransTableBreakColumn,
                                       out int outPeriodCount,
                                       out string outError)
        {
            DataTable retVal = null;
            // Stays -1 unless the query is grouped; it is passed to FindColumn as the second index
            // for the table-break column.
            int quesColumn = -1;

            // Defaults are set first, so the caller sees empty strings and a period count of -1 if
            // a later step throws before setting them.
            outError = outTableBreakColumn = outSeriesNameColumn = outTransSeriesNameColumn = outTransTableBreakColumn = string.Empty;
            outPeriodCount = -1;
            if (inType == ePerformancePeriodSubType.Question)
            {
                return DoGetProjectPerformancePeriodsNoScores(inProjectID,
                                       inParams,
                                       inInterval,
                                       inGroupItem,
                                       inHierarchySearchParams,
                                       inType,
                                       inValue,
                                       inChapterForQuestion,
                                       inBasedOnHierarchy,
                                       out outSeriesNameColumn,
                                       out outTransSeriesNameColumn,
                                       out outTableBreakColumn,
                                       out outTransTableBreakColumn,
                                       out outPeriodCount,
                                       out outError);
            }
            try
            {
                // Grouping counts only when HasValue is true. This flag controls inline totals,
                // translation, the column indices chosen below, and how rows are matched to the
                // count table.
                bool isGroupedByHierarchyOrCustom = inGroupItem != null && inGroupItem.HasValue;
                QueryDescriptor query = new QueryDescriptor();
                int completePeriodCount;
                // SetQuery writes the period setup into the query and reports how many periods it
                // covers. That count decides how many P_n columns are added, filled and removed
                // later.
                inParams.SetQuery(inInterval, query, out completePeriodCount);
                outPeriodCount = completePeriodCount;

                query.ProjectID = inProjectID;
                query.AddRowCount = false;
                query.CubeType = eCubeType.PerformanceDataCube;
                query.ShouldTranslate = false;
                // Fixed period names matter because columns such as P_1GOOD_SUM, P_1TOTAL_SUM and
                // P_1SCORE_SUM are later read and removed by exact name.
                query.FixedPeriodColumnNames = true;
                query.IncludeInlineTotals = isGroupedByHierarchyOrCustom;
                query.GroupByCols = new int[0];
                query.AdditionalColumns = new bool[7];
                query.AdditionalColumns[0] = true;
               

                // Hierarchy grouping wins over a custom field when both are set, and a custom
                // field group is not used by this query. Translation is switched on even if
                // neither grouping is set.
                if (isGroupedByHierarchyOrCustom)
                {
                    if (inGroupItem.GroupByHierarchy > -1)
                    {
                        query.MainColHierarchy = inGroupItem.GroupByHierarchy;
                    }
                    else if (!string.IsNullOrEmpty(inGroupItem.GroupByCustomField))
                    {
                        query.MainColCustom = inGroupItem.GroupByCustomField;
                    }
                    query.ShouldTranslate = true;
                }
                else
                {
                    query.MainCol = 2;
                }

                List<ExpressionDef> newExps = new List<ExpressionDef>();
                // Adds one computed column: the maximum audit due date per group, with the enum
                // member's name as its column name.
                ExpressionDef exp = new ExpressionDef();

                exp.ColumnName = eVAnswerScoreDataCubeKnownColumns.Audit_DueDate.ToString();
                exp.ExpFormat = "max({0})";
                exp.ExpParts = new ExpresionColumn[1];
                exp.ExpParts[0] = new ExpresionColumn();
                exp.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                exp.ExpParts[0].ColumnIdx = (int)eVAnswerScoreDataCubeKnownColumns.Audit_DueDate;
                newExps.Add(exp);

                query.Expressions = newExps.ToArray();

                int useColumn = -1;
                int groupByColumn = -1;

                // These three filters apply to every sub type: HasGood must be 1, and both
                // IsNotPerf and NotRelevantForPerf must be 0.
                List<FilterInfoCube> additionalFilter = new List<FilterInfoCube>();
                FilterInfoCube aFilter = new FilterInfoCube();
                aFilter.Column = -1;
                aFilter.KnownColumn = (int)eSOVAnswerScoreDataCubeKnownColumns.HasGood;
                aFilter.Values = new string[] { "1" };
                additionalFilter.Add(aFilter);

                aFilter = new FilterInfoCube();
                aFilter.Column = -1;
                aFilter.KnownColumn = (int)eSOVAnswerScoreDataCubeKnownColumns.IsNotPerf;
                aFilter.Values = new string[] { "0" };
                additionalFilter.Add(aFilter);

                aFilter = new FilterInfoCube();
                aFilter.Column = -1;
                aFilter.KnownColumn = (int)eSOVAnswerScoreDataCubeKnownColumns.NotRelevantForPerf;
                aFilter.Values = new string[] { "0" };
                additionalFilter.Add(aFilter);
            
                // includeOther needs a custom-field grouping whose NotFixedList is explicitly
                // true; a null NotFixedList counts as false. When set, it moves each grouped
                // column index chosen below down by one.
                bool includeOther = inGroupItem != null && inGroupItem.HasValue && !string.IsNullOrEmpty(inGroupItem.GroupByCustomField) && inGroupItem.NotFixedList.HasValue && inGroupItem.NotFixedList.Value;

                // Each sub type adds a value filter and an IsScoreCat filter, then picks result
                // column indices. Ungrouped queries use column 1 for the series and no table
                // break. Grouped queries use 3, 2 and 4 for the series, table-break and question
                // columns, or 2, 1 and 3 with includeOther. A sub type not listed here adds no
                // filters and keeps every index at -1.
                switch (inType)
                {
                    case ePerformancePeriodSubType.ScoreQuestions:
                        useColumn = -1;
                        groupByColumn = -1;

                        aFilter = new FilterInfoCube();
                        // ScoreQuestions keeps non-category rows whose score name equals inValue.
                        aFilter.KnownColumn = (int)eSOVAnswerScoreDataCubeKnownColumns.ScoreName;
                        aFilter.Column = -1;
                        aFilter.Values = new string[] { inValue };
                        additionalFilter.Add(aFilter);

                        aFilter = new FilterInfoCube();
                        aFilter.KnownColumn = (int)eSOVAnswerScoreDataCubeKnownColumns.IsScoreCat;
                        aFilter.Column = -1;
                        aFilter.Values = new string[] { "0" };
                        additionalFilter.Add(aFilter);

                        if (isGroupedByHierarchyOrCustom)
                        {
                            if (includeOther)
                            {
                                useColumn = 2;
                                groupByColumn = 1;
                                quesColumn = 3;
                            }
                            else
                            {
                                useColumn = 3;
                                groupByColumn = 2;
                                quesColumn = 4;
                            }
                            // GroupByCols, empty by default, gains cube column 2 only for grouped
                            // queries.
                            query.GroupByCols = new int[] { 2 };
                        }
                        else
                        {
                            useColumn = 1;
                        }
                        break;
                    case ePerformancePeriodSubType.SubScoreQuestions:
                        aFilter = new FilterInfoCube();
                        // SubScoreQuestions matches the category named by inValue and keeps only
                        // category rows, the reverse of ScoreQuestions.
                        aFilter.KnownColumn = (int)eSOVAnswerScoreDataCubeKnownColumns.ScoreCat;
                        aFilter.Column = -1;
                        aFilter.Values = new string[] { inValue };
                        additionalFilter.Add(aFilter);

                        aFilter = new FilterInfoCube();
                        aFilter.KnownColumn = (int)eSOVAnswerScoreDataCubeKnownColumns.IsScoreCat;
                        aFilter.Column = -1;
                        aFilter.Values = new string[] { "1" };
                        additionalFilter.Add(aFilter);

                        if (isGroupedByHierarchyOrCustom)
                        {
                            if (includeOther)
                            {
                                useColumn = 2;
                                groupByColumn = 1;
                                quesColumn = 3;
                            }
                            else
                            {
                                useColumn = 3;
                                groupByColumn = 2;
                                quesColumn = 4;
                            }
                            query.GroupByCols = new int[] { 2 };
                        }
                        else
                        {
                            useColumn = 1;
                        }
                        break;
                    case ePerformancePeriodSubType.Question:
                        // Question returns early above, so this throw is not reached from that
                        // path; if it were, the catch would turn it into outError.
                        throw new Exception("we shouldnt be here");
                }

                // Filters that SetQuery already placed on the query are kept, and the fixed and
                // sub-type filters are appended after them.
                List<FilterInfoCube> currFilter = query.FilterInfos != null ? new List<FilterInfoCube>(query.FilterInfos) : new List<FilterInfoCube>();
                currFilter.AddRange(additionalFilter);
                query.FilterInfos = currFilter.ToArray();
                if (inHierarchySearchParams != null)
                {
                    query.FilerHierarchies = inHierarchySearchParams;
                }

                System.Data.DataSet ds = mProvider.SOMainService.GetGroupedDataQuery(query, out outError);
                if (ds != null && ds.Tables.Count == 1)
                {
                    retVal = ds.Tables[0];
                    // FindColumn turns the chosen indices into a column name and its translated
                    // name: the series uses useColumn, and the table break uses groupByColumn with
                    // quesColumn.
                    outSeriesNameColumn = FindColumn(retVal, useColumn, -1, true, out outTransSeriesNameColumn);
                    outTableBreakColumn = FindColumn(retVal, groupByColumn, quesColumn, false, out outTransTableBreakColumn);
                    // When the result is not based on the hierarchy, the series and table-break
                    // roles are swapped, for both the plain and the translated names. The swap
                    // needs both names, so if only one column was found it keeps its role.
                    if (!inBasedOnHierarchy)
                    {
                        if (!string.IsNullOrEmpty(outSeriesNameColumn) && !string.IsNullOrEmpty(outTableBreakColumn))
                        {
                            string swap = outSeriesNameColumn;
                            outSeriesNameColumn = outTableBreakColumn;
                            outTableBreakColumn = swap;
                            swap = outTransSeriesNameColumn;
                            outTransSeriesNameColumn = outTransTableBreakColumn;
                            outTransTableBreakColumn = swap;
                        }
                    }
               

                    // Adds one count column and one percentage column per period, numbered from 1,
                    // then one overall count. With three periods this adds P_1_CNT, P_1_PERF
                    // through P_3_CNT, P_3_PERF, then P_T_CNT.
                    for (int loop = 1; loop <= completePeriodCount; loop++)
                    {
                        retVal.Columns.Add(string.Format("P_{0}_CNT", loop), typeof(int));
                        retVal.Columns.Add(string.Format("P_{0}_PERF", loop), typeof(decimal));
                    }
                    retVal.Columns.Add("P_T_CNT", typeof(int));

                    //and update the data
                    int unknownInt;
                    string unknownString;
                    string unknown2;
                    string unknown3;
                    string unknown5;
                    int unknown4;
                    // The execution-period query runs with the same project, search, interval,
                    // grouping and hierarchy filter to supply the counts. Its first out value is
                    // used as the key column name in both tables, and its error text replaces
                    // outError. Most other out values are not read here; unknown3 is later reused
                    // to hold a column name.
                    DataTable other = DoGetProjectExcutionPeriods(inProjectID, inParams, inInterval, inGroupItem, inHierarchySearchParams, -1, false, out unknownString, out unknown2, out unknown3, out unknown5, out unknown4, out outError);
                    object ohKey = null;
                    // Only grouped results are matched by key; ungrouped rows all read the first
                    // row of the count table.
                    if (isGroupedByHierarchyOrCustom)
                    {
                        foreach (DataRow row in other.Rows)
                        {
                            // A primary-key column cannot hold null. Null keys are therefore
                            // replaced with a placeholder of the column's own type, string or
                            // number, and ohKey keeps it for matching score rows whose key is
                            // null.
                            if (row.IsNull(unknownString))
                            {
                                if (other.Columns[unknownString].DataType == typeof(string))
                                {
                                    row[unknownString] = ohKey = "-19777791";
                                }
                                else
                                {
                                    row[unknownString] = ohKey = -19777791;
                                }
                            }
                        }

                        // The key column must then hold unique, non-null values; the primary key
                        // is what allows Rows.Find below.
                        other.PrimaryKey = new DataColumn[] { other.Columns[unknownString] };
                    }
                    // As in GetProjectScoresByInfo, the result table is detached from the service
                    // DataSet.
                    ds.Tables.Clear();
                  
                    string goodValue;
                    string totalValue;
                    decimal newValue;
                    DataRow lookup;
                    int gVal;
                    // For each score row and each period, P_n_PERF is the GOOD sum as a percentage
                    // of the TOTAL sum, and the count columns are copied from the matching count
                    // row.
                    foreach (DataRow row in retVal.Rows)
                    {
                        for (int loop = 1; loop <= completePeriodCount; loop++)
                        {
                            goodValue = string.Format("P_{0}GOOD_SUM", loop);
                            totalValue = string.Format("P_{0}TOTAL_SUM", loop);
                            // A null total leaves P_n_PERF null, and a total of zero or less also
                            // leaves it null, so there is no division by zero. A positive total
                            // with a null good sum gives 0.
                            if (!row.IsNull(totalValue))
                            {
                                newValue = 0;
                                // The sum columns are unboxed straight to int, so the service must
                                // return them as Int32 values.
                                unknownInt = (int)row[totalValue];
                                if (unknownInt > 0)
                                {
                                    if (!row.IsNull(goodValue))
                                    {
                                        gVal = (int)row[goodValue];
                                        // Decimal arithmetic keeps the fraction: good 3 over total
                                        // 4 gives 0.75 × 100 = 75, where integer division would
                                        // give 0.
                                        newValue = ((decimal)gVal/ (decimal)unknownInt) * (decimal)100;
                                    }
                                    row[string.Format("P_{0}_PERF", loop)] = newValue;
                                }
                            }

                            if (isGroupedByHierarchyOrCustom)
                            {
                                // Score rows with a null group value fall back to the placeholder
                                // key. This only matches when the visit table also had a
                                // null-group row; otherwise ohKey is null and no match is found.
                                object key = ohKey;
                                if (!row.IsNull(unknownString))
                                {
                                    key = row[unknownString];
                                }
                                lookup = key != null ? other.Rows.Find(key) : null;
                            }
                            else
                            {
                                // Ungrouped results have no key, so every row reads the first
                                // count row; the count table must have at least one row.
                                lookup = other.Rows[0];
                            }

                            unknown3 = string.Format("P_{0}_CNT", loop);
                            if (lookup != null)
                            {
                                // Copies the period count and the overall count. P_T_CNT is
                                // written again on each period with the same value, and rows
                                // without a match keep null counts.
                                row[unknown3] = lookup[unknown3];
                                row["P_T_CNT"] = lookup["P_T_CNT"]; 
                            }
                        }
                    }

                    // The raw GOOD, TOTAL and SCORE sums are dropped once the percentages are
                    // computed; Remove throws if one is missing, so all three must exist for every
                    // period.
                    for (int loop = 1; loop <= completePeriodCount; loop++)
                    {
                        retVal.Columns.Remove(string.Format("P_{0}GOOD_SUM", loop));
                        retVal.Columns.Remove(string.Format("P_{0}TOTAL_SUM", loop));
                        retVal.Columns.Remove(string.Format("P_{0}SCORE_SUM", loop));
                    }

                    retVal.TableName = "PerfData";
                }
            }
            catch (Exception err)
            {
                // Any exception becomes its full text in outError. retVal is returned as it
                // stands, so a table assigned before the failure is still returned, possibly only
                // partly filled.
                outError = err.ToString();
            }

            return retVal;
        }
    }
}
