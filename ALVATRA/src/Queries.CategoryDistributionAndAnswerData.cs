/*
 * Builds and runs grouped queries over the answer-score data cube and returns the result as a
 * DataTable. GetProjectDistributionFilterByCategory fills one SimpleGroupingQueryDescriptor in
 * fixed steps: sort order, group-by columns, one optional split (by time, by a self-joined
 * question, or by the GroupingAndFiltering settings), aggregate expressions, and row filters. It
 * then lets inParams and Filtering add their settings, sends the query to mProvider.SOMainService,
 * and post-processes the single returned table. The GetAllProjectAnswerData overloads each turn a
 * different filter form into the one DoGetAllProjectAnswerData takes and forward all other
 * arguments unchanged.
 */
using System;
using System.Collections.Generic;

using SurveyToGo.ClientAPI;
using Lorbenix.GenericLib;
using System.Data;


namespace ALVATRA
{
	public partial class Queries
	{
		#region Public Functions

	

		#region Project distribution

		/// <summary>
		/// Gets the query result for the project answer distribution according to the parameters
		/// </summary>
		public DataTable GetProjectDistributionFilterByCategory(System.Guid inProjectID, GeneralSearchParams inParams, GroupingAndFiltering inGandF, 
																bool inUseCategory, string inCategory, string inSubCat, 
																eSOReportInterval? inGroupByTime, String inGroupByQuestionShortID,
																string inGroupByQuestionCategory, string inFilterByAnswer, 
																bool? inEnforceUserHierarchy , out string outGroupNameColumn,
																out string outGroupNameTransColumn, out bool outSortByIntCode, out string outError)
		{
			// ret stays null unless the service returns exactly one table. The out values get
			// defaults here so that every path, including the catch, leaves them set: empty group
			// column names and no int-code sorting when no split applies.
			DataTable ret = null;
            outGroupNameTransColumn = outGroupNameColumn = string.Empty;
            outSortByIntCode = false;
			try
			{
                // The descriptor targets the answer-score cube, asks for translated values and
                // sorts ascending. Every later step adds to this same object before it is sent.
                SOServices.Services.SOMain.SimpleGroupingQueryDescriptor query = new SOServices.Services.SOMain.SimpleGroupingQueryDescriptor();
                query.ProjectID = inProjectID;
				query.CubeType = SOServices.Services.SOMain.eCubeType.eSOVAnswerScoreDataCube;
				query.ShouldTranslate = true;
				query.SortAsc = true;
                // When the caller passes a value it is used as given. When the caller passes null,
                // hierarchy enforcement defaults to on.
                if (inEnforceUserHierarchy.HasValue & inEnforceUserHierarchy.HasValue)
                {
                    query.EnforceUserHierarhcy=inEnforceUserHierarchy.Value;
                }
                else
                {
                    query.EnforceUserHierarhcy = true;
                }

				List<SOServices.Services.SOMain.ExpressionDef> expList = new List<SOServices.Services.SOMain.ExpressionDef>();
				SOServices.Services.SOMain.ExpressionDef exp = null;
				List<SOServices.Services.SOMain.FilterInfoCube> filters = new List<SOServices.Services.SOMain.FilterInfoCube>();
				SOServices.Services.SOMain.FilterInfoCube filterInfo = null;

				// Five sort columns run from question order to sub-category, answer code and
				// answer text, then count descending. SortByColumn picks entry 0, question order,
				// as the primary sort.
				query.SortColumns = new SOServices.Services.SOMain.SortColumn[5];
				query.SortColumns[0] = Queries.GenerateNewSortColumn();
				query.SortColumns[0].KnownColumn = (int)SOServices.Services.SOMain.eVAnswerScoreDataCubeKnownColumns.eQuestionOrder;
				query.SortColumns[0].SortAsc = true;
				query.SortColumns[1] = Queries.GenerateNewSortColumn();
				query.SortColumns[1].KnownColumn = (int)SOServices.Services.SOMain.eVAnswerScoreDataCubeKnownColumns.eQuestionSubCategory;
				query.SortColumns[1].SortAsc = true;
				query.SortColumns[2] = Queries.GenerateNewSortColumn();
				query.SortColumns[2].KnownColumn = (int)SOServices.Services.SOMain.eVAnswerScoreDataCubeKnownColumns.eAnswerCode;
				query.SortColumns[2].SortAsc = true;
				query.SortColumns[3] = Queries.GenerateNewSortColumn();
				query.SortColumns[3].KnownColumn = (int)SOServices.Services.SOMain.eVAnswerScoreDataCubeKnownColumns.eAnswerText;
				query.SortColumns[3].SortAsc = true;
				query.SortColumns[4] = Queries.GenerateNewSortColumn();
				query.SortColumns[4].Measurement = (int)SOServices.Services.SOMain.ePredefinedExpressions.eCount;
				query.SortColumns[4].SortAsc = false;
				query.SortByColumn = 0; 

				// Every query groups on these six answer and question columns. The optional splits
				// below add to this grouping and do not replace it.
				query.GroupByKnownCols = new int[]{(int)SOServices.Services.SOMain.eVAnswerScoreDataCubeKnownColumns.eQuestionShortID,
												   (int)SOServices.Services.SOMain.eVAnswerScoreDataCubeKnownColumns.eAnswerValue,
												   (int)SOServices.Services.SOMain.eVAnswerScoreDataCubeKnownColumns.eAnswerScore, 
												   (int)SOServices.Services.SOMain.eVAnswerScoreDataCubeKnownColumns.eQuestionCategory, 
												   (int)SOServices.Services.SOMain.eVAnswerScoreDataCubeKnownColumns.eAnswerText, 
												   (int)SOServices.Services.SOMain.eVAnswerScoreDataCubeKnownColumns.eQuestionSubCategory};

				// A time interval takes precedence over any question split. The result column that
				// names the group is then "g_time" for both the code and the translated name.
				if (inGroupByTime.HasValue)
				{
					query.GroupByTime = (SOServices.Services.SOMain.eReportInterval)inGroupByTime.Value;
					outGroupNameTransColumn = outGroupNameColumn= "g_time";
				}
				else if (!String.IsNullOrEmpty(inGroupByQuestionShortID)
					&& !string.Equals(inGroupByQuestionShortID, "-1") && !string.Equals(inGroupByQuestionShortID, "$-1$"))
				{
					query.UseQuerySourceSelfJoin = true;
					// The cube is joined to itself on known column 0. All columns come from the
					// first cube. The second cube is narrowed by the JoinInfoValues below and
					// supplies only the split columns.
					query.QuerySourceSelfJoin = new SOServices.Services.SOMain.QuerySourceSelfJoin();
					query.QuerySourceSelfJoin.TakeAllColumnsFromFirstCube = true;
					query.QuerySourceSelfJoin.EqualKnownColumns = new int[]{0};
					// The array size counts the join conditions. It is 1 when both category and
					// answer are "$-1$", 2 when exactly one is, and 3 when neither is. Only "$-1$"
					// counts as unset here, so "-1" or an empty string is matched as a literal
					// value.
					if (inFilterByAnswer.Equals("$-1$") && inGroupByQuestionCategory.Equals("$-1$"))
					{
						query.QuerySourceSelfJoin.JoinInfoValues = new SOServices.Services.SOMain.QueryJoinColumnValue[1];
					}
					else if (inFilterByAnswer.Equals("$-1$") || inGroupByQuestionCategory.Equals("$-1$"))
					{
						query.QuerySourceSelfJoin.JoinInfoValues = new SOServices.Services.SOMain.QueryJoinColumnValue[2];
					}
					else
					{
						query.QuerySourceSelfJoin.JoinInfoValues = new SOServices.Services.SOMain.QueryJoinColumnValue[3];
					}
					// Slot 0 always restricts the second cube to the split question's short ID.
					query.QuerySourceSelfJoin.JoinInfoValues[0] = new SOServices.Services.SOMain.QueryJoinColumnValue();
					query.QuerySourceSelfJoin.JoinInfoValues[0].KnownColumn = (int)SOServices.Services.SOMain.eVAnswerScoreDataCubeKnownColumns.eQuestionShortID;
					query.QuerySourceSelfJoin.JoinInfoValues[0].IsFirstCube = false;
					query.QuerySourceSelfJoin.JoinInfoValues[0].Value = inGroupByQuestionShortID;
					// Category set and answer unset: slot 1 holds the category. For example,
					// category "A" with answer "$-1$" gives an array of 2, [Q, A].
					if (!inGroupByQuestionCategory.Equals("$-1$") && inFilterByAnswer.Equals("$-1$"))
					{
						query.QuerySourceSelfJoin.JoinInfoValues[1] = new SOServices.Services.SOMain.QueryJoinColumnValue();
						query.QuerySourceSelfJoin.JoinInfoValues[1].KnownColumn = (int)SOServices.Services.SOMain.eVAnswerScoreDataCubeKnownColumns.eQuestionCategory;
						query.QuerySourceSelfJoin.JoinInfoValues[1].IsFirstCube = false;
						query.QuerySourceSelfJoin.JoinInfoValues[1].Value = inGroupByQuestionCategory;
					}
					else if (inGroupByQuestionCategory.Equals("$-1$") && !inFilterByAnswer.Equals("$-1$"))
					{
						query.QuerySourceSelfJoin.JoinInfoValues[1] = new SOServices.Services.SOMain.QueryJoinColumnValue();
						query.QuerySourceSelfJoin.JoinInfoValues[1].KnownColumn = (int)SOServices.Services.SOMain.eVAnswerScoreDataCubeKnownColumns.eAnswerText;
						query.QuerySourceSelfJoin.JoinInfoValues[1].IsFirstCube = false;
						query.QuerySourceSelfJoin.JoinInfoValues[1].Value = inFilterByAnswer;
					}
					// Both set: slot 1 holds the category and slot 2 the answer text, which fills
					// the three-slot array.
					if (!inFilterByAnswer.Equals("$-1$") && !inGroupByQuestionCategory.Equals("$-1$"))
					{
						query.QuerySourceSelfJoin.JoinInfoValues[1] = new SOServices.Services.SOMain.QueryJoinColumnValue();
						query.QuerySourceSelfJoin.JoinInfoValues[1].KnownColumn = (int)SOServices.Services.SOMain.eVAnswerScoreDataCubeKnownColumns.eQuestionCategory;
						query.QuerySourceSelfJoin.JoinInfoValues[1].IsFirstCube = false;
						query.QuerySourceSelfJoin.JoinInfoValues[1].Value = inGroupByQuestionCategory;
						query.QuerySourceSelfJoin.JoinInfoValues[2] = new SOServices.Services.SOMain.QueryJoinColumnValue();
						query.QuerySourceSelfJoin.JoinInfoValues[2].KnownColumn = (int)SOServices.Services.SOMain.eVAnswerScoreDataCubeKnownColumns.eAnswerText;
						query.QuerySourceSelfJoin.JoinInfoValues[2].IsFirstCube = false;
						query.QuerySourceSelfJoin.JoinInfoValues[2].Value = inFilterByAnswer;
					}

					// Two columns come from the second cube: the answer text, named __SplitValue,
					// and the answer code, named __SplitCode. These names are what the caller
					// receives through the out parameters below.
					query.QuerySourceSelfJoin.SelectColumns = new SOServices.Services.SOMain.QueryJoinSelectColumn[2];
					query.QuerySourceSelfJoin.SelectColumns[0] = new SOServices.Services.SOMain.QueryJoinSelectColumn();
					query.QuerySourceSelfJoin.SelectColumns[0].KnownColumn = (int)SOServices.Services.SOMain.eVAnswerScoreDataCubeKnownColumns.eAnswerText;
					query.QuerySourceSelfJoin.SelectColumns[0].FirstCube = false;
					query.QuerySourceSelfJoin.SelectColumns[0].UseDefaultName = false;
					query.QuerySourceSelfJoin.SelectColumns[0].Name = "__SplitValue";
					query.QuerySourceSelfJoin.SelectColumns[1] = new SOServices.Services.SOMain.QueryJoinSelectColumn();
					query.QuerySourceSelfJoin.SelectColumns[1].KnownColumn = (int)SOServices.Services.SOMain.eVAnswerScoreDataCubeKnownColumns.eAnswerCode;
					query.QuerySourceSelfJoin.SelectColumns[1].FirstCube = false;
					query.QuerySourceSelfJoin.SelectColumns[1].UseDefaultName = false;
					query.QuerySourceSelfJoin.SelectColumns[1].Name = "__SplitCode";

					// The ColumnIdx values 0 and 1 follow the same order as the two SelectColumns
					// entries above. __SplitValue passes through with "{0}" as a plain grouped
					// value. __SplitCode is reduced with max so that each group gets one code.
					exp = new SOServices.Services.SOMain.ExpressionDef();
					exp.ColumnName = "__SplitValue";
					exp.ExpFormat = "{0}";
					exp.ExpParts = new SOServices.Services.SOMain.ExpresionColumn[1];
					exp.ExpParts[0] = new SOServices.Services.SOMain.ExpresionColumn();
					exp.ExpParts[0].ColumnType = SOServices.Services.SOMain.eExpressionColumnType.ePreviousExpResult;
					exp.ExpParts[0].ColumnIdx = 0;
					expList.Add(exp);
					exp = new SOServices.Services.SOMain.ExpressionDef();
					exp.ColumnName = "__SplitCode";
					exp.ExpFormat = "max({0})";
					exp.ExpParts = new SOServices.Services.SOMain.ExpresionColumn[1];
					exp.ExpParts[0] = new SOServices.Services.SOMain.ExpresionColumn();
					exp.ExpParts[0].ColumnType = SOServices.Services.SOMain.eExpressionColumnType.ePreviousExpResult;
					exp.ExpParts[0].ColumnIdx = 1;
					expList.Add(exp);

					// The join column 0 is added to the grouping, so each split answer becomes its
					// own group. outSortByIntCode tells the caller to order groups by __SplitCode,
					// while __SplitValue carries the display text.
					query.GroupByJoinCol = new int[]{0};
					outGroupNameColumn = "__SplitCode";
					outGroupNameTransColumn = "__SplitValue";
					outSortByIntCode = true;
				}
				else if (GroupingAndFiltering.HasGrouping(inGandF) && string.Equals(inGroupByQuestionShortID, "-1"))
				{
					GroupingAndFiltering.SetGroupBy(inGandF, query);                    
				}

				// Each of the seven expressions from here on takes max over one known column, so
				// every group gets a single value for it. Each is named with the enum member's
				// ToString(), for example "eAnswerSpecialCode", and readers of the table find the
				// columns by those names.
				exp = new SOServices.Services.SOMain.ExpressionDef();
				exp.ColumnName = ((SOServices.Services.SOMain.eVAnswerScoreDataCubeKnownColumns.eAnswerSpecialCode).ToString());
				exp.ExpFormat = "max({0})";
				exp.ExpParts = new SOServices.Services.SOMain.ExpresionColumn[1];
				exp.ExpParts[0] = new SOServices.Services.SOMain.ExpresionColumn();
				exp.ExpParts[0].ColumnType = SOServices.Services.SOMain.eExpressionColumnType.eKnown;
				exp.ExpParts[0].ColumnIdx = (int)SOServices.Services.SOMain.eVAnswerScoreDataCubeKnownColumns.eAnswerSpecialCode;
				expList.Add(exp);
				exp = new SOServices.Services.SOMain.ExpressionDef();
				exp.ColumnName = ((SOServices.Services.SOMain.eVAnswerScoreDataCubeKnownColumns.eAnswerIntCode).ToString());
				exp.ExpFormat = "max({0})";
				exp.ExpParts = new SOServices.Services.SOMain.ExpresionColumn[1];
				exp.ExpParts[0] = new SOServices.Services.SOMain.ExpresionColumn();
				exp.ExpParts[0].ColumnType = SOServices.Services.SOMain.eExpressionColumnType.eKnown;
				exp.ExpParts[0].ColumnIdx = (int)SOServices.Services.SOMain.eVAnswerScoreDataCubeKnownColumns.eAnswerIntCode;
				expList.Add(exp);

				exp = new SOServices.Services.SOMain.ExpressionDef();
				exp.ColumnName = ((SOServices.Services.SOMain.eVAnswerScoreDataCubeKnownColumns.eChapterNameTrans).ToString());
				exp.ExpFormat = "max({0})";
				exp.ExpParts = new SOServices.Services.SOMain.ExpresionColumn[1];
				exp.ExpParts[0] = new SOServices.Services.SOMain.ExpresionColumn();
				exp.ExpParts[0].ColumnType = SOServices.Services.SOMain.eExpressionColumnType.eKnown;
				exp.ExpParts[0].ColumnIdx = (int)SOServices.Services.SOMain.eVAnswerScoreDataCubeKnownColumns.eChapterNameTrans;
				expList.Add(exp);
				exp = new SOServices.Services.SOMain.ExpressionDef();
				exp.ColumnName = ((SOServices.Services.SOMain.eVAnswerScoreDataCubeKnownColumns.eAnswerNameTrans).ToString());
				exp.ExpFormat = "max({0})";
				exp.ExpParts = new SOServices.Services.SOMain.ExpresionColumn[1];
				exp.ExpParts[0] = new SOServices.Services.SOMain.ExpresionColumn();
				exp.ExpParts[0].ColumnType = SOServices.Services.SOMain.eExpressionColumnType.eKnown;
				exp.ExpParts[0].ColumnIdx =(int)SOServices.Services.SOMain.eVAnswerScoreDataCubeKnownColumns.eAnswerNameTrans;
				expList.Add(exp);
				exp = new SOServices.Services.SOMain.ExpressionDef();
				exp.ColumnName = ((SOServices.Services.SOMain.eVAnswerScoreDataCubeKnownColumns.eQuestionOrder).ToString());
				exp.ExpFormat = "max({0})";
				exp.ExpParts = new SOServices.Services.SOMain.ExpresionColumn[1];
				exp.ExpParts[0] = new SOServices.Services.SOMain.ExpresionColumn();
				exp.ExpParts[0].ColumnType = SOServices.Services.SOMain.eExpressionColumnType.eKnown;
				exp.ExpParts[0].ColumnIdx = (int)SOServices.Services.SOMain.eVAnswerScoreDataCubeKnownColumns.eQuestionOrder;
				expList.Add(exp);
				exp = new SOServices.Services.SOMain.ExpressionDef();
				exp.ColumnName = ((SOServices.Services.SOMain.eVAnswerScoreDataCubeKnownColumns.eQuestionShortIDName).ToString());
				exp.ExpFormat = "max({0})";
				exp.ExpParts = new SOServices.Services.SOMain.ExpresionColumn[1];
				exp.ExpParts[0] = new SOServices.Services.SOMain.ExpresionColumn();
				exp.ExpParts[0].ColumnType = SOServices.Services.SOMain.eExpressionColumnType.eKnown;
				exp.ExpParts[0].ColumnIdx = (int)SOServices.Services.SOMain.eVAnswerScoreDataCubeKnownColumns.eQuestionShortIDName;
				expList.Add(exp);
				exp = new SOServices.Services.SOMain.ExpressionDef();
				exp.ColumnName = ((SOServices.Services.SOMain.eVAnswerScoreDataCubeKnownColumns.eAnswerCode).ToString());
				exp.ExpFormat = "max({0})";
				exp.ExpParts = new SOServices.Services.SOMain.ExpresionColumn[1];
				exp.ExpParts[0] = new SOServices.Services.SOMain.ExpresionColumn();
				exp.ExpParts[0].ColumnType = SOServices.Services.SOMain.eExpressionColumnType.eKnown;
				exp.ExpParts[0].ColumnIdx = (int)SOServices.Services.SOMain.eVAnswerScoreDataCubeKnownColumns.eAnswerCode;
                expList.Add(exp);

				// This filter uses a bit mask on the execution entity flags: with Mask 1 and IsNot
				// set, it matches rows whose lowest flag bit is not set.
				filterInfo = new SOServices.Services.SOMain.FilterInfoCube();
				filterInfo.Column = -1;
				filterInfo.KnownColumn = (int)SOServices.Services.SOMain.eVAnswerScoreDataCubeKnownColumns.eExecutionEntityFlags;
				filterInfo.Mask = 1;
				filterInfo.IsNot = true;
				filterInfo.UseMask = true;
				filters.Add(filterInfo);

				// This filter restricts the answer special code to the nine listed codes, each
				// sent as its integer value in text. IsNot is left unset here, unlike the flag
				// filter above.
				filterInfo = new SOServices.Services.SOMain.FilterInfoCube();
				filterInfo.Column = -1;
				filterInfo.KnownColumn = (int)SOServices.Services.SOMain.eVAnswerScoreDataCubeKnownColumns.eAnswerSpecialCode;
				filterInfo.Values = new string[]{((int)SOServices.Services.SOMain.eMarketingAnswSpecialCodes.eNotFound).ToString(),
												((int)SOServices.Services.SOMain.eMarketingAnswSpecialCodes.eNoAnswer).ToString(),
                                                ((int)SOServices.Services.SOMain.eMarketingAnswSpecialCodes.eSkip).ToString(), 
                                                ((int)SOServices.Services.SOMain.eMarketingAnswSpecialCodes.eNotApplicable).ToString(), 
                                                ((int)SOServices.Services.SOMain.eMarketingAnswSpecialCodes.eError).ToString(),
                                                ((int)SOServices.Services.SOMain.eMarketingAnswSpecialCodes.eMissing).ToString(),
                                                ((int)SOServices.Services.SOMain.eMarketingAnswSpecialCodes.eOther).ToString(),
                                                ((int)SOServices.Services.SOMain.eMarketingAnswSpecialCodes.eMultipleAnswer).ToString(),
                                                ((int)SOServices.Services.SOMain.eMarketingAnswSpecialCodes.eFutureAnswer).ToString()};
				filters.Add(filterInfo);

				// The two flags can never both be true: inUseCategory chooses which of the two
				// inputs is read, and an empty input turns that filter off. For example,
				// inUseCategory true with an empty inCategory gives no filter at all, even if
				// inSubCat is set.
				bool useCategory = inUseCategory && !String.IsNullOrEmpty(inCategory);
				bool useSubCat = !inUseCategory && !String.IsNullOrEmpty(inSubCat);
				// Without a split question, the category or sub-category becomes a plain value
				// filter. The category is matched on the execution entity name and the
				// sub-category on the translated question name.
				if (String.IsNullOrEmpty(inGroupByQuestionShortID) || string.Compare(inGroupByQuestionShortID, "-1") == 0
					 || string.Compare(inGroupByQuestionShortID, "$-1$") == 0)
				{
					if (useCategory)
					{
						filterInfo = new SOServices.Services.SOMain.FilterInfoCube();
						filterInfo.Column = -1;
						filterInfo.KnownColumn = (int)SOServices.Services.SOMain.eVAnswerScoreDataCubeKnownColumns.eExecutionEntityName;
						filterInfo.Values = new string[]{inCategory};
						filters.Add(filterInfo);
					}
					else if (useSubCat)
					{
						filterInfo = new SOServices.Services.SOMain.FilterInfoCube();
						filterInfo.Column = -1;
						filterInfo.KnownColumn = (int)SOServices.Services.SOMain.eVAnswerScoreDataCubeKnownColumns.eQuestionNameTrans;
						filterInfo.Values = new string[]{inSubCat};
						filters.Add(filterInfo);
					}
				}
				else
				{
					// With a split question, one expression filter is used instead. It keeps the
					// split question's own rows (optionally limited to a category) OR the rows
					// that match the category or sub-category value.
					if (useCategory || useSubCat)
					{
						filterInfo = new SOServices.Services.SOMain.FilterInfoCube();

						filterInfo.UseExpression = true;
						filterInfo.Expression = new SOServices.Services.SOMain.FilterExpression();
						// Part {0} is the question short ID and {1} is the question category. Part
						// {2} is the execution entity name for a category or the translated
						// question name for a sub-category.
						filterInfo.Expression.ExpParts = new SOServices.Services.SOMain.ExpresionColumn[3];
						filterInfo.Expression.ExpParts[0] = new SOServices.Services.SOMain.ExpresionColumn();
						filterInfo.Expression.ExpParts[0].ColumnType = SOServices.Services.SOMain.eExpressionColumnType.eKnown;
						filterInfo.Expression.ExpParts[0].ColumnIdx = (int)SOServices.Services.SOMain.eVAnswerScoreDataCubeKnownColumns.eQuestionShortID;
						filterInfo.Expression.ExpParts[1] = new SOServices.Services.SOMain.ExpresionColumn();
						filterInfo.Expression.ExpParts[1].ColumnType = SOServices.Services.SOMain.eExpressionColumnType.eKnown;
						filterInfo.Expression.ExpParts[1].ColumnIdx = (int)SOServices.Services.SOMain.eVAnswerScoreDataCubeKnownColumns.eQuestionCategory;
                        string value = string.Empty;
						if (useCategory)
						{
                            value = inCategory;
							filterInfo.Expression.ExpParts[2] = new SOServices.Services.SOMain.ExpresionColumn();
							filterInfo.Expression.ExpParts[2].ColumnType = SOServices.Services.SOMain.eExpressionColumnType.eKnown;
							filterInfo.Expression.ExpParts[2].ColumnIdx = (int)SOServices.Services.SOMain.eVAnswerScoreDataCubeKnownColumns.eExecutionEntityName;
						}
						else if (useSubCat)
						{
                            value = inSubCat;
							filterInfo.Expression.ExpParts[2] = new SOServices.Services.SOMain.ExpresionColumn();
							filterInfo.Expression.ExpParts[2].ColumnType = SOServices.Services.SOMain.eExpressionColumnType.eKnown;
							filterInfo.Expression.ExpParts[2].ColumnIdx = (int)SOServices.Services.SOMain.eVAnswerScoreDataCubeKnownColumns.eQuestionNameTrans;
						}
                        // Here empty, "-1" and "$-1$" all count as no category, which is wider
                        // than the "$-1$"-only test in the join above. Single quotes in every
                        // value are doubled, so O'Neil becomes 'O''Neil'. For example, Q1 and
                        // North give ({0} = 'Q1' OR {2} = 'North').
                        if (String.IsNullOrEmpty(inGroupByQuestionCategory) || string.Compare(inGroupByQuestionCategory, "-1") == 0
                                        || string.Compare(inGroupByQuestionCategory, "$-1$") == 0)
						{
                            filterInfo.Expression.ExpFormat = "({0} = '" + inGroupByQuestionShortID.Replace("'", "''") + "' OR {2} = '" + value.Replace("'", "''") + "')";
						}
						else
						{
                            // With category A the result is (({0} = 'Q1' AND {1} = 'A') OR {2} =
                            // 'North'), so rows of the split question must also match the
                            // category.
                            filterInfo.Expression.ExpFormat = "(({0} = '" + inGroupByQuestionShortID.Replace("'", "''") + "' AND {1} = '" + inGroupByQuestionCategory.Replace("'", "''") + "') OR {2} = '" + value.Replace("'", "''") + "')";	
						}
						filters.Add(filterInfo);
					}
				}
				// ScoreCount adds 1 for each row whose count measurement is not null and 0
				// otherwise. Null measurements are therefore left out of the total.
				exp = new SOServices.Services.SOMain.ExpressionDef();
				exp.ColumnName = "ScoreCount";
				exp.ExpFormat = "SUM(CASE WHEN {0} IS NULL THEN 0 ELSE 1 END)";
				exp.ExpParts = new SOServices.Services.SOMain.ExpresionColumn[1];
				exp.ExpParts[0] = new SOServices.Services.SOMain.ExpresionColumn();
				exp.ExpParts[0].ColumnType = SOServices.Services.SOMain.eExpressionColumnType.eMeasurement;
				exp.ExpParts[0].ColumnIdx = (int)SOServices.Services.SOMain.ePredefinedExpressions.eCount;
				expList.Add(exp);

				// The arrays are copied into the query from the lists at this point. Filters or
				// expressions added to the lists afterwards would not reach the query. After that,
				// inParams.SetQuery and Filtering.SetFilter are given the query before it is sent.
				query.FilterInfos = filters.ToArray();
				query.Expressions = expList.ToArray();
				inParams.SetQuery(query, (int)SOServices.Services.SOMain.ValueHierarchies.eMarketingARResult, false);
                Filtering.SetFilter(inGandF, query);
				// On a service failure outError carries the service's message. ret stays null
				// unless the DataSet holds exactly one table.
				DataSet dsResult = mProvider.SOMainService.GetSimpleGroupDataQuery(query, out outError);
				if (dsResult != null && dsResult.Tables.Count == 1)
				{
					ret = dsResult.Tables[0];
					// This test repeats the condition of the GroupingAndFiltering branch above.
					// FindColumn looks up the category execution-entity code column and its
					// translated partner, which become the group name columns for the caller.
					if (!inGroupByTime.HasValue && GroupingAndFiltering.HasGrouping(inGandF) && string.Equals(inGroupByQuestionShortID, "-1"))
					{
						outGroupNameColumn = FindColumn(ret, (int)SOServices.Services.SOMain.eVAnswerScoreDataCubeKnownColumns.eCategoryExecutionEntityCode, -1, true, out outGroupNameTransColumn);
					}
					// Clearing the DataSet's tables detaches ret from it. In ADO.NET a DataTable
					// that still belongs to one DataSet cannot be added to another.
					dsResult.Tables.Clear();
					FixAnswerTable(ret);
					// AcceptChanges runs after FixAnswerTable, so the edits it makes count as the
					// table's original state rather than pending changes.
					ret.AcceptChanges();
					ret.TableName = "AnswerDistribution";
				}
			}
			catch (Exception ex)
			{					
				// Every exception ends up here as text. If it happens after ret was assigned, for
				// example inside FixAnswerTable, a non-null table is returned together with the
				// error.
				outError = ex.ToString();
			}
            return ret;
		}

        #endregion

     
        #region Questions with Answers - Common
        /// <summary>
        /// Converts the column-data filter with SOHieararchyValueItemQuery.CreateArray and hands
        /// off to the value-item overload below, so both forms end in DoGetAllProjectAnswerData.
        /// </summary>
        public DataTable GetAllProjectAnswerData(System.Guid inProjectID, GeneralSearchParams inParams, SOHieararchyColumnData[] inFilter,
                                        bool inOnlyQuestionsWithText, bool inAttachExecutionData, string inFilterByQuestionShortID,
                                          string inFilterByQuestionCategory, string inFilterByAnswerValue, bool inUseChapterInName,
                                          int inMaxAnsLength, out string outError)
        {
            return GetAllProjectAnswerData(inProjectID, inParams, SOHieararchyValueItemQuery.CreateArray(inFilter), inOnlyQuestionsWithText, inAttachExecutionData, inFilterByQuestionShortID,
                                          inFilterByQuestionCategory, inFilterByAnswerValue, inUseChapterInName, inMaxAnsLength, out outError);
        }
        public DataTable GetAllProjectAnswerData(System.Guid inProjectID, GeneralSearchParams inParams, SOHieararchyValueItemQuery[] inFilter,
                                        bool inOnlyQuestionsWithText, bool inAttachExecutionData, string inFilterByQuestionShortID,
                                          string inFilterByQuestionCategory, string inFilterByAnswerValue, bool inUseChapterInName,
                                          int inMaxAnsLength, out string outError)
        {
            // CreateFilter turns the value-item array into the filter form
            // DoGetAllProjectAnswerData takes. All other arguments pass through unchanged.
            return DoGetAllProjectAnswerData(inProjectID, inParams, SOHieararchyValueItemQuery.CreateFilter(inFilter), inOnlyQuestionsWithText, inAttachExecutionData, inFilterByQuestionShortID,
                                          inFilterByQuestionCategory, inFilterByAnswerValue, inUseChapterInName, inMaxAnsLength, out outError);
        }


		public DataTable GetAllProjectAnswerData(System.Guid inProjectID, GeneralSearchParams inParams,  SOHierarchy inHierarchy,SOLocationHierarchyDataItem inHierarchySearchParams, 
										bool inOnlyQuestionsWithText, bool inAttachExecutionData, string inFilterByQuestionShortID, 
										  string inFilterByQuestionCategory, string inFilterByAnswerValue, bool inUseChapterInName,
										  int inMaxAnsLength, out string outError)
		{
            // BuildHierarchyFilter writes outError first. The same variable is then passed to
            // DoGetAllProjectAnswerData, which as an out parameter must assign it again, so the
            // caller sees only the later value.
            return DoGetAllProjectAnswerData(inProjectID, inParams, SOLocationHierarchyDataItem.BuildHierarchyFilter(inHierarchySearchParams, out outError), inOnlyQuestionsWithText, inAttachExecutionData, inFilterByQuestionShortID,
                                          inFilterByQuestionCategory, inFilterByAnswerValue, inUseChapterInName, inMaxAnsLength, out outError);
		}
        #endregion
		#endregion
    }
}
