/*
 * Tests the console's tabulation of collected data. StoreSurveyWithResults saves a two-question
 * survey with three completed interviews, then creates a new client, a project and a link from the
 * survey to that project. OpenTabulation signs in, walks the tree from Clients down to that
 * project, opens its tabulation node, selects the survey and exports its data to reach a
 * ViewSurveyTabulationDataTab. Tabulate ticks questions in the main and crossed lists, starts the
 * tabulation, waits for the HTML result and returns its grid. Private controls are reached by
 * field name through Field, so these tests depend on those names.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ALVATRA;
using EVVAVEL.OperatorConsole;
using EVVAVEL.OperatorConsole.TabControls;
using EVVAVEL.OperatorConsole.Tabulation.UI;
using EVVAVEL.OperatorConsole.UI;
using SOServices.Services.SOMain;
using SurveyToGo.Logic;
using SurveyToGo.Storing;
using SurveyToGo.Storing.WebService;
using SurveyToGo.WebServices;
using Xunit;
using DBMainWire = SurveyToGo.WebServices.Services.DBMain;

namespace SurveyToGo.Tests
{
	/// <summary>The console's tabulation of a project's collected data, opened from the tree as a user opens it.</summary>
	[Collection("WinForms")]
	public class ConsoleTabulationTests : IClassFixture<ServerFixture>
	{
		/// <summary>
		/// Server address and sign-in details from the class fixture.
		/// </summary>
		private readonly ServerFixture mServer;

		public ConsoleTabulationTests(ServerFixture inServer)
		{
			mServer = inServer;
		}

		/// <summary>
		/// Reads a non-public instance field declared on the owner's runtime type. A renamed field
		/// makes GetField return null and the read then throws. A field of another type makes the
		/// cast throw.
		/// </summary>
		private static T Field<T>(object inOwner, string inName)
		{
			return (T)inOwner.GetType().GetField(inName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(inOwner);
		}

		/// <summary>A survey with two single choices (brand 10/20/30, size 1/2) and three interviews, in a project of its own.</summary>
		private static Guid StoreSurveyWithResults(string inClientName, string inProjectName)
		{
			// Saves the survey through the web service store into a newly made, uniquely named
			// folder.
			WSStore store = new WSStore(new DBMain(), new Assigner());
			ISurveyStoreSurvey stored = store.CreateNewFolder("Tabulation " + Guid.NewGuid().ToString("N")).CreateNewSurvey("Shelf check");
			Survey survey = new Survey();
			// The in-memory survey takes the stored survey's ID and name, so the data written back
			// below belongs to that survey.
			survey.ID = stored.ID;
			survey.mName = stored.Name;
			Chapter intro = survey.RootChapter.Chapters.AddNew();
			intro.ID = survey.GetNextChapterID();
			intro.Name = "Intro";
			// Chapter indices are refreshed after the chapter is added and before questions refer
			// to it.
			survey.UpdateChapterIndices();
			string[][] choices = { new[] { "Alpha", "Beta", "Gamma" }, new[] { "Small", "Large" } };
			// Coding is the running answer count times the question's step. Brand answers become
			// 10, 20 and 30; size answers become 1 and 2.
			int[] steps = { 10, 1 };
			Question[] questions = new Question[2];
			string[,] kinds = { { "Which brand?", "BRAND" }, { "Which size?", "SIZE" } };
			for (int q = 0; q < 2; q++)
			{
				questions[q] = survey.Questions.AddNew(eQuestionType.eqtAmerican);
				questions[q].ID = survey.GetNextQuesID();
				questions[q].ChapterID = intro.ID;
				questions[q].mText = kinds[q, 0];
				questions[q].VariableName = kinds[q, 1];
				foreach (string text in choices[q])
				{
					Answer answer = questions[q].Answers.AddNew();
					// ID is 1-based and Index 0-based. For example, the third brand answer gets ID
					// 3, Index 2 and Coding 3 × 10 = 30.
					answer.ID = questions[q].Answers.Count;
					answer.Index = questions[q].Answers.Count - 1;
					answer.Text = text;
					answer.Coding = questions[q].Answers.Count * steps[q];
				}
			}
			stored.SurveyData = survey;

			// An instance active on all client types, saved as a data set into the stored survey's
			// new instance.
			Instance instance = new Instance(survey);
			WSStoreInstance instanceStore = (WSStoreInstance)stored.CreateNewInstance(instance.InstanceName);
			instance.SurveyID = survey.ID;
			instance.TimeCreated = DateTime.Now;
			instance.Active = true;
			instance.SetActiveOn(eClientTypes.All, true);
			DataSet instanceData = new DataSet();
			Instances instances = new Instances();
			instances.Add(instance);
			instances.SaveToDataSet(ref instanceData);
			instanceStore.Data = instanceData;

			Surveyors surveyors = new Surveyors();
			Subjects subjects = new Subjects();
			Surveyor surveyor = new Surveyor("Ann", "", "ann");
			surveyor.ID = Guid.NewGuid();
			surveyors.Add(surveyor);
			// Each interview holds the IDs of its answers (exported as their codes).
			string[,] answers = { { "2", "1" }, { "3", "2" }, { "2", "2" } };
			for (int i = 0; i < 3; i++)
			{
				// Subject IDs run from 1 to 3, all completed by the one surveyor.
				Subject subject = new Subject(i + 1, survey.ID, surveyor.ID);
				subject.mName = "Shop " + (i + 1);
				subject.Completed = true;
				subject.SubmitTime = DateTime.Now;
				for (int q = 0; q < questions.Length; q++)
					subject.SubjectAnswers.AddNew().Init(questions[q].ID, i + 1, answers[i, q], "", "", false, -1, -1);
				subjects.Add(subject);
			}
			DataSet results = new DataSet("SurveyResult");
			surveyors.SaveToDataSet(ref results);
			subjects.SaveToDataSet(ref results);
			DBMainWire.ExecuteInfo execute = new DBMainWire.ExecuteInfo();
			execute.AddResults = true;
			execute.Completed = 1;
			// AddResults returns one entry per added subject, so all three interviews must be
			// accepted.
			Assert.Equal(3, ((WSStoreResult)stored.Result).AddResults(results, execute).Length);

			SO_Services service = new global::SO.WebServices.SOMain().Service;
			string error;
			SOClientWire client;
			Guid clientID = Guid.NewGuid();
			Assert.True(service.InsertClient(clientID, inClientName, "", 0, "", "", out client, out error), error);
			SOProjectWire project;
			Guid projectID = Guid.NewGuid();
			Assert.True(service.InsertProject(projectID, inProjectName, new string[0], "", "", clientID, 0, "", 0, out project, out error), error);
			SOSurveyWire soSurvey;
			// Links the stored survey to the new project so that the survey shows under the
			// project's tabulation.
			Assert.True(service.InsertSOSurvey(stored.ID, 1, 0, projectID, 0, out soSurvey, out error), error);
			return stored.ID;
		}

		/// <summary>
		/// Single throws unless exactly one child has this text. The node is expanded, as a user
		/// would, before the next level is searched.
		/// </summary>
		private static TreeNode Open(TreeNodeCollection inNodes, string inText)
		{
			TreeNode node = inNodes.Cast<TreeNode>().Single(n => n.Text == inText);
			node.Expand();
			return node;
		}

		/// <summary>
		/// Signs in to the console, stores a new client's project with results and opens the
		/// tabulation tab on the collected data of its survey.
		/// </summary>
		private ViewSurveyTabulationDataTab OpenTabulation(out OCMainForm outForm)
		{
			ALVATRAProvider provider = ALVATRAProvider.GetAPI();
			provider.UseIE = false;
			provider.URL = mServer.URLBase;
			provider.Organization = mServer.Organization;
			provider.UserName = mServer.UserName;
			provider.Password = mServer.Password;
			outForm = Program.Login(provider);
			outForm.Show();
			string clientName = "Tab client " + Guid.NewGuid().ToString("N");
			StoreSurveyWithResults(clientName, "Tab project");

			TreeNode root = outForm.Tree.RootNode;
			root.Expand();
			// Walks the tree: Clients, then the new client, then Projects, then "Tab project".
			TreeNode project = Open(Open(Open(Open(root.Nodes, "Clients").Nodes, clientName).Nodes, "Projects").Nodes, "Tab project");
			TabulationDataNode tabulation = project.Nodes.OfType<TabulationDataNode>().Single();
			tabulation.ShowCustomTab();
			// The tab strip's selected tab carries the tab's control in its Tag, so the cast
			// depends on the new tab being the selected one.
			CollectedDataTab collected = (CollectedDataTab)GlobalTabCreatorCommon.Instance.TabManager.TabStrip.SelectedTab.Tag;

			ListView surveys = Field<ListView>(Field<SelectSurveyControl>(collected, "ucSelectSurvey"), "lvSurveys");
			// The client is new, so its project lists only this survey.
			Assert.Equal(new[] { "Shelf check" }, surveys.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
			surveys.Items[0].Selected = true;
			Field<RadioButton>(collected, "radioData").Checked = true;
			// Exporting with the data option selects the tabulation tab, which is read from the
			// tab strip the same way.
			Field<Button>(collected, "btnExport").PerformClick();
			return (ViewSurveyTabulationDataTab)GlobalTabCreatorCommon.Instance.TabManager.TabStrip.SelectedTab.Tag;
		}

		/// <summary>
		/// A cross tabulation (the default mode) of the main questions by the crossed ones, as the
		/// table the tab shows.
		/// </summary>
		private static DataGridView Tabulate(ViewSurveyTabulationDataTab inTab, string[] inMain, string[] inCrossed)
		{
			TabulationOptions options = Field<TabulationOptions>(inTab, "toTabulation");
			CheckedListBox main = Field<CheckedListBox>(Field<TabulationQuestionsSelector>(options, "mMain"), "clbQuestions");
			CheckedListBox crossed = Field<CheckedListBox>(Field<TabulationQuestionsSelector>(options, "mQuestions"), "clbQuestions");
			foreach (string text in inMain)
				main.SetItemChecked(main.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == text), true);
			foreach (string text in inCrossed)
				crossed.SetItemChecked(crossed.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == text), true);
			Field<Button>(inTab, "btnCreateTabulation").PerformClick();
			HTMLTabulation html = Field<HTMLTabulation>(inTab, "htmlTabulation1");
			// Polls for up to 60 seconds, pumping messages with DoEvents so the tab can finish its
			// work while the test waits. On timeout the grid lookup below fails.
			DateTime end = DateTime.Now.AddSeconds(60);
			while (string.IsNullOrEmpty(html.HtmlTablulation) && DateTime.Now < end)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(20);
			}
			// The result grid sits inside the HTML control's first child, and Single requires
			// exactly one grid there.
			return html.Controls[0].Controls.OfType<DataGridView>().Single();
		}

		[Fact]
		public void AProjectsSurveyIsCrossTabulatedFromItsCollectedData()
		{
			OCMainForm form = null;
			try
			{
				ViewSurveyTabulationDataTab tab = OpenTabulation(out form);

				// Brand by size.
				DataGridView grid = Tabulate(tab, new[] { "Which brand?" }, new[] { "Which size?" });
				// One column per size answer, in answer order.
				Assert.Equal(new[] { "Which size?: Small", "Which size?: Large" }, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText).ToArray());
				string[] rows = grid.Rows.Cast<DataGridViewRow>().Select(r => r.HeaderCell.Value + "=" + string.Join(",", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))).ToArray();
				// Beta occurs in interviews 1 and 3, giving 1 Small and 1 Large. Gamma occurs
				// once, in interview 2, which is Large. Alpha never occurs. The Total row sums
				// each column: Small 1, Large 2.
				Assert.Equal(new[] { "Alpha=0,0", "Beta=1,1", "Gamma=0,1", "Total=1,2" }, rows);
			}
			finally
			{
				// The form stays null if sign-in throws before it is assigned.
				if (form != null)
				{
					form.Close();
				}
			}
		}

		/// <summary>
		/// Two main questions, one of them also the only crossed question: the brand is crossed with
		/// the size, and the size, which is not crossed with itself, adds no table (not the brand's again).
		/// </summary>
		[Fact]
		public void AMainQuestionThatIsAlsoTheOnlyCrossedOneAddsNoTable()
		{
			OCMainForm form = null;
			try
			{
				ViewSurveyTabulationDataTab tab = OpenTabulation(out form);
				// The brand and the size are both main questions, and the size is the only crossed
				// one.
				DataGridView grid = Tabulate(tab, new[] { "Which brand?", "Which size?" }, new[] { "Which size?" });
				// The grid keeps only the size columns from crossing the brand.
				Assert.Equal(new[] { "Which size?: Small", "Which size?: Large" }, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText).ToArray());
				// The selection is accepted, so the selection error label stays hidden.
				Assert.False(Field<Label>(tab, "lblQuestionSelectionError").Visible);
			}
			finally
			{
				if (form != null)
				{
					form.Close();
				}
			}
		}
	}
}
