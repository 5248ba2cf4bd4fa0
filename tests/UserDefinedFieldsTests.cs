/*
 * Exercises user defined fields end to end. A descriptor's wire form must survive XML
 * serialization. Fields saved through UDFManager to the ServerFixture server must be listable,
 * take values, come back as a DataTable and be removable. Each server test signs the static DBMain
 * helper in and adds a new survey first, so its fields and values are keyed to a fresh survey ID
 * and never meet those of other tests sharing the fixture. The last test checks what the server
 * refuses and which exception reaches the client for each case.
 */
using System;
using System.Data;
using System.IO;
using System.Xml.Serialization;
using SurveyToGo.ServerClientEnums;
using SurveyToGo.UserDefinedFields;
using SurveyToGo.WebServices;
using Xunit;
using DBMainWire = SurveyToGo.WebServices.Services.DBMain;

namespace SurveyToGo.Tests
{
	/// <summary>
	/// 043's user defined fields: descriptors in their wire form, and fields and values kept by
	/// the server stand-in (started by ServerFixture) through 043's UDFManager and UDFObjectSet.
	/// </summary>
	public class UserDefinedFieldsTests : IClassFixture<ServerFixture>
	{
		/// <summary>
		/// One fixture instance serves every test in the class, so the tests depend on fresh survey
		/// IDs rather than on an empty server.
		/// </summary>
		private readonly ServerFixture mServer;

		public UserDefinedFieldsTests(ServerFixture inServer)
		{
			mServer = inServer;
		}

		/// <summary>
		/// BaseInit points the static DBMain helper at the fixture's URL, and Init sets the
		/// credentials. Because DBMain is static, the last call decides the login used by every
		/// later UDFManager call, including one made on a manager created earlier.
		/// </summary>
		private void InitDBMain(string inPassword)
		{
			DBMain.BaseInit(new STDLocalWSKeeper(), new STDLocalSettings(false, false, mServer.URLBase, null, null, null, null, true, 0, false, null, null, null));
			DBMain.Init(new DBMainWire.UserInfo(mServer.Organization, mServer.UserName, inPassword, ""), DBMainWire.eAuthClientType.Login, "UDFTests", "UDFTests");
		}

		/// <summary>Logs in and stores a new survey in the root folder.</summary>
		private Guid NewServerSurvey()
		{
			// Signing in comes first because AddSurvey runs through DBMain.Service.
			InitDBMain(mServer.Password);
			Guid surveyID = Guid.NewGuid();
			// A DataSet with only a Surveys table holding the ID and name is enough for the server
			// to accept the survey here.
			DataSet survey = new DataSet("SurveyToGo");
			DataTable surveys = survey.Tables.Add("Surveys");
			surveys.Columns.Add("SurveyID", typeof(Guid));
			surveys.Columns.Add("SurveyName", typeof(string));
			surveys.Rows.Add(surveyID, "UDF survey");
			DBMainWire.SurveyServerDataWire serverData;
			// Only success is asserted; the server data returned through the out parameter is not
			// used.
			Assert.True(DBMain.Service.AddSurvey(-1, surveyID, survey, out serverData));
			return surveyID;
		}

		/// <summary>
		/// The descriptor leaves ID at 0; SetUDF fills it in only when the server accepts the
		/// field.
		/// </summary>
		private static UDFDescriptor QuestionField(Guid inSurveyID, string inName, eUDFValueType inValueType, bool inNullable)
		{
			UDFDescriptor desc = UDFDescriptor.CreateSurveyDescriptor(inSurveyID);
			desc.Name = inName;
			desc.FieldType = eUDFFieldType.Question;
			desc.ValueType = inValueType;
			desc.Nullable = inNullable;
			return desc;
		}

		[Fact]
		public void DescriptorSurvivesItsWireFormat()
		{
			Guid surveyID = Guid.NewGuid();
			UDFDescriptor desc = QuestionField(surveyID, "Shelf price", eUDFValueType.Decimal, false);
			Assert.Equal(eUDFScope.Survey, desc.Scope);
			Assert.Equal(surveyID.ToString(), desc.WireFormat.ObjectID);

			// XmlSerializer writes the wire object and reads it back, and FromWireFormat builds a
			// descriptor around the new object, so every property asserted below must travel
			// through the XML.
			XmlSerializer serializer = new XmlSerializer(typeof(DBMainWire.UDFWireDescriptor));
			StringWriter xml = new StringWriter();
			serializer.Serialize(xml, desc.WireFormat);
			UDFDescriptor copy = UDFDescriptor.FromWireFormat((DBMainWire.UDFWireDescriptor)serializer.Deserialize(new StringReader(xml.ToString())));

			Assert.NotSame(desc.WireFormat, copy.WireFormat);
			Assert.Equal(desc.ID, copy.ID);
			Assert.Equal("Shelf price", copy.Name);
			Assert.Equal(eUDFFieldType.Question, copy.FieldType);
			Assert.Equal(eUDFValueType.Decimal, copy.ValueType);
			Assert.False(copy.Nullable);
			Assert.Equal(eUDFScope.Survey, copy.Scope);
			// SystemType follows from ValueType: Decimal gives typeof(decimal).
			Assert.Equal(typeof(decimal), copy.SystemType);
			Assert.Equal(surveyID.ToString(), copy.WireFormat.ObjectID);
		}

		[Fact]
		public void FieldIsCreatedListedAndGivenAValue()
		{
			Guid surveyID = NewServerSurvey();
			UDFManager manager = new UDFManager(null);
			UDFDescriptor weight = QuestionField(surveyID, "Weight", eUDFValueType.Decimal, true);
			UDFDescriptor checkedField = QuestionField(surveyID, "Checked", eUDFValueType.Boolean, true);
			// Both descriptors go up in one call, and the server's IDs are written back into these
			// same objects, so positive, distinct IDs show that both were stored.
			manager.SetUDF(new UDFDescriptor[] { weight, checkedField });
			Assert.True(weight.ID > 0);
			Assert.NotEqual(weight.ID, checkedField.ID);

			UDFDescriptor[] listed = manager.GetDescriptors(true, true, surveyID, -1);
			// The listing keeps creation order: Weight, then Checked.
			Assert.Equal(new[] { "Weight", "Checked" }, Array.ConvertAll(listed, d => d.Name));
			Assert.Equal(weight.ID, listed[0].ID);
			Assert.Equal(eUDFValueType.Decimal, listed[0].ValueType);
			// Another survey sees none of them.
			Assert.Empty(manager.GetDescriptors(true, true, Guid.NewGuid(), -1));

			UDFObjectSet set = manager.GetSetForSurvey(surveyID, -1);
			// The name is given as "weight" but read back as "Weight", so AddNew matches field
			// names regardless of case.
			UDFValue value = set.GetQuestionValues(7).AddNew("weight");
			value.SetValue(12.5m);
			// Setting a value marks the set dirty; Set() uploads it and clears the flag.
			Assert.True(set.IsDirty);
			set.Set();
			Assert.False(set.IsDirty);

			// A new set is read from the server, so the checks below prove the value was stored
			// and not just kept in memory.
			UDFObjectSet readBack = manager.GetSetForSurvey(surveyID, -1);
			Assert.Equal(2, readBack.QuestionDescriptors.Length);
			Assert.Equal(12.5m, readBack.GetQuestionValues(7)["Weight"].GetValue());
			// Checked never got a value, so the indexer gives null; question 8 has no values at
			// all.
			Assert.Null(readBack.GetQuestionValues(7)["Checked"]);
			Assert.Empty(readBack.GetQuestionValues(8));

			// The four arrays run in parallel, one entry per row: row 0 is question 7 and row 1 is
			// question 8.
			DataTable table = manager.GetUDFDataTableForSurveyQuestions(surveyID, -1, new[] { 7, 8 }, new[] { 0, 1 }, new[] { "Q1", "Q2" }, new[] { "v1", "v2" });
			// The Weight column takes its type from the field's Decimal value type, and question
			// 8, with no value, holds DBNull.
			Assert.Equal(typeof(decimal), table.Columns["Weight"].DataType);
			Assert.Equal(12.5m, table.Rows[0]["Weight"]);
			Assert.True(table.Rows[1].IsNull("Weight"));

			// Removing the field removes its values too.
			manager.RemoveUDF(new[] { weight.ID });
			// Question 7 ends up empty because Checked, the only field left, never held a value
			// there.
			Assert.Equal(new[] { "Checked" }, Array.ConvertAll(manager.GetDescriptors(true, true, surveyID, -1), d => d.Name));
			Assert.Empty(manager.GetSetForSurvey(surveyID, -1).GetQuestionValues(7));
		}

		[Fact]
		public void ServerRefusesValuesAndFieldsThatBreakItsRules()
		{
			Guid surveyID = NewServerSurvey();
			UDFManager manager = new UDFManager(null);
			// Region is a String field and is not nullable, which the null value below breaks.
			manager.SetUDF(new UDFDescriptor[] { QuestionField(surveyID, "Region", eUDFValueType.String, false) });

			// A field that is not nullable takes no null value: nothing is stored, and the value is
			// sent again with the next save.
			UDFObjectSet set = manager.GetSetForSurvey(surveyID, -1);
			// AddNew without SetValue leaves a null value in the set.
			set.GetQuestionValues(3).AddNew("Region");
			Exception refused = Assert.Throws<Exception>(() => set.Set());
			Assert.Equal("Could not set user defined field values", refused.Message);
			Assert.Empty(manager.GetSetForSurvey(surveyID, -1).GetQuestionValues(3));
			// The same set is reused, so the refused value is still present and only needs a value
			// before it is sent again.
			set.GetQuestionValues(3)["Region"].SetValue("North");
			set.Set();
			Assert.Equal("North", manager.GetSetForSurvey(surveyID, -1).GetQuestionValues(3)["Region"].GetValue());

			// Two question fields of a survey may not share a name.
			Exception duplicate = Assert.Throws<Exception>(() => manager.SetUDF(new UDFDescriptor[] { QuestionField(surveyID, "REGION", eUDFValueType.Integer, true) }));
			Assert.Contains("exists already", duplicate.Message);

			// A descriptor whose types were never set is refused.
			UDFDescriptor unset = UDFDescriptor.CreateSurveyDescriptor(surveyID);
			unset.Name = "Unset";
			Assert.Throws<Exception>(() => manager.SetUDF(new UDFDescriptor[] { unset }));
			// The refused descriptor keeps ID 0, since IDs are written back only on success.
			Assert.Equal(0, unset.ID);

			// Server-wide fields are for the server's administrators only.
			DBMainWire.UDFWireDescriptor serverWide = QuestionField(surveyID, "Everywhere", eUDFValueType.String, true).WireFormat;
			serverWide.Scope = (byte)eUDFScope.Server;
			Assert.Throws<AuthFailedException>(() => manager.SetUDF(new UDFDescriptor[] { UDFDescriptor.FromWireFormat(serverWide) }));
			// Only Region is still listed, so neither refused field was stored.
			Assert.Single(manager.GetDescriptors(true, true, surveyID, -1));

			// Without a valid login, nothing is read.
			InitDBMain(mServer.Password + "-wrong");
			Assert.Throws<NotLoggedinException>(() => manager.GetDescriptors(true, true, surveyID, -1));
		}
	}
}
