/*
 * Integration tests drive the designer's main window against a shared server fixture, the way a
 * user would. The Designer helpers sign in and show a MainForm, pump the message loop, read
 * private fields by reflection, walk control trees, click menu paths and answer modal dialogs from
 * a timer. Each test gets a fresh MainForm and a temporary folder from the constructor, and
 * Dispose removes both. Most tests build a small survey first, then exercise one feature and check
 * both the model and the editors that show it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SurveyToGo.RegistryServices;
using SurveyToGo.Builder;
using SurveyToGo.CodeEditing;
using SurveyToGo.ControlLib;
using SurveyToGo.ExportWizard;
using SurveyToGo.Logic;
using SurveyToGo.Storing.GUI;
using SurveyToGo.SurveyModel;
using SurveyToGo.WebServices;
using Xunit;

namespace SurveyToGo.Tests
{
	/// <summary>
	/// The designer as Program builds it, behind the registration check: the server named by the
	/// registry's ServerUrl, the user signed in through Program.SignIn, then the main window,
	/// driven through its menus, toolbar and panels. Dialogs are answered by a timer as a user
	/// answers them.
	/// </summary>
	public static class Designer
	{
		/// <summary>
		/// Private instance flags. Type.GetField with these flags finds only fields declared on
		/// that exact type, which is why Part walks the base types.
		/// </summary>
		public const BindingFlags kPrivate = BindingFlags.NonPublic | BindingFlags.Instance;

		/// <summary>
		/// The fixture's URL is written to the registry before web services are set up and the user
		/// signs in. A false result from SignIn fails the test before any window exists.
		/// </summary>
		public static MainForm Start(ServerFixture inServer)
		{
			RegServices.SetCommonValue(eCommonRegValNames.ServerUrl, inServer.URLBase);
			Program.InitWebServices();
			Assert.True(Program.SignIn(inServer.Organization, inServer.UserName, inServer.Password));
			MainForm form = new MainForm();
			form.Show();
			// Lets the new window handle its queued load and paint messages before a test touches
			// its controls.
			Pump();
			return form;
		}

		/// <summary>
		/// Five rounds of DoEvents with a 20 ms sleep, about 100 ms in all. This runs queued
		/// messages, timer ticks and BeginInvoke callbacks on the test thread, so layout, focus and
		/// deferred events settle before the next assertion.
		/// </summary>
		public static void Pump()
		{
			for (int i = 0; i < 5; i++)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(20);
			}
		}

		public static T Part<T>(object inOwner, string inName)
		{
			// Starts at the runtime type and climbs BaseType, because private fields of a base
			// class are invisible from the derived type. A derived field hides a base field with
			// the same name. The cast to T throws if the field holds another type.
			for (Type type = inOwner.GetType(); type != null; type = type.BaseType)
			{
				FieldInfo field = type.GetField(inName, kPrivate);
				if (field != null)
					return (T)field.GetValue(inOwner);
			}
			// A renamed or removed field fails loudly here instead of yielding null.
			throw new MissingFieldException(inName);
		}

		/// <summary>
		/// Yields depth-first in pre-order: each child, then all of its descendants, but never
		/// inControl itself. It is lazy, so each test walks the tree only when asked.
		/// </summary>
		public static IEnumerable<Control> All(Control inControl)
		{
			foreach (Control child in inControl.Controls)
			{
				yield return child;
				foreach (Control grandChild in All(child))
					yield return grandChild;
			}
		}

		/// <summary>Clicks a menu command by its path of texts (ampersands left out).</summary>
		public static void Click(MainForm inForm, params string[] inPath)
		{
			// Matches from the top-level menu down. For example, ("File", "Save Survey") finds
			// "&File", then "&Save Survey" in its drop-down. Single throws if a label is missing
			// or appears twice, and OfType skips separators and other non-menu items.
			ToolStripItemCollection items = inForm.MainMenuStrip.Items;
			ToolStripMenuItem item = null;
			foreach (string text in inPath)
			{
				item = items.OfType<ToolStripMenuItem>().Single(i => i.Text.Replace("&", "") == text);
				items = item.DropDownItems;
			}
			// Only the last item's Enabled state is checked. An empty path leaves item null, so
			// the call fails.
			Assert.True(item.Enabled, inPath.Last() + " is disabled");
			item.PerformClick();
			Pump();
		}

		public static MainFormControl NewSurvey(MainForm inForm)
		{
			Click(inForm, "File", "New Survey");
			// Reads whatever the form reports as active after the click. The tests rely on that
			// being the survey just created.
			return inForm.ActiveSurveyControl;
		}

		/// <summary>
		/// Runs inAct while a timer hands each modal dialog to inAnswer (which closes it); returns
		/// the dialogs' texts in the order they came.
		/// </summary>
		public static List<string> Answering(Action inAct, Func<Form, bool> inAnswer)
		{
			// seen records each handled dialog in order. done keeps a dialog that was already
			// answered, but is still closing, from being offered to inAnswer again.
			List<string> seen = new List<string>();
			HashSet<Form> done = new HashSet<Form>();
			// A WinForms timer ticks on the UI thread whenever messages are pumped. That includes
			// the message loop of a modal dialog that inAct opens and blocks on, which is how the
			// dialog gets answered. Disposing the timer stops it once inAct returns.
			using (Timer user = new Timer())
			{
				user.Interval = 100;
				DateTime started = DateTime.Now;
				user.Tick += delegate
				{
					// ToArray takes a snapshot, because closing a dialog inside inAnswer changes
					// Application.OpenForms during the loop.
					foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !done.Contains(f)).ToArray())
					{
						// After 60 seconds a dialog is recorded without being offered to inAnswer.
						// Before that, a false answer leaves it to the next tick, 100 ms later.
						if ((DateTime.Now - started).TotalSeconds > 60 || inAnswer(dialog))
						{
							done.Add(dialog);
							// When the dialog's own type declares a private msgbox_text field, its
							// value is recorded instead of the window title. Entries look like
							// "MessageBoxForm: Please select the language from the list".
							FieldInfo text = dialog.GetType().GetField("msgbox_text", kPrivate);
							seen.Add(dialog.GetType().Name + ": " + (text != null ? text.GetValue(dialog) : dialog.Text));
						}
					}
				};
				user.Start();
				inAct();
			}
			return seen;
		}

		/// <summary>Saves the survey to the server store through the save dialog, under inName.</summary>
		public static void SaveToServer(MainForm inForm, string inName)
		{
			// Every modal dialog raised during the save must hold exactly one StoringControl.
			// Returning false until IsReady lets later ticks retry until the store has loaded.
			Answering(() => Click(inForm, "File", "Save Survey"), dialog =>
			{
				StoringControl storing = All(dialog).OfType<StoringControl>().Single();
				if (!storing.IsReady)
					return false;
				Part<ComboBox>(storing, "comboSurveyName").Text = inName;
				storing.ButtonOk.PerformClick();
				return true;
			});
		}
	}

	/// <summary>
	/// xUnit runs tests in one named collection one after another, so only one designer window runs
	/// at a time. IClassFixture shares a single ServerFixture across this class, while the
	/// constructor runs once per test.
	/// </summary>
	[Collection("WinForms")]
	public class DesignerTests : IClassFixture<ServerFixture>, IDisposable
	{
		private readonly ServerFixture mServer;
		private readonly MainForm mForm;
		/// <summary>
		/// The Guid in "N" format gives each test instance its own folder, so parallel or repeated
		/// runs never share files.
		/// </summary>
		private readonly string mFolder = Path.Combine(Path.GetTempPath(), "stg-designer-" + Guid.NewGuid().ToString("N"));

		public DesignerTests(ServerFixture inServer)
		{
			mServer = inServer;
			mForm = Designer.Start(inServer);
			Directory.CreateDirectory(mFolder);
		}

		public void Dispose()
		{
			mForm.Dispose();
			// Recursive delete also removes any survey files a test saved.
			Directory.Delete(mFolder, true);
		}

		/// <summary>A survey with a chapter "Shelf" holding a question with two answers.</summary>
		private MainFormControl NewSurveyWithAChapter()
		{
			// Order matters: a survey must exist before Add Chapter, and the chapter before the
			// NavBar's new-question button.
			MainFormControl control = Designer.NewSurvey(mForm);
			Designer.Click(mForm, "Survey", "Add Chapter");
			Designer.Part<Button>(control.NavBar, "btnNewQuestion").PerformClick();
			Question question = control.SurveyEngine.CurrQuestion;
			question.mText = "Which brand?";
			foreach (string text in new[] { "Acme", "Brava" })
			{
				// With AddNew adding to the list, the two answers get ID 1 and Index 0, then ID 2
				// and Index 1.
				Answer answer = question.Answers.AddNew();
				answer.ID = question.Answers.Count;
				answer.Index = question.Answers.Count - 1;
				answer.Text = text;
			}
			// The answers were set on the model directly rather than through the editor, so the
			// engine is told about the change here.
			control.SurveyEngine.DoAnswersChanged(question);
			Chapter chapter = control.SurveyEngine.Survey.RootChapter.Chapters[0];
			// GotoChapter must succeed, and Pump must run, so that ChapterEditControl shows this
			// chapter before its private fields are written.
			Assert.True(control.SurveyEngine.GotoChapter(chapter));
			Designer.Pump();
			Designer.Part<TextBox>(control.ChapterEditControl, "textBoxName").Text = "Shelf";
			Designer.Part<CodeEditor>(control.ChapterEditControl, "cdeEntranceRule").Code = "1 == 1";
			Designer.Part<CodeEditor>(control.ChapterEditControl, "cdeStartScript").Code = "int shelves = 2;";
			return control;
		}

		/// <summary>The reopened survey shows the chapter's name, rule and script in its editor.</summary>
		private static void AssertTheSurveyCameBack(MainFormControl inControl)
		{
			// The model is checked first, then the chapter editor, so both the stored data and
			// what the editor shows are verified.
			Survey survey = inControl.SurveyEngine.Survey;
			Chapter chapter = survey.RootChapter.Chapters[0];
			Assert.Equal("Shelf", chapter.Name);
			Question question = survey.Questions.Cast<Question>().Single();
			Assert.Equal("Which brand?", question.mText);
			Assert.Equal(new[] { "Acme", "Brava" }, question.Answers.Cast<Answer>().Select(a => a.Text));
			Assert.True(inControl.SurveyEngine.GotoChapter(chapter));
			Designer.Pump();
			Assert.Equal("Shelf", Designer.Part<TextBox>(inControl.ChapterEditControl, "textBoxName").Text);
			Assert.Equal("1 == 1", Designer.Part<CodeEditor>(inControl.ChapterEditControl, "cdeEntranceRule").Code);
			Assert.Equal("int shelves = 2;", Designer.Part<CodeEditor>(inControl.ChapterEditControl, "cdeStartScript").Code);
		}

		[Fact]
		public void ANewQuestionShowsItsEditorWhereAnswersAreAdded()
		{
			MainFormControl control = Designer.NewSurvey(mForm);
			Designer.Click(mForm, "Survey", "Add Chapter");
			Designer.Part<Button>(control.NavBar, "btnNewQuestion").PerformClick();
			Designer.Pump();
			Question question = control.SurveyEngine.CurrQuestion;
			QuesEditBase editor = control.QuesEditControl;
			Assert.NotNull(editor);
			Assert.Same(question, editor.Question);
			Assert.True(editor.Visible);

			// No Pump runs before the check, so the question text is expected to update the moment
			// the source text changes.
			Designer.Part<HtmlEditorControl>(editor, "textBoxQuestion").SourceTextBox.Text = "Which brand?";
			Assert.Equal("Which brand?", question.mText);
			// The edit saves the editor's fields, the instruction style among them, as shown: still not bold.
			Assert.False(question.InstructionUseBold);
			int before = question.Answers.Count;
			ComboBox newAnswer = Designer.Part<ComboBox>(editor, "comboBoxNewAnswer");
			newAnswer.Text = "Acme";
			Designer.Part<Button>(editor, "buttonAddAnswer").PerformClick();
			Assert.Equal(before + 1, question.Answers.Count);
			Assert.Contains(Designer.Part<ListView>(editor, "listViewAnswers").Items.Cast<ListViewItem>(), i => i.Text.Contains("Acme"));
			// A successful add also clears the new-answer box.
			Assert.Equal(string.Empty, newAnswer.Text);
		}

		[Fact]
		public void ANewSurveyIsMadeForTheSignedInUser()
		{
			MainFormControl control = Designer.NewSurvey(mForm);
			Survey survey = control.SurveyEngine.Survey;
			Assert.Equal(mServer.UserName, survey.mCreatorName);
			Assert.Equal(DBMain.OrgID, survey.mOrganizationID);
			// OrgID must not be the empty Guid's text, which proves sign-in set a real
			// organization.
			Assert.NotEqual(Guid.Empty.ToString(), DBMain.OrgID);
			Assert.True(control.IsActiveSurvey);
			// The survey's engine shares the main form's clipboard instead of holding its own.
			Assert.Same(mForm.SurveyClipBoard, control.SurveyEngine.SurveyClipBoard);
			// The properties panel shows the new survey.
			Assert.True(control.SurveyProperties.Visible);
			Assert.Equal(mServer.UserName, Designer.Part<TextBox>(control.SurveyProperties, "textBoxCreator").Text);
		}

		[Fact]
		public void TheSurveyTreesMenuCopiesAndPastesAQuestion()
		{
			MainFormControl control = NewSurveyWithAChapter();
			TreeViewSurvey tree = control.TreeViewSurvey;
			TreeNode chapterNode = tree.Nodes[0].Nodes[0].Nodes[0];
			tree.SelectedNode = chapterNode.Nodes[0];
			Designer.Pump();

			ContextMenuStrip menu = tree.ContextMenuStrip;
			menu.Show(tree, 5, 5);
			Designer.Pump();
			ToolStripItem paste = menu.Items.Cast<ToolStripItem>().Single(i => i.Text == "&Paste");
			Assert.False(paste.Enabled);
			menu.Items.Cast<ToolStripItem>().Single(i => i.Text == "&Copy").PerformClick();
			menu.Close();
			// The menu is closed and shown again before Paste is checked, so its state is read on
			// a fresh showing after Copy.
			menu.Show(tree, 5, 5);
			Designer.Pump();
			Assert.True(paste.Enabled);
			paste.PerformClick();
			menu.Close();
			Designer.Pump();

			// The pasted copy comes second and keeps the original's text.
			Assert.Equal(2, control.SurveyEngine.Survey.Questions.Count);
			Assert.Equal("Which brand?", control.SurveyEngine.Survey.Questions[1].mText);
		}

		[Fact]
		public void ASurveyIsSavedToAFileAndOpenedAgainWithItsChapterRuleAndAnswers()
		{
			MainFormControl control = NewSurveyWithAChapter();
			string file = Path.Combine(mFolder, "shelf.xml");
			// SaveSurveyFile reports success as a bool. Opening the same file must then produce a
			// new MainFormControl, not reactivate the old one.
			Assert.True(mForm.SaveSurveyFile(control, file));

			mForm.OpenSurveyFile(file);
			MainFormControl opened = mForm.ActiveSurveyControl;
			Assert.NotSame(control, opened);
			AssertTheSurveyCameBack(opened);
			Assert.Equal("Shelf", ((ChapterNode)opened.TreeViewSurvey.Nodes[0].Nodes[0].Nodes[0]).Chapter.Name);
		}

		[Fact]
		public void ASurveyIsSavedToTheServerStoreAndOpenedAgain()
		{
			MainFormControl control = NewSurveyWithAChapter();
			// A six-hex suffix keeps names unique on a server shared by many runs.
			string name = "Shelf " + Guid.NewGuid().ToString("N").Substring(0, 6);
			Designer.SaveToServer(mForm, name);
			Assert.NotNull(control.SurveyEngine.SurveyStore);
			Guid id = control.SurveyEngine.Survey.ID;
			Assert.Equal(name, control.SurveyEngine.Survey.mName);
			Assert.Equal(name, mForm.Controls.OfType<TabControl>().Single().SelectedTab.Text);
			Assert.Equal(eSurveyMode.Draft, control.SurveyEngine.SurveyStore.SurveyMode);
			Designer.Click(mForm, "File", "Close Survey");

			Designer.Answering(() => Designer.Click(mForm, "File", "Open Survey..."), dialog =>
			{
				StoringControl storing = Designer.All(dialog).OfType<StoringControl>().Single();
				// Keeps returning false until the store has loaded, then picks the saved survey by
				// its ID instead of its name.
				if (!storing.IsReady)
					return false;
				storing.SelectSurveyByID(id);
				storing.ButtonOk.PerformClick();
				return true;
			});
			MainFormControl opened = mForm.ActiveSurveyControl;
			Assert.NotNull(opened);
			Assert.Equal(id, opened.SurveyEngine.Survey.ID);
			AssertTheSurveyCameBack(opened);
		}

		/// <summary>
		/// Close Survey with the focus in a new chapter's name: the first of three, the last of two, then the
		/// only one; the survey left is shown with its title, then none.
		/// </summary>
		[Fact]
		public void ClosingASurveyWithTheFocusInsideItShowsTheOtherOrNone()
		{
			MainFormControl[] surveys = new MainFormControl[3];
			for (int i = 0; i < surveys.Length; i++)
			{
				surveys[i] = Designer.NewSurvey(mForm);
				Designer.Click(mForm, "Survey", "Add Chapter");
			}
			// The middle survey is renamed so its title can be checked in the window caption.
			MainFormControl kept = surveys[1];
			kept.SurveyEngine.Survey.mName = "Shelf";
			kept.SurveyEngine.DoSurveyChanged();
			TabControl tabs = mForm.Controls.OfType<TabControl>().Single();
			// Traced with tabs [s0, s1, s2]: closing index 0 leaves [s1, s2], closing index 1
			// leaves [s1], and closing index 0 leaves none. The kept survey therefore survives
			// until the last round.
			foreach (int shown in new[] { 0, 1, 0 })
			{
				tabs.SelectedIndex = shown;
				Designer.Pump();
				TextBox chapterName = Designer.Part<TextBox>(mForm.ActiveSurveyControl.ChapterEditControl, "textBoxName");
				// The focus sits in an edited chapter name when Close Survey runs.
				chapterName.Focus();
				chapterName.Text = "Shelf";
				Designer.Click(mForm, "File", "Close Survey");
				if (tabs.TabCount > 0)
				{
					Assert.Same(kept, mForm.ActiveSurveyControl);
					Assert.True(kept.Visible);
					Assert.Equal(Program.cProgramName + " - " + kept.Title, mForm.Text);
					// and its dialogs open
					Assert.Single(Designer.Answering(() => Designer.Click(mForm, "Survey", "Languages..."), dialog =>
					{
						dialog.Close();
						return true;
					}));
				}
			}
			Assert.Null(mForm.ActiveSurveyControl);
			Assert.Equal(Program.cProgramName, mForm.Text);
			// With no survey open, the Survey menu is disabled.
			Assert.False(mForm.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "&Survey").Enabled);
		}

		/// <summary>
		/// The info bar's last language entry opens New Language: picking a culture, then the "(Select
		/// Language)" placeholder, and OK asks for a language and adds none.
		/// </summary>
		[Fact]
		public void PickingTheNewLanguagePlaceholderAddsNoLanguage()
		{
			MainFormControl control = Designer.NewSurvey(mForm);
			int languages = control.SurveyEngine.Survey.SurveyLanguages.Count;
			ComboBox infoBarLanguages = Designer.Part<ComboBox>(Designer.Part<SurveyInfoBarControl>(control, "mInfoBar"), "ddlLanguage");
			// Choosing the last entry of the info bar's language list is what opens New Language.
			// Any other dialog is simply closed.
			List<string> seen = Designer.Answering(() => infoBarLanguages.SelectedIndex = infoBarLanguages.Items.Count - 1, dialog =>
			{
				if (!(dialog is NewLanguage))
				{
					dialog.Close();
					return true;
				}
				// The work is posted with BeginInvoke so that the tick handler returns, and
				// NewLanguage is added to done, before OK opens its message box. A later tick then
				// records that message box and closes it.
				dialog.BeginInvoke((Action)delegate
				{
					try
					{
						ComboBox cultures = Designer.Part<ComboBox>(dialog, "ddlLanguages");
						// First throws if no "fr" culture is listed. IndexOf finds the placeholder
						// string among the items.
						cultures.SelectedItem = cultures.Items.OfType<System.Globalization.CultureInfo>().First(c => c.Name == "fr");
						cultures.SelectedIndex = cultures.Items.IndexOf("(Select Language)");
						Designer.Part<Button>(dialog, "btnOK").PerformClick();
					}
					finally
					{
						// Runs even if a lookup throws, so the dialog never stays open.
						dialog.Close();
					}
				});
				return true;
			});
			Assert.Equal(new[] { "NewLanguage: New Language", "MessageBoxForm: Please select the language from the list" }, seen);
			Assert.Equal(languages, control.SurveyEngine.Survey.SurveyLanguages.Count);
		}

		[Fact]
		public void PrintPreviewShowsTheSurvey()
		{
			NewSurveyWithAChapter();
			PrintPreviewDialog preview = null;
			Designer.Answering(() => Designer.Click(mForm, "File", "Print Preview..."), dialog =>
			{
				// Mono previews only through an installed (CUPS) printer and says so in a message.
				if (dialog is PrintPreviewDialog)
					preview = (PrintPreviewDialog)dialog;
				dialog.Close();
				if (preview != null)
					preview.Close();
				return true;
			});
			Assert.NotNull(preview);
			Assert.Equal(1, preview.Document.PrinterSettings.Copies);
		}

		[Fact]
		public void TheTreesStartQuestionInEmulatorStartsTheEmulatorProgram()
		{
			MainFormControl control = NewSurveyWithAChapter();
			TreeViewSurvey tree = control.TreeViewSurvey;
			// Root, survey, chapter, then the chapter's first question.
			tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes[0].Nodes[0];
			Designer.Pump();
			ContextMenuStrip menu = tree.ContextMenuStrip;
			menu.Show(tree, 5, 5);
			Designer.Pump();
			// The emulator is looked for in ..\Emulator\ from the designer's folder; a missing one says so.
			List<string> seen = Designer.Answering(() => menu.Items.Cast<ToolStripItem>().Single(i => i.Text == "Start Question in Emulator").PerformClick(), dialog =>
			{
				dialog.Close();
				return true;
			});
			menu.Close();
			// The proxy singleton's private process field shows whether the emulator was actually
			// launched.
			System.Diagnostics.Process emulator = Designer.Part<System.Diagnostics.Process>(SurveyToGo.Emulator.PCEmulatorProxy.Instance, "pEmulator");
			try
			{
				Assert.Empty(seen);
				Assert.NotNull(emulator);
				Assert.Equal("EmulatorShell.PC.exe", Path.GetFileName(emulator.StartInfo.FileName));
				Assert.False(emulator.HasExited);
			}
			finally
			{
				// Kills the emulator even when an assertion fails, so no process outlives the
				// test.
				SurveyToGo.Emulator.PCEmulatorProxy.Instance.Kill();
			}
		}

		[Fact]
		public void TheExportWizardOpensOnTheStoredSurvey()
		{
			MainFormControl control = NewSurveyWithAChapter();
			// Saving first puts the survey in the server store before the export wizard opens.
			Designer.SaveToServer(mForm, "Export " + Guid.NewGuid().ToString("N").Substring(0, 6));
			Guid shown = Guid.Empty;
			List<string> seen = Designer.Answering(() => Designer.Click(mForm, "File", "Export Results..."), dialog =>
			{
				// Any dialog other than the wizard would fail this cast.
				shown = ((ExportWizardForm)dialog).mExportInfo.SurveyID;
				dialog.Close();
				return true;
			});
			// seen holds "TypeName: text", so the part before the first colon is the type name.
			Assert.Equal(typeof(ExportWizardForm).Name, seen.Single().Split(':')[0]);
			Assert.Equal(control.SurveyEngine.Survey.ID, shown);
		}

		[Fact]
		public void CheckForUpdatesSaysTheDesignerIsUpToDate()
		{
			List<string> seen = Designer.Answering(() => Designer.Click(mForm, "Tools", "Check for Updates..."), dialog =>
			{
				dialog.Close();
				return true;
			});
			Assert.StartsWith("MessageBoxForm: You have the latest version", seen.Single());
		}

		[Fact]
		public void AMadeUpProductKeyIsRefused()
		{
			using (RegisterForm form = new RegisterForm())
			{
				// Takes the part of the main version before the first dot, parses it as an int and
				// stores it in the form's private mVersion. The form itself is never shown.
				int version = int.Parse(SurveyToGo.About.AboutForm.GetMainVersion().Split('.')[0]);
				typeof(RegisterForm).GetField("mVersion", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, version);
				object panel = typeof(RegisterForm).GetField("registerPanel1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
				// Calls the register panel's private Register delegate directly with a made-up
				// key, skipping the key entry boxes.
				Delegate register = (Delegate)panel.GetType().GetField("Register", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel);
				Assert.NotNull(register);

				ProductRegister.PresentKey key = new ProductRegister.PresentKey("ABCDE", "FGHJK", "LMNPQ", "RSTUV", "WXYZ2");
				Assert.False((bool)register.DynamicInvoke(key));
				Assert.NotEqual(DialogResult.OK, form.DialogResult);
			}
		}

		/// <summary>
		/// The chapter editor's "Do Not Print" and "Hide Text In Print" boxes, ticked alone, mark the
		/// chapter for printing.
		/// </summary>
		[Fact]
		public void TheChapterEditorsPrintBoxesMarkTheChapter()
		{
			MainFormControl control = NewSurveyWithAChapter();
			Chapter chapter = control.SurveyEngine.Survey.RootChapter.Chapters[0];
			Assert.False(chapter.NotPrint);
			// The chapter is expected to change as soon as each box is ticked, with no Pump in
			// between.
			Designer.Part<CheckBox>(control.ChapterEditControl, "checkNotPrintable").Checked = true;
			Designer.Part<CheckBox>(control.ChapterEditControl, "checkHideTextInPrint").Checked = true;
			Assert.True(chapter.NotPrint);
			Assert.True(chapter.HideTextInPrint);
		}

		/// <summary>
		/// Languages…: a renamed language and Cancel ask whether to quit; staying (No) keeps the edit
		/// pending, so closing the editor then asks again (Yes quits).
		/// </summary>
		[Fact]
		public void TheLanguageEditorAsksAgainAfterTheUserStayedWithUnsavedEdits()
		{
			Designer.NewSurvey(mForm);
			int asked = 0;
			List<string> seen = Designer.Answering(() => Designer.Click(mForm, "Survey", "Languages..."), dialog =>
			{
				if (dialog is EditLanguages)
				{
					// As in the New Language test, the work is posted so that the editor is marked
					// done before Cancel raises its question.
					dialog.BeginInvoke((Action)delegate
					{
						Designer.Part<TextBox>(dialog, "txtLangName").Text = "Main";
						Designer.Part<Button>(dialog, "btnCancel").PerformClick();
						dialog.Close();
					});
					return true;
				}
				// The first confirmation is answered No, which keeps the editor open. The second,
				// raised by Close, is answered Yes. Buttons are matched by text with ampersands
				// removed.
				string answer = (asked++ == 0) ? "No" : "Yes";
				Designer.All(dialog).OfType<Button>().First(b => b.Text.Replace("&", "") == answer).PerformClick();
				return true;
			});
			Assert.Equal(new[] { "EditLanguages", "MessageBoxForm", "MessageBoxForm" }, seen.Select(t => t.Split(':')[0]));
		}

		/// <summary>
		/// Scores opens on a survey whose chapter score holds a question since deleted, and the root
		/// score's shares follow the weights of its question and its score part (1 and 3).
		/// </summary>
		[Fact]
		public void TheScoresShowAfterAScoredQuestionIsDeletedWithTheirShares()
		{
			MainFormControl control = NewSurveyWithAChapter();
			SurveyEngine engine = control.SurveyEngine;
			// The new question here is the one deleted later.
			Designer.Part<Button>(control.NavBar, "btnNewQuestion").PerformClick();
			Assert.Equal(2, engine.Survey.Questions.Count);
			Question kept = engine.Survey.Questions.Cast<Question>().Single(q => q.mText == "Which brand?");
			Question deleted = engine.Survey.Questions.Cast<Question>().Single(q => q != kept);
			Chapter chapter = engine.Survey.RootChapter.Chapters[0];
			// Turns the chapter into a score that takes the chapter's name, "Shelf".
			engine.MakeIntoScore(chapter);
			Score shelf = engine.Survey.Scores.GetNonQAScores().Single(s => s.Name == "Shelf");
			Score root = engine.Survey.Scores.GetNonQAScores().Single(s => s.IsRoot);
			foreach (KeyValuePair<int, eScorePartType> child in new[] { new KeyValuePair<int, eScorePartType>(kept.ID, eScorePartType.Question), new KeyValuePair<int, eScorePartType>(shelf.ScoreID, eScorePartType.Score) })
			{
				ScorePart part = new ScorePart(root);
				part.ScoreID = root.ScoreID;
				part.ChildID = child.Key;
				part.ScorePartType = child.Value;
				// Weights of 1 for the question and 3 for the score give shares of 1/4 = 25.00%
				// and 3/4 = 75.00%.
				part.Weight = child.Value == eScorePartType.Score ? 3 : 1;
				root.ScoreParts.Add(part);
			}
			engine.RemoveItems(new SurveyObject[] { deleted });
			Designer.Pump();

			List<string> seen = Designer.Answering(() => { control.ShowScores(); Designer.Pump(); }, dialog =>
			{
				dialog.Close();
				return true;
			});
			Assert.Empty(seen);
			Control scores = Designer.Part<Control>(control, "mScores");
			SurveyToGo.ControlLib.UpDownListBox list = Designer.Part<SurveyToGo.ControlLib.UpDownListBox>(scores, "lstScores");
			DataGridView grid = Designer.Part<DataGridView>(scores, "dgScoreItems");
			// FindIndex returns -1 if no entry matches, which leaves nothing selected.
			list.SelectedIndex = list.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == "Shelf");
			Designer.Pump();
			System.Data.DataTable shelfParts = (System.Data.DataTable)grid.DataSource;
			// The deleted question's row stays in Shelf's parts, marked as missing instead of
			// dropped.
			Assert.Contains(shelfParts.Rows.Cast<System.Data.DataRow>(), r => (string)r["QuestionText"] == "Question does not exist!");
			list.SelectedIndex = list.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == root.Name);
			Designer.Pump();
			System.Data.DataTable rootParts = (System.Data.DataTable)grid.DataSource;
			Assert.Equal(new[] { "25.00%", "75.00%" }, rootParts.Rows.Cast<System.Data.DataRow>().Select(r => Convert.ToString(r["WeightPerctg"])));
		}
	}
}
