/*
 * Extends the WinForms ListView so that clicking a column header sorts its rows by that column.
 * The nested comparer holds the chosen column and direction, casts each item to StoringItem and
 * leaves the actual comparison to StoringItem.Compare with that column index. Both constructors
 * run InitBase, which installs the shared comparer. Each header click updates the comparer and
 * then reassigns it to trigger a resort.
 */
namespace SurveyToGo.Storing.GUI
{
    using System.Collections;
    using System.Windows.Forms;
    using System.ComponentModel;

    public class ListViewStoring : System.Windows.Forms.ListView
    {
	    private System.ComponentModel.Container components;
        /// <summary>
        /// A single comparer instance is kept for the control's lifetime, so the last column and
        /// sort direction persist between header clicks.
        /// </summary>
        protected ListViewStoring.ListViewItemComparer mListViewItemComparer = new ListViewStoring.ListViewItemComparer();


	    public ListViewStoring(System.ComponentModel.IContainer container)
	    {
		    // Required for Windows.Forms Class Composition Designer support
		    container.Add(this);
		    InitializeComponent();
            InitBase();
	    }
        public ListViewStoring()
        {
            InitializeComponent();
            InitBase();
        }

        protected void InitBase()
        {
            this.AllowColumnReorder = true;
            this.HeaderStyle = ColumnHeaderStyle.Clickable;
            this.FullRowSelect = true;
            this.ListViewItemSorter = mListViewItemComparer;
        }
        protected override void Dispose( bool disposing )
	    {
		    if( disposing )
		    {
			    if(components != null)
			    {
				    components.Dispose();
			    }
		    }
		    base.Dispose( disposing );
	    }

        protected override void OnColumnClick(ColumnClickEventArgs e)
        {
            base.OnColumnClick (e);

            // Setting ColIdx toggles the direction when the same column is clicked again. Nulling
            // the sorter first makes the next assignment a change of value, so the list sorts at
            // once with the updated settings. Clearing it afterwards keeps that order, but items
            // added later are no longer sorted.
            mListViewItemComparer.ColIdx = e.Column;
            this.ListViewItemSorter = null;
            this.ListViewItemSorter = mListViewItemComparer;
            this.ListViewItemSorter = null;
        }

        #region Windows Form Designer generated code
	    /// <summary>
	    /// Required method for Designer support - do not modify
	    /// the contents of this method with the code editor.
	    /// </summary>
	    private void InitializeComponent()
	    {
		    components = new System.ComponentModel.Container();
	    }
	    #endregion




	    public class ListViewItemComparer: IComparer
	    {
            protected int mColIdx;
            protected bool mAscending = true;

            /// <summary>
            /// Descending order comes from swapping the arguments. Every item must be a
            /// StoringItem, or the cast throws.
            /// </summary>
            public int Compare(object x, object y) 
            {
                if (mAscending)
                    return ((StoringItem)x).Compare((StoringItem)y, mColIdx);
                else
                    return ((StoringItem)y).Compare((StoringItem)x, mColIdx);
            }
            /// <summary>
            /// wechselt Sortierrichtung, bei erneuter Auswahl 
            /// </summary>
            public int ColIdx
            {
                get { return mColIdx; }
                set 
                { 
                    // Only a repeat of the current column flips the direction; choosing another
                    // column keeps it. Starting from column 0 ascending, setting 0 gives
                    // descending, then 2 stays descending, then 2 again gives ascending.
                    if (mColIdx == value)
                        mAscending = ! mAscending;
                    mColIdx = value; 
                }
            }
        }

    }
}
