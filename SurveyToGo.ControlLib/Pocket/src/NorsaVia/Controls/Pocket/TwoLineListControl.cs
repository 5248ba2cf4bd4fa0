/*
 * A Windows Forms list control that draws each item as a bold text row of fixed height, with an
 * optional icon and checkbox, laid out right-to-left by default. Items live in m_list. Painting
 * measures the font to size the rows and rebuilds the child VScrollBar when m_scrollDirty is set.
 * It then renders the visible rows, starting at m_topItem, into an off-screen bitmap and copies
 * that bitmap beside the scroll bar. Mouse input goes through HitTest, which maps a point to a
 * list index and toggles a checkbox when its box is hit; OnMouseDown then selects the row and
 * raises ItemSelected and ItemActiveted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Windows.Forms;
using SurveyToGo.ControlLib.Pocket;

namespace NorsaVia.Controls.Pocket {
    public class TwoLineListControl : Control {
        /// <summary>
        /// Event data that carries the item involved: the toggled item for ItemChecked, and the
        /// current SelectedItem (null when nothing is selected) for the selection and activation
        /// events.
        /// </summary>
        public class TwoLineListControlEventArgs : EventArgs {
            private ListItem mItem;
            public TwoLineListControlEventArgs(ListItem inItem) {
                mItem = inItem;
            }

            public ListItem Item {
                get { return mItem; }
            }
        }

        /// <summary>
        /// One row of the list: its display text, an index into the control's ImageList (-1 means
        /// no icon) and a checked flag that HitTest flips when the checkbox is clicked.
        /// </summary>
        public class ListItem {
            private string mText;
            private int mImageIdx;
            private bool mChecked;

            public ListItem():this(string.Empty, -1) { }
            public ListItem(string inText):this(inText, -1) { }
            public ListItem(string inText, int inImageIdx) {
                mText = inText;
                mImageIdx = inImageIdx;
            }

            /// <summary>
            /// Both colour getters return Color.Empty, so DrawItems paints every row with the
            /// control's shared brushes rather than per-item ones.
            /// </summary>
            public Color TextColor { get { return Color.Empty; } }
            public Color BGColor { get { return Color.Empty; } }
            public bool Checked {
                get { return mChecked; }
                set { mChecked = value; }
            }

            public string Text {
                get { return mText; }
                set { mText = value; }
            }

            public int ImageIndex {
                get { return mImageIdx; }
                set { mImageIdx = value; }
            }
        }

        /// <summary>
        /// Installed as the control's base ContextMenu whenever either menu is set. When it pops
        /// up, it chooses which of the two real menus to show, based on whether the pointer is over
        /// an item.
        /// </summary>
        private class MyContextMenu : ContextMenu {
            private ContextMenu mRegMenu;
            private ContextMenu mItemMenu;
            private TwoLineListControl mParent;
            public ContextMenu RegularMenu {
                get { return mRegMenu; }
                set {
                    mRegMenu = value;
                    // With both menus null the base menu is cleared, so right-clicks show nothing;
                    // otherwise this wrapper stays installed. ItemMenu below follows the same
                    // rule.
                    if (mRegMenu == null && mItemMenu == null) {
                        mParent.SetContext(null);
                    } else {
                        mParent.SetContext(this);
                    }
                }
            }

            public ContextMenu ItemMenu {
                get { return mItemMenu; }
                set {
                    mItemMenu = value;
                    if (mRegMenu == null && mItemMenu == null) {
                        mParent.SetContext(null);
                    } else {
                        mParent.SetContext(this);
                    }
                }
            }

            public MyContextMenu(TwoLineListControl inCtrl) {
                mParent = inCtrl;
            }

            /// <summary>
            /// Converts the screen mouse position to client coordinates and hit-tests it. Over an
            /// item with ItemMenu set, ItemMenu is used; otherwise RegularMenu is used. The hit row
            /// is selected with the event raised, so ItemSelected fires before the menu appears.
            /// HitTest can also toggle a checkbox here if the click lands on one.
            /// </summary>
            protected override void OnPopup(EventArgs e) {
                Point p = mParent.PointToClient(Control.MousePosition);
                int hit = mParent.HitTest(p.X, p.Y);
                ContextMenu menu = (hit != -1 && mItemMenu != null) ? mItemMenu : mRegMenu;
                if (hit != -1) {
                    mParent.SelectItem(hit, true);
                }

                if (menu != null) {
                    menu.Show(mParent, p);
                }
            }
        }
        #region Constants
        /// <summary>
        /// Layout and drawing constants. The pixel sizes go through Scaler: GetFactorX for
        /// horizontal sizes and GetFactorY for the vertical spare height. This makes each property
        /// return a scaled value, not the raw constant.
        /// </summary>
        private class Const {
            public const string FontName = "Arial";
            public const float FontSize = 8.0F;

            private const int kChkBoxSize = 11;
            private const int kChkBoxSpace = 2;

            /// <summary>
            /// Used in RecalcItems: each row reserves text height for two lines plus
            /// ItemHeightSpare.
            /// </summary>
            private const int kTextRowCount = 2;
            public static int ChkBoxSize {
                get { return Scaler.GetFactorX(kChkBoxSize); }
            }

            public static int ChkBoxSpace {
                get { return Scaler.GetFactorX(kChkBoxSpace); }
            }

            public static  int TextRowCount {
                get {
                    return kTextRowCount;
                }
            }

            private const int kIconSpace = 1;
            public static int IconSpace {
                get
                {
                    return Scaler.GetFactorX(kIconSpace);
                }
            }

            private const int kScrollBarWidth = 14;
            public static int ScrollBarWidth {
                get
                {
                    return Scaler.GetFactorX(kScrollBarWidth);
                }
            }

            private const int kItemHeightSpare = 15;
            public static int ItemHeightSpare {
                get
                {
                    return Scaler.GetFactorY(kItemHeightSpare);
                }
            }

            public static Color SelBackColor = SystemColors.Highlight;
            public static Color SelForeColor = SystemColors.HighlightText;

            public static Color ClosedForeColor = Color.Gray;
            public static Color SepLine = Color.DarkGray;
        }
        #endregion

        #region Data memebers
        List<ListItem> m_list;
        /// <summary>
        /// Index of the selected row in m_list, or -1 for no selection. RemoveItem and ClearList
        /// keep it in step with the list.
        /// </summary>
        int m_selItem = -1;
        /// <summary>
        /// Index of the first drawn row. RecalcItems copies it from the scroll value on each paint.
        /// </summary>
        int m_topItem;
        int m_visibleCount;
        int m_itemHeight;
        int m_textHeight;
        /// <summary>
        /// Set by HitTest when a click toggles a checkbox. OnClick consumes it to swallow that one
        /// click.
        /// </summary>
        bool mHitCheck = false;

        VScrollBar m_scrollBar = null;
        int m_scrollValue = 0;
        /// <summary>
        /// Set whenever the item count or size changes. RecalcItems then rebuilds the scroll bar
        /// range on the next paint.
        /// </summary>
        bool m_scrollDirty = true;

        Bitmap m_bmp = null;
        Font m_fontSummary = null;
        Font m_fontDetails = null;
        Pen m_penSep = null;
        Pen mBorderPen = null;
        ImageAttributes mImgAttrib = null;
        SolidBrush mItemTextBrush = null;
        SolidBrush mItemBGBrush = null;
        SolidBrush mSelectedItemTextBrush = null;
        SolidBrush mSelectedItemBGBrush = null;

        MyContextMenu mMyMenu;
        #endregion

        #region Properties
        bool mShowIcon = true;
        /// <summary>
        /// Icon edge length after horizontal scaling. It also sets a floor on row height: mIconSize
        /// + 2.
        /// </summary>
        int mIconSize = Scaler.GetFactorX(16);
        bool mRTL = true;
        bool mShowCheckboxes;
        ImageList mIconList = null;
        ImageList imlChkboxes;

        [Localizable(true)]
        public bool RTL {
            get {
                return mRTL;
            }
            set {
                mRTL = value;
            }
        }


        #region Color members
        Color mItemTextColor = Color.Black;
        Color mItemBGColor = Color.White;
        Color mSelectedItemTextColor = Color.White;
        Color mSelectedItemBGColor = Color.Blue;
        public Color SelectedItemTextColor {
            get {
                return mSelectedItemTextColor;
            }
            set {
                mSelectedItemTextColor = value;
                // The brush is updated along with the field, so the next paint uses the new colour
                // without recreating GDI objects.
                mSelectedItemTextBrush.Color = value;
            }
        }
        public Color SelectedItemBGColor {
            get {
                return mSelectedItemBGColor;
            }
            set {
                mSelectedItemBGColor = value;
                mSelectedItemBGBrush.Color = value;
            }
        }
        #endregion Color members

        #region Event Handling
        event EventHandler<TwoLineListControlEventArgs> mItemChecked;
        public event EventHandler<TwoLineListControlEventArgs> ItemChecked {
            // The Synchronized attribute makes add and remove lock on the control instance, as the
            // other two events here do too.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                mItemChecked += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                mItemChecked -= value;
            }
        }

        event EventHandler<TwoLineListControlEventArgs> mItemSelected;
        public event EventHandler<TwoLineListControlEventArgs> ItemSelected {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                mItemSelected += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                mItemSelected -= value;
            }
        }

        event EventHandler<TwoLineListControlEventArgs> mItemActivated;
        /// <summary>
        /// Raised by OnMouseDown after every hit on a row, even when the row was already selected.
        /// </summary>
        public event EventHandler<TwoLineListControlEventArgs> ItemActiveted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                mItemActivated += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                mItemActivated -= value;
            }
        }
        #endregion

        public ImageList ImageList {
            get {
                return mIconList;
            }
            set {
                mIconList = value;
            }
        }
        #endregion

        /// <summary>
        /// Releases the fonts, pens, brushes and back-buffer bitmap created in CreateGdiObjects and
        /// CreateMemoryBitmap, but only on an explicit dispose.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (m_fontSummary != null) {
                    m_fontSummary.Dispose();
                }
                if (m_fontDetails != null) {
                    m_fontDetails.Dispose();
                }
                if (m_penSep != null) {
                    m_penSep.Dispose();
                }

                if (mItemTextBrush != null) {
                    mItemTextBrush.Dispose();
                }
                if (mItemBGBrush != null) {
                    mItemBGBrush.Dispose();
                }
                if (mSelectedItemTextBrush != null) {
                    mSelectedItemTextBrush.Dispose();
                }
                if (mSelectedItemBGBrush != null) {
                    mSelectedItemBGBrush.Dispose();
                }
                if (m_bmp != null) {
                    m_bmp.Dispose();
                }
                if (mBorderPen != null) {
                    mBorderPen.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        public Color ItemTextColor {
            get {
                return mItemTextColor;
            }
            set {
                mItemTextColor = value;
                mItemTextBrush.Color = value;
            }
        }

        public Color ItemBGColor {
            get {
                return mItemBGColor;
            }
            set { mItemBGColor = value; mItemBGBrush.Color = value; }
        }

        /// <summary>
        /// Returns null when nothing is selected. Assigning an item that is null or not in the list
        /// resolves to -1 through FindItem, which clears the selection.
        /// </summary>
        public ListItem SelectedItem {
            get {
                ListItem i = null;
                if (m_selItem != -1) {
                    i = m_list[m_selItem];
                }
                return i;
            }
            set {
                int idx = FindItem(value);
                SelectItem(idx, false);
            }
        }

        /// <summary>
        /// Setting this never raises ItemSelected. An out-of-range index other than -1 is ignored,
        /// and so is the index that is already selected.
        /// </summary>
        public int SelectedIndex {
            get { return m_selItem; }
            set { SelectItem(value, false); }
        }

        #region Constructor and Initialize Code
        /// <summary>
        /// InitializeComponent must run first because it creates the checkbox image list. The
        /// context-menu wrapper must exist before the RegularContextMenu or ItemContextMenu setters
        /// are used.
        /// </summary>
        public TwoLineListControl() {
            InitializeComponent();
            mMyMenu = new MyContextMenu(this);
            CreateGdiObjects();

            m_list = new List<ListItem>();

            //Scroll bar
            m_scrollBar = new VScrollBar();
            m_scrollBar.ValueChanged += new EventHandler(scrollBar_ValueChanged);
            Controls.Add(m_scrollBar);
        }
        #endregion

        #region Helper functions
        /// <summary>
        /// Returns 0 if the list has not been created yet.
        /// </summary>
        public int GetItemCount() {
            int h = 0;
            if (m_list != null) {
                h = m_list.Count;
            }
            return h;
        }

        private int FindItem(ListItem inItem) {
            int idx = -1;
            if (inItem != null) {
                idx = m_list.IndexOf(inItem);
            }
            return idx;
        }

        /// <summary>
        /// The value -1 is always accepted, even when already unselected, and still forces a
        /// repaint. A valid index is applied only if it differs from the current one. Invalidate
        /// followed by Update repaints at once, so the highlight is visible before any ItemSelected
        /// handler runs.
        /// </summary>
        private void SelectItem(int inIdx, bool inThrowEvent) {
            if ((inIdx == -1) || (inIdx >= 0 && inIdx < m_list.Count && inIdx != m_selItem)) {
                m_selItem = inIdx;
                Invalidate();
                Update();
                if (inThrowEvent) {
                    OnItemSelected();
                }
            }
        }

        private void OnItemSelected() {
            if (mItemSelected != null) {
                mItemSelected(this, new TwoLineListControlEventArgs(SelectedItem));
            }
        }

        private void OnItemActivated() {
            if (mItemActivated != null) {
                mItemActivated(this, new TwoLineListControlEventArgs(SelectedItem));
            }
        }


        #endregion

        #region Overriden Functions
        public void AddItem(string inText) {
            AddItem(new ListItem(inText));
        }

        public void RemoveItem(ListItem inItem) {
            int idx = FindItem(inItem);
            if (idx != -1) {
                m_list.RemoveAt(idx);
                // Removing the selected item clears the selection; otherwise m_selItem keeps
                // pointing at the same item.
                if (idx == m_selItem) {
                    m_selItem = -1;
                } else if (idx < m_selItem) {
                    m_selItem--;
                }
                // Only the scroll bar is marked for rebuilding; the row layout is recomputed on
                // the next paint.
                m_scrollDirty = true;
            }
        }

        public void AddItem(ListItem item) {
            m_list.Add(item);
            m_scrollDirty = true;
        }

        public void AddRange(ListItem[] items) {
            m_list.AddRange(items);
            m_scrollDirty = true;
        }

        public void ClearList() {
            m_list.Clear();
            m_selItem = -1;
            m_scrollDirty = true;
            Invalidate();
        }

        /// <summary>
        /// Scrolls back to the first item and clears the selection without raising ItemSelected.
        /// </summary>
        public void ResetScrollPos() {
            m_scrollValue = 0;
            m_selItem = -1;
            m_scrollDirty = true;
            Invalidate();
        }

        /// <summary>
        /// Hides the base ContextMenu and always reads null. Menus are assigned through
        /// RegularContextMenu and ItemContextMenu, which install the wrapper through SetContext.
        /// </summary>
        public ContextMenu ContextMenu {
            get { return null; }
        }

        private void SetContext(ContextMenu inMenu) {
            base.ContextMenu = inMenu;
        }

        public ContextMenu RegularContextMenu {
            get {
                return mMyMenu.RegularMenu;
            }
            set {
                mMyMenu.RegularMenu = value;
            }
        }

        public ContextMenu ItemContextMenu {
            get {
                return mMyMenu.ItemMenu;
            }
            set {
                mMyMenu.ItemMenu = value;
            }
        }

        /// <summary>
        /// When the mouse-down that produced this click toggled a checkbox, the click is dropped
        /// once and the flag is cleared, so Click handlers do not see checkbox clicks.
        /// </summary>
        protected override void OnClick(EventArgs e) {
            if (mHitCheck) {
                mHitCheck = false;
                return;
            }

            base.OnClick(e);
        }

        /// <summary>
        /// Double-buffered paint: the back buffer is resized if needed, the row metrics come from
        /// the screen Graphics, and all rows are drawn into m_bmp. In RTL mode the bitmap is
        /// shifted right by the scroll bar width, leaving the left strip to the scroll bar.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            CreateMemoryBitmap();
            RecalcItems(e.Graphics);
            Graphics g = Graphics.FromImage(m_bmp);
            DrawItems(g);

            // Display final image
            e.Graphics.DrawImage(m_bmp, mRTL ? Const.ScrollBarWidth : 0, 0);
            g.Dispose();
        }

        /// <summary>
        /// Left empty: OnPaint covers the bitmap area with its own cleared image, so the background
        /// is not erased first.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e) {
        }

        /// <summary>
        /// HitTest runs before SelectItem, so a checkbox toggle raises ItemChecked ahead of
        /// ItemSelected and ItemActiveted. A miss (-1) clears the selection and still raises
        /// ItemSelected with a null item.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e) {
            base.OnMouseDown(e);

            int idx = HitTest(e.X, e.Y);
            SelectItem(idx, true);
            if (idx != -1) {
                OnItemActivated();
            }
        }


        #endregion

        #region scrollbars and scrolling
        /// <summary>
        /// The scroll bar value is the index of the first visible row; one step scrolls one row.
        /// </summary>
        private void scrollBar_ValueChanged(object sender, EventArgs e) {
            m_scrollValue = m_scrollBar.Value;
            Invalidate();
        }
        #endregion

        #region draw routines
        /// <summary>
        /// Row height is two text lines plus scaled spare space, but never less than the icon plus
        /// 2. For example, a text height of 13 and ItemHeightSpare of 15 give 13*2+15 = 41 against
        /// 16+2 = 18, so the row is 41. A 200-pixel-high control then shows 200/41 = 4 whole rows;
        /// partial rows are not counted.
        /// </summary>
        private void RecalcItems(Graphics g) {
            m_textHeight = g.MeasureString("W", m_fontSummary).ToSize().Height;
            m_itemHeight = Math.Max((m_textHeight * Const.TextRowCount) + Const.ItemHeightSpare, mIconSize + 2);
            m_topItem = m_scrollValue;
            m_visibleCount = Height / m_itemHeight;
            if (m_scrollDirty) {
                RecalcScrollBar();
            }
        }

        /// <summary>
        /// Maximum is the item count, and a page is one row less than the visible count, with a
        /// minimum of 1. For example, 10 items with 4 visible give Maximum 10 and LargeChange 3,
        /// with the bar enabled. The stored scroll value is clamped to Maximum before being written
        /// back.
        /// </summary>
        private void RecalcScrollBar() {
            m_scrollBar.Maximum = m_list.Count;
            m_scrollBar.LargeChange = Math.Max(m_visibleCount - 1, 1);
            m_scrollBar.Enabled = m_visibleCount < m_list.Count;
            m_scrollValue = Math.Min(m_scrollValue, m_scrollBar.Maximum);
            m_scrollBar.Value = m_scrollValue;
            m_scrollDirty = false;
        }

        //Full render member function
        private void DrawItems(Graphics g) {
            // _rowRect spans the bitmap, minus 1 pixel, for the border. _boldRect is one row, and
            // _summaryRect is one pixel shorter so the text stays off the separator drawn on the
            // row's last pixel.
            g.Clear(BackColor);
            Rectangle _rowRect = new Rectangle(0, 0, Width - Const.ScrollBarWidth - 1, Height - 1);
            Rectangle _boldRect = _rowRect;
            _boldRect.Width-=1;
            _boldRect.Height = m_itemHeight;
            RectangleF _summaryRect = _boldRect;
            _summaryRect.Height -= 1;

            Rectangle _iconRect = new Rectangle();

            int chkXPos = 0;
            int chkYPos = 0;
            int dx2 = 0;
            // Checkbox position: near the far edge in RTL, near x=0 otherwise. It is pushed down
            // by a scaled 16 pixels when icons are shown, so it sits below the icon. dx2 is the
            // width reserved beside the text.
            if (mShowCheckboxes) {
                chkXPos = mRTL ? (_boldRect.Width - Const.ChkBoxSpace - Const.ChkBoxSize) : Const.ChkBoxSpace;
                chkYPos = Const.ChkBoxSpace + (mShowIcon ? Scaler.GetFactorY(16) : 0);
                dx2 = Const.ChkBoxSpace + Const.ChkBoxSize;
            }

            // With icons on, the reserved width becomes the icon plus its spacing. The icon rect
            // starts at the top of the first row and moves down one row height per item.
            if (mShowIcon) {
                dx2 = mIconSize + Const.IconSpace;
                _iconRect.X = mRTL ? (_boldRect.Width - mIconSize) : 0;
                _iconRect.Y = 1;
                _iconRect.Width = mIconSize;
                _iconRect.Height = mIconSize;
            }

            // The reserved strip is taken from the text on the icon side: in LTR the text moves
            // right, in RTL it only gets narrower, so it ends before the right-hand icon.
            if (dx2 > 0) {
                _summaryRect.Width -= dx2;
                if (!mRTL) {
                    _summaryRect.X += dx2;
                }
            }

            int y = 0;
            int idx = 0;
            bool useCustFG, useCustBG;
            Brush fgBrush, bgBrush;
            StringFormat sf = new StringFormat();
            // Far alignment right-aligns the text in RTL mode.
            sf.Alignment = mRTL ? StringAlignment.Far : StringAlignment.Near;
            // Draws only whole rows, from m_topItem on; slots past the end of the list are left as
            // the cleared background.
            for (int i = 0; i < m_visibleCount; ++i) {
                idx = i + m_topItem;
                if (idx < m_list.Count) {
                    bool selected = m_selItem == idx;
                    ListItem li = m_list[idx];
                    // A selected row always uses the selection brushes. Custom brushes are made
                    // only for non-empty item colours and are disposed at the end of the row.
                    if (li.BGColor != Color.Empty && !selected) {
                        bgBrush = new SolidBrush(li.BGColor);
                        useCustBG = true;
                    } else {
                        bgBrush = selected ? mSelectedItemBGBrush : mItemBGBrush;
                        useCustBG = false;
                    }
                    if (li.TextColor != Color.Empty && !selected) {
                        fgBrush = new SolidBrush(li.TextColor);
                        useCustFG = true;
                    } else {
                        fgBrush = selected ? mSelectedItemTextBrush : mItemTextBrush;
                        useCustFG = false;
                    }

                    g.FillRectangle(bgBrush, _boldRect);
                    g.DrawString(li.Text, m_fontSummary, fgBrush, _summaryRect, sf);
                    if (mShowCheckboxes) {
                        // Image 0 is drawn for unchecked items and image 1 for checked ones.
                        g.DrawImage(imlChkboxes.Images[li.Checked ? 1 : 0], chkXPos, y + chkYPos);
                    }
                    if (mShowIcon && li.ImageIndex != -1) {
                        // mImgAttrib keys out magenta, so magenta pixels in the icon are drawn
                        // transparent.
                        g.DrawImage(mIconList.Images[li.ImageIndex], _iconRect, 0, 0, mIconSize, mIconSize, GraphicsUnit.Pixel, mImgAttrib);
                    }
                    _boldRect.Offset(0, m_itemHeight);
                    _summaryRect.Y += m_itemHeight;
                    _iconRect.Offset(0, m_itemHeight);
                    y += m_itemHeight;
                    // Each row gets a separator on its last pixel line, except when that line
                    // would fall below the control.
                    if (y < Height) {
                        g.DrawLine(m_penSep, 0, y - 1, _rowRect.Width, y - 1);
                    }
                    if (useCustBG) {
                        bgBrush.Dispose();
                    }
                    if (useCustFG) {
                        fgBrush.Dispose();
                    }
                }
            }
            // The border is drawn last so no row fill covers it.
            g.DrawRectangle(mBorderPen, _rowRect);
        }

        /// <summary>
        /// Walks the visible rows from m_topItem, each m_itemHeight tall, using strict bounds. For
        /// example, with a height of 40, y=95 misses rows 0 and 1 and lands in the third row (80
        /// &lt; 95 &lt; 120), returning m_topItem + 2. A point on a boundary line, or past the last
        /// item or below the control, returns -1.
        /// </summary>
        private int HitTest(int x, int y) {
            // Cleared first, so only a checkbox hit in this call leaves it set for OnClick.
            mHitCheck = false;
            int testy = 0;
            int idx = 0;
            for (int i = 0; i < m_visibleCount; ++i) {
                idx = i + m_topItem;
                if (idx >= m_list.Count) {
                    return -1;
                }

                if (y > testy && y < (testy + m_itemHeight)) {
                    int cx = mRTL ? (this.Width - 2 - Const.ChkBoxSpace - Const.ChkBoxSize) : Const.ChkBoxSpace;
                    int cy = testy + Const.ChkBoxSpace + (mShowIcon ? Scaler.GetFactorY(16) : 0);
                    // The checkbox area matches the drawn checkbox, including the bitmap offset
                    // in RTL, and is tested only when checkboxes are shown.
                    if (mShowCheckboxes && (x >= cx && x < (cx + Const.ChkBoxSize)) && (y >= cy && y < (cy + Const.ChkBoxSize))) {
                        ListItem li = m_list[idx];
                        mHitCheck = true;
                        li.Checked = !li.Checked;

                        if (mItemChecked != null) {
                            mItemChecked(this, new TwoLineListControlEventArgs(li));
                        }
                    }
                    return idx;
                }
                testy += m_itemHeight;
                if (testy > Height) {
                    return -1;
                }
            }
            return -1;
        }

        /// <summary>
        /// Creates every GDI object the control draws with. The brushes start from the colour
        /// fields' defaults.
        /// </summary>
        private void CreateGdiObjects() {
            m_fontSummary = new System.Drawing.Font(Const.FontName, Const.FontSize, FontStyle.Bold);
            m_fontDetails = new System.Drawing.Font(Const.FontName, Const.FontSize, FontStyle.Regular);
            m_penSep = new Pen(Const.SepLine);

            // The brushes take the colours at construction; the colour properties update them
            // later.
            mItemTextBrush = new SolidBrush(mItemTextColor);
            mItemBGBrush = new SolidBrush(mItemBGColor);
            mSelectedItemTextBrush = new SolidBrush(mSelectedItemTextColor);
            mSelectedItemBGBrush = new SolidBrush(mSelectedItemBGColor);

            mImgAttrib = new ImageAttributes();
            // A colour-key range of magenta to magenta makes exactly that colour transparent when
            // icons are drawn.
            mImgAttrib.SetColorKey(Color.Magenta, Color.Magenta);

            mBorderPen = new Pen(Color.Black);
        }

        /// <summary>
        /// The back buffer is the control size minus the scroll bar width. It is recreated only
        /// when that size changes, and the scroll bar is placed at the same time: at the left edge
        /// in RTL, otherwise just right of the bitmap, at full height.
        /// </summary>
        private void CreateMemoryBitmap() {
            int newWidth = Width - Const.ScrollBarWidth;
            if (m_bmp == null || m_bmp.Width != newWidth || m_bmp.Height != Height) {
                //Create the memory bitmap
                if (m_bmp != null) {
                    try {
                        m_bmp.Dispose();
                    } catch {
                        //do nothing, we dont know why it threw on us
                    }
                }
                m_bmp = new System.Drawing.Bitmap(newWidth, Height);
                //update the place and size of scrollbar while we're up.
                if (mRTL) {
                    m_scrollBar.Left = 0;
                } else {
                    m_scrollBar.Left = newWidth;
                }
                m_scrollBar.Top = 0;
                m_scrollBar.Width = Const.ScrollBarWidth;
                m_scrollBar.Height = Height;
            }
        }

        #endregion


        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TwoLineListControl));
            this.imlChkboxes = new System.Windows.Forms.ImageList();
            this.SuspendLayout();
            // 
            // imlChkboxes
            // 
            this.imlChkboxes.ImageSize = new System.Drawing.Size(11, 11);
            this.imlChkboxes.Images.Clear();
            this.imlChkboxes.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
            this.imlChkboxes.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
            this.ResumeLayout(false);

        }
        #endregion

        #region Overrides of Control Size
        /// <summary>
        /// A size change alters how many rows fit, so the scroll bar range is marked for rebuilding
        /// before the repaint.
        /// </summary>
        protected override void OnResize(EventArgs e) {
            m_scrollDirty = true;
            base.OnResize(e);
            Invalidate();

        }
        #endregion Overrides of Control Size

        #region BeginUpdate and EndUpdate
        public void BeginUpdate() {

        }

        public void EndUpdate() {

        }
        #endregion
    }
}
