using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EVVAVEL.OperatorConsole
{
	/// <summary>
	/// Edits the columns of a project's operations grid (the "Edit Columns..." link, GenUtils.EditColumns): which
	/// are shown and in what order, saved in the user's profile through OpGridColumnMgr; Reset goes back to the
	/// default columns.
	/// </summary>
	public class OpGridColumnsDlg : Form
	{
		private Guid mProjectID;
		private CheckedListBox lstColumns = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };

		public OpGridColumnsDlg(Guid inProjectID)
		{
			mProjectID = inProjectID;
			Text = "Edit Columns";
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new System.Drawing.Size(320, 420);
			FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Right, Width = 90, FlowDirection = FlowDirection.TopDown };
			Button btnUp = new Button { Text = "Up" };
			Button btnDown = new Button { Text = "Down" };
			Button btnReset = new Button { Text = "Reset" };
			Button btnOK = new Button { Text = "OK" };
			Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
			btnUp.Click += delegate { Move(-1); };
			btnDown.Click += delegate { Move(1); };
			btnReset.Click += new EventHandler(btnReset_Click);
			btnOK.Click += new EventHandler(btnOK_Click);
			buttons.Controls.AddRange(new Control[] { btnUp, btnDown, btnReset, btnOK, btnCancel });
			Controls.Add(lstColumns);
			Controls.Add(buttons);
			CancelButton = btnCancel;
			Fill(OpGridColumnMgr.Instance.GetGridColumnsForEdit(mProjectID, false, eOpGridMode.Project));
		}

		/// <summary>The handler of GenUtils.EditColumns: edits the columns of the project of the event.</summary>
		public static void EditColumns(object sender, ProjectGridEventArgs e)
		{
			using (OpGridColumnsDlg dlg = new OpGridColumnsDlg(e.ProjectID))
			{
				dlg.ShowDialog(Form.ActiveForm);
			}
		}

		private class ColumnItem
		{
			public OpGridColumn Column;

			public override string ToString()
			{
				return string.IsNullOrEmpty(Column.ColumnName) ? Column.ColumnType.ToString() : Column.ColumnName;
			}
		}

		private void Fill(OpGridColumn[] inColumns)
		{
			lstColumns.Items.Clear();
			List<OpGridColumn> columns = new List<OpGridColumn>(inColumns);
			// Stable by order: columns of the same order keep their place in the list.
			OpGridColumn[] sorted = columns.ToArray();
			int[] keys = Array.ConvertAll(sorted, c => c.Order * 1000 + columns.IndexOf(c));
			Array.Sort(keys, sorted);
			foreach (OpGridColumn column in sorted)
			{
				lstColumns.Items.Add(new ColumnItem { Column = column }, column.Visible);
			}
		}

		private void Move(int inBy)
		{
			int index = lstColumns.SelectedIndex;
			int to = index + inBy;
			if (index < 0 || to < 0 || to >= lstColumns.Items.Count)
			{
				return;
			}
			object item = lstColumns.Items[index];
			bool isChecked = lstColumns.GetItemChecked(index);
			lstColumns.Items.RemoveAt(index);
			lstColumns.Items.Insert(to, item);
			lstColumns.SetItemChecked(to, isChecked);
			lstColumns.SelectedIndex = to;
		}

		/// <summary>The columns as the list shows them: their order, and shown when checked.</summary>
		public OpGridColumn[] GetColumns()
		{
			OpGridColumn[] columns = new OpGridColumn[lstColumns.Items.Count];
			for (int i = 0; i < columns.Length; i++)
			{
				columns[i] = ((ColumnItem)lstColumns.Items[i]).Column;
				columns[i].Order = i;
				columns[i].Visible = lstColumns.GetItemChecked(i);
			}
			return columns;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			OpGridColumnMgr.Instance.SetGridColumns(mProjectID, false, eOpGridMode.Project, GetColumns());
			DialogResult = DialogResult.OK;
		}

		private void btnReset_Click(object sender, EventArgs e)
		{
			OpGridColumnMgr.Instance.ClearGridColumns(mProjectID, false, eOpGridMode.Project);
			Fill(OpGridColumnMgr.Instance.GetGridColumnsForEdit(mProjectID, false, eOpGridMode.Project));
		}
	}
}
