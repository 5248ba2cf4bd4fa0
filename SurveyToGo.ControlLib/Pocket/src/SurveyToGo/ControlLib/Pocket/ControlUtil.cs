/*
 * Static helpers shared by the pocket controls. They cover layout (the lowest bottom edge, and
 * placing a sized box inside a rectangle by a nine-way alignment), lenient decimal parsing, single
 * selection in a ListView, walks over the control tree, and bitmap scaling through Scaler.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.Drawing;

namespace SurveyToGo.ControlLib.Pocket
{
	public static class ControlUtil
	{
        /// <summary>
        /// Read once, when the type is initialized, from the current UI culture, so later culture
        /// changes are not reflected.
        /// </summary>
        public static readonly string sDecimalPointSign = CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator;

        
        
        /// <summary>
        /// inMandatory must not be null; a null inOptional is ignored.
        /// </summary>
        public static int GetMaxBottom(Control inOptional, Control inMandatory)
        {
            int bot = inMandatory.Bottom;
            if (inOptional != null && inOptional.Bottom > inMandatory.Bottom)
            {
                bot = inOptional.Bottom;
            }
            return bot;
        }

        public static Keys ModifierKeys
        {
            get { 
                return Control.ModifierKeys; 
            }
        }

        #region MyContentAlignment stuff
        public static bool HasTop(MyContentAlignment ca)
		{
			return ca == MyContentAlignment.TopCenter || ca == MyContentAlignment.TopLeft || ca == MyContentAlignment.TopRight;
		}
		public static bool HasMiddle(MyContentAlignment ca)
		{
			return ca == MyContentAlignment.MiddleCenter || ca == MyContentAlignment.MiddleLeft || ca == MyContentAlignment.MiddleRight;
		}
		public static bool HasBottom(MyContentAlignment ca)
		{
			return ca == MyContentAlignment.BottomCenter || ca == MyContentAlignment.BottomLeft || ca == MyContentAlignment.BottomRight;
		}
		public static bool HasLeft(MyContentAlignment ca)
		{
			return ca == MyContentAlignment.BottomLeft || ca == MyContentAlignment.MiddleLeft || ca == MyContentAlignment.TopLeft;
		}
		public static bool HasCenter(MyContentAlignment ca)
		{
			return ca == MyContentAlignment.BottomCenter || ca == MyContentAlignment.MiddleCenter || ca == MyContentAlignment.TopCenter;
		}
		public static bool HasRight(MyContentAlignment ca)
		{
			return ca == MyContentAlignment.BottomRight || ca == MyContentAlignment.MiddleRight || ca == MyContentAlignment.TopRight;
		}


		/// <summary>
		/// Width and height are first clamped to r. Top and Left keep r's origin, while
		/// Middle/Center split the spare space and Bottom/Right push to the far edge. For example,
		/// r=(0,0,100,40) with a 30x10 box and MiddleRight gives Y=15 and X=70.
		/// </summary>
		public static Rectangle GetAlignedRectangle(Rectangle r, int width, int height, MyContentAlignment MyContentAlignment)
		{
			width = Math.Min(width, r.Width);
			height = Math.Min(height, r.Height);
			if (HasMiddle(MyContentAlignment))
			{
				r.Y += (r.Height - height) / 2;
			}
			if (HasBottom(MyContentAlignment))
			{
				r.Y = r.Bottom - height;
			}
			if (HasCenter(MyContentAlignment))
			{
				r.X += (r.Width - width) / 2;
			}
			if (HasRight(MyContentAlignment))
			{
				r.X = r.Right - width;
			}
			r.Width = width;
			r.Height = height;

			return r;
		}

        #endregion
        #region text parsing

        /// <summary>
        /// Empty or null input and text that does not parse under the current culture all yield 0,
        /// so they can't be told apart from a real zero; an OverflowException is not caught here
        /// and propagates.
        /// </summary>
        public static Decimal ParseLax(string s)
        {
            try
            {
                if (s != string.Empty)
                {
                    return Decimal.Parse(s);
                }
                return 0;
            }
            catch (ArgumentNullException)
            {
                return 0;
            }
            catch (FormatException)
            {
                return 0;
            }
        }

        #endregion
        #region ListView Stuff
        /// <summary>
        /// returns null, if no item or multiple selections
        /// </summary>
        /// <param name="inList"></param>
        /// <returns></returns>
        public static ListViewItem GetSelectedItem(ListView inList){
            int inDex = GetSelectedIndex(inList);
            ListViewItem item = null;
            if (inDex != -1)
            {
                item = inList.Items[inDex];
            }
            return item;
        }

        /// <summary>
        /// returns -1, if no item or multiple selections
        /// </summary>
        /// <param name="inList"></param>
        /// <returns></returns>
        public static int GetSelectedIndex(ListView inList)
        {
            int index = -1;
            // Exactly one selected index counts; with zero or several selections the result is -1.
            if (inList.SelectedIndices.Count==1)
            {
                index = inList.SelectedIndices[0];
            }
            return index;
        }

        /// <summary>
        /// Only a single existing selection is cleared; if several items are selected,
        /// GetSelectedIndex returns -1 and they all stay selected. An index outside the item range,
        /// such as -1, selects nothing new.
        /// </summary>
        public static void SetSelectedIndex(ListView inList, int inSelectedIndex)
        {
            int currSelected = GetSelectedIndex(inList);
            //remove current selection
            if (currSelected != -1 )
            {
                inList.Items[currSelected].Selected = false;
            }
            if ((inSelectedIndex >= 0) && (inSelectedIndex < inList.Items.Count))
            {
                inList.Items[inSelectedIndex].Selected = true;
            }
        }

        #endregion
        public static Boolean Within(Decimal x, Decimal minimum, Decimal maximum)
        {
            return (x >= minimum) && (x <= maximum);
        }

        /// <summary>
        /// Invalidates the control and then every descendant, depth first.
        /// </summary>
        public static void InvalidateRecursive(Control control)
        {
            control.Invalidate();
            for (int i=0; i < control.Controls.Count; i++){
                InvalidateRecursive(control.Controls[i]);
            }
        }
        /// <summary>
        /// Returns c itself if it is a Form, and null if no ancestor is a Form.
        /// </summary>
        public static Form FindForm(Control c)
        {
            
            while (c != null && !(c is Form))
            {
                c = c.Parent;
            }
            return (Form)c; 
        }

        /// <summary>
        /// Searches depth first, but descends only into children that are Panels; other containers
        /// are not searched. Any exception during the walk is swallowed and yields null.
        /// </summary>
        public static Control FindFocusedControl(Panel inContainigPanel)
        {
            try
            {
                foreach (Control c in inContainigPanel.Controls)
                {
                    if (c.Focused)
                    {
                        return c;
                    }
                    else if (c is Panel)
                    {
                        Control contained = FindFocusedControl((Panel)c);
                        if (contained != null)
                        {
                            return contained;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                e.ToString();
            }
            
            return null;
        }

        public static void SetExtent(ListBox inBox,int inLen)
        {
            //--not delphi, do nothing
        }

        /// <summary>
        /// Stretches the whole source onto a new bitmap of the requested size; the caller owns the
        /// result, and inBitmap is left undisposed.
        /// </summary>
        public static Bitmap ResizeBitmap(Bitmap inBitmap, int inWidth, int inHeight)
        {
            Bitmap bmp = new Bitmap(inWidth, inHeight);
            Rectangle sourceRectangle = new Rectangle(0, 0, inBitmap.Width, inBitmap.Height);
            Rectangle destinationRectangle = new Rectangle(0, 0, inWidth, inHeight);

            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.DrawImage(inBitmap, destinationRectangle, sourceRectangle, GraphicsUnit.Pixel);
            }
            return bmp;
        }

        public static Bitmap ResizeBitmapFactor(Bitmap inBmp)
        {
            // Uses the bitmap's own dimensions as the base size to be scaled.
            return ResizeBitmapFactor(inBmp, inBmp.Width, inBmp.Height);
        }

        public static Bitmap ResizeBitmapFactor(Bitmap inBmp, int inNewWidth, int inNewHeight)
        {
            Bitmap newBmp = inBmp;
            // When the bitmap already has the scaled size, the same instance is returned.
            // Otherwise it is disposed and replaced, so callers must use only the returned bitmap
            // afterwards.
            if (inBmp.Height != Scaler.GetFactorY(inNewHeight) ||
                inBmp.Width != Scaler.GetFactorX(inNewWidth))
            {
                newBmp = ResizeBitmap(inBmp, Scaler.GetFactorX(inNewWidth), Scaler.GetFactorY(inNewHeight));
                inBmp.Dispose();
            }
            return newBmp;

        }
	}
}
