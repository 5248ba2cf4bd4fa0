using System;
using System.Drawing;
using System.Windows.Forms;

namespace SurveyToGo.ControlLib.Pocket
{
	/// <summary>
	/// Radio button whose text wraps onto more lines instead of running past MaximumSize.Width.
	/// </summary>
	public class WrappingRadioButton : RadioButton
	{
		private bool mNoWrap;

		public WrappingRadioButton()
		{
		}

		/// <summary>
		/// inNoWrap true sizes the button as a plain radio button, for buttons that show only
		/// their glyph (for example in a grid cell).
		/// </summary>
		public WrappingRadioButton(bool inNoWrap)
		{
			mNoWrap = inNoWrap;
		}

		public override Size GetPreferredSize(Size proposedSize)
		{
			if (mNoWrap)
				return base.GetPreferredSize(proposedSize);
			return WrappingCheckBox.GetWrappedSize(this, proposedSize);
		}
	}
}
