using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SurveyToGo.ServerClientEnums;
using SurveyToGo.Storing;
using SurveyToGo.Storing.WebService;
using SurveyToGo.UserDefinedFields;
using SurveyToGo.UserDefinedFields.GUI;
using SurveyToGo.WebServices;
using Xunit;
using DBMainWire = SurveyToGo.WebServices.Services.DBMain;

namespace SurveyToGo.Tests
{
	/// <summary>
	/// 044's user-defined field manager (UDFMgrControl with its ListViewUDFs and UDFForm) against the
	/// server stand-in (started by ServerFixture), reached through the designer's server store (039).
	/// </summary>
	[Collection("WinForms")]
	public class UDFGuiTests : IClassFixture<ServerFixture>, IDisposable
	{
		private readonly ServerFixture mServer;
		private readonly Timer mDialogs = new Timer();
		private readonly List<string> mMessages = new List<string>();
		private Action<UDFForm> mAnswer;

		/// <summary>
		/// Answers the dialogs that the control opens: the field dialog through mAnswer, any other
		/// (a message) is noted in mMessages and closed.
		/// </summary>
		public UDFGuiTests(ServerFixture inServer)
		{
			mServer = inServer;
			mDialogs.Interval = 100;
			mDialogs.Tick += delegate
			{
				foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToArray())
				{
					if (dialog is UDFForm && mAnswer != null)
						mAnswer((UDFForm)dialog);
					else if (!(dialog is UDFForm))
					{
						mMessages.Add(string.Join(" ", All(dialog).Select(c => c.Text)));
						dialog.Close();
					}
				}
			};
			mDialogs.Start();
		}

		public void Dispose()
		{
			mDialogs.Stop();
			mDialogs.Dispose();
		}

		private static void Pump()
		{
			for (int i = 0; i < 5; i++)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(20);
			}
		}

		private static IEnumerable<Control> All(Control inRoot)
		{
			yield return inRoot;
			foreach (Control child in inRoot.Controls)
				foreach (Control c in All(child))
					yield return c;
		}

		/// <summary>Signs the DBMain helper in and opens the server store, as the designer does.</summary>
		private WSStore OpenStore()
		{
			DBMain.BaseInit(new STDLocalWSKeeper(), new STDLocalSettings(false, false, mServer.URLBase, null, null, null, null, true, 0, false, null, null, null));
			DBMain.Init(new DBMainWire.UserInfo(mServer.Organization, mServer.UserName, mServer.Password, ""), DBMainWire.eAuthClientType.Login, "UDFGuiTests", "UDFGuiTests");
			DBMainWire.User user;
			Assert.True(DBMain.Service.Login(out user));
			return new WSStore(new DBMain(), new Assigner());
		}

		/// <summary>A new folder with a survey in it, stored on the server.</summary>
		private ISurveyStoreSurvey NewSurvey(WSStore inStore, out ISurveyStoreFolder outFolder)
		{
			outFolder = inStore.CreateNewFolder("UDF " + Guid.NewGuid().ToString("N"));
			Guid surveyID = Guid.NewGuid();
			DataSet survey = new DataSet("SurveyToGo");
			DataTable surveys = survey.Tables.Add("Surveys");
			surveys.Columns.Add("SurveyID", typeof(Guid));
			surveys.Columns.Add("SurveyName", typeof(string));
			surveys.Rows.Add(surveyID, "Shelf check");
			DBMainWire.SurveyServerDataWire serverData;
			Assert.True(DBMain.Service.AddSurvey(outFolder.ID, surveyID, survey, out serverData));
			return new WSStore(new DBMain(), new Assigner()).GetSurveyByID(surveyID);
		}

		private static UDFDescriptor Field(UDFDescriptor inDesc, string inName, eUDFValueType inValueType)
		{
			inDesc.Name = inName;
			inDesc.FieldType = eUDFFieldType.Question;
			inDesc.ValueType = inValueType;
			inDesc.Nullable = true;
			return inDesc;
		}

		private static UDFDescriptor FolderField(int inFolderID, string inName)
		{
			DBMainWire.UDFWireDescriptor wire = new DBMainWire.UDFWireDescriptor();
			wire.Scope = (byte)eUDFScope.Folder;
			wire.ObjectID = inFolderID.ToString();
			return Field(UDFDescriptor.FromWireFormat(wire), inName, eUDFValueType.String);
		}

		/// <summary>Presses a button of the control's toolbar, found by its tool tip.</summary>
		private void PressToolBar(UDFMgrControl inControl, string inToolTip)
		{
			mMessages.Clear();
			ToolBar toolBar = All(inControl).OfType<ToolBar>().Single();
			Assert.True(toolBar.Enabled);
			ToolBarButton button = toolBar.Buttons.Cast<ToolBarButton>().Single(b => b.ToolTipText == inToolTip);
			typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(toolBar, new object[] { new ToolBarButtonClickEventArgs(button) });
			Pump();
		}

		/// <summary>
		/// Presses Add and fills the field dialog that opens as a user would, then accepts it (or
		/// cancels it). Returns the messages shown meanwhile.
		/// </summary>
		private List<string> AddThroughForm(UDFMgrControl inControl, string inName, eUDFFieldType inFieldType, eUDFValueType inValueType, bool inNullable, bool inAccept)
		{
			int forms = 0;
			mAnswer = delegate (UDFForm inForm)
			{
				forms++;
				List<Control> controls = All(inForm).ToList();
				controls.OfType<TextBox>().Single(c => c.Name == "txtName").Text = inName;
				controls.OfType<ComboBox>().Single(c => c.Name == "cmbFieldType").SelectedItem = inFieldType;
				controls.OfType<ComboBox>().Single(c => c.Name == "cmbValueType").SelectedItem = inValueType;
				controls.OfType<CheckBox>().Single(c => c.Name == "chkNullable").Checked = inNullable;
				controls.OfType<Button>().Single(b => b.Text == (inAccept ? "OK" : "Cancel")).PerformClick();
			};
			PressToolBar(inControl, "Add");
			mAnswer = null;
			Assert.Equal(1, forms);
			return new List<string>(mMessages);
		}

		/// <summary>Shows the control in a form and waits until its list has loaded.</summary>
		private void Load(Form inHost, UDFMgrControl inControl, ISurveyStoreFolder inFolder, ISurveyStoreSurvey inSurvey)
		{
			ListViewUDFs list = All(inControl).OfType<ListViewUDFs>().Single();
			bool ready = false;
			list.Ready += delegate { ready = true; };
			inHost.Show();
			Pump();
			Assert.False(All(inControl).OfType<ToolBar>().Single().Enabled);
			inControl.AsyncInit(inFolder, inSurvey, -1, -1m);
			for (int i = 0; i < 100 && !ready && mMessages.Count == 0; i++)
				Pump();
			Assert.Empty(mMessages);
			Assert.True(ready);
		}

		private static string[] Names(ListView inList)
		{
			return inList.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
		}

		private static string[] Row(ListViewItem inItem)
		{
			return inItem.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
		}

		[Fact]
		public void SurveyFieldsAreListedAddedThroughTheFormAndRemoved()
		{
			WSStore store = OpenStore();
			ISurveyStoreFolder folder;
			ISurveyStoreSurvey survey = NewSurvey(store, out folder);
			UDFManager manager = new UDFManager(null);
			UDFDescriptor price = Field(UDFDescriptor.CreateSurveyDescriptor(survey.ID), "Shelf price", eUDFValueType.Decimal);
			manager.SetUDF(new UDFDescriptor[] { price, FolderField(folder.ID, "Aisle") });

			using (Form host = new Form())
			{
				UDFMgrControl control = new UDFMgrControl();
				control.Dock = DockStyle.Fill;
				host.Controls.Add(control);
				Load(host, control, null, survey);
				ListViewUDFs list = All(control).OfType<ListViewUDFs>().Single();

				// The survey's own field and the field of its folder, without values, sorted by name.
				Assert.Equal(new[] { "Aisle", "Shelf price" }, Names(list));
				Assert.Equal(new[] { "Shelf price", "Question", "Decimal", "True", "Survey", "[no value]" }, Row(list.Items[1]));
				Assert.Equal("Folder", list.Items[0].SubItems[4].Text);
				Assert.False(list.Columns.Cast<ColumnHeader>().Any(c => c.Text == "Value"));

				// Cancelled: nothing is added.
				Assert.Empty(AddThroughForm(control, "Dropped", eUDFFieldType.Question, eUDFValueType.Integer, false, false));
				Assert.Equal(2, list.Items.Count);

				// Accepted: saved on the server and listed.
				Assert.Empty(AddThroughForm(control, " Facings ", eUDFFieldType.Instance, eUDFValueType.Integer, false, true));
				Assert.Equal(new[] { "Aisle", "Facings", "Shelf price" }, Names(list));
				UDFDescriptor facings = ((UDFListItem)list.Items[1]).Descriptor;
				Assert.True(facings.ID > 0);
				Assert.Equal(new[] { "Facings", "Instance", "Integer", "False", "Survey", "[no value]" }, Row(list.Items[1]));
				UDFDescriptor stored = manager.GetDescriptors(true, true, survey.ID, folder.ID).Single(d => d.ID == facings.ID);
				Assert.Equal("Facings", stored.Name);
				Assert.Equal(eUDFFieldType.Instance, stored.FieldType);
				Assert.Equal(eUDFValueType.Integer, stored.ValueType);
				Assert.False(stored.Nullable);
				Assert.Equal(eUDFScope.Survey, stored.Scope);
				Assert.Equal(survey.ID.ToString(), stored.WireFormat.ObjectID);

				// A second field of that name is refused by the server: a message is shown, and the
				// list and the server stay as they were.
				Assert.Single(AddThroughForm(control, "FACINGS", eUDFFieldType.Instance, eUDFValueType.String, true, true));
				Assert.Equal(3, list.Items.Count);
				Assert.Equal(3, manager.GetDescriptors(true, true, survey.ID, folder.ID).Length);

				// Nothing selected: Delete does nothing.
				PressToolBar(control, "Delete");
				Assert.Empty(mMessages);
				Assert.Equal(3, list.Items.Count);

				// The selected field is removed from the server and from the list.
				list.Items[2].Selected = true;
				Pump();
				PressToolBar(control, "Delete");
				Assert.Empty(mMessages);
				Assert.Equal(new[] { "Aisle", "Facings" }, Names(list));
				Assert.Equal(new[] { "Aisle", "Facings" }, manager.GetDescriptors(true, true, survey.ID, folder.ID).Select(d => d.Name).ToArray());
			}
		}

		[Fact]
		public void FolderFieldsAreListedAndAddedToTheFolder()
		{
			WSStore store = OpenStore();
			ISurveyStoreFolder folder;
			ISurveyStoreSurvey survey = NewSurvey(store, out folder);
			UDFManager manager = new UDFManager(null);
			manager.SetUDF(new UDFDescriptor[] { Field(UDFDescriptor.CreateSurveyDescriptor(survey.ID), "Shelf price", eUDFValueType.Decimal), FolderField(folder.ID, "Aisle") });

			using (Form host = new Form())
			{
				UDFMgrControl control = new UDFMgrControl();
				control.Dock = DockStyle.Fill;
				host.Controls.Add(control);
				Load(host, control, folder, null);
				ListViewUDFs list = All(control).OfType<ListViewUDFs>().Single();

				// The folder's view has the folder's field, not the survey's.
				Assert.Equal(new[] { "Aisle" }, Names(list));

				Assert.Empty(AddThroughForm(control, "Region", eUDFFieldType.Question, eUDFValueType.Boolean, true, true));
				Assert.Equal(new[] { "Aisle", "Region" }, Names(list));
				Assert.Equal(new[] { "Region", "Question", "Boolean", "True", "Folder", "[no value]" }, Row(list.Items[1]));

				// Every survey of the folder sees it.
				Assert.Equal(new[] { "Shelf price", "Aisle", "Region" }, manager.GetDescriptors(true, true, survey.ID, folder.ID).Select(d => d.Name).ToArray());
				Assert.Equal(new[] { "Aisle", "Region" }, manager.GetDescriptors(true, true, Guid.Empty, folder.ID).Select(d => d.Name).ToArray());
			}
		}

		/// <summary>
		/// A question's field value cleared with Set Null: the input is emptied, Commit is offered,
		/// and committing leaves the question without a value on the server.
		/// </summary>
		[Fact]
		public void SetNullClearsAQuestionsValueAndOffersCommit()
		{
			WSStore store = OpenStore();
			ISurveyStoreFolder folder;
			ISurveyStoreSurvey survey = NewSurvey(store, out folder);
			UDFManager manager = new UDFManager(null);
			manager.SetUDF(new UDFDescriptor[] { Field(UDFDescriptor.CreateSurveyDescriptor(survey.ID), "Shelf label", eUDFValueType.String) });
			UDFObjectSet set = manager.GetSetForSurvey(survey.ID, folder.ID);
			set.GetQuestionValues(7).AddNew("Shelf label").SetValue("Top shelf");
			set.Set();

			using (Form host = new Form())
			{
				UDFMgrControl control = new UDFMgrControl();
				control.Dock = DockStyle.Fill;
				host.Controls.Add(control);
				ListViewUDFs list = All(control).OfType<ListViewUDFs>().Single();
				bool ready = false;
				list.Ready += delegate { ready = true; };
				host.Show();
				Pump();
				control.AsyncInit(null, survey, 7, -1m);
				for (int i = 0; i < 100 && !ready && mMessages.Count == 0; i++)
					Pump();
				Assert.Empty(mMessages);
				Assert.True(ready);

				list.Items[0].Selected = true;
				Pump();
				TextBox text = All(control).OfType<TextBox>().Single(t => t.Name == "mValTextBox");
				Button commit = All(control).OfType<Button>().Single(b => b.Name == "buttonCommit");
				Assert.Equal("Top shelf", text.Text);
				Assert.False(commit.Enabled);

				All(control).OfType<Button>().Single(b => b.Name == "buttonSetNull").PerformClick();
				Pump();
				Assert.Equal(string.Empty, text.Text);
				Assert.True(commit.Enabled);

				commit.PerformClick();
				for (int i = 0; i < 20 && mMessages.Count == 0; i++)
					Pump();
				Assert.Equal(new[] { "Shelf label" }, Names(list));
				UDFValue stored = manager.GetSetForSurvey(survey.ID, folder.ID).GetQuestionValues(7)["Shelf label"];
				Assert.True(stored == null || stored.Null);
			}
		}
	}
}
