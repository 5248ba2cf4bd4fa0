/*
 * Checks that the SO_Services proxy can be built and keeps its default endpoint. It then builds a
 * SimpleGroupingQueryDescriptor with an expression, an expression filter and a self-join, and
 * serialises it with XmlSerializer under the element name and namespace the request uses. The
 * XPath checks show the wire form: every element sits in the service namespace and enums are
 * written by name. The deserialised copy shows that the nested arrays, the negative column and the
 * enum values survive the trip.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using SOServices.Services.SOMain;
using Xunit;

namespace SurveyToGo.Tests
{
	/// <summary>The SO operations proxy (033) and the query descriptors that 032 sends through it.</summary>
	public class SOServicesTests
	{
		[Fact]
		public void ProxyConstructsAndAQueryDescriptorRoundTripsAsOnTheWire()
		{
			// Building the proxy reads the SOAP metadata of every operation (binding, headers, wire
			// types, extensions), so a bad attribute or wire type throws here.
			SO_Services service = new SO_Services();
			// The test pins the proxy's own default Url, so a changed default endpoint fails here
			// before any serialisation runs.
			Assert.Equal("http://localhost/stg_ws_db/somain.asmx", service.Url);

			Guid projectID = Guid.NewGuid();
			SimpleGroupingQueryDescriptor query = new SimpleGroupingQueryDescriptor();
			query.ProjectID = projectID;
			query.CubeType = eCubeType.AnswerDataCube;
			// GroupByKnownCols is an int array, so the enum column is cast, and the round trip
			// later compares it as an int array too.
			query.GroupByKnownCols = new int[] { (int)eAnswerDataCubeKnownColumns.QuestionID };
			query.GroupByTime = eReportInterval.Monthly;
			query.Start = new DateTime(2024, 1, 1);
			query.End = new DateTime(2024, 12, 31);
			query.Expressions = new ExpressionDef[] { new ExpressionDef() };
			query.Expressions[0].ColumnName = "__SplitCode";
			query.Expressions[0].ExpFormat = "max({0})";
			// This part's type is checked as text in the XML and its index after deserialising, so
			// both the name form and the number are covered.
			query.Expressions[0].ExpParts = new ExpresionColumn[] { new ExpresionColumn() };
			query.Expressions[0].ExpParts[0].ColumnType = eExpressionColumnType.ePreviousExpResult;
			query.Expressions[0].ExpParts[0].ColumnIdx = 1;
			query.FilterInfos = new FilterInfoCube[] { new FilterInfoCube() };
			// A negative Column is set next to UseExpression and is asserted after the round trip,
			// so the sign must be kept.
			query.FilterInfos[0].Column = -1;
			query.FilterInfos[0].UseExpression = true;
			query.FilterInfos[0].Expression = new FilterExpression();
			query.FilterInfos[0].Expression.ExpFormat = "{0} >= 0";
			query.FilterInfos[0].Expression.ExpParts = new ExpresionColumn[] { new ExpresionColumn() };
			// The filter's part uses a different type from the expression's part, so the two
			// nested ExpParts arrays can't be confused when read back.
			query.FilterInfos[0].Expression.ExpParts[0].ColumnType = eExpressionColumnType.eUnknown;
			query.FilterInfos[0].Expression.ExpParts[0].ColumnIdx = 2;
			query.QuerySourceSelfJoin = new QuerySourceSelfJoin();
			query.QuerySourceSelfJoin.JoinInfoValues = new QueryJoinColumnValue[] { new QueryJoinColumnValue() };
			query.QuerySourceSelfJoin.JoinInfoValues[0].KnownColumn = (int)eAnswerDataCubeKnownColumns.short_id;
			query.QuerySourceSelfJoin.JoinInfoValues[0].Value = "Q7";

			// On the wire the descriptor is the inQuery element of the request, in the service's namespace.
			XmlRootAttribute root = new XmlRootAttribute("inQuery");
			root.Namespace = "http://tempuri.org/";
			XmlSerializer serializer = new XmlSerializer(typeof(SimpleGroupingQueryDescriptor), root);
			StringWriter text = new StringWriter();
			serializer.Serialize(text, query);
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(text.ToString());
			// XPath 1.0 matches unprefixed names only in no namespace, so the t prefix must be
			// bound before any lookup can find the namespaced elements.
			XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
			ns.AddNamespace("t", "http://tempuri.org/");
			// The service reads the elements in its own namespace and the enums by their names.
			Assert.Equal("AnswerDataCube", doc.SelectSingleNode("/t:inQuery/t:CubeType", ns).InnerText);
			// The // paths search the whole document, so they pass whatever wrapper elements sit
			// between the root and the arrays.
			Assert.Equal("ePreviousExpResult", doc.SelectSingleNode("//t:Expressions/t:ExpressionDef/t:ExpParts/t:ExpresionColumn/t:ColumnType", ns).InnerText);
			Assert.Equal("{0} >= 0", doc.SelectSingleNode("//t:FilterInfos/t:FilterInfoCube/t:Expression/t:ExpFormat", ns).InnerText);

			// Reading back with the same serializer reuses the inQuery root; a serializer without
			// that override would not accept this document's root element.
			SimpleGroupingQueryDescriptor back = (SimpleGroupingQueryDescriptor)serializer.Deserialize(new StringReader(text.ToString()));
			Assert.Equal(projectID, back.ProjectID);
			Assert.Equal(eReportInterval.Monthly, back.GroupByTime);
			Assert.Equal(new int[] { (int)eAnswerDataCubeKnownColumns.QuestionID }, back.GroupByKnownCols);
			Assert.Equal(1, back.Expressions[0].ExpParts[0].ColumnIdx);
			Assert.Equal(eExpressionColumnType.eUnknown, back.FilterInfos[0].Expression.ExpParts[0].ColumnType);
			Assert.Equal(-1, back.FilterInfos[0].Column);
			Assert.Equal("Q7", back.QuerySourceSelfJoin.JoinInfoValues[0].Value);
		}
	}
}
