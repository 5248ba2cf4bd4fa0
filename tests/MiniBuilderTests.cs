/*
 * Tests survey building end to end against a running server. Each test logs in, makes a new folder
 * and builds a survey, either with the builder's Add calls or from a generated .xls sheet through
 * SurveyCreator. It then saves the survey and reads it back through WSStore to check questions,
 * scales, constants and the compiled logic. Every test calls Login before any other call that
 * reaches the server. The sheet tests write a temporary sheet and an XML output file, map the
 * columns with a configuration built here, and collect the creator's progress messages for their
 * assertions. Both files are deleted in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;
using Main;
using SPSGWrap;
using SurveyToGo.Logic;
using SurveyToGo.Storing;
using SurveyToGo.Storing.WebService;
using SurveyToGo.UserDefinedFields;
using SurveyToGo.UserLogic.Creator;
using SurveyToGo.WebServices;
using SurveyXMLCreator;
using Xunit;
using SurveyBuilder = SurveyToGo.MiniBuilder.MiniBuilder;

namespace SurveyToGo.Tests
{
	/// <summary>
	/// The mini builder (023) and the Excel survey creator built on it (024) against the server
	/// stand-in (started by ServerFixture): surveys made by code, saved on the server and read
	/// back through the designer's server store (039).
	/// </summary>
	public class MiniBuilderTests : IClassFixture<ServerFixture>
	{
		/// <summary>
		/// Shared by all tests of the class through xUnit's class fixture; it gives the URL base,
		/// organization, user name and password used to log in.
		/// </summary>
		private readonly ServerFixture mServer;

		public MiniBuilderTests(ServerFixture inServer)
		{
			mServer = inServer;
		}

		/// <summary>
		/// Logs the builder in with the fixture's URL, organization and user; a failed login stops
		/// the test and shows the returned error.
		/// </summary>
		private void Login(string inPassword)
		{
			string error;
			// Only the URL base comes from the fixture; the other settings are fixed values.
			IWSSettings settings = new STDLocalSettings(false, false, mServer.URLBase, null, null, null, null, true, 0, false, null, null, null);
			Assert.True(SurveyBuilder.Login(settings, mServer.Organization, mServer.UserName, inPassword, out error), error);
		}

		/// <summary>
		/// A GUID in the name keeps each new folder's name distinct across tests and runs; the
		/// folder's ID is returned.
		/// </summary>
		private static int NewFolder()
		{
			return new WSStore(null, null).CreateNewFolder("MiniBuilder " + Guid.NewGuid().ToString("N")).ID;
		}

		/// <summary>
		/// Reads a saved survey back by ID through a new server store; this is how the tests check
		/// what was stored.
		/// </summary>
		private static Survey ReadBack(Guid inSurveyID)
		{
			return new WSStore(null, null).GetSurveyByID(inSurveyID).SurveyData;
		}

		[Fact]
		public void BuiltSurveyIsSavedAndReadsBackThroughTheServerStore()
		{
			Login(mServer.Password);
			int folderID = NewFolder();

			SurveyBuilder builder = new SurveyBuilder();
			bool shouldSave;
			// Creates a PC survey in the new folder; shouldSave must come back true, the logic
			// flavour must be CSharp and the instance ID must be above zero.
			builder.CreateSurvey(folderID, "Built by code", false, eClientTypes.PC, out shouldSave);
			Assert.True(shouldSave);
			Assert.Equal(eFlavor.CSharp, builder.UserLogic.Flavor);
			Assert.True(builder.InstanceID > 0);
			Guid id = builder.Survey.ID;

			// Two questions in one chapter: a numeric one ranged 0 to 50, and a multiple choice
			// one whose entrance rule is the last argument. The multiple choice question is then
			// bound to the scale made just before it.
			Chapter chapter = builder.AddChapter("Shelf", builder.Survey.RootChapter, false);
			Question count = builder.AddNumericQues("How many packs?", chapter, false, 0, 50, null);
			// The scale is given answer texts and scores, but no codings. The read-back shows that
			// the codings are numbered 1 and 2 in order, while the scores 1 and 5 are kept as
			// passed.
			builder.CreateScale("sclSize", new string[] { "Small", "Large" }, null, new decimal[] { 1, 5 });
			Question size = builder.AddMultiChoiceQues("Which size?", chapter, false, null, null, "Answer(1) > 0");
			builder.SetQuestionAnswerScale(size, "sclSize");
			// The name is passed with spaces around it; the read-back expects MAX_PACKS without
			// them.
			Assert.True(builder.AddConstant(" MAX_PACKS ", 50, eSurveyConstantType.Integer));
			// The checks that follow all read the copy saved here from the server, not the
			// builder's objects.
			builder.Save(false);

			Survey loaded = ReadBack(id);
			Assert.Equal("Built by code", loaded.mName);
			Assert.Equal(2, loaded.Questions.Count);
			Assert.Equal("How many packs?", loaded.Questions[0].mText);
			Assert.Equal(eQuestionType.eqtNumeric, loaded.Questions[0].QuestionType);
			Assert.Equal(50m, loaded.Questions[0].mRangeMax);
			// The multiple choice question is stored with the type eqtAmerican and sits in the
			// chapter created above.
			Assert.Equal(eQuestionType.eqtAmerican, loaded.Questions[1].QuestionType);
			Assert.Equal(chapter.ID, loaded.Questions[1].ChapterID);
			SurveyScale scale = loaded.SurveyScales.GetScaleByName("sclSize");
			Assert.Equal(2, scale.Answers.Count);
			Assert.Equal("Large", scale.Answers[1].Text);
			Assert.Equal(2m, scale.Answers[1].Coding);
			Assert.Equal(5m, scale.Answers[1].Score);
			Assert.NotNull(loaded.ULAssembly);

			// The compiled user logic is loaded from the saved assembly data; it must hold exactly
			// one constant, and GetCondition(1) must return the entrance rule text as it was
			// written.
			UserLogicCreator logic = new UserLogicCreator();
			Assert.True(logic.Load(loaded.ULAssemblyData));
			SurveyConstant constant = Assert.Single(logic.GetConstantList());
			Assert.Equal("MAX_PACKS", constant.mName);
			Assert.Equal("Answer(1) > 0", logic.GetCondition(1));
		}

		[Fact]
		public void TheTopicsOfABuiltMultiTopicQuestionGetTheirOwnIDs()
		{
			Login(mServer.Password);
			SurveyBuilder builder = new SurveyBuilder();
			bool shouldSave;
			builder.CreateSurvey(NewFolder(), "Topics by code", false, eClientTypes.PC, out shouldSave);
			Guid id = builder.Survey.ID;
			// Three topics and two answers. After saving, each topic must have its own ID, and the
			// question's next topic ID must be above all of them.
			builder.AddMultiTopicQues("Rate each brand", builder.Survey.RootChapter, false, new string[] { "Good", "Bad" }, null,
				new string[] { "Alpha", "Beta", "Gamma" }, false, null);
			builder.Save(false);

			Question loaded = ReadBack(id).Questions[0];
			Assert.Equal(3, loaded.Topics.Count);
			List<int> ids = new List<int>();
			foreach (Topic topic in loaded.Topics)
			{
				Assert.DoesNotContain(topic.ID, ids);
				ids.Add(topic.ID);
			}
			// For example, topic IDs 1, 2 and 3 would need a NextTopicID of 4 or more.
			Assert.True(loaded.NextTopicID > Math.Max(ids[0], Math.Max(ids[1], ids[2])));
		}

		[Fact]
		public void InvalidEntranceRuleIsRefused()
		{
			Login(mServer.Password);
			SurveyBuilder builder = new SurveyBuilder();
			bool shouldSave;
			builder.CreateSurvey(NewFolder(), "Bad rule", false, eClientTypes.PC, out shouldSave);
			// The rule 'Answer(1) >' has no right-hand operand, so adding the question throws an
			// Exception whose message starts with the fixed text.
			Exception error = Assert.Throws<Exception>(() =>
				{ builder.AddFreeTextQues("Why?", builder.Survey.RootChapter, false, "Answer(1) >"); });
			Assert.StartsWith("Invalid entrance rule.", error.Message);
		}

		[Fact]
		public void CopyOfAnUnknownSurveyFails()
		{
			Login(mServer.Password);
			Guid copyID;
			// A random GUID matches no survey, so the copy returns false and the out ID is left as
			// Guid.Empty.
			Assert.False(SurveyBuilder.Copy(NewFolder(), Guid.NewGuid(), "Copy", out copyID));
			Assert.Equal(Guid.Empty, copyID);
		}

		/// <summary>
		/// Sheet 1, column A: the locations section and the products section of a store visit, each
		/// a title row, a header row and data rows, then the end marker.
		/// </summary>
		private static string WriteStoreVisitSheet(string inLocationHeader)
		{
			// The header cell of the locations' first column is the parameter. Passing anything
			// but ID makes the sheet disagree with the configuration's column A text, so
			// validation fails.
			return WriteSheet(new object[][]
			{
				new object[] { "Locations" },
				new object[] { inLocationHeader, "Name" },
				new object[] { 1, "Fridge" },
				new object[] { 2, "Shelf" },
				new object[] { "Products" },
				new object[] { "Location", "Type", "QID", "Text", "Min", "Max", "Name" },
				new object[] { 1, 0, "P1", "How many {1} in {0}?", 1, 24, "Cola" },
				new object[] { 2, 2, "P2", "Count the {1} on the {0}", 0, 99, "Water" },
				new object[] { "End Of Document" },
			});
		}

		/// <summary>
		/// The rows in sheet 1 of a new .xls file, from column A.
		/// </summary>
		private static string WriteSheet(object[][] rows)
		{
			// Cells are indexed by sheet, row and column, all counted from zero; a short row
			// leaves its later cells unset.
			WorkbookWrap.ExcelBook book = new WorkbookWrap.ExcelBook();
			for (int row = 0; row < rows.Length; row++)
				for (int column = 0; column < rows[row].Length; column++)
					book[0, row, column] = rows[row][column];
			// The file gets a GUID name in the temp folder; callers delete it when they are done.
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xls");
			book.Save(path);
			return path;
		}

		/// <summary>
		/// Maps a sheet column to an XML attribute of the given name instead of to element text.
		/// </summary>
		private static Column AttributeColumn(string inIndex, string inText, string inAttribute)
		{
			return new Column { Index = inIndex, Text = inText, MappingData = new MappingData { IsAttribute = true, Text = inAttribute } };
		}

		/// <summary>
		/// The store visit's sections; the products take inExtraProductColumns after their own.
		/// </summary>
		private static Excel2XMLSurveyConfiguration StoreVisitConfiguration(params Column[] inExtraProductColumns)
		{
			// Each header ID ties its column set to the output section that has the same HeaderID
			// further down.
			Header locations = new Header { ID = 1 };
			// Column A of the locations becomes the LocationID attribute, and column B, the name,
			// becomes element content.
			locations.Columns = new Column[]
			{
				AttributeColumn("A", "ID", "LocationID"),
				new Column { Index = "B", Text = "Name", MappingData = new MappingData { IsAttribute = false, Text = "name" } },
			};
			Header products = new Header { ID = 2 };
			// Products map columns A to F onto attributes and G onto element text. Extra columns
			// are added after G, so callers give them the indices H and onward.
			products.Columns = new Column[]
			{
				AttributeColumn("A", "Location", "eudfLocation"),
				AttributeColumn("B", "Type", "eudfQType"),
				AttributeColumn("C", "QID", "QuestionUID"),
				AttributeColumn("D", "Text", "QuestionTextFormat"),
				AttributeColumn("E", "Min", "Min"),
				AttributeColumn("F", "Max", "Max"),
				new Column { Index = "G", Text = "Name", MappingData = new MappingData { IsAttribute = false, Text = "name" } },
			}.Concat(inExtraProductColumns).ToArray();
			// The ClientData given here is what the saved survey later reports, as the first sheet
			// test checks.
			return new Excel2XMLSurveyConfiguration
			{
				Name = "Store visit",
				ClientData = "client 7",
				Headers = new Header[] { locations, products },
				OutputXMLSections = new OutputXMLSection[]
				{
					new OutputXMLSection { SectionElementName = "locations", ItemElementName = "location", Text = "Locations", HasHeader = true, HeaderID = 1 },
					new OutputXMLSection { SectionElementName = "products", ItemElementName = "product", Text = "Products", HasHeader = true, HeaderID = 2 },
				},
			};
		}

		/// <summary>
		/// Survey-level settings handed to the creator as XML; one test adds ProductUDF elements
		/// just before the closing tag when products carry extra fields.
		/// </summary>
		private const string kSurveyConfiguration =
			"<?xml version=\"1.0\"?><Survey><SurveyType>3</SurveyType><CultureInfo>en-US</CultureInfo><RTL>false</RTL>" +
			"<POSNotFoundMessage>No such point</POSNotFoundMessage><PointValidationRule>true</PointValidationRule>" +
			"<PointDescriptor Name=\"Address\" DBIndex=\"1\" DisplayOrder=\"1\" /></Survey>";

		/// <summary>
		/// Process and sub-process messages go into the same list; the tests search it for success
		/// and error text and join it as the failure message.
		/// </summary>
		private static SurveyCreator NewCreator(int inFolderID, List<string> ioMessages)
		{
			SurveyCreator creator = new SurveyCreator(inFolderID);
			creator.DisplayProcessMessage += (sender, e) => ioMessages.Add(e.Message);
			creator.DisplaySubProcessMessage += (sender, e) => ioMessages.Add(e.Message);
			return creator;
		}

		[Fact]
		public void ExcelFileBecomesAStoreVisitSurveyOnTheServer()
		{
			Login(mServer.Password);
			List<string> messages = new List<string>();
			SurveyCreator creator = NewCreator(NewFolder(), messages);
			int steps = 0;
			// Counts the finished steps; a full successful run must raise one more than
			// kEntrieProcessSteps.
			creator.FinishProcessItem += (sender, e) => steps++;
			// The creator has its own Login, which is called after the builder's.
			Assert.True(creator.Login());
			Guid id;
			string error;
			// CreateNew makes the survey and gives back its ID, which CreateSurveyData then fills.
			Assert.True(creator.CreateNew("Store visit " + Guid.NewGuid().ToString("N"), out id, out error), error);

			string excel = WriteStoreVisitSheet("ID");
			string xml = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
			try
			{
				// Converts the sheet to XML at the given path and builds the survey from it; the
				// joined messages become the failure text.
				Assert.True(creator.CreateSurveyData(id, excel, xml, false, StoreVisitConfiguration(), kSurveyConfiguration, true), string.Join("\n", messages));
				Assert.Contains("Convert successful.", messages);
				// A message that starts with Error or AddQAChapter, or that contains '*** ERROR',
				// would mean a step failed even though the call returned true.
				Assert.DoesNotContain(messages, m => m.StartsWith("Error") || m.StartsWith("AddQAChapter") || m.Contains("*** ERROR"));
				Assert.Equal(SurveyCreator.kEntrieProcessSteps + 1, steps);

				XmlDocument doc = new XmlDocument();
				doc.Load(xml);
				// The product row with QuestionUID P1 carries its Name column as element text.
				Assert.Equal("Cola", doc.SelectSingleNode("/main/products/product[@QuestionUID='P1']").InnerText);
			}
			finally
			{
				File.Delete(excel);
				File.Delete(xml);
			}

			Survey loaded = ReadBack(id);
			Assert.Equal("client 7", loaded.ClientData);
			Assert.NotNull(loaded.ULAssembly);
			List<string> texts = new List<string>();
			foreach (Question question in loaded.Questions)
				texts.Add(question.mText);
			// The text format puts the product name at {1} and the location name at {0}, so
			// location 1 with Cola gives 'How many Cola in Fridge?'.
			Question cola = loaded.Questions[texts.IndexOf("How many Cola in Fridge?")];
			Assert.Equal(eQuestionType.eqtNumeric, cola.QuestionType);
			Assert.Equal(1m, cola.mRangeMin);
			Assert.Equal(24m, cola.mRangeMax);
			Assert.Contains("Select a location:", texts);
			Assert.Contains("How many Cola in Fridge?", texts);
			Assert.Contains("Count the Water on the Shelf", texts);
			// The location rows become the scale sclLocation, with its answers in sheet order.
			Assert.Equal(new string[] { "Fridge", "Shelf" }, new string[] { loaded.SurveyScales.GetScaleByName("sclLocation").Answers[0].Text, loaded.SurveyScales.GetScaleByName("sclLocation").Answers[1].Text });

			List<string> names = new List<string>();
			// UDF descriptors are read for the survey and for the folder it is in; the names must
			// include IsPointNo and the eudfLocation column.
			foreach (UDFDescriptor descriptor in new UDFManager(null).GetDescriptors(false, false, id, new WSStore(null, null).LocateFolder(id).ID))
				names.Add(descriptor.Name);
			Assert.Contains("IsPointNo", names);
			Assert.Contains("eudfLocation", names);

			ISurveyStoreSurvey stored = new WSStore(null, null).GetSurveyByID(id);
			// The creation must leave exactly one instance, and that instance must be active for
			// PDA clients.
			Assert.True(Assert.Single(stored.Instances).IsActiveOn(eClientTypes.PDA));
		}

		/// <summary>
		/// A product's entrance rule that starts with a product field ("[@Limit] > 0") gets that
		/// product's value in the generated survey logic, with the product fields' IDs counted from 1.
		/// </summary>
		[Fact]
		public void AProductFieldInAProductsRuleTakesTheProductsValue()
		{
			Login(mServer.Password);
			List<string> messages = new List<string>();
			SurveyCreator creator = NewCreator(NewFolder(), messages);
			Assert.True(creator.Login());
			Guid id;
			string error;
			Assert.True(creator.CreateNew("Product rule " + Guid.NewGuid().ToString("N"), out id, out error), error);

			string excel = WriteSheet(new object[][]
			{
				new object[] { "Locations" },
				new object[] { "ID", "Name" },
				new object[] { 1, "Fridge" },
				new object[] { "Products" },
				new object[] { "Location", "Type", "QID", "Text", "Min", "Max", "Name", "Facings", "Limit", "Rule" },
				new object[] { 1, 0, "P1", "How many {1} in {0}?", 1, 24, "Cola", 3, 5, "[@Limit] > 0" },
				new object[] { "End Of Document" },
			});
			Excel2XMLSurveyConfiguration configuration = StoreVisitConfiguration(AttributeColumn("H", "Facings", "Facings"), AttributeColumn("I", "Limit", "Limit"),
				AttributeColumn("J", "Rule", "EntranceRule"));
			string xml = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
			try
			{
				// ProductUDF 1 is Facings and 2 is Limit, so [@Limit] refers to the second field.
				// The Cola row's Limit is 5, so the expected rule is '5 > 0'.
				Assert.True(creator.CreateSurveyData(id, excel, xml, false, configuration,
					kSurveyConfiguration.Replace("</Survey>", "<ProductUDF ID=\"1\">Facings</ProductUDF><ProductUDF ID=\"2\">Limit</ProductUDF></Survey>"), true), string.Join("\n", messages));
			}
			finally
			{
				File.Delete(excel);
				File.Delete(xml);
			}

			Survey loaded = ReadBack(id);
			UserLogicCreator logic = new UserLogicCreator();
			Assert.True(logic.Load(loaded.ULAssemblyData));
			string rule = null;
			foreach (Question question in loaded.Questions)
			{
				// Finds the Cola question by its filled-in text and reads the condition stored
				// under its index.
				if (question.mText == "How many Cola in Fridge?")
					rule = logic.GetCondition(question.mIdx);
			}
			Assert.Equal("5 > 0", rule);
		}

		/// <summary>
		/// A product's start script that does not compile: the survey logic cannot be saved, so the
		/// creation reports the failure.
		/// </summary>
		[Fact]
		public void AScriptThatDoesNotCompileFailsTheCreation()
		{
			Login(mServer.Password);
			List<string> messages = new List<string>();
			SurveyCreator creator = NewCreator(NewFolder(), messages);
			Assert.True(creator.Login());
			Guid id;
			string error;
			Assert.True(creator.CreateNew("Broken script " + Guid.NewGuid().ToString("N"), out id, out error), error);

			string excel = WriteSheet(new object[][]
			{
				new object[] { "Locations" },
				new object[] { "ID", "Name" },
				new object[] { 1, "Fridge" },
				new object[] { "Products" },
				new object[] { "Location", "Type", "QID", "Text", "Min", "Max", "Name", "Script" },
				new object[] { 1, 0, "P1", "How many {1} in {0}?", 1, 24, "Cola", "int packs = ;" },
				new object[] { "End Of Document" },
			});
			// The Script column maps to StartScript; the value 'int packs = ;' has nothing after
			// the equals sign, so it cannot compile.
			Excel2XMLSurveyConfiguration configuration = StoreVisitConfiguration(AttributeColumn("H", "Script", "StartScript"));
			string xml = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
			try
			{
				// CreateSurveyData must return false, and the compile error must arrive as a
				// process message.
				Assert.False(creator.CreateSurveyData(id, excel, xml, false, configuration, kSurveyConfiguration, true));
				Assert.Contains("Error in compilation while saving", messages);
			}
			finally
			{
				File.Delete(excel);
				File.Delete(xml);
			}
			// The survey must have no instance when compilation fails.
			Assert.Empty(new WSStore(null, null).GetSurveyByID(id).Instances);
		}

		[Fact]
		public void ExcelWithAWrongHeaderMakesNoSurvey()
		{
			Login(mServer.Password);
			List<string> messages = new List<string>();
			SurveyCreator creator = NewCreator(NewFolder(), messages);
			Assert.True(creator.Login());
			Guid id;
			string error;
			// An empty name is refused with a fixed message; a call with a name then succeeds.
			Assert.False(creator.CreateNew("", out id, out error));
			Assert.Equal("Please enter the survey name.", error);
			Assert.True(creator.CreateNew("Wrong header", out id, out error), error);

			// The locations' first header reads Code where the configuration expects ID.
			string excel = WriteStoreVisitSheet("Code");
			string xml = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
			try
			{
				Assert.False(creator.CreateSurveyData(id, excel, xml, false, StoreVisitConfiguration(), kSurveyConfiguration, true));
				// The message names both texts and the column letter.
				Assert.Contains("Failed to convert. Failed to validate. Code != ID (A)", messages);
			}
			finally
			{
				File.Delete(excel);
				File.Delete(xml);
			}
			// The survey made by CreateNew still exists, but it must have no questions.
			Assert.Empty(ReadBack(id).Questions);
		}
	}
}
