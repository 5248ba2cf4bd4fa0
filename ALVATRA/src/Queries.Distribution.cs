/*
 * Builds and runs an answer-distribution query for one project against the answer data cube and
 * returns the grouped rows as a DataTable. GetProjectDistribution fills a
 * SimpleGroupingQueryDescriptor with fixed sort keys, fixed grouping columns, a fixed set of max()
 * and count expressions and answer-status filters. It then adds at most one extra split: by time
 * interval, by the answers the same respondents gave to another question through a self-join, or
 * by the GroupingAndFiltering setting. The search parameters and filter settings are applied last,
 * the service runs the descriptor, and FixAnswerTable post-processes the single result table.
 */
using System;
using System.Collections.Generic;
using SOServices.Services.SOMain;
using SOServices.Services;
using System.Data;

namespace ALVATRA
{
    public partial class Queries
    {
        /// <summary>
        /// The out parameters tell the caller which result columns carry the group key and its
        /// display text, and whether groups should be ordered by integer code. The time split wins
        /// over the question split, which wins over the GroupingAndFiltering split. On any failure
        /// the method returns null and outError carries the message.
        /// </summary>
        public DataTable GetProjectDistribution(Guid inProjectID,
                                                GeneralSearchParams inParams,
                                                GroupingAndFiltering inGandF,
                                                QuestionAndCategory[] inQuestionAndCategories,
                                                eSOReportInterval? inGroupByTime,
                                                string inGroupByQuestionShortID,
                                                string inGroupByQuestionCategory,
                                                string inFilterByAnswer,
                                                bool? inEnforceUserHierarchy,
                                                bool inShowAll,
                                                out string outGroupNameColumn,
                                                out string outGroupNameTransColumn,
                                                out bool outSortByIntCode,
                                                out string outError)
        {
            // Stays null unless the service returns exactly one table, so callers must check for
            // null before reading rows.
            DataTable dt = null;
            // Empty group-name columns mean no extra split; the time and question branches below
            // overwrite them, and the GroupingAndFiltering case fills them only after the query
            // runs.
            outGroupNameTransColumn = outGroupNameColumn = string.Empty;
            outSortByIntCode = false;

            try
            {
                SimpleGroupingQueryDescriptor queryDesc = new SimpleGroupingQueryDescriptor();
                queryDesc.ProjectID = inProjectID;
                queryDesc.CubeType = eCubeType.AnswerDataCube;
                queryDesc.ShouldTranslate = true;
                queryDesc.SortAsc = true;

                // A null argument falls back to enforcing the user hierarchy, so only an explicit
                // false turns it off.
                if (inEnforceUserHierarchy != null && inEnforceUserHierarchy != null)
                    queryDesc.EnforceUserHierarhcy = inEnforceUserHierarchy.Value;
                else
                    queryDesc.EnforceUserHierarhcy = true;

                List<ExpressionDef> allExpressionsInOrder = new List<ExpressionDef>();
                ExpressionDef ed = null;

                List<FilterInfoCube> lst = new List<FilterInfoCube>();
                FilterInfoCube fii = null;

                // Five sort keys: the first four are ascending and the last orders by the Pulse
                // measurement descending. Adding a key means growing the array size as well.
                queryDesc.SortColumns = new SortColumn[5];
                queryDesc.SortColumns[0] = GenerateNewSortColumn();
                queryDesc.SortColumns[0].KnownColumn = 25;
                queryDesc.SortColumns[0].SortAsc = true;

                queryDesc.SortColumns[1] = GenerateNewSortColumn();
                queryDesc.SortColumns[1].KnownColumn = 7;
                queryDesc.SortColumns[1].SortAsc = true;

                queryDesc.SortColumns[2] = GenerateNewSortColumn();
                queryDesc.SortColumns[2].KnownColumn = (int)eAnswerDataCubeKnownColumns.int_code;
                queryDesc.SortColumns[2].SortAsc = true;

                queryDesc.SortColumns[3] = GenerateNewSortColumn();
                queryDesc.SortColumns[3].KnownColumn = (int)eAnswerDataCubeKnownColumns.text;
                queryDesc.SortColumns[3].SortAsc = true;

                queryDesc.SortColumns[4] = GenerateNewSortColumn();
                queryDesc.SortColumns[4].Measurement = (int)eMeasurement.Pulse;
                queryDesc.SortColumns[4].SortAsc = false;

                queryDesc.SortByColumn = 0;

                //grouping columns, here starts the difference: different grouping possible
                queryDesc.GroupByKnownCols = new int[] { 
                                     (int)eAnswerDataCubeKnownColumns.short_id, 
                                     3,
                                     4,
                                     (int)eAnswerDataCubeKnownColumns.category,
                                     (int)eAnswerDataCubeKnownColumns.text, 
                                     7
                                    };

                // Time grouping takes priority. Both out columns name the same "g_time" column
                // because a time bucket has no separate translated label.
                if (inGroupByTime != null && inGroupByTime.HasValue)
                {
                    queryDesc.GroupByTime = (eReportInterval)inGroupByTime.Value;
                    outGroupNameColumn = "g_time";
                    outGroupNameTransColumn = "g_time";
                }
                else if (!string.IsNullOrEmpty(inGroupByQuestionShortID) && !string.Equals(inGroupByQuestionShortID, "-1"))
                {
                    //get answers of the specified questions from data base. take the columns which should be grouped by from the
                    //answer cube data that is joined with the dynamically loaded data

                    queryDesc.UseQuerySourceSelfJoin = true;
                    // The answer cube is joined to itself on respondent_id. Each answer row in the
                    // first cube therefore gains the answer that the same respondent gave to the
                    // split question in the second cube. All regular columns come from the first
                    // cube.
                    queryDesc.QuerySourceSelfJoin = new QuerySourceSelfJoin();
                    queryDesc.QuerySourceSelfJoin.TakeAllColumnsFromFirstCube = true;
                    queryDesc.QuerySourceSelfJoin.EqualKnownColumns = new int[] { (int)eAnswerDataCubeKnownColumns.respondent_id };
                    // "$-1$" marks an unused category or answer filter, and the array gets one
                    // slot per active condition. Both unused gives 1 slot (short_id only), one
                    // unused gives 2, neither gives 3. Both strings must be non-null here; a null
                    // ends up in the catch block and is returned as outError.
                    if (inFilterByAnswer.Equals("$-1$") && inGroupByQuestionCategory.Equals("$-1$"))
                    {
                        queryDesc.QuerySourceSelfJoin.JoinInfoValues = new QueryJoinColumnValue[1];
                    }
                    else if (inFilterByAnswer.Equals("$-1$") || inGroupByQuestionCategory.Equals("$-1$"))
                    {
                        queryDesc.QuerySourceSelfJoin.JoinInfoValues = new QueryJoinColumnValue[2];
                    }
                    else
                    {
                        queryDesc.QuerySourceSelfJoin.JoinInfoValues = new QueryJoinColumnValue[3];
                    }

                    // Slot 0 always restricts the second cube to the split question's short_id.
                    queryDesc.QuerySourceSelfJoin.JoinInfoValues[0] = new QueryJoinColumnValue();
                    queryDesc.QuerySourceSelfJoin.JoinInfoValues[0].KnownColumn = (int)eAnswerDataCubeKnownColumns.short_id;
                    queryDesc.QuerySourceSelfJoin.JoinInfoValues[0].IsFirstCube = false;
                    queryDesc.QuerySourceSelfJoin.JoinInfoValues[0].Value = inGroupByQuestionShortID;

                    // Exactly one of category or answer text is active, so it takes slot 1. When
                    // category is active the answer text is "$-1$", and vice versa.
                    if (!inGroupByQuestionCategory.Equals("$-1$") && inFilterByAnswer.Equals("$-1$"))
                    {
                        queryDesc.QuerySourceSelfJoin.JoinInfoValues[1] = new QueryJoinColumnValue();
                        queryDesc.QuerySourceSelfJoin.JoinInfoValues[1].KnownColumn = (int)eAnswerDataCubeKnownColumns.category;
                        queryDesc.QuerySourceSelfJoin.JoinInfoValues[1].IsFirstCube = false;
                        queryDesc.QuerySourceSelfJoin.JoinInfoValues[1].Value = inGroupByQuestionCategory;
                    }
                    else if (inGroupByQuestionCategory.Equals("$-1$") && !inFilterByAnswer.Equals("$-1$"))
                    {
                        queryDesc.QuerySourceSelfJoin.JoinInfoValues[1] = new QueryJoinColumnValue();
                        queryDesc.QuerySourceSelfJoin.JoinInfoValues[1].KnownColumn = (int)eAnswerDataCubeKnownColumns.text;
                        queryDesc.QuerySourceSelfJoin.JoinInfoValues[1].IsFirstCube = false;
                        queryDesc.QuerySourceSelfJoin.JoinInfoValues[1].Value = inFilterByAnswer;
                    }

                    // Both active: category goes to slot 1 and answer text to slot 2, which fills
                    // the three-slot array sized above.
                    if (!inFilterByAnswer.Equals("$-1$") && !inGroupByQuestionCategory.Equals("$-1$"))
                    {
                        queryDesc.QuerySourceSelfJoin.JoinInfoValues[1] = new QueryJoinColumnValue();
                        queryDesc.QuerySourceSelfJoin.JoinInfoValues[1].KnownColumn = (int)eAnswerDataCubeKnownColumns.category;
                        queryDesc.QuerySourceSelfJoin.JoinInfoValues[1].IsFirstCube = false;
                        queryDesc.QuerySourceSelfJoin.JoinInfoValues[1].Value = inGroupByQuestionCategory;
                        queryDesc.QuerySourceSelfJoin.JoinInfoValues[2] = new QueryJoinColumnValue();
                        queryDesc.QuerySourceSelfJoin.JoinInfoValues[2].KnownColumn = (int)eAnswerDataCubeKnownColumns.text;
                        queryDesc.QuerySourceSelfJoin.JoinInfoValues[2].IsFirstCube = false;
                        queryDesc.QuerySourceSelfJoin.JoinInfoValues[2].Value = inFilterByAnswer;
                    }

                    // The second cube's answer text and integer code are exposed under fixed
                    // names. The group-name out parameters and the expressions below refer to
                    // these names.
                    queryDesc.QuerySourceSelfJoin.SelectColumns = new QueryJoinSelectColumn[2];
                    queryDesc.QuerySourceSelfJoin.SelectColumns[0] = new QueryJoinSelectColumn();
                    queryDesc.QuerySourceSelfJoin.SelectColumns[0].KnownColumn = (int)eAnswerDataCubeKnownColumns.text;
                    queryDesc.QuerySourceSelfJoin.SelectColumns[0].FirstCube = false;
                    queryDesc.QuerySourceSelfJoin.SelectColumns[0].UseDefaultName = false;
                    queryDesc.QuerySourceSelfJoin.SelectColumns[0].Name = "__SplitValue";
                    queryDesc.QuerySourceSelfJoin.SelectColumns[1] = new QueryJoinSelectColumn();
                    queryDesc.QuerySourceSelfJoin.SelectColumns[1].KnownColumn = (int)eAnswerDataCubeKnownColumns.int_code;
                    queryDesc.QuerySourceSelfJoin.SelectColumns[1].FirstCube = false;
                    queryDesc.QuerySourceSelfJoin.SelectColumns[1].UseDefaultName = false;
                    queryDesc.QuerySourceSelfJoin.SelectColumns[1].Name = "__SplitCode";

                    // ColumnIdx 0 and 1 match the positions of __SplitValue and __SplitCode in
                    // SelectColumns, so reordering one list means reordering the other. These two
                    // expressions come before the fixed expressions added below.
                    ed = new ExpressionDef();
                    ed.ColumnName = "__SplitValue";
                    ed.ExpFormat = "{0}";
                    ed.ExpParts = new ExpresionColumn[] { new ExpresionColumn() };
                    ed.ExpParts[0].ColumnType = eExpressionColumnType.ePreviousExpResult;
                    ed.ExpParts[0].ColumnIdx = 0;
                    allExpressionsInOrder.Add(ed);

                    // The code is wrapped in max() while the text is passed through with "{0}".
                    // The group is keyed on the text column through GroupByJoinCol, and max()
                    // yields one code per group.
                    ed = new ExpressionDef();
                    ed.ColumnName = "__SplitCode";
                    ed.ExpFormat = "max({0})";
                    ed.ExpParts = new ExpresionColumn[] { new ExpresionColumn() };
                    ed.ExpParts[0].ColumnType = eExpressionColumnType.ePreviousExpResult;
                    ed.ExpParts[0].ColumnIdx = 1;
                    allExpressionsInOrder.Add(ed);

                    // Groups by join select column 0, the answer text. The caller is told to label
                    // groups with __SplitValue, key them by __SplitCode and sort by that code.
                    queryDesc.GroupByJoinCol = new int[] { 0 };
                    outGroupNameColumn = "__SplitCode";
                    outGroupNameTransColumn = "__SplitValue";
                    outSortByIntCode = true;
                }
                else if (GroupingAndFiltering.HasGrouping(inGandF) && string.Equals(inGroupByQuestionShortID, "-1"))
                {
                    // This split is used only when the short ID is exactly "-1". A null or empty
                    // short ID without a time interval gets no extra split at all, even when GandF
                    // has grouping.
                    GroupingAndFiltering.SetGroupBy(inGandF, queryDesc);
                }


                //expressions columns: always the same
                ed = new ExpressionDef();
                // The seven max() expressions below are added in every case. Each takes one value
                // per group from a known answer-cube column and is named after that column's enum
                // name.
                ed.ColumnName = eAnswerDataCubeKnownColumns.status.ToString();
                ed.ExpFormat = "max({0})";
                ed.ExpParts = new ExpresionColumn[] { new ExpresionColumn() };
                ed.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                ed.ExpParts[0].ColumnIdx = (int)eAnswerDataCubeKnownColumns.status;
                allExpressionsInOrder.Add(ed);

                ed = new ExpressionDef();
                ed.ColumnName = ((eAnswerDataCubeKnownColumns)8).ToString();
                ed.ExpFormat = "max({0})";
                ed.ExpParts = new ExpresionColumn[] { new ExpresionColumn() };
                ed.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                ed.ExpParts[0].ColumnIdx = 8;
                allExpressionsInOrder.Add(ed);

                ed = new ExpressionDef();
                ed.ColumnName = ((eAnswerDataCubeKnownColumns)27).ToString();
                ed.ExpFormat = "max({0})";
                ed.ExpParts = new ExpresionColumn[] { new ExpresionColumn() };
                ed.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                ed.ExpParts[0].ColumnIdx = 27;
                allExpressionsInOrder.Add(ed);

                ed = new ExpressionDef();
                ed.ColumnName = eAnswerDataCubeKnownColumns.sentiment.ToString();
                ed.ExpFormat = "max({0})";
                ed.ExpParts = new ExpresionColumn[] { new ExpresionColumn() };
                ed.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                ed.ExpParts[0].ColumnIdx = (int)eAnswerDataCubeKnownColumns.sentiment;
                allExpressionsInOrder.Add(ed);

                ed = new ExpressionDef();
                ed.ColumnName = ((eAnswerDataCubeKnownColumns)25).ToString();
                ed.ExpFormat = "max({0})";
                ed.ExpParts = new ExpresionColumn[] { new ExpresionColumn() };
                ed.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                ed.ExpParts[0].ColumnIdx = 25;
                allExpressionsInOrder.Add(ed);

                ed = new ExpressionDef();
                ed.ColumnName = ((eAnswerDataCubeKnownColumns)14).ToString();
                ed.ExpFormat = "max({0})";
                ed.ExpParts = new ExpresionColumn[] { new ExpresionColumn() };
                ed.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                ed.ExpParts[0].ColumnIdx = 14;
                allExpressionsInOrder.Add(ed);

                ed = new ExpressionDef();
                ed.ColumnName = eAnswerDataCubeKnownColumns.int_code.ToString();
                ed.ExpFormat = "max({0})";
                ed.ExpParts = new ExpresionColumn[] { new ExpresionColumn() };
                ed.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                ed.ExpParts[0].ColumnIdx = (int)eAnswerDataCubeKnownColumns.int_code;
                allExpressionsInOrder.Add(ed);

                // Excludes rows through a negated mask test on bit 1 of is_deleted.
                fii = new FilterInfoCube();
                fii.Column = -1;
                fii.KnownColumn = (int)eAnswerDataCubeKnownColumns.is_deleted;
                fii.Mask = 1;
                fii.IsNot = true;
                fii.UseMask = true;
                lst.Add(fii);

                // Only answers whose status is in this list are counted. Each enum value is
                // concatenated with "" to send its decimal integer string rather than its name.
                fii = new FilterInfoCube();
                fii.Column = -1;
                fii.KnownColumn = (int)eAnswerDataCubeKnownColumns.status;
                fii.Values = new string[]{(int)eAnswerStatus.Answered +"", 
                                          (int)eAnswerStatus.Comment +"",
                                          (int)eAnswerStatus.Suggestion+"",
                                          (int)eAnswerStatus.Ok+"",
                                          (int)eAnswerStatus.NotSet+"",
                                          (int)eAnswerStatus.Good+"",
                                          (int)eAnswerStatus.Bad+"",
                                          (int)eAnswerStatus.Profile+"",
                                          (int)eAnswerStatus.ExternalSource+""
                    };
                lst.Add(fii);

                //filter questions
                if (inQuestionAndCategories != null && inQuestionAndCategories.Length > 0 && !inShowAll)
                {
                    // Narrows rows to the selected questions unless inShowAll is set or the list
                    // is null or empty. Placeholders {0} and {1} in the built format refer to
                    // ExpParts 0 (short_id) and 1 (category).
                    fii = new FilterInfoCube();
                    fii.UseExpression = true;
                    fii.Expression = new FilterExpression();
                    fii.Expression.ExpParts = new ExpresionColumn[] { new ExpresionColumn(), new ExpresionColumn() };
                    fii.Expression.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                    fii.Expression.ExpParts[0].ColumnIdx = (int)eAnswerDataCubeKnownColumns.short_id;
                    fii.Expression.ExpParts[1].ColumnType = eExpressionColumnType.eKnown;
                    fii.Expression.ExpParts[1].ColumnIdx = (int)eAnswerDataCubeKnownColumns.category;
                    bool isFirst = true;
                    string expFormat = string.Empty;
                    bool atLeastOneValidQuestion = false;
                    // Entries with an empty or "-1" QuestionID are skipped. isFirst changes only
                    // on valid entries, so a skipped entry never leaves a leading or doubled " OR
                    // ".
                    foreach (QuestionAndCategory qc in inQuestionAndCategories)
                    {
                        if (!string.IsNullOrEmpty(qc.QuestionID) && string.Compare(qc.QuestionID, "-1") != 0)
                        {
                            if (!isFirst)
                                expFormat += " OR ";

                            isFirst = false;
                            atLeastOneValidQuestion = true;
                            // Quotes are doubled for the SQL string literal and braces are doubled
                            // so the format step does not read them as placeholders. For example,
                            // a'b{c} becomes a''b{{c}}. Question Q1 with category A plus Q2
                            // without one yields "({0} = 'Q1' AND {1} = 'A') OR ({0} = 'Q2')".
                            string questionID = qc.QuestionID.Replace("'", "''").Replace("{", "{{").Replace("}", "}}");
                            if (!string.IsNullOrEmpty(qc.Category) && string.Compare(qc.Category, "$-1$") != 0)
                                expFormat += "({0} = '" + questionID + "' AND {1} = '" + qc.Category.Replace("'", "''").Replace("{", "{{").Replace("}", "}}") + "')";
                            else
                                expFormat += "({0} = '" + questionID + "')";
                        }
                    }
                    // If every entry was skipped, expFormat stays empty and the filter is dropped,
                    // so all questions pass instead of none.
                    fii.Expression.ExpFormat = expFormat;
                    if (atLeastOneValidQuestion)
                        lst.Add(fii);
                }

                //scorecount - always the same
                ed = new ExpressionDef();
                // Counts the rows in each group where the referenced value is not null, so rows
                // without that value add 0.
                ed.ColumnName = "ScoreCount";
                ed.ExpFormat = "SUM(CASE WHEN {0} IS NULL THEN 0 ELSE 1 END)";
                ed.ExpParts = new ExpresionColumn[] { new ExpresionColumn() };
                ed.ExpParts[0].ColumnType = (eExpressionColumnType)2;
                ed.ExpParts[0].ColumnIdx = 2;
                allExpressionsInOrder.Add(ed);


                // The descriptor's own filters and expressions are in place before the search
                // parameters and the GroupingAndFiltering filter are applied. The service call
                // then sees all of them together.
                queryDesc.FilterInfos = lst.ToArray();
                queryDesc.Expressions = allExpressionsInOrder.ToArray();
                inParams.SetQuery(queryDesc, (int)eAnsDCLocItemClass.All, false);

                Filtering.SetFilter(inGandF, queryDesc);

                // The service sets outError itself. Any table count other than exactly one leaves
                // dt null, and the service's error text is passed back unchanged.
                DataSet resultDS = mProvider.SOMainService.GetSimpleGroupDataQuery(queryDesc, out outError);
                if (resultDS != null && resultDS.Tables.Count == 1)
                {
                    dt = resultDS.Tables[0];
                    // For the GroupingAndFiltering split, the group-name columns are known only
                    // now, taken from the level_name column that the result table actually
                    // contains.
                    if (!inGroupByTime.HasValue && GroupingAndFiltering.HasGrouping(inGandF) && string.Equals(inGroupByQuestionShortID, "-1"))
                    {
                        outGroupNameColumn = FindColumn(dt, (int)eAnswerDataCubeKnownColumns.level_name, -1,
                                                            true, out outGroupNameTransColumn);
                    }
                    // Detaches the table from the returned DataSet before it is post-processed,
                    // renamed and handed back on its own.
                    resultDS.Tables.Clear();
                    FixAnswerTable(dt);
                    // Marks the rows edited by FixAnswerTable as unchanged, so the returned table
                    // reports no pending row changes.
                    dt.AcceptChanges();
                    dt.TableName = "AnswerDistribution";
                }

            }
            catch (Exception ex)
            {
                // Any exception, including one thrown by the service call, replaces outError with
                // the full exception text. dt keeps whatever it held at that point, which is null
                // if the failure came before the result table was assigned.
                outError = ex.ToString();
            }

            return dt;
        }
    }
}
