/*
 * Defines a DataGridView column whose cells default to ColorPickerCell and whose CellTemplate
 * setter throws InvalidCastException for some cell types; ShowText is only stored here.
 */
using System;
using System.Windows.Forms;

namespace SurveyToGo.ControlLib
{
	public class ColorPickerColumn : DataGridViewColumn
	{
		bool mShowText;

		public ColorPickerColumn()
			: base(new ColorPickerCell()){}

		public bool ShowText
		{
			get
			{
				return mShowText;
			}
			set
			{
				mShowText = value;
			}
		}

		public override DataGridViewCell CellTemplate
		{
			get
			{
				return base.CellTemplate;
			}
			set
			{
				if (value != null &&
					!value.GetType().IsAssignableFrom(typeof(ColorPickerCell)))
				{
					throw new InvalidCastException("Must be a ColorPicker");
				}
				base.CellTemplate = value;
			}
		}
	}
}
