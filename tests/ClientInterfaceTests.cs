/*
 * Unit checks of two client-interface types. MonthYear reduces a date to a year-and-month number
 * and gives the first and last moment of that month. BulkResults takes in attachment rows merged
 * from a plain data set of the same shape.
 */
using System;
using System.Data;
using SurveyToGo.ClientInterface;
using Xunit;

namespace SurveyToGo.Tests
{
	public class ClientInterfaceTests
	{
		[Fact]
		public void MonthYearGivesTheBoundsOfItsMonth()
		{
			// Only the year and month are kept. 17 February 2024 at 10:30 becomes 2024 * 100 + 2 =
			// 202402, and the day and time are dropped.
			MonthYear feb = new MonthYear(new DateTime(2024, 2, 17, 10, 30, 0));
			Assert.Equal(202402, feb.Value);
			Assert.Equal(new DateTime(2024, 2, 1), MonthYear.GetDateTime(feb, true));
			// The end bound is the last second of the month. 2024 is a leap year, so February ends
			// on the 29th at 23:59:59.
			Assert.Equal(new DateTime(2024, 2, 29, 23, 59, 59), MonthYear.GetDateTime(feb, false));
			// A null MonthYear asked for its end bound gives DateTime.MaxValue, which leaves the
			// range open at the end.
			Assert.Equal(DateTime.MaxValue, MonthYear.GetDateTime((MonthYear)null, false));
		}

		[Fact]
		public void BulkResultsMergesTheServersAttachmentRowsAsTypedRows()
		{
			// The server's data set carries the same table by name, without a mime type.
			DataSet fromServer = new BulkResults();
			// A new BulkResults already holds the table, so the source row is built in a second
			// instance that plays the server's reply.
			DataTable t = fromServer.Tables["SubjectAttachments"];
			Guid survey = Guid.NewGuid();
			DataRow r = t.NewRow();
			r["AttachID"] = 7; r["SubjectID"] = 41; r["SurveyID"] = survey; r["Type"] = 1; r["Idx"] = 0;
			r["QuestionID"] = 3; r["Name"] = "photo.jpg"; r["Description"] = "front"; r["TimeStamp"] = new DateTime(2024, 2, 1);
			r["Size"] = 1024; r["ImageURL"] = "http://127.0.0.1/a/7"; r["Flags"] = 4;
			t.Rows.Add(r);

			BulkResults bulk = new BulkResults();
			// Merge matches the table by name and copies the row. Columns that were never set stay
			// DBNull, which the Is...Null checks below observe.
			bulk.Merge(fromServer);

			Assert.Equal(1, bulk.SubjectAttachments.Rows.Count);
			foreach (BulkResults.SubjectAttachmentsRow row in bulk.SubjectAttachments)
			{
				Assert.Equal(7, row.AttachID);
				Assert.Equal(41, row.SubjectID);
				Assert.Equal(survey, row.SurveyID);
				Assert.Equal("photo.jpg", row.Name);
				Assert.True(row.IsMimeTypeNull());
				Assert.True(row.IsSubjectDataNull());
			}
		}
	}
}
