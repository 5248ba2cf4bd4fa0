// Stand-in for the remote SO server: the query calls (GetSimpleDataQuery, GetSimpleGroupDataQuery,
// GetGroupedDataQuery) over the tables of a project's cubes (SOMain.Cube.cs). A query names the kind of
// cube (eCubeType), which is one of the project's default cubes (by its type, 032's eSOCubeType); its
// columns are those of the cube's definition: a known column is the dimension with that KnownColumn, a
// known type the dimension with that KnownType, a measurement or fact its place in the definition. Every
// name in the SQL comes from the stored definition; the client's values are parameters; an expression's
// format is read token by token and only aggregates, operators, numbers and quoted values (made parameters)
// are taken from it. A hierarchy filter or grouping names a hierarchy item, whose dimension holds the
// codes of its locations (SummaryFormats.cs); a custom-field one names a field (its dimension) or a group
// of fields (their dimensions; a filter keeps a row when one of them passes). Self joins are not kept by this server.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;
using System.Web.Services;
using System.Web.Services.Protocols;
using Lorbenix.GenLib.WebServices.Extensions;
using Mono.Data.Sqlite;
using SOServices.Services.SOMain;
using SOWS.Data;
using STGServer.Services;

namespace SOServer.Services
{
	public partial class SOMain
	{
		/// <summary>The project cube (its eSOCubeType: Execution 1, AnswerData 2, ScoreData 3, Attachments 4, ScoreInfo 5, VAnswerScoreData 6) that each kind of query reads.</summary>
		private static readonly Dictionary<eCubeType, int> sQueryCubes = new Dictionary<eCubeType, int>
		{
			{ eCubeType.ExecutionCube, 1 }, { eCubeType.eExecutionLocations, 1 }, { eCubeType.Visits, 1 }, { eCubeType.Summary, 1 }, { eCubeType.InfoData, 1 },
			{ eCubeType.AnswerDataCube, 2 }, { eCubeType.AnswerCube, 2 }, { eCubeType.Answers, 2 }, { eCubeType.SubjectAnswers, 2 }, { eCubeType.AnswerView, 2 },
			{ eCubeType.SimpleQuestionGroupOnly, 2 }, { eCubeType.qqx, 2 }, { eCubeType.qa, 2 }, { eCubeType.Data, 2 }, { eCubeType.ChoicesDataMerge, 2 },
			{ eCubeType.eScoreData, 3 }, { eCubeType.Score, 3 }, { eCubeType.ScoreForSubjects, 3 }, { eCubeType.ScoreWeightView, 3 }, { eCubeType.PerformanceDataCube, 3 },
			{ eCubeType.Attachments, 4 },
			{ eCubeType.ReportGroup, 5 },
			{ eCubeType.VAnswerScore, 6 }, { eCubeType.VAnswerScoreDataCube, 6 }, { eCubeType.eVirtualAnwersScoreDataCube, 6 }, { eCubeType.eSOVAnswerScoreDataCube, 6 },
			{ eCubeType.eAnswerScoreDataCube, 6 }, { eCubeType.eAnswerScore, 6 },
		};

		private const int kSubjectKnownType = 0, kSubmitDayKnownType = 1, kRoundKnownType = 6;

		/// <summary>One output column: its SQL, its name in the result and its .NET type (null: as the values come).</summary>
		private class OutColumn
		{
			public string SQL, Name;
			public Type Type;
			public OutColumn(string inSQL, string inName, Type inType) { SQL = inSQL; Name = inName; Type = inType; }
		}

		/// <summary>A query under construction over one cube's table: its definition, its WHERE parts and their parameters.</summary>
		private class CubeQuery
		{
			public SOCubeWire Cube;
			public CubeSettings Settings;
			public List<string> Where = new List<string>();
			public List<object> Parameters;
			public string Error;

			public CubeQuery(List<object> inParameters) { Parameters = inParameters; }

			public string Table { get { return "[" + TableOf(Cube.ID) + "]"; } }

			public string Param(object inValue)
			{
				string name = "@q" + Parameters.Count / 2;
				Parameters.Add(name);
				Parameters.Add(inValue);
				return name;
			}

			private CubeColumn Fail(string inError)
			{
				if (Error == null)
					Error = inError;
				return null;
			}

			private Dimension DimensionBy(Func<Dimension, bool> inMatch)
			{
				foreach (Dimension dimension in Settings.Dimensions ?? new Dimension[0])
					if (inMatch(dimension))
						return dimension;
				return null;
			}

			public Dimension KnownColumn(int inKnownColumn)
			{
				Dimension dimension = DimensionBy(d => d.KnownColumn == inKnownColumn);
				if (dimension == null)
					Fail(string.Format("The cube {0} has no known column {1}.", Cube.Name, inKnownColumn));
				return dimension;
			}

			public Dimension KnownType(int inKnownType)
			{
				return DimensionBy(d => d.KnownType == inKnownType);
			}

			public CubeColumn Measurement(int inIndex)
			{
				Measurment[] measurements = Settings.Measurments ?? new Measurment[0];
				if (inIndex >= 0 && inIndex < measurements.Length)
					return measurements[inIndex];
				Fail(string.Format("The cube {0} has no measurement {1}.", Cube.Name, inIndex));
				return null;
			}

			public CubeColumn Fact(int inIndex)
			{
				CubeColumn[] facts = Settings.Facts ?? new CubeColumn[0];
				if (inIndex >= 0 && inIndex < facts.Length)
					return facts[inIndex];
				Fail(string.Format("The cube {0} has no fact {1}.", Cube.Name, inIndex));
				return null;
			}

			/// <summary>The column an expression part names.</summary>
			public CubeColumn ExpressionColumn(ExpresionColumn inPart)
			{
				if (inPart.ColumnType == eExpressionColumnType.eMeasurement)
					return Measurement(inPart.ColumnIdx);
				if (inPart.ColumnType == eExpressionColumnType.eKnown)
					return KnownColumn(inPart.ColumnIdx);
				Dimension[] dimensions = Settings.Dimensions ?? new Dimension[0];
				if (inPart.ColumnIdx >= 0 && inPart.ColumnIdx < dimensions.Length)
					return dimensions[inPart.ColumnIdx];
				Fail("An expression names no column of the cube.");
				return null;
			}

			/// <summary>The dimension of a hierarchy item's locations.</summary>
			public Dimension HierarchyColumn(int inItemID)
			{
				Dimension dimension = DimensionBy(d => d.HierarchyItemID == inItemID && d.HierarchyItemType == 0);
				if (dimension == null)
					Fail(string.Format("The cube {0} has no column of the hierarchy item {1}.", Cube.Name, inItemID));
				return dimension;
			}

			/// <summary>The dimensions of a custom field (by its name), or of each field of a group (inField empty).</summary>
			public List<Dimension> CustomFields(string inField, string inGroup)
			{
				List<Dimension> fields = new List<Dimension>(Array.FindAll(Settings.Dimensions ?? new Dimension[0],
					d => d.IsCustomField && (string.IsNullOrEmpty(inField) ? d.Group == inGroup : d.Name == inField)));
				if (fields.Count == 0)
					Fail(string.Format("The cube {0} has no custom field {1}.", Cube.Name, string.IsNullOrEmpty(inField) ? inGroup : inField));
				return fields;
			}

			/// <summary>The column a filter names.</summary>
			public CubeColumn FilterColumn(FilterInfoCube inFilter)
			{
				if (inFilter.IsMeasurement)
					return Measurement(inFilter.KnownColumn);
				if (inFilter.Column >= 0)
				{
					Dimension[] dimensions = Settings.Dimensions ?? new Dimension[0];
					return inFilter.Column < dimensions.Length ? dimensions[inFilter.Column] : Fail("A filter names no column of the cube.");
				}
				if (inFilter.KnownType > 0)
					return (CubeColumn)KnownType(inFilter.KnownType) ?? Fail(string.Format("The cube {0} has no column of the known type {1}.", Cube.Name, inFilter.KnownType));
				return KnownColumn(inFilter.KnownColumn);
			}
		}

		private static string Quote(CubeColumn inColumn)
		{
			return "[" + FixName(inColumn.Name) + "]";
		}

		/// <summary>The .NET type of a column of the SQL type.</summary>
		private static Type TypeOf(string inSQLType)
		{
			string type = (inSQLType ?? string.Empty).ToLowerInvariant();
			if (type.StartsWith("bigint"))
				return typeof(long);
			if (type.StartsWith("int") || type.StartsWith("smallint") || type.StartsWith("tinyint"))
				return typeof(int);
			if (type.StartsWith("bit"))
				return typeof(bool);
			if (type.StartsWith("decimal") || type.StartsWith("money") || type.StartsWith("numeric"))
				return typeof(decimal);
			if (type.StartsWith("float") || type.StartsWith("real"))
				return typeof(double);
			if (type.StartsWith("datetime"))
				return typeof(DateTime);
			if (type.StartsWith("uniqueidentifier"))
				return typeof(Guid);
			return typeof(string);
		}

		/// <summary>The project's cube that the query reads, with its table; null and why in the query's Error.</summary>
		private static CubeQuery OpenCube(SqliteConnection inConnection, string inOrgID, BasicQueryDescriptor inQuery, List<object> inParameters)
		{
			CubeQuery query = new CubeQuery(inParameters);
			int type;
			if (!SOStore.Exists(inConnection, kProject, inOrgID, inQuery.ProjectID))
				query.Error = NoProject;
			else if (!sQueryCubes.TryGetValue(inQuery.CubeType, out type))
				query.Error = "No cube answers a query of the kind " + inQuery.CubeType + ".";
			else
			{
				foreach (SOCubeWire cube in SOStore.List<SOCubeWire>(inConnection, kCube, inOrgID, inQuery.ProjectID))
					if (cube.Type == type && CubeTableOf(inConnection, inOrgID, cube.ID) != null)
						query.Cube = cube;
				string error;
				if (query.Cube == null)
					query.Error = "The project has no cube table for a query of the kind " + inQuery.CubeType + ".";
				else if (!CubeSettings.DeSerializeCubeSettings(query.Cube.Properties, out query.Settings, out error) || query.Settings == null)
					query.Error = "The cube's definition is not readable: " + error;
			}
			// A hierarchy filter keeps the rows whose location has one of the codes at the item.
			foreach (FilterHierarchy filter in inQuery.FilerHierarchies ?? new FilterHierarchy[0])
			{
				Dimension item = query.Error == null ? query.HierarchyColumn(filter.Column) : null;
				if (item == null)
					break;
				List<string> values = new List<string>();
				foreach (string value in filter.Values != null && filter.Values.Length > 0 ? filter.Values : new[] { filter.Value })
					values.Add(query.Param(value));
				query.Where.Add(string.Format("CAST({0} AS TEXT) IN ({1})", Quote(item), string.Join(", ", values.ToArray())));
			}
			if (query.Error == null)
				AddFilters(inConnection, inOrgID, query, inQuery.FilterInfos);
			return query;
		}

		/// <summary>The WHERE parts of the query's filters (each value a parameter); a filter with a query of its own keeps the subjects that query finds.</summary>
		private static void AddFilters(SqliteConnection inConnection, string inOrgID, CubeQuery ioQuery, FilterInfoCube[] inFilters)
		{
			foreach (FilterInfoCube filter in inFilters ?? new FilterInfoCube[0])
			{
				if (filter == null)
					continue;
				if (filter.SimpleQuery != null)
				{
					CubeQuery inner = OpenCube(inConnection, inOrgID, filter.SimpleQuery, ioQuery.Parameters);
					Dimension mine = ioQuery.KnownType(kSubjectKnownType), theirs = inner.Error == null ? inner.KnownType(kSubjectKnownType) : null;
					if (inner.Error != null || mine == null || theirs == null)
					{
						ioQuery.Error = inner.Error ?? "The cubes have no subject column to join on.";
						return;
					}
					AddDateRange(inner, filter.SimpleQuery);
					ioQuery.Where.Add(string.Format("{0} {1}IN (SELECT {2} FROM {3}{4})", Quote(mine), filter.IsNot ? "NOT " : string.Empty, Quote(theirs), inner.Table,
						inner.Where.Count > 0 ? " WHERE " + string.Join(" AND ", inner.Where.ToArray()) : string.Empty));
					continue;
				}
				if (filter.UseExpression)
				{
					ioQuery.Error = "Expression filters are not kept by this server.";
					return;
				}
				List<CubeColumn> columns = string.IsNullOrEmpty(filter.CustomFieldName) && string.IsNullOrEmpty(filter.GroupName) ? new List<CubeColumn> { ioQuery.FilterColumn(filter) }
					: ioQuery.CustomFields(filter.CustomFieldName, filter.GroupName).ConvertAll(field => (CubeColumn)field);
				if (ioQuery.Error != null)
					return;
				List<string> conditions = new List<string>();
				foreach (CubeColumn column in columns)
				{
					string name = Quote(column);
					List<string> parts = new List<string>();
					if (filter.UseMask)
						parts.Add(string.Format("({0} & {1}) {2} 0", name, ioQuery.Param(filter.Mask), filter.IsNot ? "=" : "<>"));
					if (filter.Values != null && filter.Values.Length > 0)
					{
						List<string> values = new List<string>();
						foreach (string value in filter.Values)
							values.Add(ioQuery.Param(value));
						parts.Add(string.Format("CAST({0} AS TEXT) {1}IN ({2})", name, filter.IsNot ? "NOT " : string.Empty, string.Join(", ", values.ToArray())));
					}
					string condition = parts.Count > 0 ? "(" + string.Join(" AND ", parts.ToArray()) + ")" : null;
					if (filter.TakeNulls)
						condition = condition == null ? name + " IS NULL" : string.Format("({0} OR {1} IS NULL)", condition, name);
					else if (filter.IgnoreNulls)
						condition = condition == null ? name + " IS NOT NULL" : string.Format("({0} AND {1} IS NOT NULL)", condition, name);
					if (condition != null)
						conditions.Add(condition);
				}
				if (conditions.Count > 0)
					ioQuery.Where.Add("(" + string.Join(" OR ", conditions.ToArray()) + ")");
			}
		}

		/// <summary>Keeps the rows whose submit day is within Start..End, when these bound it.</summary>
		private static void AddDateRange(CubeQuery ioQuery, BaseSimpleQueryDescriptor inQuery)
		{
			Dimension day = ioQuery.KnownType(kSubmitDayKnownType);
			if (day == null)
				return;
			if (inQuery.Start > DateTime.MinValue)
				ioQuery.Where.Add(string.Format("date({0}) >= date({1})", Quote(day), ioQuery.Param(inQuery.Start.ToString("yyyy-MM-dd"))));
			if (inQuery.End > DateTime.MinValue && inQuery.End < DateTime.MaxValue.Date)
				ioQuery.Where.Add(string.Format("date({0}) <= date({1})", Quote(day), ioQuery.Param(inQuery.End.ToString("yyyy-MM-dd"))));
		}

		/// <summary>The SQL aggregate of a measurement by its calculation (the cube's default when it has none).</summary>
		private static string Aggregate(CubeQuery inQuery, Measurment inMeasurement)
		{
			eMeasuremnetCalc calc = inMeasurement.Calc == eMeasuremnetCalc.None ? inQuery.Settings.DefaultCalc : inMeasurement.Calc;
			switch (calc)
			{
				case eMeasuremnetCalc.Count: return "COUNT(" + Quote(inMeasurement) + ")";
				case eMeasuremnetCalc.Average: return "AVG(" + Quote(inMeasurement) + ")";
				case eMeasuremnetCalc.Min: return "MIN(" + Quote(inMeasurement) + ")";
				case eMeasuremnetCalc.Max: return "MAX(" + Quote(inMeasurement) + ")";
				default: return "SUM(" + Quote(inMeasurement) + ")";
			}
		}

		private static readonly HashSet<string> sExpressionWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
		{ "max", "min", "sum", "avg", "count", "case", "when", "then", "else", "end", "is", "null", "not", "and", "or", "in", "like", "distinct" };

		/// <summary>
		/// An expression's SQL: its format read token by token, {n} its n-th part's column (or an earlier
		/// expression's SQL), quoted text a parameter, convert(float, x) a cast to real; null and why in the
		/// query's Error for anything else.
		/// </summary>
		private static string ExpressionSQL(CubeQuery ioQuery, BasicExpDef inExpression, List<string> inEarlier, out Type outType)
		{
			outType = null;
			string format = inExpression.ExpFormat ?? string.Empty;
			ExpresionColumn[] parts = inExpression.ExpParts ?? new ExpresionColumn[0];
			StringBuilder sql = new StringBuilder();
			Stack<string> closers = new Stack<string>();
			bool plainColumn = true;
			int i = 0;
			while (i < format.Length)
			{
				char c = format[i];
				if (char.IsWhiteSpace(c))
				{
					sql.Append(' ');
					i++;
				}
				else if (c == '{')
				{
					int end = format.IndexOf('}', i);
					int index;
					if (end < 0 || !int.TryParse(format.Substring(i + 1, end - i - 1), out index) || index < 0 || index >= parts.Length)
						return ExpressionError(ioQuery);
					if (parts[index].ColumnType == eExpressionColumnType.ePreviousExpResult)
					{
						if (parts[index].ColumnIdx < 0 || parts[index].ColumnIdx >= inEarlier.Count)
							return ExpressionError(ioQuery);
						sql.Append("(" + inEarlier[parts[index].ColumnIdx] + ")");
					}
					else
					{
						CubeColumn column = ioQuery.ExpressionColumn(parts[index]);
						if (column == null)
							return null;
						sql.Append(Quote(column));
						if (outType == null)
							outType = TypeOf(column.Type);
					}
					i = end + 1;
				}
				else if (c == '\'')
				{
					StringBuilder text = new StringBuilder();
					i++;
					while (true)
					{
						if (i >= format.Length)
							return ExpressionError(ioQuery);
						if (format[i] == '\'' && i + 1 < format.Length && format[i + 1] == '\'')
						{
							text.Append('\'');
							i += 2;
						}
						else if (format[i] == '\'')
						{
							i++;
							break;
						}
						else
							text.Append(format[i++]);
					}
					sql.Append(ioQuery.Param(text.ToString()));
					plainColumn = false;
				}
				else if (char.IsDigit(c))
				{
					int start = i;
					while (i < format.Length && (char.IsDigit(format[i]) || format[i] == '.'))
						i++;
					sql.Append(format, start, i - start);
					plainColumn = false;
				}
				else if (char.IsLetter(c))
				{
					int start = i;
					while (i < format.Length && (char.IsLetterOrDigit(format[i]) || format[i] == '_'))
						i++;
					string word = format.Substring(start, i - start);
					string rest = format.Substring(i).TrimStart();
					if (word.Equals("convert", StringComparison.OrdinalIgnoreCase) && rest.StartsWith("("))
					{
						string afterParen = rest.Substring(1).TrimStart();
						if (!afterParen.StartsWith("float", StringComparison.OrdinalIgnoreCase) || !afterParen.Substring(5).TrimStart().StartsWith(","))
							return ExpressionError(ioQuery);
						i = format.IndexOf(',', i) + 1;
						sql.Append("CAST(");
						closers.Push(" AS REAL)");
						outType = typeof(double);
						plainColumn = false;
						continue;
					}
					if (!sExpressionWords.Contains(word))
						return ExpressionError(ioQuery);
					sql.Append(word);
					bool aggregate = word.Equals("max", StringComparison.OrdinalIgnoreCase) || word.Equals("min", StringComparison.OrdinalIgnoreCase);
					if (!aggregate)
						plainColumn = false;
				}
				else if (c == '(')
				{
					closers.Push(")");
					sql.Append('(');
					i++;
				}
				else if (c == ')')
				{
					if (closers.Count == 0)
						return ExpressionError(ioQuery);
					sql.Append(closers.Pop());
					i++;
				}
				else if ("+-*/=<>,".IndexOf(c) >= 0)
				{
					sql.Append(c);
					i++;
					plainColumn = false;
				}
				else
					return ExpressionError(ioQuery);
			}
			if (closers.Count > 0)
				return ExpressionError(ioQuery);
			if (!plainColumn && outType != typeof(double))
				outType = null;
			return sql.ToString();
		}

		private static string ExpressionError(CubeQuery ioQuery)
		{
			if (ioQuery.Error == null)
				ioQuery.Error = "An expression's format is not one this server reads.";
			return null;
		}

		/// <summary>The output columns of the query's expressions, each under its column name.</summary>
		private static bool AddExpressions(CubeQuery ioQuery, ExpressionDef[] inExpressions, List<OutColumn> ioColumns)
		{
			List<string> earlier = new List<string>();
			foreach (ExpressionDef expression in inExpressions ?? new ExpressionDef[0])
			{
				Type type;
				string sql = ExpressionSQL(ioQuery, expression, earlier, out type);
				if (sql == null)
					return false;
				earlier.Add(sql);
				ioColumns.Add(new OutColumn(sql, expression.ColumnName, type));
			}
			return true;
		}

		/// <summary>The ORDER BY of the query's sort columns (or its sort-by known column), grouped columns taken as they are and others by their largest value.</summary>
		private static string OrderBy(CubeQuery ioQuery, BaseSimpleQueryDescriptor inQuery, ICollection<string> inGrouped)
		{
			List<string> order = new List<string>();
			SortColumn[] sorts = inQuery.SortColumns;
			if (sorts == null || sorts.Length == 0)
			{
				if (Array.Find(ioQuery.Settings.Dimensions ?? new Dimension[0], d => d.KnownColumn == inQuery.SortByColumn) == null)
					return string.Empty;
				sorts = new SortColumn[] { new SortColumn { KnownColumn = inQuery.SortByColumn, Measurement = -1, Fact = -1, SortAsc = inQuery.SortAsc } };
			}
			foreach (SortColumn sort in sorts)
			{
				if (sort == null)
					continue;
				string sql;
				if (sort.Measurement >= 0 && !inQuery.NoMeasurements)
				{
					Measurment measurement = ioQuery.Measurement(sort.Measurement) as Measurment;
					if (measurement == null)
						return null;
					sql = inGrouped == null ? Quote(measurement) : Aggregate(ioQuery, measurement);
				}
				else
				{
					CubeColumn column = sort.KnownColumn >= 0 ? ioQuery.KnownColumn(sort.KnownColumn) : sort.Fact >= 0 ? ioQuery.Fact(sort.Fact) : null;
					if (column == null)
					{
						if (ioQuery.Error != null)
							return null;
						continue;
					}
					sql = inGrouped == null || inGrouped.Contains(Quote(column)) ? Quote(column) : "MAX(" + Quote(column) + ")";
				}
				order.Add(sql + (sort.SortAsc ? " ASC" : " DESC"));
			}
			return order.Count == 0 ? string.Empty : " ORDER BY " + string.Join(", ", order.ToArray());
		}

		/// <summary>Runs the SELECT and gives its rows in a table of the output columns' types.</summary>
		private static DataSet Run(SqliteConnection inConnection, string inSQL, List<object> inParameters, List<OutColumn> inColumns)
		{
			DataTable table = new DataTable("Table");
			using (SqliteCommand command = ServerStore.Command(inConnection, inSQL, inParameters.ToArray()))
			using (SqliteDataReader reader = command.ExecuteReader())
			{
				List<object[]> rows = new List<object[]>();
				while (reader.Read())
				{
					object[] values = new object[reader.FieldCount];
					reader.GetValues(values);
					rows.Add(values);
				}
				for (int i = 0; i < inColumns.Count; i++)
				{
					Type type = inColumns[i].Type;
					if (type == null)
					{
						type = typeof(string);
						foreach (object[] row in rows)
							if (!(row[i] is DBNull) && row[i] != null)
							{
								type = row[i] is long && rows.TrueForAll(r => !(r[i] is long) || ((long)r[i] >= int.MinValue && (long)r[i] <= int.MaxValue)) ? typeof(int) : row[i].GetType();
								break;
							}
					}
					string name = inColumns[i].Name;
					for (int n = 2; table.Columns.Contains(name); n++)
						name = inColumns[i].Name + n;
					table.Columns.Add(name, type);
				}
				foreach (object[] row in rows)
				{
					object[] values = new object[inColumns.Count];
					for (int i = 0; i < values.Length; i++)
						values[i] = ToColumn(row[i], table.Columns[i].DataType);
					table.Rows.Add(values);
				}
			}
			DataSet data = new DataSet("Result");
			data.Tables.Add(table);
			return data;
		}

		private static object ToColumn(object inValue, Type inType)
		{
			if (inValue == null || inValue is DBNull)
				return DBNull.Value;
			try
			{
				if (inType == typeof(Guid))
					return new Guid(inValue.ToString());
				if (inType == typeof(DateTime) && inValue is string)
					return DateTime.Parse((string)inValue, CultureInfo.InvariantCulture);
				return Convert.ChangeType(inValue, inType, CultureInfo.InvariantCulture);
			}
			catch (FormatException)
			{
				return DBNull.Value;
			}
			catch (InvalidCastException)
			{
				return DBNull.Value;
			}
		}

		/// <summary>Runs inWork over the store for the signed-in caller: the data set it makes, or null and why in outError.</summary>
		private DataSet Query(out string outError, Func<Account, SqliteConnection, List<object>, Tuple<DataSet, string>> inWork)
		{
			DataSet result = null;
			Do(out outError, (account, connection) =>
			{
				Tuple<DataSet, string> done = inWork(account, connection, new List<object>());
				result = done.Item1;
				return done.Item2;
			});
			return result;
		}

		private static Tuple<DataSet, string> Failed(string inError)
		{
			return Tuple.Create<DataSet, string>(null, inError);
		}

		/// <summary>
		/// The rows of the project's cube that pass the query's filters and dates: the listed known columns
		/// (every dimension when none is listed), the measurements unless NoMeasurements, then the expressions.
		/// </summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public DataSet GetSimpleDataQuery(SimpleQueryDescriptor inQuery, out string outError)
		{
			return Query(out outError, (account, connection, parameters) =>
			{
				CubeQuery query = OpenCube(connection, account.OrgID, inQuery, parameters);
				if (query.Error != null)
					return Failed(query.Error);
				if (inQuery.UseQuerySourceSelfJoin)
					return Failed("Self joins are not kept by this server.");
				AddDateRange(query, inQuery);
				List<OutColumn> columns = new List<OutColumn>();
				if (inQuery.BasicDimensionColumns != null && inQuery.BasicDimensionColumns.Length > 0)
					foreach (int known in inQuery.BasicDimensionColumns)
					{
						Dimension dimension = query.KnownColumn(known);
						if (dimension == null)
							return Failed(query.Error);
						columns.Add(new OutColumn(Quote(dimension), FixName(dimension.Name), TypeOf(dimension.Type)));
					}
				else
					foreach (Dimension dimension in query.Settings.Dimensions ?? new Dimension[0])
						columns.Add(new OutColumn(Quote(dimension), FixName(dimension.Name), TypeOf(dimension.Type)));
				if (!inQuery.NoMeasurements)
					foreach (Measurment measurement in query.Settings.Measurments ?? new Measurment[0])
						columns.Add(new OutColumn(Quote(measurement), FixName(measurement.Name), TypeOf(measurement.Type)));
				if (!AddExpressions(query, inQuery.Expressions, columns))
					return Failed(query.Error);
				string order = OrderBy(query, inQuery, null);
				if (order == null)
					return Failed(query.Error);
				string sql = Select(query, columns, null, order, inQuery.SelectTop);
				return Tuple.Create(Run(connection, sql, parameters, columns), (string)null);
			});
		}

		private static string Select(CubeQuery inQuery, List<OutColumn> inColumns, List<string> inGroupBy, string inOrder, int inTop)
		{
			List<string> select = new List<string>();
			foreach (OutColumn column in inColumns)
				select.Add(column.SQL);
			return string.Format("SELECT {0} FROM {1}{2}{3}{4}{5}", select.Count > 0 ? string.Join(", ", select.ToArray()) : "1", inQuery.Table,
				inQuery.Where.Count > 0 ? " WHERE " + string.Join(" AND ", inQuery.Where.ToArray()) : string.Empty,
				inGroupBy != null && inGroupBy.Count > 0 ? " GROUP BY " + string.Join(", ", inGroupBy.ToArray()) : string.Empty,
				inOrder, inTop > 0 ? " LIMIT " + inTop : string.Empty);
		}

		/// <summary>
		/// The rows of the project's cube that pass the filters and dates, grouped by the known columns, then the
		/// hierarchy items and custom fields (each field of a group): the grouped columns, the measurements by
		/// their calculation unless NoMeasurements, the expressions, and the number of rows of each group
		/// ("Count", unless a measurement has the name) unless NoMeasurements without AddRowCount.
		/// </summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public DataSet GetSimpleGroupDataQuery(SimpleGroupingQueryDescriptor inQuery, out string outError)
		{
			return Query(out outError, (account, connection, parameters) =>
			{
				CubeQuery query = OpenCube(connection, account.OrgID, inQuery, parameters);
				if (query.Error != null)
					return Failed(query.Error);
				if (inQuery.UseQuerySourceSelfJoin || (inQuery.GroupByJoinCol != null && inQuery.GroupByJoinCol.Length > 0))
					return Failed("Self joins are not kept by this server.");
				AddDateRange(query, inQuery);
				List<OutColumn> columns = new List<OutColumn>();
				List<string> groupBy = new List<string>();
				List<Dimension> grouped = new List<Dimension>();
				foreach (int known in inQuery.GroupByKnownCols ?? new int[0])
					grouped.Add(query.KnownColumn(known));
				foreach (int item in inQuery.GroupByHierarchyCols ?? new int[0])
					grouped.Add(query.HierarchyColumn(item));
				foreach (string field in inQuery.GroupByCustomFields ?? new string[0])
					grouped.AddRange(query.CustomFields(field, null));
				foreach (string group in inQuery.GroupByCustomFieldGroups ?? new string[0])
					grouped.AddRange(query.CustomFields(null, group));
				if (query.Error != null)
					return Failed(query.Error);
				foreach (Dimension dimension in grouped)
				{
					columns.Add(new OutColumn(Quote(dimension), FixName(dimension.Name), TypeOf(dimension.Type)));
					groupBy.Add(Quote(dimension));
				}
				if (!inQuery.NoMeasurements)
					foreach (Measurment measurement in query.Settings.Measurments ?? new Measurment[0])
						columns.Add(new OutColumn(Aggregate(query, measurement), FixName(measurement.Name), null));
				if (!AddExpressions(query, inQuery.Expressions, columns))
					return Failed(query.Error);
				if ((!inQuery.NoMeasurements || inQuery.AddRowCount) && !columns.Exists(c => c.Name == "Count"))
					columns.Add(new OutColumn("COUNT(*)", "Count", typeof(int)));
				string order = OrderBy(query, inQuery, groupBy);
				if (order == null)
					return Failed(query.Error);
				return Tuple.Create(Run(connection, Select(query, columns, groupBy, order, inQuery.SelectTop), parameters, columns), (string)null);
			});
		}
			/// <summary>
		/// The period (1 .. inCount, the last holding inCurrent) of a day, by the report interval
		/// (months, quarters, thirds, halves of the calendar year; weeks as 7 days back from inCurrent); 0 when outside.
		/// </summary>
		private static int PeriodOf(DateTime inDay, DateTime inCurrent, eReportInterval inInterval, int inCount)
		{
			int back;
			int months = (inCurrent.Year - inDay.Year) * 12 + inCurrent.Month - inDay.Month;
			switch (inInterval)
			{
				case eReportInterval.Daily: back = (inCurrent.Date - inDay.Date).Days; break;
				case eReportInterval.Weekly: back = (int)Math.Floor((inCurrent.Date - inDay.Date).Days / 7.0); break;
				case eReportInterval.Monthly: back = months; break;
				case eReportInterval.Quarterly: back = (inCurrent.Year * 4 + (inCurrent.Month - 1) / 3) - (inDay.Year * 4 + (inDay.Month - 1) / 3); break;
				case eReportInterval.TriAnnual: back = (inCurrent.Year * 3 + (inCurrent.Month - 1) / 4) - (inDay.Year * 3 + (inDay.Month - 1) / 4); break;
				case eReportInterval.SemiAnnual: back = (inCurrent.Year * 2 + (inCurrent.Month - 1) / 6) - (inDay.Year * 2 + (inDay.Month - 1) / 6); break;
				case eReportInterval.Annual: back = inCurrent.Year - inDay.Year; break;
				default: return 0;
			}
			int period = inCount - back;
			return back < 0 || period < 1 ? 0 : period;
		}

		/// <summary>
		/// The rows of the project's cube that pass the filters, counted per period: one row per value of the
		/// main column (a custom field, hierarchy item or known column) and the group-by known columns, with P_1_CNT .. P_n_CNT (the periods of the report
		/// interval up to the current day, or the listed rounds) and, when asked, the row count of all of them ("Count").
		/// </summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public DataSet GetGroupedDataQuery(QueryDescriptor inQuery, out string outError)
		{
			return Query(out outError, (account, connection, parameters) =>
			{
				CubeQuery query = OpenCube(connection, account.OrgID, inQuery, parameters);
				if (query.Error != null)
					return Failed(query.Error);
				bool byRounds = inQuery.ReportInterval == eReportInterval.Rounds || (inQuery.RoundIDs != null && inQuery.RoundIDs.Length > 0);
				Dimension time = query.KnownType(byRounds ? kRoundKnownType : kSubmitDayKnownType);
				if (time == null)
					return Failed(string.Format("The cube {0} has no {1} column.", query.Cube.Name, byRounds ? "round" : "submit day"));
				int count = byRounds ? (inQuery.RoundIDs ?? new int[0]).Length : inQuery.NumOfPeriods;
				DateTime current = DateTime.MinValue;
				if (!byRounds && !DateTime.TryParseExact(inQuery.CurrDay.ToString(CultureInfo.InvariantCulture), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out current))
					return Failed("The query names no current day.");

				List<OutColumn> columns = new List<OutColumn>();
				// The main column: a custom field, else a hierarchy item (numbered from 1), else a known column.
				List<Dimension> keys = !string.IsNullOrEmpty(inQuery.MainColCustom) ? query.CustomFields(inQuery.MainColCustom, null)
					: new List<Dimension> { inQuery.MainColHierarchy > 0 ? query.HierarchyColumn(inQuery.MainColHierarchy) : query.KnownColumn(inQuery.MainCol) };
				foreach (int known in inQuery.GroupByCols ?? new int[0])
					keys.Add(query.KnownColumn(known));
				if (query.Error != null)
					return Failed(query.Error);
				foreach (Dimension dimension in keys)
					if (!columns.Exists(c => c.SQL == Quote(dimension)))
						columns.Add(new OutColumn(Quote(dimension), FixName(dimension.Name), TypeOf(dimension.Type)));
				List<OutColumn> read = new List<OutColumn>(columns);
				read.Add(new OutColumn(Quote(time), "Time", typeof(string)));
				DataTable rows = Run(connection, Select(query, read, null, string.Empty, 0), parameters, read).Tables[0];

				DataTable table = new DataTable("Table");
				foreach (OutColumn column in columns)
					table.Columns.Add(column.Name, column.Type);
				for (int p = 1; p <= count; p++)
					table.Columns.Add(string.Format("P_{0}_CNT", p), typeof(int));
				if (inQuery.AddRowCount)
					table.Columns.Add("Count", typeof(int));
				Dictionary<string, DataRow> groups = new Dictionary<string, DataRow>();
				foreach (DataRow row in rows.Rows)
				{
					object when = row[columns.Count];
					int period = 0;
					if (when is DBNull)
						continue;
					if (byRounds)
						period = Array.IndexOf(inQuery.RoundIDs, Convert.ToInt32(when, CultureInfo.InvariantCulture)) + 1;
					else
					{
						DateTime day;
						if (DateTime.TryParse((string)when, CultureInfo.InvariantCulture, DateTimeStyles.None, out day))
							period = PeriodOf(day, current, inQuery.ReportInterval, count);
					}
					if (period < 1)
						continue;
					StringBuilder key = new StringBuilder();
					for (int i = 0; i < columns.Count; i++)
						key.Append(row[i]).Append('\u0001');
					DataRow group;
					if (!groups.TryGetValue(key.ToString(), out group))
					{
						group = table.NewRow();
						for (int i = 0; i < table.Columns.Count; i++)
							group[i] = i < columns.Count ? row[i] : (object)0;
						table.Rows.Add(group);
						groups.Add(key.ToString(), group);
					}
					group[columns.Count + period - 1] = (int)group[columns.Count + period - 1] + 1;
					if (inQuery.AddRowCount)
						group["Count"] = (int)group["Count"] + 1;
				}
				DataSet data = new DataSet("Result");
				data.Tables.Add(table);
				return Tuple.Create(data, (string)null);
			});
		}
	}
}
