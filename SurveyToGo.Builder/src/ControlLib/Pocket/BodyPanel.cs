/*
 * Paints a panel as a filled rounded rectangle with an optional border. The constructor turns on
 * user painting and sets the base BackColor to transparent, so the area outside the rounded
 * corners shows the parent. The shadowing BackColor property only stores the fill color used by
 * OnPaintBackground. On each paint, OnPaintBackground gets an outline from GetPath, fills it and
 * then strokes it. GetPath uses adjustedCurve to keep the corner radius within half the client
 * width and height. The property setters invalidate only in the designer, while ResizeRedraw
 * repaints whenever the size changes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SurveyToGo.ControlLib.Pocket
{
    /// <summary>
    /// A rounded rectangle color panel.
    /// </summary>
    public class BodyPanel : Panel
    {
        private int mCurvature = 0;
        private Color mBackColor = SystemColors.Window;
        private Color mBorderColor = SystemColors.WindowFrame;
        private int mBorderWidth = 1;

        /// <summary>
        /// Constructs a rounded rect color panel.
        /// </summary>
        public BodyPanel()
        {
            SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw, true);
            SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);

            SetStyle(System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true);
            // The visible fill comes from mBackColor in OnPaintBackground, not from this base
            // value.
            base.BackColor = System.Drawing.Color.Transparent;
        }
        #region Properties
        /// <summary>
        /// Color of the panel.
        /// </summary>
        [DefaultValue(typeof(Color), "Window")]
        [Description("The primary background color used to display text and graphics in the control.")]
        [Category("Appearance")]
        public new Color BackColor
        {
            get
            {
                return mBackColor;
            }
            set
            {
                mBackColor = value;
                // At run time the new value is not drawn until something else causes a repaint.
                if (DesignMode == true)
                    Invalidate();
            }
        }

        /// <summary>
        /// The border color of the panel.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "WindowFrame")]
        [Description("The border color used to paint the control.")]
        public Color BorderColor
        {
            get
            {
                return mBorderColor;
            }
            set
            {
                mBorderColor = value;
                if (DesignMode == true)
                    Invalidate();
            }
        }

        /// <summary>
        /// The border width of the panel.
        /// </summary>
        [DefaultValue(typeof(int), "1")]
        [Description("The width of the border used to paint the control.")]
        [Category("Appearance")]
        public int BorderWidth
        {
            get
            {
                return mBorderWidth;
            }
            set
            {
                mBorderWidth = value;
                if (DesignMode == true)
                    Invalidate();
            }
        }
        /// <summary>
        /// The radius of the curvature.
        /// </summary>
        [DefaultValue(typeof(int), "0")]
        [Description("The radius of the curve used to paint the corners of the control.")]
        [Category("Appearance")]
        public int Curvature
        {
            get
            {
                return mCurvature;
            }
            set
            {
                mCurvature = value;
                if (DesignMode == true)
                    Invalidate();
            }
        }
        #endregion

        /// <summary>
        /// Draws the panel background.
        /// </summary>
        /// <param name="e">Standard event parameters.</param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            GraphicsPath path = null;
            //Get our graphics path.
            path = GetPath();
            //Fill.
            using (SolidBrush brush = new SolidBrush(mBackColor))
                e.Graphics.FillPath(brush, path);
            // A border width of zero or less skips the stroke, so the panel is drawn as a fill
            // only.
            if (mBorderWidth > 0) //Don't even draw without a border.
            {
                using (Pen pen = new Pen(mBorderColor, mBorderWidth))
                {
                    e.Graphics.DrawPath(pen, path);
                    pen.Dispose();
                }
            }
            // The same path object serves both the fill and the stroke, so it is disposed only
            // after both have run.
            path.Dispose();
        }

        /// <summary>
        /// Gets a path of the entire control.
        /// </summary>
        protected GraphicsPath GetPath()
        {
            GraphicsPath path = new GraphicsPath();
            try
            {
                int curve = 0;
                Rectangle bounds = this.ClientRectangle;
                int border = 0;

                // A pen is centred on the path, so the outline is pulled in by half the pen width
                // to keep the stroke inside the client area. For example, width 5 gives an inset
                // of 2, and width 1 gives no inset.
                if (mBorderWidth > 1)
                    border = mBorderWidth / 2;

                curve = adjustedCurve;

                // A curve of zero, whether from Curvature 0 or from a client width or height under
                // 2, gives a plain rectangle shrunk by the inset.
                if (curve == 0) //Raw rect
                {
                    bounds.Inflate(-border, -border);
                    path.AddRectangle(bounds);
                }
                else
                {
                    // The -1 makes the right and bottom edges land on the last pixel column and
                    // row, and not one past them.
                    int xWidth = bounds.Width - 1 - border;
                    int yHeight = bounds.Height - 1 - border;

                    int curveXSize = 1;
                    int curveYSize = 1;

                    //Top right.
                    curveXSize = curve * 2;
                    curveYSize = curve * 2;
                    // Each corner arc uses a box twice the radius wide. With width 100, inset 0
                    // and curve 10, the top-right box is at x 79, y 0, size 20x20, sweeping from
                    // 270 to 360 degrees. The arcs are added clockwise, and the path fills in the
                    // straight edges between them.
                    path.AddArc(xWidth - curveXSize, border, curveXSize, curveYSize, 270, 90);
                    //Bottom right.
                    curveXSize = curve * 2;
                    curveYSize = curve * 2;
                    path.AddArc(xWidth - curveXSize, yHeight - curveYSize, curveXSize, curveYSize, 0, 90);
                    //Bottom left.
                    curveXSize = curve * 2;
                    curveYSize = curve * 2;
                    path.AddArc(border, yHeight - curveYSize, curveXSize, curveYSize, 90, 90);
                    //Top left.
                    curveXSize = curve * 2;
                    curveYSize = curve * 2;
                    path.AddArc(border, border, curveXSize, curveYSize, 180, 90);

                    // CloseFigure adds the left edge from the end of the top-left arc back to the
                    // start of the top-right arc.
                    path.CloseFigure();
                }
            }
            catch (Exception)
            {
                // If building the path throws, the whole client rectangle is used, so painting
                // still gets a usable outline.
                path.AddRectangle(this.ClientRectangle);
            }
            return path;
        }
        //Helpers.
        private int adjustedCurve
        {
            get
            {
                int curve = 0;
                // The radius is clamped first to half the width and then to half the height. For
                // example, a 30x20 client with Curvature 20 gives 15 and then 10.
                if (mCurvature > this.ClientRectangle.Width / 2)
                {
                    Rectangle bounds = this.ClientRectangle;
                    curve = bounds.Width / 2;
                }
                else
                {
                    curve = mCurvature;
                }
                if (curve > this.ClientRectangle.Height / 2)
                    curve = this.ClientRectangle.Height / 2;
                return curve;
            }
        }
    }
}
