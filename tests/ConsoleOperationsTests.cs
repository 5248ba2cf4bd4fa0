using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ALVATRA;
using EVVAVEL.OperatorConsole;
using SOServices.Services.SOMain;
using SurveyToGo.ClientAPI;
using SurveyToGo.ClientInterface.FileSystem;
using SurveyToGo.ClientInterface.Surveys;
using SurveyToGo.Logic;
using SurveyToGo.Storing.WebService;
using Xunit;
using DBMainWire = SurveyToGo.WebServices.Services.DBMain;

namespace SurveyToGo.Tests
{
	/// <summary>The console's operations views (a project's collected data, tasks, quotas) against the server stand-ins.</summary>
	public class ConsoleOperationsTests : IClassFixture<ServerFixture>
	{
		private readonly ServerFixture mServer;

		public ConsoleOperationsTests(ServerFixture inServer)
		{
			mServer = inServer;
		}

		/// <summary>Logged in as the console's start does, with a project whose survey holds the uploaded interviews.</summary>
		private SOProject ProjectWithResults(out ALVATRAProvider outProvider, params string[] inInterviews)
		{
			ALVATRAProvider provider = outProvider = ALVATRAProvider.GetAPI();
			provider.URL = mServer.URLBase;
			provider.UseIE = false;
			provider.Organization = mServer.Organization;
			provider.UserName = mServer.UserName;
			provider.Password = mServer.Password;
			string error;
			bool failed;
			Assert.True(provider.Login("ConsoleOperationsTests", out error, out failed), error);
			StaticUtils.ALVATRA = provider;
			StaticUtils.STGAPI = (APIProvider)provider.STGAPI;

			SO_Services service = new global::SO.WebServices.SOMain().Service;
			SOClientWire client;
			Guid clientID = Guid.NewGuid();
			Assert.True(service.InsertClient(clientID, "Ops client " + clientID, "", 0, "", "", out client, out error), error);
			SOProjectWire project;
			Assert.True(service.InsertProject(Guid.NewGuid(), "Ops project", new string[0], "", "", clientID, 0, "", 0, out project, out error), error);

			IFolder folder = StaticUtils.STGAPI.RootFolder.CreateFolder("Ops " + Guid.NewGuid().ToString("N"));
			ISurvey survey = folder.CreateSurvey("Store visit");
			provider.AttachSurveysToProject(project.ID, null, null, 1, 0, null, new Guid[] { survey.ID }, out error);

			Surveyors surveyors = new Surveyors();
			Subjects subjects = new Subjects();
			Surveyor surveyor = new Surveyor("Ann", "", "ann");
			surveyor.ID = Guid.NewGuid();
			surveyors.Add(surveyor);
			int id = 0;
			foreach (string name in inInterviews)
			{
				Subject subject = new Subject(++id, survey.ID, surveyor.ID);
				subject.mName = name;
				subject.Completed = true;
				subject.Status = eSubjectStatus.PendingReview;
				subjects.Add(subject);
			}
			DataSet data = new DataSet("SurveyResult");
			surveyors.SaveToDataSet(ref data);
			subjects.SaveToDataSet(ref data);
			DBMainWire.ExecuteInfo execute = new DBMainWire.ExecuteInfo();
			execute.AddResults = true;
			execute.Completed = 1;
			WSStore store = new WSStore(new SurveyToGo.WebServices.DBMain(), new SurveyToGo.WebServices.Assigner());
			Assert.Equal(inInterviews.Length, ((WSStoreResult)store.GetSurveyByID(survey.ID).Result).AddResults(data, execute).Length);
			SOProject[] projects;
			Assert.True(provider.GetProjectsByProjectIDs(new Guid[] { project.ID }, out projects, out error), error);
			return projects.Single();
		}

		private static T Find<T>(Control inParent, string inName) where T : Control
		{
			return (T)inParent.Controls.Find(inName, true).Single();
		}

		[Fact]
		public void AProjectsOperationsPanelShowsItsUploadedResultsUnderTheSavedColumns()
		{
			ALVATRAProvider provider;
			SOProject project = ProjectWithResults(out provider, "Shop A", "Shop B");
			// The user's columns for the project, kept in the user's profile on the server.
			OpGridColumn[] columns = OpGridColumnMgr.Instance.GetGridColumnsForEdit(project.ID, false, eOpGridMode.Project);
			foreach (OpGridColumn column in columns)
			{
				column.Visible = column.ColumnType == eOpGridColumnType.SubjectID || column.ColumnType == eOpGridColumnType.UploadTime;
				if (column.ColumnType == eOpGridColumnType.UploadTime)
					column.ColumnName = "Uploaded";
			}
			columns = columns.OrderBy(c => c.ColumnType == eOpGridColumnType.UploadTime ? 0 : 1).ToArray();
			OpGridColumnMgr.Instance.SetGridColumns(project.ID, false, eOpGridMode.Project, columns);

			using (Form form = new Form())
			{
				ProjectOperationControlPanel panel = new ProjectOperationControlPanel();
				OperationGridV2 grid = new OperationGridV2();
				grid.Dock = DockStyle.Fill;
				panel.Dock = DockStyle.Top;
				form.Controls.Add(grid);
				form.Controls.Add(panel);
				form.Show();
				panel.MyInit(provider, project, grid, true, false, true, null, Guid.Empty);
				Find<CheckBox>(panel, "chkFilterDate1").Checked = false;
				Find<CheckBox>(panel, "chkFilterDate2").Checked = false;
				// The interviews of another status only: none.
				CheckedListBox statuses = Find<CheckedListBox>(panel, "ddlSubjectStatus");
				for (int i = 0; i < statuses.Items.Count; i++)
					statuses.SetItemChecked(i, ((Lorbenix.GenericLib.ObjectString<SurveyToGo.ClientInterface.eSubjectStatus>)statuses.Items[i]).Value == SurveyToGo.ClientInterface.eSubjectStatus.Canceled);
				panel.ReloadData(false);
				Assert.Equal("Observations count: 0", Find<Label>(panel, "lblObservationCount").Text);

				Find<CheckBox>(panel, "chkSelectAll").Checked = true;
				panel.ReloadData(false);
				Application.DoEvents();
				Assert.Equal("Observations count: 2", Find<Label>(panel, "lblObservationCount").Text);
				DataGridView rows = grid.Controls.OfType<DataGridView>().Single();
				Assert.Equal(2, rows.Rows.Count);
				string[] shown = rows.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).Select(c => c.HeaderText).ToArray();
				Assert.Equal(new[] { "Uploaded", "Observation ID" }, shown);
			}
			OpGridColumnMgr.Instance.ClearGridColumns(project.ID, false, eOpGridMode.Project);
		}

		[Fact]
		public void AFolderSurveysNodeCountsItsUploadedResultsPerSurveyor()
		{
			ALVATRAProvider provider;
			SOProject project = ProjectWithResults(out provider, "Shop A", "Shop B");
			SurveyToGo.ClientInterface.IOrgProps props = StaticUtils.STGAPI.OrganizationManager.GetOrgProps(StaticUtils.STGAPI.LocalUser.OrgID);
			props.FolderViewMode = true;
			Assert.True(props.Save());
			SOSurvey[] surveys;
			string error;
			Assert.True(provider.GetSOSurveysByProjectID(project.ID, out surveys, out error), error);

			// The organisation's folders, as the console shows them in the folder view.
			OCMainForm form = Program.Login(provider);
			form.Show();
			try
			{
				TreeNode folders = form.Tree.RootNode.Nodes.Cast<TreeNode>().Single(n => n.Text == "Surveys");
				folders.Expand();
				TreeNode survey = null;
				foreach (TreeNode folder in folders.Nodes)
				{
					folder.Expand();
					survey = survey ?? folder.Nodes.OfType<SurveyToGo.SMC.UI.FolderSurveyNode>().SingleOrDefault(n => n.Survey.ID == surveys.Single().STGSurveyID);
				}
				Designer.Answering(() => form.Tree.SelectedNode = survey, dialog => { dialog.Close(); return true; });
				Func<Control, System.Collections.Generic.IEnumerable<Control>> all = null;
				all = c => new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(x => all(x)));
				ListView stats = all(form).OfType<SurveyToGo.SMC.SurveyManager.SurveyorsStatsListView>().Single();
				Assert.Equal(new[] { "Ann=2" }, stats.Items.Cast<ListViewItem>().Select(i => i.Text + "=" + i.SubItems[1].Text).ToArray());
			}
			finally
			{
				form.Close();
				props.FolderViewMode = false;
				props.Save();
			}
		}
	}
}
