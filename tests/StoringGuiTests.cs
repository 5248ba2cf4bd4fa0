using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SurveyToGo.Logic;
using SurveyToGo.Storing;
using SurveyToGo.Storing.FileSystem;
using SurveyToGo.Storing.GUI;
using Xunit;

namespace SurveyToGo.Tests
{
	/// <summary>
	/// 038's storing browser (StoringControl in OpenSurveyDlg, with NewFolderDlg) over the local file
	/// store (037) in a temporary folder, driven as a user drives it: items are selected, the OK
	/// button and the context menu are pressed, and the dialogs that open are answered.
	/// </summary>
	[Collection("WinForms")]
	public class StoringGuiTests : IDisposable
	{
		private readonly string mRoot;
		private readonly Timer mDialogs = new Timer();
		private readonly Stopwatch mClock = Stopwatch.StartNew();
		private readonly List<string> mMessages = new List<string>();
		private readonly List<string> mPrefilled = new List<string>();
		private readonly Queue<string[]> mFolderAnswers = new Queue<string[]>();
		private readonly HashSet<Form> mAnswered = new HashSet<Form>();

		/// <summary>
		/// Answers the dialogs that the browser opens: a NewFolderDlg gets the next name and
		/// description of mFolderAnswers, any other dialog (a message) is noted and closed. After a
		/// minute everything is closed, so a stuck test fails instead of hanging.
		/// </summary>
		public StoringGuiTests()
		{
			mRoot = Path.Combine(Path.GetTempPath(), "storinggui-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(mRoot);
			mDialogs.Interval = 100;
			mDialogs.Tick += delegate
			{
				foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToArray())
				{
					if (mClock.Elapsed.TotalSeconds > 60)
					{
						mMessages.Add("timeout: " + dialog.Text);
						dialog.Close();
					}
					else if (dialog is NewFolderDlg)
					{
						if (mAnswered.Add(dialog))
							AnswerNewFolder((NewFolderDlg)dialog);
					}
					else if (!(dialog is OpenSurveyDlg))
					{
						mMessages.Add(string.Join(" ", All(dialog).Select(c => c.Text).Where(t => t != "")));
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
			try { Directory.Delete(mRoot, true); } catch { }
		}

		private static IEnumerable<Control> All(Control inRoot)
		{
			yield return inRoot;
			foreach (Control child in inRoot.Controls)
				foreach (Control c in All(child))
					yield return c;
		}

		/// <summary>Types the next name and description into the dialog and presses OK.</summary>
		private void AnswerNewFolder(NewFolderDlg inDialog)
		{
			mPrefilled.Add(inDialog.CategoryName + "|" + inDialog.CategoryDescription);
			string[] answer = mFolderAnswers.Dequeue();
			TextBox[] boxes = All(inDialog).OfType<TextBox>().ToArray();
			boxes.Single(b => b.Name == "textBoxName").Text = answer[0];
			boxes.Single(b => b.Name == "textBoxDescription").Text = answer[1];
			((Button)inDialog.AcceptButton).PerformClick();
		}

		/// <summary>A survey saved in the folder as the designer saves it (see FileSystemStoreTests).</summary>
		private static ISurveyStoreSurvey SaveNewSurvey(ISurveyStoreFolder inFolder, string inName)
		{
			ISurveyStoreSurvey stored = inFolder.CreateNewSurvey(inName);
			Survey survey = new Survey();
			survey.ID = stored.ID;
			survey.mName = stored.Name;
			survey.mDescription = inName + " questions";
			stored.SurveyData = survey;
			return stored;
		}

		private static void Choose(ListView inList, string inText)
		{
			foreach (ListViewItem item in inList.SelectedItems.Cast<ListViewItem>().ToArray())
				item.Selected = false;
			ListViewItem chosen = inList.Items.Cast<ListViewItem>().Single(i => i.Text == inText);
			chosen.Focused = true;
			chosen.Selected = true;
		}

		private static string[] Texts(ListView inList)
		{
			return inList.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t).ToArray();
		}

		/// <summary>
		/// Runs the open dialog over the store at mRoot; inUser does the user's part once the
		/// browser has loaded. An exception in inUser closes the dialog and is thrown here.
		/// </summary>
		private DialogResult RunOpenDialog(OpenSurveyDlg inDialog, Action<StoringControl, ListView> inUser)
		{
			StoringControl browser = inDialog.Controls.OfType<StoringControl>().Single();
			browser.SetStore(new FSStore(mRoot));
			browser.UseWebService = false;
			ListView list = browser.Controls.OfType<ListViewStoring>().Single();
			Exception failure = null;
			browser.Ready += delegate
			{
				try
				{
					inUser(browser, list);
				}
				catch (Exception e)
				{
					failure = e;
					inDialog.DialogResult = DialogResult.Abort;
				}
			};
			DialogResult result = inDialog.ShowDialog();
			if (failure != null)
				throw new Exception("user steps failed", failure);
			return result;
		}

		[Fact]
		public void BrowserListsFoldersCreatesOneAndOpensTheChosenSurvey()
		{
			FSStore store = new FSStore(mRoot);
			ISurveyStoreFolder field = store.CreateNewFolder("Field");
			store.CreateNewFolder("Archive");
			ISurveyStoreSurvey storeVisit = SaveNewSurvey(field, "Store visit");
			SaveNewSurvey(field, "Home visit");
			// The first name is taken: the browser says so and asks again with what was typed.
			mFolderAnswers.Enqueue(new string[] { "Field", "Taken" });
			mFolderAnswers.Enqueue(new string[] { "Reports", "Monthly figures" });

			using (OpenSurveyDlg dialog = new OpenSurveyDlg())
			{
				DialogResult result = RunOpenDialog(dialog, delegate(StoringControl browser, ListView list)
				{
					Assert.Equal(new string[] { "Archive", "Field" }, Texts(list));
					Assert.All(list.Items.Cast<ListViewItem>(), i => Assert.IsType<FolderItem>(i));

					// Right click, New Folder.
					list.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "&New Folder").PerformClick();
					Assert.Equal(new string[] { "|", "Field|Taken" }, mPrefilled.ToArray());
					Assert.Equal(new string[] { "Archive", "Field", "Reports" }, Texts(list));
					Assert.Equal("Reports", list.SelectedItems.Cast<ListViewItem>().Single().Text);
					Assert.Equal("Monthly figures", list.SelectedItems[0].SubItems[1].Text);

					// Open the Field folder, then its survey.
					Choose(list, "Field");
					browser.ButtonOk.PerformClick();
					Assert.Equal(new string[] { "Home visit", "Store visit" }, Texts(list));
					Assert.All(list.Items.Cast<ListViewItem>(), i => Assert.IsType<SurveyItem>(i));
					ListViewItem chosen = list.Items.Cast<ListViewItem>().Single(i => i.Text == "Store visit");
					Assert.Equal("Store visit questions", chosen.SubItems[1].Text);
					Assert.Equal("0", chosen.SubItems[2].Text);

					Choose(list, "Store visit");
					Assert.Equal("Store visit", All(dialog).OfType<SurveySummaryPanelSmall>().Single().SurveyName);
					Assert.Equal("Open", browser.ButtonOk.Text);
					browser.ButtonOk.PerformClick();
				});

				// The refused name's message box ("Invalid Name"; Mono draws its text, so only the
				// caption and button are read here).
				Assert.StartsWith("Invalid Name", Assert.Single(mMessages));
				Assert.Equal(DialogResult.OK, result);
				Assert.Equal(storeVisit.ID, dialog.SelectedSurvey.ID);
				Assert.Equal("Store visit", dialog.SelectedSurvey.Name);
			}

			// The new folder is on disk, with its description, for the next store opened there.
			Assert.True(Directory.Exists(Path.Combine(mRoot, "Reports")));
			ISurveyStoreFolder reports = new FSStore(mRoot).Folders.Single(f => f.Name == "Reports");
			Assert.Equal("Monthly figures", reports.Description);
		}

		[Fact]
		public void ClientStorageDialogIsCancelled()
		{
			ISurveyStoreFolder field = new FSStore(mRoot).CreateNewFolder("Field");
			SaveNewSurvey(field, "Store visit");

			using (OpenSurveyDlg dialog = new OpenSurveyDlg(true))
			{
				DialogResult result = RunOpenDialog(dialog, delegate(StoringControl browser, ListView list)
				{
					Choose(list, "Field");
					browser.ButtonOk.PerformClick();
					Choose(list, "Store visit");
					All(browser).OfType<Button>().Single(b => b.Text == "Cancel").PerformClick();
				});

				Assert.Equal(DialogResult.Cancel, result);
				Assert.Empty(mMessages);
			}
		}

		[Fact]
		public void NewFolderDialogNeedsAName()
		{
			using (NewFolderDlg dialog = new NewFolderDlg("", "Shelf checks"))
			{
				Button ok = (Button)dialog.AcceptButton;
				TextBox name = All(dialog).OfType<TextBox>().Single(b => b.Name == "textBoxName");
				Assert.False(ok.Enabled);
				name.Text = "  North  ";
				Assert.True(ok.Enabled);
				Assert.Equal("North", dialog.CategoryName);
				Assert.Equal("Shelf checks", dialog.CategoryDescription);
				name.Text = " ";
				Assert.False(ok.Enabled);
			}
		}
	}
}
