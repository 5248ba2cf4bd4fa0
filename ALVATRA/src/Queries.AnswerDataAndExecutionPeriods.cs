/*
 * Builds report tables for a project by filling query descriptors, sending them to
 * mProvider.SOMainService and reshaping the returned DataSets. Answer data comes back as one row
 * per subject and question; FlipAnswerTable pivots it into one row per subject with one column per
 * question, using StartRow and FinishRow. It either creates a new table or fills the rows of an
 * execution summary table. Several public GetProjectExcutionPeriods overloads turn their filter
 * arguments into FilterHierarchy arrays and all call DoGetProjectExcutionPeriods, which adds a
 * computed total column and picks the series and table-break columns. Most query methods catch
 * exceptions into their error out parameter, and each detaches its result table from its DataSet
 * before returning it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SOServices.Services.SOMain;
using System.Data;
namespace ALVATRA
{
    public partial class Queries
    {
        #region Queries
        /// <summary>
        /// Returns all answers of a project as one row per subject, optionally joined to execution
        /// summary data. It returns null when the service does not answer with exactly one table or
        /// when an exception is caught; outError then carries the reason.
        /// </summary>
        private DataTable DoGetAllProjectAnswerData(Guid inProjectID, GeneralSearchParams inParams, FilterHierarchy[] inHierarchySearchParams, bool inOnlyQuestionsWithText, bool inAttachExecutionData,
                                            string inFilterByQuestionShortID, string inFilterByQuestionCategory, string inFilterByAnswerValue, bool inUseChapterInName, int inMaxAnsLength,
                                            out string outError)
        {
            DataTable aResDataTable = null;

            try
            {
                SimpleQueryDescriptor aQuery = new SimpleQueryDescriptor();
                aQuery.ProjectID = inProjectID;
                aQuery.CubeType = eCubeType.AnswerDataCube;
                aQuery.ShouldTranslate = false;
                aQuery.NoMeasurements = true;
                aQuery.SortAsc = true;

                List<FilterInfoCube> aFilterCols = new List<FilterInfoCube>();
                FilterInfoCube aColFilter = null;

                #region sorting
                // The answer rows must come back grouped by LocationID. FlipAnswerTable starts a
                // new output row each time the subject changes, so unsorted input would split one
                // subject over several rows.
                aQuery.SortColumns = new SortColumn[] { GenerateNewSortColumn() };
                aQuery.SortColumns[0].KnownColumn = (int)eAnswerDataCubeKnownColumns.LocationID;
                aQuery.SortColumns[0].SortAsc = false;
                aQuery.SortByColumn = (int)eAnswerDataCubeKnownColumns.LocationID;
                #endregion

                // FlipAnswerTable looks these columns up by their enum names, so renaming or
                // dropping LocationID, ShortQuestionID or QuestionChapter breaks the pivot.
                aQuery.BasicDimensionColumns = new int[] { 
                                                    (int)eAnswerDataCubeKnownColumns.LocationID, 
                                                    (int)eAnswerDataCubeKnownColumns.ShortQuestionID,
                                                    (int)eAnswerDataCubeKnownColumns.QuestionChapter,
                                                    (int)eAnswerDataCubeKnownColumns.QuestionType,
                                                    (int)eAnswerDataCubeKnownColumns.FullGlobalAnswer,
                                                    (int)eAnswerDataCubeKnownColumns.Answer
                                                };
                DataSet aRes;
                SOQuestionEx[] aAllQuestions;

                // "$-1$" counts as "no filter" just like null or empty. The self-join is built
                // only when both a question ID and an answer value are given.
                if (!string.IsNullOrEmpty(inFilterByQuestionShortID) && inFilterByQuestionShortID != "$-1$" && !string.IsNullOrEmpty(inFilterByAnswerValue) && inFilterByAnswerValue != "$-1$")
                {
                    // The cube is joined to itself on LocationID. The match values are applied to
                    // the second copy (IsFirstCube false), and all output columns come from the
                    // first copy. The result keeps every answer of the locations that gave the
                    // chosen answer to the chosen question.
                    aQuery.UseQuerySourceSelfJoin = true;
                    aQuery.QuerySourceSelfJoin = new QuerySourceSelfJoin();
                    aQuery.QuerySourceSelfJoin.TakeAllColumnsFromFirstCube = true;
                    aQuery.QuerySourceSelfJoin.EqualKnownColumns = new int[] { (int)eAnswerDataCubeKnownColumns.LocationID };
                    // The array is sized exactly to the number of conditions, 2 without a category
                    // and 3 with one, so no slot is left null.
                    if (string.IsNullOrEmpty(inFilterByQuestionCategory))
                        aQuery.QuerySourceSelfJoin.JoinInfoValues = new QueryJoinColumnValue[2];
                    else
                        aQuery.QuerySourceSelfJoin.JoinInfoValues = new QueryJoinColumnValue[3];
                    aQuery.QuerySourceSelfJoin.JoinInfoValues[0] = new QueryJoinColumnValue();
                    aQuery.QuerySourceSelfJoin.JoinInfoValues[0].KnownColumn = (int)eAnswerDataCubeKnownColumns.ShortQuestionID;
                    aQuery.QuerySourceSelfJoin.JoinInfoValues[0].IsFirstCube = false;
                    aQuery.QuerySourceSelfJoin.JoinInfoValues[0].Value = inFilterByQuestionShortID;

                    aQuery.QuerySourceSelfJoin.JoinInfoValues[1] = new QueryJoinColumnValue();
                    aQuery.QuerySourceSelfJoin.JoinInfoValues[1].KnownColumn = (int)eAnswerDataCubeKnownColumns.FullGlobalAnswer;
                    aQuery.QuerySourceSelfJoin.JoinInfoValues[1].IsFirstCube = false;
                    aQuery.QuerySourceSelfJoin.JoinInfoValues[1].Value = inFilterByAnswerValue;

                    if (!string.IsNullOrEmpty(inFilterByQuestionCategory))
                    {
                        aQuery.QuerySourceSelfJoin.JoinInfoValues[2] = new QueryJoinColumnValue();
                        aQuery.QuerySourceSelfJoin.JoinInfoValues[2].KnownColumn = (int)eAnswerDataCubeKnownColumns.QuestionChapter;
                        aQuery.QuerySourceSelfJoin.JoinInfoValues[2].IsFirstCube = false;
                        aQuery.QuerySourceSelfJoin.JoinInfoValues[2].Value = inFilterByQuestionCategory;
                    }
                    // An empty select list means no extra columns are taken from the joined copy.
                    aQuery.QuerySourceSelfJoin.SelectColumns = new QueryJoinSelectColumn[0];
                }

                //rows not deleted

                aColFilter = new FilterInfoCube();
                // Column -1 makes the filter use KnownColumn. With UseMask and IsNot, rows whose
                // ExecutionMask has the RowIsDeleted bit set are excluded.
                aColFilter.Column = -1;
                aColFilter.KnownColumn = (int)eAnswerDataCubeKnownColumns.ExecutionMask;
                aColFilter.Mask = (byte)eExecutionMask.RowIsDeleted;
                aColFilter.IsNot = true;
                aColFilter.UseMask = true;
                aFilterCols.Add(aColFilter);

                if (inOnlyQuestionsWithText)
                {
                    // Without IsNot, this mask filter keeps only rows whose ExecutionMask has the
                    // TextQuestionAnswer bit set.
                    aColFilter = new FilterInfoCube();
                    aColFilter.Column = -1;
                    aColFilter.KnownColumn = (int)eAnswerDataCubeKnownColumns.ExecutionMask;
                    aColFilter.Mask = (byte)eExecutionMask.TextQuestionAnswer;
                    aColFilter.UseMask = true;
                    aFilterCols.Add(aColFilter);
                }

                aQuery.FilterInfos = aFilterCols.ToArray();
                inParams.SetQuery(aQuery, (int)eSOReportInterval.Project, false);
                if (inHierarchySearchParams != null)
                {
                    aQuery.FilerHierarchies = inHierarchySearchParams;
                }

                aRes = mProvider.SOMainService.GetSimpleDataQuery(aQuery, out outError);

                // Only a single-table result is used. Any other shape leaves aResDataTable null.
                if (aRes != null && aRes.Tables.Count == 1)
                {
                    aResDataTable = aRes.Tables[0];
                    // A DataTable can belong to only one DataSet. Clearing the tables frees this
                    // one so it can be renamed and added to another DataSet by the caller.
                    aRes.Tables.Clear();

                    // outError is overwritten here and by the execution summary calls below, so it
                    // ends up holding the error of the last call made.
                    aAllQuestions = GetProjectExtendedQuestionsInfoForAllQuestoins(inProjectID, inParams, inOnlyQuestionsWithText, null, out outError);
                    // FixAnswerTable runs on the raw table before the pivot. FlipAnswerTable then
                    // reads the FixedValue column by name from this table.
                    FixAnswerTable(aResDataTable);
                    DataTable aExecData = null;
                    if (inAttachExecutionData)
                    {
                        // The execution summary is restricted with the same question and answer
                        // filter. Its rows should then cover the same subjects as the self-joined
                        // answer data.
                        if (!string.IsNullOrEmpty(inFilterByQuestionShortID) && inFilterByQuestionShortID != "$-1$" && !string.IsNullOrEmpty(inFilterByAnswerValue) && inFilterByAnswerValue != "$-1$")
                        {
                            aExecData = GetProjectExecutionSummaryByQuestionAnswers(inProjectID, inParams, inHierarchySearchParams, null, FilterByQuestions.AddSingle(inFilterByQuestionShortID, string.Empty, inFilterByQuestionCategory, new string[] { inFilterByAnswerValue }, null, -1, null), out outError);
                        }
                        else
                        {
                            aExecData = GetProjectExecutionSummary(inProjectID, inParams, inHierarchySearchParams, null, null, out outError);
                        }
                    }
                    // When aExecData is null, FlipAnswerTable builds a fresh table. Otherwise it
                    // appends the question columns to the execution table and fills them in.
                    aResDataTable = FlipAnswerTable(aExecData, aResDataTable, aAllQuestions, inUseChapterInName, inMaxAnsLength);
                    // AcceptChanges marks the pivoted rows as unchanged, so the table carries no
                    // pending row states.
                    aResDataTable.AcceptChanges();
                    aResDataTable.TableName = "AllAnswerData";
                }

            }
            catch (Exception aExc)
            {
                outError = aExc.ToString();
            }

            return aResDataTable;
        }

        /// <summary>
        /// Pivots answer rows into one row per subject with one string column per question. For
        /// example, questions Q1 in chapter A and Q2 in chapter B, with rows (7,Q1,A,"yes"),
        /// (7,Q2,B,"x~y") and (5,Q1,A,"no"), give row 7 = ["yes","x,y"] if Q2 is multi-select, and
        /// row 5 = ["no",null]. inMaxLength -1 turns off truncation.
        /// </summary>
        private DataTable FlipAnswerTable(DataTable ioMergeTable, DataTable inAnswerDataTable, SOQuestionEx[] inQuestions, bool inUseChapter, int inMaxLength)
        {
            // In merge mode, ioMergeTable is changed in place and returned. It must already hold
            // an int "SubjectID" column, because StartRow reads that column on every row.
            bool aMergeTable = (ioMergeTable != null);
            DataTable aResTable = aMergeTable ? ioMergeTable : new DataTable();
            Dictionary<string, int> aQuestionIdx = new Dictionary<string, int>();
            Dictionary<int, bool> aIdxSplitItems = new Dictionary<int, bool>();
            string aQuestionShortIDChapter;
            int aColIdx;

            if (!aMergeTable)
            {
                aResTable.Columns.Add("SubjectID", typeof(Int32));
            }
            int aSubjectIDCol = aResTable.Columns.IndexOf("SubjectID");

            int aCount = 0;
            DataColumn aNewCol;
            foreach (SOQuestionEx aQuestion in inQuestions)
            {
                // The key joins question ID and full chapter. The same ID in two chapters gets two
                // columns, and a repeated ID and chapter pair gets only its first column.
                aQuestionShortIDChapter = aQuestion.ID + "@_@" + aQuestion.FullChapter;
                if (!aQuestionIdx.ContainsKey(aQuestionShortIDChapter))
                {
                    // Column names are synthetic and the question text goes into Caption. Traced:
                    // in a new table SubjectID is ordinal 0, so "$Q$0" lands at ordinal 1 and
                    // aCount becomes 1, then "$Q$1" lands at ordinal 2. In a merge table with 5
                    // columns the names run $Q$0, $Q$5, $Q$6.
                    aNewCol = aResTable.Columns.Add("$Q$" + aCount.ToString(), typeof(string));
                    aColIdx = aNewCol.Ordinal;
                    aCount = aColIdx;
                    // Multi-select and rating answers store several items joined by '~'. These
                    // columns are marked so the fill loop turns the separators into commas.
                    if (aQuestion.Type == eSOQuestionType.MultiSelect || aQuestion.Type == eSOQuestionType.Rating)
                        aIdxSplitItems.Add(aColIdx, true);
                    if (inUseChapter && !string.IsNullOrEmpty(aQuestion.FullChapterForDisplay))
                        aNewCol.Caption = aQuestion.FullChapterForDisplay + " - " + aQuestion.Text;
                    else
                        aNewCol.Caption = aQuestion.Text;
                    aQuestionIdx.Add(aQuestionShortIDChapter, aColIdx);
                }
            }

            int aCurrSubjectID = -1;
            // Source columns are found by name. FixedValue is looked up by the
            // eSOAnswerDataCubeKnownColumnsEx name, not by one of the six requested dimension
            // columns.
            int aDataSubjectCol = inAnswerDataTable.Columns.IndexOf(eAnswerDataCubeKnownColumns.LocationID.ToString());
            int aDataChapterCol = inAnswerDataTable.Columns.IndexOf(eAnswerDataCubeKnownColumns.QuestionChapter.ToString());
            int aDataShortQuestionIDCol = inAnswerDataTable.Columns.IndexOf(eAnswerDataCubeKnownColumns.ShortQuestionID.ToString());
            int aDataValueCol = inAnswerDataTable.Columns.IndexOf(eSOAnswerDataCubeKnownColumnsEx.FixedValue.ToString());

            int aDataCurrIdx = 0;
            DataRow aCurrRow;
            object[] aCurrArray = null;
            aResTable.BeginLoadData(); //load data optimisation

            // With an empty answer table the subject ID stays -1. In new-table mode this still
            // adds one row with SubjectID -1 and empty question cells. In merge mode no row with
            // -1 is normally found, so nothing is written.
            if (inAnswerDataTable.Rows.Count > 0)// sometimes the data table can really be empty..
                 aCurrSubjectID = (int)inAnswerDataTable.Rows[0][aDataSubjectCol];
            else
                aCurrSubjectID = -1;

            // The first row is opened before the loop, so the loop only needs to close and reopen
            // rows when the subject changes.
            aCurrRow = StartRow(aMergeTable, aResTable, aCurrSubjectID, aSubjectIDCol, ref aDataCurrIdx, out aCurrArray);

            string aCurrShortIDChapter;
            string aCurrAnswer;
            foreach (DataRow aAnsRow in inAnswerDataTable.Rows)
            {
                // A change of subject ID ends the current row. This is why the input must be
                // grouped by LocationID.
                if (aCurrSubjectID != (int)aAnsRow[aDataSubjectCol])
                {
                    FinishRow(aMergeTable, aResTable, aCurrRow, aCurrArray);
                    aCurrSubjectID = (int)aAnsRow[aDataSubjectCol];
                    aCurrRow = StartRow(aMergeTable, aResTable, aCurrSubjectID, aSubjectIDCol, ref aDataCurrIdx, out aCurrArray);
                }
                // aCurrRow is null only in merge mode, when StartRow found no execution row for
                // this subject. That subject's answers are then dropped.
                if (aCurrRow != null)
                {
                    // Despite the variable names, aCurrAnswer holds the chapter and
                    // aCurrShortIDChapter holds the question ID. The key below rebuilds them in
                    // the same ID@_@chapter order as above.
                    aCurrAnswer = (string)aAnsRow[aDataChapterCol];
                    aCurrShortIDChapter = (string)aAnsRow[aDataShortQuestionIDCol];

                    // Answers to questions missing from inQuestions have no column and are
                    // skipped.
                    if (aQuestionIdx.TryGetValue(aCurrShortIDChapter + "@_@" + aCurrAnswer, out aColIdx))
                    {
                        bool aSplitValues = false;
                        // TryGetValue leaves aSplitValues false for columns that were not marked
                        // as split.
                        aIdxSplitItems.TryGetValue(aColIdx, out aSplitValues);
                        if (aSplitValues)
                            aCurrArray[aColIdx] = aAnsRow[aDataValueCol].ToString().Replace('~', ',');
                        else
                            aCurrArray[aColIdx] = aAnsRow[aDataValueCol];
                        // The length test uses the raw value, but the cut applies to the stored
                        // value, after any '~' to ',' replacement. Example: with inMaxLength 10, a
                        // 25-character answer becomes its first 10 characters plus "...", 13
                        // characters in all.
                        if (inMaxLength != -1 && aAnsRow[aDataValueCol].GetType() == typeof(string) && aAnsRow[aDataValueCol].ToString().Length > inMaxLength)
                            aCurrArray[aColIdx] = aCurrArray[aColIdx].ToString().Substring(0, inMaxLength) + "...";
                    }
                }
            }

            // The loop only closes a row when the subject changes, so the last subject's row must
            // be closed here.
            FinishRow(aMergeTable, aResTable, aCurrRow, aCurrArray);

            // EndLoadData ends the load mode begun by BeginLoadData before the rows are read.
            aResTable.EndLoadData();
            return aResTable;
        }

        /// <summary>
        /// Writes the edited value array back to the row. In merge mode the row is already in the
        /// table and a null row (subject not found) is skipped. In new-table mode the row is also
        /// added to the table.
        /// </summary>
        private void FinishRow(bool inMerge, DataTable inTable, DataRow inRow, object[] inArray)
        {
            if (inMerge)
            {
                if (inRow != null)
                {
                    inRow.ItemArray = inArray;
                }
            }
            else
            {
                inRow.ItemArray = inArray;
                inTable.Rows.Add(inRow);
            }
        }

        /// <summary>
        /// Gets the row for one subject and a working copy of its values. Edits to outArray reach
        /// the row only when FinishRow assigns them back. In merge mode the search goes forward
        /// from ioCurrIdx and never back, so the answer data must list subjects in the same order
        /// as the merge table. A subject that is not found moves ioCurrIdx to the end, and every
        /// later subject is then missed too.
        /// </summary>
        private DataRow StartRow(bool inMerge, DataTable inTable, int inSubjectID, int inTableSubjectIDCol, ref int ioCurrIdx, out object[] outArray)
        {
            DataRow aRes = null;
            outArray = null;
            if (inMerge)
            {
                for (; aRes == null && ioCurrIdx < inTable.Rows.Count; ioCurrIdx++)
                {
                    if ((int)inTable.Rows[ioCurrIdx][inTableSubjectIDCol] == inSubjectID)
                    {
                        aRes = inTable.Rows[ioCurrIdx];
                        outArray = aRes.ItemArray;
                    }
                }
            }
            else
            {
                aRes = inTable.NewRow();
                outArray = aRes.ItemArray;
                // A new row gets its SubjectID only through the array, which FinishRow copies into
                // the row.
                outArray[inTableSubjectIDCol] = inSubjectID;
            }

            return aRes;
        }

        /// <summary>
        /// The hierarchy column data is turned into value items and then into a hierarchy filter.
        /// Location ID -1 means no single-location filter.
        /// </summary>
        public DataTable GetProjectExcutionPeriods(Guid inProjectID, GeneralSearchParams inParams, eSOReportInterval inInterval, GroupItem inGroupItem, SOHieararchyColumnData[] inFilter, bool inBasedOnHierarchy,
                                           out string outSeriesNameColumn, out string outTransSeriesNameColumn,
                                           out string outTableBreakColumn, out string outTransTableBreakColumn, out int outPeriodCount, out string outError)
        {
            SOHieararchyValueItemQuery[] aItems = SOHieararchyValueItemQuery.CreateArray(inFilter);
            return DoGetProjectExcutionPeriods(inProjectID, inParams, inInterval, inGroupItem, SOHieararchyValueItemQuery.CreateFilter(aItems), -1, inBasedOnHierarchy,
                                           out outSeriesNameColumn, out outTransSeriesNameColumn,
                                           out outTableBreakColumn, out outTransTableBreakColumn, out outPeriodCount, out outError);
        }

        /// <summary>
        /// Same as above, for callers that already hold value items.
        /// </summary>
        public DataTable GetProjectExcutionPeriods(Guid inProjectID, GeneralSearchParams inParams, eSOReportInterval inInterval, GroupItem inGroupItem, SOHieararchyValueItemQuery[] inFilter, bool inBasedOnHierarchy,
                                           out string outSeriesNameColumn, out string outTransSeriesNameColumn,
                                           out string outTableBreakColumn, out string outTransTableBreakColumn, out int outPeriodCount, out string outError)
        {
            return DoGetProjectExcutionPeriods(inProjectID, inParams, inInterval, inGroupItem, SOHieararchyValueItemQuery.CreateFilter(inFilter), -1, inBasedOnHierarchy,
                                          out outSeriesNameColumn, out outTransSeriesNameColumn,
                                          out outTableBreakColumn, out outTransTableBreakColumn, out outPeriodCount, out outError);
        }

        /// <summary>
        /// Grouping comes from the search tree when one is given: by its first child's
        /// HierarchyItemID, or no grouping when it has no children. Otherwise grouping uses the
        /// first item of inHierarchy, which must then contain at least one item. Only the search
        /// tree produces a hierarchy filter.
        /// </summary>
        public DataTable GetProjectExcutionPeriods(Guid inProjectID, GeneralSearchParams inParams, eSOReportInterval inInterval, SOHierarchy inHierarchy, SOLocationHierarchyDataItem inHierarchySearchParams,
                                                   bool inBasedOnHierarchy, out string outSeriesNameColumn, out string outTransSeriesNameColumn,
                                           out string outTableBreakColumn, out string outTransTableBreakColumn, out int outPeriodCount, out string outError)
        {
            GroupItem aGI = null;
            if (inHierarchySearchParams != null)
            {
                if (inHierarchySearchParams.Childrens.Length > 0)
                {
                    aGI = new GroupItem();
                    aGI.GroupByHierarchy = inHierarchySearchParams.Childrens[0].HierarchyItemID;
                }
            }
            else if (inHierarchy != null)
            {
                aGI = new GroupItem();
                aGI.GroupByHierarchy = inHierarchy.Items[0].ID;
            }
            FilterHierarchy[] aHierarchyFilter = inHierarchySearchParams != null ? SOLocationHierarchyDataItem.BuildHierarchyFilter(inHierarchySearchParams, out outError) : null;
            return DoGetProjectExcutionPeriods(inProjectID, inParams, inInterval, aGI, aHierarchyFilter, -1, inBasedOnHierarchy,
                              out outSeriesNameColumn, out outTransSeriesNameColumn,
                              out outTableBreakColumn, out outTransTableBreakColumn, out outPeriodCount, out outError);
        }

        /// <summary>
        /// Limits the periods to one location. inBasedOnHierarchy is passed as true, so the series
        /// and table-break columns are never swapped.
        /// </summary>
        public DataTable GetProjectExcutionPeriodsForLocation(Guid inProjectID, GeneralSearchParams inParams, eSOReportInterval inInterval, int inLocationID,
                                           out string outSeriesNameColumn, out string outTransSeriesNameColumn,
                                           out string outTableBreakColumn, out string outTransTableBreakColumn, out int outPeriodCount, out string outError)
        {
            return DoGetProjectExcutionPeriods(inProjectID, inParams, inInterval, null, null, inLocationID, true,
                                          out outSeriesNameColumn, out outTransSeriesNameColumn,
                                          out outTableBreakColumn, out outTransTableBreakColumn, out outPeriodCount, out outError);
        }

        /// <summary>
        /// Runs an execution cube query grouped by period, hierarchy level or custom field, and
        /// returns it as "ExecData" with a computed P_T_CNT total column. It also reports which
        /// columns hold the series and the table break, and how many periods the interval covers.
        /// </summary>
        private DataTable DoGetProjectExcutionPeriods(Guid inProjectID, GeneralSearchParams inParams, eSOReportInterval inInterval, GroupItem inGroupItem, FilterHierarchy[] inHierarchySearchParams, int inLocationID, bool inBasedOnHierarchy,
                                           out string outSeriesNameColumn, out string outTransSeriesNameColumn,
                                           out string outTableBreakColumn, out string outTransTableBreakColumn, out int outPeriodCount, out string outError)
        {
            DataTable aGroupedResult = null;
            // All out values get defaults first, so callers see empty names and a period count of
            // -1 if the query fails or throws.
            outTransTableBreakColumn = outTransSeriesNameColumn = outSeriesNameColumn = outTableBreakColumn = outError = string.Empty;
            outPeriodCount = -1;
            try
            {
                bool aHasGroupingColumn = (inGroupItem != null && inGroupItem.HasValue);
                QueryDescriptor aQuery = new QueryDescriptor();
                int aPeriodCount;
                // SetQuery fills the period setup for the interval and gives the number of
                // periods. That count later fixes how many P_n_CNT columns are summed.
                inParams.SetQuery(inInterval, aQuery, out aPeriodCount);
                outPeriodCount = aPeriodCount;
                aQuery.ProjectID = inProjectID;

                aQuery.AddRowCount = false;
                aQuery.CubeType = eCubeType.ExecutionCube;
                aQuery.ShouldTranslate = false;
                aQuery.FixedPeriodColumnNames = true;
                // Inline totals are asked for only when there is a grouping column.
                aQuery.IncludeInlineTotals = aHasGroupingColumn;
                aQuery.GroupByCols = new int[0];
                // AdditionalColumns is indexed by eQueryAdditionalColumns values, and only the
                // Percent entry is turned on.
                aQuery.AdditionalColumns = new bool[7];
                aQuery.AdditionalColumns[(int)eQueryAdditionalColumns.Percent] = true;

                if (aHasGroupingColumn)
                {
                    // A hierarchy level above -1 takes priority over a custom field. Grouped
                    // results are translated.
                    if (inGroupItem.GroupByHierarchy > -1)
                    {
                        aQuery.MainColHierarchy = inGroupItem.GroupByHierarchy;
                    }
                    else if (!string.IsNullOrEmpty(inGroupItem.GroupByCustomField))
                    {
                        aQuery.MainColCustom = inGroupItem.GroupByCustomField;
                    }
                    aQuery.ShouldTranslate = true;
                }
                else
                {
                    // Without grouping, the periods themselves form the main column.
                    aQuery.MainCol = (int)eExecutionDataCubeKnownColumns.Period;
                }


                int aColSplitCol = -1;
                // aTableSplitCol is never changed in this method, so the table-break lookup always
                // gets -1.
                int aTableSplitCol = -1;
                #region hieararchy
                List<FilterInfoCube> aAddCollectedParams = new List<FilterInfoCube>();
                // A location ID other than -1 adds a filter on SubjectID with that single value.
                if (inLocationID != -1)
                {
                    aAddCollectedParams.Add(new FilterInfoCube()
                    {
                        KnownColumn = (int)eExecutionDataCubeKnownColumns.SubjectID,
                        Column = -1,
                        Values = new string[] { inLocationID.ToString() }
                    });
                }
                // The split uses the Seria column only when grouping is by a custom field whose
                // NotFixedList is set to true. Other grouped queries split on MainCol.
                bool aSplitOnNotFixedList = inGroupItem != null && inGroupItem.HasValue && !string.IsNullOrEmpty(inGroupItem.GroupByCustomField) && inGroupItem.NotFixedList.HasValue
                                            ? inGroupItem.NotFixedList.Value : false;
                if (aHasGroupingColumn)
                {
                    if (aSplitOnNotFixedList)
                    {
                        aColSplitCol = (int)eExecutionDataCubeKnownColumns.Seria;
                    }
                    else
                    {
                        aColSplitCol = (int)eExecutionDataCubeKnownColumns.MainCol;
                    }
                }
                #endregion

                // Any FilterInfos already placed on the query, for example by SetQuery, are kept,
                // and the location filter is added after them.
                List<FilterInfoCube> aFilterCols = aQuery.FilterInfos == null ? new List<FilterInfoCube>() : new List<FilterInfoCube>(aQuery.FilterInfos);
                aFilterCols.AddRange(aAddCollectedParams);
                aQuery.FilterInfos = aFilterCols.ToArray();
                if (inHierarchySearchParams != null)
                {
                    aQuery.FilerHierarchies = inHierarchySearchParams;
                }

                DataSet aRes = mProvider.SOMainService.GetGroupedDataQuery(aQuery, out outError);

                if (aRes != null && aRes.Tables.Count == 1)
                {
                    aGroupedResult = aRes.Tables[0];

                    #region calculate P_T_CNT and decide how to split the table

                    // Builds a DataColumn expression that sums the per-period counts. With 3
                    // periods it reads "P_1_CNT + P_2_CNT + P_3_CNT". This relies on
                    // FixedPeriodColumnNames giving the columns those names.
                    string[] aCalculateColumns = new string[aPeriodCount];
                    for (int i = 0; i < aPeriodCount; i++)
                    {
                        aCalculateColumns[i] = string.Format("P_{0}_CNT", i + 1);
                    }
                    string aFnClac = string.Join(" + ", aCalculateColumns);
                    aGroupedResult.Columns.Add("P_T_CNT", typeof(int), aFnClac);

                    outSeriesNameColumn = FindColumn(aGroupedResult, aColSplitCol, -1, true, out outTransSeriesNameColumn);
                    outTableBreakColumn = FindColumn(aGroupedResult, aTableSplitCol, -1, false, out outTransTableBreakColumn);
                    // When the query is not based on the hierarchy and both columns were found,
                    // series and table break trade roles. The translated names are swapped with
                    // them, so each pair stays matched.
                    if (!inBasedOnHierarchy && !string.IsNullOrEmpty(outSeriesNameColumn) && !string.IsNullOrEmpty(outTableBreakColumn))
                    {
                        string aBufColor = outSeriesNameColumn;
                        outSeriesNameColumn = outTableBreakColumn;
                        outTableBreakColumn = aBufColor;

                        aBufColor = outTransSeriesNameColumn;
                        outTransSeriesNameColumn = outTransTableBreakColumn;
                        outTransTableBreakColumn = aBufColor;
                    }
                    #endregion

                    // Detaches the table from its DataSet so it can be renamed and handed on.
                    aRes.Tables.Clear();
                    aGroupedResult.TableName = "ExecData";
                }

            }
            catch (Exception aExc)
            {
                outError = aExc.ToString();
            }

            return aGroupedResult;
        }

        public DataTable DoTestQuery(Guid inProjectID, GeneralSearchParams inParams, out string outError)
        {
            DataTable aResDataTable = null;
            outError = null;

            return aResDataTable;
        }

        /// <summary>
        /// Asks for the top row of the execution cube, ordered by the ExecutionCount fact from high
        /// to low, and returns that row's EndDate and RoundID. It returns DateTime.MinValue and -1
        /// when there is no such row or an exception is caught.
        /// </summary>
        public DateTime GetLastDateWithValues(Guid inProjectID, out int outRoundID, out string outError)
        {
            DateTime aResDataTable = DateTime.MinValue;
            outError = string.Empty;
            outRoundID = -1;
            try
            {
                SimpleQueryDescriptor aQuery = new SimpleQueryDescriptor();
                aQuery.ProjectID = inProjectID;
                aQuery.CubeType = eCubeType.ExecutionCube;
                aQuery.SelectTop = 1;
                aQuery.NoMeasurements = true;
                aQuery.BasicDimensionColumns = new int[] { (int)eExecutionDataCubeKnownColumns.EndDate, (int)eExecutionDataCubeKnownColumns.RoundID };
                aQuery.SortColumns = new SortColumn[] { new SortColumn() };
                // KnownColumn and Measurement are set to -1 so the sort uses the Fact instead.
                aQuery.SortColumns[0].KnownColumn = aQuery.SortColumns[0].Measurement = -1;
                aQuery.SortColumns[0].Fact = (int)eExecutionDataCubeFacts.ExecutionCount;
                aQuery.SortColumns[0].SortAsc = false;
                DataSet aRes = mProvider.SOMainService.GetSimpleDataQuery(aQuery, out outError);

                if (aRes != null && aRes.Tables.Count == 1 && aRes.Tables[0].Rows.Count == 1)
                {
                    // The result columns follow BasicDimensionColumns: index 0 is EndDate and
                    // index 1 is RoundID.
                    aResDataTable = (DateTime)aRes.Tables[0].Rows[0][0];
                    outRoundID = (int)aRes.Tables[0].Rows[0][1];
                }
            }
            catch (Exception aExc)
            {
                outError = aExc.ToString();
            }

            return aResDataTable;
        }

        /// <summary>
        /// Convenience overload that skips the location lookup and discards the location table.
        /// </summary>
        public DataTable GetSubjectExcecutionInfo(Guid inProjectID, int inSubjectID, SubjectViewQueryInfo inSubjectViewQuery, out string outError)
        {
            DataTable aLocationInfo;
            return GetSubjectExcecutionInfo(inProjectID, inSubjectID, false, inSubjectViewQuery, out aLocationInfo, out outError);
        }

        /// <summary>
        /// Returns the translated execution rows of one subject. It can also return the subject's
        /// data for its hierarchy in outLocationInfo.
        /// </summary>
        public DataTable GetSubjectExcecutionInfo(Guid inProjectID, int inSubjectID, bool inWithLocationInfo, SubjectViewQueryInfo inSubjectViewQuery, out DataTable outLocationInfo, out string outError)
        {
            DataTable aResDataTable = null;
            outLocationInfo = null;
            try
            {
                SimpleQueryDescriptor aQuery = new SimpleQueryDescriptor();
                aQuery.ProjectID = inProjectID;
                if (inSubjectViewQuery != null)
                {
                    // A view query also asks the service to add subject actions to the result.
                    aQuery.AddSubjectAction = true;
                    aQuery.SubjectViewQuery = inSubjectViewQuery.CreateViewQuery();
                }

                aQuery.CubeType = eCubeType.ExecutionCube;
                aQuery.ShouldTranslate = true;
                // The single filter restricts the rows to the given subject ID.
                aQuery.FilterInfos = new FilterInfoCube[1];
                aQuery.FilterInfos[0] = new FilterInfoCube();
                aQuery.FilterInfos[0].Column = -1;
                aQuery.FilterInfos[0].KnownColumn = (int)eAnswerDataCubeKnownColumns.LocationID;
                aQuery.FilterInfos[0].Values = new string[] { inSubjectID.ToString() };
                DataSet aRes = mProvider.SOMainService.GetSimpleDataQuery(aQuery, out outError);

                if (aRes != null && aRes.Tables.Count == 1)
                {
                    aResDataTable = aRes.Tables[0];
                    aRes.Tables.Clear();
                    aResDataTable.TableName = "SubjectExcecutionInfo";

                    if (inWithLocationInfo)
                    {
                        // The hierarchy ID and subject ID are read by position, from columns 6 and
                        // 5 of the first row. If there are no rows, Rows[0] throws, and the catch
                        // records the error while the table already assigned is still returned.
                        int aHierarchyID = (int)aResDataTable.Rows[0][6];
                        int aSubjectID = (int)aResDataTable.Rows[0][5];

                        aRes = mProvider.SOMainService.GetDataForSubject(aHierarchyID, aSubjectID.ToString());
                        if (aRes != null && aRes.Tables.Count == 1)
                        {
                            outLocationInfo = aRes.Tables[0];
                            aRes.Tables.Clear();
                        }
                    }
                }
            }
            catch (Exception aExc)
            {
                outError = aExc.ToString();
            }

            return aResDataTable;
        }

        /// <summary>
        /// Groups the execution cube by LocationID, which gives one row per subject ID present in
        /// the project.
        /// </summary>
        public DataTable GetSubjectIDs(Guid inProjectID, out string outError)
        {
            DataTable aResDataTable = null;
            try
            {
                SimpleGroupingQueryDescriptor aQuery = new SimpleGroupingQueryDescriptor();

                aQuery.ProjectID = inProjectID;
                aQuery.CubeType = eCubeType.ExecutionCube;
                aQuery.ShouldTranslate = false;
                aQuery.GroupByKnownCols = new int[] { (int)eAnswerDataCubeKnownColumns.LocationID };
                DataSet aRes = mProvider.SOMainService.GetSimpleGroupDataQuery(aQuery, out outError);

                if (aRes != null && aRes.Tables.Count == 1)
                {
                    aResDataTable = aRes.Tables[0];
                    aRes.Tables.Clear();
                    aResDataTable.TableName = "SubjectIDs";
                }
            }
            catch (Exception aExc)
            {
                outError = aExc.ToString();
            }

            return aResDataTable;
        }
        #endregion

        #region wrappers
        /// <summary>
        /// Overload with no location filter, which passes null as the hierarchy filter.
        /// </summary>
        public DataTable GetProjectExecutionSummaryWithAnswers(Guid inProjectID, GeneralSearchParams inSearchParams, 
                                                                string[] inQuestionsIDs, string[] inChapters, string[] inQuestionTitles, int[] inTopicIdx, string[] inQuestionIDForColor,
                                                                SubjectViewQueryInfo inSubjectViewQuery, FilterByQuestions[] inExtraFilters, string[] inClientDatas, out string outErrors)
        {
            return DoGetProjectExecutionSummaryWithAnswers(inProjectID, inSearchParams, null, inQuestionsIDs, inChapters, inQuestionTitles, inTopicIdx, inQuestionIDForColor,
                    inSubjectViewQuery, inExtraFilters, inClientDatas, out outErrors);
        }

        public DataTable GetProjectExecutionSummaryWithAnswers(Guid inProjectID, GeneralSearchParams inSearchParams, SOLocationHierarchyDataItem inSearchLocations,
                                                                string[] inQuestionsIDs, string[] inChapters, string[] inQuestionTitles, int[] inTopicIdx, string[] inQuestionIDForColor,
                                                                SubjectViewQueryInfo inSubjectViewQuery, FilterByQuestions[] inExtraFilters, string[] inClientDatas, out string outErrors)
        {
            // The selected locations are turned into a hierarchy filter before the shared query
            // runs.
            return DoGetProjectExecutionSummaryWithAnswers(inProjectID, inSearchParams, SOLocationHierarchyDataItem.BuildHierarchyFilter(inSearchLocations, out outErrors), inQuestionsIDs, inChapters, inQuestionTitles, inTopicIdx, inQuestionIDForColor,
                    inSubjectViewQuery, inExtraFilters, inClientDatas, out outErrors);
        }

        public DataTable GetProjectExecutionSummaryWithAnswers(Guid inProjectID, GeneralSearchParams inSearchParams, SOHieararchyValueItemQuery[] inFilterParams,
                                                        string[] inQuestionsIDs, string[] inChapters, string[] inQuestionTitles, int[] inTopicIdx, string[] inQuestionIDForColor,
                                                        SubjectViewQueryInfo inSubjectViewQuery, FilterByQuestions[] inExtraFilters, string[] inClientDatas, out string outErrors)
        {
            // The value items are turned into a hierarchy filter before the shared query runs.
            return DoGetProjectExecutionSummaryWithAnswers(inProjectID, inSearchParams, SOHieararchyValueItemQuery.CreateFilter(inFilterParams), inQuestionsIDs, inChapters, inQuestionTitles, inTopicIdx, inQuestionIDForColor,
                    inSubjectViewQuery, inExtraFilters, inClientDatas, out outErrors);
        }
        #endregion
    }
}
