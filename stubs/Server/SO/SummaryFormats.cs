// Stand-in for the remote SO server: runs a summary format (part 020's GroupSummaryFormatInfo, as 049's
// CubeHelper writes one per cube into a project's transaction) over the uploaded results of a survey
// (the main server stand-in's results DataSet: Subjects, SubjectAnswers, SubjectScores, Surveyors) and
// the survey itself (022's Survey), giving the rows of the cube's table, each a column name -> value.
// Calculations: ExecutionCount (a row per subject), SimpleText (a row per answer), ScoresEx (a row per
// score). The others give no rows. A subject's location values (its name, number, a hierarchy item's
// field) come from its row in its location store, its round's name from the survey server's rounds;
// values the stand-in doesn't hold (scenarios' shared IDs, user defined fields) give the column's
// default value.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using STGServer.Services;
using SurveyToGo.Logic;
using SurveyToGo.Plugins;
using SurveyToGo.SubjectStore.SubjStoreInterface;

namespace SOServer.Services
{
	internal class SummaryFormats
	{
		private readonly GroupSummaryFormatInfoCollection mFormats;
		private readonly Survey mSurvey;
		private readonly DataSet mResults;
		private readonly Account mAccount;
		/// <summary>The location stores read so far (their rows, their fields), by ID.</summary>
		private readonly Dictionary<int, Tuple<DataTable, HeaderItem[]>> mStores = new Dictionary<int, Tuple<DataTable, HeaderItem[]>>();

		public SummaryFormats(Account inAccount, GroupSummaryFormatInfoCollection inFormats, Survey inSurvey, DataSet inResults)
		{
			mAccount = inAccount;
			mFormats = inFormats;
			mSurvey = inSurvey;
			mResults = inResults;
		}

		/// <summary>The name of the column that a format fills with the subject's ID, or null.</summary>
		public static string SubjectColumn(GroupSummaryFormatInfo inFormat)
		{
			foreach (ListFieldDesc field in inFormat.mMarkingUDFs ?? new ListFieldDesc[0])
				if (field.SpecialValue == eSpecialValue.SubjectID)
					return field.ColumnName;
			return null;
		}

		/// <summary>The rows of the format for the subjects of the results (those listed, when inSubjectIDs is given).</summary>
		public List<Dictionary<string, object>> Run(GroupSummaryFormatInfo inFormat, ICollection<int> inSubjectIDs)
		{
			List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();
			if (!mResults.Tables.Contains("Subjects") || inFormat.mCalcInfo == null)
				return rows;
			foreach (DataRow subject in mResults.Tables["Subjects"].Rows)
			{
				int subjectID = Convert.ToInt32(subject["SubjectID"]);
				if (inSubjectIDs != null && !inSubjectIDs.Contains(subjectID))
					continue;
				Dictionary<string, object> marking = new Dictionary<string, object>();
				foreach (ListFieldDesc field in inFormat.mMarkingUDFs ?? new ListFieldDesc[0])
					marking[field.ColumnName] = Marking(inFormat, field, subject) ?? field.DefaultValue;
				if (inFormat.mDateType != eDateType.None)
					marking[inFormat.mDateType.ToString()] = DatePart(inFormat.mDateType, SubjectDate(inFormat, subject, inFormat.mDateType >= eDateType.VisitYear));
				string[] names = inFormat.mCalcInfo.FieldNames ?? new string[0];
				switch (inFormat.mCalcInfo.Type)
				{
					case eCalcType.ExecutionCount:
						rows.Add(With(marking, names, 1));
						break;
					case eCalcType.SimpleText:
						foreach (DataRow answer in RowsOf("SubjectAnswers", subjectID))
							if (!(inFormat.mIgnoreNulls && Flag(answer, "IsNullAnswer")))
								rows.Add(AnswerRow(inFormat, marking, names, subject, answer));
						break;
					case eCalcType.ScoresEx:
						int order = 0;
						foreach (DataRow score in RowsOf("SubjectScores", subjectID))
						{
							Chapter chapter = ChapterOf(score["ChapterID"]);
							rows.Add(With(marking, names, score["ScoreName"], score["ScoreID"], score["Score"], score["IsValid"],
								chapter != null && chapter == mSurvey.RootChapter, chapter == null ? null : chapter.Name, chapter == null ? (object)null : chapter.Depth,
								null, false, null, order++));
						}
						break;
				}
			}
			return rows;
		}

		/// <summary>The marking values with the calculation's columns (inNames) set to inValues, in order.</summary>
		private static Dictionary<string, object> With(Dictionary<string, object> inMarking, string[] inNames, params object[] inValues)
		{
			Dictionary<string, object> row = new Dictionary<string, object>(inMarking);
			for (int i = 0; i < inNames.Length && i < inValues.Length; i++)
				if (!string.IsNullOrEmpty(inNames[i]))
					row[inNames[i]] = inValues[i];
			return row;
		}

		private List<DataRow> RowsOf(string inTable, int inSubjectID)
		{
			List<DataRow> rows = new List<DataRow>();
			if (mResults.Tables.Contains(inTable))
				foreach (DataRow row in mResults.Tables[inTable].Rows)
					if (Convert.ToInt32(row["SubjectID"]) == inSubjectID && !Flag(row, "Deleted"))
						rows.Add(row);
			return rows;
		}

		private static object Value(DataRow inRow, string inColumn)
		{
			return inRow.Table.Columns.Contains(inColumn) && !(inRow[inColumn] is DBNull) ? inRow[inColumn] : null;
		}

		private static bool Flag(DataRow inRow, string inColumn)
		{
			object value = Value(inRow, inColumn);
			return value != null && Convert.ToBoolean(value);
		}

		/// <summary>The subject's date: its visit start when the format (or asked) uses the visit date and it has one, else its submit time.</summary>
		private DateTime SubjectDate(GroupSummaryFormatInfo inFormat, DataRow inSubject, bool inVisit)
		{
			object visit = Value(inSubject, "VisitStart");
			object submit = Value(inSubject, "SubmitTime") ?? Value(inSubject, "UploadTime");
			bool useVisit = inVisit || inFormat.mUseVisitDate || mFormats.mUseVisitDate;
			if (useVisit && visit is DateTime && (DateTime)visit > DateTime.MinValue)
				return (DateTime)visit;
			return submit is DateTime ? (DateTime)submit : DateTime.MinValue;
		}

		private static object DatePart(eDateType inType, DateTime inDate)
		{
			switch (inType)
			{
				case eDateType.Year:
				case eDateType.VisitYear:
					return inDate.Year;
				case eDateType.Month:
				case eDateType.VisitMonth:
					return inDate.Year * 100 + inDate.Month;
				default:
					return (inDate.Year * 100 + inDate.Month) * 100 + inDate.Day;
			}
		}

		private object Marking(GroupSummaryFormatInfo inFormat, ListFieldDesc inField, DataRow inSubject)
		{
			if (!string.IsNullOrEmpty(inField.QShortID))
			{
				foreach (Question question in mSurvey.Questions)
					if (question.ShortID == inField.QShortID)
						foreach (DataRow answer in RowsOf("SubjectAnswers", Convert.ToInt32(inSubject["SubjectID"])))
							if (Convert.ToInt32(answer["QuestionID"]) == question.ID)
								return AnswerText(question, answer);
				return null;
			}
			int subjectID = Convert.ToInt32(inSubject["SubjectID"]);
			DateTime date = SubjectDate(inFormat, inSubject, false);
			DateTime visit = SubjectDate(inFormat, inSubject, true);
			switch (inField.SpecialValue)
			{
				case eSpecialValue.SubjectID: return subjectID;
				case eSpecialValue.SurveyorName: return SurveyorName(Value(inSubject, "SurveyorID"));
				case eSpecialValue.SurveyorComments: return Value(inSubject, "SurveyorComment");
				case eSpecialValue.ReviewerComments: return Value(inSubject, "ReviewerComment");
				case eSpecialValue.Day: return DatePart(eDateType.Day, date);
				case eSpecialValue.DOW: return (int)date.DayOfWeek + 1;
				case eSpecialValue.DayOnly: return date.Day;
				case eSpecialValue.Month: return DatePart(eDateType.Month, date);
				case eSpecialValue.MonthOnly: return date.Month;
				case eSpecialValue.Year: return date.Year;
				case eSpecialValue.Quarter: return (date.Month - 1) / 3 + 1;
				case eSpecialValue.FmtDate:
				case eSpecialValue.GSFDate: return date.ToString(string.IsNullOrEmpty(inField.Param) ? "yyyy-MM-dd" : inField.Param, CultureInfo.InvariantCulture);
				case eSpecialValue.VisitDay: return DatePart(eDateType.Day, visit);
				case eSpecialValue.VisitDOW: return (int)visit.DayOfWeek + 1;
				case eSpecialValue.VisitDayOnly: return visit.Day;
				case eSpecialValue.VisitMonth: return DatePart(eDateType.Month, visit);
				case eSpecialValue.VisitMonthOnly: return visit.Month;
				case eSpecialValue.VisitYear: return visit.Year;
				case eSpecialValue.VisitQuarter: return (visit.Month - 1) / 3 + 1;
				case eSpecialValue.VisitFmtDate: return visit.ToString(string.IsNullOrEmpty(inField.Param) ? "yyyy-MM-dd" : inField.Param, CultureInfo.InvariantCulture);
				case eSpecialValue.StartTime:
				case eSpecialValue.VisitStartTime: return Value(inSubject, "VisitStart") ?? Value(inSubject, "SubmitTime");
				case eSpecialValue.EndTime:
				case eSpecialValue.VisitEndTime: return Value(inSubject, "VisitEnd") ?? Value(inSubject, "SubmitTime");
				case eSpecialValue.LocationID: return Value(inSubject, "LocationID");
				case eSpecialValue.LocationStoreID: return Value(inSubject, "LocationStoreID");
				case eSpecialValue.LocationName: return LocationField(inSubject, field => field.isName);
				case eSpecialValue.LocationNum: return LocationField(inSubject, field => field.isNum);
				case eSpecialValue.LocationItemString:
				case eSpecialValue.LocationItemInt: return LocationField(inSubject, field => string.Equals(field.codeName, inField.Param, StringComparison.OrdinalIgnoreCase));
				case eSpecialValue.RootScore:
					foreach (DataRow score in RowsOf("SubjectScores", subjectID))
						if (ChapterOf(score["ChapterID"]) == mSurvey.RootChapter)
							return score["Score"];
					return null;
				case eSpecialValue.SurveyID: return mSurvey.ID;
				case eSpecialValue.SurveyVersion: return Value(inSubject, "SurveyVersion");
				case eSpecialValue.SubjectName: return Value(inSubject, "Name");
				case eSpecialValue.SubjectUnique: return Value(inSubject, "UserUnique");
				case eSpecialValue.RoundID: return Value(inSubject, "RoundID");
				case eSpecialValue.RoundName:
					return Value(inSubject, "RoundID") == null ? null : ServerStore.Run(connection => ServerStore.Scalar(connection,
						"SELECT Name FROM Rounds WHERE RoundID = @id AND OrgID = @org", "@id", Value(inSubject, "RoundID"), "@org", mAccount.OrgID));
				case eSpecialValue.ScenarioID: return Value(inSubject, "ScenarioID");
				case eSpecialValue.ScenarioName: return Value(inSubject, "FreeScenarioName");
				case eSpecialValue.ExtRefNum: return Value(inSubject, "ExtRefNum");
				case eSpecialValue.ClientData: return Value(inSubject, "SubjectData");
				case eSpecialValue.SurveyName: return mSurvey.mName;
				case eSpecialValue.ConstString:
				case eSpecialValue.ConstInt:
				case eSpecialValue.ConstDec: return inField.Param;
				case eSpecialValue.IsTest: return Flag(inSubject, "Test");
				case eSpecialValue.aspvSyncDate: return DateTime.Now;
				default: return null;
			}
		}

		/// <summary>A field (the first of its store's fields that inWhich picks) of the subject's location: its row (its tag field the ID) in its location store; null when it has none.</summary>
		private object LocationField(DataRow inSubject, Predicate<HeaderItem> inWhich)
		{
			object store = Value(inSubject, "LocationStoreID"), location = Value(inSubject, "LocationID");
			if (store == null || location == null)
				return null;
			int storeID = Convert.ToInt32(store);
			Tuple<DataTable, HeaderItem[]> loaded;
			if (!mStores.TryGetValue(storeID, out loaded))
			{
				DataTable stored = ServerStore.Run(connection => ServerStore.Query(connection, "SELECT Header, Data FROM SubjStores WHERE StoreID = @id AND OrgID = @org AND Deleted = 0",
					"@id", storeID, "@org", mAccount.OrgID));
				DataSet rows = new DataSet();
				if (stored.Rows.Count == 1 && ((string)stored.Rows[0]["Data"]).Length > 0)
					rows.ReadXml(new StringReader((string)stored.Rows[0]["Data"]));
				mStores[storeID] = loaded = Tuple.Create(rows.Tables.Count > 0 ? rows.Tables[0] : null, stored.Rows.Count == 1 ? HeaderItem.ToArray((string)stored.Rows[0]["Header"]) : new HeaderItem[0]);
			}
			HeaderItem tag = Array.Find(loaded.Item2, field => field.isTag), wanted = Array.Find(loaded.Item2, inWhich);
			if (loaded.Item1 != null && tag != null && wanted != null)
				foreach (DataRow row in loaded.Item1.Rows)
					if (Convert.ToString(Value(row, tag.codeName), CultureInfo.InvariantCulture) == Convert.ToString(location, CultureInfo.InvariantCulture))
						return Value(row, wanted.codeName);
			return null;
		}

		private string SurveyorName(object inSurveyorID)
		{
			if (inSurveyorID != null && mResults.Tables.Contains("Surveyors"))
				foreach (DataRow surveyor in mResults.Tables["Surveyors"].Rows)
					if (Convert.ToString(surveyor["SurveyorID"]) == Convert.ToString(inSurveyorID))
						return Convert.ToString(Value(surveyor, "SurveyorName"));
			return null;
		}

		private Chapter ChapterOf(object inChapterID)
		{
			if (inChapterID == null || inChapterID is DBNull)
				return null;
			int id = Convert.ToInt32(inChapterID);
			return FindChapter(mSurvey.RootChapter, id);
		}

		private static Chapter FindChapter(Chapter inChapter, int inID)
		{
			if (inChapter == null || inChapter.ID == inID)
				return inChapter;
			foreach (Chapter child in inChapter.Chapters)
			{
				Chapter found = FindChapter(child, inID);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>The answer of the survey's question that a subject's answer chose (by its ID), or null.</summary>
		private static Answer ChosenAnswer(Question inQuestion, DataRow inAnswer)
		{
			int id;
			Answer chosen = null;
			if (inQuestion != null && inQuestion.Answers.Count > 0 && int.TryParse(Convert.ToString(Value(inAnswer, "Data")), out id))
				inQuestion.Answers.FindByID(id, out chosen);
			return chosen;
		}

		private static string AnswerText(Question inQuestion, DataRow inAnswer)
		{
			Answer chosen = ChosenAnswer(inQuestion, inAnswer);
			return chosen != null ? chosen.Text : Convert.ToString(Value(inAnswer, "Data"));
		}

		/// <summary>A row of the answers: the subject's marking values, the question's grouping values and the answer's calculation columns.</summary>
		private Dictionary<string, object> AnswerRow(GroupSummaryFormatInfo inFormat, Dictionary<string, object> inMarking, string[] inNames, DataRow inSubject, DataRow inAnswer)
		{
			Question question = mSurvey.Questions.GetQuestionByID(Convert.ToInt32(inAnswer["QuestionID"]));
			Answer chosen = ChosenAnswer(question, inAnswer);
			Dictionary<string, object> row = new Dictionary<string, object>(inMarking);
			foreach (GroupUDFDesc group in inFormat.mGroupingUDFs ?? new GroupUDFDesc[0])
				row[group.mColumnName] = question == null ? null : Grouping(group.SpecialValue, question, chosen, inSubject, inAnswer);
			bool good = chosen != null && chosen.IsGood;
			string code = chosen != null ? chosen.Coding.ToString(CultureInfo.InvariantCulture) : Convert.ToString(Value(inAnswer, "Data"));
			return With(row, inNames, code, AnswerText(question, inAnswer), good, 1, good ? 1 : 0,
				question != null && question.QuestionType == eQuestionType.eqtFreeText, chosen != null && chosen.NotPerformance,
				chosen == null ? 0M : chosen.Score, chosen == null ? -1 : chosen.ReportColor, chosen == null ? null : chosen.PerfText, Value(inAnswer, "AnswerComment"));
		}

		private object Grouping(eSpecialQuestionValue inValue, Question inQuestion, Answer inChosen, DataRow inSubject, DataRow inAnswer)
		{
			Chapter chapter = inQuestion.Chapter;
			switch (inValue)
			{
				case eSpecialQuestionValue.QuestionID: return inQuestion.ID;
				case eSpecialQuestionValue.QuestionText:
				case eSpecialQuestionValue.QuestionTopicCombinedText:
				case eSpecialQuestionValue.aspqvQuestionLanguageName: return inQuestion.mText;
				case eSpecialQuestionValue.QuestionReportText:
				case eSpecialQuestionValue.QuestionReportTitle: return string.IsNullOrEmpty(inQuestion.ReportTitle) ? inQuestion.mText : inQuestion.ReportTitle;
				case eSpecialQuestionValue.QuestionShortID: return inQuestion.ShortID;
				case eSpecialQuestionValue.QuestionVariableName: return inQuestion.VariableName;
				case eSpecialQuestionValue.QuestionIdx: return mSurvey.Questions.IndexOf(inQuestion);
				case eSpecialQuestionValue.QuestionType: return (int)inQuestion.QuestionType;
				case eSpecialQuestionValue.ChapterName: return chapter == null ? null : chapter.Name;
				case eSpecialQuestionValue.ChapterText: return chapter == null ? null : (string.IsNullOrEmpty(chapter.Text) ? chapter.Name : chapter.Text);
				case eSpecialQuestionValue.ChapterTitle: return chapter == null ? null : chapter.ReportTitle;
				case eSpecialQuestionValue.ChapterDepth: return chapter == null ? (object)null : chapter.Depth;
				case eSpecialQuestionValue.ChapterID: return chapter == null ? (object)null : chapter.ID;
				case eSpecialQuestionValue.SurveyName: return mSurvey.mName;
				case eSpecialQuestionValue.SurveyID: return mSurvey.ID;
				case eSpecialQuestionValue.aspqvAnswerValue: return AnswerText(inQuestion, inAnswer);
				case eSpecialQuestionValue.aspqvAnswerCode: return inChosen == null ? Value(inAnswer, "Data") : inChosen.Coding;
				case eSpecialQuestionValue.aspqvClarification: return Value(inAnswer, "AdditionalText");
				case eSpecialQuestionValue.aspqvSkipped: return Flag(inAnswer, "IsNullAnswer");
				case eSpecialQuestionValue.aspqvResultID: return inSubject["SubjectID"];
				default: return null;
			}
		}
	}
}
