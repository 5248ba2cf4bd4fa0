/*
 * Tests drive the designer's survey properties panel. Each test starts the designer against the
 * shared server fixture, makes a survey with NewSurvey and shows its panel with Host. Private
 * fields and handlers are reached through reflection with Part and Raise, which stand in for user
 * input. After each input the tests call Pump so that queued window messages run before the
 * asserts. The WinForms collection keeps these tests from running in parallel with the others in
 * that collection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SurveyToGo.Builder;
using SurveyToGo.CodeEditing;
using SurveyToGo.ControlLib;
using SurveyToGo.Logic;
using SurveyToGo.SurveyModel;
using SurveyToGo.SurveyProperties;
using SurveyToGo.UserLogic.Creator;
using SurveyToGo.UserLogic.Creator.UI;
using SurveyToGo.WebServices;
using Xunit;
using DBMainWire = SurveyToGo.WebServices.Services.DBMain;

namespace SurveyToGo.Tests
{
	/// <summary>
	/// The designer's survey properties panel (042) hosted over a SurveyEngine (041) with a new
	/// survey: it shows the survey's properties, writes the user's changes into the survey, and its
	/// init-code editor reports what the user logic (045) finds wrong with the code.
	/// </summary>
	[Collection("WinForms")]
	public class SurveyPropertiesTests : IClassFixture<ServerFixture>, IDisposable
	{
		/// <summary>
		/// xUnit makes a new instance for each test, so each test gets its own designer form, and
		/// Dispose closes it.
		/// </summary>
		private readonly MainForm mForm;

		public SurveyPropertiesTests(ServerFixture inServer)
		{
			mForm = Designer.Start(inServer);
		}

		public void Dispose()
		{
			mForm.Dispose();
		}

		/// <summary>A new survey in the designer (File > New Survey) with a chapter and three questions.</summary>
		private SurveyEngine NewSurvey()
		{
			// The engine gets one chapter, one single-choice question and two numeric ones; the
			// question count labels are checked against these three.
			SurveyEngine engine = Designer.NewSurvey(mForm).SurveyEngine;
			engine.AddNewChapter(false);
			engine.AddNewQuestion(eQuestionType.eqtAmerican).mText = "Which brand?";
			engine.AddNewQuestion(eQuestionType.eqtNumeric).mText = "How many facings?";
			engine.AddNewQuestion(eQuestionType.eqtNumeric).mText = "How many shelves?";
			return engine;
		}

		/// <summary>The properties panel of the designer's active survey, shown as the survey's node shows it.</summary>
		private SurveyPropertiesControl Host(SurveyEngine inEngine)
		{
			// GotoSurvey must succeed for the panel to show; the pump lets the panel finish
			// filling before it is read.
			Assert.True(inEngine.GotoSurvey());
			SurveyPropertiesControl panel = mForm.ActiveSurveyControl.SurveyProperties;
			Assert.True(panel.Visible);
			Pump();
			return panel;
		}

		private static void Pump()
		{
			Designer.Pump();
		}

		private static T Part<T>(SurveyPropertiesControl inPanel, string inName)
		{
			// Reads a private instance field by name. A wrong name makes GetField return null and
			// the read throw, and a wrong type parameter makes the cast throw.
			return (T)typeof(SurveyPropertiesControl).GetField(inName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(inPanel);
		}

		private static void Raise(SurveyPropertiesControl inPanel, string inMethod, SurveyPropertiesControl.eSurveyPropsAction inAction)
		{
			// Calls a private panel method that takes the action enum, as a link or menu on the
			// panel would.
			typeof(SurveyPropertiesControl).GetMethod(inMethod, BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { inAction.GetType() }, null).Invoke(inPanel, new object[] { inAction });
		}

		private static void Raise(Control inControl, string inMethod, EventArgs inArgs)
		{
			MethodInfo method = null;
			// Walks up the base types until a type declares the handler. If none does, the walk
			// reaches a null type and throws.
			for (Type type = inControl.GetType(); method == null; type = type.BaseType)
				method = type.GetMethod(inMethod, BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { inArgs.GetType() }, null);
			method.Invoke(inControl, new object[] { inArgs });
		}

		private static IEnumerable<Control> All(Control inControl)
		{
			// Yields controls depth-first, each control before its own children.
			foreach (Control child in inControl.Controls)
			{
				yield return child;
				foreach (Control grandChild in All(child))
					yield return grandChild;
			}
		}

		private static GridItem FindGridItem(GridItem inItem, string inLabel)
		{
			// Depth-first search returning the first item with the label, or null if none has it.
			if (inItem.Label == inLabel)
				return inItem;
			foreach (GridItem child in inItem.GridItems)
			{
				GridItem found = FindGridItem(child, inLabel);
				if (found != null)
					return found;
			}
			return null;
		}

		[Fact]
		public void ThePanelShowsTheSurveyAndWritesTheUsersChangesIntoIt()
		{
			SurveyEngine engine = NewSurvey();
			{
				SurveyPropertiesControl panel = Host(engine);

				Assert.Same(engine.Survey, panel.Survey);
				Assert.Equal(engine.Survey.mName, Part<Label>(panel, "labelName").Text);
				// A survey not yet saved shows New in place of its ID.
				Assert.Equal("New", Part<TextBox>(panel, "txtSurveyID").Text);
				Assert.Equal(engine.Survey.mCreatorName, Part<TextBox>(panel, "textBoxCreator").Text);
				Assert.NotEqual(string.Empty, engine.Survey.mCreatorName);
				Assert.Equal("3", Part<Label>(panel, "labelQuestion").Text);
				Assert.Equal("1", Part<Label>(panel, "labelAmerican").Text);
				Assert.Equal("2", Part<Label>(panel, "labelNumeric").Text);
				// A type with no questions shows a dash instead of 0.
				Assert.Equal("-", Part<Label>(panel, "labelYesNo").Text);

				// The checked properties: one item per property, checked as the survey has it.
				CheckedListBox props = Part<CheckedListBox>(panel, "lstSurveyProps");
				// The list has one item for each enum value below Last.
				Assert.Equal((int)SurveyPropertiesControl.eCheckedProperties.Last, props.Items.Count);
				// Items are found by their text, so the checks do not depend on their order.
				List<string> items = props.Items.Cast<object>().Select(o => o.ToString()).ToList();
				Assert.False(props.GetItemChecked(items.IndexOf("Run in loop")));
				Assert.False(props.GetItemChecked(items.IndexOf("Review")));

				// The user's changes go into the survey.
				Assert.False(engine.Survey.Review);
				// Checking an item writes to the survey at once, with no pump needed.
				props.SetItemChecked(items.IndexOf("Review"), true);
				Assert.True(engine.Survey.Review);
				props.SetItemChecked(items.IndexOf("Run in loop"), true);
				Assert.True(engine.Survey.RunInLoop);
				Part<TextBox>(panel, "textBoxCreator").Text = "bob";
				Assert.Equal("bob", engine.Survey.mCreatorName);

				// A new survey question count follows the engine.
				engine.AddNewQuestion(eQuestionType.eqtYesNo);
				Assert.Equal("4", Part<Label>(panel, "labelQuestion").Text);
				Assert.Equal("1", Part<Label>(panel, "labelYesNo").Text);

				// An on-screen text edited in the texts grid.
				PropertyGrid texts = Part<PropertyGrid>(panel, "propSurveyTexts");
				SurveyTextsObject textsObject = (SurveyTextsObject)texts.SelectedObject;
				// SelectedGridItem can be any item, so the loop climbs to the root before
				// searching the whole grid.
				GridItem root = texts.SelectedGridItem;
				while (root.Parent != null)
					root = root.Parent;
				foreach (string label in new[] { "QuestionsAddComment", "QuestionFormSaved" })
				{
					GridItem item = FindGridItem(root, label);
					Assert.NotNull(item);
					object old = item.Value;
					// Writing through the property descriptor raises no grid event, so the test
					// raises OnPropertyValueChanged with the old value, as a user's edit would.
					item.PropertyDescriptor.SetValue(textsObject, "Text of " + label);
					Raise(texts, "OnPropertyValueChanged", new PropertyValueChangedEventArgs(item, old));
				}
				Assert.Equal("Text of QuestionsAddComment", engine.Survey.GetSurveyUIText(eUIPartsSubType.QuestionsAddComment));
				Assert.Equal("Text of QuestionFormSaved", engine.Survey.QuestionFormSavedT);
			}
		}

		[Fact]
		public void AConstantEditedInTheConstantsListGoesToTheSurvey()
		{
			SurveyEngine engine = NewSurvey();
			SurveyConstant limit = new SurveyConstant();
			limit.mName = "kLimit";
			limit.mType = eSurveyConstantType.Integer;
			limit.mValue = 5;
			// The constants are given to the engine before the panel is shown, so the list is
			// filled from them.
			engine.SurveyConstants = new SurveyConstant[] { limit };
			{
				SurveyPropertiesControl panel = Host(engine);
				panel.UpdateInfo();
				// The fifth tab holds both the constants list and the init-code editor; the
				// init-code test selects it the same way.
				Part<TabControl>(panel, "tabControl1").SelectedIndex = 4;
				Pump();

				ConstListView consts = Part<ConstListView>(panel, "constListView1");
				ListView list = consts.ListView;
				EditableListViewItem row = (EditableListViewItem)list.Items.Cast<ListViewItem>().Single();
				// A row's values are the name, the type as an int, and the value as text.
				Assert.Equal(new object[] { "kLimit", (int)eSurveyConstantType.Integer, "5" }, row.Values);

				// The user double-clicks the value cell, types and leaves the cell.
				Rectangle bounds = row.Bounds;
				// The point lies 5 pixels into the third column, the value cell, at the row's
				// vertical middle.
				int x = bounds.Left + list.Columns[0].Width + list.Columns[1].Width + 5;
				Raise(list, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, x, bounds.Top + bounds.Height / 2, 0));
				Pump();
				// The double-click leaves exactly one visible inline editor in the list.
				MiniEdit editor = list.Controls.OfType<MiniEdit>().Single(m => m.Visible);
				editor.Text = "12";
				// Moving focus to the init-code editor's text box ends the cell edit; the engine
				// then holds the value as the integer 12.
				All(Part<CodeEditor>(panel, "cdeInitCode")).OfType<TextBox>().Single().Focus();
				Pump();

				SurveyConstant stored = engine.SurveyConstants.Single();
				Assert.Equal("kLimit", stored.mName);
				Assert.Equal(eSurveyConstantType.Integer, stored.mType);
				Assert.Equal(12, stored.mValue);
			}
		}

		[Fact]
		public void TheInitCodeEditorReportsTheCompileErrorsOfTheUserLogic()
		{
			SurveyEngine engine = NewSurvey();
			{
				SurveyPropertiesControl panel = Host(engine);
				Part<TabControl>(panel, "tabControl1").SelectedIndex = 4;
				Pump();

				CodeEditor editor = Part<CodeEditor>(panel, "cdeInitCode");
				// The Validate link and the error list are found by walking the editor's child
				// controls.
				LinkLabel validate = All(editor).OfType<LinkLabel>().Single(l => l.Text == "Validate");
				ListBox errors = All(editor).OfType<ListBox>().Single();

				// Code typed into the editor is the survey's init code.
				editor.Code = "int count = ;";
				Assert.Equal("int count = ;", engine.SurveyInitCode);

				Raise(validate, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(validate.Links[0]));
				Assert.True(errors.Visible);
				string[] shown = errors.Items.Cast<string>().ToArray();
				Assert.NotEmpty(shown);
				// The list shows exactly the lines that the user logic's CheckSurveyInit gives for
				// the same code.
				Assert.Equal(engine.UserLogic.CheckSurveyInit("int count = ;"), shown);
				Assert.StartsWith("Error at line 1", shown[0]);

				// Mended code: the errors go when the code changes, and the check finds none.
				editor.Code = "int count = 1;";
				// Any change to the code hides the errors shown for the old code.
				Assert.False(errors.Visible);
				Raise(validate, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(validate.Links[0]));
				Assert.Equal(new[] { "No errors found." }, errors.Items.Cast<string>().ToArray());
				Assert.Equal("int count = 1;", engine.SurveyInitCode);
			}
		}

		[Fact]
		public void UncheckingWebLeavesTheOtherPlatformsOfANewSurvey()
		{
			SurveyEngine engine = NewSurvey();
			SurveyPropertiesControl panel = Host(engine);
			// A new survey starts with AllWindows, and its Web box shows checked.
			Assert.Equal(eClientTypes.AllWindows, engine.Survey.ClientTypes);
			CheckBox web = All(Part<ClientPlatform>(panel, "clientPlatform1")).OfType<CheckBox>().Single(c => c.Text == "Web");
			Assert.True(web.Checked);
			// Unchecking writes the client types into the survey at once.
			web.Checked = false;
			Assert.Equal((eClientTypes)30, engine.Survey.ClientTypes);
		}

		[Fact]
		public void TheLanguagesLinkOpensTheLanguageEditor()
		{
			SurveyPropertiesControl panel = Host(NewSurvey());
			// Each dialog the action opens is closed by the callback; exactly one entry is
			// expected, and its text before the first colon is EditLanguages.
			List<string> seen = Designer.Answering(() => Raise(panel, "DoAction", SurveyPropertiesControl.eSurveyPropsAction.EditLanguages), dialog =>
			{
				dialog.Close();
				return true;
			});
			Assert.Equal(new[] { "EditLanguages" }, seen.Select(t => t.Split(':')[0]));
		}

		[Fact]
		public void TheCodeTypeFollowsTheUserLogicFlavor()
		{
			Assert.Equal(CodeEditor.eCodeType.CSharp, CodeEditor.GetByFlavor(eFlavor.CSharp));
			Assert.Equal(CodeEditor.eCodeType.JavaScript, CodeEditor.GetByFlavor(eFlavor.JavaScript));
		}

		/// <summary>
		/// A message typed in the texts grid (the quota exceeded one, the attachment clear
		/// confirmation) goes into the survey and is shown again when the panel is filled anew.
		/// </summary>
		[Theory]
		[InlineData("QuotaExceeded", eUIPartsSubType.EEQuotaExceeded)]
		[InlineData("SureYouWantToClear", eUIPartsSubType.SureYouWantToClear)]
		public void AMessageTypedInTheTextsGridShowsAgain(string inLabel, eUIPartsSubType inKey)
		{
			SurveyEngine engine = NewSurvey();
			SurveyPropertiesControl panel = Host(engine);
			PropertyGrid texts = Part<PropertyGrid>(panel, "propSurveyTexts");
			GridItem root = texts.SelectedGridItem;
			while (root.Parent != null)
				root = root.Parent;
			GridItem item = FindGridItem(root, inLabel);
			Assert.NotNull(item);
			object old = item.Value;
			// The value is written to the grid's object through its descriptor, and the change
			// event is raised by hand, as in the first test.
			item.PropertyDescriptor.SetValue(texts.SelectedObject, "Text of " + inLabel);
			Raise(texts, "OnPropertyValueChanged", new PropertyValueChangedEventArgs(item, old));
			Assert.Equal("Text of " + inLabel, engine.Survey.GetSurveyUIText(inKey));

			// UpdateInfo refills the panel from the survey, and the grid object's property of the
			// same name must then hold the typed text again.
			panel.UpdateInfo();
			Pump();
			Assert.Equal("Text of " + inLabel, typeof(SurveyTextsObject).GetProperty(inLabel).GetValue(texts.SelectedObject));
		}
	}
}
