/*
 * Captures a handwritten signature as a list of strokes. Each stroke is drawn both into an
 * off-screen bitmap and straight onto the screen, and OnPaint copies that bitmap back. The
 * off-screen bitmap starts as a background image stretched to the control's size: either an image
 * given through SetBGImage or a built-in image chosen by UI culture. Whenever the control's size
 * changes, or the strokes or the Clear call replace them, the bitmap is rebuilt and the strokes
 * are drawn again. Strokes can be turned into a "x,y;...|" string and read back, and they can also
 * be drawn onto a fresh white bitmap.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using System.Globalization;

namespace SurveyToGo.ControlLib.Pocket
{
	public sealed class SignatureControl : Control
	{
		/// <summary>
		/// The header fields are followed by a fixed color table of 256 uint entries, matching the
		/// ByValArray size.
		/// </summary>
		public struct BITMAPINFO
		{
			public uint biSize;
			public int biWidth;
			public int biHeight;
			public short biPlanes;
			public short biBitCount;
			public uint biCompression;
			public uint biSizeImage;
			public int biXPelsPerMeter;
			public int biYPelsPerMeter;
			public uint biClrUsed;
			public uint biClrImportant;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=256)]
			public uint[] cols;
		}

		[DllImport("gdi32.dll")]
		private static extern bool DeleteObject(IntPtr hObject);

		[DllImport("gdi32.dll")]
		private static extern IntPtr CreateDIBSection(IntPtr hdc, ref BITMAPINFO bmi, uint Usage, out IntPtr bits, IntPtr hSection, uint dwOffset);

		private static uint BI_RGB = 0;
		private static uint DIB_RGB_COLORS = 0;


		/// <summary>
		/// The pen width of 2.5 is passed through Scaler.GetFactorX before the pen is built;
		/// SetColor builds pens the same way.
		/// </summary>
		private Pen mPen = new Pen(Color.Black, Scaler.GetFactorX(2.5f));
		private Bitmap mBmp;
		private Bitmap mBaseBmp;
		private Graphics mGraphics;
		/// <summary>
		/// mLines holds finished strokes in drawing order, and mPoints collects the stroke now
		/// being drawn until the mouse is released.
		/// </summary>
		private List<Point[]> mLines = new List<Point[]>();
		private List<Point> mPoints = new List<Point>();
		/// <summary>
		/// mMem keeps the stream behind an mBaseBmp loaded by SetBGImageStream; a GDI+ Bitmap made
		/// from a stream needs that stream kept open while the bitmap is in use.
		/// </summary>
		private MemoryStream mMem;

		public int Stam;

		/// <summary>
		/// mCollectPoints is true from mouse-down to mouse-up, and mouse moves are recorded only
		/// while it is set.
		/// </summary>
		private bool mCollectPoints;
		private Point mLastPoint = new Point(0,0);

		public event System.EventHandler SignatureUpdate;

		public SignatureControl ()
			: base()
		{
		}

		private bool mShowBorder = false;
		public bool ShowBorder
		{
			set
			{
				mShowBorder = value;
			}

			get
			{
				return mShowBorder;
			}
		}

		protected override void Dispose (bool disposing)
		{
			base.Dispose (disposing);

			if (disposing)
			{
				if (mPen != null)
				{
					mPen.Dispose();
				}
				if (mGraphics != null)
				{
					mGraphics.Dispose();
				}
				if (mBmp != null)
				{
					mBmp.Dispose();
				}
				if (mBaseBmp != null)
				{
					mBaseBmp.Dispose();
				}
				if (mMem != null)
				{
					mMem.Close();
				}
			}

		}

		protected override void OnPaint(PaintEventArgs e)
		{
			try
			{
				// The bitmap is created or resized before it is copied; any exception is
				// swallowed, so a failed paint shows only the white background.
				CreateGdiObjects();

			
				DrawLines(e.Graphics);
			}
			catch
			{}
		}

		private void DrawLines(Graphics inGr)
		{
			inGr.DrawImage(mBmp, 0, 0);

			if (mShowBorder == true)
			{
				Rectangle rcFrame = this.ClientRectangle;
				rcFrame.Inflate(-1, -1);
				using(Pen penBorder = new Pen(Color.Black))
				{
					inGr.DrawRectangle(penBorder, rcFrame);
				}
			}
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			e.Graphics.Clear(Color.White);
		}
		
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);

			try
			{
				// A second mouse-down while a stroke is in progress is ignored.
				if (!mCollectPoints)
				{
					mCollectPoints = true;
					mLastPoint.X = e.X;
					mLastPoint.Y = e.Y;

					mPoints.Clear();

					mPoints.Add(mLastPoint);
				}
			}
			catch
			{}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp (e);

			try
			{
				if (mCollectPoints)
				{
					mCollectPoints = false;

					// A tap with no movement stores a one-point stroke: DrawPoints draws nothing
					// for it, but it still makes HasSigniture true.
					Point[] pts = new Point[mPoints.Count];
					for (int i = 0; i < mPoints.Count; i++)
					{
						Point point = mPoints[i];
						pts[i].X = point.X;
						pts[i].Y = point.Y;
					}

					mLines.Add(pts);
					mPoints.Clear();

					RaiseSignatureUpdateEvent();
				}
			}
			catch
			{}
		}


		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove (e);

			try
			{
				if (mCollectPoints)
				{
					mPoints.Add(new Point(e.X, e.Y));

					// The segment goes to the bitmap so it lasts, and to the screen so it appears
					// at once without a full repaint.
					mGraphics.DrawLine(mPen, mLastPoint.X, mLastPoint.Y, e.X, e.Y);

					using(Graphics gr = this.CreateGraphics())
					{
						gr.DrawLine(mPen, mLastPoint.X, mLastPoint.Y, e.X, e.Y);
					}

					mLastPoint.X = e.X;
					mLastPoint.Y = e.Y;
				}
			}
			catch
			{}
		}

		public void Clear()
		{
			// Rebuilding the bitmap from the background clears every drawn stroke before the
			// update event fires.
			mLines = new List<Point[]>();
			InitMemoryBitmap();
			Invalidate();
			RaiseSignatureUpdateEvent();
		}


		private void CreateGdiObjects()
		{
			// bitmap controls have their own dimensions and the bitmap doesn't change when the control is resized
			// recreate it if the size no longer matches the control size
			if (mBmp == null || mBmp.Width != Width || mBmp.Height != Height)
			{
				// Strokes are replayed only on a resize, when a bitmap already existed, and not
				// when the first bitmap is created.
				bool blnRedrawPoints = (mBmp != null);

				InitMemoryBitmap();

				if (blnRedrawPoints && mGraphics != null)
				{
					DrawPoints(mGraphics);
				}
			}
		}

		private void InitMemoryBitmap()
		{
			if (mGraphics != null)
			{
				mGraphics.Dispose();
			}
			if (mBmp != null)
			{
				mBmp.Dispose();
			}

			Bitmap bmpBack = GetBGImage();
			// The background is stretched to the control's current size through
			// ControlUtil.ResizeBitmap.
			mBmp = ControlUtil.ResizeBitmap(bmpBack, this.Width, this.Height);
			mGraphics = Graphics.FromImage(mBmp);
		}

		private Bitmap GetBGImage()
		{
			Bitmap bmpResult;
			// Without a background from SetBGImage, a new bitmap is loaded from resources on every
			// rebuild; the culture names "he" and "he-il" pick the Hebrew image.
			if (mBaseBmp == null)
			{
				string strLang;
				string strLoc = CultureInfo.CurrentUICulture.Name.ToLower();
				if (strLoc == "he" || strLoc == "he-il")
				{
					strLang = "sign_BG_HE.png";
				}
				else 
				{
					strLang = "sign_BG_EN.png";
				}
				bmpResult = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("SurveyToGo.ControlLib.Pocket.Graphics." + strLang));
			}
			else
			{
				bmpResult = mBaseBmp;
			}
			return bmpResult;
		}

		public void SetColor(Color inColor)
		{
			if (mPen != null)
			{
				mPen.Dispose();
			}

			// Only later strokes use the new color; strokes already in the bitmap keep the old
			// color until it is rebuilt.
			mPen = new Pen(inColor, Scaler.GetFactorX(2.5f));
		}

		public List<Point[]> Lines
		{
			set
			{
				mLines = value;
				DrawPoints();
			}
			get
			{
				return mLines;
			}
		}


		private void DrawPoints ()
		{
			InitMemoryBitmap();
			DrawPoints (mGraphics);

			Invalidate();
		}


		private void DrawPoints (Graphics inGraphics)
		{
			// The first point of each stroke only sets prevpt, so separate strokes are never
			// joined by a line.
			Boolean blnFirstPoint = true;
			Point prevpt = new Point();
			foreach (Point[] line in mLines)
			{
				blnFirstPoint = true;
				foreach (Point pt in line)
				{
					if (!blnFirstPoint)
					{
						inGraphics.DrawLine(mPen, prevpt.X, prevpt.Y, pt.X, pt.Y);
					}
					else
					{
						blnFirstPoint = false;
					}
					
					prevpt = pt;
				}
			}
		}


		public bool HasSigniture
		{
			get
			{
				return mLines.Count > 0;
			}
		}

		public Bitmap CreateFullImage()
		{
			// The live bitmap is returned, not a copy, so a later stroke, Clear or resize changes
			// or disposes it.
			return mBmp;
		}

		public Bitmap CreateSigniture (bool inMono)
		{
			Bitmap bmpImage = null;
			// The strokes are drawn on plain white at the control's size, without the background
			// image.
			bmpImage = new Bitmap(this.Width, this.Height, PixelFormat.Format16bppRgb555);

			Graphics gr = Graphics.FromImage(bmpImage);
			gr.Clear(Color.White);
			DrawPoints(gr);
			gr.Dispose();

			return bmpImage;
		}

		public static string GetLinesAsString (List<Point[]> inList)
		{
			StringBuilder sb = new StringBuilder();
			foreach (Point[] pts in inList)
			{
				foreach (Point pt in pts)
				{
					// Two strokes, (1,2),(3,4) and (5,6), become "1,2;3,4;|5,6;|".
					sb.AppendFormat("{0},{1};", pt.X, pt.Y);
				}
				sb.Append('|');
			}
			return sb.ToString();
		}

		public static List<Point[]> GetStringAsPointList (string inString)
		{
			List<Point[]> lststuff = new List<Point[]>();
			try
			{
				// With "1,2;3,4;|5,6;|", the trailing "|" leaves an empty last piece; that piece
				// gets a zero-length array and is skipped because y stays 0.
				string[] arrayPoints = inString.Split('|');
				foreach (string strpair in arrayPoints)
				{
					string[] values = strpair.Split(';');
					// The trailing ";" leaves one empty value, so the array gets exactly one slot
					// per point.
					Point[] points = new Point[values.Length - 1];
					int y = 0;
					foreach (string str2 in values)
					{
						if (str2 != string.Empty)
						{
							string[] s = str2.Split(',');
							points[y].X = int.Parse(s[0]);
							points[y].Y = int.Parse(s[1]);
							y++;
						}
					}
					if (y > 0)
					{
						lststuff.Add(points);
					}
				}
			}
			catch
			{
				// Any parse failure throws away the whole result, so a bad string yields an empty
				// list and not a partial one.
				lststuff.Clear();
			}
			return lststuff;
		}

		private void RaiseSignatureUpdateEvent()
		{
			if (SignatureUpdate != null)
			{
				SignatureUpdate(this, EventArgs.Empty);
			}
		}


		/// <summary>
		/// The new background shows only once the bitmap is rebuilt, through Clear, setting Lines
		/// or a resize; the method returns true only when a copy of inImage was stored.
		/// </summary>
		public bool SetBGImage (Bitmap inImage)
		{
			bool blnOK = false;
		
			if (mBaseBmp != null)
			{
				try
				{
					mBaseBmp.Dispose();
				}
				catch {}
			}

			try
			{
				// throws exception when:
				// image file corrupted
				// image file is locked and cannot be loaded
				if (inImage != null)
				{
					// A copy is stored, so the caller keeps ownership of inImage.
					mBaseBmp = new Bitmap(inImage);
					blnOK = true;
				}
				else
				{
					// A null image gives the built-in error background, and the method returns
					// false.
					mBaseBmp = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("SurveyToGo.ControlLib.Pocket.Graphics.Error_Image_BG.png"));
				}
			}
			catch (Exception)
			{
				// If the direct copy fails, the image is re-encoded through a memory stream, first
				// as PNG.
				blnOK = SetBGImageStream(inImage, true);
			}
			
			return blnOK;
		}

		private bool SetBGImageStream (Bitmap inImage, bool inPNG)
		{
			bool blnOK = false;
			
			if (mBaseBmp != null)
			{
				try
				{
					mBaseBmp.Dispose();
				}
				catch {}
			}

			if (mMem != null)
			{
				try
				{
					mMem.Close();
				}
				catch {}
			}

			try
			{
				mMem = new MemoryStream();
				if (inImage != null)
				{
					using (Bitmap bmpTemp = new Bitmap(inImage))
					{
						// If the PNG attempt fails, it is tried once more as JPEG, and if that
						// also fails the error background is loaded.
						bmpTemp.Save(mMem, inPNG ? ImageFormat.Png : ImageFormat.Jpeg);
					}
					// The stream is rewound so the new Bitmap reads the encoded image from its
					// start.
					mMem.Position = 0;
					mBaseBmp = new Bitmap(mMem);
					blnOK = true;
				}
				else
				{
					mBaseBmp = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("SurveyToGo.ControlLib.Pocket.Graphics.Error_Image_BG.png"));
				}
			}
			catch (Exception)
			{
				if (inPNG == true)
				{
					blnOK = SetBGImageStream(inImage, false);
				}
				else
				{
					mBaseBmp = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("SurveyToGo.ControlLib.Pocket.Graphics.Error_Image_BG.png"));
				}
			}
			
			return blnOK;
		}

	}
}
