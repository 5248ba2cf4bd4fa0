using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SPSGWrap;
using SurveyToGo.ControlLib;
using Xunit;

namespace SurveyToGo.Tests
{
	[Collection("WinForms")]
	public class ControlsTests
	{
		/// <summary>
		/// A list as 046's lists derive it: it counts the rows the user added and the finished edits.
		/// </summary>
		private class RowList : EditableListView
		{
			public int NewItems;
			public List<string> Edits = new List<string>();

			protected override void HandleNewItem(EditableListViewItem ioItem)
			{
				NewItems++;
			}

			protected override void OnEditDone(EditableListViewPart inPart, EditableListViewItem inItem, int inSubItem)
			{
				Edits.Add(inPart.Name + "=" + inItem.Values[inSubItem]);
				base.OnEditDone(inPart, inItem, inSubItem);
			}
		}

		/// <summary>
		/// A header whose mouse click the test can give, as the grid gives it when the user clicks.
		/// </summary>
		private class ClickableHeader : DataGridViewAutoFilterColumnHeaderCell
		{
			public ClickableHeader(Font inFont) : base(inFont)
			{
			}

			public void ClickAt(int inX, int inY)
			{
				OnMouseClick(new DataGridViewCellMouseEventArgs(ColumnIndex, -1, inX, inY, new MouseEventArgs(MouseButtons.Left, 1, inX, inY, 0)));
			}
		}

		private class Grid : FilterableDataGridView
		{
			protected override DataGridViewColumnHeaderCell CreateDataGridViewHeader(DataColumn col, Font inFont)
			{
				return new ClickableHeader(inFont);
			}
		}

		/// <summary>
		/// Notes every tool strip that paints, so the drop-down a header opens can be found.
		/// </summary>
		private class StripCatcher : ToolStripProfessionalRenderer
		{
			public List<ToolStrip> Strips = new List<ToolStrip>();

			protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
			{
				if (!Strips.Contains(e.ToolStrip))
					Strips.Add(e.ToolStrip);
				base.OnRenderToolStripBackground(e);
			}
		}

		private static void Pump()
		{
			for (int i = 0; i < 5; i++)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(20);
			}
		}

		private static MiniEdit OpenEditor(EditableListView inList)
		{
			return inList.ListView.Controls.OfType<MiniEdit>().Single(m => m.Visible);
		}

		private static void PressEscape(Control inControl)
		{
			Message msg = Message.Create(inControl.Handle, 0x0100, (IntPtr)Keys.Escape, IntPtr.Zero);
			inControl.PreProcessMessage(ref msg);
		}

		[Fact]
		public void EditableListAddsEditsAndRemovesRows()
		{
			using (Form form = new Form())
			{
				RowList list = new RowList();
				TextBox other = new TextBox();
				list.Dock = DockStyle.Fill;
				other.Dock = DockStyle.Bottom;
				form.Controls.Add(list);
				form.Controls.Add(other);
				list.SetParts(new EditableListViewPartText("Name", "<Set name>", null, false),
					new EditableListViewPartInteger("Quota", "<Set quota>", 20));
				int changes = 0, news = 0, deletes = 0;
				list.ContentsChanged += delegate { changes++; };
				list.New += delegate { news++; };
				list.Delete += delegate { deletes++; };
				form.Show();
				Pump();

				Assert.Equal(new[] { "Name", "Quota" }, list.ListView.Columns.Cast<ColumnHeader>().Select(c => c.Text).ToArray());

				// Add: a row at the defaults, with the first column's editor open over it.
				list.OnNew();
				Pump();
				EditableListViewItem first = (EditableListViewItem)list.ListView.Items[0];
				Assert.Equal(1, list.NewItems);
				Assert.Equal(1, news);
				Assert.Equal(new object[] { null, 20 }, first.Values);
				Assert.Equal("<Set name>", first.SubItems[0].Text);
				Assert.Equal("<Set quota>", first.SubItems[1].Text);

				// Edit: leaving the editor keeps the typed text.
				OpenEditor(list).Text = "North";
				other.Focus();
				Pump();
				Assert.Equal("North", first.Values[0]);
				Assert.Equal("North", first.SubItems[0].Text);
				Assert.Equal(new[] { "Name=North" }, list.Edits);
				Assert.Equal(1, changes);

				// Escape cancels: the second row keeps its defaults and no edit is reported.
				list.OnNew();
				Pump();
				EditableListViewItem second = (EditableListViewItem)list.ListView.Items[1];
				MiniEdit editor = OpenEditor(list);
				editor.Text = "South";
				PressEscape(editor);
				Pump();
				Assert.Null(second.Values[0]);
				Assert.Equal("<Set name>", second.SubItems[0].Text);
				Assert.Single(list.Edits);
				Assert.False(editor.Visible);

				// An emptied cell goes back to the part's default value and text.
				list.OnNew();
				Pump();
				EditableListViewItem third = (EditableListViewItem)list.ListView.Items[2];
				OpenEditor(list).Text = string.Empty;
				other.Focus();
				Pump();
				Assert.Null(third.Values[0]);
				Assert.Equal("<Set name>", third.SubItems[0].Text);
				Assert.Equal(new[] { "Name=North", "Name=" }, list.Edits);

				// Up moves the selected row; the top row cannot go further up.
				list.ListView.SelectedItems.Clear();
				third.Selected = true;
				list.MoveSelectedItems(true);
				Assert.Equal(new ListViewItem[] { first, third, second }, list.ListView.Items.Cast<ListViewItem>().ToArray());
				list.ListView.SelectedItems.Clear();
				first.Selected = true;
				list.MoveSelectedItems(true);
				Assert.Same(first, list.ListView.Items[0]);

				// Remove: of the selected rows, only the deletable ones go.
				first.Deletable = false;
				first.Selected = true;
				second.Selected = true;
				list.OnDelete();
				Assert.Equal(new ListViewItem[] { first, third }, list.ListView.Items.Cast<ListViewItem>().ToArray());
				Assert.Equal(1, deletes);

				list.ClearItems();
				Assert.Empty(list.ListView.Items);
			}
		}

		private static DataTable Visits()
		{
			DataTable table = new DataTable("Visits");
			table.Columns.Add("City", typeof(string));
			table.Columns.Add("Visits", typeof(int));
			table.Rows.Add("Haifa", 3);
			table.Rows.Add("Eilat", 1);
			table.Rows.Add("Haifa", 1);
			table.Rows.Add(DBNull.Value, 3);
			table.Rows.Add("O'Hara", 3);
			return table;
		}

		/// <summary>
		/// Clicks the drop-down button of a column's header and returns the list it opens.
		/// </summary>
		private static ToolStrip OpenDropDown(Grid inGrid, StripCatcher inCatcher, int inColumn)
		{
			inCatcher.Strips.Clear();
			Rectangle cell = inGrid.View.GetCellDisplayRectangle(inColumn, -1, false);
			((ClickableHeader)inGrid.View.Columns[inColumn].HeaderCell).ClickAt(cell.Width - 10, cell.Height / 2);
			Pump();
			return inCatcher.Strips.OfType<ContextMenuStrip>().Single();
		}

		private static void Choose(Grid inGrid, StripCatcher inCatcher, int inColumn, string inEntry)
		{
			ToolStrip menu = OpenDropDown(inGrid, inCatcher, inColumn);
			menu.Items.Cast<ToolStripItem>().Single(i => i.Text == inEntry).PerformClick();
			menu.Hide();
			Pump();
		}

		private static string[] Cities(Grid inGrid)
		{
			return inGrid.FilteredData.Cast<DataRowView>().Select(r => r["City"] == DBNull.Value ? "-" : r["City"] + "/" + r["Visits"]).ToArray();
		}

		private static string CountText(Grid inGrid)
		{
			return inGrid.Controls.OfType<Label>().Single(l => l.Name == "lblFilteredLines").Text;
		}

		/// <summary>
		/// Runs inAction while answering the grid's dialogs as a user would: the save dialog gets
		/// inPath, the "open the file?" question gets No.
		/// </summary>
		private static void AnswerDialogs(string inPath, Action inAction)
		{
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
				{
					List<Control> all = new List<Control>();
					Stack<Control> todo = new Stack<Control>(new Control[] { dialog });
					while (todo.Count > 0)
					{
						Control c = todo.Pop();
						all.Add(c);
						foreach (Control child in c.Controls)
							todo.Push(child);
					}
					if (dialog.Text == "Choose file")
					{
						all.OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && !c.Items.Cast<object>().Any(i => i.ToString().StartsWith("Excel"))).Text = inPath;
						all.OfType<Button>().Single(b => b.Text == "Save").PerformClick();
					}
					else
					{
						Button no = all.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "No");
						if (no != null)
							no.PerformClick();
					}
				}
			};
			timer.Start();
			try
			{
				inAction();
			}
			finally
			{
				timer.Stop();
				timer.Dispose();
			}
		}

		private static void WithGrid(Action<Grid, StripCatcher> inTest)
		{
			ToolStripRenderer oldRenderer = ToolStripManager.Renderer;
			StripCatcher catcher = new StripCatcher();
			ToolStripManager.Renderer = catcher;
			try
			{
				using (Form form = new Form())
				{
					form.Size = new Size(600, 400);
					Grid grid = new Grid();
					grid.Dock = DockStyle.Fill;
					form.Controls.Add(grid);
					form.Show();
					grid.SetData(Visits());
					Pump();
					inTest(grid, catcher);
				}
			}
			finally
			{
				ToolStripManager.Renderer = oldRenderer;
			}
		}

		[Fact]
		public void FilterableGridFiltersThroughItsHeaderDropDowns()
		{
			WithGrid(delegate(Grid grid, StripCatcher catcher)
			{
				Assert.True(grid.View.Columns.Cast<DataGridViewColumn>().All(c => c.HeaderCell is DataGridViewAutoFilterColumnHeaderCell));
				Assert.Equal("Total lines: 5", CountText(grid));

				// The list offers (All), (Blanks) for the empty cell and the distinct values, sorted.
				ToolStrip menu = OpenDropDown(grid, catcher, 0);
				Assert.Equal(new[] { "(All)", "(Blanks)", "Eilat", "Haifa", "O'Hara" }, menu.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray());
				Assert.True(((ToolStripMenuItem)menu.Items[0]).Checked);
				menu.Hide();

				Choose(grid, catcher, 0, "Haifa");
				Assert.Equal(new[] { "Haifa/3", "Haifa/1" }, Cities(grid));
				Assert.Equal("Found 2 of 5", CountText(grid));

				// Numbers sort as numbers; a second column's filter joins the first with AND.
				menu = OpenDropDown(grid, catcher, 1);
				Assert.Equal(new[] { "(All)", "1", "3" }, menu.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray());
				menu.Hide();
				Choose(grid, catcher, 1, "3");
				Assert.Equal(new[] { "Haifa/3" }, Cities(grid));

				// The chosen entry is checked; (All) drops this column's filter only.
				menu = OpenDropDown(grid, catcher, 0);
				Assert.True(((ToolStripMenuItem)menu.Items.Cast<ToolStripItem>().Single(i => i.Text == "Haifa")).Checked);
				menu.Hide();
				Choose(grid, catcher, 0, "(All)");
				Assert.Equal(new[] { "Haifa/3", "-", "O'Hara/3" }, Cities(grid));

				Choose(grid, catcher, 0, "(Blanks)");
				Assert.Equal(new[] { "-" }, Cities(grid));
				Choose(grid, catcher, 0, "O'Hara");
				Assert.Equal(new[] { "O'Hara/3" }, Cities(grid));

				// A filter cleared on the grid is not brought back by the next choice.
				grid.ClearFilter();
				Pump();
				Assert.Equal("Total lines: 5", CountText(grid));
				Choose(grid, catcher, 1, "1");
				Assert.Equal(new[] { "Eilat/1", "Haifa/1" }, Cities(grid));
			});
		}

		[Fact]
		public void FilterableGridExportsToAWorkbook()
		{
			WithGrid(delegate(Grid grid, StripCatcher catcher)
			{
				Choose(grid, catcher, 0, "Haifa");
				string filtered = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xls");
				string all = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xlsx");
				try
				{
					AnswerDialogs(filtered, grid.DoExportFiltered);
					AnswerDialogs(all, grid.DoExport);

					// Only the rows the filter shows; the full export ignores the filter.
					DataTable back = WorkbookWrap.ReadAsDataSet(filtered, true, true, false).Tables[0];
					Assert.Equal(new[] { "Haifa|3", "Haifa|1" }, back.Rows.Cast<DataRow>().Select(r => r[0] + "|" + r[1]).ToArray());
					back = WorkbookWrap.ReadAsDataSet(all, true, true, false).Tables[0];
					Assert.Equal(new[] { "Haifa|3", "Eilat|1", "Haifa|1", "|3", "O'Hara|3" }, back.Rows.Cast<DataRow>().Select(r => r[0] + "|" + r[1]).ToArray());
				}
				finally
				{
					File.Delete(filtered);
					File.Delete(all);
				}
			});
		}

		/// <summary>
		/// An export whose file cannot be written (its folder is a file) tells the user so.
		/// </summary>
		[Fact]
		public void FilterableGridTellsTheUserWhenTheExportFails()
		{
			WithGrid(delegate(Grid grid, StripCatcher catcher)
			{
				string notAFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
				File.WriteAllText(notAFolder, "");
				List<string> messages = new List<string>();
				Timer timer = new Timer();
				timer.Interval = 100;
				timer.Tick += delegate
				{
					foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Text != "Choose file").ToArray())
					{
						// Mono's message box draws its text itself and keeps it in msgbox_text.
						messages.Add(dialog.Text + ": " + dialog.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(dialog));
						dialog.Close();
					}
				};
				timer.Start();
				try
				{
					AnswerDialogs(Path.Combine(notAFolder, "visits.xls"), grid.DoExport);
				}
				finally
				{
					timer.Stop();
					timer.Dispose();
					File.Delete(notAFolder);
				}
				Assert.Equal(new[] { "Error: Could not export to file." }, messages.ToArray());
			});
		}
	}
}
