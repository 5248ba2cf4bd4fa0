using System;
using System.Drawing;
using System.Windows.Forms;

namespace SurveyToGo.ControlLib.Pocket
{
	public sealed class MyScrollablePanel : Panel
	{
		const int kDim = 5;

		int mVerScrollWidth = 13;
		int mIndexEx = -1;
		Panel mInnerPanel;
		ScrollBar mVerScroll;
		Control.ControlCollection mRealCollection;
		int mBottom;
		int mDim = kDim;
		bool mRightAligned;
		bool mScrollNeeded;
		bool mDisposed;

		public int IndexEx
		{
			get{return mIndexEx;}
			set{mIndexEx = value;}
		}

		protected override void Dispose(bool disposing)
		{
			// Records only managed disposal. It is set before the base call, so it is already true
			// while base disposal runs.
			mDisposed = disposing;
			base.Dispose (disposing);
		}

		public MyScrollablePanel()
		{
			Text = "Dbl-SP";
			mInnerPanel = new Panel();
			mInnerPanel.Text = "Dbl-SP-Inner";
			mVerScroll = new VScrollBar();
			mVerScroll.ValueChanged+=new EventHandler(mVerScroll_ValueChanged);
			// Keeps the real child collection because the Controls property below hides it and
			// returns the inner panel's children.
			mRealCollection = base.Controls;
			mRealCollection.Add(mInnerPanel);
			mRealCollection.Add(mVerScroll);

			mInnerPanel.Location = new Point(0, 0);
			mInnerPanel.Height=Height;
			mVerScroll.Value = 0;
			mRightAligned = false;
			mScrollNeeded = false;

			SetSizePos();
			// The content limit starts equal to the panel height, so no scroll bar shows until
			// SetLimit grows it.
			mBottom = Height;
		}

		public bool ScrollVisible
		{
			get{return mScrollNeeded;}
		}

		public int ScrollWidth
		{
			get{return mVerScrollWidth;}
			set
			{
				mVerScrollWidth = value;
				CalcScrollDims();
			}
		}

		public bool RightAligned
		{
			set
			{
				mRightAligned=value;
				SetSizePos();
			}
			get
			{
				return mRightAligned;
			}
		}

		public Control.ControlCollection Controls
		{
			// We actually want the inner, not the outer, panel's controls.
			get{return mInnerPanel.Controls;}
		}

		public Panel InnerPanel
		{
			get{return mInnerPanel;}
		}

		public void SetLimit(int inBottom)
		{
			if (mBottom!=inBottom)
			{
				mInnerPanel.Top = 0;
				mBottom = inBottom;
				// The inner panel is never shorter than the outer one. This way the area below the
				// content still fills the view.
				mInnerPanel.Height=Math.Max(mBottom, Height);
				// Returns true only when scroll need changed, which already zeroed Value.
				// Otherwise the value is zeroed here because the content limit moved.
				if (!CalcScrollDims())
				{
					mVerScroll.Value = 0;
				}
			}
		}

		public void ScrollControlToTop(Control inControl)
		{
			ScrollControlToTop(inControl, 0);
		}

		public void ScrollControlToTop(Control inControl, int inDistanceFromTop)
		{
			if (inControl!=null && mScrollNeeded)
			{
				Point lScreenP = inControl.PointToScreen(new Point(0, 0));
				Point lInnerP = mInnerPanel.PointToClient(lScreenP);
				ScrollToVirtualPosition(lInnerP.Y + inDistanceFromTop);
			}
		}

		public void ScrollControlToView(Control inControl)
		{
			if (inControl!=null && mScrollNeeded)
			{
				Rectangle lViewable = GetViewableRect();
				Rectangle lControl = GetConrolBounds(inControl);

				///////////////////////////////////////////////////////////////
				// If the panel viewing area is below the control, give it
				// some associated context.
				///////////////////////////////////////////////////////////////
				if (lViewable.Top > lControl.Top)
				{
					// Scrolls so the control's top sits 5 pixels below the top of the viewport,
					// leaving a little context above it.
					ScrollToVirtualPosition(lControl.Top-5);
					return;
				}

				///////////////////////////////////////////////////////////////
				// Else if the panel viewing area is above the control, give
				// it some associated context.
				///////////////////////////////////////////////////////////////
				if (lViewable.Bottom < lControl.Bottom)
				{
					// Puts the control's bottom edge at the viewport's bottom, plus a 5-pixel
					// margin below it.
					ScrollToVirtualPosition((lControl.Top-(lViewable.Height-lControl.Height))+5);
					return;
				}

				///////////////////////////////////////////////////////////////
				// No need to do anything.
				///////////////////////////////////////////////////////////////

			}
		}

		private void RefreshScrollBar()
		{
			// Exceptions are swallowed here so that a resize or value change made mid-layout never
			// throws out of a paint or scroll event.
			try
			{
				if (mVerScroll.Value == 0)
					mInnerPanel.Top = 0;
				else
				{
					// Each scroll unit is mDim pixels. The offset is clamped to mBottom - Height
					// so the inner panel never scrolls past its last pixel.
					int Y = mVerScroll.Value * mDim;
					if (Y < 0)
					{
						Y = 0;
					}
					else if (Y > mBottom - Height)
					{
						Y = mBottom - Height;
					}

					mInnerPanel.Top = -Y;
				}
			}
			catch
			{
			}
		}

		public bool IsControlVisible(Control inControl)
		{
			if (inControl == null)
				return false;

			Rectangle lViewable = GetViewableRect();
			Rectangle lControl = GetConrolBounds(inControl);

			return lViewable.IntersectsWith(lControl);
		}

		public bool IsControlInFullView(Control inControl)
		{
			if (inControl == null)
				return false;

			Rectangle lViewable = GetViewableRect();
			Rectangle lControl = GetConrolBounds(inControl);

			return lViewable.Contains(lControl);
		}

		public void ScrollToVirtualPosition(int inPos)
		{
			// If this runs while no scrolling is needed, lRealBottom is zero or negative. The
			// guard below skips the division result, so nothing moves.
			int lRealBottom = mBottom - Height;
			int lIdealSmallChange = lRealBottom / mDim + 1;

			if (mScrollNeeded)
				ScrollPos = Math.Max(ScrollMin, Math.Min(ScrollMax, (int) ((inPos / (double) lRealBottom) * lIdealSmallChange)));
		}

		public int ScrollPos
		{
			get{return mVerScroll.Value;}
			set{mVerScroll.Value = value;}
		}

		public int Dimension
		{
			set
			{
				if (mDim!=value)
				{
					mDim=value;
					CalcScrollDims();
				}
			}
			get{return mDim;}
		}

		public int ScrollMin
		{
			get{return mVerScroll.Minimum;}
		}

		public int ScrollMax
		{
			get{return mVerScroll.Maximum-mVerScroll.LargeChange+1;}
		}

		private bool CalcScrollDims()
		{
			// Are we scrolling?
			bool lScrollNeeded = mBottom>Height;

			// Default to no invalidation.
			bool lInvalidate = false;

			// If we need to scroll...
			if (lScrollNeeded)
			{
				// Real bounds of the panel.
				int lRealBottom = mBottom - Height;

				// The visible dimension of the panel in the scroller is
				// translated to virtual positioning, and "Y" is set to
				// a value from ScrollMin() <-> ScrollMax().
				int lIdealSmallChange = lRealBottom / mDim + 1;

				// The number of lines visible in the panel.
				int lPanelDim = Height/mDim;

				/////////////////////////////////////////////////////////////////
				// Minimum will always be 0.
				/////////////////////////////////////////////////////////////////
				mVerScroll.Minimum=0;

				/////////////////////////////////////////////////////////////////
				// Maximum is based upon small change, so that when the "thumb of
				// the scrollbar" gets to the bottom of the slot, we are at the
				// bottom of the panel.
				/////////////////////////////////////////////////////////////////

				// The maximum thumb size is 85% of the visible lines.
				int lThumbBit = Math.Max(1,(int)(lPanelDim*.85));
				// The Win32 rule is that the reachable Value is Maximum - LargeChange + 1. Adding
				// the thumb size back lets the thumb reach lIdealSmallChange exactly. ScrollMax
				// reports that reachable value.
				mVerScroll.Maximum=lIdealSmallChange+lThumbBit - 1;

				/////////////////////////////////////////////////////////////////
				// The small change is always a quarter of what we see on the
				// panel, so that we get a smooth scroll with our linearly
				// positioned wheel or keyboard arrow navigation.
				/////////////////////////////////////////////////////////////////
				mVerScroll.SmallChange = Math.Max(1,lPanelDim/4);

				/////////////////////////////////////////////////////////////////
				// The large change is always 85% of what we see on the panel,
				// so that we get an "overlapping" scroll when the thumb is
				// used to scroll .
				/////////////////////////////////////////////////////////////////
				mVerScroll.LargeChange=lThumbBit;
			}

			// If we scrolled this time, but not last time ...
			if (mScrollNeeded!=lScrollNeeded)
			{
				// When the panel switches between scrolling and not scrolling, the position resets
				// to the top so a stale offset is not kept.
				mVerScroll.Value = 0;
				mScrollNeeded=lScrollNeeded;
				lInvalidate=true;
			}

			// Update the on-panel scrollbar and the user accessible
			// panel size.
			SetSizePos();

			return lInvalidate;
		}

		private int GetVerScrollWidth()
		{
			if (!mScrollNeeded)
			{
				return 0;
			}

			return mVerScrollWidth;
		}

		private void SetSizePos()
		{
			mInnerPanel.Width = Width - GetVerScrollWidth();

			// A width of zero hides the bar without removing it while no scrolling is needed.
			mVerScroll.Size = new Size(GetVerScrollWidth(), Size.Height);

			if (mRightAligned)
			{
				mInnerPanel.Location = new Point(GetVerScrollWidth(), mInnerPanel.Top);
				mVerScroll.Location = new Point(0, 0);
			}
			else
			{
				mVerScroll.Location = new Point(Width - GetVerScrollWidth(), 0);
				mInnerPanel.Location = new Point(0, mInnerPanel.Top);
			}
		}

		protected override void OnResize(EventArgs e) 
		{ 
			base.OnResize(e); 

			CalcScrollDims();
			RefreshScrollBar();
		}

		private void mVerScroll_ValueChanged(object sender, EventArgs e)
		{
			RefreshScrollBar();
		}

		private Rectangle GetViewableRect()
		{
			Rectangle lRect = this.ClientRectangle;
			lRect = RectangleToScreen(lRect);
			lRect = mInnerPanel.RectangleToClient(lRect);

			return lRect;
		}

		private Rectangle GetConrolBounds(Control inControl)
		{
			// Bounds are in parent coordinates. They are converted through screen space so that
			// controls nested at any depth inside the inner panel compare correctly.
			Rectangle lRect = inControl.Bounds;

			Control lParent = inControl.Parent;
			if (lParent!=null)
			{
				lRect = lParent.RectangleToScreen(lRect);
			}
			else
			{
				lRect = inControl.Bounds;
			}

			lRect = mInnerPanel.RectangleToClient(lRect);
			return lRect; 
		}
	}
}
