/*
 * Makes a Button draw itself as a colour-picker combo box. After the button's own painting,
 * WndProc draws over the whole face: a border, a divider, a drop arrow, a colour swatch and,
 * optionally, the colour's name. The border is highlighted while the control has focus or the
 * mouse is over it, and the mouse and focus overrides only queue a repaint so that WndProc can
 * work out that state. Setting PickedColor updates Text to the colour's Name, raises ColorChanged
 * and repaints. The ShouldSerialize methods let the designer save a colour only when it differs
 * from its default.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;


namespace NorsaVia.ControlLib

{
		internal class ColorCombo : Button
		{

			#region Member Variables


			/// <summary>
			/// Master switch for highlighting; when it is false the border always uses mclrBorder
			/// and the arrow box is filled flat.
			/// </summary>
			private bool mblnHighlight = true;
			private Color mclrHighlight = SystemColors.Highlight;
			private Color mclrBorder = SystemColors.ControlDark;
			private Color mclrPicked = Color.Blue;
			/// <summary>
			/// Paint message number; WndProc adds its own drawing only after a message with this
			/// number.
			/// </summary>
			private const int WM_PAINT = 0xf;

			private bool mShowText = true;

			#endregion

			#region Events

			/// <summary>
			/// When true, the swatch is a fixed 24-pixel block followed by the colour name; when
			/// false, the swatch stretches toward the arrow and no text is drawn. Changing the
			/// value repaints the control.
			/// </summary>
			public bool ShowText
			{
				get { return this.mShowText; }
				set
				{
					if(this.mShowText != value)
					{
						this.mShowText = value;
						this.Invalidate();
					}
				}
			}		
			
			public event EventHandler ColorChanged;

			#endregion

			#region Overrides

			/// <summary>
			/// Sets the caption once the handle exists, so the default Blue shows its name even if
			/// PickedColor is never assigned.
			/// </summary>
			protected override void OnHandleCreated(EventArgs e) {
				base.OnHandleCreated(e);
				this.Text = mclrPicked.Name;
			}

			/// <summary>
			/// This and the next three overrides only repaint; WndProc reads focus and the cursor
			/// position itself when it paints.
			/// </summary>
			protected override void OnMouseEnter(EventArgs e) {
				base.OnMouseEnter(e);
				if (mblnHighlight) {
					Invalidate();
				}
			}

			protected override void OnMouseLeave(EventArgs e) {
				base.OnMouseLeave(e);
				if (mblnHighlight) {
					Invalidate();
				}
			}

			protected override void OnLostFocus(EventArgs e) {
				base.OnLostFocus(e);
				if (mblnHighlight) {
					Invalidate();
				}
			}

			protected override void OnGotFocus(EventArgs e) {
				base.OnGotFocus(e);
				if (mblnHighlight) {
					Invalidate();
				}
			}

			protected override void WndProc(ref System.Windows.Forms.Message m) {
				base.WndProc (ref m); //always let button default 1st
				if (m.Msg != WM_PAINT) {
					return;
				}

				// Highlight needs the flag on, the control enabled and not in the designer, and
				// either focus or the cursor inside the client rectangle. The screen cursor
				// position is converted to client coordinates at paint time.
				bool blnHighlight = !this.DesignMode && mblnHighlight && Enabled && (Focused || ClientRectangle.Contains(PointToClient(Control.MousePosition)));
				Pen oPen;

				if (blnHighlight) {
					oPen = new Pen(mclrHighlight);
				} else {
					oPen = new Pen(mclrBorder);
				}

				// Drawing goes through a fresh Graphics from CreateGraphics rather than a paint
				// event, so everything below covers what the base Button just drew.
				Graphics oGraphics = CreateGraphics();
				try {
					//clear background
					oGraphics.FillRectangle(SystemBrushes.Window, ClientRectangle);

					//draw border rectangle
					oGraphics.DrawRectangle(oPen, 0, 0, Width-1, Height-1);

					//draw vertical divider
					float dXValue = Width - 13;
					// dXValue is the left edge of the 12-pixel arrow box: Width 100 gives 87
					// left-to-right and 1 right-to-left.
					if ( base.RightToLeft == RightToLeft.Yes )
						dXValue = 1;

					// The divider sits just left of the arrow box (x 86 for Width 100) or,
					// right-to-left, just right of it at x 13.
					float offset = -1;
					//move cursor 12 pixels from left when rightToleft = yes
					if(this.RightToLeft == RightToLeft.Yes)
						offset = 12;


					oGraphics.DrawLine(oPen, dXValue + offset, 0, dXValue + offset, Height);

					//draw arrow
					float arrowY = (Height-4) / 2f; //centered per 4x4 size of arrow
					// Down-pointing triangle 8 pixels wide and 4 high inside the arrow box; with
					// Height 21, arrowY is 8.5 and the tip is at 12.5.
					PointF[] arrowPoints = new[] {new PointF(dXValue+2, arrowY), new PointF(dXValue+10, arrowY), new PointF(dXValue+6, arrowY+4)};
					RectangleF arrowRectangle = new RectangleF(dXValue, 1, 12, Height-2);

					if (blnHighlight) {
						// Equal factors at both ends turn the gradient into one flat tint, 70% of
						// the way from Highlight toward Window.
						Blend oBlend = new Blend();
						oBlend.Positions = new[] {0, 1f};
						oBlend.Factors = new[] {.7f, .7f};

						LinearGradientBrush oGradient = new LinearGradientBrush(arrowRectangle, SystemColors.Highlight, SystemColors.Window, LinearGradientMode.Horizontal);
						oGradient.Blend = oBlend;

						oGraphics.FillRectangle(oGradient, arrowRectangle);
						oGradient.Dispose();

						oGraphics.FillPolygon(SystemBrushes.ControlDarkDark, arrowPoints);
					} else {
						oGraphics.FillRectangle(SystemBrushes.Control, arrowRectangle);
						if (Enabled) {
							oGraphics.FillPolygon(SystemBrushes.ControlDarkDark, arrowPoints);
						} else {
							oGraphics.FillPolygon(SystemBrushes.ControlDark, arrowPoints);
						}
					}

					SolidBrush oBrush = new SolidBrush(PickedColor);

					
					// With text, the swatch is 24 wide from x 2 and the name starts at x 28.
					// Without text, Width 100 gives a swatch 83 wide ending at x 85, just left of
					// the divider.
					if( mShowText )
						oGraphics.FillRectangle(oBrush, 2, 2, 24, this.Height-4);
					else
						oGraphics.FillRectangle(oBrush, 2, 2, this.Width-17, this.Height-4);

					Brush oTextBrush;
					if (Enabled) 
					{
						oTextBrush = SystemBrushes.ControlText;
					}
					else 
					{
						oTextBrush = SystemBrushes.ControlDark;
					}


					if( mShowText )
					{
						// The y position centres the measured text height within the control's
						// height.
						oGraphics.DrawString(Text, Font, oTextBrush, 28, ((Height - oGraphics.MeasureString(Text, Font).Height) / 2));
					}

				} finally {
					oGraphics.Dispose();
				}

				oPen.Dispose(); //release

			}
		
			#endregion

			#region Custom properties

			/// <summary>
			/// Indicates whether the control's border should be highlighted when it has focus or the mouse pointer is within its client area.
			/// </summary>
			[Category("Behavior"), DefaultValue(true), Description("Indicates whether the control will have its border highlighted when it receives focus or the mouse pointer enters its client rectangle.  The default value is True.")]
			public bool HighlightBorder {
				get {
					return mblnHighlight;
				}
				set {
					if (value == mblnHighlight) {
						return;
					}
					mblnHighlight = value;
					// No repaint in the designer, where WndProc never highlights anyway.
					if (!this.DesignMode) {
						Invalidate();
					}
				}
			}

			/// <summary>
			/// The color of the control's border when it receives focus or the mouse pointer enters its client rectangle.
			/// </summary>
			[Category("Appearance"), Description("The color of the control's border when it receives focus or the mouse pointer enters its client rectangle.")]
			public Color HighlightColor {
				get {
					return mclrHighlight;
				}
				set {
					if (value.Equals(mclrHighlight)) {
						return;
					}
					mclrHighlight = value;
					// A repaint is needed only when highlighting is on, because otherwise this
					// colour is never drawn.
					if (!this.DesignMode && mblnHighlight) {
						Invalidate();
					}
				}
			}

			/// <summary>
			/// Designer hook: the colour is written to generated code only when it differs from the
			/// system Highlight colour. BorderColor and PickedColor follow the same pattern against
			/// their own defaults.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
			public bool ShouldSerializeHighlightColor() {
				return !mclrHighlight.Equals(SystemColors.Highlight);
			}

			/// <summary>
			/// The color of the control's border.
			/// </summary>
			[Category("Appearance"), Description("The color of the control's border.")]
			public Color BorderColor {
				get {
					return mclrBorder;
				}
				set {
					if (value.Equals(mclrBorder)) {
						return;
					}
					mclrBorder = value;
					Invalidate();
				}
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			public bool ShouldSerializeBorderColor() {
				return ! mclrBorder.Equals(SystemColors.ControlDark);
			}

			/// <summary>
			/// The picked color.
			/// </summary>
			[Category("Appearance"), Description("The picked color.")]
			public Color PickedColor {
				get {
					return mclrPicked;
				}
				set {
					// Color.Equals also compares how the colour was named, so a colour with the
					// same ARGB but created differently still counts as a change.
					if (value.Equals(mclrPicked)) {
						return;
					}
					mclrPicked = value;
					// Text follows the colour's Name, which is what WndProc draws beside the
					// swatch.
					this.Text = mclrPicked.Name;

					// Listeners run before the repaint is queued and already see the new
					// PickedColor and Text.
					if (ColorChanged != null) {
						ColorChanged(this, EventArgs.Empty);
					}
					

					Invalidate();
				}
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			public bool ShouldSerializePickedColor() {
				return !mclrPicked.Equals(Color.Blue);
			}


			#endregion

		}



}
