using System;
using System.Drawing;
using System.Windows.Forms;

namespace SurveyToGo.ControlLib.Pocket
{
	/// <summary>
	/// Header strip showing a logo over a background picture stretched across its width. Init
	/// makes the strip as high as the logo. The control owns the pictures it is given and
	/// disposes them when given new ones or when disposed.
	/// </summary>
	public class ImageLogo : Control
	{
		private Image mBackground;
		private Image mLogo;
		private HorizontalAlignment mAlignment = HorizontalAlignment.Left;

		public ImageLogo()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
		}

		/// <summary>
		/// inBackground may be null; inAlignment places the logo at the left, centre or right.
		/// </summary>
		public void Init(Image inBackground, Image inLogo, HorizontalAlignment inAlignment)
		{
			DisposeImages();
			mBackground = inBackground;
			mLogo = inLogo;
			mAlignment = inAlignment;
			Height = (mLogo != null) ? mLogo.Height : 0;
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			if (mBackground != null)
				e.Graphics.DrawImage(mBackground, ClientRectangle);

			if (mLogo != null)
			{
				int x = 0;
				if (mAlignment == HorizontalAlignment.Right)
					x = ClientSize.Width - mLogo.Width;
				else if (mAlignment == HorizontalAlignment.Center)
					x = (ClientSize.Width - mLogo.Width) / 2;
				e.Graphics.DrawImage(mLogo, x, 0, mLogo.Width, mLogo.Height);
			}
		}

		private void DisposeImages()
		{
			if (mBackground != null)
				mBackground.Dispose();
			if (mLogo != null && mLogo != mBackground)
				mLogo.Dispose();
			mBackground = mLogo = null;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				DisposeImages();
			base.Dispose(disposing);
		}
	}
}
