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
	/// The designer (009): the survey tree as the main window hosts it, and the registration check.
	/// </summary>
	[Collection("WinForms")]
	public class DesignerTests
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

		[Fact]
		public void TheMainWindowShowsTheSurveysChaptersAndQuestionsInItsTree()
		{
			SurveyEngine engine = NewSurvey();
			Chapter shelf = engine.AddNewChapter(false);
			shelf.Name = "Shelf";
			engine.AddNewQuestion(eQuestionType.eqtAmerican);
			engine.AddNewQuestion(eQuestionType.eqtFreeText);

			using (MainForm form = new MainForm())
			{
				MainFormControl control = form.OpenSurvey(engine);
				Assert.True(control.IsActiveSurvey);
				TreeViewSurvey tree = control.TreeViewSurvey;
				Assert.Equal(1, tree.Nodes.Count);
				TreeNode root = tree.Nodes[0].Nodes[0];
				Assert.IsType<ChapterNode>(root);
				ChapterNode shelfNode = Assert.IsType<ChapterNode>(root.Nodes[0]);
				Assert.Same(shelf, shelfNode.Chapter);
				Assert.Contains("Shelf", shelfNode.Text);
				Assert.Equal(2, shelfNode.Nodes.Count);
				Assert.All(shelfNode.Nodes.Cast<TreeNode>(), n => Assert.IsType<QuestionNode>(n));

				// A question added afterwards reaches the tree through the engine's events.
				Question third = engine.AddNewQuestion(eQuestionType.eqtNumeric);
				Assert.Equal(3, shelfNode.Nodes.Count);
				Assert.Same(third, ((QuestionNode)shelfNode.Nodes[2]).Question);
			}
		}

		[Fact]
		public void SelectingAChaptersNodeShowsThatChaptersEditor()
		{
			SurveyEngine engine = NewSurvey();
			Chapter shelf = engine.AddNewChapter(false);
			shelf.Name = "Shelf";
			engine.AddNewChapter(false).Name = "Till";
			Assert.True(engine.GotoSurvey());

			using (MainForm form = new MainForm())
			{
				MainFormControl control = form.OpenSurvey(engine);
				Assert.Null(control.ChapterEditControl);
				form.Show();
				TreeViewSurvey tree = control.TreeViewSurvey;
				ChapterNode shelfNode = Assert.IsType<ChapterNode>(tree.Nodes[0].Nodes[0].Nodes[0]);

				tree.SelectedNode = shelfNode;
				Assert.Equal(eSelectedItemType.Chapter, engine.SelectedItemType);
				ChapterEditControl editor = control.ChapterEditControl;
				Assert.NotNull(editor);
				Assert.Same(shelf, editor.Chapter);
				Assert.True(editor.Visible);
				Assert.True(control.Contains(editor));
			}
		}

		[Fact]
		public void AMadeUpProductKeyIsRefused()
		{
			using (RegisterForm form = new RegisterForm())
			{
				int version = int.Parse(SurveyToGo.About.AboutForm.GetMainVersion().Split('.')[0]);
				typeof(RegisterForm).GetField("mVersion", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, version);
				object panel = typeof(RegisterForm).GetField("registerPanel1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
				Delegate register = (Delegate)panel.GetType().GetField("Register", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel);
				Assert.NotNull(register);

				ProductRegister.PresentKey key = new ProductRegister.PresentKey("ABCDE", "FGHJK", "LMNPQ", "RSTUV", "WXYZ2");
				Assert.False((bool)register.DynamicInvoke(key));
				Assert.NotEqual(DialogResult.OK, form.DialogResult);
			}
		}
	}
}
