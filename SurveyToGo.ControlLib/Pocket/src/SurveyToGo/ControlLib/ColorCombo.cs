/*
 * Draws a Button as a combo-box-style color picker: a color swatch, the color's name, a divider
 * and a drop-down arrow. All drawing happens in WndProc after the base button has painted, so the
 * custom picture covers the standard button look. The picked color sets both the swatch and
 * base.Text, and ShowText decides whether the swatch is narrow with the name beside it or wide
 * with no name. The highlight settings, focus and mouse position choose the border pen and the
 * arrow background. Mouse and focus events, along with the property setters, only invalidate the
 * control, which leads to a new WM_PAINT.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace SurveyToGo.ControlLib
{
	public class ColorCombo : Button
	{
		#region Private Variables

		private bool mblnHighlight = true;
		private Color mclrHighlight = SystemColors.Highlight;
		private Color mclrBorder = SystemColors.ControlDark;
		/// <summary>
		/// This is the standard Win32 WM_PAINT message value (0x000F).
		/// </summary>
		private const int WM_PAINT = 15;
		private Color mclrPicked = Color.Blue;
		private bool mShowText = true;

		#endregion

		#region Public Variables

		public bool ShowText
		{
			get
			{
				return mShowText;
			}
			set
			{
				if (mShowText != value)
				{
					mShowText = value;
					// A repaint is requested only when the value really changes.
					this.Invalidate();
				}
			}
		}
		#endregion

		#region EventHandlers


		/// <summary>
		/// This event is raised only from the PickedColor setter, and only when the new color
		/// differs from the old one.
		/// </summary>
		public event EventHandler ColorChanged;
		#endregion

		#region Overriden Events


		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			// The name is set here so that the default color's name shows before PickedColor is
			// ever assigned.
			base.Text = mclrPicked.Name;
		}

		protected override void OnMouseEnter(System.EventArgs e)
		{
			base.OnMouseEnter(e);
			// The repaint lets the highlighted border follow the mouse as it enters and leaves;
			// the focus overrides below do the same for focus.
			if ((mblnHighlight))
				this.Invalidate();
		}

		protected override void OnMouseLeave(System.EventArgs e)
		{
			base.OnMouseLeave(e);
			if ((mblnHighlight))
				this.Invalidate();
		}

		protected override void OnLostFocus(System.EventArgs e)
		{
			base.OnLostFocus(e);
			if ((mblnHighlight))
				this.Invalidate();
		}

		protected override void OnGotFocus(System.EventArgs e)
		{
			base.OnGotFocus(e);
			if ((mblnHighlight))
				this.Invalidate();
		}

		protected override void WndProc(ref Message m)
		{
			// The base handles the message first, and the code below paints over the result on
			// every WM_PAINT.
			base.WndProc(ref m);

			if ((m.Msg != WM_PAINT))
				return;

			// Border.
			bool blnFocus = (!this.DesignMode) && (this.mblnHighlight) && (this.Enabled) 
				            && (this.Focused || this.ClientRectangle.Contains(this.PointToClient(MousePosition)));
			// The border counts as highlighted only outside design mode, with highlighting on,
			// while enabled, and when the control is focused or the mouse is inside its client
			// area.
			Pen pBorder;
			if (blnFocus)
				pBorder = new Pen(mclrHighlight);
			else
				pBorder = new Pen(this.mclrBorder);

			Graphics g = this.CreateGraphics();
			try
			{
				g.FillRectangle(SystemBrushes.Window, this.ClientRectangle);

				g.DrawRectangle(pBorder, 0, 0, this.Width - 1, this.Height - 1);

				// Divider.
				float xPos = this.Width - 13;
				// The arrow column is 12 pixels wide on the right, or on the left for
				// right-to-left; with Width 100, xPos is 87 and the divider is drawn at x 86,
				// while in right-to-left mode xPos is 1 and the divider is at 13.
				if (this.RightToLeft == RightToLeft.Yes)
					xPos = 1;
				float yFix = -1;
				if (this.RightToLeft == RightToLeft.Yes)
					yFix = 12;
				g.DrawLine(pBorder, xPos + yFix, 0, xPos + yFix, this.Height);

				// Arrow.
				float yPos = (this.Height - 4f) / 2f;
				// The arrow is an 8-by-4 triangle centered vertically; with Height 20, yPos is 8
				// and the points are (89,8), (97,8) and (93,12).
				PointF[] arrow = new PointF[] { 
					new PointF(xPos + 2, yPos), 
					new PointF(xPos + 10, yPos), 
					new PointF(xPos + 6, yPos + 4)
			    };

				// Background.
				RectangleF r = new RectangleF(xPos, 1, 12, this.Height - 2);
				if (blnFocus)
				{
					// Both blend factors are 0.7, so the fill is a flat color 70% of the way from
					// Highlight to Window rather than a visible gradient.
					Blend blend = new Blend();
					blend.Positions = new float[] { 0f, 1f };
					blend.Factors = new float[] { 0.7f, 0.7f };
					LinearGradientBrush Lb = new LinearGradientBrush(r, SystemColors.Highlight, SystemColors.Window, LinearGradientMode.Horizontal);
					Lb.Blend = blend;
					g.FillRectangle(Lb, r);
					Lb.Dispose();
					g.FillPolygon(SystemBrushes.ControlDarkDark, arrow);
				}
				else
				{
					g.FillRectangle(SystemBrushes.Control, r);

					if (this.Enabled)
						g.FillPolygon(SystemBrushes.ControlDarkDark, arrow);
					else
						g.FillPolygon(SystemBrushes.ControlDark, arrow);
				}

				// With text shown, the swatch is 24 pixels wide; without text, it runs up to the
				// arrow column, so Width 100 gives a swatch 83 pixels wide.
				SolidBrush brush = new SolidBrush(this.PickedColor);
				if (mShowText)
				{
					g.FillRectangle(brush, 2, 2, 24, this.Height - 4);
				}
				else
				{
					g.FillRectangle(brush, 2, 2, this.Width - 17, this.Height - 4);
				}
				Brush tb;
				if (this.Enabled)
					tb = SystemBrushes.ControlText;
				else
					tb = SystemBrushes.ControlDark;

				if (mShowText)
				{
					// The name starts at x 28, just right of the swatch, and is centered
					// vertically by its measured height.
					g.DrawString(base.Text, this.Font, tb, 28, (this.Height - g.MeasureString(base.Text, this.Font).Height) / 2);
				}

			}
			finally
			{
				// The Graphics from CreateGraphics is released even if drawing throws; the pen is
				// released only after a normal finish.
				if (g != null)
					g.Dispose();
			}
			pBorder.Dispose();
		}

		#endregion

		#region Public Properties

		[Category("Behavior"), DefaultValue(true), Description("Indicates whether the control will have its border highlighted when it receives focus or the mouse pointer enters its client rectangle.  The default value is True.")]
		public bool HighlightBorder
		{
			get { return mblnHighlight; }
			set
			{
				if ((value == mblnHighlight))
					return;
				mblnHighlight = value;
				if ((!base.DesignMode))
					this.Invalidate();
			}
		}

		[Category("Appearance"), Description("The color of the control's border when it receives focus or the mouse pointer enters its client rectangle.")]
		public Color HighlightColor
		{
			get { return mclrHighlight; }
			set
			{
				if (value.Equals(mclrHighlight))
					return;
				this.mclrHighlight = value;
				if ((!base.DesignMode) && (mblnHighlight == true))
					this.Invalidate();
			}
		}
		/// <summary>
		/// The designer serializes HighlightColor only when it differs from its default; the two
		/// ShouldSerialize methods below follow the same pattern.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeHighlightColor()
		{
			return !mclrHighlight.Equals(SystemColors.Highlight);
		}

		[Category("Appearance"), Description("The color of the control's border.")]
		public Color BorderColor
		{
			get { return mclrBorder; }
			set
			{
				if (value.Equals(mclrBorder))
					return;
				mclrBorder = value;
				this.Invalidate();
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeBorderColor()
		{
			return !mclrBorder.Equals(SystemColors.ControlDark);
		}

		[Category("Appearance"), Description("The picked color.")]
		public Color PickedColor
		{
			get { return mclrPicked; }
			set
			{
				if (value.Equals(mclrPicked))
					return;
				mclrPicked = value;
				// The text is updated before ColorChanged fires, so handlers already see the new
				// name.
				base.Text = mclrPicked.Name;
				if (ColorChanged != null)
					ColorChanged(this, EventArgs.Empty);
				this.Invalidate();
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializePickedColor()
		{
			return !mclrPicked.Equals(Color.Blue);
		}
		#endregion

	}
}
