/*
 * Drives the survey designer's screens as a user would and checks what reaches the survey, the
 * options or the server. The first class works on a SurveyEngine built in memory and reaches each
 * form's private controls through the Field helper. The other classes start the main window on a
 * ServerFixture and let Designer.Answering hand each dialog that opens to a callback, which fills
 * it in and presses its buttons. Where a press opens a further modal dialog, it is queued with
 * BeginInvoke or made from a Timer tick, so the current callback or tick returns first. The sample
 * tests then read the server's sample tree and the survey's quota buckets back, and test subject
 * rows against them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SurveyToGo.Builder;
using SurveyToGo.Logic;
using SurveyToGo.SurveyModel;
using SurveyToGo.WebServices;
using Xunit;
using DBMainWire = SurveyToGo.WebServices.Services.DBMain;
using WSAssigner = SurveyToGo.WebServices.Services.Assigner;

namespace SurveyToGo.Tests
{
	/// <summary>
	/// The designer's (009) question editor and the other screens brought back into the build,
	/// reached from the main window as the program joins them.
	/// </summary>
	[Collection("WinForms")]
	public class DesignerGroupsTests
	{
		/// <summary>
		/// Supplies the ISurveyClipboardHolder that the SurveyEngine constructor takes. Each holder
		/// owns the one SurveyClipBoard created with it and hands back that same instance every
		/// time.
		/// </summary>
		private class ClipboardHolder : ISurveyClipboardHolder
		{
			private readonly SurveyClipBoard mClipBoard = new SurveyClipBoard();
			public SurveyClipBoard SurveyClipBoard { get { return mClipBoard; } }
		}

		/// <summary>
		/// DBMain is initialised with a local keeper that carries user info before any engine is
		/// made. The new survey must then open through GotoSurvey, or the test fails here rather
		/// than in a later step.
		/// </summary>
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

		/// <summary>
		/// Reads a non-public instance field by its name. If the name is wrong, GetField returns
		/// null and the GetValue call throws NullReferenceException. If T does not match the
		/// field's type, the cast throws InvalidCastException.
		/// </summary>
		private static T Field<T>(object inOwner, string inName)
		{
			return (T)inOwner.GetType().GetField(inName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(inOwner);
		}

		/// <summary>
		/// Adds a chapter named Shelf, then an American-type question and a numeric one after it.
		/// The first question is returned and the second comes back through outSecond, so a caller
		/// that uses only one of them still gets both in the survey.
		/// </summary>
		private static Question Shelf(SurveyEngine inEngine, out Question outSecond)
		{
			inEngine.AddNewChapter(false).Name = "Shelf";
			Question brand = inEngine.AddNewQuestion(eQuestionType.eqtAmerican);
			brand.mText = "Which brand did you buy?";
			outSecond = inEngine.AddNewQuestion(eQuestionType.eqtNumeric);
			outSecond.mText = "How many items?";
			return brand;
		}

		[Fact]
		public void TheSearchFindsTheQuestionWhoseTextHoldsTheWords()
		{
			SurveyEngine engine = NewSurvey();
			Question count;
			Shelf(engine, out count);
			using (SearchForm form = new SearchForm(engine, new ImageList()))
			{
				form.Show();
				// The words appear only in the numeric question's text, so exactly one result row
				// is expected.
				Field<TextBox>(form, "tbSearch").Text = "many items";
				Field<Button>(form, "btnSearch").PerformClick();
				ListView results = Field<ListView>(form, "lvResults");
				Assert.Equal(1, results.Items.Count);
				Assert.Contains("How many items", results.Items[0].Text);
			}
		}

		[Fact]
		public void TheFlowDiagramDrawsEveryQuestionAndTheWayOn()
		{
			SurveyEngine engine = NewSurvey();
			Question count;
			Shelf(engine, out count);
			using (SurveyToGo.Builder.Diagram.DiagramForm form = new SurveyToGo.Builder.Diagram.DiagramForm(engine))
			{
				Northwoods.Go.GoView view = form.Controls.OfType<Northwoods.Go.GoView>().Single();
				// The expected node texts show each question's position in parentheses before its
				// text, and a separate node named Submit for the end of the survey.
				string[] nodes = view.Document.Objects.OfType<Northwoods.Go.GoBasicNode>().Select(n => n.Text).ToArray();
				Assert.Contains("(1) Which brand did you buy?", nodes);
				Assert.Contains("(2) How many items?", nodes);
				Assert.Contains("Submit", nodes);
				// The two links checked are the path through the survey: question 1 to question 2,
				// then question 2 to Submit.
				Northwoods.Go.GoLink[] links = view.Document.Objects.OfType<Northwoods.Go.GoLink>().ToArray();
				Assert.Contains(links, l => l.FromPort.Node.Text.StartsWith("(1)") && l.ToPort.Node.Text.StartsWith("(2)"));
				Assert.Contains(links, l => l.FromPort.Node.Text.StartsWith("(2)") && l.ToPort.Node.Text == "Submit");
			}
		}

		[Fact]
		public void TheOptionsDialogKeepsTheAutoBackupIntervalAndTheQuestionsSettings()
		{
			bool showShortIDs;
			using (SurveyToGo.Builder.Options.OptionsForm form = new SurveyToGo.Builder.Options.OptionsForm())
			{
				TabControl pages = form.Controls.OfType<TabControl>().Single();
				object general = pages.TabPages[0].Controls[0];
				Field<NumericUpDown>(general, "UpDownAutoBackup").Value = 7;
				CheckBox shortIDs = Field<CheckBox>(pages.TabPages[1].Controls[0], "chkShowShortID");
				// The box is flipped rather than set, so the setting changes whatever state it was
				// saved in. The new state is kept in showShortIDs for the check made after the
				// form is gone.
				shortIDs.Checked = !shortIDs.Checked;
				showShortIDs = shortIDs.Checked;
				Button ok = form.Controls.OfType<Panel>().Single().Controls.OfType<Button>().First(b => b.Text == "OK");
				form.Show();
				ok.PerformClick();
			}
			// These reads happen after the form is disposed, so only the OK press can have stored
			// the values in OptionsMgr. The 7 set on the up-down control comes back as the decimal
			// 7m.
			Assert.Equal(7m, OptionsMgr.AutoBackupInterval);
			Assert.Equal(showShortIDs, OptionsMgr.ShowShortID);
		}

		[Fact]
		public void AnAutoBackupIsRecoveredIntoASurveyOfItsOwn()
		{
			SurveyEngine engine = NewSurvey();
			Question count;
			Shelf(engine, out count);
			string folder = SurveyToGo.RegistryServices.RegServices.GetCommonStoringPath(SurveyToGo.RegistryServices.eCommonPaths.AutoBackup);
			System.IO.Directory.CreateDirectory(folder);
			// Old .srv files are deleted first, so the recover list can hold only the backup saved
			// below.
			foreach (string old in System.IO.Directory.GetFiles(folder, "*.srv"))
				System.IO.File.Delete(old);
			// The backup's name joins an empty Guid and "_Shop.srv" in the folder the recover form
			// reads.
			engine.SaveToFile(System.IO.Path.Combine(folder, Guid.Empty + "_Shop.srv"));

			using (SurveyToGo.Builder.Restore.RecoverForm form = new SurveyToGo.Builder.Restore.RecoverForm())
			{
				form.Show();
				ListView backups = Field<ListView>(form, "listViewRecovered1");
				// One file in the folder gives one row, and checking that row selects it for
				// recovery.
				Assert.Equal(1, backups.Items.Count);
				backups.Items[0].Checked = true;
				Field<Button>(form, "btnRecover").PerformClick();
				SurveyEngine recovered = new SurveyEngine(new ClipboardHolder());
				// A fresh engine recovers the one item the form returns, so the question it finds
				// can only have come from the backup file.
				recovered.Recover(null, Assert.Single(form.Recovered));
				Assert.Contains(recovered.Survey.Questions.Cast<Question>(), q => q.mText == "How many items?");
			}
		}

		[Fact]
		public void AStandardScaleMadeInTheScalesEditorReachesTheSurvey()
		{
			SurveyEngine engine = NewSurvey();
			// step tracks progress through the scales editor. It is 0 before Add, 1 once the
			// standard scale's button has been queued, and 2 after OK. Each editor state is
			// therefore acted on once, even though the timer ticks on.
			int step = 0;
			Timer user = new Timer();
			user.Interval = 50;
			user.Tick += delegate
			{
				// The last form in OpenForms is taken as the one on top. A ScaleCreator showing
				// there is accepted with its default answers on any tick.
				Form top = Application.OpenForms.Cast<Form>().LastOrDefault();
				if (top is SurveyToGo.Builder.AnswerScales.ScaleCreator)
					top.AcceptButton.PerformClick();
				else if (top is SurveyToGo.Builder.AnswerScales.AnswerScalesEditor && step == 0)
				{
					step = 1;
					Field<Button>(top, "btnAdd").PerformClick();
					// the standard scale's own dialog opens once this tick is over
					top.BeginInvoke((MethodInvoker)delegate { Field<Button>(top, "btnAddStd").PerformClick(); });
				}
				else if (top is SurveyToGo.Builder.AnswerScales.AnswerScalesEditor && step == 1)
				{
					step = 2;
					Field<Button>(top, "btnOK").PerformClick();
				}
			};
			user.Start();
			// EditAnswerScales shows the editor modally and returns only once it closes. Meanwhile
			// the timer's ticks play the user, and the result tells whether anything changed.
			bool changed = SurveyToGo.Builder.AnswerScales.AnswerScalesEditor.EditAnswerScales(null, engine);
			user.Stop();

			Assert.True(changed);
			SurveyScale scale = Assert.Single(engine.Survey.SurveyScales.Cast<SurveyScale>());
			// The standard scale comes back as five answers coded 1 to 5. Their scores fall by 25
			// per step, from 100 for coding 1 to 0 for coding 5.
			Assert.Equal(new decimal[] { 1, 2, 3, 4, 5 }, scale.Answers.Cast<Answer>().Select(a => a.Coding).ToArray());
			Assert.Equal(new decimal[] { 100, 75, 50, 25, 0 }, scale.Answers.Cast<Answer>().Select(a => a.Score).ToArray());
		}
	}

	/// <summary>The designer's screens that work on the survey's instance in the server stand-in.</summary>
	[Collection("WinForms")]
	public class DesignerServerGroupsTests : IClassFixture<ServerFixture>, IDisposable
	{
		private readonly MainForm mForm;

		public DesignerServerGroupsTests(ServerFixture inServer)
		{
			// xUnit makes a new instance for each test, so each test starts its own main window on
			// the shared fixture, and Dispose disposes that window afterwards.
			mForm = Designer.Start(inServer);
		}

		public void Dispose()
		{
			mForm.Dispose();
		}

		[Fact]
		public void FastEntryTurnsMarkedTextIntoAQuestionWithItsAnswers()
		{
			MainFormControl control = Designer.NewSurvey(mForm);
			Designer.Click(mForm, "Survey", "Add Chapter");
			Designer.Part<Button>(control.NavBar, "btnNewQuestion").PerformClick();
			Designer.Pump();
			Designer.Answering(() => Designer.Click(mForm, "Survey Tools", "Fast Entry..."), dialog =>
			{
				TextBox source = Designer.Part<TextBox>(dialog, "txtSource");
				source.Text = "5. Where do you shop?\r\n1. Market\r\n2. Corner shop";
				// Lines[0] is "5. Where do you shop?", 21 characters, so this selects exactly the
				// first line before marking it as the question.
				source.Select(0, source.Lines[0].Length);
				Designer.Part<Button>(dialog, "btnQuestion").PerformClick();
				// The answer selection starts at 23, past the 21-character first line and its
				// two-character line break. Its length is 47 - 21 - 2 = 24, covering both answer
				// lines and the break between them.
				source.Select(source.Lines[0].Length + 2, source.Text.Length - source.Lines[0].Length - 2);
				Designer.Part<Button>(dialog, "btnAnswers").PerformClick();
				Designer.Part<Button>(dialog, "btnAdd").PerformClick();
				dialog.Close();
				return true;
			});
			Designer.Pump();
			// The question is looked up by its text without the leading "5. ", and its answers are
			// expected without their "1. " and "2. " numbering.
			Question added = control.SurveyEngine.Survey.Questions.Cast<Question>().Single(q => q.mText == "Where do you shop?");
			Assert.Equal(new[] { "Market", "Corner shop" }, added.Answers.Cast<Answer>().Select(a => a.Text).ToArray());
			// the editor shows the question entered, with its answers
			Assert.Same(added, control.QuesEditControl.Question);
			// The answers list must show the same two answers the model holds.
			Assert.Equal(2, Designer.Part<ListView>(control.QuesEditControl, "listViewAnswers").Items.Count);
			// and the tree shows its text
			Assert.EndsWith("Where do you shop?", control.TreeViewSurvey.SelectedNode.Text);
		}

		[Fact]
		public void TheRuleBuilderWritesTheRuleOnTheAnswerChosen()
		{
			MainFormControl control = Designer.NewSurvey(mForm);
			Designer.Click(mForm, "Survey", "Add Chapter");
			Button addQuestion = Designer.Part<Button>(control.NavBar, "btnNewQuestion");
			addQuestion.PerformClick();
			Designer.Pump();
			Designer.Part<ComboBox>(control.QuesEditControl, "comboBoxNewAnswer").Text = "Acme";
			Designer.Part<Button>(control.QuesEditControl, "buttonAddAnswer").PerformClick();
			// The first question gets one answer, whose coding the expected rule text is built
			// from.
			Answer acme = control.SurveyEngine.CurrQuestion.Answers.Cast<Answer>().Single();
			addQuestion.PerformClick();
			Designer.Pump();
			SurveyToGo.CodeEditing.CodeEditor rule = Designer.Part<SurveyToGo.CodeEditing.CodeEditor>(control.QuesEditControl, "cdeEntranceRule");
			// The private handler for the entrance rule's auxiliary link is invoked by reflection,
			// with the rule editor as sender, as a click on that link would. The rule belongs to
			// the second question, which is current after the second add.
			Designer.Answering(() => typeof(QuesEditBase).GetMethod("cdeEntranceRule_AuxLink", Designer.kPrivate).Invoke(control.QuesEditControl, new object[] { rule, EventArgs.Empty }), dialog =>
			{
				object builder = Designer.Part<object>(dialog, "ruleBuilderControl1");
				// Index 1 in the builder's question list is taken as the question the rule tests.
				Designer.Part<ComboBox>(builder, "comboQuestions").SelectedIndex = 1;
				// "Was:" the answer expected
				Designer.Part<ComboBox>(Designer.Part<object>(builder, "rulesSelector1"), "comboRules").SelectedIndex = 2;
				dialog.AcceptButton.PerformClick();
				return true;
			});
			// The rule written names question 1 and the coding of the answer added to it.
			Assert.Equal("Equals(1, " + acme.Coding + ")", rule.Code);
		}

		[Fact]
		public void ANotificationComposedIsKeptAndSentToTheSubjectsNotNotified()
		{
			MainFormControl control = Designer.NewSurvey(mForm);
			// Saving to the server gives the survey the instance ID that the assigning and notify
			// calls below use.
			Designer.SaveToServer(mForm, "Notify " + Guid.NewGuid().ToString("N").Substring(0, 6));
			decimal instance = control.SurveyEngine.InstanceID;
			WSAssigner.AssignedSubject subject = new WSAssigner.AssignedSubject();
			subject.StoreID = "Email";
			subject.SubStoreID = string.Empty;
			subject.UserUnique = "bob@example.com";
			subject.UserName = "Bob";
			// One subject is assigned to the run, so exactly one row is expected in the
			// notified-subjects list.
			Assert.True(Assigner.Service.AssignSubjects(instance, new[] { subject }));

			List<string> seen = Designer.Answering(() => Designer.Click(mForm, "Survey Tools", "Notify Subjects..."), dialog =>
			{
				if (dialog is SurveyToGo.Builder.Notify.NotifyForm)
				{
					Designer.Part<TextBox>(dialog, "textBoxSubject").Text = "Your survey";
					// Notify and OK are queued to run after this callback returns. The dialogs
					// they open can then reach the callback in turn.
					dialog.BeginInvoke((Action)delegate
					{
						Designer.Part<Button>(dialog, "buttonNotify").PerformClick();
						Designer.Part<Button>(dialog, "buttonOK").PerformClick();
					});
				}
				else if (dialog is SurveyToGo.Builder.Notify.NotifiedSubjectsForm)
				{
					Assert.Equal(1, Designer.All(dialog).OfType<ListView>().Single().Items.Count);
					dialog.AcceptButton.PerformClick();
				}
				else
					dialog.Close();
				// Dialogs of any other kind are closed, and their texts are still collected into
				// seen for the check below.
				return true;
			});

			Assert.Contains(seen, text => text.Contains("being proccessed"));
			// One notification is counted on the run, and the subject typed in the form is stored
			// with it.
			Assert.Equal(1, Assigner.Service.GetInstanceExecutes(instance).Single().NotifyCount);
			NotifyInfos kept = new NotifyInfos(instance);
			kept.LoadFromDataSet(Assigner.Service.GetInstanceNotifyInfos(instance));
			Assert.Equal("Your survey", kept[0].Subject);
		}

		[Fact]
		public void ThePropertiesAttachmentsLinkAddsAPictureOfTheServerToTheSurvey()
		{
			MainFormControl control = Designer.NewSurvey(mForm);
			string file = System.IO.Path.GetTempFileName();
			System.IO.File.WriteAllBytes(file, new byte[] { 1, 2, 3 });
			// A three-byte temp file is uploaded as a server Picture attachment. Its random name
			// keeps it apart from attachments left by earlier runs.
			SrvAttachHeader picture = SurveyToGo.Builder.Attachments.SrvAttachMgr.CreateNewMgr().CreateFromFile("Shop", file, "Shelf " + Guid.NewGuid().ToString("N").Substring(0, 6), eSurveyAttachmentType.Picture);
			LinkLabel link = Designer.All(control).OfType<LinkLabel>().Single(l => l.Text == "Attachments...");

			// OnLinkClicked is not public, so it is invoked by reflection with the link's first
			// Link, which raises LinkClicked as a mouse click would.
			Designer.Answering(() => typeof(LinkLabel).GetMethod("OnLinkClicked", Designer.kPrivate).Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) }), dialog =>
			{
				ListBox list = Designer.All(dialog).OfType<ListBox>().Single();
				// The picture is picked by AttachID, since the list may hold other server
				// attachments.
				list.SelectedItem = list.Items.Cast<SrvAttachHeader>().Single(h => h.AttachID == picture.AttachID);
				dialog.AcceptButton.PerformClick();
				return true;
			});

			Assert.Contains(control.SurveyEngine.Survey.Attachments.Cast<Attachment>(), a => a.AttachID == picture.AttachID);
		}

		[Fact]
		public void ALogoOfTheServerPickedInTheLogosDialogBecomesTheSurveysLogo()
		{
			MainFormControl control = Designer.NewSurvey(mForm);
			string file = System.IO.Path.GetTempFileName();
			System.IO.File.WriteAllBytes(file, new byte[] { 1, 2, 3 });
			SrvAttachHeader logo = SurveyToGo.Builder.Attachments.SrvAttachMgr.CreateNewMgr().CreateFromFile("Shop", file, "Logo " + Guid.NewGuid().ToString("N").Substring(0, 6), eSurveyAttachmentType.Logo);
			LinkLabel link = Designer.All(control).OfType<LinkLabel>().Single(l => l.Text == "Logos...");

			Designer.Answering(() => typeof(LinkLabel).GetMethod("OnLinkClicked", Designer.kPrivate).Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) }), dialog =>
			{
				if (dialog is SurveyToGo.Builder.Attachments.ManageSurveyLogos)
					dialog.BeginInvoke((Action)delegate
					{
						// btnLogoExisting opens the picker handled in the else branch below, and
						// OK runs once that picker has closed.
						Designer.Part<Button>(dialog, "btnLogoExisting").PerformClick();
						Designer.Part<Button>(dialog, "btnOK").PerformClick();
					});
				else
				{
					ListBox list = Designer.All(dialog).OfType<ListBox>().Single();
					list.SelectedItem = list.Items.Cast<SrvAttachHeader>().Single(h => h.AttachID == logo.AttachID);
					dialog.AcceptButton.PerformClick();
				}
				return true;
			});

			Assert.Contains(control.SurveyEngine.Survey.Attachments.Cast<Attachment>(), a => a.AttachID == logo.AttachID && a.Type == eSurveyAttachmentType.Logo);
		}

		[Fact]
		public void AnImageChosenInAnAnswersImagePropertiesIsKeptOnTheAnswer()
		{
			MainFormControl control = Designer.NewSurvey(mForm);
			string file = System.IO.Path.GetTempFileName();
			// An 8 by 8 bitmap is saved as PNG, so the attached file is a readable image.
			using (System.Drawing.Bitmap red = new System.Drawing.Bitmap(8, 8))
				red.Save(file, System.Drawing.Imaging.ImageFormat.Png);
			SrvAttachHeader picture = SurveyToGo.Builder.Attachments.SrvAttachMgr.CreateNewMgr().CreateFromFile("Shop", file, "Red " + Guid.NewGuid().ToString("N").Substring(0, 6), eSurveyAttachmentType.Picture);
			// The picture is added to the survey first, so SurveyAttachedImages can find it by ID
			// when the property grid asks.
			control.SurveyEngine.AddAttachment(new Attachment(control.SurveyEngine.Survey, picture, file, string.Empty));
			Designer.Click(mForm, "Survey", "Add Chapter");
			Designer.Part<Button>(control.NavBar, "btnNewQuestion").PerformClick();
			Designer.Pump();
			QuesEditBase editor = control.QuesEditControl;
			ComboBox type = Designer.Part<ComboBox>(editor, "comboQuesType");
			// Multiple selection is chosen before the answer is added, and the test requires the
			// image link to be enabled for that question type.
			type.SelectedItem = type.Items.Cast<object>().Single(t => t.ToString() == "Multiple selection");
			Designer.Part<ComboBox>(editor, "comboBoxNewAnswer").Text = "Acme";
			Designer.Part<Button>(editor, "buttonAddAnswer").PerformClick();
			Answer acme = editor.Question.Answers.Cast<Answer>().Single();

			Designer.Answering(() => Designer.Part<Button>(editor, "btnAnswerProps").PerformClick(), dialog =>
			{
				if (dialog is AnswerPropertiesDlg)
				{
					LinkLabel images = Designer.Part<LinkLabel>(dialog, "lnkImageProperties");
					Assert.True(images.Enabled);
					dialog.BeginInvoke((Action)delegate
					{
						typeof(LinkLabel).GetMethod("OnLinkClicked", Designer.kPrivate).Invoke(images, new object[] { new LinkLabelLinkClickedEventArgs(images.Links[0]) });
						dialog.AcceptButton.PerformClick();
					});
				}
				else
				{
					PropertyGrid grid = Designer.All(dialog).OfType<PropertyGrid>().Single();
					// The Image property is set through its TypeDescriptor, as the property grid's
					// own editor would set it, and then the dialog's OK keeps it.
					System.ComponentModel.TypeDescriptor.GetProperties(grid.SelectedObject)["Image"].SetValue(grid.SelectedObject, control.SurveyEngine.SurveyAttachedImages.GetByID(picture.AttachID));
					Designer.All(dialog).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
				}
				return true;
			});

			// The answer stores the picture's AttachID in its string form.
			Assert.Equal(picture.AttachID.ToString(), acme.ImageId);
		}

		[Fact]
		public void DefaultQuotasTurnsToTheSurveysQuotaList()
		{
			MainFormControl control = Designer.NewSurvey(mForm);
			Designer.SaveToServer(mForm, "Quotas " + Guid.NewGuid().ToString("N").Substring(0, 6));
			SurveyToGo.SurveyProperties.SurveyPropertiesControl props = control.SurveyProperties;
			// Checking chkUseGlobal raises a question, which is answered Yes by setting the
			// dialog's result.
			Designer.Answering(() => Designer.Part<CheckBox>(props, "chkUseGlobal").Checked = true, dialog =>
			{
				dialog.DialogResult = DialogResult.Yes;
				return true;
			});
			TabControl pages = Designer.Part<TabControl>(props, "tabControl1");
			Button defaultQuotas = Designer.Part<Button>(props, "btnEditDefaultQuotas");
			// The button is clicked from its own tab. Afterwards, the selected tab must be the one
			// that holds the bucket list view.
			pages.SelectedTab = pages.TabPages.Cast<TabPage>().Single(p => p.Contains(defaultQuotas));
			defaultQuotas.PerformClick();
			Assert.Same(Designer.Part<Control>(props, "bucketListView1").Parent, pages.SelectedTab);
		}

		[Fact]
		public void TheChapterEditorsUserDefinedFieldsLinkAddsAFieldToTheSurveyOnTheServer()
		{
			MainFormControl control = Designer.NewSurvey(mForm);
			Designer.SaveToServer(mForm, "Fields " + Guid.NewGuid().ToString("N").Substring(0, 6));
			// Adding a chapter brings up the chapter editor, whose link is searched for once the
			// pump has let it draw.
			control.SurveyEngine.AddNewChapter(false);
			Designer.Pump();
			LinkLabel link = Designer.All(control).OfType<LinkLabel>().Single(l => l.Text == "Edit user-defined fields");

			Designer.Answering(() => typeof(LinkLabel).GetMethod("OnLinkClicked", Designer.kPrivate).Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) }), dialog =>
			{
				Designer.Part<TextBox>(dialog, "txtName").Text = "Region";
				dialog.AcceptButton.PerformClick();
				return true;
			});

			// The server's descriptor list for this survey's ID must now hold the field named in
			// the dialog.
			Assert.Contains(new SurveyToGo.UserDefinedFields.UDFManager(null).GetDescriptors(false, false, control.SurveyEngine.SurveyID, -1), d => d.Name == "Region");
		}
	}

	/// <summary>
	/// Assigning subjects and surveyors to a survey's run on the server stand-in, from the main
	/// window's Survey Tools menu.
	/// </summary>
	[Collection("WinForms")]
	public class DesignerAssigningTests : IClassFixture<ServerFixture>
	{
		private readonly ServerFixture mServer;

		public DesignerAssigningTests(ServerFixture inServer)
		{
			mServer = inServer;
		}

		/// <summary>A subject store of the organisation with three shops, made as the console makes one.</summary>
		private static int NewStore()
		{
			// The item template for the store's fields. Code is marked as the tag field and Shop
			// name as the name field.
			const string item = "<Item name=\"{0}\" codeName=\"{1}\" notify=\"0\" type=\"0\" isTag=\"{2}\" isName=\"{3}\" />";
			string fields = string.Format(item, "Code", "Code", "True", "False") + string.Format(item, "Shop name", "ShopName", "False", "True");
			int storeID;
			string errors;
			Assert.True(STGSubjStore.Service.CreateNewSubStoreWithReturnAndError("Shops " + Guid.NewGuid().ToString("N"), 1, "", 0, "", "<Items>" + fields + "</Items>", null, out storeID, out errors));
			// The store's table is fetched only to get its columns. The rows are added in field
			// order, code first and shop name second, then written back with SetData.
			System.Data.DataSet store = STGSubjStore.Service.GetDataForSubjectTop(storeID, -1, "");
			store.Tables[0].Rows.Add("S1", "Corner shop");
			store.Tables[0].Rows.Add("S2", "Market hall");
			store.Tables[0].Rows.Add("S3", "Station kiosk");
			Assert.True(STGSubjStore.Service.SetData(storeID, store, null, null));
			return storeID;
		}

		private static decimal SavedSurvey(MainForm inForm)
		{
			Designer.NewSurvey(inForm);
			Designer.SaveToServer(inForm, "Assigning " + Guid.NewGuid().ToString("N"));
			// Saving must yield a positive instance ID, which the assign calls below need.
			Assert.True(inForm.ActiveSurveyControl.SurveyEngine.InstanceID > 0);
			return inForm.ActiveSurveyControl.SurveyEngine.InstanceID;
		}

		[Fact]
		public void StoreSubjectsTickedInTheAssignerAreAssignedToTheRun()
		{
			MainForm form = Designer.Start(mServer);
			try
			{
				int storeID = NewStore();
				decimal instance = SavedSurvey(form);
				List<string> seen = Designer.Answering(() => Designer.Click(form, "Survey Tools", "Assign Subjects..."), dialog =>
				{
					if (dialog is SurveyToGo.Builder.Assigning.AssignerDlg)
					{
						SurveyToGo.Builder.Assigning.TreeViewSubStores tree = Designer.All(dialog).OfType<SurveyToGo.Builder.Assigning.TreeViewSubStores>().Single();
						// The store's node is matched on its SubStoreID, which is kept as a
						// string.
						tree.SelectedNode = tree.Nodes.Cast<SurveyToGo.Builder.Assigning.SubStoreNode>().Single(n => n.SubStore.SubStoreID == storeID.ToString());
						ListView list = tree.SelectedNode.ListView;
						Assert.Equal(3, list.Items.Count);
						// The first and third shops are ticked, so codes S1 and S3 are expected on
						// the run.
						list.Items[0].Checked = true;
						list.Items[2].Checked = true;
						Button ok = Designer.Part<Button>(dialog, "buttonOK");
						// OK is queued, so the confirmation it raises comes to the callback after
						// this call returns.
						dialog.BeginInvoke((Action)ok.PerformClick);
					}
					else
						dialog.DialogResult = DialogResult.Yes;
					return true;
				});
				Assert.Contains(seen, s => s.Contains("This will commit"));

				System.Data.DataTable assigned = Assigner.Service.GetStoreSubjects(instance, "0", storeID.ToString(), true).Tables[0];
				// The codes are sorted before comparing, so the order the server returns does not
				// matter.
				Assert.Equal(new[] { "S1", "S3" }, assigned.Rows.Cast<System.Data.DataRow>().Select(r => (string)r["Code"]).OrderBy(c => c).ToArray());
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void ASurveyorTickedInTheSurveyorsDialogIsAssignedToTheRun()
		{
			MainForm form = Designer.Start(mServer);
			try
			{
				SurveyToGo.WebServices.Services.STGUsersStore.User added;
				// The new user's ID, returned here, is how the surveyor is found in the dialog's
				// list and in the server's view.
				string surveyorID = STGUsersStore.Service.AddClientUser(Program.User.OrgID, "Surveyor " + Guid.NewGuid().ToString("N"), "pw", "", "", true, out added);
				decimal instance = SavedSurvey(form);
				List<string> seen = Designer.Answering(() => Designer.Click(form, "Survey Tools", "Assign Surveyors..."), dialog =>
				{
					SurveyToGo.Builder.Surveyors.SurveyorsSubjectsControl control = Designer.All(dialog).OfType<SurveyToGo.Builder.Surveyors.SurveyorsSubjectsControl>().SingleOrDefault();
					if (control == null)
					{
						// Dialogs without the surveyors control, such as the closing message, are
						// ended with OK.
						dialog.DialogResult = DialogResult.OK;
						return true;
					}
					SurveyToGo.Builder.Surveyors.SurveyorItem surveyor = Designer.Part<ListView>(control, "listViewSurveyors").Items
						.Cast<SurveyToGo.Builder.Surveyors.SurveyorItem>().SingleOrDefault(i => i.UserID == surveyorID);
					if (surveyor == null)
						return false;
					// The surveyor's subjects load once their list is shown.
					surveyor.Selected = true;
					ListView subjects = surveyor.ListViewSubjects;
					// Subjects load on timerInitSubjects after the surveyor is selected, so the
					// test waits until that timer has stopped and rows are present.
					if (Designer.Part<Timer>(subjects, "timerInitSubjects").Enabled || subjects.Items.Count == 0)
						return false;
					subjects.Items[0].Checked = true;
					// The button's text carries the ampersand of its keyboard mnemonic.
					Button ok = Designer.All(dialog).OfType<Button>().Single(b => b.Text == "&OK");
					dialog.BeginInvoke((Action)ok.PerformClick);
					return true;
				});

				Assert.Contains(seen, s => s.Contains("modified successfuly"));
				// The server's assigning view holds one record per group, and the surveyor's own
				// ID is its group.
				SurveyToGo.WebServices.Services.Assigner.SurveyorAssigningRecord record = Assigner.Service.GetSurveyorAssigingFromVIEW(instance).Single(r => r.GroupID == surveyorID);
				Assert.True(record.IsAssigned);
			}
			finally
			{
				form.Close();
			}
		}
	}
}

namespace SurveyToGo.Tests
{
	using SurveyToGo.Builder.Panels;
	using SurveyToGo.Builder.Samples;
	using SamplerWire = SurveyToGo.WebServices.Services.Sampler;
	using STGNode = SurveyToGo.Builder.Samples.STGNode;

	/// <summary>Samples (quota trees) on the server stand-in, from the main window's Survey Tools menu.</summary>
	[Collection("WinForms")]
	public class DesignerSamplesTests : IClassFixture<ServerFixture>
	{
		private readonly ServerFixture mServer;

		public DesignerSamplesTests(ServerFixture inServer)
		{
			mServer = inServer;
		}

		/// <summary>The field client's engine on one subject, whose row in the subject store is Subject.</summary>
		private class Interview : SurveyToGo.ExecuteEngines.ExecuteEngine
		{
			/// <summary>
			/// The subject row the interview evaluates quotas against. It is set before each
			/// CountsIn call.
			/// </summary>
			public System.Data.DataRow Subject;
			protected override string GetEEString(SurveyToGo.ExecuteEngines.eExecuteEngineStrings inString) { return inString.ToString(); }
			protected override bool ShouldUseHTML() { return false; }
			protected override void DoNavigate(SurveyToGo.ExecuteEngines.IdxChangeEventArgs inNavParams) { }
			protected override int GetBucketCount(int bucketId, int inIgnoreSubjectID) { return 0; }
			public override System.Data.DataRow GetSubjectRow() { return Subject; }
			/// <summary>
			/// A bucket counts the current subject when CalcBucket returns 1 for the bucket's ID.
			/// </summary>
			public bool CountsIn(int inBucketID) { return UserLogic.CalcBucket(inBucketID) == 1; }
		}

		/// <summary>A subject store of the organisation whose fields are the samples' descriptors.</summary>
		private static void NewStore()
		{
			// The item template for the store's fields. The names match the descriptors the sample
			// below picks from its combo box.
			const string item = "<Item name=\"{0}\" codeName=\"{0}\" notify=\"0\" type=\"{1}\" isTag=\"{2}\" isName=\"False\" />";
			int storeID;
			string errors;
			Assert.True(STGSubjStore.Service.CreateNewSubStoreWithReturnAndError("People " + Guid.NewGuid().ToString("N"), 0, "", 0, "",
				"<Items>" + string.Format(item, "Code", 0, "True") + string.Format(item, "Age", 1, "False") + string.Format(item, "City", 0, "False") +
				string.Format(item, "Member", 2, "False") + string.Format(item, "Visit date", 3, "False") + "</Items>", null, out storeID, out errors));
		}

		/// <summary>
		/// A sample on a text field (City = Paris, split by age, and elsewhere), null checks, a Yes/No and a date
		/// field built, saved and assigned: its leaves become the survey's quota buckets, and each subject counts
		/// in those whose criteria it meets.
		/// </summary>
		[Fact]
		public void ASampleBuiltSavedAndAssignedSetsTheSurveysQuotas()
		{
			MainForm form = Designer.Start(mServer);
			try
			{
				NewStore();
				MainFormControl control = Designer.NewSurvey(form);
				Designer.SaveToServer(form, "Samples " + Guid.NewGuid().ToString("N"));
				decimal instance = control.SurveyEngine.InstanceID;
				string name = "Cities " + Guid.NewGuid().ToString("N").Substring(0, 6);
				// The visit date is written in the current culture's short form, the same text the
				// dialog takes and the saved node's value shows.
				string visit = new DateTime(2026, 12, 14).ToShortDateString();
				List<string> seen = Designer.Answering(() => Designer.Click(form, "Survey Tools", "Samples..."), dialog =>
				{
					if (!(dialog is SamplesForm))
					{
						dialog.DialogResult = DialogResult.OK;
						return true;
					}
					dialog.BeginInvoke((Action)delegate
					{
						Designer.Part<TextBox>(dialog, "txtName").Text = name;
						// A sample size of 200 is what the node percentages below turn into
						// quotas.
						Designer.Part<NumericUpDown>(dialog, "numSize").Value = 200;
						Designer.Part<Button>(dialog, "btnNew").PerformClick();
						TreeView tree = Designer.Part<TreeView>(dialog, "treeSample");
						// Paris (40%) split by age, elsewhere (20%), and 10% each on the null checks, members and visits
						foreach (string[] node in new[] { new[] { "City", "==", "Paris", "40" }, new[] { "City", "!=", "Paris", "20" }, new[] { "City", "Is Null", "", "10" },
							new[] { "City", "Is Not Null", "", "10" }, new[] { "Member", "==", "True", "10" }, new[] { "Visit date", ">", visit, "10" },
							new[] { "Age", "<", "30", "50" }, new[] { "Age", ">=", "30", "50" } })
						{
							// Age nodes go under the root's first child, the Paris node, because
							// it is added first. Every other node goes directly under the root.
							tree.SelectedNode = (node[0] == "Age") ? tree.Nodes[0].Nodes[0] : tree.Nodes[0];
							ComboBox descriptors = Designer.Part<ComboBox>(dialog, "comboDescriptor");
							descriptors.SelectedItem = descriptors.Items.Cast<object>().Single(d => d.ToString() == node[0]);
							ComboBox operators = Designer.Part<ComboBox>(dialog, "comboOperator");
							operators.SelectedItem = operators.Items.Cast<object>().Single(o => o.ToString() == node[1]);
							Designer.Part<TextBox>(dialog, "txtValue1").Text = node[2];
							Designer.Part<NumericUpDown>(dialog, "numPercent").Value = decimal.Parse(node[3]);
							Designer.Part<Button>(dialog, "btnAddNode").PerformClick();
						}
						Designer.Part<Button>(dialog, "btnSave").PerformClick();
						// The sample is saved first and then assigned, which makes the survey's
						// quotas from its leaves.
						Designer.Part<Button>(dialog, "btnAssign").PerformClick();
						dialog.Close();
					});
					return true;
				});

				Assert.Contains(seen, s => s.Contains("quotas were set"));
				SamplerWire.SamplesInfo[] samples = Sampler.Service.GetSamples();
				// The saved sample has no instance, and the assigned copy points back to it
				// through ParentID and keeps the size 200.
				SamplerWire.SamplesInfo saved = samples.Single(s => s.Name == name && s.InstanceID <= 0);
				SamplerWire.SamplesInfo assigned = samples.Single(s => s.InstanceID == instance);
				Assert.Equal(saved.ID, assigned.ParentID);
				Assert.Equal(200, assigned.Size);
				SamplerWire.SampleNodeInfo[] nodes = Sampler.Service.GetSampleTreeById(assigned.ID).Root.Childerns;
				// Trim removes the trailing space left by the null checks, whose Value1 is empty.
				Assert.Equal(new[] { "City == Paris", "City != Paris", "City Is Null", "City Is Not Null", "Member == True", "Visit date > " + visit },
					nodes.Select(n => (n.Descriptor + " " + n.Operator + " " + n.Value1).Trim()).ToArray());
				// The sample's leaves are the survey's quota buckets.
				UserLogic.Creator.BucketData[] buckets = control.SurveyEngine.GetBucketData().OrderBy(b => b.GetID()).ToArray();
				// Worked from size 200: Paris takes 40% = 80, split evenly into two age leaves of
				// 40. Elsewhere takes 20% = 40. Each 10% node takes 20.
				Assert.Equal(new[] { 40, 40, 40, 20, 20, 20, 20 }, buckets.Select(b => b.DefaultQuota).ToArray());
				// Bucket IDs match the leaves in tree order: the two Paris age nodes first, then
				// the other five top-level nodes. The Paris node itself is not a bucket.
				Assert.Equal(buckets.Select(b => b.GetID()).ToArray(), nodes[0].Childerns.Concat(nodes.Skip(1)).Select(n => n.BucketId).ToArray());
				Interview interview = new Interview();
				// The interview runs on the survey's emulator copy, so the buckets it evaluates
				// are those of the assigned sample.
				Assert.True(interview.Init(control.SurveyEngine.GetSurveyForEmulator(), new Surveyor(), null, null, null, 0, "1.0"));
				System.Data.DataTable subjects = new System.Data.DataTable();
				subjects.Columns.Add("City", typeof(string));
				subjects.Columns.Add("Age", typeof(int));
				subjects.Columns.Add("Member", typeof(bool));
				subjects.Columns.Add("Visit date", typeof(DateTime));
				// (a subject with no city, no membership or no visit date: DBNull; no city counts as elsewhere too)
				DBNull none = DBNull.Value;
				// Buckets 0 to 6 are: Paris under 30, Paris 30 or older, not Paris, no city, a
				// city, member, and a visit after the set date. A young Paris member with a later
				// visit gives 0, 4, 5, 6. An older Paris non-member on the set date gives 1, 4.
				// London with no membership or visit gives 2, 4. The subject with no city, aged
				// 30, gives 2, 3, 5, 6.
				foreach (object[] subject in new[] { new object[] { "Paris", 25, true, new DateTime(2026, 12, 20), new[] { 0, 4, 5, 6 } },
					new object[] { "Paris", 40, false, new DateTime(2026, 12, 14), new[] { 1, 4 } }, new object[] { "London", 25, none, none, new[] { 2, 4 } },
					new object[] { none, 30, true, new DateTime(2026, 12, 15), new[] { 2, 3, 5, 6 } } })
				{
					// Rows.Add returns the new row, which becomes the interview's subject for this
					// pass.
					interview.Subject = subjects.Rows.Add(subject[0], subject[1], subject[2], subject[3]);
					Assert.Equal(((int[])subject[4]).Select(i => buckets[i]), buckets.Where(b => interview.CountsIn(b.GetID())));
				}
			}
			finally
			{
				form.Close();
			}
		}

		/// <summary>
		/// What SamplesManager cannot convert or assign is refused and leaves the server and the
		/// survey as they were; descriptors are found by name whatever its case.
		/// </summary>
		[Fact]
		public void SamplesThatCannotBeConvertedOrAssignedAreRefused()
		{
			MainForm form = Designer.Start(mServer);
			try
			{
				NewStore();
				MainFormControl control = Designer.NewSurvey(form);
				Designer.SaveToServer(form, "Samples " + Guid.NewGuid().ToString("N"));
				SamplesManager manager = new SamplesManager();
				// The manager offers nine operators with distinct names.
				Assert.Equal(9, manager.LoadOperators().Select(o => o.ToString()).Distinct().Count());
				// Descriptor lookup ignores case, and an unknown name gives null.
				Assert.Equal("Age", manager.GetDescriptorByName("aGE").name);
				Assert.Null(manager.GetDescriptorByName("Height"));
				int count = Sampler.Service.GetSamples().Length;

				// A child node without a descriptor makes the save fail, and the server's sample
				// count stays the same.
				STGSample noCriteria = new STGSample(100, new STGNode("No criteria", 100));
				noCriteria.Root.AddChild(new STGNode("All", 100));
				string errors;
				Assert.False(manager.SaveSample(noCriteria, out errors));
				Assert.Equal(count, Sampler.Service.GetSamples().Length);

				// The two children take 40 + 40 = 80 of 100. Such a sample still saves and loads,
				// but assigning it is refused. No sample then belongs to the instance, and the
				// survey has no buckets.
				STGSample uneven = new STGSample(100, new STGNode("Uneven", 100));
				uneven.Name = "Uneven";
				uneven.Root.AddChild(new STGNode("Young", 40, manager.GetDescriptorByName("Age"), Operator.Types[2], new object[] { "30" }));
				uneven.Root.AddChild(new STGNode("Old", 40, manager.GetDescriptorByName("Age"), Operator.Types[1], new object[] { "30" }));
				Assert.True(manager.SaveSample(uneven, out errors));
				SamplerWire.SamplesInfo saved = Sampler.Service.GetSamples().Last();
				STGSample loaded = manager.LoadSample(saved.ID, out errors);
				Assert.False(manager.AssignSample(control.SurveyEngine, loaded, control.SurveyEngine.InstanceID));
				Assert.DoesNotContain(Sampler.Service.GetSamples(), s => s.InstanceID == control.SurveyEngine.InstanceID);
				Assert.Empty(control.SurveyEngine.UserLogic.GetBuckets());

				// After a delete, loading gives null and a second delete fails.
				Assert.True(manager.DeleteSample(saved.ID, out errors));
				Assert.Null(manager.LoadSample(saved.ID, out errors));
				Assert.False(manager.DeleteSample(saved.ID, out errors));
			}
			finally
			{
				form.Close();
			}
		}

		/// <summary>
		/// Calculate draws each node's subjects from those that meet its criteria and its parents': the
		/// Paris half from Paris, the young of elsewhere from the young elsewhere; a sample that wants more
		/// Paris subjects than there are fails on the Paris node.
		/// </summary>
		[Fact]
		public void ASampleDrawsEachNodeFromTheSubjectsItsCriteriaSelect()
		{
			// The descriptors are built by hand, so Calculate runs on a local table without the
			// server.
			SurveyToGo.SubjectStore.SubjStoreInterface.HeaderItem city = new SurveyToGo.SubjectStore.SubjStoreInterface.HeaderItem();
			city.name = city.codeName = "City";
			city.type = SurveyToGo.SubjectStore.SubjStoreInterface.FieldType.String;
			SurveyToGo.SubjectStore.SubjStoreInterface.HeaderItem age = new SurveyToGo.SubjectStore.SubjStoreInterface.HeaderItem();
			age.name = age.codeName = "Age";
			age.type = SurveyToGo.SubjectStore.SubjStoreInterface.FieldType.Number;
			System.Data.DataTable subjects = new System.Data.DataTable();
			subjects.Columns.Add("City", typeof(string));
			subjects.Columns.Add("Age", typeof(int));
			foreach (object[] subject in new[] { new object[] { "Paris", 25 }, new object[] { "Paris", 35 }, new object[] { "Paris", 45 },
				new object[] { "London", 25 }, new object[] { "Rome", 25 }, new object[] { "Oslo", 60 }, new object[] { "Madrid", 70 } })
				subjects.Rows.Add(subject);
			// With size 4, Paris and Elsewhere take 2 each. The Young node takes all of
			// Elsewhere's 2, from London and Rome, the only young subjects outside Paris. With
			// size 7, half needs more than the three Paris rows.
			foreach (int size in new[] { 4, 7 })
			{
				STGSample sample = new STGSample(size, new STGNode("All", 100));
				STGNode paris = new STGNode("Paris", 50, city, Operator.Types[5], new object[] { "Paris" });
				STGNode elsewhere = new STGNode("Elsewhere", 50, city, Operator.Types[6], new object[] { "Paris" });
				elsewhere.AddChild(new STGNode("Young", 100, age, Operator.Types[2], new object[] { "30" }));
				sample.Root.AddChild(paris);
				sample.Root.AddChild(elsewhere);
				// The tree must validate before Calculate is tried.
				Assert.True(sample.Validate());
				System.Data.DataRow[] drawn;
				if (size == 4)
				{
					// The drawn rows come in node order: the Paris pair first, then the pair from
					// Young, sorted here because their order is not fixed.
					Assert.True(sample.Calculate(subjects, out drawn));
					Assert.Equal(new[] { "Paris", "Paris" }, drawn.Take(2).Select(r => (string)r["City"]).ToArray());
					Assert.Equal(new[] { "London", "Rome" }, drawn.Skip(2).Select(r => (string)r["City"]).OrderBy(c => c).ToArray());
				}
				else
				{
					// Calculate fails, and the Paris node reports too few subjects, with its real
					// count of 3.
					Assert.False(sample.Calculate(subjects, out drawn));
					Assert.True(paris.HasTooLittle);
					Assert.Equal(3, paris.RealCount);
				}
			}
		}
	}
}
