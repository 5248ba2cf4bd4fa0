/*
 * Builds grouping queries against the SOMain service's answer-data cube and turns the result into
 * arrays of question details, answer IDs or custom-field values. Each query method fills a
 * SimpleGroupingQueryDescriptor with the project, date range, grouping columns, sort order, max()
 * expressions and filters. It sends the descriptor through
 * mProvider.SOMainService.GetSimpleGroupDataQuery and reads table 0 of the returned DataSet.
 * Service errors come back through the out string, and caught exceptions are stored there as their
 * ToString text; the query methods return null when no result table was read.
 * GetProjectCustomFieldValues picks either a translation-table lookup or one of the two private
 * custom-field queries, and the static Create helpers build FilterInfoCube objects that each
 * select a known column, a group or a custom field.
 */
namespace ALVATRA
{
    using SOServices.Services.SOMain;
    using System;
    using System.Collections.Generic;
    using System.Data;

    public partial class Queries
    {
        /// <summary>
        /// Returns one SOQuestionEx per question, or per question and chapter when
        /// inGroupSimilarQuestions is false, ordered by ReportIndex. It returns null if the service
        /// gives no DataSet, gives other than exactly one table, or an exception is thrown before
        /// the list exists. A cast that fails partway through the rows still returns the questions
        /// read so far, with outError set.
        /// </summary>
        private SOQuestionEx[] DoGetProjectExtendedQuestionsInfo(Guid inProjectID, GeneralSearchParams inGSP, string[] inQuestionIDs, eSOQuestionType[] inQuestionTypes, eSOQuestionReportFlags? inMask, eSOQuestionReportFlags? inNotMask, bool? inEnforceUserHierarchy, bool inGroupSimilarQuestions, int? inMaxText, out string outError)
        {
            List<SOQuestionEx> list = null;
            outError = null;
            try
            {
                SimpleGroupingQueryDescriptor descriptor = new SimpleGroupingQueryDescriptor();
                descriptor.ProjectID = inProjectID;
                // The descriptor spans the whole DateTime range. Start and End are set before
                // inGSP.SetQuery runs, so anything that call sets on the descriptor takes
                // precedence.
                descriptor.Start = DateTime.MinValue;
                descriptor.End = DateTime.MaxValue;
                descriptor.NoMeasurements = true;
                descriptor.CubeType = eCubeType.qqx;
                // Leaving known column 5 out of the grouping merges rows that differ only in that
                // column. GetAnswersForQuestionInfo filters the same column with its chapter
                // value.
                if (inGroupSimilarQuestions)
                {
                    descriptor.GroupByKnownCols = new int[] { 2, 0x23 };
                }
                else
                {
                    descriptor.GroupByKnownCols = new int[] { 2, 5, 0x23 };
                }
                // Sorts by known column 2 ascending, then by known column 1 descending. Known
                // column 1 is also the source of the ID expression below.
                descriptor.SortColumns = new SortColumn[2];
                descriptor.SortColumns[0] = GenerateNewSortColumn();
                descriptor.SortColumns[0].KnownColumn = 2;
                descriptor.SortColumns[0].SortAsc = true;
                descriptor.SortColumns[1] = GenerateNewSortColumn();
                descriptor.SortColumns[1].KnownColumn = 1;
                descriptor.SortColumns[1].SortAsc = false;
                // A null inEnforceUserHierarchy counts as true.
                if (inEnforceUserHierarchy.HasValue)
                {
                    descriptor.EnforceUserHierarhcy = inEnforceUserHierarchy.Value;
                }
                else
                {
                    descriptor.EnforceUserHierarhcy = true;
                }
                // Each expression applies max() to one known column and names its output after an
                // eAnswerDataCubeKnownColumns member. The reading loop finds columns by these
                // names, so renaming one leaves IndexOf at -1 and the row reads fail.
                List<ExpressionDef> expressions = new List<ExpressionDef>();
                ExpressionDef item = null;
                item = new ExpressionDef();
                item.ColumnName = eAnswerDataCubeKnownColumns.ReportOrder.ToString();
                item.ExpFormat = "max({0})";
                item.ExpParts = new ExpresionColumn[] { new ExpresionColumn() };
                item.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                item.ExpParts[0].ColumnIdx = 0x19;
                expressions.Add(item);
                item = new ExpressionDef();
                item.ColumnName = eAnswerDataCubeKnownColumns.Text.ToString();
                item.ExpFormat = "max({0})";
                item.ExpParts = new ExpresionColumn[] { new ExpresionColumn() };
                item.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                item.ExpParts[0].ColumnIdx = 8;
                expressions.Add(item);
                item = new ExpressionDef();
                item.ColumnName = eAnswerDataCubeKnownColumns.QuestionTitle.ToString();
                item.ExpFormat = "max({0})";
                item.ExpParts = new ExpresionColumn[] { new ExpresionColumn() };
                item.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                item.ExpParts[0].ColumnIdx = 0x13;
                expressions.Add(item);
                item = new ExpressionDef();
                item.ColumnName = eAnswerDataCubeKnownColumns.Chapter.ToString();
                item.ExpFormat = "max({0})";
                item.ExpParts = new ExpresionColumn[] { new ExpresionColumn() };
                item.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                item.ExpParts[0].ColumnIdx = 3;
                expressions.Add(item);
                item = new ExpressionDef();
                item.ColumnName = eAnswerDataCubeKnownColumns.ID.ToString();
                item.ExpFormat = "max({0})";
                item.ExpParts = new ExpresionColumn[] { new ExpresionColumn() };
                item.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                item.ExpParts[0].ColumnIdx = 1;
                expressions.Add(item);
                item = new ExpressionDef();
                item.ColumnName = eAnswerDataCubeKnownColumns.Flags.ToString();
                item.ExpFormat = "max({0})";
                item.ExpParts = new ExpresionColumn[] { new ExpresionColumn() };
                item.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                item.ExpParts[0].ColumnIdx = 0x24;
                expressions.Add(item);
                item = new ExpressionDef();
                item.ColumnName = eAnswerDataCubeKnownColumns.MaxScore.ToString();
                item.ExpFormat = "max({0})";
                item.ExpParts = new ExpresionColumn[] { new ExpresionColumn() };
                item.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                item.ExpParts[0].ColumnIdx = 0x22;
                expressions.Add(item);
                descriptor.Expressions = expressions.ToArray();
                List<FilterInfoCube> filters = new List<FilterInfoCube>();
                // A null or empty inQuestionIDs array means no ID restriction. Otherwise the IDs
                // are matched against known column 2, the first grouping and sort column.
                if ((inQuestionIDs != null) && (inQuestionIDs.Length > 0))
                {
                    FilterInfoCube idFilter = new FilterInfoCube();
                    idFilter.Column = -1;
                    idFilter.KnownColumn = 2;
                    idFilter.Values = inQuestionIDs;
                    filters.Add(idFilter);
                }
                // Filters known column 0x24, the same column the Flags expression reads. A null
                // mask or eSOQuestionReportFlags.None adds no filter.
                if (inMask.HasValue && (inMask.Value != eSOQuestionReportFlags.None))
                {
                    FilterInfoCube maskFilter = new FilterInfoCube();
                    maskFilter.Column = -1;
                    maskFilter.KnownColumn = 0x24;
                    maskFilter.Mask = (int)inMask.Value;
                    maskFilter.UseMask = true;
                    filters.Add(maskFilter);
                }
                // Same column and mask handling as above, but with IsNot set to negate the match.
                if (inNotMask.HasValue && (inNotMask.Value != eSOQuestionReportFlags.None))
                {
                    FilterInfoCube notMaskFilter = new FilterInfoCube();
                    notMaskFilter.Column = -1;
                    notMaskFilter.KnownColumn = 0x24;
                    notMaskFilter.Mask = (int)inNotMask.Value;
                    notMaskFilter.IsNot = true;
                    notMaskFilter.UseMask = true;
                    filters.Add(notMaskFilter);
                }
                // Types are sent as their numeric enum values in text form, so a type whose value
                // is 3 becomes "3".
                if ((inQuestionTypes != null) && (inQuestionTypes.Length > 0))
                {
                    FilterInfoCube typeFilter = new FilterInfoCube();
                    typeFilter.Column = -1;
                    typeFilter.KnownColumn = 0x23;
                    typeFilter.Values = new string[inQuestionTypes.Length];
                    for (int i = 0; i < inQuestionTypes.Length; i++)
                    {
                        typeFilter.Values[i] = ((int)inQuestionTypes[i]).ToString();
                    }
                    filters.Add(typeFilter);
                }
                // SetQuery runs before FilterInfos is assigned, so any FilterInfos that SetQuery
                // sets are replaced by the filters list. A null inGSP throws here, and the catch
                // turns that into outError with a null result.
                inGSP.SetQuery(descriptor);
                descriptor.FilterInfos = filters.ToArray();
                DataSet set = this.mProvider.SOMainService.GetSimpleGroupDataQuery(descriptor, out outError);
                // Any other table count leaves list null, so the method returns null and outError
                // keeps whatever the service reported.
                if ((set != null) && (set.Tables.Count == 1))
                {
                    int fullChapterCol = -1;
                    DataTable table = set.Tables[0];
                    list = new List<SOQuestionEx>();
                    string lastQuestionID = string.Empty;
                    string lastFullChapter = string.Empty;
                    // IndexOf returns -1 for a missing column. Indexing a row with -1 throws,
                    // which the catch reports in outError.
                    int textCol = table.Columns.IndexOf(eAnswerDataCubeKnownColumns.Text.ToString());
                    int titleCol = table.Columns.IndexOf(eAnswerDataCubeKnownColumns.QuestionTitle.ToString());
                    int chapterCol = table.Columns.IndexOf(eAnswerDataCubeKnownColumns.Chapter.ToString());
                    int typeCol = table.Columns.IndexOf(eAnswerDataCubeKnownColumns.QuestionType.ToString());
                    int reportOrderCol = table.Columns.IndexOf(eAnswerDataCubeKnownColumns.ReportOrder.ToString());
                    int flagsCol = table.Columns.IndexOf(eAnswerDataCubeKnownColumns.Flags.ToString());
                    // fullChapterCol stays -1 when grouping similar questions or when the column is absent,
                    // and FullChapter is then left unset.
                    if (!inGroupSimilarQuestions)
                    {
                        fullChapterCol = table.Columns.IndexOf(eAnswerDataCubeKnownColumns.FullChapter.ToString());
                    }
                    int maxScoreCol = table.Columns.IndexOf(eAnswerDataCubeKnownColumns.MaxScore.ToString());
                    string questionID = string.Empty;
                    string fullChapter = string.Empty;
                    foreach (DataRow row in table.Rows)
                    {
                        // The question ID is read by position from column 0, not by name, so the
                        // cube must return the grouping key first.
                        questionID = (string)row[0];
                        if (!inGroupSimilarQuestions && (fullChapterCol != -1))
                        {
                            fullChapter = (string)row[fullChapterCol];
                        }
                        // Rows repeat a question when its ID (and, without grouping, its chapter)
                        // is unchanged. Only the first row of each run is kept, so this relies on
                        // the sort above putting equal keys next to each other. Because lastFullChapter and
                        // fullChapter stay empty when grouping, only the ID decides then.
                        if ((questionID != lastQuestionID) || (lastFullChapter != fullChapter))
                        {
                            lastQuestionID = questionID;
                            lastFullChapter = fullChapter;
                            SOQuestionEx ex = new SOQuestionEx();
                            ex.ID = questionID;
                            // These are unboxing casts, so each cell must hold exactly the
                            // expected type: int for type, report order and flags, decimal for
                            // MaxScore, and string for the text columns. A DBNull cell makes the
                            // cast throw.
                            ex.Type = (eSOQuestionType)row[typeCol];
                            ex.ReportIndex = (int)row[reportOrderCol];
                            ex.Text = (string)row[textCol];
                            // A null inMaxText or -1 disables truncation. With inMaxText 10, a
                            // 25-character text becomes its first 10 characters plus "...", 13
                            // characters in all. A text of 10 characters or fewer is kept
                            // unchanged.
                            if (inMaxText.HasValue)
                            {
                                int? maxText = inMaxText;
                                if (((maxText.GetValueOrDefault() != -1) && maxText.HasValue) && ((ex.Text != null) && (ex.Text.Length > inMaxText.Value)))
                                {
                                    ex.Text = ex.Text.Substring(0, inMaxText.Value) + "...";
                                }
                            }
                            ex.Title = (string)row[titleCol];
                            ex.Chapter = (string)row[chapterCol];
                            ex.Flags = (eSOQuestionReportFlags)((int)row[flagsCol]);
                            if (!inGroupSimilarQuestions && (fullChapterCol != -1))
                            {
                                ex.FullChapter = (string)row[fullChapterCol];
                            }
                            ex.MaxScore = (decimal)row[maxScoreCol];
                            list.Add(ex);
                        }
                    }
                    // Re-sorts by ReportIndex after de-duplication, which needed the cube's key
                    // order. List.Sort is unstable, so questions with equal ReportIndex may not
                    // keep their cube order.
                    list.Sort(new Comparison<SOQuestionEx>(Queries.CompareByReportIndex));
                }
            }
            catch (Exception exception)
            {
                outError = exception.ToString();
            }
            if (list == null)
            {
                return null;
            }
            return list.ToArray();
        }

        /// <summary>
        /// Subtraction-based comparer: 3 and 7 give -4, so the lower ReportIndex sorts first. The
        /// result is only correct while the difference fits in an int.
        /// </summary>
        private static int CompareByReportIndex(SOQuestionEx a, SOQuestionEx b)
        {
            return (a.ReportIndex - b.ReportIndex);
        }

        /// <summary>
        /// Returns the column-0 value of each group for one question between inStart and inEnd.
        /// Groups are built on known column 9, with max(known column 10) output as AnswerID, and
        /// sorted by known column 10 ascending. The method returns null when no single table comes
        /// back or an exception is thrown.
        /// </summary>
        public string[] GetAnswersForQuestionInfo(Guid inProjectID, DateTime inStart, DateTime inEnd, string inQuestionID, string inChapterHier, out string outError)
        {
            List<string> list = null;
            outError = null;
            try
            {
                SOServices.Services.SOMain.SimpleGroupingQueryDescriptor descriptor = new SOServices.Services.SOMain.SimpleGroupingQueryDescriptor();
                descriptor.ProjectID = inProjectID;
                descriptor.Start = inStart;
                descriptor.End = inEnd;
                SortColumn column = GenerateNewSortColumn();
                column.KnownColumn = 10;
                column.SortAsc = true;
                descriptor.NoMeasurements = true;
                descriptor.SortColumns = new SortColumn[] { column };
                descriptor.CubeType = eCubeType.qqx;
                // The filter array is sized to the filters actually used, one or two, because a
                // null slot would be sent to the service. A null or empty inChapterHier leaves
                // only the question filter.
                if (string.IsNullOrEmpty(inChapterHier))
                {
                    descriptor.FilterInfos = new FilterInfoCube[1];
                }
                else
                {
                    descriptor.FilterInfos = new FilterInfoCube[2];
                }
                descriptor.FilterInfos[0] = new FilterInfoCube();
                descriptor.FilterInfos[0].Column = -1;
                descriptor.FilterInfos[0].KnownColumn = 2;
                descriptor.FilterInfos[0].Values = new string[] { inQuestionID };
                if (!string.IsNullOrEmpty(inChapterHier))
                {
                    descriptor.FilterInfos[1] = new FilterInfoCube();
                    descriptor.FilterInfos[1].Column = -1;
                    descriptor.FilterInfos[1].KnownColumn = 5;
                    descriptor.FilterInfos[1].Values = new string[] { inChapterHier };
                }
                descriptor.GroupByKnownCols = new int[] { 9 };
                List<ExpressionDef> expressions = new List<ExpressionDef>();
                ExpressionDef item = new ExpressionDef();
                item.ColumnName = eAnswerDataCubeKnownColumns.AnswerID.ToString();
                item.ExpFormat = "max({0})";
                item.ExpParts = new ExpresionColumn[] { new ExpresionColumn() };
                item.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                item.ExpParts[0].ColumnIdx = 10;
                expressions.Add(item);
                descriptor.Expressions = expressions.ToArray();
                DataSet set = this.mProvider.SOMainService.GetSimpleGroupDataQuery(descriptor, out outError);
                if ((set != null) && (set.Tables.Count == 1))
                {
                    DataTable table = set.Tables[0];
                    list = new List<string>();
                    foreach (DataRow row in table.Rows)
                    {
                        // Uses ToString rather than a cast, so a DBNull cell becomes an empty
                        // string instead of throwing.
                        list.Add(row[0].ToString());
                    }
                }
            }
            catch (Exception exception)
            {
                outError = exception.ToString();
            }
            if (list == null)
            {
                return null;
            }
            return list.ToArray();
        }

        /// <summary>
        /// Unpacks the field's name, group flag and translation-table ID. This overload has no try
        /// block, so a null inCustomField throws to the caller instead of landing in outErrors.
        /// </summary>
        public bool GetProjectCustomFieldValues(Guid inProjectID, SOSimpleCustomField inCustomField, out string[] outNames, out string[] outValues, out string outErrors)
        {
            return this.GetProjectCustomFieldValues(inProjectID, inCustomField.Name, inCustomField.IsGroup, inCustomField.TranTabID, out outNames, out outValues, out outErrors);
        }

        /// <summary>
        /// Takes one of three paths. A translation-table ID other than -1 reads parallel entity IDs
        /// and names; otherwise group values or plain field values are read, and outNames stays
        /// null. The result is true when the chosen path completed. The group and field paths
        /// return true even if their helper returned null.
        /// </summary>
        public bool GetProjectCustomFieldValues(Guid inProjectID, string inCustomFieldName, bool inIsGroup, int inTranslationTableID, out string[] outNames, out string[] outValues, out string outErrors)
        {
            bool flag = false;
            // Starts empty, but the service call or the private helpers can overwrite it. The
            // helpers set their out error to null first, so a successful group or field lookup
            // leaves outErrors null.
            outErrors = string.Empty;
            outValues = null;
            outNames = null;
            try
            {
                List<string> values = new List<string>();
                List<string> names = new List<string>();
                // When the translation table comes back with no tables, all three outputs keep
                // their initial values and the method returns false.
                if (inTranslationTableID != -1)
                {
                    DataSet set = this.mProvider.SOMainService.GetProjectTranslationTableByEntityType(inProjectID, new int[] { inTranslationTableID }, false, out outErrors);
                    if (((set != null) && (set.Tables != null)) && (set.Tables.Count > 0))
                    {
                        // Columns[name] gives null for a missing column, so .Ordinal throws. The
                        // catch then returns false with the exception text.
                        int idCol = set.Tables[0].Columns[eDimensionTranslationColumns.EntityID.ToString()].Ordinal;
                        int nameCol = set.Tables[0].Columns[eDimensionTranslationColumns.EntityName.ToString()].Ordinal;
                        foreach (DataRow row in set.Tables[0].Rows)
                        {
                            // values and names grow together, so index i of outValues is the
                            // entity ID whose name is at index i of outNames.
                            values.Add(row[idCol].ToString());
                            names.Add(row[nameCol].ToString());
                        }
                        outValues = values.ToArray();
                        outNames = names.ToArray();
                        flag = true;
                    }
                }
                else if (inIsGroup)
                {
                    outValues = this.GetCustomFieldGroupValuesForProject(inProjectID, inCustomFieldName, out outErrors);
                    flag = true;
                }
                else
                {
                    outValues = this.GetCustomFieldValuesForProject(inProjectID, inCustomFieldName, out outErrors);
                    flag = true;
                }
            }
            catch (Exception exception)
            {
                outErrors = exception.ToString();
            }
            return flag;
        }

        /// <summary>
        /// Queries the qa cube grouped by one custom-field group, sorted by column 1, with no date
        /// range set. It collects distinct cell texts in first-seen order, or returns null when no
        /// single table comes back or an exception is thrown.
        /// </summary>
        private string[] GetCustomFieldGroupValuesForProject(Guid inProjectID, string inCustomFieldGroup, out string outError)
        {
            List<string> list = null;
            outError = null;
            try
            {
                SOServices.Services.SOMain.SimpleGroupingQueryDescriptor descriptor = new SOServices.Services.SOMain.SimpleGroupingQueryDescriptor();
                descriptor.ProjectID = inProjectID;
                descriptor.SortByColumn = 1;
                descriptor.SortAsc = true;
                descriptor.NoMeasurements = true;
                descriptor.CubeType = eCubeType.qa;
                descriptor.GroupByCustomFieldGroups = new string[] { inCustomFieldGroup };
                DataSet set = this.mProvider.SOMainService.GetSimpleGroupDataQuery(descriptor, out outError);
                if ((set != null) && (set.Tables.Count == 1))
                {
                    DataTable table = set.Tables[0];
                    list = new List<string>();
                    // Every column except the last is read. A table with one column gives num 0
                    // and an empty array. With three columns, rows ("x","y",…) and ("y","z",…)
                    // give x, y, z.
                    int num = table.Columns.Count - 1;
                    foreach (DataRow row in table.Rows)
                    {
                        for (int i = 0; i < num; i++)
                        {
                            string item = row[i].ToString();
                            // Contains scans the whole list, so de-duplication cost grows with the
                            // square of the number of distinct values.
                            if (!list.Contains(item))
                            {
                                list.Add(item);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                outError = exception.ToString();
            }
            if (list == null)
            {
                return null;
            }
            return list.ToArray();
        }

        /// <summary>
        /// Same query as the group version but grouped by a single custom field. It takes only
        /// column 0 of each row, in returned order, without removing duplicates.
        /// </summary>
        private string[] GetCustomFieldValuesForProject(Guid inProjectID, string inCustomField, out string outError)
        {
            List<string> list = null;
            outError = null;
            try
            {
                SOServices.Services.SOMain.SimpleGroupingQueryDescriptor descriptor = new SOServices.Services.SOMain.SimpleGroupingQueryDescriptor();
                descriptor.ProjectID = inProjectID;
                descriptor.SortByColumn = 1;
                descriptor.SortAsc = true;
                descriptor.NoMeasurements = true;
                descriptor.CubeType = eCubeType.qa;
                descriptor.GroupByCustomFields = new string[] { inCustomField };
                DataSet set = this.mProvider.SOMainService.GetSimpleGroupDataQuery(descriptor, out outError);
                if ((set != null) && (set.Tables.Count == 1))
                {
                    DataTable table = set.Tables[0];
                    list = new List<string>();
                    foreach (DataRow row in table.Rows)
                    {
                        list.Add(row[0].ToString());
                    }
                }
            }
            catch (Exception exception)
            {
                outError = exception.ToString();
            }
            if (list == null)
            {
                return null;
            }
            return list.ToArray();
        }

        /// <summary>
        /// Builds a filter with every selector cleared: Column, KnownColumn and KnownType at -1,
        /// names null. The public helpers then set exactly one selector. inParams becomes the
        /// filter's value list.
        /// </summary>
        private static FilterInfoCube INTERNALCreateFilter(string[] inParams)
        {
            FilterInfoCube cube = new FilterInfoCube();
            cube.Column = -1;
            cube.CustomFieldName = null;
            cube.GroupName = null;
            cube.KnownColumn = -1;
            cube.KnownType = -1;
            cube.Values = inParams;
            return cube;
        }

        /// <summary>
        /// params lets callers list values inline, as in CreateFilterFromKnownColumn(2, "a", "b").
        /// Calling with no values gives an empty array, not null.
        /// </summary>
        internal static FilterInfoCube CreateFilterFromKnownColumn(int inKnownColumn, params string[] inParams)
        {
            FilterInfoCube cube = INTERNALCreateFilter(inParams);
            cube.KnownColumn = inKnownColumn;
            return cube;
        }

        /// <summary>
        /// Filter on a custom-field group name. Like the other helpers, it leaves KnownColumn at
        /// -1.
        /// </summary>
        internal static FilterInfoCube CreateFilterFromGroup(string inGroup, params string[] inParams)
        {
            FilterInfoCube cube = INTERNALCreateFilter(inParams);
            cube.GroupName = inGroup;
            return cube;
        }

        /// <summary>
        /// Filter on a single custom field by name, with the same value handling as the other two
        /// helpers.
        /// </summary>
        internal static FilterInfoCube CreateFilterFromField(string inField, params string[] inParams)
        {
            FilterInfoCube cube = INTERNALCreateFilter(inParams);
            cube.CustomFieldName = inField;
            return cube;
        }
    }
}
