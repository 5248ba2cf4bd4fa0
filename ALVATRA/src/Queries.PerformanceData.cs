/*
 * Builds performance tables for a project by sending query descriptors to the grouped-data service
 * and reshaping the DataTable it returns. The private method runs a period-by-period question
 * score query. It then runs an execution-period query through DoGetProjectExcutionPeriods and
 * copies that query's per-period counts into each score row, matched by group key when grouping is
 * on. The public overloads first try to build a column heading, then turn their hierarchy input
 * into a filter. They hand off to GetPerformanceDataWithScores or GetPerformanceNoScoresData.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using SOServices.Services.SOMain;

#endregion

namespace ALVATRA
{
	/// <summary>
	/// Wrapper for common SOMain.GetGroupedDataQuery needs
	/// </summary>
	public partial class Queries
	{
		#region Private members

		/// <summary>
		/// Returns the max qualitative score per period for one question, optionally grouped, with
		/// count columns filled from the overall execution counts. Returns null when the service
		/// does not return exactly one table, leaving outError as the service set it. Any exception
		/// also yields null.
		/// </summary>
		private System.Data.DataTable DoGetProjectQuestionScorePeriodsNoScores(

			System.Guid inProjectID,
			GeneralSearchParams inParams,
			eSOReportInterval inInterval,
			GroupItem inGroupItem,
			FilterHierarchy[] inHierarchySearchParams,
			ePerformancePeriodSubType inType,
			string inValue,
			string inChapterForQuestion,
            bool inBasedOnHierarchy,
			out string outSeriesNameColumn,
			out string outTransSeriesNameColumn,
			out string outTableBreakColumn,
			out string outTransTableBreakColumn,
			out int outPeriodCount,
			out string outError)
		{
			DataTable returnTable = null;
			// Outputs start empty and the period count starts at -1, so callers get defined values
			// even if an exception is thrown before SetQuery completes.
			outError = outSeriesNameColumn = outTransSeriesNameColumn = outTableBreakColumn = outTransTableBreakColumn = string.Empty;
			outPeriodCount = -1;

			try
			{
				// Grouping is on only when a group item is given and has a value. This flag
				// decides the main column, inline totals, translation and how counts are matched
				// later.
				bool bGroupByHierarchy = inGroupItem != null && inGroupItem.HasValue;

				QueryDescriptor desc = new QueryDescriptor();

				int sortMethod = -1;

				int tempPeriodCount;
				// SetQuery fills the descriptor's period settings and possibly its FilterInfos,
				// which are merged with the extra filters below. tempPeriodCount drives every
				// per-period column loop later.
				inParams.SetQuery(inInterval, desc, out tempPeriodCount);
				outPeriodCount = tempPeriodCount;
				desc.ProjectID = inProjectID;
				desc.AddRowCount = false;
				desc.CubeType = eCubeType.Summary;

				desc.ShouldTranslate = false;
				desc.FixedPeriodColumnNames = true;
				desc.IncludeInlineTotals = bGroupByHierarchy;

				// There are no group-by columns unless the Question branch sets one for grouped
				// queries. Only the first of the seven additional-column flags is turned on.
				desc.GroupByCols = new int[0];
				desc.AdditionalColumns = new bool[7];
				desc.AdditionalColumns[0] = true;

				if (bGroupByHierarchy)
				{
                    // A hierarchy level index of 0 or more takes precedence over a custom field.
                    // If neither is set, no main column is assigned, yet translation is still
                    // switched on.
                    if(inGroupItem.GroupByHierarchy > -1) 
                        desc.MainColHierarchy = inGroupItem.GroupByHierarchy;
                    else if (!string.IsNullOrEmpty(inGroupItem.GroupByCustomField))
                        desc.MainColCustom = inGroupItem.GroupByCustomField;

					desc.ShouldTranslate = true;
				}
				else
					desc.MainCol = (int)eSummaryCubeKnownColumns.QuestionIDNum;

				List<ExpressionDef> exps = new List<ExpressionDef>();
				ExpressionDef exp = new ExpressionDef();
				exp.ColumnName = eAnswerDataCubeKnownColumns.QualitativeScore.ToString();
				// The single expression takes the maximum qualitative score. {0} is replaced by
				// the one column in ExpParts.
				exp.ExpFormat = "max({0})";
				exp.ExpParts = new ExpresionColumn[1];
				exp.ExpParts[0] = new ExpresionColumn();
				exp.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
				exp.ExpParts[0].ColumnIdx = (int)eAnswerDataCubeKnownColumns.QualitativeScore;

				exps.Add(exp);
				desc.Expressions = exps.ToArray();
                int resultCol = -1;
                var sortByCol = -1;

				List<FilterInfoCube> lstExtraFilters = new List<FilterInfoCube>();
				FilterInfoCube filter = new FilterInfoCube();
				filter.Column = -1;
				// Column -1 with a known column index selects a built-in cube column. This filter
				// keeps only rows whose period index is 1.
				filter.KnownColumn = (int)eAnswerDataCubeKnownColumns.PeriodIndex;
				filter.Values = new string[] { "1" };
				lstExtraFilters.Add(filter);

				// True only when grouping by a custom field whose NotFixedList is set and true. It
				// switches the series column from the period number to the question ID.
				bool bNotReallyFixedList = inGroupItem != null && inGroupItem.HasValue && !string.IsNullOrEmpty(inGroupItem.GroupByCustomField) && inGroupItem.NotFixedList.HasValue && inGroupItem.NotFixedList.Value;

				// Only the Question subtype is handled. For any other value, no question filter is
				// added and resultCol stays -1.
				switch (inType)
				{
					case ePerformancePeriodSubType.Question:

						filter = new FilterInfoCube();
						filter.KnownColumn = (int)eAnswerDataCubeKnownColumns.QuestionIDNum;
						filter.Column = -1;
						filter.Values = new string[] { inValue };
						lstExtraFilters.Add(filter);
						// The chapter filter is added only when a chapter is given.
						if (!string.IsNullOrEmpty(inChapterForQuestion))
						{
							filter = new FilterInfoCube();
							filter.KnownColumn = (int)eSummaryCubeKnownColumns.Chapter;
							filter.Column = -1;
							filter.Values = new string[] { inChapterForQuestion };
							lstExtraFilters.Add(filter);
						}

						if (bGroupByHierarchy)
						{
							if (bNotReallyFixedList)
								resultCol = (int)eSummaryCubeKnownColumns.QuestionIDNum;
							else
								resultCol = (int)eSummaryCubeKnownColumns.PeriodNum;

							// Grouped queries also group by question ID.
							desc.GroupByCols = new int[] { (int)eSummaryCubeKnownColumns.QuestionIDNum };
						}
						else
						{
							resultCol = (int)eSummaryCubeKnownColumns.QuestionNum;
						}
						break;
				}

				// Keeps any filters set by SetQuery and appends the extra ones, so both sets
				// apply.
				List<FilterInfoCube> lstFilters = desc.FilterInfos != null ? new List<FilterInfoCube>(desc.FilterInfos) : new List<FilterInfoCube>();
				lstFilters.AddRange(lstExtraFilters);

				desc.FilterInfos = lstFilters.ToArray();

				if (inHierarchySearchParams != null)
					desc.FilerHierarchies = inHierarchySearchParams;

				// outError gets what the service reports, but the execution-period query below
				// assigns it again.
				DataSet temp = mProvider.SOMainService.GetGroupedDataQuery(desc, out outError);

				if (temp != null && temp.Tables.Count == 1)
				{
					returnTable = temp.Tables[0];
					// sortByCol and sortMethod are never changed from -1 in this method, so the
					// table-break lookup always receives -1 for both.
					outSeriesNameColumn = FindColumn(returnTable, resultCol, -1, true, out outTransSeriesNameColumn);
					outTableBreakColumn = FindColumn(returnTable, sortByCol, sortMethod, false, out outTransTableBreakColumn);

					// When the result is not hierarchy based and both columns were found, the
					// series and table-break names are swapped, along with their translated forms.
					if (!inBasedOnHierarchy && !string.IsNullOrEmpty(outSeriesNameColumn) && !string.IsNullOrEmpty(outTableBreakColumn))
					{
						string temp2;

						temp2 = outSeriesNameColumn;
						outSeriesNameColumn = outTableBreakColumn;
						outTableBreakColumn = temp2;

						temp2 = outTransSeriesNameColumn;
						outTransSeriesNameColumn = outTransTableBreakColumn;
						outTransTableBreakColumn = temp2;
					}

					// Adds a count and a score column per period, plus one total. For three
					// periods that is P_1_CNT, P_1_QSCORE through P_3_CNT, P_3_QSCORE, then
					// P_T_CNT: seven columns.
					for (int i = 1; i <= tempPeriodCount; i++)
					{
						returnTable.Columns.Add(string.Format("P_{0}_CNT", i), typeof(int));
						returnTable.Columns.Add(string.Format("P_{0}_QSCORE", i), typeof(decimal));
					}

					returnTable.Columns.Add("P_T_CNT", typeof(int));

					string overallSeriesColumn;
					string overallTransSeriesColumn;
					string overallTableBreakColumn;
					string overallTransTableBreakColumn;
					int overallPeriodCount;

					// A second query gets the overall execution counts per period, using the same
					// project, search params, grouping and hierarchy filters.
					DataTable overall = DoGetProjectExcutionPeriods(
						inProjectID, inParams, inInterval, inGroupItem, inHierarchySearchParams,
						-1, false, out overallSeriesColumn, out overallTransSeriesColumn,
						out overallTableBreakColumn, out overallTransTableBreakColumn, out overallPeriodCount, out outError);

					object firstValue = null;

					if (bGroupByHierarchy)
					{
						foreach (DataRow dr in overall.Rows)
						{
							// Each null group key is replaced with a fixed marker value of the
							// column's type, string or int. The marker is kept in firstValue so
							// score rows with null keys can find this row.
							if (dr.IsNull(overallSeriesColumn))
							{
								if (overall.Columns[overallSeriesColumn].DataType == typeof(string))
								{
									object temp2;
									dr[overallSeriesColumn] = (temp2 = "-19777791");
									firstValue = temp2;
								}
								else
								{
									object temp2;
									dr[overallSeriesColumn] = temp2 = -19777791;
									firstValue = temp2;
								}
							}
						}
						// The primary key on the series column is what lets Rows.Find work below.
						// The key values must be unique once the nulls have been replaced.
						overall.PrimaryKey = new DataColumn[] { overall.Columns[overallSeriesColumn] };
					}

					// Clearing the DataSet's tables detaches returnTable from it, which lets it be
					// added to a different DataSet later.
					temp.Tables.Clear();
					foreach (DataRow dr in returnTable.Rows)
					{
						DataRow aggregates;

						for (int i = 1; i <= tempPeriodCount; i++)
						{
							string temp2;
							// The query's P_nSCORE_AVG value is copied into the typed P_n_QSCORE
							// column. A null average leaves the score null.
							if (!dr.IsNull(temp2 = string.Format("P_{0}SCORE_AVG", i)))
							{
								decimal temp3;
								dr[string.Format("P_{0}_QSCORE", i)] = (temp3 = (decimal)dr[temp2]);
							}

							if (bGroupByHierarchy)
							{
								object value;
								// A score row with a null group key is matched to the marker row
								// that was substituted above. If no null key was found, firstValue
								// stays null, and with no matching row, aggregates is null and the
								// counts are left unset.
								value = firstValue;
								if (!dr.IsNull(overallSeriesColumn))
									value = dr[overallSeriesColumn];

								aggregates = value != null ? overall.Rows.Find(value) : null;
							}
							else
								aggregates = overall.Rows[0];

							if (aggregates != null)
							{
								// temp2 is reassigned here to the count column name. P_T_CNT is
								// rewritten on each period pass with the same value.
								dr[temp2 = string.Format("P_{0}_CNT", i)] = aggregates[temp2];
								dr["P_T_CNT"] = aggregates["P_T_CNT"];
							}
						}
					}

					// These sum columns come from the query and each must exist. Remove throws for
					// a missing name, and the catch then returns null.
					for (int i = 1; i <= tempPeriodCount; i++)
					{
						returnTable.Columns.Remove(string.Format("P_{0}GOOD_SUM", i));
						returnTable.Columns.Remove(string.Format("P_{0}TOTAL_SUM", i));
						returnTable.Columns.Remove(string.Format("P_{0}SCORE_SUM", i));
					}

					returnTable.TableName = "QScoreData";
				}
			}
			catch (Exception ex)
			{
                // Any exception discards the partial table and puts the exception's full text,
                // stack trace included, in outError.
                returnTable = null;
                outError = ex.ToString();
			}

			return returnTable;
		}
		#endregion

		#region Public members

        /// <summary>
        /// Score overload for a single hierarchy data item. No group item is passed, and the score
        /// name and subject go to GetPerformanceDataWithScores.
        /// </summary>
        public DataTable GetPerformanceData(System.Guid inProjectID,
    GeneralSearchParams inParams,
    SOLocationHierarchyDataItem inHierarchySearchParams,
    string inScoreName,
    string inScoreSubjectName,
    string inDateFormat,
    System.Globalization.CultureInfo inCultureInfo,
    string inRoundTitle,
    ePerfRowGroupingType inGroupingType,
    bool inEnforceUserHierarchy,
    out string outSortByColumn,
    out string outHierarchyGroupName,
    out string outColumnName,
    out string outError, out Int32 outResultCount)
        {
            outColumnName = string.Empty;
            outHierarchyGroupName = string.Empty;
            try
            {
                // A failure to build the column heading is ignored and leaves outColumnName empty.
                // outHierarchyGroupName is only ever set to an empty string here.
                outColumnName = this.GetPerformanceColumnName(inProjectID, inDateFormat, inCultureInfo, inRoundTitle, inParams, inHierarchySearchParams);
            }
            catch (System.Exception) { }
            

            // BuildHierarchyFilter writes outError first, but the delegated call assigns outError
            // again, so only its value reaches the caller.
            return GetPerformanceDataWithScores(inProjectID, inParams, null,
                SOLocationHierarchyDataItem.BuildHierarchyFilter(inHierarchySearchParams,
                out outError), inScoreName, inScoreSubjectName,
                    inDateFormat, inRoundTitle, inGroupingType, inEnforceUserHierarchy, 
                    out outSortByColumn, out outError, out outResultCount);
        }

        /// <summary>
        /// Score overload taking a location hierarchy, a group item and hierarchy value queries.
        /// CreateFilter turns the queries into the filter.
        /// </summary>
        public DataTable GetPerformanceData(SOLocationHierarchy inLocationHierarchy, System.Guid inProjectID,
    GeneralSearchParams inParams,
    GroupItem inGroupItem,
    Queries.SOHieararchyValueItemQuery[] inHierarchySearchParams,
    string inScoreName,
    string inScoreSubjectName,
    string inDateFormat,
    System.Globalization.CultureInfo inCultureInfo,
    string inRoundTitle,
    ePerfRowGroupingType inGroupingType,
    bool inEnforceUserHeirarchy,
    out string outSortByColumn,
    out string outHierarchyGroupName,
    out string outColumnName,
    out string outError, out Int32 outResultCount)
        {
            outHierarchyGroupName = string.Empty;
            outColumnName = string.Empty;
            try
            {
                outColumnName = this.GetPerformanceColumnName(inLocationHierarchy, inProjectID, inDateFormat, inCultureInfo, inRoundTitle, inParams, inHierarchySearchParams);
            }
            catch (System.Exception) { }
            

            return GetPerformanceDataWithScores(inProjectID, inParams, inGroupItem,
                SOHieararchyValueItemQuery.CreateFilter(inHierarchySearchParams), inScoreName, inScoreSubjectName,
                    inDateFormat, inRoundTitle, inGroupingType, inEnforceUserHeirarchy, out outSortByColumn, 
                    out outError, out outResultCount);
        }

        /// <summary>
        /// Like the first overload, but without score names. It delegates to
        /// GetPerformanceNoScoresData with no group item.
        /// </summary>
        public DataTable GetPerformanceData(System.Guid inProjectID,
			GeneralSearchParams inParams,
			SOLocationHierarchyDataItem inHierarchySearchParams,
			string inDateFormat,
			System.Globalization.CultureInfo inCultureInfo,
			string inRoundTitle,
			ePerfRowGroupingType inGroupingType,
			bool inEnforceUserHierarchy,
			out string outSortByColumn,
			out string outHierarchyGroupName,
			out string outColumnName,
			out string outError, out Int32 outResultCount)
		{
			outHierarchyGroupName = string.Empty;
			outColumnName = string.Empty;
			try
			{
				outColumnName = this.GetPerformanceColumnName(inProjectID, inDateFormat, inCultureInfo, inRoundTitle, inParams, inHierarchySearchParams);
			}
			catch (System.Exception) { }

			// As above, the filter builder's error output is replaced by the delegated call's
			// error output.
			return GetPerformanceNoScoresData(inProjectID, inParams, null,
				SOLocationHierarchyDataItem.BuildHierarchyFilter(inHierarchySearchParams,
				out outError),
					inDateFormat, inRoundTitle, inGroupingType, inEnforceUserHierarchy, out outSortByColumn, out outError, out outResultCount);
		}

		/// <summary>
		/// Overload without scores that takes a location hierarchy and a group item. Heading
		/// failures are ignored the same way.
		/// </summary>
		public DataTable GetPerformanceData(SOLocationHierarchy inLocationHierarchy, System.Guid inProjectID,
			GeneralSearchParams inParams,
			GroupItem inGroupItem,
			Queries.SOHieararchyValueItemQuery[] inHierarchySearchParams,
			string inDateFormat,
			System.Globalization.CultureInfo inCultureInfo,
			string inRoundTitle,
			ePerfRowGroupingType inGroupingType,
			bool inEnforceUserHierarchy,
			out string outSortByColumn,
			out string outHierarchyGroupName,
			out string outColumnName,
			out string outError, out Int32 outResultCount)
		{
			outColumnName = string.Empty;
			outHierarchyGroupName = string.Empty;
			try
			{
				outColumnName = this.GetPerformanceColumnName(inLocationHierarchy, inProjectID, inDateFormat, inCultureInfo, inRoundTitle, inParams, inHierarchySearchParams);
			}
			catch (System.Exception) { }

			return GetPerformanceNoScoresData(inProjectID, inParams, inGroupItem,
				SOHieararchyValueItemQuery.CreateFilter(inHierarchySearchParams),
					inDateFormat, inRoundTitle, inGroupingType, inEnforceUserHierarchy, out outSortByColumn, out outError, out outResultCount);
		}

		#endregion
	}
}
