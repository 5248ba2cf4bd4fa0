using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace SurveyToGo.ControlLib.Pocket
{
	/// <summary>
	/// Text box for a number, fed from the keyboard or from a NumericInputPanel keypad. The keypad
	/// is either given through NumericPanel (shared, placed by the caller) or, with OwnNumeric,
	/// created by the box and shown under it at InputPanelBounds while DroppedDown is set.
	/// ValueChanged is raised on every change of the text.
	/// </summary>
	public class NumericTextBox : TextBox
	{
		private bool mIsPDA;
		private NumericInputPanel mPanel;
		private NumericInputPanel mOwnPanel;
		private bool mOwnNumeric;
		private bool mDroppedDown;
		private Rectangle mInputPanelBounds;
		private bool mAllowDecimal = true;
		private bool mClearOnNextInput;
		private decimal mMinimum = decimal.MinValue;
		private decimal mMaximum = decimal.MaxValue;
		private bool mSyncing;

		public event EventHandler ValueChanged;

		/// <summary>
		/// inIsPDA picks the PDA fonts for a keypad the box creates itself.
		/// </summary>
		public NumericTextBox(bool inIsPDA)
		{
			mIsPDA = inIsPDA;
		}

		/// <summary>
		/// The keypad whose keys edit this box; null detaches it. The keypad takes over the box's
		/// text and settings when attached.
		/// </summary>
		public NumericInputPanel NumericPanel
		{
			get { return mPanel; }
			set
			{
				if (mPanel != null)
					mPanel.TextChanged -= new EventHandler(Panel_TextChanged);
				mPanel = value;
				if (mPanel != null)
				{
					ApplySettings(mPanel);
					mPanel.TextChanged += new EventHandler(Panel_TextChanged);
				}
			}
		}

		/// <summary>
		/// Whether the box creates and shows its own keypad.
		/// </summary>
		public bool OwnNumeric
		{
			get { return mOwnNumeric; }
			set
			{
				mOwnNumeric = value;
				if (mOwnNumeric && mOwnPanel == null)
				{
					mOwnPanel = new NumericInputPanel(mIsPDA);
					mOwnPanel.Visible = false;
					NumericPanel = mOwnPanel;
				}
				UpdateDropDown();
			}
		}

		/// <summary>
		/// Where the own keypad is shown, in the coordinates of the box's parent.
		/// </summary>
		public Rectangle InputPanelBounds
		{
			get { return mInputPanelBounds; }
			set
			{
				mInputPanelBounds = value;
				UpdateDropDown();
			}
		}

		/// <summary>
		/// Shows or hides the own keypad; without OwnNumeric only the state is kept.
		/// </summary>
		public bool DroppedDown
		{
			get { return mDroppedDown; }
			set
			{
				mDroppedDown = value;
				UpdateDropDown();
			}
		}

		public bool AllowDecimal
		{
			get { return mAllowDecimal; }
			set
			{
				mAllowDecimal = value;
				if (mPanel != null)
					mPanel.AllowDecimal = value;
			}
		}

		/// <summary>
		/// The next key replaces the text instead of adding to it.
		/// </summary>
		public bool ClearOnNextInput
		{
			get { return mClearOnNextInput; }
			set
			{
				mClearOnNextInput = value;
				if (mPanel != null)
					mPanel.ClearOnNextInput = value;
			}
		}

		/// <summary>
		/// A minimum of zero or more turns off the minus sign.
		/// </summary>
		public decimal Minimum
		{
			get { return mMinimum; }
			set
			{
				mMinimum = value;
				if (mPanel != null)
					mPanel.AllowNegative = mMinimum < 0;
			}
		}

		/// <summary>
		/// Typed keys that would go above the maximum are refused.
		/// </summary>
		public decimal Maximum
		{
			get { return mMaximum; }
			set { mMaximum = value; }
		}

		/// <summary>
		/// The number shown; 0 while the text is empty or not a number.
		/// </summary>
		public decimal Value
		{
			get
			{
				decimal value;
				if (decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out value))
					return value;
				return 0;
			}
			set { Text = value.ToString(CultureInfo.CurrentCulture); }
		}

		private void ApplySettings(NumericInputPanel inPanel)
		{
			mSyncing = true;
			try
			{
				inPanel.Text = Text;
			}
			finally
			{
				mSyncing = false;
			}
			inPanel.AllowDecimal = mAllowDecimal;
			inPanel.AllowNegative = mMinimum < 0;
			inPanel.ClearOnNextInput = mClearOnNextInput;
		}

		private void UpdateDropDown()
		{
			if (mOwnPanel == null)
				return;
			bool show = mOwnNumeric && mDroppedDown && Parent != null;
			if (show)
			{
				if (mOwnPanel.Parent != Parent)
					Parent.Controls.Add(mOwnPanel);
				mOwnPanel.Bounds = mInputPanelBounds;
				mOwnPanel.BringToFront();
			}
			mOwnPanel.Visible = show;
		}

		private void Panel_TextChanged(object sender, EventArgs e)
		{
			if (mSyncing)
				return;
			mSyncing = true;
			try
			{
				mClearOnNextInput = mPanel.ClearOnNextInput;
				Text = mPanel.Text;
			}
			finally
			{
				mSyncing = false;
			}
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			if (!mSyncing && mPanel != null)
			{
				mSyncing = true;
				try
				{
					mPanel.Text = Text;
				}
				finally
				{
					mSyncing = false;
				}
			}
			if (ValueChanged != null)
				ValueChanged(this, EventArgs.Empty);
		}

		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			UpdateDropDown();
		}

		/// <summary>
		/// Only digits, one decimal sign when decimals are allowed, and a leading minus when the
		/// minimum is negative get through.
		/// </summary>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			if (e.Handled || char.IsControl(e.KeyChar))
				return;

			string current = mClearOnNextInput ? string.Empty : Text;
			int start = mClearOnNextInput ? 0 : SelectionStart;
			int length = mClearOnNextInput ? 0 : SelectionLength;
			string newText = current.Substring(0, start) + e.KeyChar + current.Substring(start + length);

			bool ok;
			if (char.IsDigit(e.KeyChar))
				ok = true;
			else if (e.KeyChar.ToString() == ControlUtil.sDecimalPointSign)
				ok = mAllowDecimal && current.IndexOf(ControlUtil.sDecimalPointSign) == -1;
			else if (e.KeyChar == '-')
				ok = mMinimum < 0 && start == 0 && current.IndexOf('-') == -1;
			else
				ok = false;

			decimal newValue;
			if (ok && decimal.TryParse(newText, NumberStyles.Number, CultureInfo.CurrentCulture, out newValue) && newValue > mMaximum)
				ok = false;

			if (!ok)
			{
				e.Handled = true;
			}
			else if (mClearOnNextInput)
			{
				ClearOnNextInput = false;
				e.Handled = true;
				Text = newText;
				SelectionStart = Text.Length;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				NumericPanel = null;
				if (mOwnPanel != null)
				{
					mOwnPanel.Dispose();
					mOwnPanel = null;
				}
			}
			base.Dispose(disposing);
		}
	}
}
