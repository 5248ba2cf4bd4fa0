/*
 * Loads a project's question descriptions from the grouping service and turns them into SOQuestion
 * or SOQuestionEx arrays. The two SOQuestion methods build the same grouped query: one row per
 * question ID and group path across all time, ordered by position, with four max() columns. They
 * differ only in which relevance column must equal "1". Each sends the query through
 * mProvider.SOMainService.GetSimpleGroupDataQuery and copies the returned table into SOQuestion
 * objects, optionally shortening the text. The three SOQuestionEx methods only pass fixed date
 * ranges, type lists and flag values to DoGetProjectExtendedQuestionsInfo. Failures come back as a
 * null result with outError set, not as an exception.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

using SOServices.Services.SOMain;

namespace ALVATRA
{
	/// <summary>
	/// Used to contain all methods that perform queries upon the system.
	/// </summary>
	public partial class Queries
	{
		#region - Questions Info  -
        //used by performance grid!
		public SOQuestion[] GetProjectQuestionsInfoForPerf(Guid inProjectID, int? inMaxText, out string outError)
		{
			// Stays null unless the service returns exactly one table. A null return therefore
			// means either an unusable dataset or a caught exception, and outError then holds the
			// service's message or the exception text.
			List<SOQuestion> quiestions = null;
			outError = null;
			try
			{
				SimpleGroupingQueryDescriptor query = new SimpleGroupingQueryDescriptor();
				query.ProjectID = inProjectID;
				// MinValue to MaxValue spans every date, so no answers are left out by time.
				query.Start = DateTime.MinValue;
				query.End = DateTime.MaxValue;
				// Only the group keys and the expression columns below are requested, without
				// measurement columns.
				query.NoMeasurements = true;
                query.CubeType = eCubeType.SimpleQuestionGroupOnly;

				// Grouping on both keys means a question found under two group paths would come
				// back as two rows, each mapped to its own SOQuestion with the same ID.
				query.GroupByKnownCols =  new int[] { 
					(int)eAnswerDataCubeKnownColumns.QuestionID, 
					(int)eAnswerDataCubeKnownColumns.FullGroupPath 
                };

				query.SortColumns = new SortColumn[1];
                // GenerateNewSortColumn supplies the sort object, which is then pointed at
                // QuestionPosition ascending so the returned array follows question order.
                query.SortColumns[0] = GenerateNewSortColumn();
				query.SortColumns[0].KnownColumn = (int)eAnswerDataCubeKnownColumns.QuestionPosition;
				query.SortColumns[0].SortAsc = true;

                List<ExpressionDef> expressions = new List<ExpressionDef>();
				ExpressionDef expression = null;

                //Position
                expression = new ExpressionDef();
                expression.ColumnName = eAnswerDataCubeKnownColumns.QuestionPosition.ToString();
                // ExpParts[0] fills the {0} slot. max() collapses the per-answer values of each
                // group to one value, and for text columns that is the largest string.
                expression.ExpFormat = "max({0})";
                expression.ExpParts = new ExpresionColumn[1];
                expression.ExpParts[0] = new ExpresionColumn();
                expression.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                expression.ExpParts[0].ColumnIdx = (int)eAnswerDataCubeKnownColumns.QuestionPosition;
                expressions.Add(expression);

                //Chapter
                expression = new ExpressionDef();
                expression.ColumnName = eAnswerDataCubeKnownColumns.ChapterText.ToString();
                expression.ExpFormat = "max({0})";
                expression.ExpParts = new ExpresionColumn[1];
                expression.ExpParts[0] = new ExpresionColumn();
                expression.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                // Fed from ChapterText, so the column named ChapterText holds
                // the largest chapter text of the group, and chapterTextCol finds it by that name.
                expression.ExpParts[0].ColumnIdx = (int)eAnswerDataCubeKnownColumns.ChapterText;
                expressions.Add(expression);

                //Text
                expression = new ExpressionDef();
                // The ColumnName given here is the same enum name the mapping code looks up with
                // Columns.IndexOf, so renaming either side makes IndexOf return -1.
                expression.ColumnName = eAnswerDataCubeKnownColumns.QuestionText.ToString();
                expression.ExpFormat = "max({0})";
                expression.ExpParts = new ExpresionColumn[1];
                expression.ExpParts[0] = new ExpresionColumn();
                expression.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                expression.ExpParts[0].ColumnIdx = (int)eAnswerDataCubeKnownColumns.QuestionText;
                expressions.Add(expression);

                //Title
                expression = new ExpressionDef();
                expression.ColumnName = eAnswerDataCubeKnownColumns.QuestionTitle.ToString();
                expression.ExpFormat = "max({0})";
                expression.ExpParts = new ExpresionColumn[1];
                expression.ExpParts[0] = new ExpresionColumn();
                expression.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                expression.ExpParts[0].ColumnIdx = (int)eAnswerDataCubeKnownColumns.QuestionTitle;
                expressions.Add(expression);

				query.Expressions = expressions.ToArray();

				List<FilterInfoCube> filters = new List<FilterInfoCube>();
				FilterInfoCube filter;

				filter = new FilterInfoCube();
				filter.Column = -1;
				filter.KnownColumn = (int)eAnswerDataCubeKnownColumns.RelevantForPerfGrid;
				// Only rows whose RelevantForPerfGrid value is the string "1" are kept.
				filter.Values = new string[] { "1" };

				filters.Add(filter);

				query.FilterInfos = filters.ToArray();

                // outError goes straight through, so when no exception is thrown the caller sees
                // whatever the service reported.
                DataSet ds = this.mProvider.SOMainService.GetSimpleGroupDataQuery(query, out outError);
				// A null dataset, zero tables or several tables all leave quiestions null, so the
				// method returns null.
				if (ds != null && ds.Tables.Count == 1)
				{
					DataTable dt = ds.Tables[0];
					// From here an empty table gives an empty array rather than null.
					quiestions = new List<SOQuestion>();
					//0 is the question ID

					int qTextCol = dt.Columns.IndexOf(eAnswerDataCubeKnownColumns.QuestionText.ToString());
					int qTitleCol = dt.Columns.IndexOf(eAnswerDataCubeKnownColumns.QuestionTitle.ToString());
					int chapterTextCol = dt.Columns.IndexOf(eAnswerDataCubeKnownColumns.ChapterText.ToString());
					int chapterTextFullCol = dt.Columns.IndexOf(eAnswerDataCubeKnownColumns.FullGroupPath.ToString());

					foreach (DataRow row in dt.Rows)
					{
						SOQuestion question = new SOQuestion();

						// The first column is taken as the ID, relying on QuestionID being the
						// first group key. These direct string casts throw on DBNull or a
						// non-string value, which lands in the catch and drops every row already
						// mapped.
						question.ID = (string)row[0];
						question.Text = (string)row[qTextCol];
						// A null or -1 inMaxText keeps the full text. With inMaxText 10, a
						// 25-character text becomes its first 10 characters plus "...", 13 in all,
						// while a text of exactly 10 characters is left as it is.
						if (inMaxText != null && inMaxText.HasValue && inMaxText.Value != -1 && question.Text != null && question.Text.Length > inMaxText.Value)
						{
							question.Text = question.Text.Substring(0, inMaxText.Value) + "...";
						}
						question.Title = (string)row[qTitleCol];
						// Chapter comes from the max(ChapterText) expression and FullChapter from
						// the FullGroupPath group key.
						question.Chapter = (string)row[chapterTextCol];
						question.FullChapter = (string)row[chapterTextFullCol];

						quiestions.Add(question);
					}
				}
			}
			catch (Exception ee)
			{
				// ToString carries the exception type, message and stack trace, and it replaces
				// any error text the service had already set.
				outError = ee.ToString();
				quiestions = null;
			}
			// Keeps null, rather than an empty array, as the failure signal for callers.
			if (quiestions == null)
			{
				return null;
			}
			return quiestions.ToArray();
		}

        /// <summary>
        /// Builds the same query and mapping as GetProjectQuestionsInfoForPerf, except that the
        /// filter keeps rows with RelevantForQScore equal to "1". A change to the shared query
        /// shape or mapping has to be made in both methods to keep their results alike.
        /// </summary>
        public SOQuestion[] GetProjectQuestionsInfoForQScore(Guid inProjectID, int? inMaxText, out string outError)
		{
			List<SOQuestion> quiestions = null;
			outError = null;
			try
			{
				SimpleGroupingQueryDescriptor query = new SimpleGroupingQueryDescriptor();
				query.ProjectID = inProjectID;
				query.Start = DateTime.MinValue;
				query.End = DateTime.MaxValue;
				query.NoMeasurements = true;
                query.CubeType = eCubeType.SimpleQuestionGroupOnly;

				query.GroupByKnownCols = new int[] {
					(int)eAnswerDataCubeKnownColumns.QuestionID, 
					(int)eAnswerDataCubeKnownColumns.FullGroupPath 
				};

				query.SortColumns = new SortColumn[1];
                query.SortColumns[0] = GenerateNewSortColumn();
				query.SortColumns[0].KnownColumn = (int)eAnswerDataCubeKnownColumns.QuestionPosition;
				query.SortColumns[0].SortAsc = true;

                List<ExpressionDef> expressions = new List<ExpressionDef>();
				ExpressionDef expression = null;

                //Position
                expression = new ExpressionDef();
                expression.ColumnName = eAnswerDataCubeKnownColumns.QuestionPosition.ToString();
                expression.ExpFormat = "max({0})";
                expression.ExpParts = new ExpresionColumn[1];
                expression.ExpParts[0] = new ExpresionColumn();
                expression.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                expression.ExpParts[0].ColumnIdx = (int)eAnswerDataCubeKnownColumns.QuestionPosition;
                expressions.Add(expression);

                //Chapter
                expression = new ExpressionDef();
                expression.ColumnName = eAnswerDataCubeKnownColumns.ChapterText.ToString();
                expression.ExpFormat = "max({0})";
                expression.ExpParts = new ExpresionColumn[1];
                expression.ExpParts[0] = new ExpresionColumn();
                expression.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                // Fed from ChapterText, as in the perf-grid query, so the ChapterText column
                // holds chapter text.
                expression.ExpParts[0].ColumnIdx = (int)eAnswerDataCubeKnownColumns.ChapterText;
                expressions.Add(expression);

                //Text
                expression = new ExpressionDef();
                expression.ColumnName = eAnswerDataCubeKnownColumns.QuestionText.ToString();
                expression.ExpFormat = "max({0})";
                expression.ExpParts = new ExpresionColumn[1];
                expression.ExpParts[0] = new ExpresionColumn();
                expression.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                expression.ExpParts[0].ColumnIdx = (int)eAnswerDataCubeKnownColumns.QuestionText;
                expressions.Add(expression);

                //Title
                expression = new ExpressionDef();
                expression.ColumnName = eAnswerDataCubeKnownColumns.QuestionTitle.ToString();
                expression.ExpFormat = "max({0})";
                expression.ExpParts = new ExpresionColumn[1];
                expression.ExpParts[0] = new ExpresionColumn();
                expression.ExpParts[0].ColumnType = eExpressionColumnType.eKnown;
                expression.ExpParts[0].ColumnIdx = (int)eAnswerDataCubeKnownColumns.QuestionTitle;
                expressions.Add(expression);

				query.Expressions = expressions.ToArray();

				List<FilterInfoCube> filters = new List<FilterInfoCube>();
				FilterInfoCube filter;

				filter = new FilterInfoCube();
				filter.Column = -1;
				// This filter column is the only difference from the perf-grid query.
				filter.KnownColumn = (int)eAnswerDataCubeKnownColumns.RelevantForQScore;
				filter.Values = new string[] { "1" };
				filters.Add(filter);

				query.FilterInfos = filters.ToArray();

                DataSet ds = this.mProvider.SOMainService.GetSimpleGroupDataQuery(query, out outError);
				// As in the perf-grid method, anything other than exactly one table yields a null
				// result.
				if (ds != null && ds.Tables.Count == 1)
				{
					DataTable dt = ds.Tables[0];
					quiestions = new List<SOQuestion>();
					//0 is the question ID

					int qTextCol = dt.Columns.IndexOf(eAnswerDataCubeKnownColumns.QuestionText.ToString());
					int qTitleCol = dt.Columns.IndexOf(eAnswerDataCubeKnownColumns.QuestionTitle.ToString());
					int chapterTextCol = dt.Columns.IndexOf(eAnswerDataCubeKnownColumns.ChapterText.ToString());
					int chapterTextFullCol = dt.Columns.IndexOf(eAnswerDataCubeKnownColumns.FullGroupPath.ToString());
					foreach (DataRow row in dt.Rows)
					{
						SOQuestion question = new SOQuestion();

						// Same column-0 ID rule and cast behaviour as the perf-grid mapping.
						question.ID = (string)row[0];
						question.Text = (string)row[qTextCol];
						// Same truncation rule: null or -1 keeps the text, and a longer text is
						// cut to inMaxText characters plus "...".
						if (inMaxText != null && inMaxText.HasValue && inMaxText.Value != -1 && question.Text != null && question.Text.Length > inMaxText.Value)
						{
							question.Text = question.Text.Substring(0, inMaxText.Value) + "...";
						}
						question.Title = (string)row[qTitleCol];
						question.Chapter = (string)row[chapterTextCol];
						question.FullChapter = (string)row[chapterTextFullCol];

						quiestions.Add(question);
					}
				}
			}
			catch (Exception ee)
			{
				// The exception text replaces any service error, and the partial list is
				// discarded.
				outError = ee.ToString();
				quiestions = null;
			}
			if (quiestions == null)
			{
				return null;
			}
			return quiestions.ToArray();
		}

		public SOQuestionEx[] GetProjectQuestionsInfoAllTypes(Guid inProjectID, int? inMaxText, out string outError)
		{
			// Uses a full date range and passes null for the question ID list, the type list, both
			// flag arguments and the hierarchy argument, with false for grouping similar
			// questions.
			return DoGetProjectExtendedQuestionsInfo(inProjectID, new GeneralSearchParams(DateTime.MinValue, DateTime.MaxValue), null, null, null, null, null, false, inMaxText, out outError);
		}

		public SOQuestionEx[] GetProjectExtendedQuestionsInfoForDistibution(Guid inProjectID, GeneralSearchParams inGSP, string[] inQuestionIDs, bool inEnforceUserHierarchy, bool inGroupSimilarQuestions, int? inMaxText, out string outError)
		{
			// Restricts results to the nine listed question types. DoNotShowInDistrib goes in the
			// same argument position where the all-questions method passes its exclusion flag, and
			// the caller's ID list, hierarchy and grouping choices pass through unchanged.
			return DoGetProjectExtendedQuestionsInfo(inProjectID, inGSP, inQuestionIDs, 
									new eSOQuestionType[] {
														eSOQuestionType.Counters,
														eSOQuestionType.MultiChoice,
														eSOQuestionType.MultiNumeric,
														eSOQuestionType.MultiSelect,
														eSOQuestionType.MultiTopics,
														eSOQuestionType.Numeric,
														eSOQuestionType.Rating,
														eSOQuestionType.Scale,
														eSOQuestionType.ScaleMatrix }, 
									null, 
									eSOQuestionReportFlags.DoNotShowInDistrib, 
									inEnforceUserHierarchy, 
									inGroupSimilarQuestions,
									inMaxText, out outError);
		}
		/// <summary>
		/// No question ID or type list is passed, the hierarchy argument is null and grouping of
		/// similar questions is off, while the caller's date range and text limit pass through.
		/// </summary>
		public SOQuestionEx[] GetProjectExtendedQuestionsInfoForAllQuestoins(Guid inProjectID, GeneralSearchParams inGSP, bool inJustComments, int? inMaxText, out string outError)
		{
			// With inJustComments only questions flagged IncludeInAllQuestionComments are kept; questions flagged
			// DoNotIncludeInAllQuestions are always excluded.
			return DoGetProjectExtendedQuestionsInfo(inProjectID, inGSP, null, null, inJustComments ? eSOQuestionReportFlags.IncludeInAllQuestionComments : eSOQuestionReportFlags.None, eSOQuestionReportFlags.DoNotIncludeInAllQuestions, null, false, inMaxText, out outError);
		}

		#endregion 



    }
}
