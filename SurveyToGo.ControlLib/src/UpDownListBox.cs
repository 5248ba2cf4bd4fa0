using System;
using System.Drawing;
using System.Windows.Forms;

namespace SurveyToGo.ControlLib
{
	/// <summary>
	/// A list box with Up and Down buttons that move the selected item one place. The first
	/// FreezeTop items stay where they are: they cannot be moved, and no item moves above them.
	/// </summary>
	public class UpDownListBox : UserControl
	{
		private ListBox lstItems;
		private Panel pnlButtons;
		private Button btnUp;
		private Button btnDown;
		private int mFreezeTop;

		public event EventHandler SelectedIndexChanged;

		public UpDownListBox()
		{
			InitializeComponent();
			UpdateButtons();
		}

		private void InitializeComponent()
		{
			this.lstItems = new ListBox();
			this.pnlButtons = new Panel();
			this.btnUp = new Button();
			this.btnDown = new Button();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// lstItems
			// 
			this.lstItems.Dock = DockStyle.Fill;
			this.lstItems.IntegralHeight = false;
			this.lstItems.Name = "lstItems";
			this.lstItems.SelectedIndexChanged += new EventHandler(this.lstItems_SelectedIndexChanged);
			// 
			// pnlButtons
			// 
			this.pnlButtons.Controls.Add(this.btnDown);
			this.pnlButtons.Controls.Add(this.btnUp);
			this.pnlButtons.Dock = DockStyle.Right;
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Width = 28;
			// 
			// btnUp
			// 
			this.btnUp.Location = new Point(2, 0);
			this.btnUp.Name = "btnUp";
			this.btnUp.Size = new Size(24, 24);
			this.btnUp.Text = "^";
			this.btnUp.Click += new EventHandler(this.btnUp_Click);
			// 
			// btnDown
			// 
			this.btnDown.Location = new Point(2, 26);
			this.btnDown.Name = "btnDown";
			this.btnDown.Size = new Size(24, 24);
			this.btnDown.Text = "v";
			this.btnDown.Click += new EventHandler(this.btnDown_Click);
			// 
			// UpDownListBox
			// 
			this.Controls.Add(this.lstItems);
			this.Controls.Add(this.pnlButtons);
			this.Name = "UpDownListBox";
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		public ListBox.ObjectCollection Items
		{
			get { return lstItems.Items; }
		}

		public object SelectedItem
		{
			get { return lstItems.SelectedItem; }
			set { lstItems.SelectedItem = value; }
		}

		public int SelectedIndex
		{
			get { return lstItems.SelectedIndex; }
			set { lstItems.SelectedIndex = value; }
		}

		/// <summary>
		/// How many items at the top of the list stay in place.
		/// </summary>
		public int FreezeTop
		{
			get { return mFreezeTop; }
			set
			{
				mFreezeTop = Math.Max(0, value);
				UpdateButtons();
			}
		}

		public bool ShowUpDown
		{
			get { return pnlButtons.Visible; }
			set { pnlButtons.Visible = value; }
		}

		/// <summary>
		/// Moves the selected item one place up (inUp) or down, and keeps it selected. Nothing
		/// moves into or out of the frozen top, nor past either end.
		/// </summary>
		private void MoveSelected(bool inUp)
		{
			int index = lstItems.SelectedIndex;
			int target = index + (inUp ? -1 : 1);
			if (index < mFreezeTop || target < mFreezeTop || target >= lstItems.Items.Count)
				return;

			object item = lstItems.Items[index];
			lstItems.BeginUpdate();
			lstItems.Items.RemoveAt(index);
			lstItems.Items.Insert(target, item);
			lstItems.EndUpdate();
			lstItems.SelectedIndex = target;
		}

		private void UpdateButtons()
		{
			int index = lstItems.SelectedIndex;
			btnUp.Enabled = index > mFreezeTop;
			btnDown.Enabled = index >= mFreezeTop && index < lstItems.Items.Count - 1;
		}

		private void btnUp_Click(object sender, EventArgs e)
		{
			MoveSelected(true);
		}

		private void btnDown_Click(object sender, EventArgs e)
		{
			MoveSelected(false);
		}

		private void lstItems_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateButtons();
			if (SelectedIndexChanged != null)
				SelectedIndexChanged(this, e);
		}
	}
}
