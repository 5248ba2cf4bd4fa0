/*
 * Replaces a WinForms Label by painting its text directly in the parent's Paint handler. The
 * constructor takes a snapshot of the label's text, bounds, font, colour, alignment, AutoSize and
 * visibility, hooks the parent's Paint event and removes the label. From then on only this
 * object's fields decide what is drawn, and each setter invalidates the parent so that Paint draws
 * again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SurveyToGo.ControlLib
{
	/// <summary>
	/// Removes a label from its parent and paints its text on the parent instead, so the parent's
	/// background shows through (as PictureBoxUsurper does for pictures). The label must already
	/// have a parent. An AutoSize label keeps fitting its width to the text.
	/// </summary>
	public sealed class LabelTrans
	{
		private Control mParent;
		private Rectangle mBounds;
		private string mText;
		private Font mFont;
		private Color mForeColor;
		private ContentAlignment mTextAlign;
		private bool mAutoSize;
		private bool mVisible;

		public LabelTrans(Label inLabel)
		{
			mParent = inLabel.Parent;
			mBounds = inLabel.Bounds;
			mText = inLabel.Text;
			mFont = inLabel.Font;
			mForeColor = inLabel.ForeColor;
			mTextAlign = inLabel.TextAlign;
			mAutoSize = inLabel.AutoSize;
			mVisible = inLabel.Visible;
			// Paint is hooked before the label is removed; the parent's event then keeps this
			// object alive.
			mParent.Paint += new PaintEventHandler(Paint);
			mParent.Controls.Remove(inLabel);
		}

		public string Text
		{
			get { return mText; }
			set
			{
				Rectangle old = mBounds;
				mText = (value == null) ? string.Empty : value;
				if (mAutoSize)
				{
					// Only the width follows the text; the height and position stay as they were
					// taken from the label.
					mBounds.Width = TextRenderer.MeasureText(mText, mFont).Width;
				}
				// Invalidating the union repaints both the old and the new area: shrinking from
				// width 80 to 50 still repaints the 30 pixels the longer text covered.
				mParent.Invalidate(Rectangle.Union(old, mBounds));
			}
		}

		public int Left
		{
			get { return mBounds.Left; }
			set { SetBounds(new Rectangle(value, mBounds.Top, mBounds.Width, mBounds.Height)); }
		}

		public int Width
		{
			get { return mBounds.Width; }
			set { SetBounds(new Rectangle(mBounds.Left, mBounds.Top, value, mBounds.Height)); }
		}

		private void SetBounds(Rectangle inBounds)
		{
			Rectangle old = mBounds;
			mBounds = inBounds;
			mParent.Invalidate(Rectangle.Union(old, mBounds));
		}

		private void Paint(object sender, PaintEventArgs e)
		{
			if (!mVisible || mBounds.Width <= 0)
				return;

			TextFormatFlags flags = TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;
			// Left alignments add no horizontal flag and Top alignments add no vertical flag,
			// because left and top are TextRenderer's defaults. MiddleRight, for example, yields
			// Right and VerticalCenter on top of EndEllipsis and NoPrefix.
			switch (mTextAlign)
			{
				case ContentAlignment.TopCenter: case ContentAlignment.MiddleCenter: case ContentAlignment.BottomCenter:
					flags |= TextFormatFlags.HorizontalCenter;
					break;
				case ContentAlignment.TopRight: case ContentAlignment.MiddleRight: case ContentAlignment.BottomRight:
					flags |= TextFormatFlags.Right;
					break;
			}
			switch (mTextAlign)
			{
				case ContentAlignment.MiddleLeft: case ContentAlignment.MiddleCenter: case ContentAlignment.MiddleRight:
					flags |= TextFormatFlags.VerticalCenter;
					break;
				case ContentAlignment.BottomLeft: case ContentAlignment.BottomCenter: case ContentAlignment.BottomRight:
					flags |= TextFormatFlags.Bottom;
					break;
			}
			TextRenderer.DrawText(e.Graphics, mText, mFont, mBounds, mForeColor, flags);
		}
	}
}
