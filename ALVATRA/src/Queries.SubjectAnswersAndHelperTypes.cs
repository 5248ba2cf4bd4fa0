/*
 * Builds query descriptors for the SOMain service and turns the results into DataTables: subject
 * answers, answers per question, and score weights for a survey. It also defines small helper
 * types for subject view actions, score summaries and hierarchy filters. Each query method fills a
 * SimpleQueryDescriptor, or a SimpleGroupingQueryDescriptor, with a cube type, filters,
 * expressions and sort settings. It then sends the descriptor through mProvider.SOMainService. A
 * result is accepted only when the returned DataSet holds exactly one table; otherwise the method
 * returns null. Errors come back through outError: the service sets it, or the catch block sets it
 * to the exception text, so these methods do not throw to their callers.
 */
using System;

namespace ALVATRA
{
    /// <summary>
    /// Queries utils
    /// </summary>
    public partial class Queries
    {
        /// <summary>
        /// Collects subject view actions and turns them into the service's SubjectViewedQuery
        /// array. The constructor is internal, so only code in this assembly can create one, and
        /// Actions must be filled before CreateViewQuery is called.
        /// </summary>
        public class SubjectViewQueryInfo
        {
            /// <summary>
            /// Must be non-null when CreateViewQuery runs, because the foreach there would throw a
            /// NullReferenceException on null. An empty array gives an empty result.
            /// </summary>
            internal SubjectViewQueryInfoAction[] Actions;

            internal SubjectViewQueryInfo()
                : base()
            {
            }

            /// <summary>
            /// Maps each action to one SubjectViewedQuery, keeping the input order. The two enums
            /// are cast to int for Action and RoleViewType, and Value is copied into RoleValue. For
            /// example, two actions give a two-element array whose entries appear in the same order
            /// as Actions.
            /// </summary>
            internal SOServices.Services.SOMain.SubjectViewedQuery[] CreateViewQuery()
            {
                System.Collections.Generic.List<SOServices.Services.SOMain.SubjectViewedQuery> list = new System.Collections.Generic.List<SOServices.Services.SOMain.SubjectViewedQuery>();
                SOServices.Services.SOMain.SubjectViewedQuery aux;
                foreach (SubjectViewQueryInfoAction o1 in Actions)
                {
                    aux = new SOServices.Services.SOMain.SubjectViewedQuery();
                    aux.Action = (int)o1.Action;
                    aux.RoleViewType = (int)o1.Mode;
                    aux.RoleValue = o1.Value;
                    list.Add(aux);
                }
                return list.ToArray();
            }

            /// <summary>
            /// One view action: the action to apply, the role view mode it applies under, and the
            /// role value string passed to the service.
            /// </summary>
            internal class SubjectViewQueryInfoAction
            {
                public eSubjectViewedAction Action;
                public ALVATRA.ProjectProfile.eSubjectViewedMode Mode;
                public string Value;
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="inProjectID"></param>
        /// <param name="inParams"></param>
        /// <param name="inQuestionIDs"></param>
        /// <param name="inChapterHiers"></param>
        /// <param name="inTopicIdxs"></param>
        /// <param name="outError"></param>
        /// <returns></returns>
        public System.Data.DataTable GetSubjectsAnswerDataForQuestions(Guid inProjectID, GeneralSearchParams inParams, string[] inQuestionIDs, string[] inChapterHiers, int[] inTopicIdxs, out string outError)
        {
            // Builds one filter expression per question ID and runs it against the Answers cube.
            // On success it returns the single result table, corrected by FixAnswerTable and
            // renamed "SubjectsAnswerData"; otherwise it returns null. inQuestionIDs must not be
            // null: a null array throws inside the try block, so the caller gets null with the
            // exception text in outError. An empty array adds no question filters.
            System.Data.DataTable retVal = null;

            try
            {
                SOServices.Services.SOMain.SimpleQueryDescriptor qDef = new SOServices.Services.SOMain.SimpleQueryDescriptor();
                qDef.ProjectID = inProjectID;
                qDef.CubeType = SOServices.Services.SOMain.eCubeType.Answers;


                System.Collections.Generic.List<SOServices.Services.SOMain.FilterInfoCube> filterInfoCubes = new System.Collections.Generic.List<SOServices.Services.SOMain.FilterInfoCube>();

                int i = 0;
                bool useTopic;
                bool useChapter;
                SOServices.Services.SOMain.FilterInfoCube filterInfo;
                for (i = 0; i < inQuestionIDs.Length; i++)
                {

                    // The topic and chapter arrays are used only when their length equals
                    // inQuestionIDs.Length. If the lengths differ, the whole array is ignored,
                    // which avoids an index error. Within a matching array, a topic index of -1 or
                    // a null or empty chapter means that question gets no such condition.
                    useTopic = (inTopicIdxs != null && inTopicIdxs.Length == inQuestionIDs.Length && inTopicIdxs[i] != -1);
                    useChapter = (inChapterHiers != null && inChapterHiers.Length == inQuestionIDs.Length && !string.IsNullOrEmpty(inChapterHiers[i]));

                    filterInfo = new SOServices.Services.SOMain.FilterInfoCube();
                    filterInfo.UseExpression = true;
                    filterInfo.Expression = new SOServices.Services.SOMain.FilterExpression();

                    // Doubled braces survive string.Format as the literal placeholders {0}, {1}
                    // and {2}, which point into ExpParts; single-brace values are filled in now.
                    // For example, question "Q7", chapter "1.2" and topic 3 give "{0} = 'Q7' and
                    // {1} = '1.2' and {2} = '3'". String values pass through FixSQL before they
                    // are quoted; the topic is an int and is inserted directly.
                    if (useTopic && useChapter)
                    {
                        filterInfo.Expression.ExpFormat = string.Format("{{0}} = '{0}' and {{1}} = '{1}' and {{2}} = '{2}'", FixSQL(inQuestionIDs[i]), FixSQL(inChapterHiers[i]), inTopicIdxs[i]);
                        filterInfo.Expression.ExpParts = new SOServices.Services.SOMain.ExpresionColumn[3];
                    }
                    else if (useChapter)
                    {
                        filterInfo.Expression.ExpFormat = string.Format("{{0}} = '{0}' and {{1}} = '{1}'", FixSQL(inQuestionIDs[i]), FixSQL(inChapterHiers[i]));
                        filterInfo.Expression.ExpParts = new SOServices.Services.SOMain.ExpresionColumn[2];
                    }
                    else if (useTopic)
                    {
                        // In the topic-only case the topic takes placeholder {1}, not {2}. So
                        // ExpParts[1] must point at the topic column (7) here, while in the
                        // chapter-only case it points at the chapter column (5).
                        filterInfo.Expression.ExpFormat = string.Format("{{0}} = '{0}' and {{1}} = '{1}'", FixSQL(inQuestionIDs[i]), inTopicIdxs[i]);
                        filterInfo.Expression.ExpParts = new SOServices.Services.SOMain.ExpresionColumn[2];
                    }
                    else
                    {
                        filterInfo.Expression.ExpFormat = string.Format("{{0}} = '{0}'", FixSQL(inQuestionIDs[i]));
                        filterInfo.Expression.ExpParts = new SOServices.Services.SOMain.ExpresionColumn[1];
                    }

                    // Every case uses part 0 for the question ID, bound to known column 2, so this
                    // assignment is shared by all four branches.
                    filterInfo.Expression.ExpParts[0] = new SOServices.Services.SOMain.ExpresionColumn();
                    filterInfo.Expression.ExpParts[0].ColumnType = SOServices.Services.SOMain.eExpressionColumnType.eKnown;
                    filterInfo.Expression.ExpParts[0].ColumnIdx = 2;

                    // These branches fill the remaining parts so that their count matches the
                    // ExpParts length chosen above: chapter goes to column 5 and topic to column
                    // 7. The first two branches cover the cases where only one flag is set. So the
                    // third branch is reached only when both flags are set, and its inner check
                    // always passes. When neither flag is set, only part 0 exists.
                    if (useChapter && !useTopic)
                    {
                        filterInfo.Expression.ExpParts[1] = new SOServices.Services.SOMain.ExpresionColumn();
                        filterInfo.Expression.ExpParts[1].ColumnType = SOServices.Services.SOMain.eExpressionColumnType.eKnown;
                        filterInfo.Expression.ExpParts[1].ColumnIdx = 5;
                    }
                    else if (!useChapter && useTopic)
                    {
                        filterInfo.Expression.ExpParts[1] = new SOServices.Services.SOMain.ExpresionColumn();
                        filterInfo.Expression.ExpParts[1].ColumnType = SOServices.Services.SOMain.eExpressionColumnType.eKnown;
                        filterInfo.Expression.ExpParts[1].ColumnIdx = 7;
                    }
                    else if (useChapter)
                    {
                        if (useTopic)
                        {
                            filterInfo.Expression.ExpParts[1] = new SOServices.Services.SOMain.ExpresionColumn();
                            filterInfo.Expression.ExpParts[1].ColumnType = SOServices.Services.SOMain.eExpressionColumnType.eKnown;
                            filterInfo.Expression.ExpParts[1].ColumnIdx = 5;

                            filterInfo.Expression.ExpParts[2] = new SOServices.Services.SOMain.ExpresionColumn();
                            filterInfo.Expression.ExpParts[2].ColumnType = SOServices.Services.SOMain.eExpressionColumnType.eKnown;
                            filterInfo.Expression.ExpParts[2].ColumnIdx = 7;
                        }
                    }

                    // Adds one FilterInfoCube per question, in input order.
                    filterInfoCubes.Add(filterInfo);
                }

                qDef.FilterInfos = filterInfoCubes.ToArray();
                // Runs after FilterInfos is set and before the ShouldTranslate and sort
                // assignments below. Those three assignments therefore win over any value SetQuery
                // gives the same fields.
                inParams.SetQuery(qDef, 21, false);
                qDef.ShouldTranslate = false;
                qDef.SortByColumn = 1;
                qDef.SortAsc = false;

                // outError is set by the service call. A DataSet that is null, or holds other than
                // one table, leaves retVal null.
                System.Data.DataSet ds = mProvider.SOMainService.GetSimpleDataQuery(qDef, out outError);

                if (ds != null && ds.Tables.Count == 1)
                {
                    retVal = ds.Tables[0];

                    // If FixAnswerTable throws, retVal is already assigned. The caller then
                    // receives the table together with the exception text in outError.
                    FixAnswerTable(retVal);
                    // Removing the table from its DataSet detaches it, since an ADO.NET DataTable
                    // can belong to only one DataSet. The returned table can then be added to
                    // another DataSet.
                    ds.Tables.Clear();

                    retVal.TableName = "SubjectsAnswerData";
                }
            }
            catch (Exception e1)
            {
                outError = e1.ToString();
            }

            return retVal;
        }

        /// <summary>
        /// Plain holder for a name, a value and a group flag; it has no behaviour of its own.
        /// </summary>
        public class SOCustomFieldValueItemQuery
        {
            public string Name;
            public bool IsGroup;
            public string Value;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="inProjectID"></param>
        /// <param name="inSurveyID"></param>
        /// <param name="inFlipped"></param>
        /// <param name="outError"></param>
        /// <returns></returns>
         public System.Data.DataTable GetSurveyMainScoreWeights(Guid inProjectID, Guid inSurveyID, bool inFlipped, out string outError)
        {
            // Queries the ScoreWeightView cube for one survey and returns six named columns: score
            // name, group name, main flag, two weight measurements and Score3Val. Filters fix the
            // language, main group, survey, latest score and measurement collection. Unlike the
            // answer methods, the table is returned as the service produced it: it is not passed
            // to FixAnswerTable, not detached from its DataSet and not renamed.
            System.Data.DataTable retVal = null;

            try
            {
                SOServices.Services.SOMain.SimpleQueryDescriptor qDef = new SOServices.Services.SOMain.SimpleQueryDescriptor();
                qDef.ProjectID = inProjectID;
                qDef.CubeType = SOServices.Services.SOMain.eCubeType.ScoreWeightView;
                // inFlipped reverses both the descriptor-level sort and the Score3Val sort column.
                // false sorts ascending and true sorts descending.
                qDef.SortAsc = !inFlipped;
                qDef.NoMeasurements = true;

                qDef.BasicDimensionColumns = new int[0];

                qDef.SortColumns = new SOServices.Services.SOMain.SortColumn[1];
                // GenerateNewSortColumn supplies the sort entry, which is then bound to Score3Val
                // so rows are ordered by that value.
                qDef.SortColumns[0] = GenerateNewSortColumn();
                qDef.SortColumns[0].KnownColumn = (int)SOServices.Services.SOMain.eScoreInfoKnownCube.Score3Val;
                qDef.SortColumns[0].SortAsc = !inFlipped;

                // Each ExpressionDef names its output column after an enum member and uses the
                // format "{0}", so the column carries the referenced value unchanged. For eKnown
                // parts, ColumnIdx selects a known cube column.
                System.Collections.Generic.List<SOServices.Services.SOMain.ExpressionDef> expressions = new System.Collections.Generic.List<SOServices.Services.SOMain.ExpressionDef>();
                SOServices.Services.SOMain.ExpressionDef tempExp = null;

                tempExp = new SOServices.Services.SOMain.ExpressionDef();
                tempExp.ColumnName = SOServices.Services.SOMain.eScoreInfoKnownCube.ScoreName.ToString();
                tempExp.ExpFormat = "{0}";
                tempExp.ExpParts = new SOServices.Services.SOMain.ExpresionColumn[1];
                tempExp.ExpParts[0] = new SOServices.Services.SOMain.ExpresionColumn();
                tempExp.ExpParts[0].ColumnType = SOServices.Services.SOMain.eExpressionColumnType.eKnown;
                tempExp.ExpParts[0].ColumnIdx = 3;
                expressions.Add(tempExp);


                tempExp = new SOServices.Services.SOMain.ExpressionDef();
                tempExp.ColumnName = SOServices.Services.SOMain.eScoreInfoKnownCube.GroupName.ToString();
                tempExp.ExpFormat = "{0}";
                tempExp.ExpParts = new SOServices.Services.SOMain.ExpresionColumn[1];
                tempExp.ExpParts[0] = new SOServices.Services.SOMain.ExpresionColumn();
                tempExp.ExpParts[0].ColumnType = SOServices.Services.SOMain.eExpressionColumnType.eKnown;
                tempExp.ExpParts[0].ColumnIdx = 8;
                expressions.Add(tempExp);

                tempExp = new SOServices.Services.SOMain.ExpressionDef();
                tempExp.ColumnName = SOServices.Services.SOMain.eScoreInfoKnownCube.IsMain.ToString();
                tempExp.ExpFormat = "{0}";
                tempExp.ExpParts = new SOServices.Services.SOMain.ExpresionColumn[1];
                tempExp.ExpParts[0] = new SOServices.Services.SOMain.ExpresionColumn();
                tempExp.ExpParts[0].ColumnType = SOServices.Services.SOMain.eExpressionColumnType.eKnown;
                tempExp.ExpParts[0].ColumnIdx = 13;
                expressions.Add(tempExp);


                // These two expressions use eMeasurement, so ColumnIdx 0 and 1 select measurements
                // rather than known columns.
                tempExp = new SOServices.Services.SOMain.ExpressionDef();
                tempExp.ColumnName = SOServices.Services.SOMain.eScoreInfoKnownCubeMeasurements.ScoreWeight.ToString();
                tempExp.ExpFormat = "{0}";
                tempExp.ExpParts = new SOServices.Services.SOMain.ExpresionColumn[1];
                tempExp.ExpParts[0] = new SOServices.Services.SOMain.ExpresionColumn();
                tempExp.ExpParts[0].ColumnType = SOServices.Services.SOMain.eExpressionColumnType.eMeasurement;
                tempExp.ExpParts[0].ColumnIdx = 0;
                expressions.Add(tempExp);

                tempExp = new SOServices.Services.SOMain.ExpressionDef();
                tempExp.ColumnName = SOServices.Services.SOMain.eScoreInfoKnownCubeMeasurements.SummaryFestWeight.ToString();
                tempExp.ExpFormat = "{0}";
                tempExp.ExpParts = new SOServices.Services.SOMain.ExpresionColumn[1];
                tempExp.ExpParts[0] = new SOServices.Services.SOMain.ExpresionColumn();
                tempExp.ExpParts[0].ColumnType = SOServices.Services.SOMain.eExpressionColumnType.eMeasurement;
                tempExp.ExpParts[0].ColumnIdx = 1;
                expressions.Add(tempExp);


                tempExp = new SOServices.Services.SOMain.ExpressionDef();
                tempExp.ColumnName = SOServices.Services.SOMain.eScoreInfoKnownCube.Score3Val.ToString();
                tempExp.ExpFormat = "{0}";
                tempExp.ExpParts = new SOServices.Services.SOMain.ExpresionColumn[1];
                tempExp.ExpParts[0] = new SOServices.Services.SOMain.ExpresionColumn();
                tempExp.ExpParts[0].ColumnType = SOServices.Services.SOMain.eExpressionColumnType.eKnown;
                tempExp.ExpParts[0].ColumnIdx = 14;
                expressions.Add(tempExp);


                qDef.Expressions = expressions.ToArray();

                // The five filter slots are filled in order below. Slot 3 uses a subquery rather
                // than literal values, and is filled only after the subquery descriptor is built.
                qDef.FilterInfos = new SOServices.Services.SOMain.FilterInfoCube[5];

                // Both the language filter and the main group filter use the literal value "-1".
                qDef.FilterInfos[0] = new SOServices.Services.SOMain.FilterInfoCube();
                qDef.FilterInfos[0].Column = -1;
                qDef.FilterInfos[0].KnownColumn = (int)SOServices.Services.SOMain.eScoreInfoKnownCube.LanguageID;
                qDef.FilterInfos[0].Values = new string[] { "-1" };

                qDef.FilterInfos[1] = new SOServices.Services.SOMain.FilterInfoCube();
                qDef.FilterInfos[1].Column = -1;
                qDef.FilterInfos[1].KnownColumn = (int)SOServices.Services.SOMain.eScoreInfoKnownCube.MainGroupID;
                qDef.FilterInfos[1].Values = new string[] { "-1" };

                qDef.FilterInfos[2] = new SOServices.Services.SOMain.FilterInfoCube();
                qDef.FilterInfos[2].Column = -1;
                qDef.FilterInfos[2].KnownColumn = (int)SOServices.Services.SOMain.eScoreInfoKnownCube.SurveyID;
                // Limits the main query to the requested survey. The subquery below repeats this
                // survey filter, so both work on the same survey's rows.
                qDef.FilterInfos[2].Values = new string[] { inSurveyID.ToString() };

                // Subquery on the same cube and survey whose single expression is max() over known
                // column 1, named ScoreID. Filter slot 3 takes this descriptor in place of literal
                // Values and matches ScoreID against what the subquery yields.
                SOServices.Services.SOMain.SimpleQueryDescriptor subQDef = new SOServices.Services.SOMain.SimpleQueryDescriptor();
                subQDef.CubeType = SOServices.Services.SOMain.eCubeType.ScoreWeightView;
                subQDef.ProjectID = inProjectID;
                subQDef.NoMeasurements = true;
                subQDef.BasicDimensionColumns = new int[0];
                System.Collections.Generic.List<SOServices.Services.SOMain.ExpressionDef> subExpressions = new System.Collections.Generic.List<SOServices.Services.SOMain.ExpressionDef>();
                SOServices.Services.SOMain.ExpressionDef subTempExp = null;

                subTempExp = new SOServices.Services.SOMain.ExpressionDef();
                subTempExp.ColumnName = SOServices.Services.SOMain.eScoreInfoKnownCube.ScoreID.ToString();
                subTempExp.ExpFormat = "max({0})";
                subTempExp.ExpParts = new SOServices.Services.SOMain.ExpresionColumn[1];
                subTempExp.ExpParts[0] = new SOServices.Services.SOMain.ExpresionColumn();
                subTempExp.ExpParts[0].ColumnType = SOServices.Services.SOMain.eExpressionColumnType.eKnown;
                subTempExp.ExpParts[0].ColumnIdx = 1;
                subExpressions.Add(subTempExp);


                subQDef.Expressions = subExpressions.ToArray();

                subQDef.FilterInfos = new SOServices.Services.SOMain.FilterInfoCube[1];
                subQDef.FilterInfos[0] = new SOServices.Services.SOMain.FilterInfoCube();
                subQDef.FilterInfos[0].Column = -1;
                subQDef.FilterInfos[0].KnownColumn = (int)SOServices.Services.SOMain.eScoreInfoKnownCube.SurveyID;
                subQDef.FilterInfos[0].Values = new string[] { inSurveyID.ToString() };

                qDef.FilterInfos[3] = new SOServices.Services.SOMain.FilterInfoCube();
                qDef.FilterInfos[3].Column = -1;
                qDef.FilterInfos[3].KnownColumn = (int)SOServices.Services.SOMain.eScoreInfoKnownCube.ScoreID;
                qDef.FilterInfos[3].SimpleQuery = subQDef;

                qDef.FilterInfos[4] = new SOServices.Services.SOMain.FilterInfoCube();
                qDef.FilterInfos[4].Column = -1;
                qDef.FilterInfos[4].KnownColumn = (int)SOServices.Services.SOMain.eScoreInfoKnownCube.MeasurementsCollectionIndex;
                // Restricts rows to the measurement collection with index "1".
                qDef.FilterInfos[4].Values = new string[] { "1" };

                System.Data.DataSet ds = mProvider.SOMainService.GetSimpleDataQuery(qDef, out outError);

                // The table stays attached to ds and keeps the name the service gave it.
                if (ds != null && ds.Tables.Count == 1)
                {
                    retVal = ds.Tables[0];
                }



            }
            catch (Exception e1)
            {
                outError = e1.ToString();
            }

            return retVal;
        }

         /// <summary>
        /// 
        /// </summary>
        /// <param name="inProjectID"></param>
        /// <param name="inSubjectID"></param>
        /// <param name="inAddScoreData"></param>
        /// <param name="inJustVisitQuestions"></param>
        /// <param name="outError"></param>
        /// <returns></returns>
        public System.Data.DataTable GetSubjectAnswerData(Guid inProjectID, int inSubjectID, bool inAddScoreData, bool inJustVisitQuestions, out string outError)
        {
            // Always passes true for grouping and -1 for the report group, so it always takes the
            // ungrouped branch, where the grouping flag has no effect. inAddScoreData decides
            // whether the AnswerView cube or the Answers cube is read.
            return DoGetSubjectAnswerDataGrouped(inProjectID, inSubjectID, inAddScoreData, true, -1, inJustVisitQuestions, out outError);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="inProjectID"></param>
        /// <param name="inSubjectID"></param>
        /// <param name="inGroupCatagory"></param>
        /// <param name="inReportGroupID"></param>
        /// <param name="inJustVisitQuestions"></param>
        /// <param name="outError"></param>
        /// <returns></returns>
        public System.Data.DataTable GetSubjectAnswerDataGrouped(Guid inProjectID, int inSubjectID, bool inGroupCatagory, int inReportGroupID, bool inJustVisitQuestions, out string outError)
        {
            // Passes false for the view flag. With inReportGroupID set to -1 this reads the
            // Answers cube. Any other ID takes the grouping branch, which always reads AnswerView
            // whatever this flag says.
            return DoGetSubjectAnswerDataGrouped(inProjectID, inSubjectID, false, inGroupCatagory, inReportGroupID, inJustVisitQuestions, out outError);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="inProjectID"></param>
        /// <param name="inSubjectID"></param>
        /// <param name="inUseView"></param>
        /// <param name="inGroupCatagory"></param>
        /// <param name="inReportGroupID"></param>
        /// <param name="inJustVisitQuestions"></param>
        /// <param name="outError"></param>
        /// <returns></returns>
        private System.Data.DataTable DoGetSubjectAnswerDataGrouped(Guid inProjectID, int inSubjectID, bool inUseView, bool inGroupCatagory, int inReportGroupID, bool inJustVisitQuestions, out string outError)
        {
            // Uses one of two query paths, chosen by inReportGroupID. -1 runs a plain query, which
            // can be sorted, filtered and corrected by FixAnswerTable. Any other value runs a
            // grouping query filtered by report group. Both paths name the result
            // "SubjectAnswerData".
            System.Data.DataTable retVal = null;

            try
            {
                if (inReportGroupID == -1)
                {
                    SOServices.Services.SOMain.SimpleQueryDescriptor qDef = new SOServices.Services.SOMain.SimpleQueryDescriptor();
                    qDef.ProjectID = inProjectID;
                    // inUseView chooses AnswerView; otherwise the Answers cube is read. Rows are
                    // sorted ascending by the Text column, with translation turned on.
                    qDef.CubeType = (inUseView ? SOServices.Services.SOMain.eCubeType.AnswerView : SOServices.Services.SOMain.eCubeType.Answers);
                    qDef.ShouldTranslate = true;
                    qDef.SortByColumn = (int)SOServices.Services.SOMain.eAnswersKnownCube.Text;
                    qDef.SortAsc = true;

                    System.Collections.Generic.List<SOServices.Services.SOMain.FilterInfoCube> filterInfoCubes = new System.Collections.Generic.List<SOServices.Services.SOMain.FilterInfoCube>();
                    SOServices.Services.SOMain.FilterInfoCube filterInfo;

                    filterInfo = new SOServices.Services.SOMain.FilterInfoCube();
                    filterInfo.Column = -1;
                    filterInfo.KnownColumn = (int)SOServices.Services.SOMain.eAnswersKnownCube.SubjectID;
                    filterInfo.Values = new string[] { inSubjectID.ToString() };
                    filterInfoCubes.Add(filterInfo);


                    // Only the view query adds this filter, which restricts IsOpenAnswer to "0"
                    // and has TakeNulls set.
                    if (inUseView)
                    {
                        filterInfo = new SOServices.Services.SOMain.FilterInfoCube();
                        filterInfo.Column = -1;
                        filterInfo.KnownColumn = (int)SOServices.Services.SOMain.eAnswersKnownCube.IsOpenAnswer;
                        filterInfo.Values = new string[] { "0" };
                        filterInfo.TakeNulls = true;
                        filterInfoCubes.Add(filterInfo);
                    }

                    // Adds a negated mask test of SurveyType against 8 (binary 1000), with UseMask
                    // and IsNot both set. The same filter appears in the grouping branch.
                    if (inJustVisitQuestions)
                    {
                        filterInfo = new SOServices.Services.SOMain.FilterInfoCube();
                        filterInfo.Column = -1;
                        filterInfo.KnownColumn = (int)SOServices.Services.SOMain.eAnswersKnownCube.SurveyType;
                        filterInfo.Mask = 8;
                        filterInfo.IsNot = true;
                        filterInfo.UseMask = true;
                        filterInfoCubes.Add(filterInfo);
                    }

                    qDef.FilterInfos = filterInfoCubes.ToArray();

                    System.Data.DataSet ds = mProvider.SOMainService.GetSimpleDataQuery(qDef, out outError);

                    if (ds != null && ds.Tables.Count == 1)
                    {
                        retVal = ds.Tables[0];

                        // FixAnswerTable runs only on this ungrouped path; the grouping result is
                        // returned without it.
                        FixAnswerTable(retVal);
                        ds.Tables.Clear();

                        retVal.TableName = "SubjectAnswerData";
                    }

                }
                else
                {
                    // The grouping path always uses AnswerView and sets no sort order. It filters
                    // on both the subject and the report group ID.
                    SOServices.Services.SOMain.SimpleGroupingQueryDescriptor qDef = new SOServices.Services.SOMain.SimpleGroupingQueryDescriptor();
                    qDef.ProjectID = inProjectID;
                    qDef.CubeType = SOServices.Services.SOMain.eCubeType.AnswerView;
                    qDef.ShouldTranslate = true;


                    System.Collections.Generic.List<SOServices.Services.SOMain.FilterInfoCube> filterInfoCubes = new System.Collections.Generic.List<SOServices.Services.SOMain.FilterInfoCube>();
                    SOServices.Services.SOMain.FilterInfoCube filterInfo;

                    filterInfo = new SOServices.Services.SOMain.FilterInfoCube();
                    filterInfo.Column = -1;
                    filterInfo.KnownColumn = (int)SOServices.Services.SOMain.eAnswersKnownCube.SubjectID;
                    filterInfo.Values = new string[] { inSubjectID.ToString() };
                    filterInfoCubes.Add(filterInfo);

                    filterInfo = new SOServices.Services.SOMain.FilterInfoCube();
                    filterInfo.Column = -1;
                    filterInfo.KnownColumn = (int)SOServices.Services.SOMain.eAnswersKnownCube.ReportGroupID;
                    filterInfo.Values = new string[] { inReportGroupID.ToString() };
                    filterInfoCubes.Add(filterInfo);

                    if (inJustVisitQuestions)
                    {
                        filterInfo = new SOServices.Services.SOMain.FilterInfoCube();
                        filterInfo.Column = -1;
                        filterInfo.KnownColumn = (int)SOServices.Services.SOMain.eAnswersKnownCube.SurveyType;
                        filterInfo.Mask = 8;
                        filterInfo.IsNot = true;
                        filterInfo.UseMask = true;
                        filterInfoCubes.Add(filterInfo);
                    }

                    qDef.FilterInfos = filterInfoCubes.ToArray();

                    // The two arrays hold the same 27 known-column indices and differ only in
                    // their order. In the second array 38 and 39 come first and 41 and 42 are
                    // moved forward. So inGroupCatagory changes only the order of the grouping
                    // columns, not which columns are used.
                    if (inGroupCatagory)
                    {
                        qDef.GroupByKnownCols = new int[]{
                        18, 5, 3, 4, 38, 39, 8,
                        0, 1, 2, 6, 7, 9, 10, 11, 12, 13, 14, 15, 16, 17, 19,
                        40, 41, 42, 43, 44
                        };
                    }
                    else
                    {
                        qDef.GroupByKnownCols =
                        new int[]{
                        38, 39, 18, 5, 3, 4, 8, 41, 42,
                        0, 1, 2, 6, 7, 9, 10, 11, 12, 13, 14, 15, 16, 17, 19,
                        40, 43, 44
                        };
                    }

                    // Uses the grouping service call. The result is detached from ds and renamed
                    // the same way as on the ungrouped path, but it is not passed to
                    // FixAnswerTable.
                    System.Data.DataSet ds = mProvider.SOMainService.GetSimpleGroupDataQuery(qDef, out outError);

                    if (ds != null && ds.Tables.Count == 1)
                    {
                        retVal = ds.Tables[0];
                        ds.Tables.Clear();

                        retVal.TableName = "SubjectAnswerData";
                    }


                }


            }
            catch (Exception e1)
            {
                outError = e1.ToString();
            }

            return retVal;
        }

        public enum ePerformancePeriodSubType
        {
            ScoreQuestions = 0,
            SubScoreQuestions = 1,
            Question = 2,
        }

        /// <summary>
        /// One score line with category flags. Each factory sets ScoreName, ScoreValue and
        /// GroupName and picks the flags. Fields a factory leaves unset keep the bool default
        /// false. So exactly one of IsRootScore, IsMainScore and IsSubScore is true for every
        /// object a factory creates.
        /// </summary>
        public class ScoreSummary
        {
            public bool IsRootScore;
            public bool IsMainScore;
            public bool IsSubScore;
            public string ScoreName;
            public decimal ScoreValue;
            public string GroupName;
            public bool IsMainGroup;
            /// <summary>
            /// 
            /// </summary>
            /// <param name="inScoreName"></param>
            /// <param name="inValue"></param>
            /// <returns></returns>
            internal static ScoreSummary CreateByGroupMain(string inScoreName, decimal inValue)
            {
                // Root score for the main group: IsMainGroup is true and GroupName is empty.
                ScoreSummary aux = new ScoreSummary();
                aux.ScoreName = inScoreName;
                aux.IsMainGroup = true;
                aux.GroupName = string.Empty;
                aux.ScoreValue = inValue;
                aux.IsRootScore = true;
                return aux;
            }
            /// <summary>
            /// 
            /// </summary>
            /// <param name="inScoreName"></param>
            /// <param name="inGroupName"></param>
            /// <param name="inValue"></param>
            /// <returns></returns>
            internal static ScoreSummary CreateByGroup(string inScoreName, string inGroupName, decimal inValue)
            {
                // Root score tied to a named group: IsMainGroup is false and GroupName holds the
                // given name.
                ScoreSummary aux = new ScoreSummary();
                aux.ScoreName = inScoreName;
                aux.IsMainGroup = false;
                aux.GroupName = inGroupName;
                aux.ScoreValue = inValue;
                aux.IsRootScore = true;
                return aux;
            }
            /// <summary>
            /// 
            /// </summary>
            /// <param name="inScoreName"></param>
            /// <param name="inValue"></param>
            /// <returns></returns>
            internal static ScoreSummary CreateByRootScores(string inScoreName, decimal inValue)
            {
                // Root score with no group: both IsMainGroup and GroupName are left at false and
                // empty.
                ScoreSummary aux = new ScoreSummary();
                aux.ScoreName = inScoreName;
                aux.IsMainGroup = false;
                aux.GroupName = string.Empty;
                aux.ScoreValue = inValue;
                aux.IsRootScore = true;
                return aux;
            }
            /// <summary>
            /// 
            /// </summary>
            /// <param name="inScoreName"></param>
            /// <param name="inValue"></param>
            /// <returns></returns>
            internal static ScoreSummary CreateByMainScores(string inScoreName, decimal inValue)
            {
                // Main score: IsRootScore is false and IsMainScore is true, with no group.
                ScoreSummary aux = new ScoreSummary();
                aux.ScoreName = inScoreName;
                aux.IsMainGroup = false;
                aux.GroupName = string.Empty;
                aux.ScoreValue = inValue;
                aux.IsRootScore = false;
                aux.IsMainScore = true;
                return aux;
            }
            /// <summary>
            /// 
            /// </summary>
            /// <param name="inSubScoreName"></param>
            /// <param name="inValue"></param>
            /// <returns></returns>
            internal static ScoreSummary CreateBySubScores(string inSubScoreName, decimal inValue)
            {
                // Sub-score: only IsSubScore is true, and the given sub-score name is stored in
                // ScoreName.
                ScoreSummary aux = new ScoreSummary();
                aux.ScoreName = inSubScoreName;
                aux.IsMainGroup = false;
                aux.GroupName = string.Empty;
                aux.ScoreValue = inValue;
                aux.IsRootScore = false;
                aux.IsMainScore = false;
                aux.IsSubScore = true;
                return aux;
            }
        }

        /// <summary>
        /// Pair of a hierarchy item ID and a value ID. CreateArray copies them from column data,
        /// and CreateFilter groups them into the service's hierarchy filters.
        /// </summary>
        public class SOHieararchyValueItemQuery
        {
            public int ItemID;
            public int ValueID;
            /// <summary>
            /// 
            /// </summary>
            /// <param name="inArray"></param>
            /// <returns></returns>
            public static SOHieararchyValueItemQuery[] CreateArray(SOHieararchyColumnData[] inArray)
            {
                // A null input gives an empty array rather than null, so callers can loop over the
                // result without a null check.
                SOHieararchyValueItemQuery[] retArray = new SOHieararchyValueItemQuery[inArray == null ? 0 : inArray.Length];

                if (inArray != null)
                {
                    for (int i = 0; i < retArray.Length; i++)
                    {
                        retArray[i] = new SOHieararchyValueItemQuery();
                        // Copies only the two IDs. A null element in inArray throws here.
                        retArray[i].ItemID = inArray[i].ItemID;
                        retArray[i].ValueID = inArray[i].ValueID;
                    }
                }

                return retArray;
            }
            /// <summary>
            /// 
            /// </summary>
            /// <param name="inItems"></param>
            /// <returns></returns>
            public static SOServices.Services.SOMain.FilterHierarchy[] CreateFilter(SOHieararchyValueItemQuery[] inItems)
            {
                // Groups the value IDs by ItemID into one FilterHierarchy per item. For example,
                // (5,1), (5,2) and (7,3) give Column 5 with values ["1","2"] and Column 7 with
                // ["3"]. Duplicate pairs are kept as repeated values. A null input returns an
                // empty array.
                System.Collections.Generic.List<SOServices.Services.SOMain.FilterHierarchy> retList = new System.Collections.Generic.List<SOServices.Services.SOMain.FilterHierarchy>();

                if (inItems != null)
                {
                    System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<string>> auxDic = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<string>>();

                    foreach (SOHieararchyValueItemQuery hierarchyValueItem in inItems)
                    {
                        System.Collections.Generic.List<string> aux;

                        // The first time an ItemID is seen, a new list is created and registered.
                        // Later items with the same ID add to that list, so input order is kept
                        // within each group.
                        if (!auxDic.TryGetValue(hierarchyValueItem.ItemID, out aux))
                        {
                            aux = new System.Collections.Generic.List<string>();
                            auxDic.Add(hierarchyValueItem.ItemID, aux);
                        }

                        aux.Add(hierarchyValueItem.ValueID.ToString());
                    }

                    SOServices.Services.SOMain.FilterHierarchy aux1;
                    // Groups come out in Dictionary enumeration order. That order is not a
                    // documented guarantee, so callers should not rely on the order of the
                    // filters.
                    foreach (System.Collections.Generic.KeyValuePair<int, System.Collections.Generic.List<string>> item in auxDic)
                    {
                        aux1 = new SOServices.Services.SOMain.FilterHierarchy();
                        // The ItemID becomes the filter's Column, and the collected value IDs,
                        // already turned into strings, become its Values.
                        aux1.Column = item.Key;
                        aux1.Values = item.Value.ToArray();
                        retList.Add(aux1);
                    }
                }

                return retList.ToArray();
            }
        }
    }
}
