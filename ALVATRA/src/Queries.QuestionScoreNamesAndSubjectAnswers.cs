/*
 * Builds query descriptors for the main service's data cubes, runs them and returns single named
 * DataTables for chapter and category scores, subject attachments and subject answers. It also
 * builds the period and location labels used as question-score column names. Each public query
 * fills a descriptor (project, cube type, filters, expressions, sort), passes it through
 * GeneralSearchParams.SetQuery, sends it via mProvider.SOMainService and keeps the result only
 * when exactly one table comes back. Errors are reported through an out string holding the
 * exception text rather than thrown. Two private builders return subject-answer descriptors
 * without running them, and FixAnswerTable adds derived display columns to answer tables after a
 * query.
 */
using System;
using System.Collections.Generic;
using System.Data;



using SOServices.Services.SOMain;
using System.Xml.Serialization;
using System.Globalization;


namespace ALVATRA
{
    public partial class Queries
    {
        /// <summary>
        /// Asks the ScoreForSubjects cube for one row per category id, subject name, category name
        /// and round name, with the maximum ScoreData, CategoryType and RoundIdx in each group.
        /// Returns null when the call fails or the result does not hold exactly one table. In that
        /// case outError carries the service's error or, on an exception, the full exception text.
        /// </summary>
        public DataTable GetQuestionScoresChapterCategoryScoreData(Guid inProjectID, GeneralSearchParams inParams, SOLocationHierarchyDataItem inDataItem, //
                                                                   SOHieararchyValueItemQuery[] inValueItems, string inScoreName, string inScoreSubjectName, eQuestionScoreRowGroupingType inGroupType,//
                                                                   bool? inEnforceUserHierarchy, out string outError)
        {
            DataTable retData = null;
            try
            {
                SimpleGroupingQueryDescriptor desc = new SimpleGroupingQueryDescriptor();
                desc.ProjectID = inProjectID;
                desc.CubeType = eCubeType.ScoreForSubjects;
                desc.SortAsc = true;

                // A null inEnforceUserHierarchy falls back to true, so user-hierarchy enforcement
                // stays on unless the caller passes false explicitly.
                if (inEnforceUserHierarchy != null && inEnforceUserHierarchy.HasValue)
                {
                    desc.EnforceUserHierarhcy = inEnforceUserHierarchy.Value;
                }
                else
                {
                    desc.EnforceUserHierarhcy = true;
                }
                List<ExpressionDef> expressions = new List<ExpressionDef>();
                ExpressionDef tmp = null;

                List<FilterInfoCube> filter = new List<FilterInfoCube>();

                // Grouping keys: every distinct combination of these four columns becomes one
                // result row, and the max() expressions below collapse the remaining columns
                // within each group.
                desc.GroupByKnownCols = new int[] { (int)eScoreDataCubeKnownColumns.CategoryId,//
                                                        (int)eScoreDataCubeKnownColumns.SubjectName, //
                                                        (int)eScoreDataCubeKnownColumns.CategoryName, //
                                                        (int)eScoreDataCubeKnownColumns.RoundName};

                // Each expression applies max() to one known column and names the result after
                // that column, so the output keeps the names ScoreData, CategoryType and RoundIdx.
                tmp = new ExpressionDef();
                tmp.ColumnName = eScoreDataCubeKnownColumns.ScoreData.ToString();
                tmp.ExpFormat = "max({0})";
                tmp.ExpParts = new ExpresionColumn[1];
                tmp.ExpParts[0] = new ExpresionColumn();
                tmp.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                tmp.ExpParts[0].ColumnIdx = (int)eScoreDataCubeKnownColumns.ScoreData;
                expressions.Add(tmp);

                tmp = new ExpressionDef();
                tmp.ColumnName = eScoreDataCubeKnownColumns.CategoryType.ToString();
                tmp.ExpFormat = "max({0})";
                tmp.ExpParts = new ExpresionColumn[1];
                tmp.ExpParts[0] = new ExpresionColumn();
                tmp.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                tmp.ExpParts[0].ColumnIdx = (int)eScoreDataCubeKnownColumns.CategoryType;
                expressions.Add(tmp);

                tmp = new ExpressionDef();
                tmp.ColumnName = eScoreDataCubeKnownColumns.RoundIdx.ToString();
                tmp.ExpFormat = "max({0})";
                tmp.ExpParts = new ExpresionColumn[1];
                tmp.ExpParts[0] = new ExpresionColumn();
                tmp.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                tmp.ExpParts[0].ColumnIdx = (int)eScoreDataCubeKnownColumns.RoundIdx;
                expressions.Add(tmp);

                string hierarchyFilterText;
                // Explicit value items take priority over the location data item. When both are
                // null or empty, FilerHierarchies is left as the new descriptor had it.
                if (inValueItems != null && inValueItems.Length > 0)
                {
                    desc.FilerHierarchies = SOHieararchyValueItemQuery.CreateFilter(inValueItems);
                }
                else if (inDataItem != null)
                {
                    desc.FilerHierarchies = SOLocationHierarchyDataItem.BuildHierarchyFilter(inDataItem, out hierarchyFilterText);
                }

                // Nothing is added to the filter list, so FilterInfos is an empty array here.
                desc.FilterInfos = filter.ToArray();
                desc.Expressions = expressions.ToArray();

                // Uses ScoreValue as the known column for this cube. Because SortColumns is
                // assigned after this call, any sort columns present at this point are replaced by
                // the four set below.
                inParams.SetQuery(desc, (int)eScoreDataCubeKnownColumns.ScoreValue, false);
                
                // Sort order is category name descending, then round name ascending. The last two
                // keys depend on inGroupType: SubAndScore orders by subject and then category id,
                // while every other grouping type orders by category id and then subject.
                desc.SortColumns = new SortColumn[4];                
                desc.SortColumns[0] = GenerateNewSortColumn();
                desc.SortColumns[0].KnownColumn = (int)eScoreDataCubeKnownColumns.CategoryName;
                desc.SortColumns[0].SortAsc = false;

                desc.SortColumns[1] = GenerateNewSortColumn();
                desc.SortColumns[1].KnownColumn = (int)eScoreDataCubeKnownColumns.RoundName;
                desc.SortColumns[1].SortAsc = true;

                if (inGroupType == eQuestionScoreRowGroupingType.SubAndScore)
                {
                    desc.SortColumns[2] = GenerateNewSortColumn();
                    desc.SortColumns[2].KnownColumn = (int)eScoreDataCubeKnownColumns.SubjectName;
                    desc.SortColumns[2].SortAsc = true;

                    desc.SortColumns[3] = GenerateNewSortColumn();
                    desc.SortColumns[3].KnownColumn = (int)eScoreDataCubeKnownColumns.CategoryId;
                    desc.SortColumns[3].SortAsc = true;
                }
                else
                {
                    desc.SortColumns[2] = GenerateNewSortColumn();
                    desc.SortColumns[2].KnownColumn = (int)eScoreDataCubeKnownColumns.CategoryId;
                    desc.SortColumns[2].SortAsc = true;

                    desc.SortColumns[3] = GenerateNewSortColumn();
                    desc.SortColumns[3].KnownColumn = (int)eScoreDataCubeKnownColumns.SubjectName;
                    desc.SortColumns[3].SortAsc = true;
                }
                
                #region
                DataSet retDS = mProvider.SOMainService.GetSimpleGroupDataQuery(desc, out outError);
                
                // Requires exactly one table. Tables.Clear detaches it, since a DataTable still
                // belonging to one DataSet cannot be added to another. AcceptChanges then marks
                // every row as unchanged before the table is handed out.
                if (retDS != null && retDS.Tables.Count == 1)
                {
                    retData = retDS.Tables[0];
                    retDS.Tables.Clear();

                    retData.AcceptChanges();

                    retData.TableName = "Data";
                }
                #endregion
                
            }
            catch (Exception exc)
            {
                // The full exception text, including the stack trace, goes to outError, and
                // retData is returned as it stands.
                outError = exc.ToString();
            }
            return retData;
        }

        
        /// <summary>
        /// Forwards to GetQuestionScoreDataWithScores, passing empty strings in the score-name and
        /// score-subject positions. The out values set first are passed on as out arguments, so
        /// that call assigns them again.
        /// </summary>
        private DataTable GetQuestionScoreNoScoresData(Guid inProjectID, GeneralSearchParams inParams, GroupItem inGroupItem, FilterHierarchy[] inHierarchySearchParams,//
                                string inDateFormat, string inRoundTitle, 
                                eQuestionScoreRowGroupingType inGroupingType, bool inEnforceUserHierarchy, out string outSortByColumn, out string outError, out int outResultCount)
        {
            outResultCount = -1;
            outSortByColumn = eVAnswerScoreDataCubeKnownColumns.Score.ToString();
            return GetQuestionScoreDataWithScores(inProjectID, inParams, inGroupItem, inHierarchySearchParams, //
                string.Empty, string.Empty, inDateFormat, inRoundTitle, inGroupingType, inEnforceUserHierarchy, out outSortByColumn, out outError, out outResultCount);
        }

        
        /// <summary>
        /// Builds a column label from the period name, a space and the location path. The loop
        /// walks from inHierarchySearchParams up through Parent, prepending each LocationName with
        /// a dash, so the path reads from the root down. Example: item "Paris" with parent "France"
        /// gives "Paris" after the first pass and "France-Paris" after the second.
        /// </summary>
        private string GetQuestionScoreColumnName(Guid inProjectID, string inDateFormat, CultureInfo inCultureInfo, string inRoundTitle, GeneralSearchParams inParams,
                                            SOLocationHierarchyDataItem inHierarchySearchParams)
        {
            string retVal = string.Empty;

            string periodName = GetPeriodNameForQuestionScore(inProjectID, inDateFormat, inCultureInfo, inRoundTitle, inParams);

            string locationName = string.Empty;
            while (inHierarchySearchParams != null)
            {
                locationName = inHierarchySearchParams.LocationName + (locationName != string.Empty ? "-" : string.Empty) + locationName;
                inHierarchySearchParams = inHierarchySearchParams.Parent;
            }
            // Trimming removes dashes only at the ends. For example, an empty root name yields
            // "-Paris", which is trimmed to "Paris"; dashes inside names stay.
            locationName = locationName.Trim(new char[] { '-' });
            retVal = periodName + " " + locationName;
                        
            return retVal;
        }

        /// <summary>
        /// Same label shape as the other overload, but the location part comes from GetLocationName
        /// for a list of hierarchy value items.
        /// </summary>
        private string GetQuestionScoreColumnName(SOLocationHierarchy inLocationHierarchy, Guid inProjectID, string inDateFormat, CultureInfo inCultureInfo, string inRoundTitle, GeneralSearchParams inParams,
                                            SOHieararchyValueItemQuery[] inHierarchySearchParams)
        {
            string retVal = string.Empty;

            string periodName = GetPeriodNameForQuestionScore(inProjectID, inDateFormat, inCultureInfo, inRoundTitle, inParams);

            string locationName = GetLocationName(inLocationHierarchy, inProjectID, inHierarchySearchParams);
            
            retVal = periodName + " " + locationName;

            // GetLocationName ends every entry with " ,", so trimming commas removes only the
            // final comma and leaves the space before it. Example: "Round 1" and "Region North ,"
            // give "Round 1 Region North ".
            retVal = retVal.Trim(new char[] {','});

            return retVal;
        }

        /// <summary>
        /// For each value item, looks up the column's display name among the project's column infos
        /// and the value's text among that column's data, then appends "name value ,". Example:
        /// items Region/North and City/Paris produce "Region North ,City Paris ,". A column or
        /// value with no match leaves that part empty, but the separator is still added. A null
        /// list returns an empty string.
        /// </summary>
        private string GetLocationName(SOLocationHierarchy inLocationHierarchy, Guid inProjectID, SOHieararchyValueItemQuery[] inHierarchySearchParams)
        {
            string retVal = string.Empty;

            if (inHierarchySearchParams != null)
            {
                foreach (SOHieararchyValueItemQuery valueItem in inHierarchySearchParams)
                {
                    string columnName = string.Empty;
                    string valueName = string.Empty;

                    // Column infos are fetched inside the loop, once per value item. When several
                    // infos share an ItemID, the last match wins, whereas the value search below
                    // stops at the first match.
                    SOHieararchyColumnInfo[] allColumns = mProvider.GetProjectColumnInfos(inProjectID);
                    foreach (SOHieararchyColumnInfo columnInfo in allColumns)
                    {
                        if (columnInfo.ItemID == valueItem.ItemID)
                        {
                            columnName = columnInfo.Name;
                        }
                    }

                    // Column data held on the hierarchy is used first; the provider is queried by
                    // hierarchy ID and item ID only when that returns null.
                    SOHieararchyColumnData[] allColumnData = inLocationHierarchy.GetColumnData(valueItem.ItemID);
                    if (allColumnData == null)
                    {
                        allColumnData = mProvider.GetProjectColumnData(inLocationHierarchy.HierarchyID, valueItem.ItemID);
                    }

                    foreach (SOHieararchyColumnData columnData in allColumnData)
                    {
                        if (columnData.ValueID == valueItem.ValueID)
                        {
                            valueName = columnData.Value;
                            break;
                        }
                    }

                    retVal = retVal + columnName + " " + valueName + " ,";

                }
            }

            return retVal;
        }


        /// <summary>
        /// Builds the period text for the label. With no round IDs, it formats the search date
        /// range with inDateFormat and inCultureInfo. With round IDs, it uses round names: those
        /// already in inParams.RoundNames if present, otherwise names looked up from the project's
        /// rounds. Returns an empty string when inParams is null or no names are found.
        /// </summary>
        private string GetPeriodNameForQuestionScore(Guid inProjectID, string inDateFormat, CultureInfo inCultureInfo, string inRoundTitle, GeneralSearchParams inParams)
        {
            string retVal = string.Empty;
            if (inParams != null)
            {
                if (inParams.RoundIDs == null)
                {
                    // Only calendar dates are compared, so a range within one day, such as 09:00
                    // to 17:00, prints as a single date.
                    if (inParams.Start.Date != inParams.End.Date)
                    {
                        retVal = inParams.Start.ToString(inDateFormat, inCultureInfo) + "-" + inParams.End.ToString(inDateFormat, inCultureInfo);
                    }
                    else
                    {
                        retVal = inParams.Start.ToString(inDateFormat, inCultureInfo);
                    }
                }
                else if (inParams.RoundNames != null)
                {
                    // Only the first and last names are shown, prefixed by inRoundTitle with no
                    // added space. For example, title "Round " and names "1", "2", "3" give "Round
                    // 1 - 3". An empty array leaves the result empty.
                    if (inParams.RoundNames.Length > 1)
                    {
                        retVal = inRoundTitle + inParams.RoundNames[0] + " - "
                            + inParams.RoundNames[inParams.RoundNames.Length - 1];
                    }
                    else if (inParams.RoundNames.Length == 1)
                    {
                        retVal = inRoundTitle + inParams.RoundNames[0];
                    }
                }
                else
                {
                    // Names follow the order of RoundIDs, not the order of the project's rounds.
                    // An ID with no matching round adds nothing, and rounds sharing an ID each add
                    // a name.
                    SOProjectRound[] rounds = mProvider.GetRounds(inProjectID);
                    List<string> roundNames = new List<string>();
                    if (inParams.RoundIDs != null)
                    {
                        foreach (int roundId in inParams.RoundIDs)
                        {
                            foreach (SOProjectRound round in rounds)
                            {
                                if (round.ID == roundId)
                                {
                                    roundNames.Add(round.Name);
                                }
                            }
                        }
                    }
                    // Same first-to-last format as the RoundNames branch above.
                    if (roundNames.Count > 1)
                    {
                        retVal = inRoundTitle + roundNames[0] + " - "
                            + roundNames[roundNames.Count - 1];
                    }
                    else if (roundNames.Count == 1)
                    {
                        retVal = inRoundTitle + roundNames[0];
                    }
                }
            }

            return retVal;

        }

        /// <summary>
        /// Fetches the attachment rows for one subject from the Attachments cube, filtered on the
        /// SubjectId known column, with ShouldTranslate set to true unlike the answer queries.
        /// Returns null with outError set when the call fails or does not return exactly one table.
        /// </summary>
        public DataTable GetSubjectAttachments(Guid inProjectID, int inSubjectID, out string outError)
        {
            DataTable retVal = null;
            try
            {
                SimpleQueryDescriptor desc = new SimpleQueryDescriptor();
                desc.ProjectID = inProjectID;
                desc.CubeType = eCubeType.Attachments;

                desc.ShouldTranslate = true;

                desc.FilterInfos = new FilterInfoCube[1];
                desc.FilterInfos[0] = new FilterInfoCube();

                // Column -1 paired with a KnownColumn is the form every filter in this file uses;
                // the subject ID is passed as its decimal string.
                desc.FilterInfos[0].Column = -1;
                desc.FilterInfos[0].KnownColumn = (int)eAttachmentsCubeKnownColumns.SubjectId;
                desc.FilterInfos[0].Values = new string[] { inSubjectID.ToString() };
                DataSet dataSet;
                dataSet = mProvider.SOMainService.GetSimpleDataQuery
                    (desc, out outError);
                if (dataSet != null && dataSet.Tables != null && dataSet.Tables.Count == 1)
                {
                    retVal = dataSet.Tables[0];
                    dataSet.Tables.Clear();
                    retVal.TableName = "SubjectAttachments";
                }
            }
            catch (Exception ex)
            {
                outError = ex.ToString();
            }
            return retVal;
        }

        /// <summary>
        /// Convenience overload that passes null for the question, chapter and value filters, so no
        /// answer filters are set.
        /// </summary>
        public DataTable GetSubjectsAnswerData(Guid inProjectID, GeneralSearchParams inParams, out string outError)
        {
            return GetSubjectsAnswerData(inProjectID, inParams, null, //
                                                null, null, out outError);
        }

        /// <summary>
        /// Queries the SubjectAnswers cube sorted by Code descending, optionally narrowed to one
        /// question. The chapter-path and value-type filters apply only together with
        /// inOnlyQuestionID; with a null question ID both are ignored. A returned table gets the
        /// derived columns from FixAnswerTable and is named SubjectsAnswerData.
        /// </summary>
        public DataTable GetSubjectsAnswerData(Guid inProjectID, GeneralSearchParams inParams, //
                                                    string inOnlyQuestionID, string inOnlyChapterHier, string[] inOnlyValues, out string outError)
        {
            DataTable retVal = null;
            try
            {
                
                SimpleQueryDescriptor desc = new SimpleQueryDescriptor();
                desc.ProjectID = inProjectID;
                desc.CubeType = eCubeType.SubjectAnswers;

                if (inOnlyQuestionID != null)
                {
                    List<FilterInfoCube> filters = new List<FilterInfoCube>();
                    FilterInfoCube tmp;

                    tmp = new FilterInfoCube();
                    tmp.Column = -1;
                    tmp.KnownColumn = (int)eSOAnswerDataCubeKnownColumns.Code;
                    tmp.Values = new string[] { inOnlyQuestionID };
                    filters.Add(tmp);

                    // An empty chapter path counts as no filter, the same as null.
                    if (inOnlyChapterHier != null && inOnlyChapterHier.Length > 0)
                    {
                        tmp = new FilterInfoCube();
                        tmp.Column = -1;
                        tmp.KnownColumn = (int)eSOAnswerDataCubeKnownColumns.ItemPath;
                        tmp.Values = new string[] { inOnlyChapterHier };
                        filters.Add(tmp);
                    }

                    if (inOnlyValues != null && inOnlyValues.Length > 0)
                    {
                        tmp = new FilterInfoCube();
                        tmp.Column = -1;
                        tmp.KnownColumn = (int)eSOAnswerDataCubeKnownColumns.ValueType;
                        tmp.Values = inOnlyValues;
                        filters.Add(tmp);
                    }

                    desc.FilterInfos = filters.ToArray();
                }

                desc.ShouldTranslate = false;

                desc.SortByColumn = (int)eSOAnswerDataCubeKnownColumns.Code;
                desc.SortAsc = false;

                // Here SetQuery receives ValueID as the known column, where the score query passes
                // ScoreValue.
                inParams.SetQuery(desc, (int)eSOAnswerDataCubeKnownColumns.ValueID, false);

                DataSet dataSet;
                dataSet = mProvider.SOMainService.GetSimpleDataQuery
                    (desc, out outError);
                if (dataSet != null && dataSet.Tables.Count == 1)
                {
                    retVal = dataSet.Tables[0];
                    // FixAnswerTable adds named columns, so it runs once per table; adding the
                    // same column name a second time throws a DuplicateNameException.
                    this.FixAnswerTable(retVal);
                    dataSet.Tables.Clear();
                    retVal.TableName = "SubjectsAnswerData";
                }
            }
            catch (Exception ex)
            {
                outError = ex.ToString();
            }
            
            return retVal;
        }

        /// <summary>
        /// Builds, but does not run, a SubjectAnswers descriptor with NoMeasurements set. The
        /// chapter-path, topic-index and value-type filters apply only when inOnlyAnswerID is not
        /// null, and a topic index of -1 means no topic filter. On success outError is null; on an
        /// exception it holds the exception text and null is returned.
        /// </summary>
        private SimpleQueryDescriptor GetSubjectsAnswerQuery(Guid inProjectID, GeneralSearchParams inParams, //
                                                    string inOnlyAnswerID, string inChapterHier, int inTopicIdx, string[] inOnlyValues, out string outError)
        {
            SimpleQueryDescriptor retVal = null;
            outError = null;
            try
            {
                SimpleQueryDescriptor desc = new SimpleQueryDescriptor();
                desc.ProjectID = inProjectID;
                desc.CubeType = eCubeType.SubjectAnswers;

                desc.NoMeasurements = true;

                // new int[1] holds a single 0, the array's default value.
                desc.BasicDimensionColumns = new int[1];

                if (inOnlyAnswerID != null)
                {
                    List<FilterInfoCube> filters = new List<FilterInfoCube>();
                    FilterInfoCube tmp;

                    tmp = new FilterInfoCube();
                    tmp.Column = -1;
                    tmp.KnownColumn = (int)eSOAnswerDataCubeKnownColumns.Code;
                    tmp.Values = new string[] { inOnlyAnswerID };
                    filters.Add(tmp);

                    if (!string.IsNullOrEmpty(inChapterHier))
                    {
                        tmp = new FilterInfoCube();
                        tmp.Column = -1;
                        tmp.KnownColumn = (int)eSOAnswerDataCubeKnownColumns.ItemPath;
                        tmp.Values = new string[] { inChapterHier };
                        filters.Add(tmp);
                    }

                    // Example: inTopicIdx 3 adds a TopicIdx filter with the value "3", while -1
                    // adds none.
                    if (inTopicIdx != -1)
                    {
                        tmp = new FilterInfoCube();
                        tmp.Column = -1;
                        tmp.KnownColumn = (int)eSOAnswerDataCubeKnownColumns.TopicIdx;
                        tmp.Values = new string[] { inTopicIdx.ToString() };
                        filters.Add(tmp);
                    }

                    if (inOnlyValues != null && inOnlyValues.Length > 0)
                    {
                        tmp = new FilterInfoCube();
                        tmp.Column = -1;
                        tmp.KnownColumn = (int)eSOAnswerDataCubeKnownColumns.ValueType;
                        tmp.Values = inOnlyValues;
                        filters.Add(tmp);
                    }

                    desc.FilterInfos = filters.ToArray();
                }

                desc.ShouldTranslate = false;

                inParams.SetQuery(desc, (int)eSOAnswerDataCubeKnownColumns.ValueID, false);

                retVal = desc;
            }
            catch (Exception ex)
            {
                outError = ex.ToString();
            }

            return retVal;
        }

        /// <summary>
        /// Builds, without running, the same kind of descriptor as GetSubjectsAnswerQuery, but
        /// narrowed to good or bad answers instead of a topic. All filters, including the good/bad
        /// ones, apply only when inOnlyAnswerID is not null, so with a null answer ID inIsGood
        /// changes nothing.
        /// </summary>
        private SimpleQueryDescriptor GetSubjectsGoodOrBadAnswerQuery(Guid inProjectID, GeneralSearchParams inParams, //
                                                    string inOnlyAnswerID, string inChapterHier, bool inIsGood, out string outError)
        {
            SimpleQueryDescriptor retVal = null;
            outError = null;
            try
            {
                //0 is Bad
                //1 is Good

                SimpleQueryDescriptor desc = new SimpleQueryDescriptor();
                desc.ProjectID = inProjectID;
                desc.CubeType = eCubeType.SubjectAnswers;

                desc.NoMeasurements = true;

                desc.BasicDimensionColumns = new int[1];

                if (inOnlyAnswerID != null)
                {
                    List<FilterInfoCube> filters = new List<FilterInfoCube>();
                    FilterInfoCube tmp;

                    tmp = new FilterInfoCube();
                    tmp.Column = -1;
                    tmp.KnownColumn = (int)eSOAnswerDataCubeKnownColumns.Code;
                    tmp.Values = new string[] { inOnlyAnswerID };
                    filters.Add(tmp);

                    if (!string.IsNullOrEmpty(inChapterHier))
                    {
                        tmp = new FilterInfoCube();
                        tmp.Column = -1;
                        tmp.KnownColumn = (int)eSOAnswerDataCubeKnownColumns.ItemPath;
                        tmp.Values = new string[] { inChapterHier };
                        filters.Add(tmp);
                    }

                    // This filter puts "1" or "0" on IsGood according to inIsGood. For bad answers
                    // the filter after it also requires IsBad to be "1".
                    tmp = new FilterInfoCube();
                    tmp.Column = -1;
                    tmp.KnownColumn = (int)eSOAnswerDataCubeKnownColumns.IsGood;
                    string filterValue = inIsGood ? "1" : "0"; 
                    tmp.Values = new string[] { filterValue };
                    filters.Add(tmp);

                    // Good means IsGood "1", and bad means IsGood "0" together with IsBad "1". A
                    // row with both flags "0" therefore matches neither request.
                    if (!inIsGood)
                    {
                        tmp = new FilterInfoCube();
                        tmp.Column = -1;
                        tmp.KnownColumn = (int)eSOAnswerDataCubeKnownColumns.IsBad;
                        tmp.Values = new string[] { "1" };
                        filters.Add(tmp);
                    }
                    desc.FilterInfos = filters.ToArray();
                }

                desc.ShouldTranslate = false;

                inParams.SetQuery(desc, (int)eSOAnswerDataCubeKnownColumns.ValueID, false);

                retVal = desc;
            }
            catch (Exception ex)
            {
                outError = ex.ToString();
            }

            return retVal;
        }

        /// <summary>
        /// Adds computed string columns to an answer table, each only when the columns its
        /// expression reads are present. FixedValue draws on Code, ValueExt and Value. FixedText
        /// draws on Topic together with Question or, failing that, QuestionPerfText. These are
        /// expression columns, so their values are computed from the source columns in the same
        /// row.
        /// </summary>
        private void FixAnswerTable(DataTable ioTable)
        {
            if (ioTable.Columns.Contains(eSOAnswerDataCubeKnownColumns.Code.ToString()) &&
                ioTable.Columns.Contains(eSOAnswerDataCubeKnownColumns.ValueExt.ToString()) &&
                ioTable.Columns.Contains(eSOAnswerDataCubeKnownColumns.Value.ToString()))
            {
                // FixedValue is "value - valueext" when both code and valueext are non-empty,
                // valueext alone when only valueext is non-empty, and value otherwise. Example:
                // value "Yes" and valueext "Partly" give "Yes - Partly" with code "Q1" and
                // "Partly" with an empty code.
                ioTable.Columns.Add(eSOAnswerDataCubeKnownColumnsEx.FixedValue.ToString(), typeof(string),
                    "iif(len(code) > 0 and len(valueext) > 0, value + ' - ' + isnull(valueext, value), iif(len(valueext) > 0, isnull(valueext, value), value))");
            }

            if (ioTable.Columns.Contains(eSOAnswerDataCubeKnownColumns.Topic.ToString())
                && ioTable.Columns.Contains(eSOAnswerDataCubeKnownColumns.Question.ToString()))
            {
                // FixedText shows the topic when it is non-empty and the question text otherwise.
                ioTable.Columns.Add(eSOAnswerDataCubeKnownColumnsEx.FixedText.ToString(), typeof(string),
                    "iif(len(topic) > 0 , topic, question)");
            }
            else if (ioTable.Columns.Contains(eSOAnswerDataCubeKnownColumns.Topic.ToString())
                && ioTable.Columns.Contains(eSOAnswerDataCubeKnownColumns.QuestionPerfText.ToString()))
            {
                ioTable.Columns.Add(eSOAnswerDataCubeKnownColumnsEx.FixedText.ToString(), typeof(string),
                    "iif(len(topic) > 0 , topic, QuestionPerfText)");
            }
        }
    }
}
