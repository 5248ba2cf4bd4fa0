/*
 * Builds and runs a grouped query over the virtual answer-score data cube and returns one table of
 * per-answer performance rows. Each row carries role data, status, a best-score flag, a score name
 * and a percent ratio. When no score name or subject name is given and the grouping is not by
 * score or score category, the work goes to GetPerformanceNoScoresData instead. Otherwise a
 * SimpleGroupingQueryDescriptor is filled in stages: grouping columns and aggregates chosen by
 * grouping type, extra grouping from the group item, row filters, the search parameters, then
 * hierarchy filters. The fetched table is then adjusted by FixAnswerTable and paired with a count
 * from DoGetProjectExecutionCount.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SOServices.Services.SOMain;

namespace ALVATRA
{
    public partial class Queries
    {


        /// <summary>
        /// Returns the table, or null when the service returns anything but exactly one table or an
        /// exception occurs before the table is taken. The out values are the sort expression for
        /// the table, the last error text and the execution count. outResultCount stays -1 unless a
        /// table was obtained and counted.
        /// </summary>
        private DataTable GetPerformanceDataWithScores(Guid inProjectID, GeneralSearchParams inParams, GroupItem inGroupItem,
                                                       FilterHierarchy[] inHierarchySearchParams, string inScoreName,
                                                       string inScoreSubjectName, string inDateFormat, string inRoundTitle,
                                                       ePerfRowGroupingType inGroupingType, bool? inEnforceUserHierarchy,
                                                       out string outSortByColumn, out string outError, out int outResultCount)
        {
            DataTable aResult = null;
            outResultCount = -1;
            // Default sort. Score and ScoreCat replace it with a two-column list. Concatenating an
            // enum value with a string uses its name, so Score yields "ANSWERSCORE_SCR_SCORE_NAME,
            // ANSCUBE_IS_BEST_SCORE".
            outSortByColumn = eVAnswerScoreDataCubeKnownColumns.ANSCUBE_IS_BEST_SCORE.ToString();
            // Score and ScoreCat grouping need score columns even without a name filter, so only
            // the other grouping types may take the no-score path.
            if (string.IsNullOrEmpty(inScoreName) && string.IsNullOrEmpty(inScoreSubjectName) 
                && inGroupingType != ePerfRowGroupingType.Score && inGroupingType != ePerfRowGroupingType.ScoreCat)
            {
                // The out parameters are passed straight through, so the values assigned above are
                // replaced by whatever that method sets.
                return GetPerformanceNoScoresData(inProjectID, inParams, inGroupItem, inHierarchySearchParams, inDateFormat,
                                                  inRoundTitle, inGroupingType, inEnforceUserHierarchy, out outSortByColumn, out outError, out outResultCount);
            }
            try
            {
                // Every step below adds its part to this one descriptor, and nothing reaches the
                // service until GetSimpleGroupDataQuery is called.
                SimpleGroupingQueryDescriptor qd = new SimpleGroupingQueryDescriptor();

                qd.ProjectID = inProjectID;
                qd.CubeType = eCubeType.eVirtualAnwersScoreDataCube;
                qd.ShouldTranslate = true;
                qd.SortAsc = true;
                // A null flag means the caller made no choice, and the query then enforces the
                // user hierarchy by default.
                if (inEnforceUserHierarchy != null && inEnforceUserHierarchy.HasValue)
                {
                    qd.EnforceUserHierarhcy = inEnforceUserHierarchy.Value;
                }
                else
                {
                    qd.EnforceUserHierarhcy = true;
                }

                // exps and filters collect entries in the order they are added and become arrays
                // on the descriptor once every branch has contributed.
                List<ExpressionDef> exps = new List<ExpressionDef>();
                ExpressionDef e = null;

                List<FilterInfoCube> filters = new List<FilterInfoCube>();
                FilterInfoCube f = null;

                // Each case picks the grouping columns. ChapterHierarchy also adds its own
                // aggregates, while the other cases get a shared set after the switch. A grouping
                // value with no case leaves GroupByKnownCols as the descriptor already has it.
                switch (inGroupingType)
                {
                    // Groups by six title and internal-item columns, so a row is one combination
                    // of external title and internal item. Columns outside the grouping can only
                    // appear through the max() aggregates that follow.
                    case ePerfRowGroupingType.ChapterHierarchy:
                        qd.GroupByKnownCols = new int[6]{(int)eVAnswerScoreDataCubeKnownColumns.ExternalTitle,
                                                         (int)eVAnswerScoreDataCubeKnownColumns.ANSCUBE_ANSWER_TITLE_ID,
                                                         (int)eVAnswerScoreDataCubeKnownColumns.InternalTitle,
                                                         (int)eVAnswerScoreDataCubeKnownColumns.InternalType,
                                                         (int)eVAnswerScoreDataCubeKnownColumns.InternalStatus,
                                                         (int)eVAnswerScoreDataCubeKnownColumns.InternalCorrect
                        };
                        // ExpFormat is a template whose {0} stands for the column given in
                        // ExpParts[0]. Wrapping a non-grouped column in an aggregate lets it
                        // appear in a grouped result.
                        e = new ExpressionDef();
                        e.ColumnName = eVAnswerScoreDataCubeKnownColumns.ExternalStatus.ToString();
                        e.ExpFormat = "max({0})";
                        e.ExpParts = new ExpresionColumn[1];
                        e.ExpParts[0] = new ExpresionColumn();
                        e.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                        e.ExpParts[0].ColumnIdx = (int)eVAnswerScoreDataCubeKnownColumns.ExternalStatus;
                        exps.Add(e);

                        // The best-score flag uses max() here but min() in the shared set after
                        // the switch. For a group whose rows hold 0 and 1, max gives 1 and min
                        // gives 0.
                        e = new ExpressionDef();
                        e.ColumnName = eVAnswerScoreDataCubeKnownColumns.ANSCUBE_IS_BEST_SCORE.ToString();
                        e.ExpFormat = "max({0})";
                        e.ExpParts = new ExpresionColumn[1];
                        e.ExpParts[0] = new ExpresionColumn();
                        e.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                        e.ExpParts[0].ColumnIdx = (int)eVAnswerScoreDataCubeKnownColumns.ANSCUBE_IS_BEST_SCORE;
                        exps.Add(e);

                        e = new ExpressionDef();
                        e.ColumnName = eVAnswerScoreDataCubeKnownColumns.HRL_ROL_ROL_NAME.ToString();
                        e.ExpFormat = "max({0})";
                        e.ExpParts = new ExpresionColumn[1];
                        e.ExpParts[0] = new ExpresionColumn();
                        e.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                        e.ExpParts[0].ColumnIdx = (int)eVAnswerScoreDataCubeKnownColumns.HRL_ROL_ROL_NAME;
                        exps.Add(e);

                        e = new ExpressionDef();
                        e.ColumnName = eVAnswerScoreDataCubeKnownColumns.ANSCUBE_ANSWER_ORDER_IN_RANKING.ToString();
                        e.ExpFormat = "max({0})";
                        e.ExpParts = new ExpresionColumn[1];
                        e.ExpParts[0] = new ExpresionColumn();
                        e.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                        e.ExpParts[0].ColumnIdx = (int)eVAnswerScoreDataCubeKnownColumns.ANSCUBE_ANSWER_ORDER_IN_RANKING;
                        exps.Add(e);

                        e = new ExpressionDef();
                        e.ColumnName = eVAnswerScoreDataCubeKnownColumns.HRL_ROL_ROL_NUM.ToString();
                        e.ExpFormat = "max({0})";
                        e.ExpParts = new ExpresionColumn[1];
                        e.ExpParts[0] = new ExpresionColumn();
                        e.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                        e.ExpParts[0].ColumnIdx = (int)eVAnswerScoreDataCubeKnownColumns.HRL_ROL_ROL_NUM;
                        exps.Add(e);

                        break;
                    case ePerfRowGroupingType.None:
                        // Same value as the default. Grouping only by title and title id gives one
                        // row per title pair, or per pair and group-item value when a group item
                        // is set.
                        outSortByColumn = eVAnswerScoreDataCubeKnownColumns.ANSCUBE_IS_BEST_SCORE.ToString();
                        qd.GroupByKnownCols = new int[] { (int)eVAnswerScoreDataCubeKnownColumns.ExternalTitle,
                                                          (int)eVAnswerScoreDataCubeKnownColumns.ANSCUBE_ANSWER_TITLE_ID
                        };
                        break;
                    // Score name is the first grouping column and the first sort key, so rows of
                    // the same score are kept together and ordered within it by the best-score
                    // flag.
                    case ePerfRowGroupingType.Score:
                        outSortByColumn = eVAnswerScoreDataCubeKnownColumns.ANSWERSCORE_SCR_SCORE_NAME + ", "
                                          + eVAnswerScoreDataCubeKnownColumns.ANSCUBE_IS_BEST_SCORE;
                        qd.GroupByKnownCols = new int[] { (int)eVAnswerScoreDataCubeKnownColumns.SCORE_NAME,
                                                          (int)eVAnswerScoreDataCubeKnownColumns.ExternalTitle,
                                                          (int)eVAnswerScoreDataCubeKnownColumns.ANSCUBE_ANSWER_TITLE_ID
                        };

                        // With no subject filter, only rows whose categorized-out-of-subjects flag
                        // is 0 are kept. This is the opposite of the ScoreCat branch, which keeps
                        // flag 1.
                        if (string.IsNullOrEmpty(inScoreSubjectName))
                        {
                            f = new FilterInfoCube();
                            f.Column = -1;
                            f.KnownColumn = (int)eVAnswerScoreDataCubeKnownColumns.ANSWERSCORE_SCO_CATEGORIZED_GR_OUT_OF_SUBJECTS_SCORE;
                            f.Values = new string[] { "0" };
                            filters.Add(f);
                        }
                        break;
                    case ePerfRowGroupingType.ScoreCat:
                        outSortByColumn = eVAnswerScoreDataCubeKnownColumns.SUBJECT_NAME + ", "
                                          + eVAnswerScoreDataCubeKnownColumns.ANSCUBE_IS_BEST_SCORE;
                        qd.GroupByKnownCols = new int[] { (int)eVAnswerScoreDataCubeKnownColumns.SUBJECT_NAME,
                                                          (int)eVAnswerScoreDataCubeKnownColumns.ExternalTitle,
                                                          (int)eVAnswerScoreDataCubeKnownColumns.ANSCUBE_ANSWER_TITLE_ID
                        };

                        // ScoreCat always restricts to flag 1, whether or not a subject name was
                        // given.
                        f = new FilterInfoCube();
                        f.Column = -1;
                        f.KnownColumn = (int)eVAnswerScoreDataCubeKnownColumns.ANSWERSCORE_SCO_CATEGORIZED_GR_OUT_OF_SUBJECTS_SCORE;
                        f.Values = new string[] { "1" };
                        filters.Add(f);
                        break;
                }

                // Every grouping except ChapterHierarchy shares these six aggregates. Their order
                // differs from the ChapterHierarchy list: here role name and score name come
                // first. That order matters for the percent expression built later.
                if (inGroupingType != ePerfRowGroupingType.ChapterHierarchy)
                {
                    e = new ExpressionDef();
                    e.ColumnName = eVAnswerScoreDataCubeKnownColumns.HRL_ROL_ROL_NAME.ToString();
                    e.ExpFormat = "max({0})";
                    e.ExpParts = new ExpresionColumn[1];
                    e.ExpParts[0] = new ExpresionColumn();
                    e.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                    e.ExpParts[0].ColumnIdx = (int)eVAnswerScoreDataCubeKnownColumns.HRL_ROL_ROL_NAME;
                    exps.Add(e);

                    e = new ExpressionDef();
                    e.ColumnName = eVAnswerScoreDataCubeKnownColumns.ANSWERSCORE_SCR_SCORE_NAME.ToString();
                    e.ExpFormat = "max({0})";
                    e.ExpParts = new ExpresionColumn[1];
                    e.ExpParts[0] = new ExpresionColumn();
                    e.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                    e.ExpParts[0].ColumnIdx = (int)eVAnswerScoreDataCubeKnownColumns.ANSWERSCORE_SCR_SCORE_NAME;
                    exps.Add(e);

                    // min() means a group reports 1 only when every row in it holds 1. For 0/1
                    // values, rows 1, 1, 0 give 0.
                    e = new ExpressionDef();
                    e.ColumnName = eVAnswerScoreDataCubeKnownColumns.ANSCUBE_IS_BEST_SCORE.ToString();
                    e.ExpFormat = "min({0})";
                    e.ExpParts = new ExpresionColumn[1];
                    e.ExpParts[0] = new ExpresionColumn();
                    e.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                    e.ExpParts[0].ColumnIdx = (int)eVAnswerScoreDataCubeKnownColumns.ANSCUBE_IS_BEST_SCORE;
                    exps.Add(e);

                    e = new ExpressionDef();
                    e.ColumnName = eVAnswerScoreDataCubeKnownColumns.ANSCUBE_ANSWER_ORDER_IN_RANKING.ToString();
                    e.ExpFormat = "max({0})";
                    e.ExpParts = new ExpresionColumn[1];
                    e.ExpParts[0] = new ExpresionColumn();
                    e.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                    e.ExpParts[0].ColumnIdx = (int)eVAnswerScoreDataCubeKnownColumns.ANSCUBE_ANSWER_ORDER_IN_RANKING;
                    exps.Add(e);

                    e = new ExpressionDef();
                    e.ColumnName = eVAnswerScoreDataCubeKnownColumns.HRL_ROL_ROL_NUM.ToString();
                    e.ExpFormat = "max({0})";
                    e.ExpParts = new ExpresionColumn[1];
                    e.ExpParts[0] = new ExpresionColumn();
                    e.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                    e.ExpParts[0].ColumnIdx = (int)eVAnswerScoreDataCubeKnownColumns.HRL_ROL_ROL_NUM;
                    exps.Add(e);

                    e = new ExpressionDef();
                    e.ColumnName = eVAnswerScoreDataCubeKnownColumns.ExternalStatus.ToString();
                    e.ExpFormat = "max({0})";
                    e.ExpParts = new ExpresionColumn[1];
                    e.ExpParts[0] = new ExpresionColumn();
                    e.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                    e.ExpParts[0].ColumnIdx = (int)eVAnswerScoreDataCubeKnownColumns.ExternalStatus;
                    exps.Add(e);
                }

                // A group item adds optional grouping dimensions on top of the known columns. A
                // hierarchy index of -1 or below, or an empty string, means no extra grouping of
                // that kind.
                if (inGroupItem != null && inGroupItem.HasValue)
                {
                    if (inGroupItem.GroupByHierarchy > -1)
                    {
                        qd.GroupByHierarchyCols = new int[] { inGroupItem.GroupByHierarchy };
                    }
                    if (!string.IsNullOrEmpty(inGroupItem.GroupByCustomField))
                    {
                        qd.GroupByCustomFields = new string[] { inGroupItem.GroupByCustomField };
                    }
                    if (!string.IsNullOrEmpty(inGroupItem.GroupByCustomFieldGroup))
                    {
                        qd.GroupByCustomFieldGroups = new string[] { inGroupItem.GroupByCustomFieldGroup };
                    }
                }

                //Common filters
                f = new FilterInfoCube();
                f.Column = -1;
                // Only answer type 1 rows are kept. The next two filters drop rows marked removed
                // on either the internal or the external side.
                f.KnownColumn = (int)eVAnswerScoreDataCubeKnownColumns.ANSCUBE_ANSWER_TYPE;
                f.Values = new string[] { "1" };
                filters.Add(f);

                f = new FilterInfoCube();
                f.Column = -1;
                f.KnownColumn = (int)eVAnswerScoreDataCubeKnownColumns.InternalRemoved;
                f.Values = new string[] { "0" };
                filters.Add(f);

                f = new FilterInfoCube();
                f.Column = -1;
                f.KnownColumn = (int)eVAnswerScoreDataCubeKnownColumns.ExternalRemoved;
                f.Values = new string[] { "0" };
                filters.Add(f);

                // A score name narrows the rows to that score and to flag-0 rows. Values are
                // passed as strings, so the flag is "0" rather than 0.
                if (!string.IsNullOrEmpty(inScoreName))
                {
                    f = new FilterInfoCube();
                    f.Column = -1;
                    f.KnownColumn = (int)eVAnswerScoreDataCubeKnownColumns.SCORE_NAME;
                    f.Values = new string[] { (inScoreName) };
                    filters.Add(f);

                    f = new FilterInfoCube();
                    f.Column = -1;
                    f.KnownColumn = (int)eVAnswerScoreDataCubeKnownColumns.ANSWERSCORE_SCO_CATEGORIZED_GR_OUT_OF_SUBJECTS_SCORE;
                    f.Values = new string[] { "0" };
                    filters.Add(f);
                }

                // A subject name narrows the rows to that subject and to flag-1 rows, the
                // counterpart of the score-name filter above.
                if (!string.IsNullOrEmpty(inScoreSubjectName))
                {
                    f = new FilterInfoCube();
                    f.Column = -1;
                    f.KnownColumn = (int)eVAnswerScoreDataCubeKnownColumns.SUBJECT_NAME;
                    f.Values = new string[] { (inScoreSubjectName) };
                    filters.Add(f);

                    f = new FilterInfoCube();
                    f.Column = -1;
                    f.KnownColumn = (int)eVAnswerScoreDataCubeKnownColumns.ANSWERSCORE_SCO_CATEGORIZED_GR_OUT_OF_SUBJECTS_SCORE;
                    f.Values = new string[] { "1" };
                    filters.Add(f);
                }

                qd.FilterInfos = filters.ToArray();

                // The percent column is built last, after all the aggregates. Its two parts use
                // the ePreviousExpResult type with indexes 0 and 1 instead of known columns, so
                // they depend on the order of the entries already in exps.
                e = new ExpressionDef();
                e.ColumnName = eSOAnswerDataCubeKnownColumnsEx.Percent.ToString();
                // Both sums are converted to float so the division is not integer division. For
                // example, sums of 3 and 4 give 0.75 rather than 0.
                e.ExpFormat = "convert(float, sum({0})) / convert(float, sum({1}))";
                e.ExpParts = new ExpresionColumn[2];
                e.ExpParts[0] = new ExpresionColumn();
                e.ExpParts[0].ColumnType = eExpressionColumnType.ePreviousExpResult;
                e.ExpParts[0].ColumnIdx = 0;
                e.ExpParts[1] = new ExpresionColumn();
                e.ExpParts[1].ColumnType = eExpressionColumnType.ePreviousExpResult;
                e.ExpParts[1].ColumnIdx = 1;
                exps.Add(e);


                qd.Expressions = exps.ToArray();

                // inParams applies the caller's general search settings to the descriptor after
                // the grouping, filters and expressions are in place.
                inParams.SetQuery(qd, 21, false);

                // Assigned after SetQuery and only when non-null, so a null argument leaves
                // whatever the descriptor already holds.
                if (inHierarchySearchParams != null)
                {
                    qd.FilerHierarchies = inHierarchySearchParams;
                }
                
                // outError receives the service's error text. A null DataSet, or a table count
                // other than one, leaves aResult null and the count at -1.
                DataSet ds = mProvider.SOMainService.GetSimpleGroupDataQuery(qd, out outError);
                if (ds != null && ds.Tables.Count == 1)
                {
                    aResult = ds.Tables[0];
                    // Clearing the DataSet's tables detaches the table, since an ADO.NET DataTable
                    // can belong to only one DataSet at a time. The returned table is then free to
                    // be added to another one.
                    ds.Tables.Clear();
                    FixAnswerTable(aResult);

                    // The count call writes outError again, so after a successful fetch the error
                    // text comes from the count rather than from the group query.
                    outResultCount = DoGetProjectExecutionCount(inProjectID, inParams, inHierarchySearchParams, null, out outError);

                    // AcceptChanges marks every row, including any FixAnswerTable altered, as
                    // unchanged, so the returned table reports no pending edits.
                    aResult.AcceptChanges();
                    aResult.TableName = "SubjectGoodAnswerData";
                }
            }
            catch (Exception ex)
            {
                // Failures are reported through outError rather than thrown. If the exception
                // comes after the table was taken, for example in FixAnswerTable, that partly
                // processed table is still returned and the count stays -1.
                outError = ex.ToString();
            }
            return aResult;
        }

    }
}
