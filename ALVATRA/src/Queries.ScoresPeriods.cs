using System;
using Lorbenix.GenericLib;
using SOServices;
using System.Data;
using SOWService = SOServices.Services.SOMain;
using System.Collections.Generic;


namespace ALVATRA
{
	public partial class Queries
	{
		/// <summary>
		/// Returns one row per MainQuestionScoreN and ScoreNumber pair with the summed
		/// TotalAvailableScore for a single subject. On a service error or exception it returns
		/// null and outError carries the text.
		/// </summary>
		public DataTable GetSubjectMainScoreTotalWeights(System.Guid inProjectID,
			int inSubjectID, out string outError)
		{
			DataTable lReturn = null;

			try
			{
				SOWService.SimpleGroupingQueryDescriptor lQuery = new SOWService.SimpleGroupingQueryDescriptor();
				lQuery.ProjectID = inProjectID;
				lQuery.AddRowCount = false;
				lQuery.NoMeasurements = true;
				lQuery.CubeType = SOWService.eCubeType.eAnswerScoreDataCube;
				lQuery.ShouldTranslate = false;

				lQuery.Expressions = new SOWService.ExpressionDef[1];
				lQuery.Expressions[0] = new SOWService.ExpressionDef();
				lQuery.Expressions[0].ColumnName = SOWService.eVAnswerScoreDataCubeKnownColumns.TotalAvailableScore.ToString();
				lQuery.Expressions[0].ExpFormat = "sum({0})";
				lQuery.Expressions[0].ExpParts = new SOWService.ExpresionColumn[1];
				lQuery.Expressions[0].ExpParts[0] = new SOWService.ExpresionColumn();
				lQuery.Expressions[0].ExpParts[0].ColumnType = SOWService.eExpressionColumnType.eKnown;
				lQuery.Expressions[0].ExpParts[0].ColumnIdx
					= (int)SOWService.eVAnswerScoreDataCubeKnownColumns.TotalAvailableScore;

				lQuery.GroupByKnownCols 
					= new int[] { (int)SOWService.eVAnswerScoreDataCubeKnownColumns.MainQuestionScoreN, 
						(int)SOWService.eVAnswerScoreDataCubeKnownColumns.ScoreNumber};
				
				lQuery.FilterInfos = new SOWService.FilterInfoCube[4];
				lQuery.FilterInfos[0] = CreateFilterFromKnownColumn((int)SOWService.eVAnswerScoreDataCubeKnownColumns.SurveyIsValid,
					new string[] { "1" });
				lQuery.FilterInfos[1] = CreateFilterFromKnownColumn((int)SOWService.eVAnswerScoreDataCubeKnownColumns.QuestionIsValid,
					new string[] { "1" });
				lQuery.FilterInfos[2] = new SOWService.FilterInfoCube();
				lQuery.FilterInfos[2].UseExpression = true;
				lQuery.FilterInfos[2].Expression = new SOWService.FilterExpression();
				lQuery.FilterInfos[2].Expression.ExpFormat = "{0} >= 0";
				lQuery.FilterInfos[2].Expression.ExpParts = new SOWService.ExpresionColumn[1];
				lQuery.FilterInfos[2].Expression.ExpParts[0] = new SOWService.ExpresionColumn();
				lQuery.FilterInfos[2].Expression.ExpParts[0].ColumnType = SOWService.eExpressionColumnType.eUnknown;
				// The unknown column index 2 is resolved by the service, not by the known-column
				// enum, so the ">= 0" filter depends on the cube's column order.
				lQuery.FilterInfos[2].Expression.ExpParts[0].ColumnIdx = 2;
				lQuery.FilterInfos[3] = CreateFilterFromKnownColumn((int)SOWService.eVAnswerScoreDataCubeKnownColumns.Subject,
					new string[] { inSubjectID.ToString() });

				DataSet lData = mProvider.SOMainService.GetSimpleGroupDataQuery(lQuery,
					out outError);
				// Any result that does not hold exactly one table is treated as no data, and null
				// is returned.
				if (lData != null && lData.Tables.Count == 1)
				{
					lReturn = lData.Tables[0];
					// The table is detached from its DataSet so the caller can own it and add it
					// to another DataSet without an exception.
					lData.Tables.Clear();
					lReturn.TableName = "MainScoreWeights";
				}
			}
			catch (System.Exception ex)
			{
				outError = ex.ToString();
			}

			return lReturn;
		}

		/// <summary>
		/// Get the scores per period for a project by attribute
		/// </summary>
		/// <param name="inProjectID">Project ID</param>
		/// <param name="inParams">Standard progress filter parameters</param>
		/// <param name="inInterval">Interval to split in</param>
		/// <param name="inGroupItem">Group by Hierarchy or Custom Field</param>
		/// <param name="inFilter">The hierarchy info for filtering certain positions - can be null</param>
		/// <param name="inScoreCatagories">Only catagories or sub-catagories</param>
		/// <param name="inBasedOnHierarchy">If data must be based on the hierarchy and not grouped by it</param>
		/// <param name="outSeriesNameColumn">Group column name, //WARNING: May not be In database from the server !!</param>
		/// <param name="outTransSeriesNameColumn">Translation column if translation for hierarchies/custom</param>
		/// <param name="outTableBreakColumn">Table break column name,//WARNING: May not be In database from the server !!</param>
		/// <param name="outTransTableBreakColumn">Translation column if translation for hierarchies/custom</param>
		/// <param name="outPeriodCount">The interval count</param>
		/// <param name="outError">Error as string</param>
		/// <returns>Data table as described</returns>
		public DataTable GetProjectScoresPeriods(System.Guid inProjectID,
			GeneralSearchParams inParams, eSOReportInterval inInterval, GroupItem inGroupItem,
			SOHieararchyColumnData[] inFilter, bool? inScoreCatagories, bool inBasedOnHierarchy,
			out string outSeriesNameColumn, out string outTransSeriesNameColumn,
			out string outTableBreakColumn, out string outTransTableBreakColumn, out int outPeriodCount,
			out string outError)
		{
			Queries.SOHieararchyValueItemQuery[] lHierSearch = Queries.SOHieararchyValueItemQuery.CreateArray(inFilter);
			return DoGetProjectScoresPeriods(inProjectID, inParams, inInterval, inGroupItem, 
				Queries.SOHieararchyValueItemQuery.CreateFilter(lHierSearch),
				-1, inScoreCatagories, inBasedOnHierarchy,
				out outSeriesNameColumn, out outTransSeriesNameColumn,
				out outTableBreakColumn, out outTransTableBreakColumn, out outPeriodCount, out outError);
		}

		/// <summary>
		/// Get the scores per period for a project by attribute
		/// </summary>
		/// <param name="inProjectID">Project ID</param>
		/// <param name="inParams">Standard progress filter parameters</param>
		/// <param name="inInterval">Interval to split in</param>
		/// <param name="inGroupItem">Group by Hierarchy or Custom Field</param>
		/// <param name="inFilter">The hierarchy info for filtering certain positions - can be null</param>
		/// <param name="inScoreCatagories">Only catagories or sub-catagories</param>
		/// <param name="inBasedOnHierarchy">If data must be based on the hierarchy and not grouped by it</param>
		/// <param name="outSeriesNameColumn">Group column name, //WARNING: May not be In database from the server !!</param>
		/// <param name="outTableBreakColumn">Table break column name,//WARNING: May not be In database from the server !!</param>
		/// <param name="outPeriodCount">The interval count</param>
		/// <param name="outError">Error as string</param>
		/// <returns>Data table as described</returns>
		public DataTable GetProjectScoresPeriods(System.Guid inProjectID,
			GeneralSearchParams inParams, eSOReportInterval inInterval, GroupItem inGroupItem,
			SOHieararchyValueItemQuery[] inFilter, bool? inScoreCatagories, bool inBasedOnHierarchy,
			out string outSeriesNameColumn, out string outTransSeriesNameColumn, 
			out string outTableBreakColumn, out string outTransTableBreakColumn, out int outPeriodCount,
			out string outError)
		{
			return DoGetProjectScoresPeriods(inProjectID, inParams, inInterval, inGroupItem, 
				Queries.SOHieararchyValueItemQuery.CreateFilter(inFilter), -1, inScoreCatagories, inBasedOnHierarchy,
				out outSeriesNameColumn, out outTransSeriesNameColumn,
				out outTableBreakColumn, out outTransTableBreakColumn, out outPeriodCount,
				out outError);
		}


		/// <summary>
		/// Get the scores per period for a project by attribute
		/// </summary>
		/// <param name="inProjectID">Project ID</param>
		/// <param name="inParams">Standard progress filter parameters</param>
		/// <param name="inInterval">Interval to split in</param>
		/// <param name="inHierarchy">The hierarchy - can be null for GroupByHierarchy = -1 (default surveys)</param>
		/// <param name="inHierarchySearchParams">The hierarchy info for filtering certain positions - can be null</param>
		/// <param name="inScoreCatagories">Only catagories or sub-catagories</param>
		/// <param name="inBasedOnHierarchy">If data must be based on the hierarchy and not grouped by it</param>
		/// <param name="outSeriesNameColumn">Group column name, //WARNING: May not be In database from the server !!</param>
		/// <param name="outTransSeriesNameColumn">Translation column if translation for hierarchies/custom</param>
		/// <param name="outTableBreakColumn">Table break column name,//WARNING: May not be In database from the server !!</param>
		/// <param name="outTransTableBreakColumn">Translation column if translation for hierarchies/custom</param>
		/// <param name="outPeriodCount">The interval count</param>
		/// <param name="outError">Error as string</param>
		/// <returns>Data table as described</returns>
		public DataTable GetProjectScoresPeriods(System.Guid inProjectID,
			GeneralSearchParams inParams, eSOReportInterval inInterval, SOHierarchy inHierarchy,
			SOLocationHierarchyDataItem inHierarchySearchParams, bool? inScoreCatagories, bool inBasedOnHierarchy,
			out string outSeriesNameColumn, out string outTransSeriesNameColumn,
			out string outTableBreakColumn, out string outTransTableBreakColumn, out int outPeriodCount,
			out string outError)
		{
			// The group stays null when the search params have no children, which leaves the query
			// ungrouped. In that case MainCol 6 is used instead of a hierarchy column.
			GroupItem lGroupItem = null;
			if (inHierarchySearchParams != null)
			{
				//root for the reporting must be the 1st children - not the place !!!
				if (inHierarchySearchParams.Childrens.Length > 0)
				{
					lGroupItem = new GroupItem();
					lGroupItem.GroupByHierarchy = inHierarchySearchParams.Childrens[0].HierarchyItemID;
				}
			}
			else if (inHierarchy != null)
			{
				lGroupItem = new GroupItem();
				// Only the first hierarchy item is used as the grouping level. An empty Items
				// array throws here, before any query is built.
				lGroupItem.GroupByHierarchy = inHierarchy.Items[0].ID;
			}

			// The outError set by BuildHierarchyFilter is overwritten by
			// DoGetProjectScoresPeriods, which resets it at its start, so only the query's error
			// survives.
			SOWService.FilterHierarchy[] lHierSearch = inHierarchySearchParams != null ? 
				SOLocationHierarchyDataItem.BuildHierarchyFilter(inHierarchySearchParams, out outError)
				: null;
				
			return DoGetProjectScoresPeriods(inProjectID, inParams, inInterval, lGroupItem, 
				lHierSearch, -1, inScoreCatagories, inBasedOnHierarchy,
				out outSeriesNameColumn, out outTransSeriesNameColumn,
				out outTableBreakColumn, out outTransTableBreakColumn, out outPeriodCount,
				out outError);
		}

		/// <summary>
		/// Filters by a single location and passes inBasedOnHierarchy as true, so the series and
		/// table-break columns are never swapped.
		/// </summary>
		public DataTable GetProjectScoresPeriodsForLocation(System.Guid inProjectID,
			GeneralSearchParams inParams, eSOReportInterval inInterval, int inLocationID,
			bool? inScoreCatagories,
			out string outSeriesNameColumn, out string outTransSeriesNameColumn,
			out string outTableBreakColumn, out string outTransTableBreakColumn, out int outPeriodCount,
			out string outError)
		{				
			return DoGetProjectScoresPeriods(inProjectID, inParams, inInterval, null, 
				null, inLocationID, inScoreCatagories, true,
				out outSeriesNameColumn, out outTransSeriesNameColumn,
				out outTableBreakColumn, out outTransTableBreakColumn, out outPeriodCount,
				out outError);
		}

		/// <summary>
		/// inLocationID set to -1 means no location filter. outPeriodCount stays -1 if SetQuery
		/// throws; otherwise it holds the number of P_n_CNT columns in the result.
		/// </summary>
		private DataTable DoGetProjectScoresPeriods(System.Guid inProjectID,
			GeneralSearchParams inParams, eSOReportInterval inInterval, GroupItem inGroupItem,
			SOWService.FilterHierarchy[] inHierarchySearchParams, int inLocationID, bool? inScoreCatagories, 
			bool inBasedOnHierarchy,
			out string outSeriesNameColumn, out string outTransSeriesNameColumn, 
			out string outTableBreakColumn, out string outTransTableBreakColumn, out int outPeriodCount,
			out string outError)
		{
			DataTable lReturn = null;
			// All outputs are reset first, so callers always receive empty strings rather than
			// nulls when no table comes back.
			outTransTableBreakColumn = outTransSeriesNameColumn = outSeriesNameColumn = outTableBreakColumn 
				= outError = string.Empty;
			outPeriodCount = -1;

			try
			{
				bool lHasGroupby = inGroupItem != null && inGroupItem.HasValue;
				SOWService.QueryDescriptor lQuery = new SOWService.QueryDescriptor();

				//Set time variables
				int lPeriodCount;
				// SetQuery fills the time range and any period filters into lQuery. It must run
				// before FilterInfos is rebuilt below, which appends to whatever filters it set.
				inParams.SetQuery(inInterval, lQuery, out lPeriodCount);
				outPeriodCount = lPeriodCount;

				lQuery.ProjectID = inProjectID;
				lQuery.AddRowCount = true;
				lQuery.CubeType = SOWService.eCubeType.eAnswerScore;
				lQuery.ShouldTranslate = false;
				lQuery.FixedPeriodColumnNames = true;
				// Inline totals are only requested when grouping, because without a group there is
				// a single row series to total.
				lQuery.IncludeInlineTotals = lHasGroupby;

				//Set the additional columns for certain type of periods only - month, weekly etc. - fro better column readability
				lQuery.AdditionalColumns = new bool[7] { false, false, true, false, false, false, false };

				if (lHasGroupby)
				{
					if (inGroupItem.GroupByHierarchy > -1)
						lQuery.MainColHierarchy = inGroupItem.GroupByHierarchy;
					else if (!string.IsNullOrEmpty(inGroupItem.GroupByCustomField))
						lQuery.MainColCustom = inGroupItem.GroupByCustomField;

					lQuery.ShouldTranslate = true;
				}
				else
					lQuery.MainCol = 6;


				List<SOWService.FilterInfoCube> lFilters = new List<SOWService.FilterInfoCube>();

				if (inLocationID != -1)
				{
					SOWService.FilterInfoCube lFilter = new SOWService.FilterInfoCube();
					lFilter.KnownColumn = (int)ALVATRAProvider.eVAnswerScoreCubeKnownColumns.Location_N;
					lFilter.Column = -1;
					lFilter.Values = new string[] { inLocationID.ToString() };
					lFilters.Add(lFilter);
				}

				int lGroupByCol = -1;
				int lTableBreakCol = -1;

				// Both operands test HasValue, so a null inScoreCatagories takes the else branch:
				// non-category rows, with the column-9 filter set to "1" and no table break.
				if (inScoreCatagories.HasValue && inScoreCatagories.HasValue)
				{
					if (inScoreCatagories.Value)
					{
						//Catagory only
						if (lHasGroupby)
						{
							lGroupByCol = 3;
							lTableBreakCol = 2;
							// A custom-field group with NotFixedList true yields a result with one
							// column fewer ahead of the group value, so the series and break
							// indexes shift down by one (3/2 become 2/1).
							if (inGroupItem != null && inGroupItem.HasValue && !string.IsNullOrEmpty(inGroupItem.GroupByCustomField) 
								&& inGroupItem.NotFixedList.HasValue)
							{
								if(inGroupItem.NotFixedList.Value)
								{
									lGroupByCol = 2;
									lTableBreakCol = 1;
								}
							}
							// The column indexes assigned here refer to positions in the returned
							// table; FindColumn resolves them to names after the query runs.
							lQuery.GroupByCols = new int[] { 12 };
						}
						else
						{
							lGroupByCol = 0;
							lQuery.MainCol = 12;
							lQuery.GroupByCols = new int[0];
						}

						lFilters.Add(new SOWService.FilterInfoCube() { Column = -1, KnownColumn = (int)ALVATRAProvider.eVAnswerScoreCubeKnownColumns.ScoreDescIsCategory_N, Values = new string[] { "1" } });
						lFilters.Add(new SOWService.FilterInfoCube() { Column = -1, KnownColumn = 9, Values = new string[] { "1" } });
					}
					else
					{
						lFilters.Add(new SOWService.FilterInfoCube() { Column = -1, KnownColumn = (int)ALVATRAProvider.eVAnswerScoreCubeKnownColumns.ScoreDescIsCategory_N, Values = new string[] { "0" } });
						
						if (lHasGroupby)
						{
							lGroupByCol = 3;
							lTableBreakCol = 2;
							lQuery.GroupByCols = new int[] { 9, 6 };
						}
						else
						{
							lGroupByCol = 1;
							lQuery.MainCol = 6;
							lQuery.GroupByCols = new int[] { 9 };
						}

					}
				}
				else
				{
					lTableBreakCol = -1;
					lFilters.Add(new SOWService.FilterInfoCube() { Column = -1, KnownColumn = (int)ALVATRAProvider.eVAnswerScoreCubeKnownColumns.ScoreDescIsCategory_N, Values = new string[] { "0" } });
					lFilters.Add(new SOWService.FilterInfoCube() { Column = -1, KnownColumn = 9, Values = new string[] { "1" } });
					
					if (lHasGroupby)
					{
						lGroupByCol = 3;
						if (inGroupItem != null && inGroupItem.HasValue && !string.IsNullOrEmpty(inGroupItem.GroupByCustomField)
							&& inGroupItem.NotFixedList.HasValue)
						{
							if (inGroupItem.NotFixedList.Value)
							{
								lGroupByCol = 2;
							}
						}
						lQuery.GroupByCols = new int[] { 6 };
					}
					else
					{
						lGroupByCol = 0;
						lQuery.MainCol = 6;
						lQuery.GroupByCols = new int[0];
					}
				}

				// Filters added by SetQuery are kept, and the location and category filters are
				// appended after them.
				SOWService.FilterInfoCube[] lOrigFilter = lQuery.FilterInfos;
				List<SOWService.FilterInfoCube> lList = (lOrigFilter == null) ? new List<SOWService.FilterInfoCube>()
					: new List<SOWService.FilterInfoCube>(lOrigFilter);
				lList.AddRange(lFilters);
				lQuery.FilterInfos = lList.ToArray();

				if (inHierarchySearchParams != null)
				{
					lQuery.FilerHierarchies = inHierarchySearchParams;
				}
				DataSet lData = mProvider.SOMainService.GetGroupedDataQuery(lQuery, out outError);
				if (lData != null && lData.Tables.Count == 1)
				{
					lReturn = lData.Tables[0];

					//I need total records added as column !!
					string[] lIntervalCols = new string[lPeriodCount];
					for (int idx = 0; idx < lPeriodCount; idx++)
						lIntervalCols[idx] = string.Format("P_{0}_CNT", idx + 1);

					string lExpression = string.Join(" + ", lIntervalCols);
					// This is a computed DataColumn, so it recalculates when the period counts
					// change and cannot be written to directly.
					lReturn.Columns.Add("P_T_CNT", typeof(int), lExpression);
					
					outSeriesNameColumn = FindColumn(lReturn, lGroupByCol, -1, true, out outTransSeriesNameColumn);
					outTableBreakColumn = FindColumn(lReturn, lTableBreakCol, -1, false, out outTransTableBreakColumn);
					// Unless the data is based on the hierarchy, the group value is charted as the
					// table break and the break value as the series. Both names and their
					// translation columns are swapped together so each pair stays matched.
					if (!inBasedOnHierarchy && !string.IsNullOrEmpty(outSeriesNameColumn)
						&& !string.IsNullOrEmpty(outTableBreakColumn))
					{
						string lTempString = outSeriesNameColumn;
						outSeriesNameColumn = outTableBreakColumn;
						outTableBreakColumn = lTempString;

						lTempString = outTransSeriesNameColumn;
						outTransSeriesNameColumn = outTransTableBreakColumn;
						outTransTableBreakColumn = lTempString;
					}

					lData.Tables.Clear();
					lReturn.TableName = "ScoreData";
				}
			}
			catch (System.Exception ex)
			{
				outError = ex.ToString();
			}

			return lReturn;
		}

		/// <summary>
		/// The grouped flag is derived from inGroupItem being non-null with a value, so a null
		/// group produces an ungrouped summary.
		/// </summary>
		public ScoreSummary[] GetProjectScoresSummary(System.Guid inProjectID,
			GeneralSearchParams inParams, GroupItem inGroupItem,
			SOHieararchyColumnData[] inFilter, bool inWithScoreSubCatagories, 
			out string outError)
		{
			Queries.SOHieararchyValueItemQuery[] lHierSearch = Queries.SOHieararchyValueItemQuery.CreateArray(inFilter);
			return DoGetProjectScoresSummary(inProjectID, inParams, inGroupItem,
				Queries.SOHieararchyValueItemQuery.CreateFilter(lHierSearch), inGroupItem != null &&
					inGroupItem.HasValue, inWithScoreSubCatagories, out outError);
		}

		public ScoreSummary[] GetProjectScoresSummary(System.Guid inProjectID,
			GeneralSearchParams inParams, GroupItem inGroupItem,
			SOHieararchyValueItemQuery[] inFilter, bool inWithScoreSubCatagories, 
			out string outError)
		{
			return DoGetProjectScoresSummary(inProjectID, inParams, inGroupItem,
				Queries.SOHieararchyValueItemQuery.CreateFilter(inFilter), inGroupItem != null &&
					inGroupItem.HasValue, inWithScoreSubCatagories, out outError);
		}

		public ScoreSummary[] GetProjectScoresSummary(System.Guid inProjectID,
			GeneralSearchParams inParams, SOHierarchy inHierarchy,
			SOLocationHierarchyDataItem inHierarchySearchParams,
			bool inBasedOnHierarchy, bool inWithScoreSubCatagories,
			out string outError)
		{
			// This mirrors the group selection in GetProjectScoresPeriods: the first child of the
			// search params is used, otherwise the first hierarchy item.
			GroupItem lGroupItem = null;
			if (inHierarchySearchParams != null)
			{
				//root for the reporting must be the 1st children - not the place !!!
				if (inHierarchySearchParams.Childrens.Length > 0)
				{
					lGroupItem = new GroupItem();
					lGroupItem.GroupByHierarchy = inHierarchySearchParams.Childrens[0].HierarchyItemID;
				}
			}
			else if (inHierarchy != null)
			{
				lGroupItem = new GroupItem();
				lGroupItem.GroupByHierarchy = inHierarchy.Items[0].ID;
			}

			SOWService.FilterHierarchy[] lHierSearch = inHierarchySearchParams != null ? 
				SOLocationHierarchyDataItem.BuildHierarchyFilter(inHierarchySearchParams, out outError) : null;

			return DoGetProjectScoresSummary(inProjectID, inParams, lGroupItem,
				lHierSearch, inBasedOnHierarchy, inWithScoreSubCatagories, out outError);
		}
	}
}
