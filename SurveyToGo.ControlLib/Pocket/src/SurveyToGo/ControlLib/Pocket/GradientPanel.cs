/*
 * Paints a panel's background in one of two ways: its BackgroundImage stretched over the client
 * area, or a horizontal StartColor-to-EndColor gradient filling the shape from GetPath, with an
 * optional BorderColor outline of BorderWidth. GetPath insets that shape by half the border width.
 * It rounds the corners with the curvature that adjustedCurve clamps to the client size. The
 * property setters store their value and repaint at once only in design mode.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;
 
namespace SurveyToGo.ControlLib.Pocket
{
    public class GradientPanel : System.Windows.Forms.Panel
    {

        /// <summary>
        /// Pen width of the outline. Values of 0 or less draw no border, and values above 1 also
        /// inset the shape in GetPath by half this width.
        /// </summary>
        private int mBorderWidth;
        /// <summary>
        /// Requested corner radius. The value actually used is clamped by adjustedCurve, and 0
        /// gives square corners.
        /// </summary>
        private int mCurvature;

        public GradientPanel()
        {

            // UserPaint with AllPaintingInWmPaint and OptimizedDoubleBuffer makes the control draw
            // everything itself off screen. ResizeRedraw repaints the whole surface on resize, so
            // the gradient and corners are recomputed for the new size.
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true);
        }

        private Color mStartColor = Color.Blue;
        [Description("Set the end color for the gradient brush")]
        public Color EndColor {
            get { return mEndColor; }
            set
            {
                // The repaint happens only at design time; at run time the new value shows at the
                // next repaint caused by something else.
                mEndColor = value;
                if (this.DesignMode) {
                    this.Invalidate();
                }
            }
        }
        private Color mEndColor = Color.White;
        [Description("Set the start color for the gradient brush")]
        public Color StartColor {
            get { return mStartColor; }
            set
            {
                mStartColor = value;
                if (this.DesignMode ) {
                    this.Invalidate(); 
                }
            }
        }

        [DefaultValue(typeof(int), "0"), Description("The radius of the curve used to paint the corners of the control.")]
        public int Curvature
        {
            get {return mCurvature;}
            set
            {
                mCurvature = value;
                if(this.DesignMode) {
                    this.Invalidate();
                }
            }
        }

        private Color mBorderColor = Color.Black;
        [Description("The border color used to paint the control."), DefaultValue(typeof(Color), "Black")]
        public Color BorderColor
        {
            get { return mBorderColor; }
            set
            {
                mBorderColor = value;
                if(this.DesignMode) {
                    this.Invalidate();
                }
            }
        }

       [Description("The width of the border used to paint the control."), DefaultValue(0)]
       public int BorderWidth
        {
            get {return mBorderWidth;}
            set
            {
                mBorderWidth = value;
                if(this.DesignMode) {
                    this.Invalidate();
                }
            }
        }

 
        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
        {
            // The base call paints BackColor first. That color stays visible outside rounded
            // corners, because only the path is filled over it.
            base.OnPaintBackground(e);

            Rectangle rc = default(Rectangle);
            LinearGradientBrush brush = default(LinearGradientBrush);
            GraphicsPath path = default(GraphicsPath);
            Pen borderPen = default(Pen);

            // Nothing at all is painted while the client width or height is 0.
            if (this.ClientSize.Width > 0 && this.ClientSize.Height > 0) {

                rc = new Rectangle(0, 0, ClientSize.Width, this.ClientSize.Height);
                if ((BackgroundImage != null)) {

                    // An image takes over the whole background: no gradient, rounded shape or
                    // border is drawn in this case.
                    e.Graphics.DrawImage(BackgroundImage, rc);
                } else {
                    e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                    path =  null;

                    path = this.GetPath();
                    // The gradient spans the full client rectangle even when the path is inset, so
                    // StartColor sits at the left edge and EndColor at the right edge.
                    brush = new LinearGradientBrush(rc, StartColor, EndColor, LinearGradientMode.Horizontal);
                    try {
                        e.Graphics.FillPath(brush, path);
                    } finally {
                        if ((brush != null)) {
                            brush.Dispose();
                        }
                    }

                    // The border follows the same path as the fill. The pen is centred on that
                    // path, so the inset from GetPath keeps half the stroke inside the client
                    // area.
                    if (mBorderWidth > 0) {
                        borderPen = new System.Drawing.Pen(mBorderColor, mBorderWidth);
                        try {
                            e.Graphics.DrawPath(borderPen, path);
                            borderPen.Dispose();
                        } finally {
                            if ((borderPen != null)) {
                                borderPen.Dispose();
                            }
                        }
                    }

                    path.Dispose();
                }
            }
        }

        /// <summary>
        /// Builds the fill and border outline in client coordinates, either as a rectangle or as
        /// four corner arcs joined by CloseFigure. Any exception while building falls back to the
        /// full client rectangle.
        /// </summary>
        protected System.Drawing.Drawing2D.GraphicsPath GetPath()
        {
            GraphicsPath path = new GraphicsPath();
            try {
                int curveSize = 0;
                Rectangle rc = this.ClientRectangle;
                int delta = 0;
                // Widths 0 and 1 give no inset. Integer division makes a width of 5 inset by 2.
                if (mBorderWidth > 1) {
                    delta = mBorderWidth / 2;
                }
                // getting adjusted curve
                curveSize = adjustedCurve;
                // A curve of 0, which includes a client area narrower or shorter than 2 pixels,
                // gives a plain rectangle shrunk by delta on every side.
                if (curveSize == 0) {

                    rc.Inflate(-delta, -delta);
                    path.AddRectangle(rc);
                } else {
                    // Arcs are laid out clockwise from the top right, each in a square twice the
                    // curve size. Example: a 100x40 client with BorderWidth 4 and Curvature 30
                    // gets delta 2, curve 20, right 97 and bottom 37, so the top-right arc box
                    // sits at (57, 2) with size 40.
                    int right = rc.Width - 1 - delta;
                    int bottom = rc.Height - 1 - delta;
                    int adjCurve = 1;
                    //top right arc
                    adjCurve = curveSize * 2;
                    path.AddArc(right - adjCurve, delta, adjCurve, adjCurve, 270, 90);
                    //bottom right arc
                    adjCurve = curveSize * 2;
                    path.AddArc(right - adjCurve, bottom - adjCurve, adjCurve, adjCurve, 0, 90);
                    //bottom left arc
                    adjCurve = curveSize * 2;
                    path.AddArc(delta, bottom - adjCurve, adjCurve, adjCurve, 90, 90);
                    //top left arc
                    adjCurve = curveSize * 2;
                    path.AddArc(delta, delta, adjCurve, adjCurve, 180, 90);
                    path.CloseFigure();
                }

            } catch { 
                //failed building path just add rectangle and return
                path.AddRectangle(this.ClientRectangle);
            }

            return path;

        }

        /// <summary>
        /// Caps the curvature first at half the client width and then at half the client height, so
        /// the doubled arc boxes fit the control. Example: Curvature 30 on a 100x40 client becomes
        /// 20, while negative values pass through unchanged.
        /// </summary>
        private int adjustedCurve {
            get {
                int tempCurve = 0;
                if (mCurvature > ((this.ClientRectangle.Width ) / 2)) {
                    tempCurve = this.ClientRectangle.Width / 2;
                } else {
                    tempCurve = mCurvature;
                }


                if (tempCurve > ((this.ClientRectangle.Height) / 2)) {
                    tempCurve = ((this.ClientRectangle.Height) / 2);
                }

                return tempCurve;
            }
        }
    }


}
