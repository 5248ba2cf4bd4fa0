/*
 * Provides a ranking control: a checkbox list view with up and down image buttons beside it that
 * move the selected row. Checking or unchecking a row starts a 50 ms timer. On the tick, that row
 * moves to just after the leading run of checked rows, so checked rows collect at the top in
 * ranked order. Programmatic removes and inserts run with mItemCheckAlert false so they queue no
 * reorder, and each completed move raises OrderChange. Tags reads back the ranking.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Threading;
using System.Collections.Generic;

namespace SurveyToGo.ControlLib.Pocket
{
    public sealed class ListViewRating : System.Windows.Forms.Control
    {
        /// <summary>
        /// Horizontal gap in pixels between the list view and the button column.
        /// </summary>
        const int kNavButtonsSpace = 5;

        ImageButton buttonUp;
        ImageButton buttonDown;
        ListView listView;
        ColumnHeader columnHeader1;
        bool mRightAlign;
        /// <summary>
        /// While false, listView_ItemCheck does nothing. It is cleared around programmatic
        /// reinserts so that re-checking a moved row queues no further reorder.
        /// </summary>
        bool mItemCheckAlert = true;
        /// <summary>
        /// Index of the row whose check state last changed. OnItemCheck reads it when the timer
        /// fires.
        /// </summary>
        int mLastIdxChecked;
        System.Windows.Forms.Timer timerOnItemCheck;

        public event EventHandler OrderChange;

        public ListViewRating()
        {
            this.buttonUp = new ImageButton();
            this.buttonDown = new ImageButton();
            this.listView = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.timerOnItemCheck = new System.Windows.Forms.Timer();
            // 
            // buttonUp
            // 
            this.buttonUp.Enabled = false;
            // 
            // buttonDown
            // 
            this.buttonDown.Enabled = false;
            // 
            // listView
            // 
            this.listView.HideSelection = false;
            this.listView.MultiSelect = false;
            this.listView.CheckBoxes = true;
            this.listView.FullRowSelect = true;
            this.listView.Columns.Add(columnHeader1);
            this.listView.HeaderStyle = ColumnHeaderStyle.None;
            this.listView.Location = new System.Drawing.Point(0, 0);
            this.listView.View = System.Windows.Forms.View.Details;
            this.listView.SelectedIndexChanged += new EventHandler(listView_SelectedIndexChanged);
            this.listView.ItemCheck += new ItemCheckEventHandler(listView_ItemCheck);
            // ItemCheck fires before the new state is applied, so the reorder is deferred to a
            // timer tick instead of running inside the handler.
            this.timerOnItemCheck.Interval = 50;
            this.timerOnItemCheck.Tick += new EventHandler(timerOnItemCheck_Tick);

            // Load images
            // 
            LoadButtonImages(buttonUp, "UpButton");
            // OnResize takes both buttons' size from buttonDown.Image, so the images must be
            // loaded before any layout happens.
            LoadButtonImages(buttonDown, "DownButton");
            this.buttonUp.Click += new EventHandler(Buttons_Click);
            this.buttonDown.Click += new EventHandler(Buttons_Click);
            // 
            // ListViewRating
            // 
            Controls.Add(buttonUp);
            Controls.Add(buttonDown);
            Controls.Add(listView);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                // The timer is stopped and unhooked before the list view is disposed, so no later
                // tick calls OnItemCheck.
                timerOnItemCheck.Enabled = false;
                timerOnItemCheck.Tick -= new EventHandler(timerOnItemCheck_Tick);
                timerOnItemCheck.Dispose();
                timerOnItemCheck = null;
                buttonUp.Dispose();
                buttonDown.Dispose();
                listView.Dispose();
            }
        }

        public bool RightAlign
        {
            get
            {
                return mRightAlign;
            }
            set
            {
                mRightAlign = value;
                // Passing null makes OnResize skip the base call and only reposition the children
                // for the new side.
                OnResize(null);
            }
        }

        public ListView ListView
        {
            get
            {
                return listView;
            }
        }

        private void LoadButtonImages(ImageButton button, string imageName)
        {
            button.Image = LoadButtonImage(imageName);
            button.PressedImage = LoadButtonImage(imageName + "Pressed");
            button.DisabledImage = LoadButtonImage(imageName + "Disabled");
        }

        private Image LoadButtonImage(string imageName)
        {
            Bitmap btmPNG = null;

            Bitmap btmPNG_ = new Bitmap(Assembly.GetExecutingAssembly()
                .GetManifestResourceStream("SurveyToGo.ControlLib.Pocket.Graphics." + imageName + ".png"));

            // The PNG is rescaled only when Scaler changes either dimension. For example, if
            // Scaler returns 32 for a 16-pixel width, a new bitmap is drawn and the original is
            // disposed. Otherwise the loaded bitmap is returned as it is.
            if (btmPNG_.Height != Scaler.GetFactorY(btmPNG_.Height) || btmPNG_.Width != Scaler.GetFactorX(btmPNG_.Width))
            {
                btmPNG = ResizeBitmap(btmPNG_, Scaler.GetFactorX(btmPNG_.Width), Scaler.GetFactorY(btmPNG_.Height));
                btmPNG_.Dispose();
            }
            else
            {
                btmPNG = btmPNG_;
            }

            return btmPNG;
        }

        /// <summary>
        /// Stretches the whole source onto a new bitmap of the target size. The source is left for
        /// the caller to dispose.
        /// </summary>
        private static System.Drawing.Bitmap ResizeBitmap(System.Drawing.Bitmap inBitmap, int inWidth, int inHeight)
        {
            Bitmap btmBackground = new Bitmap(inWidth, inHeight);

            Rectangle originalSize = new Rectangle(0, 0, inBitmap.Width, inBitmap.Height);
            Rectangle targetSize = new Rectangle(0, 0, inWidth, inHeight);

            using (Graphics grBackground = Graphics.FromImage(btmBackground))
            {
                grBackground.DrawImage(
                    inBitmap,
                    targetSize,
                    originalSize,
                    GraphicsUnit.Pixel
                    );
            }

            return btmBackground;
        }

        protected override void OnResize(EventArgs e)
        {
            if (e != null)
            {
                base.OnResize(e);
            }

            int btnHeight = buttonDown.Image.Height;
            int btnWidth = buttonDown.Image.Width;

            int lvWidth, buttonsY;

            // For example, a 240-pixel client with 24-pixel buttons gives a list view 240 - (5 +
            // 24) = 211 wide and a column 191 wide.
            lvWidth = ClientSize.Width - (kNavButtonsSpace + btnWidth);
            columnHeader1.Width = lvWidth - 20;

            listView.Size = new Size(lvWidth, ClientSize.Height);
            // The down button sits two button heights from the top, which leaves a one-button gap
            // below the up button at y 0.
            buttonsY = btnHeight * 2; // down

            buttonDown.Size = new Size(btnWidth, btnHeight);
            buttonUp.Size = new Size(btnWidth, btnHeight);

            // Right alignment puts the buttons at x 0 and shifts the list view right by the button
            // column.
            if (mRightAlign)
            {
                listView.Location = new Point(kNavButtonsSpace + btnWidth, 0);
                columnHeader1.TextAlign = HorizontalAlignment.Right;
                buttonDown.Location = new Point(0, buttonsY);
                buttonUp.Location = new Point(0, 0);
            }
            else
            {
                listView.Location = new Point(0, 0);
                columnHeader1.TextAlign = HorizontalAlignment.Left;
                buttonDown.Location = new Point(lvWidth + kNavButtonsSpace, buttonsY);
                buttonUp.Location = new Point(lvWidth + kNavButtonsSpace, 0);
            }
        }

        /// <summary>
        /// Removes the selected row and reinserts it one place down or up. For example, row 2 of 5
        /// is removed and then inserted at 3 to move down. With no selection, SelectedIndices[0]
        /// throws. That exception, and one from moving past either end, is swallowed.
        /// </summary>
        void Buttons_Click(object sender, EventArgs e)
        {
            int idx;

            try
            {
                mItemCheckAlert = false;
                idx = listView.SelectedIndices[0];
                RatingItem ri = (RatingItem)listView.Items[idx];

                listView.Items.RemoveAt(idx);

                if (sender.Equals(buttonDown))
                {
                    listView.Items.Insert(
                        (idx + 1), ri);
                    ri.Selected = true;
                    // A moved row is always checked, so it counts in Tags.
                    ri.Checked = true;
                }
                else
                {
                    listView.Items.Insert(
                        (idx - 1), ri);
                    ri.Selected = true;
                    ri.Checked = true;
                }

                mItemCheckAlert = true;

                onOrderChange();
            }
            catch { }
        }

        private void listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This repeats the first branch of UpdateButtonsState, which runs next and also
            // disables both buttons when nothing is selected.
            if (listView.SelectedIndices.Count > 0)
            {
                int idx = listView.SelectedIndices[0];
                buttonDown.Enabled = idx != listView.Items.Count - 1 && idx != -1;
                buttonUp.Enabled = idx > 0;
            }

            UpdateButtonsState();
        }

        void UpdateButtonsState()
        {
            if (listView.SelectedIndices.Count > 0)
            {
                int idx = listView.SelectedIndices[0];
                buttonDown.Enabled = idx != listView.Items.Count - 1 && idx != -1;
                buttonUp.Enabled = idx > 0;
            }
            else
            {
                buttonDown.Enabled = buttonUp.Enabled = false;
            }
        }

        /// <summary>
        /// inConstIdx becomes the row's Tag, which Tags later returns as the row's identity in the
        /// ranking.
        /// </summary>
        public int AddItem(string inText, int inConstIdx, bool inUnselecatble)
        {
            return listView.Items.Add(new RatingItem(inText, inConstIdx, mRightAlign, inUnselecatble)).Index;
        }

        public int AddItemChecked(string inText, int inConstIdx, bool inUnselecatble)
        {
            RatingItem ri = (RatingItem)listView.Items.Add(new RatingItem(inText, inConstIdx, mRightAlign, inUnselecatble));
            ri.Checked = true;

            return ri.Index;
        }

        void listView_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (mItemCheckAlert)
            {
                RatingItem ri = (RatingItem)listView.Items[e.Index];

                // Unselectable rows cannot become checked: the new value is overridden and no
                // reorder is queued. Unchecking them still goes through.
                if (ri.Unselectable && e.NewValue == CheckState.Checked)
                {
                    e.NewValue = CheckState.Unchecked;
                    return;
                }

                // Only the latest index is kept, so if several check changes arrive before the
                // tick, only the last row is moved.
                mLastIdxChecked = e.Index;
                timerOnItemCheck.Enabled = true;
            }
        }

        void timerOnItemCheck_Tick(object sender, EventArgs e)
        {
            // The timer is disabled first so that each queued change is handled on a single tick.
            timerOnItemCheck.Enabled = false;
            OnItemCheck();
        }

        void OnItemCheck()
        {
            // After the changed row is removed, this counts the leading run of checked rows and
            // clears selection up to the first unchecked row. For example, checking D in
            // [A✓,B✓,C,D] gives a count of 2, and D is reinserted at 2 to make [A,B,D,C].
            // Unchecking A in [A✓,B✓,C] gives a count of 1, which makes [B,A,C].
            int itemsCheckedCount = 0;
            RatingItem ri = (RatingItem)listView.Items[mLastIdxChecked];
            listView.Items.RemoveAt(mLastIdxChecked);

            foreach (ListViewItem li in listView.Items)
            {
                li.Selected = false;
                if (!li.Checked)
                    break;

                itemsCheckedCount++;
            }

            mItemCheckAlert = false;
            // When every remaining row is checked, or none remain, the count equals Items.Count
            // and the row is appended instead.
            if (itemsCheckedCount == listView.Items.Count)	// if empty list
                listView.Items.Add(ri);
            else
                listView.Items.Insert(itemsCheckedCount, ri);

            mItemCheckAlert = true;

            ri.Selected = true;

            onOrderChange();
        }

        /// <summary>
        /// Returns the Tag values of the checked rows in display order, which is the ranking.
        /// Unchecked rows are skipped.
        /// </summary>
        public int[] Tags
        {
            get
            {
                List<int> lstWinner = new List<int>();

                foreach (RatingItem ri in listView.Items)
                {
                    if (ri.Checked)
                        lstWinner.Add((int)ri.Tag);
                }

                return lstWinner.ToArray();
            }
        }

        private void onOrderChange()
        {
            if (OrderChange != null)
            {
                OrderChange(this, System.EventArgs.Empty);
            }
        }
    }

    // Format for ListView items
    public class RatingItem : ListViewItem
    {
        /// <summary>
        /// When true, listView_ItemCheck refuses to let this row become checked.
        /// </summary>
        public bool Unselectable;

        public RatingItem(string inText, int inTag, bool inRightAlign, bool inUnSelecatable)
            : base()
        {
            this.Text = inText;
            // The int is boxed into Tag, and Tags unboxes it.
            this.Tag = inTag;
            Unselectable = inUnSelecatable;
        }
    }
}
