/*
 * Tests the workbook wrapper and the Excel-to-XML converter against real temporary files. Each
 * test writes a sheet, then reads it back or converts it, and checks the result. WorkbookWrap is
 * checked for dropping empty rows, for reporting the sheet row of a bad number, and for continuing
 * past a missing column. For conversion, WriteSectionSheet builds the sheet, UnitsConfiguration
 * maps its header and columns to XML, and Convert calls PrepareConvert, Convert and EndConvert in
 * that order. Every path comes from TempFile and is deleted in a finally block, so a failed
 * assertion still removes the file.
 */
using System;
using System.Data;
using System.IO;
using System.Xml;
using SPSGWrap;
using SurveyXMLCreator;
using Xunit;

namespace SurveyToGo.Tests
{
	public class SPSGWrapTests
	{
		private static string TempFile(string inExtension)
		{
			// A fresh GUID in "N" form (32 hex digits, no dashes) keeps repeated runs from sharing
			// a file, while the caller's extension is kept as given.
			return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + inExtension);
		}

		[Theory]
		[InlineData(".xls")]
		[InlineData(".xlsx")]
		public void TableWrittenToWorkbookReadsBackWithoutEmptyRows(string inExtension)
		{
			DataTable table = new DataTable("Data");
			table.Columns.Add("Name", typeof(string));
			table.Columns.Add("Count", typeof(int));
			table.Rows.Add("alpha", 1);
			// This all-null row is the one the read must drop: three rows are written and two are
			// expected back.
			table.Rows.Add(DBNull.Value, DBNull.Value);
			table.Rows.Add("beta", 22);
			string path = TempFile(inExtension);
			try
			{
				Assert.True(WorkbookWrap.WriteFromTable(path, table));
				DataTable back = WorkbookWrap.ReadAsDataSet(path, true, true, false).Tables[0];
				Assert.Equal(2, back.Rows.Count);
				// The Count cells come back as strings, so the expected value is "1" and not the
				// int 1.
				Assert.Equal(new object[] { "alpha", "1" }, back.Rows[0].ItemArray);
				Assert.Equal(new object[] { "beta", "22" }, back.Rows[1].ItemArray);
			}
			finally
			{
				File.Delete(path);
			}
		}

		[Fact]
		public void TypedReadReportsTheSheetRowOfABadNumber()
		{
			DataTable sheet = new DataTable();
			sheet.Columns.Add("A");
			sheet.Columns.Add("B");
			// The first sheet row holds the headers, so "many" sits on sheet row 3, which the
			// error text must name.
			sheet.Rows.Add("Name", "Count");
			sheet.Rows.Add("a", "1");
			sheet.Rows.Add("b", "many");
			DataTable typed = new DataTable();
			typed.Columns.Add("Name", typeof(string));
			typed.Columns.Add("Count", typeof(int));
			string path = TempFile(".xlsx");
			try
			{
				Assert.True(WorkbookWrap.WriteFromTable(path, sheet, true));
				string error;
				Assert.False(WorkbookWrap.ReadAsTypedDataTable(typed, path, false, false, out error));
				Assert.StartsWith("Row: 3 ", error);
				// The row read before the bad one stays in the typed table, with its Count already
				// converted to int.
				Assert.Equal(1, typed.Rows[0]["Count"]);
			}
			finally
			{
				File.Delete(path);
			}
		}

		[Fact]
		public void TypedReadGoesOnPastAMissingNumberColumn()
		{
			DataTable sheet = new DataTable();
			sheet.Columns.Add("A");
			sheet.Rows.Add("Name");
			sheet.Rows.Add("a");
			sheet.Rows.Add("b");
			DataTable typed = new DataTable();
			typed.Columns.Add("Name", typeof(string));
			typed.Columns.Add("Count", typeof(int));
			string path = TempFile(".xlsx");
			try
			{
				Assert.True(WorkbookWrap.WriteFromTable(path, sheet, true));
				string error;
				Assert.True(WorkbookWrap.ReadAsTypedDataTable(typed, path, false, false, out error));
				// The missing Count column is only reported in the error text; the read still
				// returns true and loads both data rows.
				Assert.Equal("Column Missing: Column [Count] does not exist!\r\n", error);
				Assert.Equal(2, typed.Rows.Count);
				Assert.Equal("b", typed.Rows[1]["Name"]);
			}
			finally
			{
				File.Delete(path);
			}
		}

		/// <summary>
		/// Sheet 1, column A: a section title row, its header row, data rows, then the end marker.
		/// </summary>
		private static string WriteSectionSheet(string inSecondHeader)
		{
			WorkbookWrap.ExcelBook book = new WorkbookWrap.ExcelBook();
			// The indexes are sheet, row and column. Row 0 is the section title, matched against
			// the section's Text, and row 1 holds the headers that are checked against the
			// configuration's columns.
			book[0, 0, 0] = "Units";
			book[0, 1, 0] = "ID";
			book[0, 1, 1] = inSecondHeader;
			book[0, 2, 0] = 1;
			book[0, 2, 1] = "First";
			book[0, 3, 0] = 2;
			book[0, 3, 1] = "Second";
			book[0, 4, 0] = "End Of Document";
			string path = TempFile(".xls");
			book.Save(path);
			return path;
		}

		private static Excel2XMLSurveyConfiguration UnitsConfiguration()
		{
			// HeaderID 1 ties the section to this header. Column A becomes the id attribute and
			// column B the item's text, as the expected XML shows.
			Header header = new Header { ID = 1 };
			header.Columns = new Column[]
			{
				new Column { Index = "A", Text = "ID", MappingData = new MappingData { IsAttribute = true, Text = "id" } },
				new Column { Index = "B", Text = "Name", MappingData = new MappingData { IsAttribute = false, Text = "name" } },
			};
			OutputXMLSection section = new OutputXMLSection
			{
				SectionElementName = "Units", ItemElementName = "Unit", Text = "Units", HasHeader = true, HeaderID = 1,
			};
			return new Excel2XMLSurveyConfiguration { Headers = new Header[] { header }, OutputXMLSections = new OutputXMLSection[] { section } };
		}

		private static bool Convert(string inExcelPath, string inXmlPath, out string outError)
		{
			Excel2XMLConvertor convertor = new Excel2XMLConvertor();
			string endError;
			Assert.True(convertor.PrepareConvert(UnitsConfiguration(), inExcelPath,
				"<?xml version=\"1.0\"?><Survey><Name>Demo</Name></Survey>", inXmlPath, out outError));
			// EndConvert is asserted whatever Convert returned, so a failed conversion still
			// reaches it, and the caller sees Convert's error.
			bool result = convertor.Convert(out outError);
			Assert.True(convertor.EndConvert(out endError));
			return result;
		}

		[Fact]
		public void ExcelSectionIsConvertedToXml()
		{
			string excel = WriteSectionSheet("Name");
			string xml = TempFile(".xml");
			try
			{
				string error;
				Assert.True(Convert(excel, xml, out error), error);
				XmlDocument doc = new XmlDocument();
				doc.Load(xml);
				Assert.Equal("<main><Name>Demo</Name><Units><Unit id=\"1\">First</Unit><Unit id=\"2\">Second</Unit></Units></main>",
					doc.DocumentElement.OuterXml);
			}
			finally
			{
				File.Delete(excel);
				File.Delete(xml);
			}
		}

		/// <summary>
		/// A sheet without the end marker whose optional section is absent: its sections are
		/// converted, as with the marker.
		/// </summary>
		[Fact]
		public void ExcelWithoutEndMarkerOrOptionalSectionIsConverted()
		{
			string excel = WriteSectionSheet("Name");
			WorkbookWrap.ExcelBook book = new WorkbookWrap.ExcelBook(excel);
			// Clearing row 4 removes the end marker, so the sheet ends right after its two data
			// rows.
			book[0, 4, 0] = null;
			book.Save();
			book.Close();
			Excel2XMLSurveyConfiguration configuration = UnitsConfiguration();
			configuration.OutputXMLSections = new OutputXMLSection[]
			{
				configuration.OutputXMLSections[0],
				new OutputXMLSection { SectionElementName = "Shops", ItemElementName = "Shop", Text = "Shops", OptionalSection = true },
			};
			string xml = TempFile(".xml");
			try
			{
				Excel2XMLConvertor convertor = new Excel2XMLConvertor();
				string error;
				Assert.True(convertor.PrepareConvert(configuration, excel, "<Survey/>", xml, out error), error);
				bool converted = convertor.Convert(out error);
				string endError;
				Assert.True(convertor.EndConvert(out endError), endError);
				Assert.True(converted, error);
				XmlDocument doc = new XmlDocument();
				doc.Load(xml);
				Assert.Equal("<main><Units><Unit id=\"1\">First</Unit><Unit id=\"2\">Second</Unit></Units></main>",
					doc.DocumentElement.OuterXml);
			}
			finally
			{
				File.Delete(excel);
				File.Delete(xml);
			}
		}

		[Fact]
		public void ExcelWithWrongColumnHeaderIsRefused()
		{
			string excel = WriteSectionSheet("Title");
			string xml = TempFile(".xml");
			try
			{
				string error;
				Assert.False(Convert(excel, xml, out error));
				// The message gives the text found, the text expected and the column letter.
				Assert.Equal("Failed to validate. Title != Name (B)", error);
			}
			finally
			{
				File.Delete(excel);
				File.Delete(xml);
			}
		}
	}
}
