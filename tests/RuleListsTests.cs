using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SurveyToGo.ControlLib;
using SurveyToGo.UserLogic.Creator;
using SurveyToGo.UserLogic.Creator.UI;
using SurveyToGo.UserLogic.Interfaces;
using Xunit;

namespace SurveyToGo.Tests
{
	/// <summary>
	/// 046's rule lists: rows are added, edited in place and removed the way the user does it, and
	/// each list gives back its own rule data.
	/// </summary>
	[Collection("WinForms")]
	public class RuleListsTests
	{
		private static void Pump()
		{
			for (int i = 0; i < 5; i++)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(20);
			}
		}

		/// <summary>
		/// Shows the list in a form, with a text box to move the focus to when an edit is done.
		/// </summary>
		private static Form Show(EditableListView inList, out TextBox outOther)
		{
			Form form = new Form();
			form.Width = 900;
			form.Height = 400;
			outOther = new TextBox();
			inList.Dock = DockStyle.Fill;
			outOther.Dock = DockStyle.Bottom;
			form.Controls.Add(inList);
			form.Controls.Add(outOther);
			form.Show();
			Pump();
			return form;
		}

		/// <summary>
		/// Selects the row and double-clicks the cell, as the user opens a cell's editor.
		/// </summary>
		private static void DoubleClickCell(EditableListView inList, ListViewItem inItem, int inColumn)
		{
			ListView lvw = inList.ListView;
			lvw.SelectedItems.Clear();
			inItem.Selected = true;
			int x = inItem.Bounds.Left + 3;
			for (int i = 0; i < inColumn; i++)
				x += lvw.Columns[i].Width;
			typeof(Control).GetMethod("OnMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(lvw, new object[] { new MouseEventArgs(MouseButtons.Left, 2, x, inItem.Bounds.Top + 3, 0) });
			Pump();
		}

		/// <summary>
		/// Types into the open text editor and leaves it.
		/// </summary>
		private static void TypeText(EditableListView inList, TextBox inOther, string inText)
		{
			inList.ListView.Controls.OfType<MiniEdit>().Single(m => m.Visible).Text = inText;
			inOther.Focus();
			Pump();
		}

		/// <summary>
		/// Types into the open number editor and leaves it.
		/// </summary>
		private static void TypeNumber(EditableListView inList, TextBox inOther, string inText)
		{
			inList.ListView.Controls.OfType<NumEdit>().Single(m => m.Visible).Text = inText;
			inOther.Focus();
			Pump();
		}

		/// <summary>
		/// Picks an entry of the open drop-down by its text; gives the entries it offered.
		/// </summary>
		private static string[] Choose(EditableListView inList, string inText)
		{
			ComboBox box = inList.ListView.Controls.OfType<ComboBox>().Single(c => c.Visible);
			string[] offered = box.Items.Cast<object>().Select(i => i.ToString()).ToArray();
			box.DroppedDown = false;
			box.SelectedIndex = Array.IndexOf(offered, inText);
			Pump();
			return offered;
		}

		private static string[] Texts(ListViewItem inItem)
		{
			return inItem.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
		}

		private static void Delete(EditableListView inList, params ListViewItem[] inItems)
		{
			inList.ListView.SelectedItems.Clear();
			foreach (ListViewItem item in inItems)
				item.Selected = true;
			inList.OnDelete();
		}

		[Fact]
		public void BucketListKeepsQuotasThroughAddEditAndRemove()
		{
			UserLogicCreator logic = new UserLogicCreator();
			logic.Create();
			BucketListView list = new BucketListView();
			list.UserLogic = logic;
			TextBox other;
			using (Show(list, out other))
			{
				BucketData north = new BucketData("North", "Q1 == 1", 30, true, "North is full");
				north.SetID(7);
				list.SetBuckets(new[] { new BucketData("Hidden", "true", 5, false, ""), north });
				EditableListViewItem first = (EditableListViewItem)list.ListView.Items.Cast<ListViewItem>().Single();
				Assert.Equal(new[] { "North", "Q1 == 1", "30", "North is full" }, Texts(first));

				// Add: a name already in the list gets a suffix; the other cells are set by double-click.
				list.OnNew();
				Pump();
				EditableListViewItem added = (EditableListViewItem)list.ListView.Items[1];
				TypeText(list, other, "North");
				DoubleClickCell(list, added, 1);
				TypeText(list, other, "Q2 > 3");
				DoubleClickCell(list, added, 2);
				TypeNumber(list, other, "45");
				Assert.Equal(new[] { "North_0", "Q2 > 3", "45", "<Set message>" }, Texts(added));

				// Edit: the loaded bucket is updated in place and keeps its ID; the new one draws an ID.
				DoubleClickCell(list, first, 2);
				TypeNumber(list, other, "35");
				DoubleClickCell(list, first, 3);
				TypeText(list, other, "Quota reached");
				BucketData[] buckets = list.GetBuckets();
				Assert.Equal(2, buckets.Length);
				Assert.Same(north, buckets[0]);
				Assert.Equal(new object[] { 7, "North", "Q1 == 1", 35, "Quota reached" },
					new object[] { north.GetID(), north.Name, north.Expression, north.DefaultQuota, north.Message });
				Assert.Equal(new object[] { 1, "North_0", "Q2 > 3", 45, "", true },
					new object[] { buckets[1].GetID(), buckets[1].Name, buckets[1].Expression, buckets[1].DefaultQuota, buckets[1].Message, buckets[1].UserVisible });

				// Remove: the removed bucket is gone; an empty list gives null.
				Delete(list, first);
				Assert.Equal(new[] { "North_0" }, list.GetBuckets().Select(b => b.Name).ToArray());
				Delete(list, added);
				Assert.Null(list.GetBuckets());
			}
		}

		[Fact]
		public void BucketListGivesImportedQuotasTheirOwnIDs()
		{
			UserLogicCreator logic = new UserLogicCreator();
			logic.Create();
			BucketListView list = new BucketListView();
			list.UserLogic = logic;
			TextBox other;
			using (Show(list, out other))
			{
				// A table laid out the way the list exports it.
				System.Data.DataTable table = new System.Data.DataTable();
				table.Columns.Add("BucketID", typeof(int));
				table.Columns.Add("Name", typeof(string));
				table.Columns.Add("Expression", typeof(string));
				table.Columns.Add("Message", typeof(string));
				table.Columns.Add("Default Quota", typeof(int));
				table.Rows.Add(3, "North", "Q1 == 1", "North is full", 30);
				table.Rows.Add(4, "South", "Q1 == 2", "South is full", 40);
				typeof(BucketListView).GetMethod("ImportFromDataTable", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { table });
				Pump();

				// Saving gives each imported quota an ID of its own, so the list loads them back.
				BucketData[] buckets = list.GetBuckets();
				Assert.Equal(new object[] { "North", 30, "South", 40 },
					new object[] { buckets[0].Name, buckets[0].DefaultQuota, buckets[1].Name, buckets[1].DefaultQuota });
				Assert.Equal(new[] { 1, 2 }, buckets.Select(b => b.GetID()).ToArray());
				list.SetBuckets(buckets);
				Assert.Equal(new[] { "North", "South" }, list.GetBuckets().Select(b => b.Name).ToArray());
			}
		}

		[Fact]
		public void ConstListChecksNamesAndValuesByType()
		{
			ConstListView list = new ConstListView();
			TextBox other;
			using (Show(list, out other))
			{
				Assert.Empty(list.ListView.Items);
				Assert.Null(list.GetConsts());
				list.SetConsts(new[] { new SurveyConstant { mName = "MaxAge", mType = eSurveyConstantType.Integer, mValue = 120 } });
				EditableListViewItem first = (EditableListViewItem)list.ListView.Items[0];
				Assert.Equal(new[] { "MaxAge", "Integer", "120" }, Texts(first));

				// Add: a name already in the list gets a suffix (with a beep, which does nothing here).
				list.OnNew();
				Pump();
				EditableListViewItem added = (EditableListViewItem)list.ListView.Items[1];
				TypeText(list, other, "MaxAge");
				Assert.Equal("MaxAge_0", added.SubItems[0].Text);
				DoubleClickCell(list, added, 1);
				Assert.Equal(new[] { "String", "DateTime", "Integer", "Decimal", "Boolean" }, Choose(list, "Boolean"));
				// A value that is no Boolean is emptied again; a Boolean stays.
				DoubleClickCell(list, added, 2);
				TypeText(list, other, "maybe");
				Assert.Equal(new[] { "MaxAge_0", "Boolean", "<Const Value>" }, Texts(added));
				Assert.Null(added.Values[2]);
				DoubleClickCell(list, added, 2);
				TypeText(list, other, "true");

				// Edit: a type that the value does not fit falls back to String.
				DoubleClickCell(list, first, 1);
				Choose(list, "Boolean");
				Assert.Equal(new[] { "MaxAge", "String", "120" }, Texts(first));

				SurveyConstant[] consts = list.GetConsts();
				Assert.Equal(new object[] { "MaxAge", eSurveyConstantType.String, "120", "MaxAge_0", eSurveyConstantType.Boolean, true },
					consts.SelectMany(c => new object[] { c.mName, c.mType, c.mValue }).ToArray());

				// Remove.
				Delete(list, first);
				Assert.Equal(new[] { "MaxAge_0" }, list.GetConsts().Select(c => c.mName).ToArray());
			}
		}

		[Fact]
		public void JumpListKeepsDefaultAndConditionsWithTheirTargets()
		{
			StringIntegerCombo[] questions = { new StringIntegerCombo("1. Age", 1), new StringIntegerCombo("3. City", 3) };
			StringIntegerCombo[] chapters = { new StringIntegerCombo("Intro", 10), new StringIntegerCombo("Outro", 11) };
			GetListOfValuesForActionHandler values = delegate (eJumpQuestionResult inAction)
			{
				return inAction == eJumpQuestionResult.ejqrIndex ? questions : inAction == eJumpQuestionResult.ejqrChapter ? chapters : null;
			};
			GetTargetNameForIdxHandler names = delegate (eJumpQuestionResult inAction, int inIdx)
			{
				return (inAction == eJumpQuestionResult.ejqrIndex ? questions : chapters).Single(c => c.Integer == inIdx).String;
			};
			JumpConditionsListView list = new JumpConditionsListView(values, names);
			TextBox other;
			using (Show(list, out other))
			{
				Assert.Null(list.GetJumpInfo());
				list.SetRules(new JumpInfo(new[] { new JumpInfo.JumpCondition("Q1 == 2", eJumpQuestionResult.ejqrIndex, 3) }, eJumpQuestionResult.ejqrSubmit, -1));
				EditableListViewItem def = (EditableListViewItem)list.ListView.Items[0];
				EditableListViewItem first = (EditableListViewItem)list.ListView.Items[1];
				Assert.Equal(new[] { "DEFAULT", "Submit", "Not Relevant" }, Texts(def));
				Assert.Equal(new[] { "Q1 == 2", "Goto index", "3. City" }, Texts(first));
				// The default row's condition cannot be edited.
				DoubleClickCell(list, def, 0);
				Assert.DoesNotContain(list.ListView.Controls.OfType<MiniEdit>(), m => m.Visible);

				// Add: condition, then action; a chapter jump asks for its target, chosen from the chapters.
				list.OnNew();
				Pump();
				EditableListViewItem added = (EditableListViewItem)list.ListView.Items[2];
				TypeText(list, other, "Q2 > 1");
				DoubleClickCell(list, added, 1);
				Assert.Equal(new[] { "Cancel", "Filter", "Goto index", "Next", "None", "Submit", "Goto Chapter" }, Choose(list, "Goto Chapter"));
				Assert.Equal("<Choose Target>", added.SubItems[2].Text);
				DoubleClickCell(list, added, 2);
				Assert.Equal(new[] { "Intro", "Outro" }, Choose(list, "Outro"));
				Assert.Equal(new[] { "Q2 > 1", "Goto Chapter", "Outro" }, Texts(added));

				// Edit: the default becomes Next, whose target is not relevant and offers no list.
				DoubleClickCell(list, def, 1);
				Choose(list, "Next");
				Assert.Equal(new[] { "DEFAULT", "Next", "Not Relevant" }, Texts(def));
				DoubleClickCell(list, def, 2);
				Assert.DoesNotContain(list.ListView.Controls.OfType<ComboBox>(), c => c.Visible);

				JumpInfo info = list.GetJumpInfo();
				Assert.Equal(eJumpQuestionResult.ejqrNext, info.defJump);
				Assert.Equal(-1, info.defIdx);
				Assert.Equal(new object[] { "Q1 == 2", eJumpQuestionResult.ejqrIndex, 3, "Q2 > 1", eJumpQuestionResult.ejqrChapter, 11 },
					info.conditions.SelectMany(c => new object[] { (string)c.condition, c.jump, c.idx }).ToArray());

				// Remove: the default row stays.
				Delete(list, def, first);
				Assert.Equal(new[] { def, added }, list.ListView.Items.Cast<ListViewItem>().ToArray());
				info = list.GetJumpInfo();
				Assert.Equal(eJumpQuestionResult.ejqrNext, info.defJump);
				Assert.Equal(new[] { "Q2 > 1" }, info.conditions.Select(c => (string)c.condition).ToArray());
			}
		}

		[Fact]
		public void ValidationListKeepsConditionsWithTheirIDs()
		{
			ValidationConditionListView list = new ValidationConditionListView();
			TextBox other;
			using (Show(list, out other))
			{
				ValidateInfo.ValidateCondition negative = new ValidateInfo.ValidateCondition("Q1 < 0", "Must be positive");
				negative.ID = 2;
				ValidateInfo start = new ValidateInfo(new[] { negative });
				start.nextID = 5;
				list.SetRules(start);
				EditableListViewItem first = (EditableListViewItem)list.ListView.Items[0];
				Assert.Equal(new[] { "Q1 < 0", "Must be positive" }, Texts(first));

				// Add: the new condition takes the next ID.
				list.OnNew();
				Pump();
				EditableListViewItem added = (EditableListViewItem)list.ListView.Items[1];
				TypeText(list, other, "Q1 > 100");
				DoubleClickCell(list, added, 1);
				TypeText(list, other, "Too big");

				// Edit.
				DoubleClickCell(list, first, 1);
				TypeText(list, other, "Must not be negative");

				ValidateInfo info = list.GetValidationInfo();
				Assert.Equal(6, info.nextID);
				Assert.Equal(new object[] { "Q1 < 0", "Must not be negative", 2, "Q1 > 100", "Too big", 5 },
					info.conditions.SelectMany(c => new object[] { (string)c.condition, c.msg, c.ID }).ToArray());

				// Remove: IDs already given out are not given again; an empty list gives null.
				Delete(list, first);
				info = list.GetValidationInfo();
				Assert.Equal(6, info.nextID);
				Assert.Equal(new[] { 5 }, info.conditions.Select(c => c.ID).ToArray());
				Delete(list, added);
				Assert.Null(list.GetValidationInfo());
			}
		}
	}
}
