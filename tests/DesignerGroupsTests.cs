using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SurveyToGo.Builder;
using SurveyToGo.Logic;
using SurveyToGo.SurveyModel;
using SurveyToGo.WebServices;
using Xunit;
using DBMainWire = SurveyToGo.WebServices.Services.DBMain;

namespace SurveyToGo.Tests
{
	/// <summary>
	/// The designer's (009) question editor and the other screens brought back into the build,
	/// reached from the main window as the program joins them.
	/// </summary>
	[Collection("WinForms")]
	public class DesignerGroupsTests
	{
		private class ClipboardHolder : ISurveyClipboardHolder
		{
			private readonly SurveyClipBoard mClipBoard = new SurveyClipBoard();
			public SurveyClipBoard SurveyClipBoard { get { return mClipBoard; } }
		}

		private static SurveyEngine NewSurvey()
		{
			STDLocalWSKeeper keeper = new STDLocalWSKeeper();
			keeper.UserInfo = new DBMainWire.UserInfo("Acme", "ann", "secret", "");
			DBMain.BaseInit(keeper, null);
			SurveyEngine engine = new SurveyEngine(new ClipboardHolder());
			engine.CreateNewSurvey();
			Assert.True(engine.GotoSurvey());
			return engine;
		}

		private static T Field<T>(object inOwner, string inName)
		{
			return (T)inOwner.GetType().GetField(inName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(inOwner);
		}

		private static QuestionNode NodeOf(TreeViewSurvey inTree, Question inQuestion)
		{
			return Flatten(inTree.Nodes).OfType<QuestionNode>().First(n => n.Question == inQuestion);
		}

		private static System.Collections.Generic.IEnumerable<TreeNode> Flatten(TreeNodeCollection inNodes)
		{
			foreach (TreeNode lNode in inNodes)
			{
				yield return lNode;
				foreach (TreeNode lChild in Flatten(lNode.Nodes))
					yield return lChild;
			}
		}

		[Fact]
		public void SelectingAQuestionShowsItsEditorWhereAnswersAreAdded()
		{
			SurveyEngine engine = NewSurvey();
			engine.AddNewChapter(false).Name = "Shelf";
			Question brand = engine.AddNewQuestion(eQuestionType.eqtAmerican);
			engine.AddNewQuestion(eQuestionType.eqtNumeric);
			Assert.True(engine.GotoSurvey());

			using (MainForm form = new MainForm())
			{
				MainFormControl control = form.OpenSurvey(engine);
				form.Show();
				control.TreeViewSurvey.SelectedNode = NodeOf(control.TreeViewSurvey, brand);
				Application.DoEvents();
				QuesEditBase editor = control.QuesEditControl;
				Assert.NotNull(editor);
				Assert.Same(brand, editor.Question);
				Assert.True(editor.Visible);

				int before = brand.Answers.Count;
				Field<ComboBox>(editor, "comboBoxNewAnswer").Text = "Acme";
				Field<Button>(editor, "buttonAddAnswer").PerformClick();
				Assert.Equal(before + 1, brand.Answers.Count);
				ListView answers = Field<ListView>(editor, "listViewAnswers");
				Assert.Contains(answers.Items.Cast<ListViewItem>(), i => i.Text.Contains("Acme"));
			}
		}
	}
}
