/*
 * Maintains the ordered list of a notification mail's field names. Add and Remove change the list
 * and raise FieldAdded or FieldRemoved with the affected index. The Fields property copies the
 * list out and loads it in.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SurveyToGo.Builder.Notify
{
	/// <summary>
	/// The subject fields a notification mail can name: field n is written {n} in the message.
	/// </summary>
	public class MailFieldsControl : UserControl
	{
		/// <summary>
		/// The index is the field's position in the list.
		/// </summary>
		public delegate void MailFieldsEventHandler(int inFieldIdx);

		public event MailFieldsEventHandler FieldAdded;
		public event MailFieldsEventHandler FieldRemoved;

		private ListBox listFields;
		private TextBox textField;
		private Button buttonAdd;
		private Button buttonRemove;

		public MailFieldsControl()
		{
			listFields = new ListBox();
			textField = new TextBox();
			buttonAdd = new Button();
			buttonRemove = new Button();
			textField.Dock = DockStyle.Top;
			buttonAdd.Text = "Add";
			buttonRemove.Text = "Remove";
			buttonAdd.Dock = buttonRemove.Dock = DockStyle.Bottom;
			listFields.Dock = DockStyle.Fill;
			buttonAdd.Click += new EventHandler(buttonAdd_Click);
			buttonRemove.Click += new EventHandler(buttonRemove_Click);
			Controls.Add(listFields);
			Controls.Add(textField);
			Controls.Add(buttonAdd);
			Controls.Add(buttonRemove);
		}

		/// <summary>The fields in their order; empty names are dropped.</summary>
		public string[] Fields
		{
			get
			{
				List<string> lFields = new List<string>();
				foreach (object lItem in listFields.Items)
					lFields.Add((string)lItem);
				return lFields.ToArray();
			}
			set
			{
				listFields.Items.Clear();
				// Loading the list raises no events; only the Add and Remove buttons do.
				foreach (string lField in value)
					if (!string.IsNullOrEmpty(lField))
						listFields.Items.Add(lField);
			}
		}

		private void buttonAdd_Click(object sender, EventArgs e)
		{
			string lField = textField.Text.Trim();
			if (lField.Length == 0)
				return;
			// Add returns the new item's index, which for this unsorted list is the last position.
			int lIdx = listFields.Items.Add(lField);
			textField.Text = string.Empty;
			if (null != FieldAdded)
				FieldAdded(lIdx);
		}

		private void buttonRemove_Click(object sender, EventArgs e)
		{
			int lIdx = listFields.SelectedIndex;
			if (lIdx < 0)
				return;
			// Every field after the removed one moves down by one. Removing 1 from fields 0, 1, 2
			// turns the old 2 into 1, so listeners need the index to renumber.
			listFields.Items.RemoveAt(lIdx);
			if (null != FieldRemoved)
				FieldRemoved(lIdx);
		}
	}
}
