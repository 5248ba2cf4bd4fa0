/*
 * An owner-drawn numeric keypad that edits its own Text. OnPaint draws the button grid into an
 * off-screen bitmap and copies it to the screen. OnMouseDown hit-tests the point and records the
 * pressed cell in mCurrentRow and mCurrentColumn, and OnMouseUp presses that cell and clears it.
 * OnKeyDown maps keys straight to cells. PressButton either raises Func for the F row or rewrites
 * Text. mGridBounds is set only in OnResize, so layout and hit tests depend on a resize having
 * happened.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SurveyToGo.ControlLib.Pocket
{
	public sealed class NumericInputPanel : Control
	{
		/// <summary>
		/// Drawing and hit-test area, one pixel smaller than the client area in each direction so
		/// the borders of the last row and column stay visible.
		/// </summary>
		Rectangle mGridBounds;
		/// <summary>
		/// When false, the F row is neither drawn nor counted, so the other rows share the whole
		/// height.
		/// </summary>
		bool mShowFLine;

		public delegate void FuncHanlder(object inSender, int inFunc);
		/// <summary>
		/// Raised by PressButton with the F-row column, 0 to 2, instead of changing Text.
		/// </summary>
		public event FuncHanlder Func;

		/// <summary>
		/// mClearOnNextInput starts true, so the first key replaces any existing text instead of
		/// appending to it.
		/// </summary>
		bool mAllowDecimal = true,
			mAllowNegative = true,
			mClearOnNextInput = true;

		/// <summary>
		/// Placeholder that OnPaint replaces whenever its size differs from ClientSize.
		/// </summary>
		Bitmap mOffScreenBitmap = new Bitmap(1,1);
		Brush mButtonTextBrush = BrushLib.BlackBrush,
			mButtonInverseTextBrush = BrushLib.WhiteBrush,
			mButtonBrush = BrushLib.ColorBrush(Color.FromArgb(192, 192, 192)),
			mButtonPressedBrush = BrushLib.ColorBrush(Color.FromArgb(150, 150, 150)),
			mButtonDisabledBrush = BrushLib.ColorBrush(Color.FromArgb(100, 100, 100)),
			mF1Brush = BrushLib.ColorBrush(Color.Green), mF2Brush = BrushLib.ColorBrush(Color.Yellow), mF3Brush = BrushLib.ColorBrush(Color.Red);
		Pen mButtonPen = new Pen(Color.Black);
		/// <summary>
		/// Row 4 is the Clear row and row 5 the F row; -1 in mCurrentRow or mCurrentColumn means no
		/// cell is pressed.
		/// </summary>
		int mRowCount = 6, mColumnCount = 3, mCurrentRow = -1, mCurrentColumn = -1;
		/// <summary>
		/// The Clear row repeats "Clear" in all three columns, so any column in that row resolves
		/// to Clear in PressButton; the label drawn for it comes from mClearText.
		/// </summary>
		string[][] mTextMatrix = new string[][] {new string[] {"1", "2", "3"}, new string[] {"4", "5", "6"}, new string[] {"7", "8", "9"},
												   new string[] {"+/-", "0", ControlUtil.sDecimalPointSign}, new string[] {"Clear", "Clear", "Clear"},
												   new string[] {"F1", "F2", "F3"}};
		string mClearText = "Clear";
		FontLib mLib;

		public NumericInputPanel(bool inIsPDA)
		{
			// Only Arial8Regular from the chosen font set is used when painting.
			mLib = inIsPDA ? FontLib.PDAAnswerFonts : FontLib.PCAnswerFonts;
		}

		/// <summary>
		/// Gets and sets whether to show the F Line buttons.
		/// </summary>
		public bool ShowFLine
		{
			get{return mShowFLine;}
			set
			{
				mShowFLine = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Gets and sets the text on the F1 button.
		/// </summary>
		public string F1Text
		{
			// The F-row texts stay readable and settable while ShowFLine is false.
			get{return mTextMatrix[FRow()][0];}
			set
			{
				mTextMatrix[FRow()][0] = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Gets and sets the text on the F2 button.
		/// </summary>
		public string F2Text
		{
			get{return mTextMatrix[FRow()][1];}
			set
			{
				mTextMatrix[FRow()][1] = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Gets and sets the text on the F3 button.
		/// </summary>
		public string F3Text
		{
			get{return mTextMatrix[FRow()][2];}
			set
			{
				mTextMatrix[FRow()][2] = value;
				Invalidate();
			}
		}

		public string ClearText
		{
			get{return mClearText;}
			set
			{
				mClearText = value;
				Invalidate();
			}
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose (disposing);

			if (disposing)
			{
				mOffScreenBitmap.Dispose();
				mButtonPen.Dispose();
			}
		}

		/// <summary>
		/// Gets and sets whether to clear the text on the next Numpad key press.
		/// </summary>
		public bool ClearOnNextInput
		{
			get{return mClearOnNextInput;}
			set{mClearOnNextInput = value;}
		}

		/// <summary>
		/// Gets and sets whether to allow entering decimal.
		/// </summary>
		public bool AllowDecimal
		{
			get{return mAllowDecimal;}
			set
			{
				mAllowDecimal = value;
				if (!mAllowDecimal && Text.IndexOf(ControlUtil.sDecimalPointSign) != -1)
					Text = Text.Replace("-", "") == ControlUtil.sDecimalPointSign ? Text.Replace(ControlUtil.sDecimalPointSign, "") : "" + ((long) decimal.Parse(Text));
				Invalidate();
			}
		}

		/// <summary>
		/// Gets and sets whether to allow entering negative.
		/// </summary>
		public bool AllowNegative
		{
			get{return mAllowNegative;}
			set
			{
				mAllowNegative = value;
				if (!mAllowNegative && Text.IndexOf("-") != -1)
					Text = Text == "-" || Text == "-" + ControlUtil.sDecimalPointSign ? Text.Substring(1) : "" + (decimal.Parse(Text) * -1);
				Invalidate();
			}
		}

		/// <summary>
		/// Has no body; key input is handled in OnKeyDown.
		/// </summary>
		public void HandleKeyDown(KeyEventArgs e)
		{
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown (e);

			// Digits 1 to 9 map to row (n-1)/3 and column (n-1)%3, e.g. 8 gives row 2, column 1,
			// the "8" cell.
			int lNumPad = -1;
			switch (e.KeyCode)
			{
				case Keys.D1: lNumPad = 1; break;
				case Keys.D2: lNumPad = 2; break;
				case Keys.D3: lNumPad = 3; break;
				case Keys.D4: lNumPad = 4; break;
				case Keys.D5: lNumPad = 5; break;
				case Keys.D6: lNumPad = 6; break;
				case Keys.D7: lNumPad = 7; break;
				case Keys.D8: lNumPad = 8; break;
				case Keys.D9: lNumPad = 9; break;
				case Keys.D0: PressButton(3, 1); break;
				// Alt decimal point.
				case Keys.Decimal: PressButton(3, 2); break;
				case Keys.Escape:
				// Both keys press Clear, which empties the whole text rather than one character.
				case Keys.Back: PressButton(4, 0); break;
				case Keys.Add:
				// Both keys press the sign-toggle cell.
				case Keys.Subtract: PressButton(3, 0); break;
			}
			if (lNumPad != -1)
				PressButton((lNumPad - 1) / 3, (lNumPad - 1) % 3);
		}

		/// <summary>
		/// Left empty because OnPaint covers the whole client area with the cleared bitmap.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (mOffScreenBitmap.Size != ClientSize)
			{
				mOffScreenBitmap.Dispose();
				mOffScreenBitmap = null;
				mOffScreenBitmap = new Bitmap(ClientSize.Width, ClientSize.Height);
			}

			Graphics lOffScreenGraphics = Graphics.FromImage(mOffScreenBitmap);
			lOffScreenGraphics.Clear(BackColor);

			Rectangle lCell = new Rectangle();
			Font lFont = mLib.Arial8Regular;
			for (int i = 0; i < RowCount(); ++i)
			{
				// The Clear row is drawn afterwards as one full-width button.
				if (i != ClearRow())
					for (int j = 0; j < mColumnCount; ++j)
					{
						lCell = GetCellBounds(i, j);
						// Cells are inset by 2 pixels, then the left column is shifted flush to
						// the grid's left edge and the right column flush to its right edge.
						lCell.Inflate(-2, -2);
						if (j == 0)
							lCell.Offset(-2, 0);
						if (j == mColumnCount - 1)
							lCell.Offset(2, 0);
						bool lInverseText;
						Brush lBrush = CellBrush(i, j, out lInverseText);
						lOffScreenGraphics.FillRectangle(lBrush, lCell);
						lOffScreenGraphics.DrawRectangle(mButtonPen, lCell);
						string lText = mTextMatrix[i][j];
						SizeF lSize = lOffScreenGraphics.MeasureString(lText, lFont);
						Rectangle lModCell = ControlUtil.GetAlignedRectangle(lCell, (int)lSize.Width + 1, (int)lSize.Height, MyContentAlignment.MiddleCenter);
						lOffScreenGraphics.DrawString(lText, lFont, lInverseText ? mButtonInverseTextBrush : mButtonTextBrush, lModCell.X, lModCell.Y);
					}
			}
			// Column 0 is checked for the pressed state because HitTest always reports column 0 in
			// the Clear row.
			lCell = GetCellBounds(ClearRow(), 0);
			lCell.Inflate(0, -2);
			Brush lClearBrush = IsCurrentCell(ClearRow(), 0) ? mButtonPressedBrush : mButtonBrush;
			lOffScreenGraphics.FillRectangle(lClearBrush, lCell);
			lOffScreenGraphics.DrawRectangle(mButtonPen, lCell);
			string lClearText = mClearText;
			SizeF lClearTextSize = lOffScreenGraphics.MeasureString(lClearText, lFont);
			Rectangle lClearCell = ControlUtil.GetAlignedRectangle(lCell, (int)lClearTextSize.Width + 1, (int)lClearTextSize.Height, MyContentAlignment.MiddleCenter);
			lOffScreenGraphics.DrawString(lClearText, lFont, mButtonTextBrush, lClearCell.X, lClearCell.Y);

			e.Graphics.DrawImage(mOffScreenBitmap, 0, 0);
			lOffScreenGraphics.Dispose();
		}

		int RowCount()
		{
			// The F row is last, so hiding it leaves row indices 0 to 4 unchanged.
			return mShowFLine ? mRowCount : mRowCount - 1;
		}

		int ClearRow()
		{
			return mRowCount - 2;
		}

		int FRow()
		{
			return mRowCount - 1;
		}

		Rectangle GetCellBounds(int row, int column)
		{
			Rectangle lBounds = new Rectangle();
			// Edges come from integer division of cumulative positions, so cells tile without
			// gaps; with a height of 99 and 5 rows, row 1 spans 19 to 39.
			lBounds.Y = mGridBounds.Top + (row * mGridBounds.Height / RowCount());
			lBounds.Height = mGridBounds.Top + ((row + 1) * mGridBounds.Height / RowCount()) - lBounds.Y;
			if (row != ClearRow())
			{
				lBounds.X = mGridBounds.Left + (column * mGridBounds.Width / mColumnCount);
				lBounds.Width = mGridBounds.Left + ((column + 1) * mGridBounds.Width / mColumnCount) - lBounds.X;
			}
			else
			{
				lBounds.X = mGridBounds.Left;
				lBounds.Width = mGridBounds.Width;
			}

			return lBounds;
		}

		bool IsCurrentCell(int row, int column)
		{
			return (row == mCurrentRow) && (column == mCurrentColumn);
		}

		/// <summary>
		/// Priority is pressed, then disabled decimal or sign key, then F-row colors, then normal;
		/// only F1 gets inverse text.
		/// </summary>
		Brush CellBrush(int row, int column, out bool outInverseText)
		{
			outInverseText = false;
			if (IsCurrentCell(row, column))
				return mButtonPressedBrush;
			if (!mAllowDecimal && mTextMatrix[row][column] == ControlUtil.sDecimalPointSign)
				return mButtonDisabledBrush;
			if (!mAllowNegative && mTextMatrix[row][column] == "+/-")
				return mButtonDisabledBrush;
			if (mShowFLine && row == 5)
				switch (column)
				{
					case 0:
						outInverseText = true;
						return mF1Brush;
					case 1:
						return mF2Brush;
					default:
						return mF3Brush;
				}

			return mButtonBrush;
		}

		bool HitTest(int x, int y, out int row, out int column)
		{
			// With a height of 99 and 5 rows, y = 50 gives 250 / 99 = row 2; y at the bottom edge
			// gives RowCount and is pulled back into the last row. The method returns true in
			// every case.
			row = ((y - mGridBounds.Top) * RowCount() / mGridBounds.Height);
			if (row == RowCount())
				--row;
			if (row != ClearRow())
			{
				column = ((x - mGridBounds.Left) * mColumnCount / mGridBounds.Width);
			}
			else
				column = 0;

			return true;
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
			
			mGridBounds = new Rectangle(0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);

			try
			{
				if (HitTest(e.X, e.Y, out mCurrentRow, out mCurrentColumn))
				{
					// A pressed cell that is disabled is dropped, so the following OnMouseUp
					// presses nothing.
					if (!mAllowDecimal && mTextMatrix[mCurrentRow][mCurrentColumn] == ControlUtil.sDecimalPointSign)
						mCurrentRow = mCurrentColumn = -1;
					else if (!mAllowNegative && mTextMatrix[mCurrentRow][mCurrentColumn] == "+/-")
						mCurrentRow = mCurrentColumn = -1;
					Invalidate();
				}
			}
			catch
			{
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp (e);

			// Presses the cell recorded on mouse down, wherever the pointer is released.
			PressButton(mCurrentRow, mCurrentColumn);

			mCurrentRow = -1;
			mCurrentColumn = -1;
			Invalidate();
		}

		public override string Text
		{
			get{return base.Text;}
			set
			{
				// Each assignment, including those from PressButton, calls OnTextChanged after
				// storing the value.
				base.Text = value;
				OnTextChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Negative indices are ignored. Work starts from "" when mClearOnNextInput is set, else
		/// from Text. The sign key turns "" or a lone decimal sign into "-", and a number into its
		/// negation, e.g. "12" into "-12". The decimal sign is appended only once. A digit replaces
		/// a lone "0", so "0" then 5 gives "5", and is appended otherwise, so "12" then 3 gives
		/// "123".
		/// </summary>
		private void PressButton(int row, int column)
		{
			if (row < 0 || column < 0)
				return;
			if (row == FRow())
			{
				if (Func != null)
					Func(this, column);
				return;
			}
			if (mTextMatrix.Length > row)
				if (mTextMatrix[row].Length > column)
				{
					string text = mClearOnNextInput ? "" : Text;
					mClearOnNextInput = false;
					string lPressed = mTextMatrix[row][column];
					if (lPressed == "+/-")
					{
						if (text == "-")
							text = "";
						else
							Text = text == "" || text == ControlUtil.sDecimalPointSign ? "-" : text == "-" + ControlUtil.sDecimalPointSign ? ControlUtil.sDecimalPointSign : "" + -decimal.Parse(text);
					}
					else if (lPressed == ControlUtil.sDecimalPointSign)
					{
						if (text.IndexOf(ControlUtil.sDecimalPointSign) == -1)
							Text = text + ControlUtil.sDecimalPointSign;
					}
					else if (lPressed == "Clear")
						Text = "";
					else if (text == "0")
						Text = lPressed;
					else
						Text = text + lPressed;
				}
		}
	}
}
