/*
 * Builds per-period tables of a project's question performance and question scores. It fills a
 * QueryDescriptor, runs it through mProvider.SOMainService.GetGroupedDataQuery, and then reshapes
 * the single table that comes back. The public GetProjectQuestionScorePeriods overloads turn their
 * different filter and grouping inputs into a GroupItem and a FilterHierarchy array, and all of
 * them call DoGetProjectQuestionScorePeriods. That method hands the Question subtype to
 * DoGetProjectPerformancePeriodsNoScores and queries the VAnswerScore cube itself for the score
 * subtypes. Both worker methods add per-period count and value columns, copy counts from a second
 * table built by DoGetProjectExcutionPeriods (matched by series value when grouped), drop the raw
 * per-period sum columns, and catch exceptions into outError.
 */
using System;
using System.Collections.Generic;
using System.Web.Services;
using System.Data;
using System.Xml.Serialization;

using SOServices.Services.SOMain;

namespace ALVATRA
{
    public partial class Queries
    {
        /// <summary>
        /// Returns counts and pass-rate percentages per period for one question, read from the
        /// Visits cube. The result is the service's table with P_{n}_CNT, P_{n}_PERF and P_T_CNT
        /// added and the raw P_{n} sum columns removed. It is null when the query does not return
        /// exactly one table, or when an exception occurs before the table is assigned.
        /// </summary>
        private DataTable DoGetProjectPerformancePeriodsNoScores(Guid inProjectID, GeneralSearchParams inParams, eSOReportInterval inInterval,
            GroupItem inGroupItem, FilterHierarchy[] inHierarchySearchParams, ePerformancePeriodSubType inType, String inValue, string inChapterForQuestion,
            bool inBasedOnHierarchy, out String outSeriesNameColumn, out string outTransSeriesNameColumn, 
            out String outTableBreakColumn, out string outTransTableBreakColumn, out int outPeriodCount, out String outError)
        {
            DataTable retVal = null;
            System.String error = String.Empty;

            // Every out parameter gets a value here, before the try, so every exit path, including
            // the catch, leaves them assigned: empty strings for the names and the error, and -1
            // for the period count until SetQuery reports one.
            outError = error;
            outTableBreakColumn = error;
            outSeriesNameColumn = error;
            outTransSeriesNameColumn = error;
            outTransTableBreakColumn = error;
            outPeriodCount = -1;

            try
            {

                // Grouping needs a non-null GroupItem whose HasValue is set. Otherwise the main
                // column is the visit ID, and the execution counts are read from a single row
                // further down.
                bool grouped = ((inGroupItem != null) && inGroupItem.HasValue);

                QueryDescriptor qd = new QueryDescriptor();
                int Days;
                // SetQuery runs first because it fills the descriptor from the general search
                // parameters, and any FilterInfos it sets are merged with, not replaced by, the
                // filters built below. It also reports Days, the number of periods that the later
                // loops walk from 1 to Days.
                inParams.SetQuery(inInterval, qd, out Days);
                outPeriodCount = Days;
                qd.ProjectID = inProjectID;

                qd.AddRowCount = false;
                qd.CubeType = eCubeType.Visits;
                qd.ShouldTranslate = false;
                qd.FixedPeriodColumnNames = true;
                qd.IncludeInlineTotals = grouped;
                qd.GroupByCols = new int[] { };
                qd.AdditionalColumns = new bool[] { true, false, false, false, false, false, false };

                // Grouping uses the hierarchy level when GroupByHierarchy is zero or more and
                // otherwise falls back to the custom field. If neither is set, no main column is
                // assigned here, yet translation is still turned on.
                if (grouped)
                {

                    if (inGroupItem.GroupByHierarchy > -1)
                    {
                        qd.MainColHierarchy = inGroupItem.GroupByHierarchy;
                    }
                    else if (!String.IsNullOrEmpty(inGroupItem.GroupByCustomField))
                    {
                        qd.MainColCustom = inGroupItem.GroupByCustomField;
                    }
                    qd.ShouldTranslate = true;

                }
                else
                {
                    qd.MainCol = (int)eVisitsCubeKnownColumns.VisitID;
                }



                // A single expression, max over the known VisitID column and named after
                // eAnswerDataCubeKnownColumns.VisitID, is the only computed column requested.
                List<ExpressionDef> exps = new List<ExpressionDef>();

                ExpressionDef ed2 = new ExpressionDef();
                ed2.ColumnName = eAnswerDataCubeKnownColumns.VisitID.ToString();
                ed2.ExpFormat = "max({0})";
                ed2.ExpParts = new ExpresionColumn[1];
                ed2.ExpParts[0] = new ExpresionColumn();
                ed2.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                ed2.ExpParts[0].ColumnIdx = (int)eVisitsViewCubeKnownColumns.VisitID;

                exps.Add(ed2);
                qd.Expressions = exps.ToArray();


                // GroupColIdx and TablebreakColIdx are not assigned again in this method, so the
                // table-break lookup always receives -1 for both. Only SeriesColIdx depends on the
                // subtype and on grouping.
                int GroupColIdx = -1, SeriesColIdx = -1, TablebreakColIdx = -1;

                List<FilterInfoCube> filters = new List<FilterInfoCube>();

                // These three fixed filters keep only visits with Completed = 1 and with IsForTest
                // and IsForDemo both 0. Each sets Column to -1 and names its column through
                // KnownColumn, as every filter in this file does.
                FilterInfoCube f = new FilterInfoCube();
                f.Column = -1;
                f.KnownColumn = (int)eVisitsCubeKnownColumns.Completed;
                f.Values = new String[] { "1" };
                filters.Add(f);

                f = new FilterInfoCube();
                f.Column = -1;
                f.KnownColumn = (int)eVisitsCubeKnownColumns.IsForTest;
                f.Values = new String[] { "0" };
                filters.Add(f);

                f = new FilterInfoCube();
                f.Column = -1;
                f.KnownColumn = (int)eVisitsCubeKnownColumns.IsForDemo;
                f.Values = new String[] { "0" };
                filters.Add(f);

                // True only when grouping by a custom field whose NotFixedList is true. It moves
                // the grouped series position from 3 to 2.
                bool notFixedList = (inGroupItem != null) && inGroupItem.HasValue && (!String.IsNullOrEmpty(inGroupItem.GroupByCustomField)) && ((inGroupItem.NotFixedList == true));
                // Only the Question subtype adds filters and a series position. Any other inType
                // leaves SeriesColIdx at -1 and keeps only the three visit filters.
                switch (inType)
                {
                    case ePerformancePeriodSubType.Question:

                        f = new FilterInfoCube();
                        f.KnownColumn = (int)eAnswerDataCubeKnownColumns.QuestionID;
                        f.Column = -1;
                        f.Values = new String[] { inValue };

                        filters.Add(f);

                        // The chapter filter is added only when a chapter is given, so a null or
                        // empty value leaves the question unrestricted by chapter.
                        if (!String.IsNullOrEmpty(inChapterForQuestion))
                        {
                            f = new FilterInfoCube();
                            f.KnownColumn = (int)ePerformanceCubeKnownColumns.ChapterID;
                            f.Column = -1;
                            f.Values = new String[] { inChapterForQuestion };

                            filters.Add(f);

                        }
                        if (grouped)
                        {

                            if (notFixedList)
                            {
                                SeriesColIdx = 2;
                            }
                            else
                            {
                                SeriesColIdx = 3;
                            }
                            // Grouped queries add QuestionID as an extra group-by column, besides
                            // the main grouping column.
                            qd.GroupByCols = new int[] { (int)eAnswerDataCubeKnownColumns.QuestionID };
                        }
                        else
                        {
                            // Ungrouped, the series name is taken from position 1.
                            SeriesColIdx = 1;
                        }

                        break;

                }

                // Filters already on the descriptor, for example from SetQuery, are kept, and the
                // ones built here are appended after them. With none already present, the list
                // starts empty.
                List<FilterInfoCube> newFilters = (qd.FilterInfos != null) ? new List<FilterInfoCube>(qd.FilterInfos) : new List<FilterInfoCube>();

                newFilters.AddRange(filters);
                qd.FilterInfos = newFilters.ToArray();


                // Hierarchy filters are assigned only when given, so a null argument leaves
                // whatever the descriptor already holds.
                if (inHierarchySearchParams != null)
                {
                    qd.FilerHierarchies = inHierarchySearchParams;
                }

                // outError receives the service's error text here, but the
                // DoGetProjectExcutionPeriods call below must assign outError again. When a table
                // is returned, the caller therefore sees the text from that later call.
                DataSet ds = mProvider.SOMainService.GetGroupedDataQuery(qd, out outError);
                // Anything other than exactly one table leaves retVal null, and the method returns
                // null with the service's outError.
                if ((ds != null) && (ds.Tables.Count == 1))
                {
                    retVal = ds.Tables[0];
                    // FindColumn turns the positional index into the series column name and
                    // returns its translated counterpart through the out argument.
                    outSeriesNameColumn = FindColumn(retVal, SeriesColIdx, -1, true, out outTransSeriesNameColumn);
                    outTableBreakColumn = FindColumn(retVal, TablebreakColIdx, GroupColIdx, false, out outTransTableBreakColumn);

                    // When the result is not based on the hierarchy and both names were found, the
                    // series and table-break roles are swapped, together with their translated
                    // names. For example, Region as series and Store as table break come back as
                    // Store and Region.
                    if ((!inBasedOnHierarchy) && !String.IsNullOrEmpty(outSeriesNameColumn) && !String.IsNullOrEmpty(outTableBreakColumn))
                    {
                        String temp1 = outSeriesNameColumn;
                        outSeriesNameColumn = outTableBreakColumn;
                        outTableBreakColumn = temp1;

                        temp1 = outTransSeriesNameColumn;

                        outTransSeriesNameColumn = outTransTableBreakColumn;
                        outTransTableBreakColumn = temp1;
                    }

                    // Adds one count column and one percentage column per period (P_1_CNT,
                    // P_1_PERF, P_2_CNT and so on) plus a single P_T_CNT total. With Days of 0 or
                    // less, only P_T_CNT is added.
                    for (int i = 1; i <= Days; i++)
                    {
                        retVal.Columns.Add(String.Format("P_{0}_CNT", i), typeof(System.Int32));
                        retVal.Columns.Add(String.Format("P_{0}_PERF", i), typeof(System.Decimal));
                    }
                    retVal.Columns.Add("P_T_CNT", typeof(System.Int32));


                    String execSeir, execGroup, execSeirName, execGroupName;
                    int execPeriodCount;

                    // This second query supplies the per-period counts. Its out value execSeir
                    // names the series column used to match its rows against rows of retVal.
                    DataTable periodData = DoGetProjectExcutionPeriods(inProjectID, inParams, inInterval,
                        inGroupItem, inHierarchySearchParams, -1, false, out execSeir, out execGroup, out execSeirName, out execGroupName, out execPeriodCount, out outError);

                    // defVal stays null unless some execution row had a null series value. In that
                    // case it holds the sentinel written into that row, so a null series in retVal
                    // can be looked up with the same key.
                    object defVal = null;
                    if (grouped)
                    {
                        // A primary-key column cannot hold nulls, so null series values are
                        // replaced by the sentinel -19777791, as a string or a number to match the
                        // column type. The key also requires unique series values; duplicates
                        // throw and end in the catch.
                        foreach (DataRow sourceR in periodData.Rows)
                        {
                            if (sourceR.IsNull(execSeir))
                            {
                                if (periodData.Columns[execSeir].DataType == typeof(String))
                                {
                                    defVal = sourceR[execSeir] = "-19777791";
                                }
                                else
                                {
                                    defVal = sourceR[execSeir] = -19777791;
                                }
                            }
                        }
                        // The key lets Rows.Find below look up execution rows by series value.
                        periodData.PrimaryKey = new DataColumn[] { periodData.Columns[execSeir] };
                    }

                    // Clearing the DataSet detaches retVal from it, so the caller can add the
                    // returned table to another DataSet. A DataTable can belong to only one
                    // DataSet at a time.
                    ds.Tables.Clear();

                    foreach (DataRow sourceR in retVal.Rows)
                    {
                        for (int i = 1; i <= Days; i++)
                        {
                            String goodColName = String.Format("P_{0}GOOD_SUM", i);
                            String totalColName = String.Format("P_{0}TOTAL_SUM", i);

                            // A null or zero total leaves P_{n}_PERF null. A positive total with a
                            // null good count gives 0. Otherwise the value is good / total * 100,
                            // so good 3 and total 4 give 75.
                            if (!sourceR.IsNull(totalColName))
                            {
                                decimal perf = 0;
                                // The sums are unboxed as int, so these columns must hold Int32
                                // values; any other type throws InvalidCastException and ends in
                                // the catch.
                                int total = (int)sourceR[totalColName];
                                if (total > 0)
                                {
                                    if (!sourceR.IsNull(goodColName))
                                    {
                                        int good = (int)sourceR[goodColName];
                                        // Decimal division keeps the fraction, so 1 of 3 gives
                                        // 33.33… rather than the 0 that integer division would
                                        // produce.
                                        perf = ((decimal)good / ((decimal)total)) * 100.0m;
                                    }

                                    sourceR[String.Format("P_{0}_PERF", i)] = perf;
                                }
                            }

                            DataRow currentRow;
                            if (grouped)
                            {
                                // A result row with a null series value falls back to defVal. If
                                // no sentinel was written, defVal is null and that row gets no
                                // counts.
                                object key = defVal;
                                if (!sourceR.IsNull(execSeir)) key = sourceR[execSeir];
                                // Find returns null when the execution query has no row for this
                                // series value; the counts are then left unset.
                                currentRow = key != null ? periodData.Rows.Find(key) : null;
                            }
                            else
                            {
                                // Ungrouped, every result row takes its counts from the first
                                // execution row, so that table must hold at least one row. An
                                // empty table throws and ends in the catch.
                                currentRow = periodData.Rows[0];
                            }
                            String countColName = String.Format("P_{0}_CNT", i);

                            // P_T_CNT is rewritten on each period pass with the same value, while
                            // each P_{n}_CNT is written once.
                            if (currentRow != null)
                            {
                                sourceR[countColName] = currentRow[countColName];
                                sourceR["P_T_CNT"] = currentRow["P_T_CNT"];
                            }
                        }
                    }

                    // The raw per-period good, total and score sums are dropped after use. Each
                    // must exist: Remove throws for a missing name, and the catch then reports it
                    // while retVal still refers to the table built so far.
                    for (int i = 1; i <= Days; i++)
                    {
                        retVal.Columns.Remove(String.Format("P_{0}GOOD_SUM", i));
                        retVal.Columns.Remove(String.Format("P_{0}TOTAL_SUM", i));
                        retVal.Columns.Remove(String.Format("P_{0}SCORE_SUM", i));

                    }

                    // The score variant names its table QScoreData instead.
                    retVal.TableName = "PerfData";
                }


            }
            catch (Exception e)
            {
                // The full exception text, including the stack trace, goes to outError. retVal
                // keeps what it held when the exception occurred, which is null if the query
                // result had not yet been assigned.
                outError = e.ToString();
            }
            return retVal;
        }


        /// <summary>
        /// Overload for flat hierarchy column data: CreateArray converts it to query items, and
        /// CreateFilter turns those into the FilterHierarchy array the worker expects.
        /// </summary>
        public DataTable GetProjectQuestionScorePeriods(Guid inProjectID, GeneralSearchParams inParams, eSOReportInterval inInterval,
            GroupItem inGroupItem, SOHieararchyColumnData[] inFilter, ePerformancePeriodSubType inType, String inValue, string inChapterForQuestion, bool inBasedOnHierarchy,
            out String outSeriesNameColumn, out string outTransSeriesNameColumn, out String outTableBreakColumn, out string outTransTableBreakColumn, out int outPeriodCount, out String outError)
        {

            SOHieararchyValueItemQuery[] filters = SOHieararchyValueItemQuery.CreateArray(inFilter);

            return DoGetProjectQuestionScorePeriods(inProjectID, inParams, inInterval, inGroupItem, SOHieararchyValueItemQuery.CreateFilter(filters),
                inType, inValue, inChapterForQuestion, inBasedOnHierarchy, out outSeriesNameColumn, out outTransSeriesNameColumn, out outTableBreakColumn, out outTransTableBreakColumn, out outPeriodCount, out outError);
        }

        /// <summary>
        /// Overload for callers that already hold query items, so only the CreateFilter step is
        /// needed.
        /// </summary>
        public DataTable GetProjectQuestionScorePeriods(Guid inProjectID, GeneralSearchParams inParams, eSOReportInterval inInterval,
            GroupItem inGroupItem, SOHieararchyValueItemQuery[] inFilter, ePerformancePeriodSubType inType, String inValue, string inChapterForQuestion,
            bool inBasedOnHierarchy, out String outSeriesNameColumn, out string outTransSeriesNameColumn, out String outTableBreakColumn, 
            out string outTransTableBreakColumn, out int outPeriodCount, out String outError)
        {
            return DoGetProjectQuestionScorePeriods(inProjectID, inParams, inInterval, inGroupItem, SOHieararchyValueItemQuery.CreateFilter(inFilter),
                inType, inValue, inChapterForQuestion, inBasedOnHierarchy, out outSeriesNameColumn, out outTransSeriesNameColumn, out outTableBreakColumn, out outTransTableBreakColumn, out outPeriodCount, out outError);
        }

        /// <summary>
        /// Overload that derives the grouping from a hierarchy instead of taking a GroupItem.
        /// </summary>
        public DataTable GetProjectQuestionScorePeriods(Guid inProjectID, GeneralSearchParams inParams, eSOReportInterval inInterval,
            SOHierarchy inHierarchy, SOLocationHierarchyDataItem inHierarchySearchParams, ePerformancePeriodSubType inType, String inValue, string inChapterForQuestion,
            bool inBasedOnHierarchy, out String outSeriesNameColumn, out string outTransSeriesNameColumn, out String outTableBreakColumn,
            out string outTransTableBreakColumn, out int outPeriodCount, out String outError)
        {
            GroupItem group = null;

            // Search parameters take precedence. With at least one child, grouping uses the first
            // child's HierarchyItemID; with no children the result is ungrouped even if
            // inHierarchy is given.
            if (inHierarchySearchParams != null)
            {
                if (inHierarchySearchParams.Childrens.Length > 0)
                {
                    group = new GroupItem();
                    group.GroupByHierarchy = inHierarchySearchParams.Childrens[0].HierarchyItemID;
                }

            }
            else if (inHierarchy != null)
            {
                // Without search parameters, grouping uses the first item of inHierarchy, which
                // must therefore have at least one item. With both arguments null, group stays
                // null and the result is ungrouped.
                group = new GroupItem();
                group.GroupByHierarchy = inHierarchy.Items[0].ID;
            }

            // BuildHierarchyFilter reports problems through outError, but the worker call below
            // must assign outError again, so that text does not reach the caller.
            FilterHierarchy[] filters = (inHierarchySearchParams != null) ? SOLocationHierarchyDataItem.BuildHierarchyFilter(inHierarchySearchParams, out outError) : null;

            return DoGetProjectQuestionScorePeriods(inProjectID, inParams, inInterval, group, filters, inType, inValue, inChapterForQuestion, 
                inBasedOnHierarchy, out outSeriesNameColumn, out outTransSeriesNameColumn, out outTableBreakColumn, out outTransTableBreakColumn, out outPeriodCount, out outError);
        }

        /// <summary>
        /// Worker shared by all overloads. The Question subtype is answered by
        /// DoGetProjectPerformancePeriodsNoScores. The score subtypes query the VAnswerScore cube
        /// for average scores per period, adding P_{n}_CNT, P_{n}_QSCORE and P_T_CNT and naming the
        /// table QScoreData.
        /// </summary>
        private DataTable DoGetProjectQuestionScorePeriods(Guid inProjectID, GeneralSearchParams inParams, eSOReportInterval inInterval,
            GroupItem inGroupItem, FilterHierarchy[] inHierarchySearchParams, ePerformancePeriodSubType inType, String inValue, string inChapterForQuestion,
            bool inBasedOnHierarchy, out String outSeriesNameColumn, out string outTransSeriesNameColumn, 
            out String outTableBreakColumn, out string outTransTableBreakColumn, 
            out int outPeriodCount, out String outError)
        {
            DataTable retVal = null;
            // Second position passed to FindColumn for the table break. It stays -1 unless a
            // grouped score subtype sets it.
            int secGroupColIdx = -1;
            System.String error = String.Empty;

            outError = error;
            outTableBreakColumn = error;
            outSeriesNameColumn = error;
            outTransSeriesNameColumn = error;
            outTransTableBreakColumn = error;
            outPeriodCount = -1;
            // Question data uses the Visits cube and a good/total rate, so it is delegated to the
            // method above, which assigns every out value itself.
            if (inType == ePerformancePeriodSubType.Question)
            {
                return DoGetProjectPerformancePeriodsNoScores(inProjectID, inParams, inInterval,
                    inGroupItem, inHierarchySearchParams, inType, inValue, inChapterForQuestion, inBasedOnHierarchy,
                    out outSeriesNameColumn, out outTransSeriesNameColumn, out outTableBreakColumn, out outTransTableBreakColumn,
                    out outPeriodCount, out outError);
            }
            try
            {

                bool grouped = ((inGroupItem != null) && inGroupItem.HasValue);

                QueryDescriptor qd = new QueryDescriptor();
                int Days;
                inParams.SetQuery(inInterval, qd, out Days);
                outPeriodCount = Days;
                qd.ProjectID = inProjectID;

                qd.AddRowCount = false;
                // Score queries read the VAnswerScore cube with only the Completed filter fixed;
                // the test and demo filters of the question method are not applied here.
                qd.CubeType = eCubeType.VAnswerScore;
                qd.ShouldTranslate = false;
                qd.FixedPeriodColumnNames = true;
                qd.IncludeInlineTotals = grouped;
                qd.GroupByCols = new int[] { };
                qd.AdditionalColumns = new bool[] { true, false, false, false, false, false, false };

                if (grouped)
                {

                    if (inGroupItem.GroupByHierarchy > -1)
                    {
                        qd.MainColHierarchy = inGroupItem.GroupByHierarchy;
                    }
                    else if (!String.IsNullOrEmpty(inGroupItem.GroupByCustomField))
                    {
                        qd.MainColCustom = inGroupItem.GroupByCustomField;
                    }
                    qd.ShouldTranslate = true;

                }
                else
                {
                    qd.MainCol = (int)eVisitsCubeKnownColumns.VisitID;
                }


                List<ExpressionDef> exps = new List<ExpressionDef>();

                ExpressionDef ed2 = new ExpressionDef();
                ed2.ColumnName = eVAnswerScoreDataCubeKnownColumns.VisitID.ToString();
                ed2.ExpFormat = "max({0})";
                ed2.ExpParts = new ExpresionColumn[1];
                ed2.ExpParts[0] = new ExpresionColumn();
                ed2.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                ed2.ExpParts[0].ColumnIdx = (int)eVisitsViewCubeKnownColumns.VisitID;

                exps.Add(ed2);
                qd.Expressions = exps.ToArray();
                int SeriesColIdx = -1, TablebreakColIdx = -1;

                List<FilterInfoCube> filters = new List<FilterInfoCube>();

                FilterInfoCube f = new FilterInfoCube();
                f.Column = -1;
                f.KnownColumn = (int)eVAnswerScoreDataCubeKnownColumns.Completed;
                f.Values = new String[] { "1" };
                filters.Add(f);

                bool notFixedList = (inGroupItem != null) && inGroupItem.HasValue && (!String.IsNullOrEmpty(inGroupItem.GroupByCustomField))  && ((inGroupItem.NotFixedList == true));
                // Subtypes other than the three listed skip the switch, keeping only the Completed
                // filter and -1 positions.
                switch (inType)
                {
                    // Main scores: ScoreType is filtered to inValue, and IsSubScoreQuestion = 0
                    // excludes sub-score questions.
                    case ePerformancePeriodSubType.ScoreQuestions:

                        SeriesColIdx = -1;
                        TablebreakColIdx = -1;

                        f = new FilterInfoCube();
                        f.KnownColumn = (int)eVAnswerScoreDataCubeKnownColumns.ScoreType;
                        f.Column = -1;
                        f.Values = new String[] { inValue };

                        filters.Add(f);

                        f = new FilterInfoCube();
                        f.KnownColumn = (int)eVAnswerScoreDataCubeKnownColumns.IsSubScoreQuestion;
                        f.Column = -1;
                        f.Values = new String[] { "0" };

                        filters.Add(f);

                        if (grouped)
                        {

                            // Custom fields with NotFixedList put the table break, series and
                            // second group at positions 1, 2 and 3. Other grouping uses 2, 3 and
                            // 4.
                            if (notFixedList)
                            {
                                SeriesColIdx = 2;
                                TablebreakColIdx = 1;
                                secGroupColIdx = 3;
                            }
                            else
                            {
                                SeriesColIdx = 3;
                                TablebreakColIdx = 2;
                                secGroupColIdx = 4;
                            }
                            qd.GroupByCols = new int[] { (int)eAnswerDataCubeKnownColumns.QuestionID };
                        }
                        else
                        {
                            // Ungrouped, the series is at position 1 and the table break stays -1.
                            SeriesColIdx = 1;
                        }

                        break;

                    // Sub-scores mirror the ScoreQuestions branch, with SubScoreType filtered to
                    // inValue, IsSubScoreQuestion = 1, and the same column positions.
                    case ePerformancePeriodSubType.SubScoreQuestions:

                        f = new FilterInfoCube();
                        f.KnownColumn = (int)eVAnswerScoreDataCubeKnownColumns.SubScoreType;
                        f.Column = -1;
                        f.Values = new String[] { inValue };

                        filters.Add(f);

                        f = new FilterInfoCube();
                        f.KnownColumn = (int)eVAnswerScoreDataCubeKnownColumns.IsSubScoreQuestion;
                        f.Column = -1;
                        f.Values = new String[] { "1" };

                        filters.Add(f);

                        if (grouped)
                        {

                            if (notFixedList)
                            {
                                SeriesColIdx = 2;
                                TablebreakColIdx = 1;
                                secGroupColIdx = 3;
                            }
                            else
                            {
                                SeriesColIdx = 3;
                                TablebreakColIdx = 2;
                                secGroupColIdx = 4;
                            }
                            qd.GroupByCols = new int[] { (int)eAnswerDataCubeKnownColumns.QuestionID };
                        }
                        else
                        {
                            SeriesColIdx = 1;
                        }
                        break;

                    // The early return above already handles Question, so this path is not reached
                    // from it. A throw here would be turned into outError by the catch.
                    case ePerformancePeriodSubType.Question:
                        throw new Exception("we shouldnt be here");

                }

                List<FilterInfoCube> newFilters = (qd.FilterInfos != null) ? new List<FilterInfoCube>(qd.FilterInfos) : new List<FilterInfoCube>();

                newFilters.AddRange(filters);
                qd.FilterInfos = newFilters.ToArray();


                if (inHierarchySearchParams != null)
                {
                    qd.FilerHierarchies = inHierarchySearchParams;
                }

                // As in the question method, this outError value is overwritten by the
                // DoGetProjectExcutionPeriods call below.
                DataSet ds = mProvider.SOMainService.GetGroupedDataQuery(qd, out outError);
                if ((ds != null) && (ds.Tables.Count == 1))
                {
                    retVal = ds.Tables[0];
                    outSeriesNameColumn = FindColumn(retVal, SeriesColIdx, -1, true, out outTransSeriesNameColumn);
                    // Unlike the question method, which passes -1, the table-break lookup here
                    // uses secGroupColIdx as its second position.
                    outTableBreakColumn = FindColumn(retVal, TablebreakColIdx, secGroupColIdx, false, out outTransTableBreakColumn);
                    if ((!inBasedOnHierarchy) && !String.IsNullOrEmpty(outSeriesNameColumn) && !String.IsNullOrEmpty(outTableBreakColumn))
                    {
                        String temp1 = outSeriesNameColumn;
                        outSeriesNameColumn = outTableBreakColumn;
                        outTableBreakColumn = temp1;

                        temp1 = outTransSeriesNameColumn;

                        outTransSeriesNameColumn = outTransTableBreakColumn;
                        outTransTableBreakColumn = temp1;
                    }

                    // Each period gets an Int32 count column and a decimal question-score column,
                    // followed by the single P_T_CNT total.
                    for (int i = 1; i <= Days; i++)
                    {
                        retVal.Columns.Add(String.Format("P_{0}_CNT", i), typeof(System.Int32));
                        retVal.Columns.Add(String.Format("P_{0}_QSCORE", i), typeof(System.Decimal));
                    }
                    retVal.Columns.Add("P_T_CNT", typeof(System.Int32));

                    String execSeir, execGroup, execSeirName, execGroupName;
                    int execPeriodCount;

                    DataTable periodData = DoGetProjectExcutionPeriods(inProjectID, inParams, inInterval,
                        inGroupItem, inHierarchySearchParams, -1, false, out execSeir, out execGroup, out execSeirName, out execGroupName, out execPeriodCount, out outError);

                    object defVal = null;
                    // Same sentinel and primary-key step as the question method, so grouped rows
                    // can be matched to execution rows by series value.
                    if (grouped)
                    {
                        foreach (DataRow sourceR in periodData.Rows)
                        {
                            if (sourceR.IsNull(execSeir))
                            {
                                if (periodData.Columns[execSeir].DataType == typeof(String))
                                {
                                    defVal = sourceR[execSeir] = "-19777791";
                                }
                                else
                                {
                                    defVal = sourceR[execSeir] = -19777791;
                                }
                            }
                        }
                        periodData.PrimaryKey = new DataColumn[] { periodData.Columns[execSeir] };
                    }

                    ds.Tables.Clear();

                    foreach (DataRow sourceR in retVal.Rows)
                    {
                        for (int i = 1; i <= Days; i++)
                        {
                            // The period average comes from P_{n}SCORE_AVG and is copied to
                            // P_{n}_QSCORE only when it is zero or above. A null or negative
                            // average leaves the score null; for example, 82.5 is copied and -1 is
                            // not.
                            String scoreColName = String.Format("P_{0}SCORE_AVG", i);

                            if (!sourceR.IsNull(scoreColName))
                            {
                                // The average is unboxed as decimal, so that column must hold
                                // Decimal values, or the cast throws into the catch.
                                decimal qScore = (decimal)sourceR[scoreColName];
                                 if (qScore >= 0)
                                {
                                    sourceR[String.Format("P_{0}_QSCORE", i)] = qScore;
                                }

                            }

                            DataRow currentRow;
                            if (grouped)
                            {
                                object key = defVal;
                                if (!sourceR.IsNull(execSeir)) key = sourceR[execSeir];
                                currentRow = key != null ? periodData.Rows.Find(key) : null;
                            }
                            else
                            {
                                // Ungrouped, the first execution row supplies the counts for every
                                // result row, so that table must not be empty.
                                currentRow = periodData.Rows[0];
                            }
                            String countColName = String.Format("P_{0}_CNT", i);

                            if (currentRow != null)
                            {
                                sourceR[countColName] = currentRow[countColName];
                                sourceR["P_T_CNT"] = currentRow["P_T_CNT"];
                            }
                        }
                    }

                    // The good, total and score sum columns are removed here too, although scores
                    // are read from the average column. Each must exist, or Remove throws into the
                    // catch.
                    for (int i = 1; i <= Days; i++)
                    {
                        retVal.Columns.Remove(String.Format("P_{0}GOOD_SUM", i));
                        retVal.Columns.Remove(String.Format("P_{0}TOTAL_SUM", i));
                        retVal.Columns.Remove(String.Format("P_{0}SCORE_SUM", i));

                    }

                    retVal.TableName = "QScoreData";
                }


            }
            catch (Exception e)
            {
                // The exception text goes to outError, and retVal is returned as it stood when the
                // exception occurred.
                outError = e.ToString();
            }
            return retVal;
        }

    }

}
