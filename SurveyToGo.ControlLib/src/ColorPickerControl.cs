using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SurveyToGo.ControlLib
{
	/// <summary>
	/// Editor of a ColorPickerCell: the colour drop-down button, which opens the colour dialog
	/// when clicked. The grid gets the colour back as its name (for example "Red", or "ff102030"
	/// for an unnamed colour), which the cell parses into a Color.
	/// </summary>
	internal class ColorPickerControl : ColorCombo, IDataGridViewEditingControl
	{
		private DataGridView mGrid;
		private int mRowIndex;
		private bool mValueChanged;

		public Color Color
		{
			get { return PickedColor; }
			set { PickedColor = value; }
		}

		public bool ShowColorName
		{
			get { return ShowText; }
			set { ShowText = value; }
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			using (ColorDialog dialog = new ColorDialog())
			{
				dialog.Color = PickedColor;
				if (dialog.ShowDialog(this) == DialogResult.OK && dialog.Color != PickedColor)
				{
					PickedColor = dialog.Color;
					mValueChanged = true;
					if (mGrid != null)
						mGrid.NotifyCurrentCellDirty(true);
				}
			}
		}

		#region IDataGridViewEditingControl

		public DataGridView EditingControlDataGridView
		{
			get { return mGrid; }
			set { mGrid = value; }
		}

		public object EditingControlFormattedValue
		{
			get { return PickedColor.Name; }
			set
			{
				string text = value as string;
				if (!string.IsNullOrEmpty(text))
				{
					try
					{
						PickedColor = (Color)TypeDescriptor.GetConverter(typeof(Color)).ConvertFromString(text);
					}
					catch
					{
					}
				}
			}
		}

		public int EditingControlRowIndex
		{
			get { return mRowIndex; }
			set { mRowIndex = value; }
		}

		public bool EditingControlValueChanged
		{
			get { return mValueChanged; }
			set { mValueChanged = value; }
		}

		public Cursor EditingPanelCursor
		{
			get { return base.Cursor; }
		}

		public bool RepositionEditingControlOnValueChange
		{
			get { return false; }
		}

		public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
		{
			Font = dataGridViewCellStyle.Font;
		}

		/// <summary>
		/// Space and Enter open the colour dialog; other keys go to the grid when it wants them.
		/// </summary>
		public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
		{
			Keys key = keyData & Keys.KeyCode;
			return key == Keys.Space || key == Keys.Enter || !dataGridViewWantsInputKey;
		}

		public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
		{
			return EditingControlFormattedValue;
		}

		public void PrepareEditingControlForEdit(bool selectAll)
		{
		}

		#endregion
	}
}
