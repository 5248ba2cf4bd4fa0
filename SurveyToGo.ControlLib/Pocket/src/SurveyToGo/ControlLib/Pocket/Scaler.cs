using System;
using System.Drawing;

namespace SurveyToGo.ControlLib.Pocket
{
	/// <summary>
	/// Scales layout values designed for a 96 DPI screen to the DPI of the screen in use. On a
	/// 192 DPI screen every value is doubled; at 96 DPI values stay as they are.
	/// </summary>
	public static class Scaler
	{
		private const float kDesignDpi = 96F;
		private const int kSmallIconSize = 16;

		private static float sFactorX;
		private static float sFactorY;

		/// <summary>
		/// Read once from the screen, on first use.
		/// </summary>
		private static void EnsureFactors()
		{
			if (sFactorX == 0)
			{
				float dpiX = kDesignDpi, dpiY = kDesignDpi;
				try
				{
					using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
					{
						dpiX = g.DpiX;
						dpiY = g.DpiY;
					}
				}
				catch
				{
				}
				sFactorY = dpiY / kDesignDpi;
				sFactorX = dpiX / kDesignDpi;
			}
		}

		public static int GetFactorX(int inValue)
		{
			EnsureFactors();
			return (int)(inValue * sFactorX);
		}

		public static float GetFactorX(float inValue)
		{
			EnsureFactors();
			return inValue * sFactorX;
		}

		public static int GetFactorY(int inValue)
		{
			EnsureFactors();
			return (int)(inValue * sFactorY);
		}

		public static Point CreatePoint(int inX, int inY)
		{
			return new Point(GetFactorX(inX), GetFactorY(inY));
		}

		public static Size CreateSize(int inWidth, int inHeight)
		{
			return new Size(GetFactorX(inWidth), GetFactorY(inHeight));
		}

		public static Rectangle CreateRectangle(int inX, int inY, int inWidth, int inHeight)
		{
			return new Rectangle(GetFactorX(inX), GetFactorY(inY), GetFactorX(inWidth), GetFactorY(inHeight));
		}

		/// <summary>
		/// A 16x16 icon, scaled.
		/// </summary>
		public static Size SmallIconSize
		{
			get { return CreateSize(kSmallIconSize, kSmallIconSize); }
		}
	}
}
