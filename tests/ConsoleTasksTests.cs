using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ALVATRA;
using EVVAVEL.OperatorConsole;
using EVVAVEL.OperatorConsole.TabControls;
using EVVAVEL.OperatorConsole.Tasks;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Tasks;
using Xunit;

namespace SurveyToGo.Tests
{
	/// <summary>The organisation's tasks tab, as the console's verb opens it, against the server stand-ins.</summary>
	public class ConsoleTasksTests : IClassFixture<ServerFixture>
	{
		private readonly ServerFixture mServer;

		public ConsoleTasksTests(ServerFixture inServer)
		{
			mServer = inServer;
		}

		private static T Find<T>(Control inParent, Func<T, bool> inWhich) where T : Control
		{
			foreach (Control child in inParent.Controls)
			{
				T found = child as T;
				if (found != null && inWhich(found))
					return found;
				found = Find(child, inWhich);
				if (found != null)
					return found;
			}
			return null;
		}

		[Fact]
		public void AProjectsTasksShowInTheOrganisationsTabWithTheirProjectAndTheirStatusChanges()
		{
			ALVATRAProvider provider = ALVATRAProvider.GetAPI();
			provider.UseIE = false;
			provider.URL = mServer.URLBase;
			provider.Organization = mServer.Organization;
			provider.UserName = mServer.UserName;
			provider.Password = mServer.Password;
			OCMainForm form = Program.Login(provider);
			Assert.NotNull(form);
			form.Show();
			try
			{
				Guid project = Guid.NewGuid();
				for (int i = 0; i < 2; i++)
				{
					TaskCreateParams task = new TaskCreateParams();
					task.ExtRefNum = project.ToString();
					task.Name = "tasks-test-" + i;
					task.DueDate = DateTime.Today.AddDays(3);
					task.StartDate = DateTime.Today;
					StaticUtils.STGAPI.TaskManager.CreateNewTask(task, true);
				}

				GlobalTabCreator.Instance.OpenOrgTasksTab();
				TasksOrgWideTab tab = Find<TasksOrgWideTab>(form, t => true);
				Assert.NotNull(tab);
				Find<Button>(tab, b => b.Text == "Get").PerformClick();
				DataGridView grid = Find<DataGridView>(tab, g => true);
				DataRowView[] mine = grid.Rows.Cast<DataGridViewRow>().Select(r => (DataRowView)r.DataBoundItem)
					.Where(r => r["ProjectId"].ToString() == project.ToString()).ToArray();
				Assert.Equal(2, mine.Length);

				// Change the first one's status through the tab's Change Status button and its dialog.
				int index = grid.Rows.Cast<DataGridViewRow>().First(r => ((DataRowView)r.DataBoundItem).Row == mine[0].Row).Index;
				int taskID = (int)mine[0]["TaskID"];
				grid.ClearSelection();
				grid.Rows[index].Selected = true;
				Timer answer = new Timer { Interval = 200 };
				answer.Tick += delegate
				{
					Form dialog = Application.OpenForms.OfType<ChangeTaskStatus>().FirstOrDefault();
					if (dialog == null)
						return;
					answer.Stop();
					ComboBox status = Find<ComboBox>(dialog, c => true);
					status.SelectedItem = eTaskStatus.Completed;
					Find<TextBox>(dialog, t => t.Multiline).Text = "done by the test";
					Find<Button>(dialog, b => b.Text == "OK").PerformClick();
				};
				answer.Start();
				Find<Button>(tab, b => b.Text == "Change Status").PerformClick();

				ITaskFilter filter = (ITaskFilter)(object)StaticUtils.STGAPI.CreateFilter(SurveyToGo.ClientInterface.Base.eFilterType.eftTaskFilter);
				filter.ExtRefNums = new[] { project.ToString() };
				DataTable stored = StaticUtils.STGAPI.TaskManager.GetTasksDataTable(filter);
				Assert.Equal((int)eTaskStatus.Completed, Convert.ToInt32(stored.Select("TaskID = " + taskID)[0]["Status"]));
				Assert.Equal((int)eTaskStatus.New, Convert.ToInt32(stored.Select("TaskID <> " + taskID)[0]["Status"]));
			}
			finally
			{
				form.Close();
			}
		}
	}
}
