/*
 * A user control that acts as a framed window for the survey screens: the designer part stacks a
 * header, a filler strip, a fill-docked body, a bottom spacer and a footer, and this part wires
 * them to behaviour. Header and footer options are exposed as pass-through properties, and
 * SetHeaderProps styles the header from survey settings, loading logo pictures from attachment
 * files. The footer's keyboard button toggles an on-screen keyboard through SetKeyboard, which
 * resizes the bottom spacer so the body panel shrinks or grows. LoadKeyboardLayout must run before
 * the keyboard is shown, because it sets the raised spacer height. Rapid header clicks are
 * counted, and a run of six calls DoExitSequence.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace SurveyToGo.Pocket.FormsV2
{
    public partial class BaseForm : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Thickness in pixels of each border strip that BaseForm_Paint lays around the client
        /// area.
        /// </summary>
        private int mVirtualBorder = 5;
        private bool mHeaderDown = false;
        private bool mShowVirtualBorders = false;

        private Point mResixeStart = new Point();
        private Point mResizeDestination = new Point();
        private Point mMousePos;
        private Rectangle mR1;
        private Rectangle mR2;
        private Rectangle mR3;
        private Rectangle mR4;
        private Rectangle mR5;
        private Rectangle mR6;
        private Rectangle mR7;
        private Rectangle mR8;
        private Rectangle mR9;
        private bool mIsMoving;
        private bool mDefaultCursor = true;

        private bool mIsResizing;
        private bool mIsResizingLeft;
        private bool mIsResizingRight;
        private bool mIsResizingTop;
        private bool mIsResizingBottom;
        private bool mIsResizingTopRight;
        private bool mIsResizingTopLeft;
        private bool mIsResizingBottomRight;
        private bool mIsResizingBottomLeft;

        /// <summary>
        /// Sizeable is the default; the value is only stored by the FormBorderStyle property.
        /// </summary>
        public enum eFormBorderStyle
        {
            Sizeable, Fixed
        }

        private eFormBorderStyle mFormBorderStyle = eFormBorderStyle.Sizeable;
        

        //Keyboard
        private bool mIsKeyboardUp = false;
        /// <summary>
        /// Bottom spacer height while the keyboard is down; the designer code also uses it for the
        /// spacer's starting height.
        /// </summary>
        private const int kKeyboardHeightOFF = 15;
        /// <summary>
        /// Spacer height while the keyboard is up; it stays 150 until LoadKeyboardLayout replaces
        /// it with a quarter of the client height.
        /// </summary>
        private int mKeyboardHeightON = 150;

        private SurveyToGo.Pocket.ControlsV2.KeyBoard popUpKeyBoard;

        /// <summary>
        /// Starting at MinValue makes the first gap huge, so the first header click always restarts
        /// the count.
        /// </summary>
        private System.DateTime mDoubleClickLastClick = System.DateTime.MinValue;
        private int mDoubleClickCount = 0;

        public BaseForm()
        {
            // The designer controls must exist before anything below touches pHeader.
            InitializeComponent();
            MoreInitializeComponent();
            
            DoubleBuffered = true;

            if (GenInfo.NoSTGBrand)
            {
                pHeader.LogoImageVisible = false;
            }

            // This virtual call runs during construction, so a derived override executes before
            // the derived class's own constructor body.
            AutoLoadKeyboard();
        }
        private bool mHideParent = false;
        public bool HideParent 
        {
            get { return mHideParent; }
            set { mHideParent = value; }
        }

        private void MoreInitializeComponent()
        {
        }
        /// <summary>
        /// The name is cleared first so that, with no surveyor or an empty name, no earlier name
        /// stays in the header.
        /// </summary>
        public void SetSurveyourName()
        {
            pHeader.SetUserName("");
            if (UILogic.Instance.Surveyor != null && !string.IsNullOrEmpty(UILogic.Instance.Surveyor.mName))
            {
                pHeader.SetUserName(UILogic.Instance.Surveyor.mName);
            }
        }
        [System.ComponentModel.Description("Determines whether the header has the close button.")]
        [System.ComponentModel.Category("Appearance")]
       
        [System.ComponentModel.DefaultValue(typeof(BaseForm.eFormBorderStyle), "Sizeable")]
        public BaseForm.eFormBorderStyle FormBorderStyle
        {
            get { return mFormBorderStyle; }
            set { mFormBorderStyle = value; }
        }


        /// <summary>
        /// This and the following header properties pass straight through to pHeader, so their
        /// values are kept by the header panel, not by this class.
        /// </summary>
        [System.ComponentModel.Description("Determines whether the header has the close button.")]
        [System.ComponentModel.Category("Header Style")]
        [System.ComponentModel.DefaultValue(true)]
        public bool CloseButtonBox
        { get { return pHeader.CloseButtonBox; } set { pHeader.CloseButtonBox = value; } }

        [System.ComponentModel.Description("Determines whether the header has the maximize button.")]
        [System.ComponentModel.Category("Header Style")]
        [System.ComponentModel.DefaultValue(true)]
        public bool MaximizeButtonBox
        { get { return pHeader.MaximizeButton; } set { pHeader.MaximizeButton = value; } }

        [System.ComponentModel.Description("Determines whether the header has the minimize button.")]
        [System.ComponentModel.Category("Header Style")]
        [System.ComponentModel.DefaultValue(true)]
        public bool MinimizeButtonBox
        { get { return pHeader.MinimizeButton; } set { pHeader.MinimizeButton = value; } }

        [System.ComponentModel.Description("Determines whether the header has the control box.")]
        [System.ComponentModel.Category("Header Style")]
        [System.ComponentModel.DefaultValue(true)]
        public bool ControlBoxVisible
        { get { return pHeader.ControlBoxVisible; } set { pHeader.ControlBoxVisible = value; } }

        [System.ComponentModel.Description("Determines whether the header has the control box.")]
        [System.ComponentModel.Category("Header Style")]
        [System.ComponentModel.DefaultValue(true)]
        public bool ClockVisible
        { get { return pHeader.ClockVisible; } set { pHeader.ClockVisible = value; } }

        /// <summary>
        /// The footer and header visibility properties are hidden from the designer's property grid
        /// and only take effect at run time.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool FooterVisible
        { get { return this.pFooter.Visible; } set { this.pFooter.Visible = value; } }

        [System.ComponentModel.Browsable(false)]
        public bool SurveyNameVisible
        { get { return this.pFooter.PanelSurveyNameVisible; } set { this.pFooter.PanelSurveyNameVisible = value; } }

        [System.ComponentModel.Browsable(false)]
        public bool ShowKeyboard
        { get { return pFooter.ShowKeyboard; } set { pFooter.ShowKeyboard = value; } }

        [System.ComponentModel.Browsable(false)]
        public bool HeaderVisible
        { get { return this.pHeader.Visible; } set { this.pHeader.Visible = value; } }

        /// <summary>
        /// Rebuilds a 3x3 grid of rectangles over the client area on every paint: corners of
        /// mVirtualBorder square, edge strips between them, and mR5 as the centre. For a 640x480
        /// client with a border of 5, mR1 is (0,0,5,5), mR2 is (5,0,630,5), mR3 is (635,0,5,5), mR4
        /// is (0,5,5,470), mR7 is (0,475,5,5) and mR9 is (635,475,5,5).
        /// </summary>
        private void BaseForm_Paint(object sender, PaintEventArgs e)
        {
            mR1 = new Rectangle(new Point(ClientRectangle.X, ClientRectangle.Y), new Size(mVirtualBorder ,mVirtualBorder));
            mR2 = new Rectangle(new Point(ClientRectangle.X + mR1.Width, ClientRectangle.Y), new Size(ClientRectangle.Width - (mR1.Width * 2), mR1.Height));
            mR3 = new Rectangle(new Point(ClientRectangle.X + mR1.Width + mR2.Width, ClientRectangle.Y), new Size(mVirtualBorder, mVirtualBorder));
            // The side strips subtract twice the corner width from the height, which equals twice
            // the corner height because the corners are square.
            mR4 = new Rectangle(new Point(ClientRectangle.X, ClientRectangle.Y + mR1.Height), new Size(mR1.Width, ClientRectangle.Height - (mR1.Width * 2)));
            mR5 = new Rectangle(new Point(ClientRectangle.X + mR4.Width, ClientRectangle.Y + mR1.Height), new Size(mR2.Width, mR4.Height));
            mR6 = new Rectangle(new Point(ClientRectangle.X + mR4.Width + mR5.Width, ClientRectangle.Y + mR1.Height), new Size(mR3.Width, mR4.Height));
            mR7 = new Rectangle(new Point(ClientRectangle.X, ClientRectangle.Y + mR1.Height + mR4.Height), new Size(mVirtualBorder, mVirtualBorder));
            mR8 = new Rectangle(new Point(ClientRectangle.X + mR7.Width, ClientRectangle.Y + mR1.Height + mR4.Height), new Size(ClientRectangle.Width - (mR7.Width * 2), mR7.Height));
            mR9 = new Rectangle(new Point(ClientRectangle.X + mR7.Width + mR8.Width, ClientRectangle.Y + mR1.Height + mR4.Height), new Size(mVirtualBorder, mVirtualBorder));

            // When enabled, the eight border rectangles are filled red so their placement can be
            // seen; the centre mR5 is left unpainted.
            if (mShowVirtualBorders)
            {
                Graphics g = e.Graphics;
                g.FillRectangle(Brushes.Red, mR1);
                g.FillRectangle(Brushes.Red, mR3);
                g.FillRectangle(Brushes.Red, mR7);
                g.FillRectangle(Brushes.Red, mR9);
                g.FillRectangle(Brushes.Red, mR2);
                g.FillRectangle(Brushes.Red, mR8);
                g.FillRectangle(Brushes.Red, mR4);
                g.FillRectangle(Brushes.Red, mR6);
            }
        }
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern IntPtr PostMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern int IsIconic(IntPtr inWnd);
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern int SetForegroundWindow(IntPtr inWnd);

        /// <summary>
        /// Win32 system-command message and its restore command code, used with PostMessage to
        /// restore a minimised window.
        /// </summary>
        private const UInt32 WM_SYSCOMMAND = 0x0112;
        private const UInt32 SC_RESTORE = 0xf120;

        
        private void mCursor_Tick(object sender, EventArgs e)
        {
        }

        private void pFooter_MouseMove(object sender, MouseEventArgs e)
        {
            FixDefaultCursor();
        }

        private void pBaseMainPanel_MouseMove(object sender, MouseEventArgs e)
        {
            FixDefaultCursor();
        }

        private void pFooter_Keyboard_Click(object sender, EventArgs e)
        {
            // Each click flips the current keyboard state.
            SetKeyboard(!mIsKeyboardUp);
        }
        protected virtual void OnFormStateChange()
        {
        }
        #region Keyboard

        public virtual void AutoLoadKeyboard()
        {
            // Passing null keeps the keyboard's current colours and only loads the layout.
            LoadKeyboardLayout(null);
        }

        protected void LoadKeyboardLayout(SurveyToGo.Logic.PCInstanceProp inPCProp)
        {
            // Nothing happens unless keyboard support is on and a keyboard control exists.
            if (GenInfo.ShowKeyboard && popUpKeyBoard != null)
            {
                if (inPCProp != null)
                {
                    popUpKeyBoard.SetColors((System.Drawing.Color)inPCProp.Colors.KeyboardColor, (System.Drawing.Color)inPCProp.Colors.SpecialKeyboardColor, (System.Drawing.Color)inPCProp.Colors.SpaceBGColor);
                }

                // Height is recomputed from the current client size each time, e.g. a 480-pixel
                // client gives 120.
                mKeyboardHeightON = ClientSize.Height / 4;

                // The layout is always parsed from the embedded English layout resource.
                SurveyToGo.Pocket.ControlsV2.KeyBoardLayoutDefintion layoutDef = SurveyToGo.Pocket.ControlsV2.KeyBoardLayoutDefintion.LoadFromString(SurveyToGo.Pocket.Properties.Resources.en);

                popUpKeyBoard.LoadLayout(layoutDef);
            }
        }

        protected void SetKeyboard(bool inKeyboardUp)
        {
            if (popUpKeyBoard != null)
            {
                // The chained assignment keeps the visible state and mIsKeyboardUp equal before
                // the spacer height is derived from it.
                popUpKeyBoard.Visible = mIsKeyboardUp = inKeyboardUp;
                SetSeparateBottom();
            }
        }

        /// <summary>
        /// The spacer is bottom-docked and the body is fill-docked, so changing this height moves
        /// the body's lower edge to make room for the keyboard.
        /// </summary>
        private void SetSeparateBottom()
        {
            if (mIsKeyboardUp)
                this.pSeparateBottom.Height = mKeyboardHeightON;
            else
                this.pSeparateBottom.Height = kKeyboardHeightOFF;
        }

        /// <summary>
        /// Only assigns the cursor when the flag says it was changed, so repeated mouse moves do
        /// not keep resetting it.
        /// </summary>
        private void FixDefaultCursor()
        {
            if (!this.mDefaultCursor)
            {
                this.mDefaultCursor = true;
                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        #region Moves
        /// <summary>
        /// Starts a drag: a move clears any resize, the mouse position is stored in client
        /// coordinates as the grab offset, and capturing the mouse keeps move events arriving even
        /// when the pointer leaves the control.
        /// </summary>
        private void SetMoveable()
        {
            mIsMoving = true;
            mIsResizing = false;
            mMousePos = new Point(MousePosition.X, MousePosition.Y);
           
            mMousePos = this.PointToClient(mMousePos);

            Cursor = Cursors.SizeAll;
            Capture = true;
        }

        #endregion

        #region Maximize

        private void SetWindowState()
        {
        }

        #endregion

        /// <summary>
        /// The gap is measured from the previous click, not the first, so a run continues as long
        /// as no two clicks are more than a second apart. Clicks at 0, 0.5, 1.2, 1.8, 2.5 and 3.0
        /// seconds bring the count to 6 on the sixth click and trigger the exit sequence; a
        /// 1.5-second pause anywhere restarts at 1.
        /// </summary>
        private void CountHeaderDoubleClicks()
        {
            TimeSpan ts = DateTime.Now.Subtract(this.mDoubleClickLastClick);

            if (ts.TotalSeconds > 1)
                this.mDoubleClickCount = 0;

            mDoubleClickCount++;

            if (this.mDoubleClickCount > 5)
            {
                this.DoExitSequence();
            }

            this.mDoubleClickLastClick = DateTime.Now;
        }

        protected virtual void DoExitSequence()
        {
        }

        public virtual void DoResetSubject(bool inDoNotAsk)
        {
        }

        /// <summary>
        /// Show flags are inverted from the Hide settings; the reset button text is replaced only
        /// when the survey supplies a non-blank label, otherwise the header keeps its own.
        /// </summary>
        public void SetHeaderProps(ObneVan inObneVan, SurveyToGo.Logic.PCInstanceProp inProps)
        {
            ControlBoxVisible = !inProps.HideControlBox;
            ClockVisible = !inProps.HideClock;
            pHeader.ResetButtonVisible = inProps.ShowResetButton;
            if (inProps.ShowResetButton)
            {
                string strLabel = UILogic.GetSurveyText(inObneVan, SurveyToGo.Logic.eUIPartsSubType.QuestionFormResetButton);
                if (strLabel != null && strLabel.Trim() != string.Empty)
                    pHeader.SetResetButtonText(strLabel);
            }
            pHeader.SetHeaderColor((System.Drawing.Color)inProps.Colors.HeaderColor, (System.Drawing.Color)inProps.Colors.HeaderColorStart, (System.Drawing.Color)inProps.Colors.HeaderColorEnd);

            // FindAttachment returns -1 when there is no left-logo picture; then null is passed so
            // the header shows no left logo.
            int index = inObneVan.Survey.Attachments.FindAttachment(
                (SurveyToGo.Logic.eSurveyAttachmentType.Picture), SurveyToGo.Logic.eAttachmentFlags.LeftLogo);
            System.Drawing.Image image = null;
            if (index != -1)
            {
                System.Guid attachID = inObneVan.Survey.Attachments[index].AttachID;                
                string filename = SurveyToGo.Pocket.ExtraTools.AttachmentMgr.Manager.GetAttachment(attachID, inObneVan.Survey);
                // The image is loaded only when the attachment manager returns a non-empty path to
                // a file that exists.
                if (filename != string.Empty && System.IO.File.Exists(filename))
                {
                    image = System.Drawing.Image.FromFile(filename);
                }
            }

            pHeader.SetLeftLogoImage(image);
                

            // Same lookup as for the left logo, with the image variable reset so a left logo
            // cannot carry over to the right side.
            index = inObneVan.Survey.Attachments.FindAttachment(
                (SurveyToGo.Logic.eSurveyAttachmentType.Picture), SurveyToGo.Logic.eAttachmentFlags.RightLogo);
            image = null;
            if (index != -1)
            {
                System.Guid attachID = inObneVan.Survey.Attachments[index].AttachID;
                string filename = SurveyToGo.Pocket.ExtraTools.AttachmentMgr.Manager.GetAttachment(attachID, inObneVan.Survey);
                if (filename != string.Empty && System.IO.File.Exists(filename))
                {
                    image = System.Drawing.Image.FromFile(filename);
                }
            }

            pHeader.SetRightLogoImage(image);
        }

        /// <summary>
        /// The body panel is fill-docked, so it expands into the space the header and footer gave
        /// up.
        /// </summary>
        public void HideHeaderAndFooter()
        {
            pHeader.Visible = false;
            pFooter.Visible = false;
        }
    }
}
