/*
 * Draws a survey navigation bar: start, back, forward, finish and end image buttons around a
 * position label, and turns their clicks into index-change requests. Clicks, GoBack/GoNext and
 * DoExternalNavigate all pass through InnerDoNavigate. It builds an IdxChangeEventArgs and raises
 * IndexChanged. Unless a handler cancels, it copies the new index and forward/back flags back and
 * calls UpdateState. UpdateState recomputes button enablement, visibility and the label text from
 * the index, count and hint fields, then raises NavStateChanged and ButtonsUpdated. Button images
 * come from embedded PNG resources and can be recoloured per theme by pixel substitution; label
 * texts and right-to-left mode are static and shared by every instance.
 */
namespace SurveyToGo.ControlLib.Pocket
{
    using SurveyToGo.ExecuteEngines;
    using SurveyToGo.Logic;
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>
    /// This control is the bar on the bottem of the suvey with the navigtion buttons and the status of the survey
    /// </summary>
    public class NavigatorControl : Control
    {

        #region delegates
        /// <summary>
        /// eventhandler delegate used to notify that the index has been changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">event arguments as IdxChangeEventArgs</param>
        public delegate void IdxChangeEventHandler(object sender, IdxChangeEventArgs e);
        #endregion

        #region enumerators

        /// <summary>
        /// The style of the naligator control
        /// </summary>
        public enum eNavigatorRenderStyle
        {
            /// <summary>
            /// for Crystal Pocket Pc interface
            /// </summary>
            PPC,
            /// <summary>
            /// For Crystal PC interface
            /// </summary>
            PC
        }

        #endregion

        #region events
        /// <summary>
        /// Raised if the index has changed
        /// </summary>
        public event IdxChangeEventHandler IndexChanged;
        /// <summary>
        /// Raised if the navigator state has changed
        /// </summary>
        public event EventHandler NavStateChanged;
        #endregion



        #region constants

        /// <summary>
        /// free text message set for the right pane num of questions display
        /// </summary>
        protected static string mPosFullText = "of";
        /// <summary>
        /// free text message set for the right pane num of questions display - used when in at end part of the survey
        /// </summary>
        protected static string mPosEndText = "End";
        /// <summary>
        /// is RTL flag for multi lan wiht RTL languages
        /// </summary>
        protected static bool mUIRTL = false;

        private static string mMsgSureNavToStart = "Are you sure you want to navigate back to the start of the survey?";
        private static string mMsgTitle = "SurveyToGo";
        /// <summary>
        /// Marker sender passed by DoExternalNavigate; InnerDoNavigate recognises it by comparing
        /// sender.ToString() with this text.
        /// </summary>
        protected const string kExternalSender = "ExternalSender";
        protected const string kPosFormatFull = "{0} {1} {2}";


        /// <summary>
        /// Colours looked for in the default button images, by position: inner, inner border, fill,
        /// border, the same order LoadColorSceme builds its replacement arrays in. Black appears at
        /// positions 1 and 3; because RecolorImage stops at the first usable match, black pixels
        /// take the position-1 replacement unless that one is Color.Empty, in which case position 3
        /// is used.
        /// </summary>
        private static readonly Color[] kRegularBtn = new Color[] { Color.FromArgb(0, 255, 255), Color.FromArgb(0, 0, 0), Color.FromArgb(192, 192, 192), Color.FromArgb(0, 0, 0) };
        /// <summary>
        /// Pressed-image table; only the fill colour differs from kRegularBtn.
        /// </summary>
        private static readonly Color[] kPressedBtn = new Color[] { Color.FromArgb(0, 255, 255), Color.FromArgb(0, 0, 0), Color.FromArgb(128, 128, 128), Color.FromArgb(0, 0, 0) };
        /// <summary>
        /// Disabled-image table; the inner colour differs from kRegularBtn while the fill is the
        /// same.
        /// </summary>
        private static readonly Color[] kDisabledBtn = new Color[] { Color.FromArgb(128, 128, 128), Color.FromArgb(0, 0, 0), Color.FromArgb(192, 192, 192), Color.FromArgb(0, 0, 0) };

        #endregion


        /// <summary>
        /// set the Text - used for multi language
        /// </summary>
        /// <param name="inPosFullText"></param>
        /// <param name="inPosEndText"></param>
        /// <param name="inUIRTL"></param>
        /// <param name="inAppTitle"></param>
        /// <param name="inSureNavToStart"></param>
        public static void SetTexts(string inPosFullText, string inPosEndText, bool inUIRTL, string inAppTitle, string inSureNavToStart)
        {
            // These statics are shared by every navigator and show up at each control's next
            // UpdateState; label text already shown stays until then.
            mPosFullText = inPosFullText;
            mPosEndText = inPosEndText;
            mUIRTL = inUIRTL;
            mMsgTitle = inAppTitle;
            mMsgSureNavToStart = inSureNavToStart;
        }


        /// <summary>
        /// render style of the control
        /// </summary>
        protected eNavigatorRenderStyle mRenderStyle;

        private ImageButton mStartButton;
        private ImageButton mBackButton;
        private ImageButton mForwardButton;
        private ImageButton mFinishButton;
        private ImageButton mEndButton;
        private ImageButton mTextButton;

        /// <summary>
        /// mIndex and mCount drive navigation and button state; mDisplayIdx and mDisplayCount feed
        /// only the position label, so the label can differ from the real position. All start at 1.
        /// </summary>
        private int mIndex = 1;
        private int mCount = 1;
        private int mDisplayIdx = 1;
        private int mDisplayCount = 1;

        private FontLib mLib;

        /// <summary>
        /// mShowEndButton and mAfterBack together decide whether the end button is enabled;
        /// mDefaultScheme records whether the buttons currently hold unmodified resource images.
        /// </summary>
        private bool mShowEndButton;
        private bool mDefaultScheme;
        private bool mRightAligned;
        private bool mCanFwd;
        /// <summary>
        /// Keep forward or back available even at the index limits; set through CanFwd/CanRwd or
        /// copied from the handler's arguments after each navigation.
        /// </summary>
        private bool mCanRwd;
        private bool mIsAtEnd;
        /// <summary>
        /// Copied into each IdxChangeEventArgs.Refresh; FastForward and FastRewind clear it for
        /// intermediate steps and set it back to true when done.
        /// </summary>
        private bool mRefresh = true;

        //Hints:
        private bool mAfterBack;
        /// <summary>
        /// Hide flags are applied to Visible directly by their setters; mAfterBack is set by start
        /// and back navigation and cleared by end navigation and SetValues.
        /// </summary>
        private bool mHideBack;
        private bool mHideEnd;
        private bool mHideStart;
        private bool mHideNumOfQuestions;

        /// <summary>
        /// Hide the back and start buttons
        /// </summary>
        public bool HideBack
        {
            get { return mHideBack; }
            set
            {
                mHideBack = value;
                mBackButton.Visible = !mHideBack;
                // The start button is shown only when neither HideBack nor HideStart is set, so
                // both setters recompute it the same way.
                mStartButton.Visible = (!mHideBack) && (!mHideStart);
            }
        }
        /// <summary>
        /// Hide the end button
        /// </summary>
        public bool HideEnd
        {
            get { return mHideEnd; }
            set
            {
                mHideEnd = value;
                // UpdateState only touches the end button's visibility while HideEnd is false, so
                // hiding it here holds across later updates.
                mEndButton.Visible = !mHideEnd;
            }
        }
        /// <summary>
        /// Hide the start button
        /// </summary>
        public bool HideStart
        {
            get { return mHideStart; }
            set
            {
                mHideStart = value;
                mStartButton.Visible = (!mHideBack) && (!mHideStart);
            }
        }
        /// <summary>
        /// Hid ethe questions number indicaion
        /// </summary>
        public bool HideNumOfQuestion
        {
            get { return mHideNumOfQuestions; }
            set
            {
                mHideNumOfQuestions = value;
                // UpdateState recomputes this visibility as well, combining this flag with a
                // positive display index.
                mTextButton.Visible = !mHideNumOfQuestions;
            }
        }
        






        /// <summary>
        /// Dispose the control
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // Each child button is disposed here at most once and its field cleared.
            if (disposing)
            {
                if (mStartButton != null)
                {
                    mStartButton.Dispose();
                    mStartButton = null;
                }
                if (mBackButton != null)
                {
                    mBackButton.Dispose();
                    mBackButton = null;
                }
                if (mForwardButton != null)
                {
                    mForwardButton.Dispose();
                    mForwardButton = null;
                }
                if (mFinishButton != null)
                {
                    mFinishButton.Dispose();
                    mFinishButton = null;
                }
                if (mEndButton != null)
                {
                    mEndButton.Dispose();
                    mEndButton = null;
                }
                if (mTextButton != null)
                {
                    mTextButton.Dispose();
                    mTextButton = null;
                }
            }
        }

        /// <summary>
        /// Create navigator control
        /// </summary>
        /// <param name="inRenderStyle"></param>
        public NavigatorControl(eNavigatorRenderStyle inRenderStyle)
        {
            bool tabstop = false;

            tabstop = false;
            // PC style uses the PC font set and the "Big" image resources; PPC uses the PDA fonts
            // and the plain images.
            this.mLib = (inRenderStyle == eNavigatorRenderStyle.PC) ? FontLib.PCGeneralFonts : FontLib.PDAGeneralFonts;
            this.mRenderStyle = inRenderStyle;

            // Tab order puts forward first (0), then finish, back, end, and start last (4); tab
            // stops are off for every button.
            this.mStartButton = new ImageButton()
            {
                TabStop = tabstop,
                TabIndex = 4
            };

            this.mBackButton = new ImageButton()
            {
                TabStop = tabstop,
                TabIndex = 2
            };

            this.mForwardButton = new ImageButton()
            {
                TabStop = tabstop,
                TabIndex = 0
            };

            this.mFinishButton = new ImageButton()
            {
                TabStop = tabstop,
                TabIndex = 1
            };

            this.mEndButton = new ImageButton()
            {
                TabStop = tabstop,
                TabIndex = 3
            };

            this.mTextButton = new ImageButton();

            // Images must be loaded before the final Height assignment reads mStartButton.Image.
            SetDefaultScheme();

            this.mTextButton.Resize += new EventHandler(textButton_Resize);
            this.mTextButton.TabStop = false;

            // All five navigation buttons share one click handler that tells them apart by sender;
            // the text button has no click handler and only serves as the label.
            this.mStartButton.Click += new EventHandler(navigationButton_Click);
            this.mBackButton.Click += new EventHandler(navigationButton_Click);
            this.mForwardButton.Click += new EventHandler(navigationButton_Click);
            this.mFinishButton.Click += new EventHandler(navigationButton_Click);
            this.mEndButton.Click += new EventHandler(navigationButton_Click);

            this.Controls.Add(this.mStartButton);
            this.Controls.Add(this.mBackButton);
            this.Controls.Add(this.mForwardButton);
            this.Controls.Add(this.mFinishButton);
            this.Controls.Add(this.mEndButton);
            this.Controls.Add(this.mTextButton);

            // Bar height equals the button image height; ReArrangeButtons sets it again on resize,
            // adding 4 pixels in PC style.
            this.Height = this.mStartButton.Image.Height;
        }


        /// <summary>
        /// Set Navigator control to default color scheme
        /// </summary>
        public void SetDefaultScheme()
        {
            // Skips reloading while the images are already the unmodified defaults; LoadColorSceme
            // clears the flag so a later call here restores them.
            if (!mDefaultScheme)
            {
                LoadButtonImages(this.mStartButton, "NavStartButton");
                LoadButtonImages(this.mBackButton, "NavBackButton");
                LoadButtonImages(this.mForwardButton, "NavForwardButton");
                LoadButtonImages(this.mFinishButton, "NavFinishButton");
                LoadButtonImages(this.mEndButton, "NavEndButton");
                this.mTextButton.ForeColor = Color.Black;
                this.mDefaultScheme = true;
            }
        }

        /// <summary>
        /// Load color scheme
        /// </summary>
        /// <param name="inPCProps"></param>
        public void LoadColorSceme(PCInstanceProp inPCProps)
        {
            // Restores pristine images first so recolouring always starts from the resource
            // colours, not from an earlier theme.
            SetDefaultScheme();
            // Each array lists inner, inner border, fill and border in the same order as
            // kRegularBtn, kPressedBtn and kDisabledBtn, so entries are matched by position.
            Color[] regularBtnColors = { inPCProps.Colors.NavBtnInner, inPCProps.Colors.NavBtnInnerBorder, inPCProps.Colors.NavBtnFill, inPCProps.Colors.NavBtnBorder };
            Color[] pressedBtnColors = { inPCProps.Colors.NavBtnInnerPressed, inPCProps.Colors.NavBtnInnerBorderPressed, inPCProps.Colors.NavBtnFillPressed, inPCProps.Colors.NavBtnBorderPressed };
            Color[] disabledBtnColors = { inPCProps.Colors.NavBtnInnerDisabled, inPCProps.Colors.NavBtnInnerBorderDisabled, inPCProps.Colors.NavBtnFillDisabled, inPCProps.Colors.NavBtnBorderDisabled };
            // A group whose four colours are all Color.Empty becomes null, and RecolorButton then
            // leaves that image as loaded; a single Empty entry inside a kept group only leaves
            // its own pixels alone.
            if (!HasColorOthernThenEmpty(regularBtnColors))
            {
                regularBtnColors = null;
            }
            if (!HasColorOthernThenEmpty(pressedBtnColors))
            {
                pressedBtnColors = null;
            }
            if (!HasColorOthernThenEmpty(disabledBtnColors))
            {
                disabledBtnColors = null;
            }
            this.RecolorButton(this.mStartButton, regularBtnColors, pressedBtnColors, disabledBtnColors);
            this.RecolorButton(this.mBackButton, regularBtnColors, pressedBtnColors, disabledBtnColors);
            this.RecolorButton(this.mForwardButton, regularBtnColors, pressedBtnColors, disabledBtnColors);
            this.RecolorButton(this.mFinishButton, regularBtnColors, pressedBtnColors, disabledBtnColors);
            this.RecolorButton(this.mEndButton, regularBtnColors, pressedBtnColors, disabledBtnColors);
            // An empty text colour keeps the black set by SetDefaultScheme.
            if (inPCProps.Colors.NavBarTextColor != Color.Empty)
            {
                this.mTextButton.ForeColor = inPCProps.Colors.NavBarTextColor;
            }
            // Marks the images as modified so the next SetDefaultScheme reloads them.
            this.mDefaultScheme = false;
        }

        /// <summary>
        /// True as soon as one entry is not Color.Empty; an empty array gives false.
        /// </summary>
        private bool HasColorOthernThenEmpty(Color[] inArray)
        {
            bool loRes = false;

            foreach (Color loCurColor in inArray)
            {
                if (loCurColor != Color.Empty)
                {
                    loRes = true;
                    break;
                }
            }
            return loRes;
        }

        private void RecolorButton(ImageButton inButton, Color[] inRegularBtnColors, Color[] inPressedBtnColors, Color[] inDisabledBtnColors)
        {
            if (inRegularBtnColors != null)
            {
                // Each state image is recoloured against its own source table, since the pressed
                // and disabled images use different base colours.
                inButton.Image = this.RecolorImage(inButton.Image, kRegularBtn, inRegularBtnColors);
            }
            if (inPressedBtnColors != null)
            {
                inButton.PressedImage = this.RecolorImage(inButton.PressedImage, kPressedBtn, inPressedBtnColors);
            }
            if (inDisabledBtnColors != null)
            {
                inButton.DisabledImage = this.RecolorImage(inButton.DisabledImage, kDisabledBtn, inDisabledBtnColors);
            }
        }

        /// <summary>
        /// Draws the source onto a new 32-bit RGB bitmap; GDI+ SetPixel cannot write to
        /// indexed-format bitmaps, which PNG resources may load as.
        /// </summary>
        private Bitmap CreateNonIndexedImage(Image src)
        {
            Bitmap newBmp = new Bitmap(src.Width, src.Height, PixelFormat.Format32bppRgb);

            using (Graphics gfx = Graphics.FromImage(newBmp))
            {
                gfx.DrawImage(src, 0, 0);
            }
            return newBmp;
        }

        private Image RecolorImage(Image ioImage, Color[] inOrigColors, Color[] inNewColors)
        {
            Bitmap loBitIm = ioImage as Bitmap;
            bool analyzed = false;

            if (loBitIm != null)
            {
                // Scans every pixel and replaces it with the first table colour it equals whose
                // replacement is not Empty. The copy is made lazily at the first match, so an
                // image with no matching pixel is returned as the same object. Example: a pixel
                // equal to kRegularBtn[2] with inNewColors[2] set becomes inNewColors[2]; later
                // pixels are read from the copy, which holds the same values until written.
                for (int x = 0; x < loBitIm.Width; x++)
                {
                    for (int y = 0; y < loBitIm.Height; y++)
                    {
                        for (int i = 0; i < inOrigColors.Length; i++)
                        {
                            if (loBitIm.GetPixel(x, y) == inOrigColors[i] && inNewColors[i] != Color.Empty)
                            {
                                if (!analyzed)
                                {
                                    analyzed = true;
                                    loBitIm = this.CreateNonIndexedImage(loBitIm);
                                }
                                loBitIm.SetPixel(x, y, inNewColors[i]);
                                break;
                            }
                        }
                    }
                }
            }
            return loBitIm;
        }

        private void LoadButtonImages(ImageButton button, string imageName)
        {
            // PPC uses the plain resource names and PC the "Big" ones, e.g.
            // NavBackButtonPressedBig for the PC pressed back image.
            string apendix = (this.mRenderStyle == eNavigatorRenderStyle.PPC) ? string.Empty : "Big";

            button.Image = LoadButtonImage(imageName, apendix);
            button.PressedImage = LoadButtonImage(imageName + "Pressed", apendix);
            button.DisabledImage = LoadButtonImage(imageName + "Disabled", apendix);
        }

        private static Image LoadButtonImage(string imageName, string imageApendix)
        {
            Bitmap image = null;
            // The resource name is built as
            // SurveyToGo.ControlLib.Pocket.Graphics.<name><appendix>.PNG. A missing resource gives
            // a null stream, and the Bitmap constructor throws. The decoded image is passed
            // through ControlUtil.ResizeBitmapFactor, and that result is what the button uses.
            Bitmap bitIm = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("SurveyToGo.ControlLib.Pocket.Graphics." + imageName + imageApendix + ".PNG"));

            image = ControlUtil.ResizeBitmapFactor(bitIm);
            return image;
        }

        /// <summary>
        /// On index change raise the index change event
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnIndexChanged(IdxChangeEventArgs e)
        {
            // Handlers run synchronously; InnerDoNavigate reads Cancel and the other fields they
            // set right after this returns.
            if (IndexChanged != null)
            {
                IndexChanged(this, e);
            }
        }

        /// <summary>
        /// Return if at the end of the survey
        /// </summary>
        public bool IsAtEnd
        {
            get { return mIsAtEnd; }
        }

        /// <summary>
        /// Makes sure the end and next buttons are updated
        /// </summary>
        public void DoUpadateState()
        {
            this.UpdateState();
        }

        /// <summary>
        /// update internal state of the control
        /// </summary>
        protected void UpdateState()
        {
            // Start and back stay enabled past the first question or while mCanRwd is set; e.g.
            // Index 1 with mCanRwd false disables both.
            this.mStartButton.Enabled = (this.Index > 1) || mCanRwd;
            this.mBackButton.Enabled = (this.Index > 1) || mCanRwd;

            // Forward shows while Index is below Count or mCanFwd is set. Finish sits in the same
            // bounds and is shown and enabled exactly when forward is hidden, so only one of the
            // two is visible. Example: Index 3, Count 10 shows forward; Index 10, Count 10 with
            // mCanFwd false shows finish.
            this.mForwardButton.Visible = (this.Index < this.Count) || mCanFwd;
            if (!mHideEnd)
            {
                this.mEndButton.Visible = (this.Index < this.Count) || mCanFwd;
            }
            // The end button is enabled only when ShowEndButton is set or the last move was start
            // or back.
            this.mEndButton.Enabled = mShowEndButton || mAfterBack;
            this.mFinishButton.Enabled = this.mFinishButton.Visible = !this.mForwardButton.Visible;
            // A display index of 0 or less hides the label even when HideNumOfQuestion is false.
            this.mTextButton.Visible = !mHideNumOfQuestions && this.mDisplayIdx > 0;

            // Label text uses the display values, e.g. "3 of 10", while the end checks below use
            // the real index and count.
            string txt = mDisplayIdx + " " + mPosFullText + " " + mDisplayCount;

            // IsAtEnd becomes true once Index reaches Count; the label switches to the end text
            // only when Index passes Count, as after finish sets Count + 1.
            mIsAtEnd = (this.Index >= this.mCount);
            txt = (this.Index <= this.mCount) ? txt : mPosEndText;
            if (mRenderStyle == eNavigatorRenderStyle.PPC)
            {
                // Text length picks the font: on PPC "100 of 1000" (11 characters) gets
                // Arial75Regular while "3 of 10" gets Arial85Regular; PC switches at 10
                // characters, so "100 of 100" gets Arial12Bold.
                mTextButton.Font = (txt.Length >= 11) ? mLib.Arial75Regular : mLib.Arial85Regular;

            }
            else
            {
                mTextButton.Font = (txt.Length >= 10) ? mLib.Arial12Bold : mLib.Arial16Bold;
            }
            this.mTextButton.Text = txt;
            this.mTextButton.RightToLeft = mUIRTL ? RightToLeft.Yes : RightToLeft.No;

            // All children are invalidated before the two state events fire, NavStateChanged first
            // and then ButtonsUpdated.
            ControlUtil.InvalidateRecursive(this);

            if (NavStateChanged != null)
            {
                NavStateChanged(this, EventArgs.Empty);
            }
            if (ButtonsUpdated != null)
            {
                ButtonsUpdated(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Show the end button
        /// </summary>
        public bool ShowEndButton
        {
            get
            {
                return mShowEndButton;
            }
            set
            {
                // Each setter in this group stores its value and reruns UpdateState, so setting
                // several in a row recomputes the bar each time; SetValues sets count and index
                // together with a single update.
                mShowEndButton = value;
                this.UpdateState();
            }
        }

        /// <summary>
        /// Set navigator vlaues of count and idx
        /// </summary>
        /// <param name="inCount">Last item index</param>
        /// <param name="inCurrIdx">Current item index</param>
        public void SetValues(int inCount, int inCurrIdx)
        {
            // Display values are overwritten with the real ones and mAfterBack is cleared, so the
            // end button depends only on ShowEndButton until the next start or back move.
            mCount = mDisplayCount = inCount;
            mIndex = mDisplayIdx = inCurrIdx;
            mAfterBack = false;
            this.UpdateState();
        }


        /// <summary>
        /// Current last questions number
        /// </summary>
        public int Count
        {
            get
            {
                return this.mCount;
            }
            set
            {
                this.mCount = value;
                this.UpdateState();
            }
        }
        /// <summary>
        /// Questions index
        /// </summary>
        public int Index
        {
            get
            {
                return this.mIndex;
            }
            set
            {
                this.mIndex = value;
                this.UpdateState();
            }
        }
        /// <summary>
        /// Question display index or count (used for one branc activation)
        /// </summary>
        public int DisplayIdx
        {
            get
            {
                return mDisplayIdx;
            }
            set
            {
                mDisplayIdx = value;
                UpdateState();
            }
        }
        /// <summary>
        /// Question display index or count (used for one branc activation)
        /// </summary>
        public int DisplayCount
        {
            get
            {
                return mDisplayCount;
            }
            set
            {
                mDisplayCount = value;
                UpdateState();
            }
        }


        private void textButton_Resize(object sender, EventArgs e)
        {
            this.mTextButton.Invalidate();
        }
        /// <summary>
        /// Onresize rearrange buttons
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(EventArgs e)
        {
            // Layout is redone on every resize.
            base.OnResize(e);
            ReArrangeButtons();
        }

        /// <summary>
        /// Rearrange buttons according to right aligment and resize
        /// </summary>
        protected void ReArrangeButtons()
        {
            // The bar is hidden while bounds change and made visible at the end, whatever its
            // visibility was before.
            this.Visible = false;
            int nav1ButtonTop = 0;
            int btnSpace = 0;

            // PC style adds a 2-pixel top margin and 2-pixel gaps between buttons; PPC buttons
            // touch with no margin.
            if (this.mRenderStyle == eNavigatorRenderStyle.PC)
            {
                this.Height = this.mStartButton.Image.Height + 4;
                nav1ButtonTop = 2;
                btnSpace = 2;
            }
            else
            {
                this.Height = this.mStartButton.Image.Height;
            }
            // Left-to-right layout: start at x 0, back after it, end flush right, forward to its
            // left, finish in the same slot as forward, and the label filling the gap between back
            // and forward. Example with 40-pixel images and width 320 in PC style: start 0, back
            // 42, end 280, forward 238, label from 82 to 238.
            this.mStartButton.Bounds = new Rectangle(0, nav1ButtonTop, this.mBackButton.Image.Width, this.ClientSize.Height);
            this.mBackButton.Bounds = new Rectangle(this.mStartButton.Right + btnSpace, nav1ButtonTop, this.mBackButton.Image.Width, this.ClientSize.Height);
            this.mEndButton.Bounds = new Rectangle(this.ClientSize.Width - this.mEndButton.Image.Width, nav1ButtonTop, this.mEndButton.Image.Width, this.ClientSize.Height);
            this.mForwardButton.Bounds = new Rectangle(this.mEndButton.Left - this.mForwardButton.Image.Width - btnSpace, nav1ButtonTop, this.mForwardButton.Image.Width, this.ClientSize.Height);
            this.mFinishButton.Bounds = new Rectangle(this.mEndButton.Left - this.mForwardButton.Image.Width - btnSpace, nav1ButtonTop, this.mForwardButton.Image.Width, this.ClientSize.Height);
            this.mTextButton.Bounds = new Rectangle(this.mBackButton.Right, 0, this.mForwardButton.Left - this.mBackButton.Right, this.ClientSize.Height);
            // Right-aligned mode mirrors the bar: end at 0 with forward after it, start flush
            // right with back to its left; finish follows forward and the label starts after
            // forward, keeping its width.
            if (this.mRightAligned)
            {
                this.mEndButton.Left = 0;
                this.mForwardButton.Left = this.mEndButton.Right;
                this.mStartButton.Left = this.ClientSize.Width - this.mStartButton.Image.Width;
                this.mBackButton.Left = this.mStartButton.Left - this.mBackButton.Image.Width;
                this.mFinishButton.Left = this.mForwardButton.Left;
                this.mTextButton.Left = this.mForwardButton.Right;
            }
            this.Visible = true;
        }

        /// <summary>
        /// Return if have back
        /// </summary>
        public bool HasBack
        {
            get
            {
                // True only when back is not hidden and UpdateState left it enabled.
                return (!this.mHideBack) && (this.mBackButton.Enabled);
            }
        }

        /// <summary>
        /// Raised if the buttons are updated
        /// </summary>
        public event EventHandler ButtonsUpdated;

        /// <summary>
        /// set Right aligned
        /// </summary>
        public bool RightAligned
        {
            get
            {
                return this.mRightAligned;
            }
            set
            {
                // Only an actual change relayouts and reloads images.
                if (this.mRightAligned != value)
                {
                    this.mRightAligned = value;
                    ReArrangeButtons();
                    // Mirrored positions get swapped images: the start button, now at the right
                    // edge, shows the end graphic, back shows forward, and so on, while the finish
                    // button keeps its own. Reloading replaces any colours applied by
                    // LoadColorSceme.
                    if (this.mRightAligned)
                    {
                        LoadButtonImages(this.mStartButton, "NavEndButton");
                        LoadButtonImages(this.mBackButton, "NavForwardButton");
                        LoadButtonImages(this.mForwardButton, "NavBackButton");
                        LoadButtonImages(this.mEndButton, "NavStartButton");
                    }
                    else
                    {
                        LoadButtonImages(this.mStartButton, "NavStartButton");
                        LoadButtonImages(this.mBackButton, "NavBackButton");
                        LoadButtonImages(this.mForwardButton, "NavForwardButton");
                        LoadButtonImages(this.mEndButton, "NavEndButton");
                    }
                    this.UpdateState();
                }
            }
        }

        /// <summary>
        /// Navigate what ever the next is
        /// </summary>
        /// <param name="e"></param>
        public void DoExternalNavigate(EventArgs e)
        {
            // e must be an IdxChangeEventArgs; InnerDoNavigate casts it and raises it as it is
            // instead of building new arguments.
            this.InnerDoNavigate(kExternalSender, e, false);
        }

        /// <summary>
        /// Do go back
        /// </summary>
        public void GoBack()
        {
            // Programmatic moves act like clicks but leave LogDescription empty.
            this.InnerDoNavigate(this.mBackButton, EventArgs.Empty, false);
        }

        /// <summary>
        /// Do go fwd
        /// </summary>
        public void GoNext()
        {
            this.InnerDoNavigate(this.mForwardButton, EventArgs.Empty, false);
        }

        /// <summary>
        /// Set can go forward is there is a fwd condition
        /// </summary>
        public bool CanFwd
        {
            set
            {
                // Updates only on change, so an unchanged value raises no state events.
                if (mCanFwd != value)
                {
                    mCanFwd = value;
                    UpdateState();
                }
            }
        }

        /// <summary>
        /// Set can go backward is there is a rwd condition
        /// </summary>
        public bool CanRwd
        {
            set
            {
                if (mCanRwd != value)
                {
                    mCanRwd = value;
                    UpdateState();
                }
            }
        }

        private void navigationButton_Click(object sender, EventArgs e)
        {
            this.InnerDoNavigate(sender, e, true);
        }

        /// <summary>
        /// Builds the arguments from the current index and the sender, then raises IndexChanged. If
        /// no handler cancels, it copies NewIndex, DisplayIdx, CanFwd and CanRwd back into the
        /// control before UpdateState. Handlers therefore have to fill DisplayIdx and both flags,
        /// or the label and the limit overrides take whatever the arguments carry. Returns false
        /// only when a handler cancels; declining the start confirmation returns true without
        /// raising anything.
        /// </summary>
        private bool InnerDoNavigate(object sender, EventArgs e, bool inLogClick)
        {
            IdxChangeEventArgs loArgs = IdxChangeEventArgs.CreateEmptyArgs();

            loArgs.NewIndex = this.mIndex;
            loArgs.Refresh = mRefresh;
            if (sender == this.mStartButton)
            {
                // Start asks for confirmation first; answering No nulls the arguments so no event
                // is raised. On Yes the target is index 1 and the start button is disabled until
                // the next UpdateState.
                if (MsgBox.Show(null, mMsgSureNavToStart, mMsgTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    //start
                    loArgs.Fwd = false;
                    loArgs.NewIndex = 1;
                    loArgs.NavDir = eNavDir.Home;
                    this.mStartButton.Enabled = false;
                    mAfterBack = true;
                    loArgs.LogDescription = inLogClick ? "Start Button Click" : String.Empty;
                }
                else
                {
                    loArgs = null;
                }
            }
            else if (sender == this.mBackButton)
            {
                loArgs.Fwd = false;
                // Back and forward move one step from the current index, e.g. 5 becomes 4 or 6;
                // handlers may still change NewIndex before it is applied.
                loArgs.NewIndex--;
                loArgs.NavDir = eNavDir.Back;
                loArgs.LogDescription = inLogClick ? "Back Button Click" : String.Empty;
                mAfterBack = true;
            }
            else if (sender == this.mForwardButton)
            {
                loArgs.NewIndex++;
                loArgs.NavDir = eNavDir.Next;
                loArgs.LogDescription = inLogClick ? "Next Button Click" : String.Empty;
            }
            else if (sender == this.mFinishButton)
            {
                // Finish targets Count + 1, one past the last question, which makes UpdateState
                // show the end text.
                loArgs.NewIndex = this.Count + 1;
                loArgs.NavDir = eNavDir.Next;
                loArgs.LogDescription = inLogClick ? "Finish Button Click" : String.Empty;
            }
            else if (sender == this.mEndButton)
            {
                // End jumps to the last question and clears mAfterBack.
                loArgs.NewIndex = this.Count;
                loArgs.NavDir = eNavDir.End;
                mAfterBack = false;
                loArgs.LogDescription = inLogClick ? "End Button Click" : String.Empty;
            }
            // External navigation replaces the built arguments with the caller's; the marker
            // string matches none of the button branches, so the built ones are simply discarded.
            if (sender.ToString() == kExternalSender)
            {
                loArgs = (IdxChangeEventArgs)e;
            }
            if (loArgs != null)
            {
                this.OnIndexChanged(loArgs);
                if (!loArgs.Cancel)
                {
                    // mCount is left unchanged; only the index, display index and the two limit
                    // overrides come from the handler.
                    this.mIndex = loArgs.NewIndex;
                    this.mDisplayIdx = loArgs.DisplayIdx;
                    mCanFwd = loArgs.CanFwd;
                    mCanRwd = loArgs.CanRwd;
                    this.UpdateState();
                }
            }
            return (loArgs != null) ? !loArgs.Cancel : true;
        }

        private void FastForward()
        {
            // Steps forward one question at a time until Index reaches Count or a handler cancels.
            // Refresh is requested only on the final step: with Count 5 from index 2, the steps at
            // 2 and 3 send false and the step at 4 sends true.
            bool CntNav = true;
            while ((mIndex < this.Count) && (CntNav != false))
            {
                mRefresh = (mIndex >= (Count - 1));
                CntNav = InnerDoNavigate(this.mForwardButton, EventArgs.Empty, false);
            }
            mRefresh = true;
        }

        private void FastRewind()
        {
            // Mirror of FastForward: from index 4, the steps at 4 and 3 send Refresh false and the
            // step at 2 sends true, ending at 1.
            bool CntNav = true;
            while ((mIndex > 1) && (CntNav != false))
            {
                mRefresh = (mIndex <= 2);
                CntNav = InnerDoNavigate(this.mBackButton, EventArgs.Empty, false);
            }
            mRefresh = true;
        }


        /// <summary>
        /// Set the text font according to the render style
        /// </summary>
        public void SetFonts()
        {
            // Sets the fonts UpdateState picks for long labels; the next UpdateState may change
            // them again based on text length.
            if (mRenderStyle == eNavigatorRenderStyle.PPC)
            {
                mTextButton.Font = mLib.Arial75Regular;
            }
            else
            {
                mTextButton.Font = mLib.Arial12Bold;
            }
        }

    }

}
