// Stand-in for the remote SO server: running a project's transaction (DoTransactionNow) and refreshing
// the data of some of its subjects (RefreshProjectData). A transaction (SOWS.Transaction, written by
// 049's ASProjectManager) names the project's cubes and holds the summary formats that fill them, one
// per cube table (SummaryFormats.cs); running it takes the results uploaded to the survey server
// stand-in for the project's surveys, and puts each subject's rows into the tables of its cubes in
// place of the rows the subject had there.
using System;
using System.Collections.Generic;
using System.Web.Services;
using System.Web.Services.Protocols;
using Mono.Data.Sqlite;
using SOServices.Services.SOMain;
using SOWS.Data;
using STGServer.Services;
using SurveyToGo.Plugins;

namespace SOServer.Services
{
	public partial class SOMain
	{
		/// <summary>Runs the transaction now over every subject of its project's surveys; false (why in the AuthInfoHeader) when it can't.</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool DoTransactionNow(int inTransactionID)
		{
			string error;
			Account account = Auth(out error);
			if (account == null)
				return false;
			SOTransactionWire transaction = SOStore.Run(connection => SOStore.Get<SOTransactionWire>(connection, kTransaction, account.OrgID, inTransactionID));
			error = transaction == null ? NoTransaction : RunTransaction(account, transaction, null);
			if (error == null)
			{
				transaction.LastRun = DateTime.Now;
				SOStore.Run(connection =>
				{
					SOStore.Put(connection, kTransaction, account.OrgID, transaction.ID, transaction.ProjectID, transaction.Name, transaction);
					return true;
				});
				return true;
			}
			AuthInfoHeaderValue.ErrorMessage = error;
			return false;
		}

		/// <summary>Puts the rows of the listed subjects (those of the project's surveys) into the project's cubes again, by each of its transactions.</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool RefreshProjectData(Guid inProjectID, int[] inSubjectIDs, out string outErrorMessage)
		{
			Account account = Auth(out outErrorMessage);
			if (account == null)
				return false;
			List<SOTransactionWire> transactions = SOStore.Run(connection => SOStore.Exists(connection, kProject, account.OrgID, inProjectID) ?
				SOStore.List<SOTransactionWire>(connection, kTransaction, account.OrgID, inProjectID) : null);
			string error = transactions == null ? NoProject : null;
			foreach (SOTransactionWire transaction in transactions ?? new List<SOTransactionWire>())
				if (error == null)
					error = RunTransaction(account, transaction, new HashSet<int>(inSubjectIDs ?? new int[0]));
			outErrorMessage = error ?? string.Empty;
			AuthInfoHeaderValue.ErrorMessage = outErrorMessage;
			return error == null;
		}

		/// <summary>A cube of the transaction with its definition and the summary formats that fill its table.</summary>
		private class CubeRun
		{
			public SOCubeWire Cube;
			public CubeSettings Settings;
			public List<GroupSummaryFormatInfo> Formats = new List<GroupSummaryFormatInfo>();
			public List<Dictionary<string, object>> Rows = new List<Dictionary<string, object>>();
		}

		/// <summary>
		/// Runs the transaction's summary formats over the results of its project's surveys (of the
		/// subjects listed, when inSubjectIDs is given) and merges the rows into the cube tables; why
		/// not, or null when done.
		/// </summary>
		private static string RunTransaction(Account inAccount, SOTransactionWire inTransaction, ICollection<int> inSubjectIDs)
		{
			SOWS.Transaction transaction;
			string error;
			if (!SOWS.TransactionHandler.DeSerializeTransaction(inTransaction.Properties ?? string.Empty, out transaction, out error))
				return "The transaction's properties are not readable: " + error;
			List<GroupSummaryFormatInfoCollection> collections = new List<GroupSummaryFormatInfoCollection>();
			foreach (SOWS.FormatterData formatter in transaction.FormattersData ?? new SOWS.FormatterData[0])
			{
				GroupSummaryFormatInfoCollection formats;
				if (formatter.Type != SOWS.eFormatterType.Summary)
					continue;
				if (!GroupSummaryFormatInfoCollection.DeSerializeDataFormatter(formatter.Properties ?? string.Empty, out formats, out error))
					return "The transaction's summary format is not readable: " + error;
				collections.Add(formats);
			}

			// The cubes it names, with their tables, and the project's surveys.
			Dictionary<string, CubeRun> cubes = new Dictionary<string, CubeRun>();
			List<SOSurveyWire> surveys = null;
			error = SOStore.Run(connection =>
			{
				foreach (SOWS.TransactionCube named in transaction.Cubes ?? new SOWS.TransactionCube[0])
				{
					int id;
					SOCubeWire cube = int.TryParse(named.ID, out id) ? SOStore.Get<SOCubeWire>(connection, kCube, inAccount.OrgID, id) : null;
					if (cube == null || cube.ProjectID != inTransaction.ProjectID)
						return "The transaction names the cube " + named.ID + ", which is not one of its project.";
					CubeRun run = new CubeRun();
					run.Cube = cube;
					string settingsError;
					if (!CubeSettings.DeSerializeCubeSettings(cube.Properties, out run.Settings, out settingsError) || run.Settings == null)
						return "The definition of the cube " + cube.Name + " is not readable: " + settingsError;
					if (CubeTableOf(connection, inAccount.OrgID, cube.ID) == null)
						return "The cube " + cube.Name + " has no table.";
					cubes[named.ID] = run;
				}
				surveys = SOStore.List<SOSurveyWire>(connection, kSOSurvey, inAccount.OrgID, inTransaction.ProjectID);
				return null;
			});
			if (error != null)
				return error;
			foreach (GroupSummaryFormatInfoCollection formats in collections)
				foreach (GroupSummaryFormatInfo format in formats.mFormatInfos ?? new GroupSummaryFormatInfo[0])
					if (format != null && cubes.ContainsKey(format.mTableName))
						cubes[format.mTableName].Formats.Add(format);

			// The rows of each cube, survey by survey, from the survey server stand-in's store.
			List<int> subjects = new List<int>();
			foreach (SOSurveyWire soSurvey in surveys)
			{
				System.Data.DataSet results = Storage.GetResultData(inAccount, soSurvey.STGSurveyID);
				string xml = Storage.GetSurveyXml(inAccount, soSurvey.STGSurveyID, false);
				if (results == null || xml == null)
					continue;
				SurveyToGo.Logic.Survey survey = new SurveyToGo.Logic.Survey();
				survey.LoadFromXml(xml, true);
				if (results.Tables.Contains("Subjects"))
					foreach (System.Data.DataRow subject in results.Tables["Subjects"].Rows)
						if (inSubjectIDs == null || inSubjectIDs.Contains(Convert.ToInt32(subject["SubjectID"])))
							subjects.Add(Convert.ToInt32(subject["SubjectID"]));
				foreach (GroupSummaryFormatInfoCollection formats in collections)
				{
					SummaryFormats runner = new SummaryFormats(inAccount, formats, survey, results);
					foreach (CubeRun run in cubes.Values)
						foreach (GroupSummaryFormatInfo format in run.Formats)
							if (formats.mFormatInfos != null && Array.IndexOf(formats.mFormatInfos, format) >= 0)
								run.Rows.AddRange(runner.Run(format, inSubjectIDs));
				}
			}

			return SOStore.Run(connection =>
			{
				using (SqliteTransaction write = connection.BeginTransaction())
				{
					foreach (CubeRun run in cubes.Values)
					{
						string merged = MergeRows(connection, run, subjects);
						if (merged != null)
							return merged;
					}
					write.Commit();
				}
				return null;
			});
		}

		/// <summary>The cube's columns (facts, dimensions, measurements) by their names in its table.</summary>
		private static Dictionary<string, CubeColumn> ColumnsOf(CubeSettings inSettings)
		{
			Dictionary<string, CubeColumn> columns = new Dictionary<string, CubeColumn>(StringComparer.OrdinalIgnoreCase);
			foreach (CubeColumn fact in inSettings.Facts ?? new CubeColumn[0])
				columns[FixName(fact.Name)] = fact;
			foreach (Dimension dimension in inSettings.Dimensions ?? new Dimension[0])
				columns[FixName(dimension.Name)] = dimension;
			foreach (Measurment measurment in inSettings.Measurments ?? new Measurment[0])
				columns[FixName(measurment.Name)] = measurment;
			return columns;
		}

		/// <summary>A value in the form of a column of the SQL type (int, bit, decimal, datetime, text); null when it has none in that form.</summary>
		private static object ColumnValue(string inType, object inValue)
		{
			if (inValue == null || inValue is DBNull)
				return null;
			string type = (inType ?? string.Empty).ToLowerInvariant();
			try
			{
				if (type.StartsWith("int") || type.StartsWith("bigint") || type.StartsWith("smallint") || type.StartsWith("bit"))
					return inValue is bool ? ((bool)inValue ? 1 : 0) : (object)Convert.ToInt64(Convert.ToDecimal(inValue, System.Globalization.CultureInfo.InvariantCulture));
				if (type.StartsWith("decimal") || type.StartsWith("float") || type.StartsWith("money"))
					return Convert.ToDecimal(inValue, System.Globalization.CultureInfo.InvariantCulture);
				if (type.StartsWith("datetime"))
					return Convert.ToDateTime(inValue, System.Globalization.CultureInfo.InvariantCulture);
				return Convert.ToString(inValue, System.Globalization.CultureInfo.InvariantCulture);
			}
			catch (FormatException)
			{
				return null;
			}
			catch (InvalidCastException)
			{
				return null;
			}
			catch (OverflowException)
			{
				return null;
			}
		}

		/// <summary>The empty value of a column that may not be null and has no default of its own.</summary>
		private static object EmptyValue(string inType)
		{
			string type = (inType ?? string.Empty).ToLowerInvariant();
			if (type.StartsWith("datetime"))
				return DateTime.MinValue;
			if (type.StartsWith("uniqueidentifier"))
				return Guid.Empty.ToString();
			if (type.Contains("char") || type.Contains("text"))
				return string.Empty;
			return 0;
		}

		/// <summary>Removes the rows of the subjects from the cube's table and adds the new ones; why not, or null.</summary>
		private static string MergeRows(SqliteConnection inConnection, CubeRun inRun, List<int> inSubjects)
		{
			Dictionary<string, CubeColumn> columns = ColumnsOf(inRun.Settings);
			string table = TableOf(inRun.Cube.ID);
			foreach (GroupSummaryFormatInfo format in inRun.Formats)
			{
				string subjectColumn = SummaryFormats.SubjectColumn(format);
				if (subjectColumn != null && columns.ContainsKey(subjectColumn))
					foreach (int subject in inSubjects)
						ServerStore.Execute(inConnection, string.Format("DELETE FROM [{0}] WHERE [{1}] = @subject", table, FixName(subjectColumn)), "@subject", subject);
			}
			foreach (Dictionary<string, object> row in inRun.Rows)
			{
				List<string> names = new List<string>();
				List<object> parameters = new List<object>();
				foreach (KeyValuePair<string, CubeColumn> column in columns)
				{
					object value = null;
					foreach (KeyValuePair<string, object> given in row)
						if (string.Equals(FixName(given.Key), column.Key, StringComparison.OrdinalIgnoreCase))
							value = ColumnValue(column.Value.Type, given.Value);
					if (value == null && (column.Value.Nullable || !(column.Value is Dimension) || !string.IsNullOrEmpty(column.Value.DefaultValue)))
						continue;
					names.Add("[" + column.Key + "]");
					parameters.Add("@p" + parameters.Count / 2);
					parameters.Add(value ?? EmptyValue(column.Value.Type));
				}
				List<string> values = new List<string>();
				for (int i = 0; i < parameters.Count; i += 2)
					values.Add((string)parameters[i]);
				ServerStore.Execute(inConnection, string.Format("INSERT {0}INTO [{1}] ({2}) VALUES ({3})", inRun.Settings.ReplaceRowsOnMerge ? "OR REPLACE " : string.Empty,
					table, string.Join(", ", names.ToArray()), string.Join(", ", values.ToArray())), parameters.ToArray());
			}
			return null;
		}
	}
}
