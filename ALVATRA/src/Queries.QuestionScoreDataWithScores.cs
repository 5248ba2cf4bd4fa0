/*
 * Builds one grouped query over the VAnswerScoreDataCube for a project, runs it, and returns the
 * result as a DataTable named SubjectGoodAnswerData. The grouping type picks the group-by and sort
 * columns and the answer-status value. Optional score name, subject text, group item and hierarchy
 * filters narrow or extend the query. Aggregate expressions add one max or min value per group for
 * each descriptive column, plus a Percent ratio. When the service returns a single table, it is
 * detached, passed to FixAnswerTable, and the execution count is fetched by a separate call into
 * outResultCount.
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
        /// Returns null and leaves outResultCount at -1 in three cases: the service gives back no
        /// DataSet, it gives back a DataSet whose table count is not one, or an exception is thrown
        /// before the table is assigned. In the exception case outError holds the full exception
        /// text. outSortByColumn is only ever set to an empty string here.
        /// </summary>
        private DataTable GetQuestionScoreDataWithScores(Guid inProjectID, GeneralSearchParams inParams, 
            GroupItem inGroupItem, FilterHierarchy[] inHierarchySearchParams, string inScoreName, 
            string inScoreSubjectName, string inDateFormat, string inRoundTitle, eQuestionScoreRowGroupingType inGroupingType,
            bool? inEnforceUserHierarchy, out string outSortByColumn, out string outError, out int outResultCount)
        {
            DataTable toReturn = null;
            // -1 means no count was obtained; it is replaced only after a single-table result has
            // been received and the count call has run.
            outResultCount = -1;
            outSortByColumn = string.Empty;
            try
            {
                // The descriptor is filled in stages: project and cube, then group-by and sort
                // columns, then filters, then expressions. It is sent to the service only after
                // all of these are set.
                SimpleGroupingQueryDescriptor _ques = new SimpleGroupingQueryDescriptor();
                _ques.ProjectID = inProjectID;
                _ques.CubeType = eCubeType.VAnswerScoreDataCube;
                _ques.ShouldTranslate = true;
                _ques.SortAsc = true;

                // A null inEnforceUserHierarchy falls to the else branch, so user hierarchy
                // enforcement is on unless the caller explicitly passes false.
                if (inEnforceUserHierarchy.HasValue && inEnforceUserHierarchy.HasValue)
                {
                    _ques.EnforceUserHierarhcy = inEnforceUserHierarchy.Value;
                }
                else
                {
                    _ques.EnforceUserHierarhcy = true;
                }

                // Expressions and filters are built in separate lists. The filter list is copied
                // into the descriptor before the Percent expression is appended, and both lists
                // are copied before the service call.
                List<ExpressionDef> _expressions = new List<ExpressionDef>();
                ExpressionDef _expressionDef = null;

                // Filters are copied into the descriptor's array in a single ToArray call further
                // down, so any filter added after that call would not reach the query.
                List<FilterInfoCube> _filterInfos = new List<FilterInfoCube>();
                FilterInfoCube _filterInfo = new FilterInfoCube();

                // This first filter is added for every grouping type. It tests the known column
                // evPrevAnswerID with mask 32, with UseMask and IsNot set. Column -1 together with
                // KnownColumn is the pattern used here for every known-column filter; the score
                // filter further down uses Column instead.
                _filterInfo.Column = -1;
                _filterInfo.KnownColumn = (int)eVAnswerScoreDataCubeKnownColumns.evPrevAnswerID;
                _filterInfo.Mask = 32;
                _filterInfo.IsNot = true;
                _filterInfo.UseMask = true;
                _filterInfos.Add(_filterInfo);

                // Each case sets the group-by columns, an optional answer-status filter and a
                // matching sort order. The sort list is the group list with evPhraseText inserted
                // just before evQuestionID. A grouping type not listed here leaves
                // GroupByKnownCols and SortColumns unset on the descriptor.
                switch(inGroupingType)
                {
                    // Category groups by phrase, then question, then question language.
                    case eQuestionScoreRowGroupingType.Category:
                        _ques.GroupByKnownCols = new int[] { (int)eVAnswerScoreDataCubeKnownColumns.evQPhraseID,
                            (int)eVAnswerScoreDataCubeKnownColumns.evQuestionID, (int)eVAnswerScoreDataCubeKnownColumns.evQuestionLanguageID};
                        // The answer-status filter and the subject-text filter added later exclude
                        // each other. An empty or null inScoreSubjectName gets this status filter;
                        // a non-empty one gets the subject filter instead. The same rule holds in
                        // every case below.
                        if (string.IsNullOrEmpty(inScoreSubjectName))
                        {
                            _filterInfo = new FilterInfoCube();
                            _filterInfo.Column = -1;
                            _filterInfo.KnownColumn = (int)eVAnswerScoreDataCubeKnownColumns.evAnswerStatus;
                            _filterInfo.Values = new string[] { "0" };
                            _filterInfos.Add(_filterInfo);
                        }
                        // Four sort slots cover the three group columns plus evPhraseText. The
                        // array size must equal the number of slots assigned below, or the
                        // assignments index past its end. Each slot is filled by
                        // GenerateNewSortColumn before its fields are set.
                        _ques.SortColumns = new SortColumn[4];
                        _ques.SortColumns[0] = GenerateNewSortColumn();
                        _ques.SortColumns[1] = GenerateNewSortColumn();
                        _ques.SortColumns[2] = GenerateNewSortColumn();
                        _ques.SortColumns[3] = GenerateNewSortColumn();
                        _ques.SortColumns[0].KnownColumn = (int)eVAnswerScoreDataCubeKnownColumns.evQPhraseID;
                        _ques.SortColumns[0].SortAsc = true;
                        _ques.SortColumns[1].KnownColumn = (int)eVAnswerScoreDataCubeKnownColumns.evPhraseText;
                        _ques.SortColumns[1].SortAsc = true;
                        _ques.SortColumns[2].KnownColumn = (int)eVAnswerScoreDataCubeKnownColumns.evQuestionID;
                        _ques.SortColumns[2].SortAsc = true;
                        _ques.SortColumns[3].KnownColumn = (int)eVAnswerScoreDataCubeKnownColumns.evQuestionLanguageID;
                        _ques.SortColumns[3].SortAsc = true;
                        break;
                    // ChapterHierarchy groups by chapter instead of phrase. Its status filter uses
                    // the same value "0" as Category but also sets TakeNulls, which no other case
                    // does.
                    case eQuestionScoreRowGroupingType.ChapterHierarchy:
                        _ques.GroupByKnownCols = new int[] { (int)eVAnswerScoreDataCubeKnownColumns.evChapterID,
                            (int)eVAnswerScoreDataCubeKnownColumns.evQuestionID, (int)eVAnswerScoreDataCubeKnownColumns.evQuestionLanguageID};
                        if (string.IsNullOrEmpty(inScoreSubjectName))
                        {
                            _filterInfo = new FilterInfoCube();
                            _filterInfo.Column = -1;
                            _filterInfo.KnownColumn = (int)eVAnswerScoreDataCubeKnownColumns.evAnswerStatus;
                            _filterInfo.Values = new string[] { "0" };
                            _filterInfo.TakeNulls = true;
                            _filterInfos.Add(_filterInfo);
                        }
                        _ques.SortColumns = new SortColumn[4];
                        _ques.SortColumns[0] = GenerateNewSortColumn();
                        _ques.SortColumns[1] = GenerateNewSortColumn();
                        _ques.SortColumns[2] = GenerateNewSortColumn();
                        _ques.SortColumns[3] = GenerateNewSortColumn();
                        _ques.SortColumns[0].KnownColumn = (int)eVAnswerScoreDataCubeKnownColumns.evChapterID;
                        _ques.SortColumns[0].SortAsc = true;
                        _ques.SortColumns[1].KnownColumn = (int)eVAnswerScoreDataCubeKnownColumns.evPhraseText;
                        _ques.SortColumns[1].SortAsc = true;
                        _ques.SortColumns[2].KnownColumn = (int)eVAnswerScoreDataCubeKnownColumns.evQuestionID;
                        _ques.SortColumns[2].SortAsc = true;
                        _ques.SortColumns[3].KnownColumn = (int)eVAnswerScoreDataCubeKnownColumns.evQuestionLanguageID;
                        _ques.SortColumns[3].SortAsc = true;
                        break;
                    // ScoreAndChapterHierarchy groups by phrase, then chapter, then question and
                    // language. Five sort slots cover these four columns, with evPhraseText in
                    // third place.
                    case eQuestionScoreRowGroupingType.ScoreAndChapterHierarchy:
                        _ques.GroupByKnownCols = new int[] { (int)eVAnswerScoreDataCubeKnownColumns.evQPhraseID,
                            (int)eVAnswerScoreDataCubeKnownColumns.evChapterID , (int)eVAnswerScoreDataCubeKnownColumns.evQuestionID, 
                            (int)eVAnswerScoreDataCubeKnownColumns.evQuestionLanguageID };
                        if (string.IsNullOrEmpty(inScoreSubjectName))
                        {
                            _filterInfo = new FilterInfoCube();
                            _filterInfo.Column = -1;
                            _filterInfo.KnownColumn = (int)eVAnswerScoreDataCubeKnownColumns.evAnswerStatus;
                            _filterInfo.Values = new string[] { "0" };
                            _filterInfos.Add(_filterInfo);
                        }
                        _ques.SortColumns = new SortColumn[5];
                        _ques.SortColumns[0] = GenerateNewSortColumn();
                        _ques.SortColumns[1] = GenerateNewSortColumn();
                        _ques.SortColumns[2] = GenerateNewSortColumn();
                        _ques.SortColumns[3] = GenerateNewSortColumn();
                        _ques.SortColumns[4] = GenerateNewSortColumn();
                        _ques.SortColumns[0].KnownColumn = (int)eVAnswerScoreDataCubeKnownColumns.evQPhraseID;
                        _ques.SortColumns[0].SortAsc = true;
                        _ques.SortColumns[1].KnownColumn = (int)eVAnswerScoreDataCubeKnownColumns.evChapterID;
                        _ques.SortColumns[1].SortAsc = true;
                        _ques.SortColumns[2].KnownColumn = (int)eVAnswerScoreDataCubeKnownColumns.evPhraseText;
                        _ques.SortColumns[2].SortAsc = true;
                        _ques.SortColumns[3].KnownColumn = (int)eVAnswerScoreDataCubeKnownColumns.evQuestionID;
                        _ques.SortColumns[3].SortAsc = true;
                        _ques.SortColumns[4].KnownColumn = (int)eVAnswerScoreDataCubeKnownColumns.evQuestionLanguageID;
                        _ques.SortColumns[4].SortAsc = true;
                        break;
                    // ScoreAndSub groups by phrase, then subject. Unlike the first three cases,
                    // its answer-status filter uses the value "1".
                    case eQuestionScoreRowGroupingType.ScoreAndSub:
                        _ques.GroupByKnownCols = new int[] { (int)eVAnswerScoreDataCubeKnownColumns.evQPhraseID,
                            (int)eVAnswerScoreDataCubeKnownColumns.evSubjectID , (int)eVAnswerScoreDataCubeKnownColumns.evQuestionID, 
                            (int)eVAnswerScoreDataCubeKnownColumns.evQuestionLanguageID };
                        if (string.IsNullOrEmpty(inScoreSubjectName))
                        {
                            _filterInfo = new FilterInfoCube();
                            _filterInfo.Column = -1;
                            _filterInfo.KnownColumn = (int)eVAnswerScoreDataCubeKnownColumns.evAnswerStatus;
                            _filterInfo.Values = new string[] { "1" };
                            _filterInfos.Add(_filterInfo);
                        }
                        _ques.SortColumns = new SortColumn[5];
                        _ques.SortColumns[0] = GenerateNewSortColumn();
                        _ques.SortColumns[1] = GenerateNewSortColumn();
                        _ques.SortColumns[2] = GenerateNewSortColumn();
                        _ques.SortColumns[3] = GenerateNewSortColumn();
                        _ques.SortColumns[4] = GenerateNewSortColumn();
                        _ques.SortColumns[0].KnownColumn = (int)eVAnswerScoreDataCubeKnownColumns.evQPhraseID;
                        _ques.SortColumns[0].SortAsc = true;
                        _ques.SortColumns[1].KnownColumn = (int)eVAnswerScoreDataCubeKnownColumns.evSubjectID;
                        _ques.SortColumns[1].SortAsc = true;
                        _ques.SortColumns[2].KnownColumn = (int)eVAnswerScoreDataCubeKnownColumns.evPhraseText;
                        _ques.SortColumns[2].SortAsc = true;
                        _ques.SortColumns[3].KnownColumn = (int)eVAnswerScoreDataCubeKnownColumns.evQuestionID;
                        _ques.SortColumns[3].SortAsc = true;
                        _ques.SortColumns[4].KnownColumn = (int)eVAnswerScoreDataCubeKnownColumns.evQuestionLanguageID;
                        _ques.SortColumns[4].SortAsc = true;
                        break;
                     // SubAndScore uses the same four columns as ScoreAndSub with subject and
                     // phrase swapped, so subject becomes the outer grouping. Its status value is
                     // also "1".
                     case eQuestionScoreRowGroupingType.SubAndScore:
                        _ques.GroupByKnownCols = new int[] { (int)eVAnswerScoreDataCubeKnownColumns.evSubjectID, (int)eVAnswerScoreDataCubeKnownColumns.evQPhraseID,
                            (int)eVAnswerScoreDataCubeKnownColumns.evQuestionID, (int)eVAnswerScoreDataCubeKnownColumns.evQuestionLanguageID };
                        if (string.IsNullOrEmpty(inScoreSubjectName))
                        {
                            _filterInfo = new FilterInfoCube();
                            _filterInfo.Column = -1;
                            _filterInfo.KnownColumn = (int)eVAnswerScoreDataCubeKnownColumns.evAnswerStatus;
                            _filterInfo.Values = new string[] { "1" };
                            _filterInfos.Add(_filterInfo);
                        }
                        _ques.SortColumns = new SortColumn[5];
                        _ques.SortColumns[0] = GenerateNewSortColumn();
                        _ques.SortColumns[1] = GenerateNewSortColumn();
                        _ques.SortColumns[2] = GenerateNewSortColumn();
                        _ques.SortColumns[3] = GenerateNewSortColumn();
                        _ques.SortColumns[4] = GenerateNewSortColumn();
                        _ques.SortColumns[0].KnownColumn = (int)eVAnswerScoreDataCubeKnownColumns.evSubjectID;
                        _ques.SortColumns[0].SortAsc = true;
                        _ques.SortColumns[1].KnownColumn = (int)eVAnswerScoreDataCubeKnownColumns.evQPhraseID;
                        _ques.SortColumns[1].SortAsc = true;
                        _ques.SortColumns[2].KnownColumn = (int)eVAnswerScoreDataCubeKnownColumns.evPhraseText;
                        _ques.SortColumns[2].SortAsc = true;
                        _ques.SortColumns[3].KnownColumn = (int)eVAnswerScoreDataCubeKnownColumns.evQuestionID;
                        _ques.SortColumns[3].SortAsc = true;
                        _ques.SortColumns[4].KnownColumn = (int)eVAnswerScoreDataCubeKnownColumns.evQuestionLanguageID;
                        _ques.SortColumns[4].SortAsc = true;
                        break;
                }
                

                // Each expression below aggregates one known column into a result column named by
                // the enum member's ToString, so output column names follow the enum names. Most
                // columns take max, which gives one value per group; for example, a group holding
                // score types "A" and "B" yields "B".
                _expressionDef = new ExpressionDef();
                _expressionDef.ColumnName = eVAnswerScoreDataCubeKnownColumns.evScoreType.ToString();
                _expressionDef.ExpFormat = "max({0})";
                _expressionDef.ExpParts = new ExpresionColumn[] { new ExpresionColumn() };
                _expressionDef.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                _expressionDef.ExpParts[0].ColumnIdx = (int)eVAnswerScoreDataCubeKnownColumns.evScoreType;
                _expressions.Add(_expressionDef);
                // Category is the only grouping whose result omits the evChapterText column. The
                // other four cases include it as max per group, including the two subject
                // groupings that do not group by chapter.
                if (inGroupingType != eQuestionScoreRowGroupingType.Category)
                {
                    _expressionDef = new ExpressionDef();
                    _expressionDef.ColumnName = eVAnswerScoreDataCubeKnownColumns.evChapterText.ToString();
                    _expressionDef.ExpFormat = "max({0})";
                    _expressionDef.ExpParts = new ExpresionColumn[] { new ExpresionColumn() };
                    _expressionDef.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                    _expressionDef.ExpParts[0].ColumnIdx = (int)eVAnswerScoreDataCubeKnownColumns.evChapterText;
                    _expressions.Add(_expressionDef);
                }

                

                _expressionDef = new ExpressionDef();
                _expressionDef.ColumnName = eVAnswerScoreDataCubeKnownColumns.evVideoTime.ToString();
                _expressionDef.ExpFormat = "max({0})";
                _expressionDef.ExpParts = new ExpresionColumn[] { new ExpresionColumn() };
                _expressionDef.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                _expressionDef.ExpParts[0].ColumnIdx = (int)eVAnswerScoreDataCubeKnownColumns.evVideoTime;
                _expressions.Add(_expressionDef);

                _expressionDef = new ExpressionDef();
                _expressionDef.ColumnName = eVAnswerScoreDataCubeKnownColumns.evAnswerID.ToString();
                _expressionDef.ExpFormat = "max({0})";
                _expressionDef.ExpParts = new ExpresionColumn[] { new ExpresionColumn() };
                _expressionDef.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                _expressionDef.ExpParts[0].ColumnIdx = (int)eVAnswerScoreDataCubeKnownColumns.evAnswerID;
                _expressions.Add(_expressionDef);

                // Phrase text is the only descriptive column taken with min rather than max. For a
                // group whose rows hold "Alpha" and "Beta", it yields "Alpha".
                _expressionDef = new ExpressionDef();
                _expressionDef.ColumnName = eVAnswerScoreDataCubeKnownColumns.evPhraseText.ToString();
                _expressionDef.ExpFormat = "min({0})";
                _expressionDef.ExpParts = new ExpresionColumn[] { new ExpresionColumn() };
                _expressionDef.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                _expressionDef.ExpParts[0].ColumnIdx = (int)eVAnswerScoreDataCubeKnownColumns.evPhraseText;
                _expressions.Add(_expressionDef);

                _expressionDef = new ExpressionDef();
                _expressionDef.ColumnName = eVAnswerScoreDataCubeKnownColumns.evQuestionText.ToString();
                _expressionDef.ExpFormat = "max({0})";
                _expressionDef.ExpParts = new ExpresionColumn[] { new ExpresionColumn() };
                _expressionDef.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                _expressionDef.ExpParts[0].ColumnIdx = (int)eVAnswerScoreDataCubeKnownColumns.evQuestionText;
                _expressions.Add(_expressionDef);

                _expressionDef = new ExpressionDef();
                // When a group spans several executions, this returns the greatest execution date
                // value among them.
                _expressionDef.ColumnName = eVAnswerScoreDataCubeKnownColumns.evExecutionDate.ToString();
                _expressionDef.ExpFormat = "max({0})";
                _expressionDef.ExpParts = new ExpresionColumn[] { new ExpresionColumn() };
                _expressionDef.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                _expressionDef.ExpParts[0].ColumnIdx = (int)eVAnswerScoreDataCubeKnownColumns.evExecutionDate;
                _expressions.Add(_expressionDef);

                _expressionDef = new ExpressionDef();
                _expressionDef.ColumnName = eVAnswerScoreDataCubeKnownColumns.evLocationName.ToString();
                _expressionDef.ExpFormat = "max({0})";
                _expressionDef.ExpParts = new ExpresionColumn[] { new ExpresionColumn() };
                _expressionDef.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                _expressionDef.ExpParts[0].ColumnIdx = (int)eVAnswerScoreDataCubeKnownColumns.evLocationName;
                _expressions.Add(_expressionDef);

                _expressionDef = new ExpressionDef();
                _expressionDef.ColumnName = eVAnswerScoreDataCubeKnownColumns.evSubjectText.ToString();
                _expressionDef.ExpFormat = "max({0})";
                _expressionDef.ExpParts = new ExpresionColumn[] { new ExpresionColumn() };
                _expressionDef.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                _expressionDef.ExpParts[0].ColumnIdx = (int)eVAnswerScoreDataCubeKnownColumns.evSubjectText;
                _expressions.Add(_expressionDef);

                // Group item columns are appended only when the item exists and reports HasValue.
                // Each property counts on its own: a hierarchy index below 0, or an empty custom
                // field or group name, adds nothing. Each one that is set becomes a one-element
                // array on the descriptor.
                if (inGroupItem != null && inGroupItem.HasValue)
                {
                    if (inGroupItem.GroupByHierarchy > -1)
                        _ques.GroupByHierarchyCols = new int[] { inGroupItem.GroupByHierarchy };
                    if (!string.IsNullOrEmpty(inGroupItem.GroupByCustomField))
                        _ques.GroupByCustomFields = new string[] { inGroupItem.GroupByCustomField };
                    if (!string.IsNullOrEmpty(inGroupItem.GroupByCustomFieldGroup))
                        _ques.GroupByCustomFieldGroups = new string[] { inGroupItem.GroupByCustomFieldGroup };
                }

                // This filter is added unconditionally and restricts evVideoMode to the value "1".
                _filterInfo = new FilterInfoCube();
                _filterInfo.Column = -1;
                _filterInfo.KnownColumn = (int)eVAnswerScoreDataCubeKnownColumns.evVideoMode;
                _filterInfo.Values = new string[] { "1" };
                _filterInfos.Add(_filterInfo);

                // This filter targets evScore from the SOAnswerDataCube columns enum rather than a
                // score-cube known column. It is marked as a measurement with IgnoreNulls and
                // lists no specific values.
                _filterInfo = new FilterInfoCube();
                _filterInfo.Column = (int)eSOAnswerDataCubeColumns.evScore;
                _filterInfo.IsMeasurement = true;
                _filterInfo.IgnoreNulls = true;
                _filterInfo.Values = new string[] { };
                _filterInfos.Add(_filterInfo);

                // The score name and subject filters are added only for non-empty strings, and
                // each one matches its column against exactly that single value.
                if (!string.IsNullOrEmpty(inScoreName))
                {
                    _filterInfo = new FilterInfoCube();
                    _filterInfo.Column = -1;
                    _filterInfo.KnownColumn = (int)eVAnswerScoreDataCubeKnownColumns.evScoreType;
                    _filterInfo.Values = new string[] { inScoreName };
                    _filterInfos.Add(_filterInfo);
                }
                
                if (!string.IsNullOrEmpty(inScoreSubjectName))
                {
                    _filterInfo = new FilterInfoCube();
                    _filterInfo.Column = -1;
                    _filterInfo.KnownColumn = (int)eVAnswerScoreDataCubeKnownColumns.evSubjectText;
                    _filterInfo.Values = new string[] { inScoreSubjectName };
                    _filterInfos.Add(_filterInfo);
                }
                
                // From here on the filter set is fixed. The Percent expression below goes only
                // into the expression list, which is copied separately.
                _ques.FilterInfos = _filterInfos.ToArray();

                // Percent is always the last expression. It divides the group's sum of
                // DividingValue by its sum of DividerValue, converting both sums to float first so
                // the ratio keeps its fraction; for example, sums 3 and 4 give 0.75.
                _expressionDef = new ExpressionDef();
                _expressionDef.ColumnName = eSOAnswerDataCubeKnownColumnsEx.Percent.ToString();
                _expressionDef.ExpFormat = "convert(float, sum({0})) / convert(float, sum({1}))";
                _expressionDef.ExpParts = new ExpresionColumn[] { new ExpresionColumn(), new ExpresionColumn() };
                _expressionDef.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                _expressionDef.ExpParts[0].ColumnIdx = (int)eSOAnswerDataCubeKnownColumnsEx.DividingValue;
                _expressionDef.ExpParts[1].ColumnType = eExpressionColumnType.eKnown;
                _expressionDef.ExpParts[1].ColumnIdx = (int)eSOAnswerDataCubeKnownColumnsEx.DividerValue;
                _expressions.Add(_expressionDef);

                _ques.Expressions = _expressions.ToArray();

                // The finished descriptor is handed to inParams with the Execution result kind
                // before it is sent. A null inParams throws here and lands in the catch, so the
                // method returns null with the exception text in outError.
                inParams.SetQuery(_ques,
                    (int)eGeneralSearchParamsResults.Execution, false);

                // Hierarchy filters are attached only when supplied; a null array leaves the
                // descriptor's existing value in place.
                if (inHierarchySearchParams != null)
                    _ques.FilerHierarchies = inHierarchySearchParams;

                // The service sets outError itself. The result is used only when the DataSet holds
                // exactly one table; otherwise toReturn stays null and outResultCount stays -1.
                DataSet _answers = mProvider.SOMainService.GetSimpleGroupDataQuery(_ques, out outError);
                if (_answers != null && _answers.Tables.Count == 1)
                {
                    toReturn = _answers.Tables[0];
                    // Clearing the DataSet's tables detaches the returned table. A DataTable can
                    // belong to only one DataSet at a time, and this keeps it free to be added to
                    // another one.
                    _answers.Tables.Clear();

                    FixAnswerTable(toReturn);

                    // The count comes from a separate call using the same project, search params
                    // and hierarchy filters. That call writes outError again, so after a
                    // successful query outError reflects this second call.
                    outResultCount = DoGetProjectExecutionCount(inProjectID, inParams, inHierarchySearchParams,
                        null, out outError);
                    // AcceptChanges commits any row edits made by FixAnswerTable, so the returned
                    // rows carry an unchanged row state.
                    toReturn.AcceptChanges();
                    // The table receives this fixed name whichever grouping type was used.
                    toReturn.TableName = "SubjectGoodAnswerData";
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from the service or the count call, is reported as
                // its full ToString text. toReturn keeps whatever it held at that point, so a
                // failure after the table was assigned still returns that table.
                outError = ex.ToString();
            }
            return toReturn;
        }
        
    }
}
