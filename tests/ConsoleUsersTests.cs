/*
 * Checks what the console tree lists under Users and Groups and under Surveyors, and that the
 * toolbar's New button makes a user. Each test logs in through Start, creates users on the server
 * through StaticUtils.STGAPI.UserManager, and then expands tree nodes to read the names the
 * console shows. A user tied to a client must stay out of the organisation's list. A user marked
 * as a surveyor after creation must appear under Surveyors. The New-button test answers the dialog
 * it opens through Designer.Answering and checks that exactly that one dialog was shown.
 */
using System.Linq;
using System.Windows.Forms;
using ALVATRA;
using EVVAVEL.OperatorConsole;
using EVVAVEL.OperatorConsole.UI;
using SurveyToGo.ClientInterface.Security;
using Xunit;

namespace SurveyToGo.Tests
{
	/// <summary>The console's users and assigning, as its Program starts it, against the server stand-ins.</summary>
	public class ConsoleUsersTests : IClassFixture<ServerFixture>
	{
		/// <summary>
		/// One instance is shared by all tests of the class, so every test works in the same
		/// organization.
		/// </summary>
		private readonly ServerFixture mServer;

		public ConsoleUsersTests(ServerFixture inServer)
		{
			mServer = inServer;
		}

		/// <summary>
		/// Follows the console's own start-up: the provider is filled from the fixture, then
		/// Program.Login, Show, and DoEvents so the shown form handles its first messages.
		/// </summary>
		private OCMainForm Start()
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
			Application.DoEvents();
			return form;
		}

		[Fact]
		public void UsersAndGroupsListsTheOrganisationsUsersNotAClientsUsers()
		{
			OCMainForm form = Start();
			try
			{
				string errors;
				// The first user has no client and the external reference X-1. The second names a
				// client, so the organisation's list must leave it out.
				IUser added = StaticUtils.STGAPI.UserManager.AddUser("users-test-surveyor", "pw", string.Empty, "X-1", true, out errors);
				Assert.NotNull(added);
				Assert.NotNull(StaticUtils.STGAPI.UserManager.AddUser("users-test-client-user", "pw", "some-client", string.Empty, false, out errors));
				OrganizationNode root = (OrganizationNode)form.Tree.RootNode;
				root.Expand();
				UsersAndGroupMainNode usersAndGroups = root.Nodes.OfType<UsersAndGroupMainNode>().Single();
				usersAndGroups.Expand();
				UserMainNode users = usersAndGroups.Nodes.OfType<UserMainNode>().Single();
				users.Expand();
				// Only UserNode children are read, so other node kinds under Users are ignored.
				string[] names = users.Nodes.OfType<UserNode>().Select(n => n.Text).ToArray();
				Assert.Contains(mServer.UserName, names);
				Assert.Contains("users-test-surveyor", names);
				Assert.DoesNotContain("users-test-client-user", names);
				// The external reference is read through the node's GetIUser, so the node must
				// carry the server's user data and not only its name.
				Assert.Equal("X-1", users.Nodes.OfType<UserNode>().Single(n => n.Text == "users-test-surveyor").GetIUser.ExtRefID);
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void SurveyorsListsTheUsersMarkedAsSurveyors()
		{
			OCMainForm form = Start();
			try
			{
				string errors;
				// The user is created with the flag off and then marked as a surveyor by a
				// separate update, so the list must reflect a change made after creation.
				IUser user = StaticUtils.STGAPI.UserManager.AddUser("users-test-later-surveyor", "pw", string.Empty, string.Empty, false, out errors);
				Assert.True(StaticUtils.STGAPI.UserManager.UpdateUserIsSurveyor(user.ID, user.ExtRefNum, true));
				OrganizationNode root = (OrganizationNode)form.Tree.RootNode;
				root.Expand();
				SurveyorsMainNode surveyors = root.Nodes.OfType<SurveyorsMainNode>().Single();
				surveyors.Expand();
				string[] names = surveyors.Nodes.OfType<UserNode>().Select(n => n.Text).ToArray();
				Assert.Contains("users-test-later-surveyor", names);
				// The logged-in administrator is never marked as a surveyor here, so the name must
				// be absent.
				Assert.DoesNotContain(mServer.UserName, names);
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void TheNewButtonWithUsersSelectedMakesAUser()
		{
			OCMainForm form = Start();
			try
			{
				OrganizationNode root = (OrganizationNode)form.Tree.RootNode;
				root.Expand();
				UsersAndGroupMainNode usersAndGroups = root.Nodes.OfType<UsersAndGroupMainNode>().Single();
				usersAndGroups.Expand();
				UserMainNode users = usersAndGroups.Nodes.OfType<UserMainNode>().Single();
				// The New button's text follows the selected node. Single with StartsWith("New")
				// requires exactly one such item on the form's one ToolStrip.
				form.Tree.SelectedNode = users;
				ToolStripItem newButton = form.Controls.OfType<ToolStrip>().Single().Items.Cast<ToolStripItem>().Single(i => i.Text.StartsWith("New"));
				Assert.Equal("New User", newButton.Text);

				// The button opens the new user dialog, as the node's own menu does; its user is listed once made.
				System.Collections.Generic.List<string> seen = Designer.Answering(newButton.PerformClick, dialog =>
				{
					// Find with true also searches nested containers, so the fields are reached by
					// their control names wherever they sit in the dialog.
					dialog.Controls.Find("txtName", true).Single().Text = "users-test-new-button";
					dialog.Controls.Find("txtPassword", true).Single().Text = "pw";
					dialog.Controls.Find("txtConfirm", true).Single().Text = "pw";
					Button ok = (Button)dialog.Controls.Find("btnOK", true).Single();
					// BeginInvoke queues the OK click on the dialog's message loop, so the click
					// runs after this callback returns rather than inside it.
					dialog.BeginInvoke((System.Action)ok.PerformClick);
					return true;
				});
				// Each dialog shown is recorded as its type name and caption. Exactly one, the
				// new-user dialog, may appear, so any error message would fail here.
				Assert.Equal(new[] { "NewUserDlg: New User" }, seen);
				// The users node is fetched again from its parent before expanding, so the check
				// reads what the tree holds after the dialog closed.
				users = usersAndGroups.Nodes.OfType<UserMainNode>().Single();
				users.Expand();
				Assert.Contains("users-test-new-button", users.Nodes.OfType<UserNode>().Select(n => n.Text));
			}
			finally
			{
				form.Close();
			}
		}
	}
}
