/*
 * Runs the built-in export providers directly on a survey built in memory and a results XML file
 * written by hand, with no server involved. Each test builds the props with ExportProps, changes a
 * few options, and loads a provider by class name from BuiltInProviders.dll. Some tests instead
 * use a subclass whose attachment table is already filled. The test then calls ExportFromXml
 * through the Export helper and reads the output back: Excel through WorkbookWrap, XML and Word as
 * XmlDocument, Quantum as text, and SPSS through the ReadSav parser. The XML and Word exporters
 * need SignedIn to be called first.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using SPSGWrap;
using SurveyToGo.BuiltInProviders;
using SurveyToGo.Logic;
using SurveyToGo.Providers;
using SurveyToGo.WebServices;
using Xunit;
using DBMainWire = SurveyToGo.WebServices.Services.DBMain;

namespace SurveyToGo.Tests
{
	/// <summary>
	/// 003's export providers driven as 015's ExportInfo drives them: the provider is created by its
	/// class name from BuiltInProviders.dll in the providers folder (LoadProvider), and ExportFromXml
	/// gets the survey, the results XML the server hands out, the subject IDs, the file and the
	/// export properties (ClearExportProps and GetDefaultValue).
	/// </summary>
	public class ExportProvidersTests : IDisposable
	{
		private readonly string mFolder;
		/// <summary>
		/// A new survey is built for each test instance, so a test that adds questions, such as
		/// SHELVES or PASSED, does not change the survey another test sees.
		/// </summary>
		private readonly Survey mSurvey;
		private readonly Question mBrand;
		private readonly Question mFacings;
		private readonly Question mRemarks;
		/// <summary>
		/// Static and shared by every test. Each results file lists these two subjects, and the
		/// same array is passed to ExportFromXml.
		/// </summary>
		private static readonly int[] sSubjectIDs = { 101, 102 };

		public ExportProvidersTests()
		{
			mFolder = Path.Combine(Path.GetTempPath(), "stg-export-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(mFolder);

			mSurvey = new Survey();
			mSurvey.ID = Guid.NewGuid();
			mSurvey.mName = "Shelf check";
			Chapter intro = mSurvey.RootChapter.Chapters.AddNew();
			intro.ID = mSurvey.GetNextChapterID();
			intro.Name = "Intro";
			mSurvey.UpdateChapterIndices();

			mBrand = AddQuestion(intro, eQuestionType.eqtAmerican, "Which brand?", "BRAND");
			foreach (string text in new string[] { "Alpha", "Beta", "Gamma" })
			{
				Answer ans = mBrand.Answers.AddNew();
				ans.ID = mBrand.Answers.Count;
				ans.Index = mBrand.Answers.Count - 1;
				ans.Text = text;
				ans.Coding = mBrand.Answers.Count * 10;
			}
			mFacings = AddQuestion(intro, eQuestionType.eqtNumeric, "How many facings?", "FACINGS");
			mRemarks = AddQuestion(intro, eQuestionType.eqtFreeText, "Remarks", "REMARKS");
		}

		public void Dispose()
		{
			try
			{
				Directory.Delete(mFolder, true);
			}
			catch (IOException)
			{
			}
		}

		/// <summary>
		/// Question IDs come from the survey's counter, so BRAND, FACINGS and REMARKS get
		/// consecutive IDs. A question added later in a test follows them.
		/// </summary>
		private Question AddQuestion(Chapter inChapter, eQuestionType inType, string inText, string inVariable)
		{
			Question q = mSurvey.Questions.AddNew(inType);
			q.ID = mSurvey.GetNextQuesID();
			q.ChapterID = inChapter.ID;
			q.mText = inText;
			q.VariableName = inVariable;
			return q;
		}

		/// <summary>
		/// The results as the server hands them to 015 (GetExportAsXml): per subject its fields, then
		/// its answers (A_0 the data, A_1 the question ID).
		/// </summary>
		private string WriteResultsXml()
		{
			// BRAND holds the answer ID, so 2 and 3 export as Beta/20 and Gamma/30. The ampersand
			// in the second remark checks that text is escaped and unescaped correctly.
			string[,] answers = { { "2", "12", "Clean shelf" }, { "3", "4", "Empty & dusty" } };
			StringBuilder xml = new StringBuilder("<Results>");
			for (int i = 0; i < sSubjectIDs.Length; i++)
			{
				xml.AppendFormat("<Subject><SubjectID>{0}</SubjectID><Name>Store {0}</Name><Answers>", sSubjectIDs[i]);
				xml.AppendFormat("<Answer><A_0>{0}</A_0><A_1>{1}</A_1></Answer>", answers[i, 0], mBrand.ID);
				xml.AppendFormat("<Answer><A_0>{0}</A_0><A_1>{1}</A_1></Answer>", answers[i, 1], mFacings.ID);
				// The remark is escaped with SecurityElement.Escape so "&" becomes "&amp;" and the
				// file stays well-formed XML. The numbers need no escaping.
				xml.AppendFormat("<Answer><A_0>{0}</A_0><A_1>{1}</A_1></Answer>", System.Security.SecurityElement.Escape(answers[i, 2]), mRemarks.ID);
				xml.Append("</Answers><Scores /></Subject>");
			}
			xml.Append("</Results>");
			string path = Path.Combine(mFolder, "results.xml");
			// Rewritten on every call to the same path, so each Export reads a fresh copy.
			File.WriteAllText(path, xml.ToString(), Encoding.UTF8);
			return path;
		}

		/// <summary>The export properties as 015's ExportInfo sets them up, with the subject number and the three questions as columns.</summary>
		private HybridDictionary ExportProps()
		{
			HybridDictionary props = new HybridDictionary();
			// Keys are either types or strings. The null store-field and location pairs mean no
			// extra columns of those kinds, unless a test overrides them.
			props.Add(typeof(ExportTypes), ExportTypes.eetResult);
			props.Add(typeof(SubjStoreFieldPair[]), null);
			props.Add(typeof(LocationFieldPair[]), null);
			// The first entry selects the subject number column through the kExtra product. The
			// question IDs follow, and their order gives the column order the exports use.
			props.Add(eExportPropsKeys.ColsArray.ToString(), new int[] { (int)SurveyXmlConstants.SpecialColValue.kExtra * ((int)eExtraColumns.SubjectNum + 1), mBrand.ID, mFacings.ID, mRemarks.ID });
			// Every eExportOptions value gets an entry, false unless the switch below says
			// otherwise. Tests change an option through the indexer; Add would throw on a key that
			// is already present.
			foreach (eExportOptions option in Enum.GetValues(typeof(eExportOptions)))
			{
				object value = false;
				switch (option)
				{
					case eExportOptions.ColTitleFormat:
					case eExportOptions.FromStatus:
					case eExportOptions.XsltFileName:
					case eExportOptions.ExcelMapFileNameForQuantum:
						value = string.Empty;
						break;
					case eExportOptions.TextType:
						value = (int)eTextType.Default;
						break;
					case eExportOptions.ExportLandID:
					case eExportOptions.ResultsInFile:
						value = -1;
						break;
					case eExportOptions.EmbbedImageWidth:
						value = 350;
						break;
					case eExportOptions.EmbbedImageHeight:
						value = 300;
						break;
					case eExportOptions.ExportComments:
					case eExportOptions.IncludeTitlePage:
					case eExportOptions.XMLSbjFieldNames:
						value = true;
						break;
				}
				props.Add(option.ToString(), value);
			}
			props.Add(eResultsOptions.ExportResultAttachments.ToString(), false);
			props.Add(eResultsOptions.ResultAttachmentsDirectory.ToString(), ".");
			props.Add(eResultsOptions.ExportResultAttachmentList.ToString(), false);
			props.Add(eResultsOptions.ResultAttachmentListPath.ToString(), ".");
			// This title is why the first exported column is named "SubjectID".
			props.Add(eExtraColumnTitles.ColTitleSubjectNum.ToString(), "SubjectID");
			return props;
		}

		/// <summary>As 015's ExportInfo.LoadProvider: the class created from BuiltInProviders.dll in the providers folder.</summary>
		private static IExportProvider LoadProvider(string inClass)
		{
			string dll = Path.Combine(Path.GetDirectoryName(typeof(ExportProvidersTests).Assembly.Location), "providers", "BuiltInProviders.dll");
			Assert.True(File.Exists(dll), "Could not find: " + dll);
			// CreateInstance uses the full class name in SurveyToGo.BuiltInProviders. The "as"
			// cast gives null for a class that is not an IExportProvider, and the NotNull check
			// below catches that.
			IExportProvider provider = Assembly.LoadFrom(dll).CreateInstance("SurveyToGo.BuiltInProviders." + inClass) as IExportProvider;
			Assert.NotNull(provider);
			return provider;
		}

		/// <summary>As 015's ExportInfo.Export: the provider's XML export with its own file extension.</summary>
		private string Export(IExportProvider inProvider, HybridDictionary inProps)
		{
			Assert.True(inProvider.SupportsResults && inProvider.SupportsXmlExport);
			// The file name takes its extension from the provider, with the props passed in, so
			// each format writes its own kind of file.
			string file = Path.Combine(mFolder, "export" + inProvider.GetFileExtention(inProps));
			// The first argument is null and the subject IDs are the two static ones.
			// ExportFromXml must return true and create the file.
			Assert.True(inProvider.ExportFromXml(null, mSurvey, WriteResultsXml(), sSubjectIDs, file, inProps));
			Assert.True(File.Exists(file));
			return file;
		}

		/// <summary>The XML exporters put the signed-in user's organisation in the file, as after 015's login.</summary>
		private static void SignedIn()
		{
			STDLocalWSKeeper keeper = new STDLocalWSKeeper();
			// The exporters read the organisation from the UserInfo on this keeper, and
			// XmlExportReadsBack checks that value in the root's Organization attribute.
			keeper.UserInfo = new DBMainWire.UserInfo("Acme", "ann", "secret", "");
			// Only the keeper is set; the second argument is null. These tests make no call that
			// reaches a server.
			DBMain.BaseInit(keeper, null);
		}

		[Fact]
		public void ExcelExportReadsBackThroughTheWorkbookWrapper()
		{
			using (IExportProvider provider = LoadProvider("ExcelExportProvider"))
			{
				Assert.Equal(".xls", provider.GetFileExtention(null));
				DataTable sheet = WorkbookWrap.ReadAsDataSet(Export(provider, ExportProps()), true).Tables[0];
				Assert.Equal(new string[] { "SubjectID", "BRAND", "FACINGS", "REMARKS" },
					new string[] { sheet.Columns[0].ColumnName, sheet.Columns[1].ColumnName, sheet.Columns[2].ColumnName, sheet.Columns[3].ColumnName });
				Assert.Equal(2, sheet.Rows.Count);
				// Every cell reads back as a string, and BRAND holds the coding (20), not the
				// answer ID (2).
				Assert.Equal(new object[] { "101", "20", "12", "Clean shelf" }, sheet.Rows[0].ItemArray);
				Assert.Equal(new object[] { "102", "30", "4", "Empty & dusty" }, sheet.Rows[1].ItemArray);
			}
		}

		[Fact]
		public void ExcelRowsAsColumnsPutsEachSubjectInAColumn()
		{
			HybridDictionary props = ExportProps();
			// Swapped, each subject becomes a column. The four selected columns become four rows,
			// each headed by its title.
			props[eExportOptions.SwapRowsCols.ToString()] = true;
			using (IExportProvider provider = LoadProvider("ExcelExport2007Provider"))
			{
				string file = Export(provider, props);
				Assert.EndsWith(".xlsx", file);
				// Read with a different flag overload, and the checks treat row 0 as data. The
				// titles therefore arrive as the first cell of each row.
				DataTable sheet = WorkbookWrap.ReadAsDataSet(file, true, true, false).Tables[0];
				Assert.Equal(4, sheet.Rows.Count);
				Assert.Equal(new object[] { "SubjectID", "101", "102" }, sheet.Rows[0].ItemArray);
				Assert.Equal(new object[] { "FACINGS", "12", "4" }, sheet.Rows[2].ItemArray);
			}
		}

		[Fact]
		public void ExcelExportIntoAMissingFolderFailsAndLeavesNoFile()
		{
			using (IExportProvider provider = LoadProvider("ExcelExportProvider"))
			{
				string file = Path.Combine(mFolder, "missing", "export.xls");
				// The exception escapes from ExportFromXml rather than the method returning false,
				// and the message names the folder that is missing.
				Exception ex = Assert.ThrowsAny<DirectoryNotFoundException>(() => provider.ExportFromXml(null, mSurvey, WriteResultsXml(), sSubjectIDs, file, ExportProps()));
				Assert.Contains("missing", ex.Message);
				Assert.False(File.Exists(file));
			}
		}

		[Fact]
		public void XmlExportReadsBack()
		{
			SignedIn();
			using (OfflineXmlExportProvider provider = new OfflineXmlExportProvider())
			{
				Assert.Equal(".xml", provider.GetFileExtention(null));
				XmlDocument doc = new XmlDocument();
				doc.Load(Export(provider, ExportProps()));
				XmlElement root = doc.DocumentElement;
				Assert.Equal("Survey", root.Name);
				Assert.Equal("Shelf check", root.GetAttribute("Name"));
				Assert.Equal("Acme", root.GetAttribute("Organization"));
				XmlNodeList subjects = doc.SelectNodes("/Survey/SurveyResults/Subject");
				Assert.Equal(2, subjects.Count);
				// Subjects keep the input order, so the second Subject element carries 102 as its
				// InnerID.
				Assert.Equal("102", ((XmlElement)subjects[1]).GetAttribute("InnerID"));
				XmlNode brand = subjects[0].SelectSingleNode(".//Question[Variable='BRAND']");
				// The XML gives both the answer text (Beta) and its code (20) for a selected
				// answer.
				Assert.Equal("Beta", brand.SelectSingleNode("QuestionAnswer").InnerText);
				Assert.Equal("20", brand.SelectSingleNode("Answers/Answer/Code").InnerText);
				Assert.Equal("4", subjects[1].SelectSingleNode(".//Question[Variable='FACINGS']/QuestionAnswer").InnerText);
				Assert.Equal("Empty & dusty", subjects[1].SelectSingleNode(".//Question[Variable='REMARKS']/QuestionAnswer").InnerText);
			}
		}

		[Fact]
		public void XmlExportWithEmbeddedImagesListsArchivedAndLinkedPicturesPlainly()
		{
			// Subject 101's pictures as the server lists them: one archived (its data removed), one a link.
			DataTable attachments = new DataTable("SubjectAttachments");
			foreach (string column in new string[] { "AttachID", "SubjectID", "QuestionID", "Type", "Size", "Flags" })
				attachments.Columns.Add(column, typeof(int));
			foreach (string column in new string[] { "ImageURL", "Name", "Description", "TimeStamp" })
				attachments.Columns.Add(column, typeof(string));
			// Subject 101 gets two picture rows, each with QuestionID -1 and size 0. One is
			// flagged IsDataRemoved and has an empty URL; the other is flagged IsLink and has a
			// URL.
			attachments.Rows.Add(7, 101, -1, (int)ServerClientEnums.eAttachmentType.Picture, 0, (int)ServerClientEnums.eResultAttachmentFlags.IsDataRemoved, "", "shelf.jpg", "", "2020-01-02 10:00");
			attachments.Rows.Add(8, 101, -1, (int)ServerClientEnums.eAttachmentType.Picture, 0, (int)ServerClientEnums.eResultAttachmentFlags.IsLink, "http://example.com/door.jpg", "door.jpg", "", "2020-01-02 10:05");
			HybridDictionary props = ExportProps();
			// Embedding is turned on, yet neither picture has data to embed. Both must still be
			// listed by ID, and no EmbeddedAttachments element may appear.
			props[eExportOptions.EmbbedImages.ToString()] = true;
			SignedIn();
			using (OfflineXmlExportProvider provider = new OfflineXmlExportProvider(attachments))
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(Export(provider, props));
				XmlNode subject = doc.SelectSingleNode("/Survey/SurveyResults/Subject");
				Assert.Equal(new string[] { "7", "8" }, new string[] { subject.SelectNodes("Attachments/Attachment/ID")[0].InnerText, subject.SelectNodes("Attachments/Attachment/ID")[1].InnerText });
				Assert.Null(subject.SelectSingleNode("EmbeddedAttachments"));
			}
		}

		[Fact]
		public void XmlExportHidingNullAnswersLeavesOutTheAnswersMarkedMissing()
		{
			// Subject 101 answered BRAND and skipped FACINGS (A_7, the answer's missing flag).
			string results = Path.Combine(mFolder, "skipped.xml");
			// The results file is written by hand. FACINGS has an empty A_0 and A_7 set to True,
			// the flag HideNullAnswers keys on.
			File.WriteAllText(results, string.Format("<Results><Subject><SubjectID>101</SubjectID><Answers>" +
				"<Answer><A_0>2</A_0><A_1>{0}</A_1><A_7>False</A_7></Answer><Answer><A_0></A_0><A_1>{1}</A_1><A_7>True</A_7></Answer>" +
				"</Answers><Scores /></Subject></Results>", mBrand.ID, mFacings.ID));
			HybridDictionary props = ExportProps();
			props[eExportOptions.HideNullAnswers.ToString()] = true;
			SignedIn();
			using (OfflineXmlExportProvider provider = new OfflineXmlExportProvider())
			{
				string file = Path.Combine(mFolder, "skipped-export.xml");
				// Only subject 101 is passed, since this file holds no other subject.
				Assert.True(provider.ExportFromXml(null, mSurvey, results, new int[] { 101 }, file, props));
				XmlDocument doc = new XmlDocument();
				doc.Load(file);
				XmlNode subject = doc.SelectSingleNode("/Survey/SurveyResults/Subject");
				Assert.Equal("Beta", subject.SelectSingleNode(".//Question[Variable='BRAND']/QuestionAnswer").InnerText);
				// With HideNullAnswers the flagged answer's whole Question element is left out,
				// not written empty.
				Assert.Null(subject.SelectSingleNode(".//Question[Variable='FACINGS']"));
			}
		}

		[Fact]
		public void WordExportWritesAWordDocumentWithTheAnswers()
		{
			SignedIn();
			using (OfflineWordExportProvider provider = new OfflineWordExportProvider())
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(Export(provider, ExportProps()));
				// The w prefix is bound to the WordprocessingML 2003 namespace, so the paragraph
				// text runs can be selected.
				XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
				ns.AddNamespace("w", "http://schemas.microsoft.com/office/word/2003/wordml");
				Assert.Equal("wordDocument", doc.DocumentElement.LocalName);
				List<string> texts = new List<string>();
				foreach (XmlNode t in doc.SelectNodes("//w:p//w:t", ns))
				{
					texts.Add(t.InnerText);
				}
				// The report title, the subject heading, the question numbered from 1, the chosen
				// answer's text and the unescaped remark must each appear as a text run.
				Assert.Contains("Report Shelf check", texts);
				Assert.Contains("Report For Subject: 101", texts);
				Assert.Contains("1. Which brand?", texts);
				Assert.Contains("Beta", texts);
				Assert.Contains("Empty & dusty", texts);
			}
		}

		/// <summary>015 runs the same provider again (from a DataSet) when its XML run fails part way: answers without question IDs.</summary>
		private void FailOnce(IExportProvider inProvider, string inExtension)
		{
			string bad = Path.Combine(mFolder, "bad" + inExtension + ".xml");
			// Neither answer has an A_1 question ID, which makes ExportFromXml throw an
			// ArgumentException part way through.
			File.WriteAllText(bad, "<Results><Subject><SubjectID>101</SubjectID><Answers><Answer><A_0>x</A_0></Answer><Answer><A_0>y</A_0></Answer></Answers><Scores /></Subject></Results>");
			// The output is named "bad" plus the extension, so it cannot clash with the later good
			// run's "export" file.
			Assert.ThrowsAny<ArgumentException>(() => inProvider.ExportFromXml(null, mSurvey, bad, sSubjectIDs, Path.Combine(mFolder, "bad" + inExtension), ExportProps()));
		}

		[Fact]
		public void AnExportRunAgainAfterAFailedRunWritesOneDocument()
		{
			SignedIn();
			using (OfflineWordExportProvider provider = new OfflineWordExportProvider())
			{
				FailOnce(provider, ".doc");
				XmlDocument doc = new XmlDocument();
				// The same provider object exports again after the failure. The file must still
				// load as a single wordDocument, with no leftovers from the failed run.
				doc.Load(Export(provider, ExportProps()));
				Assert.Equal("wordDocument", doc.DocumentElement.LocalName);
				Assert.Contains("Empty & dusty", doc.DocumentElement.InnerText);
			}
			using (IExportProvider provider = LoadProvider("ExcelExportProvider"))
			{
				FailOnce(provider, ".xls");
				DataTable sheet = WorkbookWrap.ReadAsDataSet(Export(provider, ExportProps()), true).Tables[0];
				// Four columns and the right first row show the failed run added no columns or
				// rows to the later workbook.
				Assert.Equal(4, sheet.Columns.Count);
				Assert.Equal(new object[] { "101", "20", "12", "Clean shelf" }, sheet.Rows[0].ItemArray);
			}
		}

		[Fact]
		public void QuantumDataExportWritesItsAxisFileBesideTheDataFile()
		{
			// The map as a user fills it in: a title row, then FACINGS on card 1, columns 9 to 11.
			DataTable map = QuantumMap.GenerateTable();
			// The first map row repeats each column's name as a title.
			DataRow title = map.Rows.Add();
			foreach (DataColumn column in map.Columns)
			{
				title[column] = column.ColumnName;
			}
			DataRow facings = map.Rows.Add();
			// QuestionIndex is the question's mIdx plus one. The iteration number is -1 for a
			// question that does not repeat.
			facings["QuestionIndex"] = mFacings.mIdx + 1;
			facings["QuestionType"] = eQuestionType.eqtNumeric.ToString();
			facings["IterationNumber"] = -1;
			facings["VariableName"] = "FACINGS";
			facings["CardNumber"] = 1;
			facings["StartIndex"] = 9;
			facings["EndIndex"] = 11;
			// A multi-select question punched by codes in column 12, one code per answer.
			Question shelves = AddQuestion(mSurvey.RootChapter.Chapters[0], eQuestionType.eqtMultiSelect, "Which shelves?", "SHELVES");
			foreach (string text in new string[] { "Top", "Middle" })
			{
				Answer ans = shelves.Answers.AddNew();
				ans.ID = shelves.Answers.Count;
				ans.Index = shelves.Answers.Count - 1;
				ans.Text = text;
				// Each answer gets a variable name from its 1-based count, SHELVES_1 and
				// SHELVES_2.
				ans.VariableName = "SHELVES_" + shelves.Answers.Count;
				DataRow row = map.Rows.Add();
				row["QuestionIndex"] = shelves.mIdx + 1;
				row["QuestionType"] = eQuestionType.eqtMultiSelect.ToString();
				row["IterationNumber"] = -1;
				row["VariableName"] = ans.VariableName;
				row["CardNumber"] = 1;
				row["StartIndex"] = 12;
				row["EndIndex"] = 12;
				// Both answers share column 12 and are told apart by Code, which equals their
				// count: 1 for Top, 2 for Middle.
				row["Code"] = shelves.Answers.Count;
			}
			string mapFile = Path.Combine(mFolder, "map.xls");
			Assert.True(WorkbookWrap.WriteFromTable(mapFile, map));
			HybridDictionary props = ExportProps();
			// The map is handed to the provider as a workbook file path in the props.
			props[eExportOptions.ExcelMapFileNameForQuantum.ToString()] = mapFile;

			using (IExportProvider provider = LoadProvider("QuantumExportProvider"))
			{
				string data = Export(provider, props);
				Assert.StartsWith("0010100112", File.ReadAllLines(data)[0]);
				// The axis file sits beside the data file, named after it without its extension
				// plus "_axis".
				string axis = File.ReadAllText(Path.Combine(mFolder, Path.GetFileNameWithoutExtension(data) + "_axis"));
				Assert.Contains("l FACINGS", axis);
				Assert.Contains("l SHELVES", axis);
				// The first data line's start and the axis line for Middle are matched against
				// fixed strings.
				Assert.Contains("n01Middle;c=c112'2'", axis);
			}
		}

		[Fact]
		public void SpssExportWritesASystemFile()
		{
			using (IExportProvider provider = LoadProvider("SpssExportProvider"))
			{
				Assert.Equal(".sav", provider.GetFileExtention(null));
				// ReadSav returns one dictionary per case, keyed by long name where one exists.
				List<Dictionary<string, object>> cases = ReadSav(Export(provider, ExportProps()));
				Assert.Equal(2, cases.Count);
				Assert.Equal("101", cases[0]["SubjectID"]);
				// Numeric variables come back as doubles, with BRAND again as its coding, while
				// text comes back trimmed of its padding.
				Assert.Equal(20.0, cases[0]["BRAND"]);
				Assert.Equal(12.0, cases[0]["FACINGS"]);
				Assert.Equal("Clean shelf", cases[0]["REMARKS"]);
				Assert.Equal(30.0, cases[1]["BRAND"]);
				Assert.Equal("Empty & dusty", cases[1]["REMARKS"]);
			}
		}

		[Fact]
		public void SpssExportToAnUnwritablePathFails()
		{
			using (IExportProvider provider = LoadProvider("SpssExportProvider"))
			{
				string file = Path.Combine(mFolder, "missing", "export.sav");
				Exception ex = Assert.ThrowsAny<Exception>(() => provider.ExportFromXml(null, mSurvey, WriteResultsXml(), sSubjectIDs, file, ExportProps()));
				// The SPSS provider reports the failure in its own exception message and does not
				// let a DirectoryNotFoundException through.
				Assert.Contains("Could not create spssfile", ex.Message);
			}
		}

		/// <summary>
		/// Reads a .sav system file back: the dictionary (variable records, long names) and then the
		/// uncompressed cases, each as variable name to number or text.
		/// </summary>
		private static List<Dictionary<string, object>> ReadSav(string inFile)
		{
			List<Dictionary<string, object>> cases = new List<Dictionary<string, object>>();
			using (BinaryReader r = new BinaryReader(File.OpenRead(inFile)))
			{
				// The file must start with "$FL2". The header that follows is read field by field,
				// and only the compression flag and the case count are used.
				Assert.Equal("$FL2", Encoding.ASCII.GetString(r.ReadBytes(4)));
				r.ReadBytes(60 + 4 + 4);
				// The case loop reads fixed-width values, so a compressed file must fail here
				// rather than be misread.
				Assert.Equal(0, r.ReadInt32());                 // not compressed
				r.ReadInt32();
				// The case count, which bounds the case loop below.
				int count = r.ReadInt32();
				r.ReadBytes(8 + 9 + 8 + 64 + 3);
				List<string> names = new List<string>();
				List<int> widths = new List<int>();
				Dictionary<string, string> longNames = new Dictionary<string, string>();
				// Records are read until type 999 ends the dictionary. Any type other than 2, 3 or
				// 7 fails the assert in the else branch.
				for (int rec = r.ReadInt32(); rec != 999; rec = r.ReadInt32())
				{
					if (rec == 2)
					{
						int width = r.ReadInt32();
						bool hasLabel = r.ReadInt32() == 1;
						// The count can be negative, so its absolute value gives how many 8-byte
						// missing values to skip.
						int missing = Math.Abs(r.ReadInt32());
						r.ReadBytes(8);
						string name = Encoding.ASCII.GetString(r.ReadBytes(8)).TrimEnd();
						if (hasLabel)
						{
							// The label is padded to a multiple of 4 bytes. A 5-byte label takes
							// (5 + 3) / 4 * 4 = 8 bytes.
							r.ReadBytes((r.ReadInt32() + 3) / 4 * 4);
						}
						r.ReadBytes(missing * 8);
						// Records of width -1 get no name. Their bytes are read as part of the
						// preceding string's padded width in the case loop.
						if (width != -1)
						{
							names.Add(name);
							widths.Add(width);
						}
					}
					else if (rec == 3)
					{
						for (int labels = r.ReadInt32(); labels > 0; labels--)
						{
							r.ReadBytes(8);
							// The length byte plus the text fill a multiple of 8. For a length of
							// 3, (3 + 8) / 8 * 8 - 1 = 7 bytes follow the length byte.
							r.ReadBytes((r.ReadByte() + 8) / 8 * 8 - 1);
						}
						// A type 3 record must be followed by a type 4 record that lists variable
						// indices. Its count is read, and that many 4-byte entries are skipped.
						Assert.Equal(4, r.ReadInt32());
						r.ReadBytes(r.ReadInt32() * 4);
					}
					else
					{
						Assert.Equal(7, rec);
						int subtype = r.ReadInt32();
						// The payload size is the element size times the element count; both are
						// read before the bytes.
						byte[] data = r.ReadBytes(r.ReadInt32() * r.ReadInt32());
						if (subtype == 13)
						{
							// Subtype 13 holds "short=long" pairs separated by tabs, used to map
							// each short name to its long one.
							foreach (string pair in Encoding.UTF8.GetString(data).Split('\t'))
							{
								longNames[pair.Split('=')[0]] = pair.Split('=')[1];
							}
						}
					}
				}
				// Skips the int that follows the 999 record, before the case data starts.
				r.ReadInt32();
				for (int c = 0; c < count; c++)
				{
					Dictionary<string, object> values = new Dictionary<string, object>();
					for (int v = 0; v < names.Count; v++)
					{
						string name = longNames.ContainsKey(names[v]) ? longNames[names[v]] : names[v];
						// A width of 0 is numeric, stored as an 8-byte double. A string of width
						// 11 takes (11 + 7) / 8 * 8 = 16 bytes, and its trailing spaces are
						// trimmed.
						if (widths[v] == 0)
							values[name] = r.ReadDouble();
						else
							values[name] = Encoding.UTF8.GetString(r.ReadBytes((widths[v] + 7) / 8 * 8)).TrimEnd();
					}
					cases.Add(values);
				}
				// Every byte must be consumed, which shows the counts and widths read above
				// matched the file.
				Assert.Equal(r.BaseStream.Length, r.BaseStream.Position);
			}
			return cases;
		}

		/// <summary>
		/// The XML exporters fetch the results' attachment table from the server before writing;
		/// these hold it already, empty (the results have no attachments) or as given.
		/// </summary>
		private class OfflineXmlExportProvider : XmlExportProvider
		{
			public OfflineXmlExportProvider()
			{
				// The protected attachment table is set before any export runs. This one is empty,
				// so no results have attachments.
				mAttachTable = new DataTable("SubjectAttachments");
			}

			public OfflineXmlExportProvider(DataTable inAttachments)
			{
				// Used as given, such as the two picture rows in the embedded-images test.
				mAttachTable = inAttachments;
			}
		}

		private class OfflineWordExportProvider : WordExportProvider
		{
			public OfflineWordExportProvider()
			{
				// Empty, for the same reason as the XML exporter's empty table.
				mAttachTable = new DataTable("SubjectAttachments");
			}
		}

		[Fact]
		public void FlatExcelExportWithoutTextQuestionsKeepsTitlesOverTheirCells()
		{
			HybridDictionary props = ExportProps();
			props[eExportOptions.FlatChapterHierarchy.ToString()] = true;
			props[eExportOptions.DoNotExportTextQuestions.ToString()] = true;
			// REMARKS is placed before FACINGS on purpose. It is the free-text question, so it
			// must drop out and leave FACINGS third, straight after BRAND.
			props[eExportPropsKeys.ColsArray.ToString()] = new int[] { (int)SurveyXmlConstants.SpecialColValue.kExtra * ((int)eExtraColumns.SubjectNum + 1), mBrand.ID, mRemarks.ID, mFacings.ID };
			using (IExportProvider provider = LoadProvider("ExcelExportProvider"))
			{
				DataTable sheet = WorkbookWrap.ReadAsDataSet(Export(provider, props), true).Tables[0];
				// Three columns: the subject number, BRAND and FACINGS, each value under its own
				// title.
				Assert.Equal(3, sheet.Columns.Count);
				Assert.Equal("FACINGS", sheet.Columns[2].ColumnName);
				Assert.Equal(new object[] { "101", "20", "12" }, sheet.Rows[0].ItemArray);
			}
		}

		[Fact]
		public void ExcelExportWithAStoreFieldButNoStoresKeepsTheCellsUnderTheirTitles()
		{
			HybridDictionary props = ExportProps();
			// A store field is asked for, but no stores are supplied.
			props[typeof(SubjStoreFieldPair[])] = new SubjStoreFieldPair[] { new SubjStoreFieldPair("Region", "Region") };
			using (IExportProvider provider = LoadProvider("ExcelExportProvider"))
			{
				DataTable sheet = WorkbookWrap.ReadAsDataSet(Export(provider, props), true).Tables[0];
				Assert.Equal(new string[] { "Region", "SubjectID", "BRAND" },
					new string[] { sheet.Columns[0].ColumnName, sheet.Columns[1].ColumnName, sheet.Columns[2].ColumnName });
				// The Region cell holds "-" and the other four values keep their columns, so the
				// row has five cells for five titles.
				Assert.Equal(new object[] { "-", "102", "30", "4", "Empty & dusty" }, sheet.Rows[1].ItemArray);
			}
		}

		[Fact]
		public void FlatExportOfCountersThatKeepTheirTimesKeepsLaterCellsUnderTheirTitles()
		{
			// PASSED joins the survey's first chapter with two topics, named PASSED_MEN and
			// PASSED_WOMEN. It is placed between BRAND and FACINGS in the columns.
			Question counts = AddQuestion(mBrand.Chapter, eQuestionType.eqtCounters, "Who passed by?", "PASSED");
			foreach (string text in new string[] { "Men", "Women" })
			{
				Topic topic = counts.Topics.AddNew();
				topic.ID = counts.Topics.Count;
				topic.Index = counts.Topics.Count - 1;
				topic.Text = text;
				topic.VariableName = "PASSED_" + text.ToUpper();
			}
			// Keeping counter times adds a time column for each topic. PASSED_MEN_T is then the
			// fourth column.
			counts.KeepCounterTimes = true;
			HybridDictionary props = ExportProps();
			props[eExportOptions.FlatChapterHierarchy.ToString()] = true;
			props[eExportPropsKeys.ColsArray.ToString()] = new int[] { (int)SurveyXmlConstants.SpecialColValue.kExtra * ((int)eExtraColumns.SubjectNum + 1), mBrand.ID, counts.ID, mFacings.ID, mRemarks.ID };
			using (IExportProvider provider = LoadProvider("ExcelExportProvider"))
			{
				DataTable sheet = WorkbookWrap.ReadAsDataSet(Export(provider, props), true).Tables[0];
				Assert.Equal("PASSED_MEN_T", sheet.Columns[3].ColumnName);
				// FACINGS and REMARKS come after the counter columns, so their correct values show
				// the added time columns did not shift later cells.
				Assert.Equal("12", sheet.Rows[0]["FACINGS"]);
				Assert.Equal("Empty & dusty", sheet.Rows[1]["REMARKS"]);
			}
			using (IExportProvider provider = LoadProvider("SpssExportProvider"))
			{
				// The same props go through the SPSS provider, whose cases must also keep FACINGS
				// and REMARKS under the right names.
				List<Dictionary<string, object>> cases = ReadSav(Export(provider, props));
				Assert.Equal(12.0, cases[0]["FACINGS"]);
				Assert.Equal("Empty & dusty", cases[1]["REMARKS"]);
			}
		}
	}
}
