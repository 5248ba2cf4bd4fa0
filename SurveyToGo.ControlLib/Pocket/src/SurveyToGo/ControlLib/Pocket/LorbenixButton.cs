/*
 * Provides a custom-drawn button whose visual state is pushed through ChangeState by mouse,
 * keyboard, focus and enabled events. Each real change raises StateChanged with the old and new
 * state and triggers a repaint, and while Checked is true ButtonState reports Pressed. Painting
 * runs in two passes. OnPaintBackground copies the parent's painting underneath, fills a rounded
 * path with a state-dependent gradient and stores an inner rectangle that fits inside that path.
 * OnPaint then places the image, text and focus rectangle within the stored rectangle, and
 * PerformClick toggles Checked, raises Click and hands DialogResult to the owning form.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace SurveyToGo.ControlLib.Pocket
{
    /// <summary>
    /// Carries the state a LorbenixButton is leaving and the state it is entering when StateChanged
    /// fires.
    /// </summary>
    public class StateChangeEventArgs : EventArgs
    {
        private CustomButtonState mOldState;
        private CustomButtonState mNewState;

        public CustomButtonState OldState {
            get { return mOldState; }
        }

        public CustomButtonState NewState {
            get { return mNewState; }
        }

        /// <summary>
        /// The parameter order is old state first, then new state.
        /// </summary>
        public StateChangeEventArgs(CustomButtonState inOldState, CustomButtonState inNewState) {
            this.mNewState = inNewState;
            this.mOldState = inOldState;
        }
    }

    /// <summary>
    /// Implements IButtonControl through DialogResult, NotifyDefault and PerformClick, so a form
    /// can drive it like a standard button.
    /// </summary>
    public class LorbenixButton : Control, IButtonControl
    {
        /// <summary>
        /// Raised by ChangeState before the new state is stored, so a handler that reads
        /// ButtonState still sees the old value.
        /// </summary>
        public event EventHandler<StateChangeEventArgs> StateChanged;
        /// <summary>
        /// Raised only from PerformClick on a toggle button; setting Checked directly does not
        /// raise it.
        /// </summary>
        public event EventHandler CheckedChanged;

        /// <summary>
        /// Used as the width and height of each corner arc's bounding box in RoundRectangle, so the
        /// visible corner radius is half this value.
        /// </summary>
        private int mCornerRadius = 15;
        /// <summary>
        /// Holds the last state set by ChangeState. ButtonState reports Pressed instead while
        /// mChecked is true.
        /// </summary>
        private CustomButtonState mState = CustomButtonState.Normal;
        private ContentAlignment mImageAlign = ContentAlignment.MiddleCenter;
        private ContentAlignment mTextAlign = ContentAlignment.MiddleCenter;
        /// <summary>
        /// A value of -1 means no image. DrawImage also skips any index outside the image list's
        /// range.
        /// </summary>
        private int mImageIndex = -1;
        private DialogResult mDialogResult;
        /// <summary>
        /// Set through NotifyDefault. While it is true, OnMouseLeave falls back to Focused rather
        /// than Normal.
        /// </summary>
        private bool mIsDefault;
        private bool mToggleButton;
        private bool mChecked;
        private Corners mRoundCorners;
        private ImageList mImageList;
        /// <summary>
        /// True between a Space key down and key up. It keeps mouse enter, leave and move from
        /// replacing the Pressed state that the key set.
        /// </summary>
        private bool mKeyPressed;
        /// <summary>
        /// Inner rectangle computed during OnPaintBackground and read by DrawImage, DrawText and
        /// DrawFocus, so it reflects the size at the last background paint.
        /// </summary>
        private Rectangle mContentRect;

        public LorbenixButton() {
            // UserPaint with AllPaintingInWmPaint and DoubleBuffer routes all drawing through the
            // overrides below, off screen. StandardClick lets the base class raise Click, which
            // the OnClick override filters, and SupportsTransparentBackColor allows a transparent
            // BackColor over the copied parent background.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw |
                ControlStyles.StandardClick | ControlStyles.Selectable |
                ControlStyles.SupportsTransparentBackColor |
                ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.ForeColor = Color.White;
            this.BackColor = Color.FromArgb(26, 126, 169);
        }

        [DefaultValue(typeof(DialogResult), "None"), Category("Behavior"), Description("The dialog result produced in a modal form by clicking the button.")]
        public DialogResult DialogResult {
            get { return mDialogResult; }
            set {
                // Undefined values are ignored silently, unlike ImageAlign and TextAlign, which
                // throw.
                if (Enum.IsDefined(typeof(DialogResult), value)) {
                    mDialogResult = value;
                }
            }
        }

        [Description(""), Category("Behavior"), DefaultValue(typeof(bool), "False")]
        public bool ToggleButton
        {
            get { return mToggleButton; }
            set
            {
                mToggleButton = value;
            }
        }

        [Browsable(false)]
        public bool Checked {
            get { return mChecked; }
            // Repaints only on a real change and does not raise CheckedChanged.
            set
            {
                if (mChecked != value) {
                    mChecked = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Records whether the button acts as the form's default. The repaint runs even when the
        /// value is unchanged.
        /// </summary>
        public void NotifyDefault(bool value) {
            if (mIsDefault != value) {
                this.mIsDefault = value;
            }

            Invalidate();
        }

        /// <summary>
        /// Does nothing while CanSelect is false, for example when the control is disabled. A
        /// toggle button flips mChecked directly, bypassing the Checked setter, and raises
        /// CheckedChanged before Click. It calls base.OnClick because the OnClick override below
        /// calls PerformClick, so calling the override here would recurse. A DialogResult other
        /// than None is then copied to the owning form.
        /// </summary>
        public void PerformClick() {
            if (CanSelect) {
                if (mToggleButton) {
                    mChecked = !mChecked;
                    if (CheckedChanged != null) {
                        CheckedChanged(this, EventArgs.Empty);
                    }
                }

                base.OnClick(EventArgs.Empty);
                Form parent = FindForm();
                if (parent != null && DialogResult != DialogResult.None) {
                    parent.DialogResult = DialogResult;
                }

            }
        }
        [Browsable(false)]
        public CustomButtonState ButtonState {
            // A checked button always reads as Pressed. Painting therefore shows it held down, and
            // OnKeyUp, OnClick and OnDoubleClick treat it as pressed.
            get { 
                if(mChecked) {
                    return CustomButtonState.Pressed;
                }
                return mState;
            }
        }

        [DefaultValue(8), Category("Appearance"), Description("Defines the radius of the controls RoundedCorners.")]
        public int CornerRadius {
            get { return mCornerRadius; }
            set {
                // Repaints only when the value actually changes.
                if (mCornerRadius != value) {
                    mCornerRadius = value;
                    this.Invalidate();
                }
            }
        }



        protected override Size DefaultSize
        {
            // Default designer size of 75 by 23 pixels.
            get { return new Size(75, 23); }
        }

        [Browsable(false)]
        public bool IsDefault {
            get { return mIsDefault;}
        }

        [DefaultValue(typeof(ImageList), null), Category("Appearance"), Description("The image list to get the image to display in the face of the control.")]
        public ImageList ImageList
        {
            get { return mImageList; }
            set
            {
                mImageList = value;
                this.Invalidate();
            }
        }

        [DefaultValue(-1), Category("Appearance"), Description("The index of the image in the image list to display in the face of the control."), TypeConverter(typeof (ImageIndexConverter)), Editor("System.Windows.Forms.Design.ImageIndexEditor, System.Design", typeof (System.Drawing.Design.UITypeEditor))]
        public int ImageIndex {
            get {return mImageIndex;}
            set {
                // Stored without a range check; DrawImage ignores indexes outside the image list.
                mImageIndex = value;
                this.Invalidate();
            }
        }

        [DefaultValue(typeof(ContentAlignment), "MiddleCenter"), Category("Appearance"), Description("The alignment of the image that will be displayed in the face of the control.")]
        public ContentAlignment ImageAlign {
            get { return mImageAlign; }
            set {
                // Undefined enum values throw InvalidEnumArgumentException, and a repaint happens
                // only when the alignment changes.
                if (!Enum.IsDefined(typeof(ContentAlignment), value)) {
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(ContentAlignment));
                }
                if(mImageAlign != value){
                    mImageAlign = value;
                    this.Invalidate();
                }
            }
        }


        [DefaultValue(typeof(Corners), "None"), Category("Appearance"), Description("Gets/sets the corners of the control to round."), Editor(typeof(RoundCornersEditor), typeof(System.Drawing.Design.UITypeEditor)), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Corners RoundCorners
        {
            get { return mRoundCorners; }
            set
            {
                if (mRoundCorners != value)
                {
                    mRoundCorners = value;
                    this.Invalidate();
                }
            }
        }

        [DefaultValue(typeof(ContentAlignment), "MiddleCenter"), Category("Appearance"), Description("The alignment of the text that will be displayed in the face of the control.")]
        public ContentAlignment TextAlign {
            get { return mTextAlign; }
            set {
                if (!Enum.IsDefined(typeof(ContentAlignment), value)) {
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(ContentAlignment));
                }
                if(mTextAlign != value){
                    mTextAlign = value;
                    this.Invalidate();
                }
            }
        }

        protected override void OnKeyDown(KeyEventArgs e) {
            base.OnKeyDown(e);

            // Space presses the button and marks the keyboard as owning the press until the key is
            // released.
            if (e.KeyCode == Keys.Space) {
                mKeyPressed = true;
                ChangeState(CustomButtonState.Pressed);
            }
        }

        protected override void OnKeyUp(KeyEventArgs e) {
            base.OnKeyUp(e);

            if (e.KeyCode == Keys.Space) {
                // Clicks only if the button still reads Pressed on release, then returns to
                // Focused in every case.
                if (ButtonState == CustomButtonState.Pressed) {
                    PerformClick();
                }
                mKeyPressed = false;
                ChangeState(CustomButtonState.Focused);
            }
        }

        protected override void OnMouseEnter(EventArgs e) {
            base.OnMouseEnter(e);
            // While Space is held the keyboard owns the state, so hovering does not change it.
            if (!mKeyPressed) {
                ChangeState(CustomButtonState.Hot);
            }
        }

        protected override void OnMouseLeave(EventArgs e) {
            base.OnMouseLeave(e);
            if (!mKeyPressed) {
                // A default button keeps the Focused look after the pointer leaves.
                if (IsDefault) {
                    ChangeState(CustomButtonState.Focused);
                } else {
                    ChangeState(CustomButtonState.Normal);
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e) {
            base.OnMouseDown(e);

            // Only the left button presses. Focus is taken only when TabStop is set, so a button
            // outside the tab order can be clicked without gaining focus.
            if (e.Button == MouseButtons.Left) {
                if(TabStop) {
                    Focus();
                }
                ChangeState(CustomButtonState.Pressed);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e) {
            base.OnMouseUp(e);
            // Releasing any mouse button leaves the control Focused.
            ChangeState(CustomButtonState.Focused);
        }

        protected override void OnMouseMove(MouseEventArgs e) {
            base.OnMouseMove(e);
            // Moving with the left button held inside the bounds keeps the button Pressed. Outside
            // the bounds, or with no left button held, it becomes Hot unless Space is down.
            if (new Rectangle(Point.Empty, this.Size).Contains(e.X, e.Y)) {
                if (e.Button == MouseButtons.Left) {
                    ChangeState(CustomButtonState.Pressed);
                    return;
                }
            }

            if (mKeyPressed) {
                return;
            }

            ChangeState(CustomButtonState.Hot);
        }

        protected override void OnGotFocus(EventArgs e) {
            base.OnGotFocus(e);
            ChangeState(CustomButtonState.Focused);
            // Receiving focus also marks the button as default.
            NotifyDefault(true);
        }

        protected override void OnLostFocus(EventArgs e) {
            base.OnLostFocus(e);
            Form parent = FindForm();
            // Default status is cleared only when focus went to the form itself. Moving focus to
            // another control leaves IsDefault true, since NotifyDefault is not called in that
            // case.
            if (parent != null && parent.Focused) {
                NotifyDefault(false);
            }
            ChangeState(CustomButtonState.Normal);
        }

        protected override void OnEnabledChanged(EventArgs e) {
            base.OnEnabledChanged(e);
            // Enabling always resets to Normal, even if the pointer is over the control.
            if (Enabled) {
                ChangeState(CustomButtonState.Normal);
            } else {
                ChangeState(CustomButtonState.Disabled);
            }
        }

        protected override void OnClick(EventArgs e) {
            // Base OnClick is not called here. Click handlers run from PerformClick instead, and
            // only when the state reads Pressed at that moment.
            if (ButtonState == CustomButtonState.Pressed) {
                if (TabStop) {
                    Focus();
                }
                PerformClick();
            }
        }

        protected override void OnDoubleClick(EventArgs e) {
            // A double-click is handled as another click rather than raising DoubleClick.
            if (ButtonState == CustomButtonState.Pressed) {
                if (TabStop) {
                    Focus();
                }
                PerformClick();
            }
        }

        protected override bool ProcessMnemonic(char charCode) {
            // A matching mnemonic raises Click directly, without the toggling or DialogResult
            // handling of PerformClick.
            if (Control.IsMnemonic(charCode, this.Text)) {
                base.OnClick(EventArgs.Empty);
                return true;
            }

            return base.ProcessMnemonic(charCode);
        }

        protected override void OnTextChanged(EventArgs e) {
            base.OnTextChanged(e);
            this.Invalidate();
        }

        protected override void OnPaintBackground(PaintEventArgs pevent) {
            #region Paint background of control using the parent
            // Paints the parent into this control's area, so rounded corners and a transparent
            // BackColor show what lies behind the button. The graphics is shifted by minus Left
            // and minus Top so parent coordinates land on the control, with Bounds as the clip
            // rectangle in those coordinates. The container then restores the graphics state.
            GraphicsContainer state = pevent.Graphics.BeginContainer();
            Rectangle rect = this.Bounds;
            pevent.Graphics.TranslateTransform(-Left, -Top);
            PaintEventArgs newPaint = new PaintEventArgs(pevent.Graphics, rect);
            InvokePaintBackground(Parent, newPaint);
            InvokePaint(Parent, newPaint);
            pevent.Graphics.ResetTransform();
            pevent.Graphics.EndContainer(state);
            #endregion

            pevent.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            Color edgeColor = DarkenColor(BackColor, 10);
            Color endColor;
            Color startColor;
            // With the default BackColor (26, 126, 169), darkening by 25 gives (20, 95, 127) and
            // lightening by 25 gives (83, 158, 190).
            Color checkedColor = DarkenColor(BackColor, 25);
            Color hotColor = LightenColor(BackColor, 25);
            Color checkedHot = LightenColor(BackColor, 60);


            // Hot runs from the lightened color to the darkened one, Pressed is a flat BackColor,
            // and every other state runs from BackColor to the darkened color. Checked overrides
            // all of these.
            if (ButtonState == CustomButtonState.Hot) {
                startColor = hotColor;
                endColor = checkedColor;
            } else if (ButtonState == CustomButtonState.Pressed) {
                startColor = BackColor;
                endColor = BackColor;
            } else {
                startColor = BackColor;
                endColor = checkedColor;
            }

            if (this.Checked) {
                startColor = checkedHot;
                endColor = checkedColor;
            }


            Rectangle r = this.ClientRectangle;
            GraphicsPath path = RoundRectangle(r, this.CornerRadius, this.RoundCorners);
            LinearGradientBrush buttonInterior = new LinearGradientBrush(r, startColor, endColor, LinearGradientMode.Vertical);
            // With focus 0.5 the end color peaks at the vertical middle and fades back to the
            // start color at the top and bottom.
            buttonInterior.SetSigmaBellShape(0.5f);

            pevent.Graphics.FillPath(buttonInterior, path);
            buttonInterior.Dispose();

            // The outline uses the darkened color whatever the state.
            Pen buttonOutline = new Pen(checkedColor);
            pevent.Graphics.DrawPath(buttonOutline, path);
            buttonOutline.Dispose();

            bool isRegion = false;
            // Shrinks r by one pixel per side until all four of its corners lie inside the path.
            // Because the shrink follows the test, the stored rectangle is one step smaller per
            // side than the first one that fit. If none fits, the loop stops once the width or
            // height falls below 1.
            while (!isRegion && r.Width >= 1 && r.Height >= 1) {
                isRegion = path.IsVisible(r.Left, r.Top) && path.IsVisible(r.Right, r.Top) && path.IsVisible(r.Left, r.Bottom) && path.IsVisible(r.Right, r.Bottom);
                r.Inflate(-1, -1);
            }

            path.Dispose();
            mContentRect = r;
        }

        protected override void OnPaint(PaintEventArgs e) {
            // Relies on mContentRect from the background pass. The image is drawn first, so text
            // and the focus rectangle draw over it.
            DrawImage(e.Graphics);
            DrawText(e.Graphics);
            DrawFocus(e.Graphics);

            base.OnPaint(e);
        }

        protected override void OnParentBackColorChanged(EventArgs e) {
            // The background copies the parent's painting, so a change to the parent's background
            // must repaint this control too.
            base.OnParentBackColorChanged(e);
            this.Invalidate();
        }

        protected override void OnParentBackgroundImageChanged(EventArgs e) {
            base.OnParentBackgroundImageChanged(e);
            this.Invalidate();
        }

        private void DrawImage(Graphics g) {
            if (this.ImageList == null || this.ImageIndex == -1) {
                return;
            }

            // Negative indexes other than -1, and indexes past the end of the list, are skipped.
            if (this.ImageIndex < 0 || this.ImageIndex >= this.ImageList.Images.Count) {
                return;
            }

            Image img = this.ImageList.Images[this.ImageIndex];
            Point imgLoc = Point.Empty;

            // Left, right, top and bottom alignments use the edges of mContentRect. Centred
            // alignments centre on the whole control rather than on the content rectangle.
            switch (this.ImageAlign) {
                case ContentAlignment.TopLeft:
                    imgLoc.X = mContentRect.Left;
                    imgLoc.Y = mContentRect.Top;
                    break;
                case ContentAlignment.TopCenter:
                    imgLoc.X = (this.Width - img.Width) / 2;
                    imgLoc.Y = mContentRect.Top;
                    break;
                case ContentAlignment.TopRight:
                    imgLoc.X = mContentRect.Right - img.Width;
                    imgLoc.Y = mContentRect.Top;
                    break;
                case ContentAlignment.MiddleLeft:
                    imgLoc.X = mContentRect.Left;
                    imgLoc.Y = (this.Height - img.Height) / 2;
                    break;
                case ContentAlignment.MiddleCenter:
                    imgLoc.X = (this.Width - img.Width) / 2;
                    imgLoc.Y = (this.Height - img.Height) / 2;
                    break;
                case ContentAlignment.MiddleRight:
                    imgLoc.X = mContentRect.Right - img.Width;
                    imgLoc.Y = (this.Height - img.Height) / 2;
                    break;
                case ContentAlignment.BottomLeft:
                    imgLoc.X = mContentRect.Left;
                    imgLoc.Y = mContentRect.Bottom - img.Height;
                    break;
                case ContentAlignment.BottomCenter:
                    imgLoc.X = (this.Width - img.Width) / 2;
                    imgLoc.Y = mContentRect.Bottom - img.Height;
                    break;
                case ContentAlignment.BottomRight:
                    imgLoc.X = mContentRect.Right - img.Width;
                    imgLoc.Y = mContentRect.Bottom - img.Height;
                    break;
            }

            // A pressed button shifts its image, and likewise its text, one pixel right and down.
            if (ButtonState == CustomButtonState.Pressed) {
                imgLoc.Offset(1, 1);
            }

            if (Enabled) {
                this.ImageList.Draw(g, imgLoc, this.ImageIndex);
            } else {
                // A disabled image is drawn greyed from the image itself rather than through the
                // image list.
                ControlPaint.DrawImageDisabled(g, img, imgLoc.X, imgLoc.Y, BackColor);
            }
        }

        private void DrawText(Graphics g) {
            SolidBrush b = new SolidBrush(this.ForeColor);
            RectangleF layoutRect = mContentRect;

            if (!Enabled) {
                b.Color = SystemColors.GrayText;
            }

            StringFormat format = new StringFormat();
            // The mnemonic underline is shown only when keyboard cues are on; otherwise the prefix
            // character is hidden.
            if (ShowKeyboardCues) {
                format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
            } else {
                format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Hide;
            }

            // Maps the nine ContentAlignment values to horizontal Alignment and vertical
            // LineAlignment, where Near means left or top and Far means right or bottom in
            // left-to-right text.
            switch (TextAlign) {
                case ContentAlignment.TopLeft:
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopCenter:
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopRight:
                    format.Alignment = StringAlignment.Far;
                    format.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.MiddleLeft:
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.MiddleCenter:
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.MiddleRight:
                    format.Alignment = StringAlignment.Far;
                    format.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.BottomLeft:
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Far;
                    break;
                case ContentAlignment.BottomCenter:
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Far;
                    break;
                case ContentAlignment.BottomRight:
                    format.Alignment = StringAlignment.Far;
                    format.LineAlignment = StringAlignment.Far;
                    break;
            }

            if (ButtonState == CustomButtonState.Pressed) {
                layoutRect.Offset(1, 1);
            }

            if (Enabled) {
                g.DrawString(Text, Font, b, layoutRect, format);
            } else {
                ControlPaint.DrawStringDisabled(g, Text, Font, this.BackColor, layoutRect, format);
            }
        }

        private void DrawFocus(Graphics g) {
            Rectangle r = mContentRect;
            // Inflating by one draws the focus rectangle one pixel outside the content rectangle.
            r.Inflate(1, 1);

            // Drawn only when the button is focused, focus cues are shown and the button is in the
            // tab order.
            if (Focused && this.ShowFocusCues && this.TabStop) {
                ControlPaint.DrawFocusRectangle(g, r, ForeColor, BackColor);
            }
        }

        /// <summary>
        /// Width and height shrink by one so the stroked right and bottom edges stay inside the
        /// client area, and the radius is capped at those sizes. Corners are visited clockwise from
        /// the top left, with arcs starting at 180, 270, 0 and 90 degrees. An unflagged corner gets
        /// a zero-length line at its exact point, so the figure turns a square corner there.
        /// CloseFigure then joins the last corner back to the first.
        /// </summary>
        private GraphicsPath RoundRectangle(Rectangle r, int radius, Corners corners) {
            r.Width -= 1;
            r.Height -= 1;
            if (radius > r.Width) {
                radius = r.Width;
            }

            if (radius > r.Height) {
                radius = r.Height;
            }
            GraphicsPath path = new GraphicsPath();
            if (radius <= 0) {
                path.AddRectangle(r);
            } else if ((corners & Corners.TopLeft) == Corners.TopLeft) {
                path.AddArc(r.Left, r.Top, radius, radius, 180, 90);
            } else {
                path.AddLine(r.Left, r.Top, r.Left, r.Top);
            }

            if ((corners & Corners.TopRight) == Corners.TopRight) {
                path.AddArc(r.Right - radius, r.Top, radius, radius, 270, 90);
            } else {
                path.AddLine(r.Right, r.Top, r.Right, r.Top);
            }

            if ((corners & Corners.BottomRight) == Corners.BottomRight) {
                path.AddArc(r.Right - radius, r.Bottom - radius, radius, radius, 0, 90);
            } else {
                path.AddLine(r.Right, r.Bottom, r.Right, r.Bottom);
            }


            if ((corners & Corners.BottomLeft) == Corners.BottomLeft) {
                path.AddArc(r.Left, r.Bottom - radius, radius, radius, 90, 90);
            } else {
                path.AddLine(r.Left, r.Bottom, r.Left, r.Bottom);
            }

            path.CloseFigure();


            return path;
        }

        /// <summary>
        /// Lowers each channel by the given percent of itself and keeps alpha, and a percent
        /// outside 0 to 100 throws. Example: red 26 at 25 percent loses (int)6.5, which is 6,
        /// leaving 20.
        /// </summary>
        private Color DarkenColor(Color colorIn, int percent) {
            if (percent < 0 || percent > 100) {
                throw new ArgumentOutOfRangeException("percent");
            }

            int alpha = colorIn.A;
            int red = colorIn.R - (int)((colorIn.R / 100f) * percent);
            int green = colorIn.G - (int)((colorIn.G / 100f) * percent);
            int blue = colorIn.B - (int)((colorIn.B / 100f) * percent);


            return Color.FromArgb(alpha, red, green, blue);
        }

        /// <summary>
        /// Moves each channel toward 255 by the given percent of the remaining distance and keeps
        /// alpha. Example: red 26 at 25 percent gains (int)57.25, which is 57, giving 83.
        /// </summary>
        private Color LightenColor(Color colorIn, int percent) {
            if (percent < 0 || percent > 100) {
                throw new ArgumentOutOfRangeException("percent");
            }

            int alpha = colorIn.A;
            int red = colorIn.R + (int)(((255 - colorIn.R) / 100f) * percent);
            int green = colorIn.G + (int)(((255 - colorIn.G) / 100f) * percent);
            int blue = colorIn.B + (int)(((255 - colorIn.B) / 100f) * percent);


            return Color.FromArgb(alpha, red, green, blue);
        }

        /// <summary>
        /// Compares against ButtonState rather than mState. So while Checked, a request for Pressed
        /// does nothing, and any other request reports Pressed as the old state. It stores mState
        /// but still reads Pressed afterwards.
        /// </summary>
        private void ChangeState(CustomButtonState inState) {
            if (ButtonState != inState) {
                if (StateChanged != null) {
                    StateChanged(this, new StateChangeEventArgs(ButtonState, inState));
                }
                mState = inState;

                this.Invalidate();
            }
        }
    }
}
