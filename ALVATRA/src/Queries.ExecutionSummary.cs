using System;
using System.Collections.Generic;
using System.Data;

using SOServices.Services.SOMain;


namespace ALVATRA
{
   /// <summary>
   /// This class includes functions that include queries to a survey solutions project. 
   /// The queries do not require a subject view to be included.
   /// </summary>
   public partial class Queries
   {
      #region Publicly accessible functions

      /// <summary>
      /// This query returns the project's execution summary, with the project locations filtered by 
      /// inFilterParams, with a new column per column in inQuestionsIDs, questionIDTitles, with the  answet
      /// to the corresponding question.
      /// </summary>
      /// <param name="inProjectID">The project to query, mandatory parameter - cannot be null </param>
      /// <param name="inSearchParams">Defines the search should any search be on, pass an initiallized object that is NOT on to query the entire project.</param>
      /// <param name="inFilterParams">Defines the location query hierarchy filter, should it be null query the entire project</param>
      /// <param name="inQuestionsIDs">Defines the query questions mandatory parameter - cannot be null </param>
      /// <param name="inChapters">Defines the chapter per question, mandatory parameter - cannot be null </param>
      /// <param name="inExtraFilters">Defines an extra filter based on questions, or null for no such additional filter</param>
      /// <param name="inQuestionTitles">Defines the titles of the columns to be added</param>
      /// <param name="outErrors">If an error occured it will be stored in this variable it is also set to null on success</param>
      /// <returns>A potentially null data table with the project execution summary and the corresponding answer per question ID.</returns>
      public DataTable GetProjectExecutionSummaryWithAnswers(Guid inProjectID, GeneralSearchParams inSearchParams, SOHieararchyColumnData[] inFilterParams, string[] inQuestionsIDs, string[] inChapters, string[] inQuestionTitles, int[] inTopicIdx, string[] inQuestionIDForColor, SubjectViewQueryInfo inSubjectViewQuery, FilterByQuestions[] inExtraFilters, string [] inClientDatas, out string outErrors)
      {
         // The column-data filter is turned into value items first, then handled by the overload
         // that takes value items.
         return GetProjectExecutionSummaryWithAnswers(inProjectID, inSearchParams, SOHieararchyValueItemQuery.CreateArray(inFilterParams),
                                                      inQuestionsIDs, inChapters, inQuestionTitles, inTopicIdx, inQuestionIDForColor, inSubjectViewQuery, inExtraFilters, inClientDatas, out outErrors);
      }
      /// <summary>
      /// Builds the summary table, then adds one string column per question title and one int
      /// colour column per colour question, and fills them from the subjects' answers. Returns null
      /// when the summary query fails.
      /// </summary>
      private DataTable DoGetProjectExecutionSummaryWithAnswers(Guid inProjectID, GeneralSearchParams inSearchParams, FilterHierarchy[] inHierarchySearchParams, string[] inQuestionsIDs, string[] inChapters, string[] inQuestionTitles, int[] inTopicIdx, string[] inQuestionIDForColor, SubjectViewQueryInfo inSubjectViewQuery, FilterByQuestions[] inExtraFilters, string [] inClientDatas, out string outErrors)
      {
         DataTable ProjectExecutionSummaryTable = null;
         // With no extra filters the plain summary is used, which can also filter by client data.
         // With extra filters the question-answer query is used, which also filters by client data.
         if (inExtraFilters == null || inExtraFilters.Length == 0)
         {
            ProjectExecutionSummaryTable = GetProjectExecutionSummary(inProjectID, inSearchParams, inHierarchySearchParams, inSubjectViewQuery, inClientDatas, out outErrors);
         }
         else
         {
            ProjectExecutionSummaryTable = GetProjectExecutionSummaryByQuestionAnswers(inProjectID, inSearchParams, inHierarchySearchParams, inSubjectViewQuery, inExtraFilters, inClientDatas, out outErrors);
         }
         // Answer and colour columns are only added when there is at least one row, so an empty
         // result comes back with no extra columns and no answer query is made.
         if (ProjectExecutionSummaryTable != null && ProjectExecutionSummaryTable.Rows.Count > 0)
         {
            // Captured before any column is added; answer column positions are counted from here.
            int baseSubjectCols = ProjectExecutionSummaryTable.Columns.Count;

            // Add columns to the ProjectExecutionSummary data table
            foreach (string aColumnName in inQuestionTitles)
            {
               ProjectExecutionSummaryTable.Columns.Add(aColumnName, typeof(string));
            }

            int colIdx;
            string anAnswerID;
            int answerIdx;
            // Maps a colour question ID to the ordinal of its colour column. It stays empty when
            // no colour questions are given, so the colour step below is skipped.
            Dictionary<string,int> questionIDForColor2Column = new Dictionary<string,int>();
            if (inQuestionIDForColor != null && inQuestionIDForColor.Length > 0)
            {
               colIdx = -1;
               foreach (string questionIDForColor in inQuestionIDForColor)
               {
                  // One int colour column per question ID, named with an "_CC" suffix and placed
                  // after the title columns. A question ID repeated here throws from Columns.Add
                  // because the name would already exist.
                  colIdx = ProjectExecutionSummaryTable.Columns.Add(questionIDForColor + "_CC", typeof(int)).Ordinal;
                  questionIDForColor2Column[questionIDForColor] = colIdx;
               }
            }

            // IndexOf returns the first match, so a question ID listed twice only fills its first
            // column.
            List<string> questionIDList = new List<string>(inQuestionsIDs);
            // Starts as a copy of the IDs and is only updated in memory; the table's column names
            // stay as given in inQuestionTitles.
            List<string> questionTitles = new List<string>(inQuestionsIDs);
            
            // Answers are fetched with only the search parameters, without the hierarchy or extra
            // filters, so answers for subjects outside the summary are fetched and then never
            // matched. This call overwrites the error text from the summary query.
            DataTable AnswerDataForQuestionsTable = GetSubjectsAnswerDataForQuestions(inProjectID, inSearchParams, inQuestionsIDs, inChapters, inTopicIdx, out outErrors);

            foreach (DataRow psRow in ProjectExecutionSummaryTable.Rows)
            {
               foreach (DataRow aRow in AnswerDataForQuestionsTable.Rows)
               {
                  // Every summary row is compared with every answer row, so the cost is summary
                  // rows times answer rows. Both SubjectID columns are unboxed straight to int,
                  // and a DBNull or other type there throws.
                  if (((int)psRow[eSOExecutionCubeKnownColumns.SubjectID.ToString()]) == ((int)aRow[eSOAnswerDataCubeKnownColumns.SubjectID.ToString()]))
                  {
                     anAnswerID = (string)aRow[eSOAnswerDataCubeKnownColumns.QuestionID.ToString()];
                     answerIdx = questionIDList.IndexOf(anAnswerID);
                     if (answerIdx != -1)
                     {
                        // Answer cells sit after the original summary columns: a question at list
                        // index i lands at column baseSubjectCols + i, so inQuestionTitles must
                        // have one title per question ID, in the same order. With 12 base columns
                        // and three titles, the second question's answer goes to column 13. Commas
                        // are shown in place of the '~' separator in the fixed value.
                        psRow[answerIdx + baseSubjectCols] = aRow[eSOAnswerDataCubeKnownColumnsEx.FixedValue.ToString()].ToString().Replace('~', ',');

                        // development time fix... 
                        if (questionTitles[answerIdx] == anAnswerID)
                        {
                           questionTitles[answerIdx] = aRow[eSOAnswerDataCubeKnownColumns.Question.ToString()].ToString();
                        }
                        // answerIdx is reused here: TryGetValue overwrites it with the colour
                        // column's ordinal, so nothing after this line may rely on it still being
                        // the question index.
                        if (questionIDForColor2Column.TryGetValue(anAnswerID, out answerIdx))
                        {
                           psRow[answerIdx] = aRow[eSOAnswerDataCubeKnownColumns.AnswerColor.ToString()];
                        }
                     }
                  }
               }
            }
         }

         return ProjectExecutionSummaryTable;

      }
      /// <summary>
      /// This query allows question answers to be used as additional filter.
      /// </summary>
      /// <param name="inProjectID">The project to query, mandatory parameter - cannot be null </param>
      /// <param name="inParams">Defines the search should any search be on, pass an initiallized object that is NOT on to query the entire project.</param>
      /// <param name="inHierarchySearchParams">Defines the hierarchy filter </param>
      /// <param name="inSubjectViewQuery">Defines the subject view query, or null for none</param>
      /// <param name="inExtraFilters">Defines the question based filters</param>
      /// <param name="outError">If an error occured it will be stored in this variable, and null returned.</param>
      /// <returns>A potentially null data table with the project execution summary.</returns>
      public DataTable GetProjectExecutionSummaryByQuestionAnswers(Guid inProjectID, GeneralSearchParams inParams, FilterHierarchy[] inHierarchySearchParams, SubjectViewQueryInfo inSubjectViewQuery, FilterByQuestions[] inExtraFilters, out string outError)
      {
         return GetProjectExecutionSummaryByQuestionAnswers(inProjectID, inParams, inHierarchySearchParams, inSubjectViewQuery, inExtraFilters, null, out outError);
      }
      private DataTable GetProjectExecutionSummaryByQuestionAnswers(Guid inProjectID, GeneralSearchParams inParams, FilterHierarchy[] inHierarchySearchParams, SubjectViewQueryInfo inSubjectViewQuery, FilterByQuestions[] inExtraFilters, string[] inClientDatas, out string outError)
      {
         DataTable ProjectExecutionSummaryTable = null;
         try
         {
            SimpleQueryDescriptor query = new SimpleQueryDescriptor();
            if (inSubjectViewQuery != null)
            {
               query.AddSubjectAction = true;               
               query.SubjectViewQuery = inSubjectViewQuery.CreateViewQuery();
            }
            query.ProjectID = inProjectID;
            query.CubeType = eCubeType.eExecutionLocations;          
            query.ShouldTranslate = true;

            // Add a filter per extra filter
            int cnt = inExtraFilters == null ? 0 : inExtraFilters.Length;
            // One filter per extra filter, each carrying its own sub-query on answers instead of
            // fixed values. Column -1 and KnownColumn 0 are set the same way for every entry;
            // other filters in this file use -1 with a known column.
            int clientCnt = (inClientDatas != null && inClientDatas.Length > 0) ? 1 : 0;
            query.FilterInfos = new FilterInfoCube[cnt + clientCnt];
            for (int i = 0; i < cnt; i++)
            {
               query.FilterInfos[i] = new FilterInfoCube();
               query.FilterInfos[i].Column = -1;
               query.FilterInfos[i].KnownColumn = 0;
               // A filter with no good/bad flag matches a specific answer; a filter with the flag
               // matches good or bad answers for that question. Each sub-query overwrites
               // outError, so only the last builder's error text is left before the main query
               // sets it again.
               if (!inExtraFilters[i].IsGoodOrBad.HasValue)
               {
                  query.FilterInfos[i].SimpleQuery = GetSubjectsAnswerQuery(inProjectID, inParams, inExtraFilters[i].QuestionID, inExtraFilters[i].Chapter, inExtraFilters[i].TopicIdx, inExtraFilters[i].Answer, out outError);
               }
               else
               {
                  query.FilterInfos[i].SimpleQuery = GetSubjectsGoodOrBadAnswerQuery(inProjectID, inParams, inExtraFilters[i].QuestionID, inExtraFilters[i].Chapter, inExtraFilters[i].IsGoodOrBad.Value, out outError);
               }
            }

            if (clientCnt > 0)
            {
               query.FilterInfos[cnt] = new FilterInfoCube();
               query.FilterInfos[cnt].Column = -1;
               query.FilterInfos[cnt].KnownColumn = (int)eSOExecutionCubeKnownColumns.ClientData;
               query.FilterInfos[cnt].Values = inClientDatas;
            }

            // Called after FilterInfos is set, so whatever SetQuery adds works on top of the
            // answer filters.
            inParams.SetQuery(query, 10);

            if (inHierarchySearchParams != null)
            {
               query.FilerHierarchies = inHierarchySearchParams;
            }

            // The sort is given both as a SortColumns entry and as SortByColumn/SortAsc, each
            // descending on OrderCol. The other summary query keeps both in step too, so change
            // them together.
            query.SortColumns = new SortColumn[1];
            query.SortColumns[0] = GenerateNewSortColumn();
            query.SortColumns[0].KnownColumn = (int)eSOExecutionCubeKnownColumnsEx.OrderCol;
            query.SortColumns[0].SortAsc = false;
            
            query.SortByColumn = (int)eSOExecutionCubeKnownColumnsEx.OrderCol;
            query.SortAsc = false;
            DataSet ds = mProvider.SOMainService.GetSimpleDataQuery(query, out outError);
            // Only a reply with exactly one table is accepted. The table is detached from its
            // DataSet before being returned, because a DataTable can belong to only one DataSet.
            if (ds != null && ds.Tables.Count == 1)
            {
               ProjectExecutionSummaryTable = ds.Tables[0];
               ds.Tables.Clear();
               ProjectExecutionSummaryTable.TableName = "ProjectExecutionSummary";
            }
         }
         catch (Exception ex)
         {
            // Any exception is reported through outError and the method returns null; it is never
            // rethrown.
            outError = ex.ToString();
         }

         return ProjectExecutionSummaryTable;
      }

      #region Execution Queries
      /// <summary>
      /// This query returns the total number of locations in this project.
      /// </summary>
      /// <param name="inProjectID">The project to query, mandatory parameter - cannot be null </param>
      /// <param name="inLocationID">The requested location ID</param>
      /// <param name="outError">If an error occured it will be stored in this variable, and -1 returned.</param>
      /// <returns> Number of locations in this project</returns>
      public int GetProjectExecutionCount(Guid inProjectID, int inLocationID, out string outError)
      {
         return DoGetProjectExecutionCount(inProjectID, inLocationID, null, out outError);
      }
      public int GetProjectExecutionCount(Guid inProjectID, int inLocationID, bool inEnforceUserHierarhcy, out string outError)
      {
         return DoGetProjectExecutionCount(inProjectID, inLocationID, inEnforceUserHierarhcy, out outError);
      }
      /// <summary>
      /// Counts the executions at a single location. The location ID is sent as its string form.
      /// </summary>
      private int DoGetProjectExecutionCount(Guid inProjectID, int inLocationID, bool? inEnforceUserHierarhcy, out string outError)
      {
         int ProjectExecutionCount = -1;
         try
         {
            SimpleGroupingQueryDescriptor query = new SimpleGroupingQueryDescriptor();
            query.ProjectID = inProjectID;
            query.CubeType = eCubeType.eExecutionLocations;         
            query.ShouldTranslate = false;
            query.FilterInfos = new FilterInfoCube[1];
            query.FilterInfos[0] = new FilterInfoCube();
            query.FilterInfos[0].Column = -1;
            query.FilterInfos[0].KnownColumn = (int)eSOExecutionCubeKnownColumns.LocationID;
            query.FilterInfos[0].Values = new string[] { inLocationID.ToString() };
            // When no value is given, the user hierarchy is enforced by default.
            if (inEnforceUserHierarhcy.HasValue)
            {
               query.EnforceUserHierarhcy = inEnforceUserHierarhcy.Value;
            }
            else
            {
               query.EnforceUserHierarhcy = true;
            }
            DataSet ds = mProvider.SOMainService.GetSimpleGroupDataQuery(query, out outError);
            // Only a single-row, single-table reply is read. A DBNull count makes the cast throw,
            // and that is reported through outError with -1 returned.
            if (ds != null && ds.Tables.Count == 1 && ds.Tables[0].Rows.Count == 1)
            {
               ProjectExecutionCount = (int)ds.Tables[0].Rows[0]["Count"];
            }
         }
         catch (Exception ex)
         {
            outError = ex.ToString();
         }
         return ProjectExecutionCount;
      }

      /// <summary>
      /// This query returns the total number of locations in this project.
      /// </summary>
      /// <param name="inProjectID">The project to query, mandatory parameter - cannot be null </param>
      /// <param name="inParams">Defines the search should any search be on, pass an initiallized object that is NOT on to query the entire project. </param>
      /// <param name="outError">If an error occured it will be stored in this variable, and -1 returned.</param>
      /// <returns></returns>
      public int GetProjectExecutionCount(Guid inProjectID, GeneralSearchParams inParams, out string outError)
      {
         return DoGetProjectExecutionCount(inProjectID, inParams, null, null, out outError);
      }
      public int GetProjectExecutionCount(Guid inProjectID, GeneralSearchParams inParams, bool inEnforceUserHierarchy, out string outError)
      {
         return DoGetProjectExecutionCount(inProjectID, inParams, null, inEnforceUserHierarchy, out outError);
      }
      public int GetProjectExecutionCount(Guid inProjectID, GeneralSearchParams inParams, SOHieararchyColumnData[] inFilter, bool? inEnforceUserHierarhcy, out string outError)
      {
         return GetProjectExecutionCount(inProjectID, inParams, SOHieararchyValueItemQuery.CreateArray(inFilter), inEnforceUserHierarhcy, out outError);
      }
      public int GetProjectExecutionCount(Guid inProjectID, GeneralSearchParams inParams, SOHieararchyValueItemQuery[] inFilter, bool? inEnforceUserHierarhcy, out string outError)
      {
         return DoGetProjectExecutionCount(inProjectID, inParams, SOHieararchyValueItemQuery.CreateFilter(inFilter), inEnforceUserHierarhcy, out outError);
      }
      public int GetProjectExecutionCount(Guid inProjectID, GeneralSearchParams inParams, SOLocationHierarchyDataItem inHierarchySearchParams, out string outError)
      {
         // BuildHierarchyFilter writes outError first; the query call then overwrites it, so a
         // hierarchy build error is lost unless the query itself fails to run.
         return DoGetProjectExecutionCount(inProjectID, inParams, SOLocationHierarchyDataItem.BuildHierarchyFilter(inHierarchySearchParams, out outError), null, out outError);
      }
      public int GetProjectExecutionCount(Guid inProjectID, GeneralSearchParams inParams, SOLocationHierarchyDataItem inHierarchySearchParams, bool inEnforceUserHierarhcy, out string outError)
      {
         return DoGetProjectExecutionCount(inProjectID, inParams, SOLocationHierarchyDataItem.BuildHierarchyFilter(inHierarchySearchParams, out outError), inEnforceUserHierarhcy, out outError);
      }
      /// <summary>
      /// Returns -1 on any failure, including a reply that is not exactly one row or a null count,
      /// so callers must check for -1 as well as outError.
      /// </summary>
      private int DoGetProjectExecutionCount(Guid inProjectID, GeneralSearchParams inParams, FilterHierarchy[] inHierarchySearchParams, bool? inEnforceUserHierarhcy, out string outError)
      {
         int ProjectExecutionCount = -1;
         try
         {
            SimpleGroupingQueryDescriptor query = new SimpleGroupingQueryDescriptor();
            query.ProjectID = inProjectID;
            query.CubeType = eCubeType.eExecutionLocations;
            
            // The order matters: SetQuery runs before the hierarchy and enforcement flags are set,
            // so those values win over anything SetQuery sets on the same fields.
            inParams.SetQuery(query, 10);

            if (inHierarchySearchParams != null)
            {
               query.FilerHierarchies = inHierarchySearchParams;
            }
            if (inEnforceUserHierarhcy.HasValue)
            {
               query.EnforceUserHierarhcy = inEnforceUserHierarhcy.Value;
            }
            else
            {
               query.EnforceUserHierarhcy = true;
            }

            DataSet ds = mProvider.SOMainService.GetSimpleGroupDataQuery(query, out outError);
            // A null count is treated as unknown and -1 is returned, rather than a cast exception.
            if (ds != null && ds.Tables.Count == 1 && ds.Tables[0].Rows.Count == 1 && ds.Tables[0].Rows[0]["Count"] != DBNull.Value)
            {
               ProjectExecutionCount = (int)ds.Tables[0].Rows[0]["Count"];
            }
         }
         catch (Exception ex)
         {
            outError = ex.ToString();
         }

         return ProjectExecutionCount;

      }

      /// <summary>
      /// A daily count of the project execution, sorted ascending/ descending depending on the inSortAsc flag
      /// </summary>
      /// <param name="inProjectID">The project to query, MANDATORY PARAMETER - cannot be null </param>
      /// <param name="inParams">Defines the search should any search be on, pass an initiallized object that is NOT on to query the entire project. </param>
      /// <param name="inSortAsc">A flag for sorting ascending of descending</param>
      /// <param name="outError">If an error occured it will be stored in this variable, and null returned.</param>
      /// <returns>A data table with the count per schedule date</returns>
      public DataTable GetProjectExecutionSummaryDailyCount(Guid inProjectID, GeneralSearchParams inParams, bool inSortAsc, out string outError)
      {
         // The null is cast so that the private overload taking FilterHierarchy[] is picked; it
         // cannot be left to resolve on its own.
         return GetProjectExecutionSummaryDailyCount(inProjectID, inParams, (FilterHierarchy[])null, inSortAsc, out outError);
      }
      public DataTable GetProjectExecutionSummaryDailyCount(Guid inProjectID, GeneralSearchParams inParams, SOHieararchyColumnData[] inFilter, bool inSortAsc, out string outError)
      {
         return GetProjectExecutionSummaryDailyCount(inProjectID, inParams, SOHieararchyValueItemQuery.CreateArray(inFilter), inSortAsc, out outError);
      }
      public DataTable GetProjectExecutionSummaryDailyCount(Guid inProjectID, GeneralSearchParams inParams, SOHieararchyValueItemQuery[] inFilter, bool inSortAsc, out string outError)
      {
         return GetProjectExecutionSummaryDailyCount(inProjectID, inParams, SOHieararchyValueItemQuery.CreateFilter(inFilter), inSortAsc, out outError);
      }
      public DataTable GetProjectExecutionSummaryDailyCount(Guid inProjectID, GeneralSearchParams inParams, SOLocationHierarchyDataItem inHierarchySearchParams, bool inSortAsc, out string outError)
      {
         return GetProjectExecutionSummaryDailyCount(inProjectID, inParams, SOLocationHierarchyDataItem.BuildHierarchyFilter(inHierarchySearchParams, out outError), inSortAsc, out outError);
      }
      private DataTable GetProjectExecutionSummaryDailyCount(Guid inProjectID, GeneralSearchParams inParams, FilterHierarchy[] inHierarchySearchParams, bool inSortAsc, out string outError)
      {
         DataTable ProjectExecutionSummaryDailyCountTable = null;
         try
         {
            SimpleGroupingQueryDescriptor query = new SimpleGroupingQueryDescriptor();
            query.ProjectID = inProjectID;
            // Sorts by result column 1 of the grouped table, which follows the ScheduleDate group
            // column.
            query.SortByColumn = 1;
            query.SortAsc = inSortAsc;
            query.CubeType = eCubeType.eExecutionLocations;
            // Groups executions by schedule date, giving one count row per date.
            query.GroupByKnownCols = new int[] { (int)eSOExecutionCubeKnownColumnsEx.ScheduleDate };

            inParams.SetQuery(query, 10);

            if (inHierarchySearchParams != null)
            {
               query.FilerHierarchies = inHierarchySearchParams;
            }

            DataSet ds = mProvider.SOMainService.GetSimpleGroupDataQuery(query, out outError);
            if (ds != null && ds.Tables.Count == 1)
            {
               ProjectExecutionSummaryDailyCountTable = ds.Tables[0];
               ds.Tables.Clear();
               ProjectExecutionSummaryDailyCountTable.TableName = "ProjectExecutionSummaryDailyCount";
            }
         }
         catch (Exception ex)
         {
            outError = ex.ToString();
         }

         return ProjectExecutionSummaryDailyCountTable;
      }

      /// <summary>
      /// This functions returns the project execution summary, that the logged on user is supposed to see
      /// it will recieve locations, interviews and username to display for each location in the project
      /// </summary>
      /// <param name="inProjectID">The project to query, MANDATORY PARAMETER - cannot be null </param>
      /// <param name="inParams">Defines the search should any search be on, pass an initiallized object that is NOT on to query the entire project. </param>
      /// <param name="inSubjectViewQuery">Defines the subject view query, or null for none</param>
      /// <param name="inClientData">Defines the client data values to filter by, null or empty for no such filter</param>
      /// <param name="outError">If an error occured it will be stored in this variable, and null returned.</param>
      /// <returns>A data table with the project execution summary, or null on error</returns>
      public DataTable GetProjectExecutionSummary(Guid inProjectID, GeneralSearchParams inParams, Queries.SubjectViewQueryInfo inSubjectViewQuery, string[] inClientData, out string outError)
      {
         return GetProjectExecutionSummary(inProjectID, inParams, (FilterHierarchy[])null, inSubjectViewQuery, inClientData, out outError);
      }
      public DataTable GetProjectExecutionSummary(Guid inProjectID, GeneralSearchParams inParams, Queries.SOHieararchyValueItemQuery[] inFilter, Queries.SubjectViewQueryInfo inSubjectViewQuery, string[] inClientData, out string outError)
      {
         return GetProjectExecutionSummary(inProjectID, inParams, SOHieararchyValueItemQuery.CreateFilter(inFilter), inSubjectViewQuery, inClientData, out outError);
      }
      public DataTable GetProjectExecutionSummary(Guid inProjectID, GeneralSearchParams inParams, SOLocationHierarchyDataItem inHierarchySearchParams, Queries.SubjectViewQueryInfo inSubjectViewQuery, string[] inClientData, out string outError)
      {
         return GetProjectExecutionSummary(inProjectID, inParams, SOLocationHierarchyDataItem.BuildHierarchyFilter(inHierarchySearchParams, out outError), inSubjectViewQuery, inClientData, out outError);
      }
      private DataTable GetProjectExecutionSummary(Guid inProjectID, GeneralSearchParams inParams, FilterHierarchy[] inHierarchySearchParams, Queries.SubjectViewQueryInfo inSubjectViewQuery, string[] inClientDatas, out string outError)
      {
         DataTable ProjectExecutionSummaryTable = null;
         try
         {
            SimpleQueryDescriptor query = new SimpleQueryDescriptor();
            query.ProjectID = inProjectID;
            if (inSubjectViewQuery != null)
            {
               query.AddSubjectAction = true;               
               query.SubjectViewQuery = inSubjectViewQuery.CreateViewQuery();
            }
            query.CubeType = eCubeType.eExecutionLocations;
            query.ShouldTranslate = true;
            query.SortColumns = new SortColumn[1];
            query.SortColumns[0] = GenerateNewSortColumn();
            query.SortColumns[0].KnownColumn = (int)eSOExecutionCubeKnownColumnsEx.OrderCol;
            query.SortColumns[0].SortAsc = false;
            query.SortByColumn = (int)eSOExecutionCubeKnownColumnsEx.OrderCol;
            query.SortAsc = false;

            // The client data filter is added only when values are given. Null or empty means
            // FilterInfos is never set here.
            if (inClientDatas != null && inClientDatas.Length > 0)
            {
               FilterInfoCube filter = new FilterInfoCube();
               filter.Column = -1;
               filter.KnownColumn = (int)eSOExecutionCubeKnownColumns.ClientData;
               filter.Values = inClientDatas;
               query.FilterInfos = new FilterInfoCube[] { filter };
            }
            inParams.SetQuery(query, 10);
            // Assigned after SetQuery and even when null, so a null hierarchy clears any hierarchy
            // SetQuery may have set.
            query.FilerHierarchies = inHierarchySearchParams;

            DataSet ds = mProvider.SOMainService.GetSimpleDataQuery(query, out outError);
            if (ds != null && ds.Tables.Count == 1)
            {
               ProjectExecutionSummaryTable = ds.Tables[0];
               ds.Tables.Clear();
               ProjectExecutionSummaryTable.TableName = "ProjectExecutionSummary";
            }
         }
         catch (Exception ex)
         {
            outError = ex.ToString();
         }

         return ProjectExecutionSummaryTable;

      }

      /// <summary>
      /// Returns the detailed project execution, sorted descending.
      /// </summary>
      /// <param name="inProjectID"></param>
      /// <param name="inParams"></param>
      /// <param name="inSubjectViewQuery"></param>
      /// <param name="outError"></param>
      /// <returns></returns>
      public DataTable GetProjectExecutionDetailed(Guid inProjectID, bool inAddScoreData, GeneralSearchParams inParams, Queries.SubjectViewQueryInfo inSubjectViewQuery, out string outError)
      {
         // inAddScoreData is accepted but not passed on; this overload behaves the same whichever
         // value is given.
         return GetProjectExecutionDetailed(inProjectID, inParams, (FilterHierarchy[])null, inSubjectViewQuery, out outError);
      }
      public DataTable GetProjectExecutionDetailed(Guid inProjectID, GeneralSearchParams inParams, SOHieararchyColumnData[] inFilter, Queries.SubjectViewQueryInfo inSubjectViewQuery, out string outError)
      {
         return GetProjectExecutionDetailed(inProjectID, inParams, SOHieararchyValueItemQuery.CreateArray(inFilter), inSubjectViewQuery, out outError);
      }
      public DataTable GetProjectExecutionDetailed(Guid inProjectID, GeneralSearchParams inParams, Queries.SOHieararchyValueItemQuery[] inFilter, Queries.SubjectViewQueryInfo inSubjectViewQuery, out string outError)
      {
         return GetProjectExecutionDetailed(inProjectID, inParams, SOHieararchyValueItemQuery.CreateFilter(inFilter), inSubjectViewQuery, out outError);
      }
      public DataTable GetProjectExecutionDetailed(Guid inProjectID, GeneralSearchParams inParams, SOLocationHierarchyDataItem inHierarchySearchParams, Queries.SubjectViewQueryInfo inSubjectViewQuery, out string outError)
      {
         return GetProjectExecutionDetailed(inProjectID, inParams, SOLocationHierarchyDataItem.BuildHierarchyFilter(inHierarchySearchParams, out outError), inSubjectViewQuery, out outError);
      }
      private DataTable GetProjectExecutionDetailed(Guid inProjectID, GeneralSearchParams inParams, FilterHierarchy[] inHierarchySearchParams, Queries.SubjectViewQueryInfo inSubjectViewQuery, out string outError)
      {
         DataTable ProjectExecutionSummaryTable = null;
         try
         {
            SimpleQueryDescriptor query = new SimpleQueryDescriptor();
            if (inSubjectViewQuery != null)
            {
               query.AddSubjectAction = true;
               query.SubjectViewQuery = inSubjectViewQuery.CreateViewQuery();
            }            
            query.ProjectID = inProjectID;
            query.CubeType = eCubeType.eExecutionLocations;
            query.ShouldTranslate = true;
            // Sorts descending by result column 3.
            query.SortByColumn = 3;
            query.SortAsc = false;

            inParams.SetQuery(query, 10);
            // As in the summary query, a null hierarchy here replaces anything SetQuery put there.
            query.FilerHierarchies = inHierarchySearchParams;

            DataSet ds = mProvider.SOMainService.GetSimpleDataQuery(query, out outError);
            if (ds != null && ds.Tables.Count == 1)
            {
               ProjectExecutionSummaryTable = ds.Tables[0];
               ds.Tables.Clear();
               ProjectExecutionSummaryTable.TableName = "ProjectExecutionSummary";
            }
         }
         catch (Exception ex)
         {
            outError = ex.ToString();
         }

         return ProjectExecutionSummaryTable;
      }
      #endregion

      #region Subject generall

      /// <summary>
      /// This function returns the score data of a subject.
      /// inOnlyRoot should be true to return only the root 
      /// </summary>
      /// <param name="inProjectID">The project to query</param>
      /// <param name="inSubjectID">The subject ID</param>
      /// <param name="inOnlyRoot">A value indicating whether to return only the root node of the score tree</param>
      /// <param name="inExcludeScoreCat">if true then no score categorization elements whould be returned </param>
      /// <param name="outError">If an error occured it will be stored in this variable, and null returned.</param>
      /// <returns>A data table</returns>
      public DataTable GetSubjectScoreData(Guid inProjectID, int inSubjectID, out string outError)
      {
         return GetSubjectScoreData(inProjectID, inSubjectID, false, false, out outError);
      }
      public DataTable GetSubjectScoreData(Guid inProjectID, int inSubjectID, bool inOnlyRoot, bool inExcludeScoreCat, out string outError)
      {
         DataTable SubjectScoreDataTable = null;
         // outError is cleared first and then set again by the query call.
         outError = null;
         try
         {
            SimpleQueryDescriptor query = new SimpleQueryDescriptor();
            query.ProjectID=inProjectID;
            query.CubeType = eCubeType.eScoreData;
            query.ShouldTranslate = true;
            List<FilterInfoCube> filters = new List<FilterInfoCube>();
            FilterInfoCube filter = new FilterInfoCube();
            // The filter is added to the list before its fields are set; the list holds the same
            // object, so the values set afterwards still apply.
            filters.Add(filter);
            filter.Column = -1;
            filter.KnownColumn = (int)eSOScoreDataCubeKnownColumns.SubjectID;
            filter.Values = new string[] { inSubjectID.ToString() };
            query.SortColumns = new SortColumn[1];
            query.SortColumns[0] = GenerateNewSortColumn();
            query.SortColumns[0].KnownColumn = (int)eSOScoreDataCubeKnownColumnsEx.SortIndex1;
            query.SortColumns[0].SortAsc = true;
            if (inOnlyRoot)
            {
               // Only items whose parent index is 0, which are the root level items, are kept.
               // Unlike the subject filter, Column is left at its default here.
               filter = new FilterInfoCube();
               filters.Add(filter);
               filter.KnownColumn = (int)eSOScoreDataCubeKnownColumnsEx.ParentHierarchyItemIdx;
               filter.Values = new string[] { "0" };
            }
            if (inExcludeScoreCat)
            {
               // Keeps only items whose type ID is 0, which drops the score category elements.
               filter = new FilterInfoCube();
               filters.Add(filter);
               filter.KnownColumn = (int)eSOScoreDataCubeKnownColumnsEx.ItemTypeID;
               filter.Values = new string[] { "0" };
            }
            query.FilterInfos = filters.ToArray();
            // A subject sort is given twice: SortColumns by SortIndex1 and SortByColumn by
            // HierarchyItemIdx, both ascending, and these differ. Check which one the server
            // applies before changing either.
            query.SortByColumn = (int)eSOScoreDataCubeKnownColumnsEx.HierarchyItemIdx;
            query.SortAsc = true;
            DataSet ds = mProvider.SOMainService.GetSimpleDataQuery(query, out outError);
            if (ds != null && ds.Tables.Count == 1)
            {
               SubjectScoreDataTable = ds.Tables[0];
               ds.Tables.Clear();
               SubjectScoreDataTable.TableName = "SubjectScoreData";
            }
         }
         catch (Exception ex)
         {
            outError = ex.ToString();
         }
         return SubjectScoreDataTable;
      }
      #endregion
      #endregion
   }
}
