/*
 * Paints the panel's background as a filled shape with an optional border, either a plain
 * rectangle or one with rounded corners. The constructor enables user painting, double buffering
 * and redraw on resize, and makes the base background transparent so whatever lies outside the
 * shape shows through. The four appearance properties only store values. OnPaintBackground reads
 * them when it asks GetPath for the outline, and GetPath relies on adjustedCurve to keep the
 * corner radius within half the client width and height.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
	
namespace SurveyToGo.ControlLib.Pocket
{	
	public class BodyPanel:Panel
	{

		Color mBackColor = SystemColors.Window;
		Color mBorderColor = SystemColors.WindowFrame;
		int mBorderWidth = 1;
		int mCurvature;

        public BodyPanel()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			// The real fill color is kept in mBackColor; the inherited color stays transparent so
			// the corners cut off by the rounded path reveal the parent.
			base.BackColor = Color.Transparent;
		}

		[Category("Appearance"),
		Description("The primary background color used to display text and graphics in the control."),
		DefaultValue(typeof(Color), "Window")]
		public Color BackColor
		{
			get
			{
				return mBackColor;
			}
			set
			{
				mBackColor = value;
				// Outside design mode no repaint is requested, so at run time a new value appears
				// only at the next repaint or resize.
				if (DesignMode)
				{
					Invalidate();
				}
			}
		}
		[Category("Appearance"),
		Description("The border color used to paint the control."),
		DefaultValue(typeof(Color), "WindowFrame")]
		public Color BorderColor
		{
			get
			{
				return mBorderColor;
			}
			set
			{
				mBorderColor = value;
				if (DesignMode)
				{
					Invalidate();
				}
			}
		}

		[Category("Appearance"),
		Description("The width of the border used to paint the control."),
		DefaultValue(typeof(int), "1")  ]
		public int BorderWidth
		{
			get
			{
				return mBorderWidth;
			}
			set
			{
				mBorderWidth = value;
				if (DesignMode)
				{
					Invalidate();
				}
			}
		}

		[Category("Appearance"),
		Description("The radius of the curve used to paint the corners of the control."),
		DefaultValue(typeof(int), "0")]
		public int Curvature
		{
			get
			{
				return mCurvature;
			}
			set
			{
				mCurvature = value;
				if (DesignMode)
				{
					Invalidate();
				}
				
			}

		}

		

		#region Voodoo
		
		protected override void OnPaintBackground(PaintEventArgs e)
		{

            // The base call runs first; the shape is then drawn over it with anti-aliased edges.
            base.OnPaintBackground(e);

			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			GraphicsPath path=null;

			path = GetPath();
			using (SolidBrush b = new SolidBrush(mBackColor))
			{
				e.Graphics.FillPath(b, path);
			}
			// A width of zero or less skips the border entirely and leaves only the fill.
			if (mBorderWidth > 0)
			{

				using (Pen p = new Pen(mBorderColor, mBorderWidth))
				{
					e.Graphics.DrawPath(p, path);
					p.Dispose();
				}
			}
			path.Dispose();
		}


		protected GraphicsPath GetPath()
		{
			

			GraphicsPath path = new GraphicsPath();
			try
			{
				int curve = 0;
				Rectangle r = ClientRectangle;
				int penOffset = 0;
				// A pen stroke is centered on the path, so a wide border is pulled inward by half
				// its width to stay inside the client area; for example, width 4 gives an offset
				// of 2, while width 1 gives 0.
				if (mBorderWidth > 1) penOffset = mBorderWidth / 2;
				curve = adjustedCurve;
				if (curve == 0)
				{
					r.Inflate(-penOffset, -penOffset);
					path.AddRectangle(r);
				}
				else
				{
					// The four arcs run clockwise from the top-right corner, and d is the corner
					// diameter. For a 100x50 client, border 1 and radius 10, width is 99, height
					// is 49 and d is 20, so the first arc's box starts at (79,0).
					int width = r.Width - 1 - penOffset;
					int height = r.Height - 1 - penOffset;
					int d = 1;
					d = curve * 2;
					path.AddArc(width - d, penOffset, d, d, 270, 90);
					d = curve * 2;
					path.AddArc(width - d, height - d, d, d, 0, 90);
					d = curve * 2;
					path.AddArc(penOffset, height - d, d, d, 90, 90);
					d = curve * 2;
					path.AddArc(penOffset, penOffset, d, d, 180, 90);
					path.CloseFigure();
				}
			}
			catch (Exception)
			{
				// If building the path throws, the whole client rectangle is used as a
				// square-cornered fallback.
				path.AddRectangle(ClientRectangle);
			}
			return path;
		}

		private int adjustedCurve { 
			get
			{
				int curve = 0;
				// The radius is clamped to half the width and then to half the height; for
				// example, curvature 40 on a 60x30 client becomes 30 and then 15.
				if (mCurvature > (ClientRectangle.Width / 2))
				{
					Rectangle r = ClientRectangle;
					curve = r.Width / 2;
				}
				
				else
				{
					curve = mCurvature;
				}

				if (curve > (ClientRectangle.Height / 2))
				{
					curve = ClientRectangle.Height / 2;
				}
				return curve;
			}
		}
		#endregion
		
		
	}
}
