using System;
using System.Drawing;
using System.Windows.Forms;

namespace SurveyToGo.ControlLib.Pocket
{
	/// <summary>
	/// Check box whose text wraps onto more lines instead of running past MaximumSize.Width.
	/// With AutoSize on, its height grows with the number of lines.
	/// </summary>
	public class WrappingCheckBox : CheckBox
	{
		/// <summary>
		/// Room taken by the check glyph and the gap after it.
		/// </summary>
		private const int kGlyphWidth = 17;
		private const int kGlyphHeight = 13;

		public override Size GetPreferredSize(Size proposedSize)
		{
			return GetWrappedSize(this, proposedSize);
		}

		/// <summary>
		/// The text is measured at the widest width allowed: MaximumSize.Width when set, otherwise
		/// the proposed width, otherwise on one line.
		/// </summary>
		internal static Size GetWrappedSize(ButtonBase inButton, Size inProposedSize)
		{
			int maxWidth = inButton.MaximumSize.Width;
			if (maxWidth <= 0 && inProposedSize.Width > 1 && inProposedSize.Width < int.MaxValue)
				maxWidth = inProposedSize.Width;

			int textWidth = (maxWidth > 0) ? Math.Max(1, maxWidth - kGlyphWidth - inButton.Padding.Horizontal) : int.MaxValue;
			TextFormatFlags flags = TextFormatFlags.WordBreak;
			if (!inButton.UseMnemonic)
				flags |= TextFormatFlags.NoPrefix;
			Size text = TextRenderer.MeasureText(inButton.Text, inButton.Font, new Size(textWidth, int.MaxValue), flags);

			return new Size(kGlyphWidth + text.Width + inButton.Padding.Horizontal,
				Math.Max(text.Height, kGlyphHeight) + 4 + inButton.Padding.Vertical);
		}
	}
}
