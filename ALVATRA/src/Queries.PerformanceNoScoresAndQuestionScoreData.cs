/*
 * Builds grouped answer-cube queries for performance and question-score reports, plus display
 * labels that describe the period and location a result covers. GetPerformanceNoScoresData fills a
 * SimpleGroupingQueryDescriptor with group-by columns, aggregate expressions and fixed filters,
 * sends it to the service and post-processes the single returned table. Score groupings are handed
 * to GetPerformanceDataWithScores instead. GetPeriodName turns search parameters into a date range
 * or a round-name range, and each GetPerformanceColumnName overload puts that in front of a
 * location label. Each public GetQuestionScoreData overload first builds a column label, ignoring
 * any failure so the label stays empty, then turns its hierarchy input into a filter and forwards
 * to the with-scores variant when score names are passed and to the no-scores variant otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SOServices.Services.SOMain;

namespace ALVATRA
{
    public partial class Queries
    {
        /// <summary>
        /// Returns the grouped answer table, or null when the service returns no data or not
        /// exactly one table, or when the descriptor could not be built; outError then carries the
        /// reason.
        /// </summary>
        private System.Data.DataTable GetPerformanceNoScoresData(System.Guid inProjectID, GeneralSearchParams inParams, GroupItem inGroupItem, FilterHierarchy[] inHierarchySearchParams, string inDateFormat, string inRoundTitle, ePerfRowGroupingType inGroupingType, bool? inEnforceUserHierarchy, out string outSortByColumn, out string outError, out int outResultCount)
        {
            System.Data.DataTable ret = null;
            // Both outputs are set before the early return so the caller sees defined values on
            // every path; the delegated call below reassigns all of its out parameters.
            outResultCount = -1;
            outSortByColumn = eVAnswerScoreDataCubeKnownColumns.ScoreSubjectMeasureActualValue.ToString();
            // Score and ScoreCat groupings need score columns, so they go to the with-scores
            // query, which here gets empty strings for the score and score-subject names.
            if (inGroupingType == ePerfRowGroupingType.Score || inGroupingType == ePerfRowGroupingType.ScoreCat)
                return GetPerformanceDataWithScores(inProjectID, inParams, inGroupItem, inHierarchySearchParams, string.Empty, string.Empty, inDateFormat, inRoundTitle, inGroupingType, inEnforceUserHierarchy, out outSortByColumn, out outError, out outResultCount);
            try
            {
                SimpleGroupingQueryDescriptor qd = new SimpleGroupingQueryDescriptor();
                qd.ProjectID = inProjectID;
                qd.CubeType = eCubeType.AnswerCube;
                qd.ShouldTranslate = true;
                qd.SortAsc = true;
                // A null argument falls back to enforcing the user hierarchy, so only an explicit
                // false turns it off.
                if (inEnforceUserHierarchy.HasValue && inEnforceUserHierarchy.HasValue)
                    qd.EnforceUserHierarhcy = inEnforceUserHierarchy.Value;
                else
                    qd.EnforceUserHierarhcy = true;
                System.Collections.Generic.List<ExpressionDef> exps = new System.Collections.Generic.List<ExpressionDef>();
                ExpressionDef exp = new ExpressionDef();
                // Every non-chapter grouping groups only by round and subject measure; the other
                // columns are added as max() aggregates so that each group yields one value per
                // column.
                if (inGroupingType != ePerfRowGroupingType.ChapterHierarchy)
                {
                    qd.SortByColumn = (int)eAnswerDataCubeKnownColumns.QuestionnarierID;
                    qd.GroupByKnownCols = new int[] { (int)eAnswerDataCubeKnownColumns.RoundID, (int)eAnswerDataCubeKnownColumns.SubjectMeasureID };
                    exp = new ExpressionDef();
                    exp.ColumnName = eAnswerDataCubeKnownColumns.SubjectMeasureTitle.ToString();
                    exp.ExpFormat = "max({0})";
                    exp.ExpParts = new ExpresionColumn[1];
                    exp.ExpParts[0] = new ExpresionColumn();
                    exp.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                    exp.ExpParts[0].ColumnIdx = (int)eAnswerDataCubeKnownColumns.SubjectMeasureTitle;
                    exps.Add(exp);
                    exp = new ExpressionDef();
                    exp.ColumnName = eAnswerDataCubeKnownColumns.RoundName.ToString();
                    exp.ExpFormat = "max({0})";
                    exp.ExpParts = new ExpresionColumn[1];
                    exp.ExpParts[0] = new ExpresionColumn();
                    exp.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                    exp.ExpParts[0].ColumnIdx = (int)eAnswerDataCubeKnownColumns.RoundName;
                    exps.Add(exp);
                    exp = new ExpressionDef();
                    exp.ColumnName = eAnswerDataCubeKnownColumns.QuestionnaireMeasureActualValue.ToString();
                    exp.ExpFormat = "max({0})";
                    exp.ExpParts = new ExpresionColumn[1];
                    exp.ExpParts[0] = new ExpresionColumn();
                    exp.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                    exp.ExpParts[0].ColumnIdx = (int)eAnswerDataCubeKnownColumns.QuestionnaireMeasureActualValue;
                    exps.Add(exp);
                    exp = new ExpressionDef();
                    exp.ColumnName = eAnswerDataCubeKnownColumns.ScoreSubjectMeasureActualValue.ToString();
                    exp.ExpFormat = "max({0})";
                    exp.ExpParts = new ExpresionColumn[1];
                    exp.ExpParts[0] = new ExpresionColumn();
                    exp.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                    exp.ExpParts[0].ColumnIdx = (int)eAnswerDataCubeKnownColumns.ScoreSubjectMeasureActualValue;
                    exps.Add(exp);
                    exp = new ExpressionDef();
                    exp.ColumnName = eAnswerDataCubeKnownColumns.Questionnarier.ToString();
                    exp.ExpFormat = "max({0})";
                    exp.ExpParts = new ExpresionColumn[1];
                    exp.ExpParts[0] = new ExpresionColumn();
                    exp.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                    exp.ExpParts[0].ColumnIdx = (int)eAnswerDataCubeKnownColumns.Questionnarier;
                    exps.Add(exp);
                }
                else
                {
                    // Chapter-hierarchy grouping uses a much finer key (questionnaire, chapter,
                    // questionnarier, measure and grouping structure), so each questionnaire's
                    // chapter gets its own row, sorted by the completed flag.
                    qd.SortByColumn = (int)eAnswerDataCubeKnownColumns.QuestionnaireCompleted;
                    qd.GroupByKnownCols = new int[] { (int)eAnswerDataCubeKnownColumns.RoundID, (int)eAnswerDataCubeKnownColumns.QuestionnaireID, (int)eAnswerDataCubeKnownColumns.ChapterID, (int)eAnswerDataCubeKnownColumns.QuestionnarierID, (int)eAnswerDataCubeKnownColumns.SubjectMeasureID, (int)eAnswerDataCubeKnownColumns.Questionnarier, (int)eAnswerDataCubeKnownColumns.QuestionGroupingStructMeasureID };
                    exp = new ExpressionDef();
                    exp.ColumnName = eAnswerDataCubeKnownColumns.ScoreSubjectMeasureActualValue.ToString();
                    // Unlike the other branch, the score subject value is aggregated with min()
                    // here and is the first expression in the list.
                    exp.ExpFormat = "min({0})";
                    exp.ExpParts = new ExpresionColumn[1];
                    exp.ExpParts[0] = new ExpresionColumn();
                    exp.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                    exp.ExpParts[0].ColumnIdx = (int)eAnswerDataCubeKnownColumns.ScoreSubjectMeasureActualValue;
                    exps.Add(exp);
                    exp = new ExpressionDef();
                    exp.ColumnName = eAnswerDataCubeKnownColumns.SubjectMeasureTitle.ToString();
                    exp.ExpFormat = "max({0})";
                    exp.ExpParts = new ExpresionColumn[1];
                    exp.ExpParts[0] = new ExpresionColumn();
                    exp.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                    exp.ExpParts[0].ColumnIdx = (int)eAnswerDataCubeKnownColumns.SubjectMeasureTitle;
                    exps.Add(exp);
                    exp = new ExpressionDef();
                    exp.ColumnName = eAnswerDataCubeKnownColumns.RoundName.ToString();
                    exp.ExpFormat = "max({0})";
                    exp.ExpParts = new ExpresionColumn[1];
                    exp.ExpParts[0] = new ExpresionColumn();
                    exp.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                    exp.ExpParts[0].ColumnIdx = (int)eAnswerDataCubeKnownColumns.RoundName;
                    exps.Add(exp);
                    exp = new ExpressionDef();
                    exp.ColumnName = eAnswerDataCubeKnownColumns.QuestionnaireMeasureActualValue.ToString();
                    exp.ExpFormat = "max({0})";
                    exp.ExpParts = new ExpresionColumn[1];
                    exp.ExpParts[0] = new ExpresionColumn();
                    exp.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                    exp.ExpParts[0].ColumnIdx = (int)eAnswerDataCubeKnownColumns.QuestionnaireMeasureActualValue;
                    exps.Add(exp);
                    exp = new ExpressionDef();
                    exp.ColumnName = eAnswerDataCubeKnownColumns.Questionnarier.ToString();
                    exp.ExpFormat = "max({0})";
                    exp.ExpParts = new ExpresionColumn[1];
                    exp.ExpParts[0] = new ExpresionColumn();
                    exp.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                    exp.ExpParts[0].ColumnIdx = (int)eAnswerDataCubeKnownColumns.Questionnarier;
                    exps.Add(exp);
                }
                // Extra grouping from the group item is optional, and each dimension is added only
                // when it is set: hierarchy level -1 or below and empty custom-field names are
                // ignored.
                if (inGroupItem != null && inGroupItem.HasValue)
                {
                    // Each grouping array holds exactly one entry, the single level or field
                    // chosen in the group item.
                    if (inGroupItem.GroupByHierarchy > -1)
                        qd.GroupByHierarchyCols = new int[] { inGroupItem.GroupByHierarchy };
                    if (!string.IsNullOrEmpty(inGroupItem.GroupByCustomField))
                        qd.GroupByCustomFields = new string[] { inGroupItem.GroupByCustomField };
                    if (!string.IsNullOrEmpty(inGroupItem.GroupByCustomFieldGroup))
                        qd.GroupByCustomFieldGroups = new string[] { inGroupItem.GroupByCustomFieldGroup };
                }
                // Fixed filters keep only completed questionnaires and only answers whose maximum
                // score and rank are both 0, which limits the query to answers that carry no
                // score.
                System.Collections.Generic.List<FilterInfoCube> filters = new System.Collections.Generic.List<FilterInfoCube>();
                FilterInfoCube filter = new FilterInfoCube();
                // Column -1 marks the filter as addressing a known cube column through KnownColumn
                // rather than a custom column.
                filter.Column = -1;
                filter.KnownColumn = (int)eAnswerDataCubeKnownColumns.QuestionnaireCompleted;
                filter.Values = new string[] { "1" };
                filters.Add(filter);
                filter = new FilterInfoCube();
                filter.Column = -1;
                filter.KnownColumn = (int)eAnswerDataCubeKnownColumns.AnswerMaximumScore;
                filter.Values = new string[] { "0" };
                filters.Add(filter);
                filter = new FilterInfoCube();
                filter.Column = -1;
                filter.KnownColumn = (int)eAnswerDataCubeKnownColumns.AnswerRank;
                filter.Values = new string[] { "0" };
                filters.Add(filter);
                qd.FilterInfos = filters.ToArray();
                // The Percent column divides the sums of two expression results that are marked as
                // previous, at positions 0 and 1, so it depends on the order in which the two
                // branches above add their expressions.
                exp = new ExpressionDef();
                exp.ColumnName = eSOAnswerDataCubeKnownColumnsEx.Percent.ToString();
                // Both sums are converted to float before dividing so integer sums are not
                // truncated; for example, sums of 3 and 4 give 0.75 instead of 0.
                exp.ExpFormat = "convert(float, sum({0})) / convert(float, sum({1}))";
                exp.ExpParts = new ExpresionColumn[2];
                exp.ExpParts[0] = new ExpresionColumn();
                exp.ExpParts[0].ColumnType = eExpressionColumnType.ePreviousExpResult;
                exp.ExpParts[0].ColumnIdx = 0;
                exp.ExpParts[1] = new ExpresionColumn();
                exp.ExpParts[1].ColumnType = eExpressionColumnType.ePreviousExpResult;
                exp.ExpParts[1].ColumnIdx = 1;
                exps.Add(exp);
                // The expression list is frozen into the descriptor only after Percent is
                // appended, so Percent is always the last expression.
                qd.Expressions = exps.ToArray();
                // Copies the caller's general search parameters onto the descriptor before the
                // hierarchy filter is attached.
                inParams.SetQuery(qd, 21, false);
                // Without hierarchy parameters the descriptor's hierarchy filter is left as
                // SetQuery left it.
                if (inHierarchySearchParams != null)
                    qd.FilerHierarchies = inHierarchySearchParams;
                // The service reports its own failure through outError, which stays set if ds is
                // null or has the wrong table count.
                System.Data.DataSet ds = mProvider.SOMainService.GetSimpleGroupDataQuery(qd, out outError);
                // Exactly one table is accepted; any other shape leaves ret null.
                if (ds != null && ds.Tables.Count == 1)
                {
                    ret = ds.Tables[0];
                    // A DataTable can belong to only one DataSet, so it is detached here before
                    // being post-processed and returned.
                    ds.Tables.Clear();
                    FixAnswerTable(ret);
                    // The result count comes from a separate execution-count query, not from the
                    // row count, and this call reassigns outError after the main query succeeded.
                    outResultCount = DoGetProjectExecutionCount(inProjectID, inParams, inHierarchySearchParams, null, out outError);
                    // Committing after FixAnswerTable leaves every row Unchanged, so its edits are
                    // not reported to callers as pending changes.
                    ret.AcceptChanges();
                    ret.TableName = "SubjectGoodAnswerData";
                }
            }
            catch (Exception ex)
            {
                // An exception after ret was assigned still returns that table, alongside the
                // error text.
                outError = ex.ToString();
            }
            return ret;
        }

        /// <summary>
        /// Builds a label of the form period, a space, then the location chain from root to the
        /// given item joined by dashes; for Country &gt; North &gt; Store this gives
        /// "Country-North-Store".
        /// </summary>
        private string GetPerformanceColumnName(System.Guid inProjectID, string inDateFormat, System.Globalization.CultureInfo inCultureInfo, string inRoundTitle, GeneralSearchParams inParams, SOLocationHierarchyDataItem inHierarchySearchParams)
        {
            string datePart = GetPeriodName(inProjectID, inDateFormat, inCultureInfo, inRoundTitle, inParams);
            string hierarchyPart = string.Empty;
            // Walks up the Parent links, prepending each name, so the root ends up first and a
            // null item leaves the location part empty.
            for (SOLocationHierarchyDataItem item = inHierarchySearchParams; item != null; item = item.Parent)
                hierarchyPart = item.LocationName + (hierarchyPart != string.Empty ? "-" : string.Empty) + hierarchyPart;

            // Strips dashes at both ends, for example the leading dash left when the root location
            // has an empty name.
            hierarchyPart = hierarchyPart.Trim(new char[] { '-' });
            // With no location the result is the period followed by a trailing space.
            return datePart + " " + hierarchyPart;
        }

        /// <summary>
        /// Unlike the other overload, the location text comes from GetLocationName, and only commas
        /// at the two ends of the whole label are trimmed.
        /// </summary>
        private string GetPerformanceColumnName(SOLocationHierarchy inLocationHierarchy, System.Guid inProjectID, string inDateFormat, System.Globalization.CultureInfo inCultureInfo, string inRoundTitle, GeneralSearchParams inParams, Queries.SOHieararchyValueItemQuery[] inHierarchySearchParams)
        {
            string ret = string.Empty;
            string datePart = GetPeriodName(inProjectID, inDateFormat, inCultureInfo, inRoundTitle, inParams);
            string hierarchyPart = GetLocationName(inLocationHierarchy, inProjectID, inHierarchySearchParams);
            ret = datePart + " " + hierarchyPart;
            ret = ret.Trim(new char[] { ',' });
            return ret;
        }

        /// <summary>
        /// Returns an empty string when inParams is null or when round-based search matches no
        /// round names.
        /// </summary>
        private string GetPeriodName(System.Guid inProjectID, string inDateFormat, System.Globalization.CultureInfo inCultureInfo, string inRoundTitle, GeneralSearchParams inParams)
        {
            string ret = string.Empty;
            if (inParams != null)
            {
                // Without round IDs the period is a date range; comparing .Date ignores times, so
                // a search that starts and ends on the same day shows a single date.
                if (inParams.RoundIDs == null)
                {
                    if (inParams.Start.Date != inParams.End.Date)
                        ret = inParams.Start.ToString(inDateFormat, inCultureInfo) + "-" + inParams.End.ToString(inDateFormat, inCultureInfo);
                    else
                        ret = inParams.Start.ToString(inDateFormat, inCultureInfo);
                }
                else if (inParams.RoundNames != null)
                {
                    // Only the first and last names are shown; for round names A, B and C with
                    // title "Round " the result is "Round A - C".
                    if (inParams.RoundNames.Length > 1)
                    {
                        ret = inRoundTitle + inParams.RoundNames[0] + " - " + inParams.RoundNames[inParams.RoundNames.Length - 1];
                    }
                    else if (inParams.RoundNames.Length == 1)
                    {
                        ret = inRoundTitle + inParams.RoundNames[0];
                    }
                }
                else
                {
                    // When names were not supplied they are looked up by ID in the project's
                    // rounds, in the order of RoundIDs; IDs with no matching round are skipped.
                    SOProjectRound[] rounds = mProvider.GetRounds(inProjectID);
                    System.Collections.Generic.List<string> roundTitles = new System.Collections.Generic.List<string>();
                    if (inParams.RoundIDs != null)
                    {
                        foreach (int roundID in inParams.RoundIDs)
                        {
                            foreach (SOProjectRound sopr in rounds)
                            {
                                if (sopr.ID == roundID)
                                    roundTitles.Add(sopr.Name);
                            }
                        }
                    }
                    // Titles use the same first-to-last format as the supplied-names branch, and
                    // an empty list leaves the result empty.
                    if (roundTitles.Count > 1)
                    {
                        ret = inRoundTitle + roundTitles[0] + " - " + roundTitles[roundTitles.Count - 1];
                    }
                    else if (roundTitles.Count == 1)
                    {
                        ret = inRoundTitle + roundTitles[0];
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Scored question data for a single location item: the location chain is turned into a
        /// cube filter by BuildHierarchyFilter, and no group item is passed.
        /// </summary>
        public System.Data.DataTable GetQuestionScoreData(
            System.Guid inProjectID,
            GeneralSearchParams inParams,
            SOLocationHierarchyDataItem inHierarchySearchParams,
            string inScoreName,
            string inScoreSubjectName,
            string inDateFormat,
            System.Globalization.CultureInfo inCultureInfo,
            string inRoundTitle,
            eQuestionScoreRowGroupingType inGroupingType,
            bool inEnforceUserHierarchy,
            out string outSortByColumn,
            out string outHierarchyGroupName,
            out string outColumnName,
            out string outError,
            out int outResultCount)
        {
            // The label outputs are set up front so they stay defined if label building throws;
            // outHierarchyGroupName is never filled by these overloads.
            outColumnName = string.Empty;
            outHierarchyGroupName = string.Empty;
            try
            {
                // Any failure while building the label is ignored and leaves it empty, so the data
                // query still runs.
                outColumnName = GetQuestionScoreColumnName(inProjectID, inDateFormat, inCultureInfo, inRoundTitle, inParams, inHierarchySearchParams);
            }
            catch (Exception)
            {
            }
            // Score and score-subject names are passed through unchanged to the with-scores query,
            // which supplies the sort column, error and result count.
            return GetQuestionScoreDataWithScores(inProjectID, inParams, null, SOLocationHierarchyDataItem.BuildHierarchyFilter(inHierarchySearchParams, out outError), inScoreName, inScoreSubjectName, inDateFormat, inRoundTitle, inGroupingType, inEnforceUserHierarchy, out outSortByColumn, out outError, out outResultCount);
        }

        /// <summary>
        /// Scored question data with an optional group item; the hierarchy value queries are
        /// converted by CreateFilter and the location label is resolved through the location
        /// hierarchy.
        /// </summary>
        public System.Data.DataTable GetQuestionScoreData(
            SOLocationHierarchy inLocationHierarchy,
            System.Guid inProjectID,
            GeneralSearchParams inParams,
            GroupItem inGroupItem,
            SOHieararchyValueItemQuery[] inHierarchySearchParams,
            string inScoreName,
            string inScoreSubjectName,
            string inDateFormat,
            System.Globalization.CultureInfo inCultureInfo,
            string inRoundTitle,
            eQuestionScoreRowGroupingType inGroupingType,
            bool inEnforceUserHierarchy,
            out string outSortByColumn,
            out string outHierarchyGroupName,
            out string outColumnName,
            out string outError,
            out int outResultCount)
        {
            outHierarchyGroupName = string.Empty;
            outColumnName = string.Empty;
            try
            {
                // Label failure is ignored as in the other overloads, leaving outColumnName empty.
                outColumnName = GetQuestionScoreColumnName(inLocationHierarchy, inProjectID, inDateFormat, inCultureInfo, inRoundTitle, inParams, inHierarchySearchParams);
            }
            catch (Exception)
            {
            }
            // The group item is passed on, so hierarchy or custom-field grouping can apply to the
            // scored query.
            return GetQuestionScoreDataWithScores(inProjectID, inParams, inGroupItem, Queries.SOHieararchyValueItemQuery.CreateFilter(inHierarchySearchParams), inScoreName, inScoreSubjectName, inDateFormat, inRoundTitle, inGroupingType, inEnforceUserHierarchy, out outSortByColumn, out outError, out outResultCount);
        }

        /// <summary>
        /// Same inputs as the first overload minus the score names, so it routes to the no-scores
        /// question query.
        /// </summary>
        public System.Data.DataTable GetQuestionScoreData(
            System.Guid inProjectID,
            GeneralSearchParams inParams,
            SOLocationHierarchyDataItem inHierarchySearchParams,
            string inDateFormat,
            System.Globalization.CultureInfo inCultureInfo,
            string inRoundTitle,
            eQuestionScoreRowGroupingType inGroupingType,
            bool inEnforceUserHierarchy,
            out string outSortByColumn,
            out string outHierarchyGroupName,
            out string outColumnName,
            out string outError,
            out int outResultCount)
        {
            outHierarchyGroupName = string.Empty;
            outColumnName = string.Empty;
            try
            {
                // The label is built exactly as for scored data, so both variants share one
                // column-title format.
                outColumnName = GetQuestionScoreColumnName(inProjectID, inDateFormat, inCultureInfo, inRoundTitle, inParams, inHierarchySearchParams);
            }
            catch (Exception)
            {
            }

            // No group item is passed, so this overload never adds hierarchy or custom-field
            // grouping.
            return GetQuestionScoreNoScoresData(inProjectID, inParams, null, SOLocationHierarchyDataItem.BuildHierarchyFilter(inHierarchySearchParams, out outError), inDateFormat, inRoundTitle, inGroupingType, inEnforceUserHierarchy, out outSortByColumn, out outError, out outResultCount);
        }

        /// <summary>
        /// Same inputs as the grouped scored overload minus the score names; the hierarchy filter
        /// is built by CreateFilter and the group item is forwarded.
        /// </summary>
        public System.Data.DataTable GetQuestionScoreData(
            SOLocationHierarchy inLocationHierarchy,
            System.Guid inProjectID,
            GeneralSearchParams inParams,
            GroupItem inGroupItem,
            SOHieararchyValueItemQuery[] inHierarchySearchParams,
            string inDateFormat,
            System.Globalization.CultureInfo inCultureInfo,
            string inRoundTitle,
            eQuestionScoreRowGroupingType inGroupingType,
            bool inEnforceUserHierarchy,
            out string outSortByColumn,
            out string outHierarchyGroupName,
            out string outColumnName,
            out string outError,
            out int outResultCount)
        {
            outColumnName = string.Empty;
            outHierarchyGroupName = string.Empty;
            try
            {
                // A failure in building the label is ignored and leaves outColumnName empty.
                outColumnName = GetQuestionScoreColumnName(inLocationHierarchy, inProjectID, inDateFormat, inCultureInfo, inRoundTitle, inParams, inHierarchySearchParams);
            }
            catch (Exception)
            {
            }
            // The no-scores question query supplies the sort column, error text and result count.
            return GetQuestionScoreNoScoresData(inProjectID, inParams, inGroupItem, Queries.SOHieararchyValueItemQuery.CreateFilter(inHierarchySearchParams), inDateFormat, inRoundTitle, inGroupingType, inEnforceUserHierarchy, out outSortByColumn, out outError, out outResultCount);
        }
    }
}
