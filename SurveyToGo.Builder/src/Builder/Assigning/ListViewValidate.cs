/*
 * A WinForms list view of EmailSubj items, shown in UserName and Email Address columns, that sorts
 * by whichever column is clicked. Init appends items, resets every item's validate state to
 * UnKnown and starts a timer. The timer's first tick stops it and raises TotalsChanged with the
 * item count and mNumValid. Reading Subjects is destructive: it returns the selected items and
 * removes them from the list.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using SurveyToGo.Builder.Notify;

namespace SurveyToGo.Builder.Assigning
{
	public class ListViewValidate : System.Windows.Forms.ListView
	{
        private System.Windows.Forms.Timer timerValidate;
        /// <summary>
        /// Reported as the assigned count by OnTotalsChanged.
        /// </summary>
        protected int mNumValid;
        
        /// <summary>
        /// When true, Subjects returns only items whose state is Good.
        /// </summary>
        protected bool mOnlyValids = false;

        public delegate void TotalsEventHandler(int inTotal, int inAssigned);

        private TotalsEventHandler mTotalsChanged;
        /// <summary>
        /// The accessors lock on the instance, so concurrent subscribe and unsubscribe calls cannot
        /// lose a handler from the combined delegate.
        /// </summary>
        public event TotalsEventHandler TotalsChanged
        {
            add
            {
                lock (this)
                {
                    mTotalsChanged = mTotalsChanged + value;
                }
            }
            remove
            {
                lock (this)
                {
                    mTotalsChanged = mTotalsChanged - value;
                }
            }
        }
        /// <summary>
        /// Does nothing when no handler is subscribed.
        /// </summary>
        protected void OnTotalsChanged()
        {
            if (mTotalsChanged != null)
            {
                mTotalsChanged(Items.Count, mNumValid);
            }
        }

        public bool OnlyValids
        {
            get { return mOnlyValids; }
            set { mOnlyValids = value;}
        }

        /// <summary>
        /// For example, with three items, one of them Good, and OnlyValids true, this returns one
        /// item and leaves two in the list.
        /// </summary>
        public ArrayList Subjects
        {
            get { 
                ArrayList selected = new ArrayList();
                foreach (EmailSubj subj in Items)
                {
                    if (mOnlyValids == false || subj.ValidateState == EmailSubj.eValidateStates.Good)
                    {
                        selected.Add(subj); 
                    }
                }
                // Removal runs in a second pass because changing Items while enumerating it would
                // throw.
                foreach (EmailSubj subj in selected)
                {
                    Items.Remove(subj);
                }
                return selected;
            }
        }

        private System.Windows.Forms.ImageList imgListSubjects;
        protected ListViewItemComparer mListViewItemComparer = new ListViewItemComparer();
        private System.ComponentModel.IContainer components;

		public ListViewValidate()
		{
			InitializeComponent();

			this.Columns.Add("UserName", 152, System.Windows.Forms.HorizontalAlignment.Left);
			this.Columns.Add("Email Address", 250, System.Windows.Forms.HorizontalAlignment.Left);
			this.SmallImageList = imgListSubjects;
			this.View = System.Windows.Forms.View.Details;
			this.MultiSelect = false;
            this.CheckBoxes = false;
            this.HideSelection = false;

            // The same comparer instance is reused, and OnColumnClick only changes its column.
            this.ListViewItemSorter = mListViewItemComparer;
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Adds to any existing items, and the loop resets existing items to UnKnown as well.
        /// </summary>
        public void Init(EmailSubj[] inItems)
        {
            Items.AddRange(inItems);
            foreach (EmailSubj subj in Items)
            {
                subj.ValidateState = EmailSubj.eValidateStates.UnKnown;
            }
            // Defers the totals event to a later timer tick on the UI thread.
            timerValidate.Enabled = true;
        }

        #region Component Designer generated code
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ListViewValidate));
            this.imgListSubjects = new System.Windows.Forms.ImageList(this.components);
            this.timerValidate = new System.Windows.Forms.Timer(this.components);
            // 
            // imgListSubjects
            // 
            this.imgListSubjects.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imgListSubjects.ImageSize = new System.Drawing.Size(16, 16);
            this.imgListSubjects.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListSubjects.ImageStream")));
            this.imgListSubjects.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // timerValidate
            // 
            this.timerValidate.Tick += new System.EventHandler(this.timerValidate_Tick);

		}
		#endregion

        private void timerValidate_Tick(object sender, EventArgs e)
        {
            // Disabling first makes the event fire once per Init.
            this.timerValidate.Enabled = false;

            this.OnTotalsChanged();
        }

        protected override void OnColumnClick(ColumnClickEventArgs e)
        {
            base.OnColumnClick (e);

            // Sort re-applies the sorter using the newly chosen column.
            mListViewItemComparer.ColIdx = e.Column;
            Sort();
        }

    }
}
