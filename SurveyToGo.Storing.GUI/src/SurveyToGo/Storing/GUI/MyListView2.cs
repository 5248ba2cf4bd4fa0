/*
 * Extends ListView with an ItemHover event that reports which row and column lie under the mouse
 * when it hovers. OnMouseMove records the last pointer position. OnMouseHover uses that position
 * to find the row and, through CalcColumnIdx, the column. It then raises ItemHover with an
 * ItemHoverEventArgs holding both.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SurveyToGo.Storing.GUI
{
	/// <summary>
	/// Summary description for MyListView2.
	/// </summary>
	public class MyListView2 : System.Windows.Forms.ListView
    {
        /// <summary>
        /// Client coordinates of the last mouse move, which are written before any hover so that
        /// the hover handler can read them.
        /// </summary>
        protected Point mMouseLocation = new Point(0, 0);

        #region ItemHover-Event
        public event EventHandler ItemHover;
        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.Container components;

		public MyListView2( )
		{
            InitializeComponent();
        }

		override protected void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
            base.Dispose( disposing );
		}
        
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

        protected override void OnPaint(PaintEventArgs pe)
        {
        
            base.OnPaint (pe);
        }

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove (e);

            mMouseLocation.X = e.X;
            mMouseLocation.Y = e.Y;
		}

        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover (e);

            // A fixed x of 10 finds the row from the mouse height alone, whatever column the
            // pointer is in. The event is raised only when a row is found and a handler is
            // subscribed.
            ListViewItem aCurrentItem = GetItemAt(10, mMouseLocation.Y);
            int aColumnIdx = CalcColumnIdx();

            if (aCurrentItem != null && ItemHover != null)
            {
                ItemHover(this, new ItemHoverEventArgs(aCurrentItem, aColumnIdx));
            }
        }

        /// <summary>
        /// gibt column-index zurueck oder -1
        /// </summary>
        protected int CalcColumnIdx()
        {
            // left bound column
            int aLeftColBound = 0;
            // Walks the columns in collection order and adds up their widths to get each column's
            // left edge. The bounds are exclusive, so a pointer exactly on an edge yields -1. With
            // widths 50 and 80, X=60 returns column 1 while X=50 returns -1.
            foreach (ColumnHeader aColHeader in this.Columns)
            {
                if (mMouseLocation.X > aLeftColBound && mMouseLocation.X < aLeftColBound + aColHeader.Width)
                {
                    return aColHeader.Index;
                }
                aLeftColBound += aColHeader.Width;
            }
            return -1;
        }
    }

	/// <summary>
	/// Carries the hovered item and column index. Both are fixed at construction and exposed
	/// read-only.
	/// </summary>
	public class ItemHoverEventArgs : EventArgs
    {
        protected ListViewItem mItem;
        protected int mColumnIdx;

        /// <summary>
        /// aktuell unter Maus befinliches HoverItem bzw. null wenn nicht ueber Item
        /// </summary>
        public ListViewItem HoveredItem
        { 
            get{ return mItem;}
        }
        /// <summary>
        /// aktuell unter Maus befinliche Spalte bzw. -1 wenn nicht ueber Item
        /// </summary>
        public int ColumnIdx
        {
            get { return mColumnIdx; }
        }

        public ItemHoverEventArgs(ListViewItem inItem, int inColumnIdx)
        {
            mItem = inItem;
            mColumnIdx = inColumnIdx;
        }
    }

}
