/*
 * Draws an emulated handheld device: a frame image picked by the current screen state, a Screen
 * control placed on the frame, and a button that toggles the on-screen input panel. The current
 * state is kept in mScreenDeviceStates. The static table maps each state to its geometry, its
 * flags, its button image, and the state to move to when SIP, square or orientation is switched.
 * Each public Set* method reads the next state from the current entry and passes it to SetMode.
 * SetMode refreshes the cached fields, moves and resizes screen1, then calls DoMode to load the
 * images and resize the control. OnLoad also calls DoMode, so the frame is drawn once before any
 * Set* call.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SurveyToGo.Client.Emulator
{
    /// <summary>
    /// Contains information about screen devices states
    /// </summary>
    class Device : UserControl
    {
        /// <summary>
        /// Stays null unless set elsewhere, so Dispose checks for null before disposing it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
                               
        /// <summary>
        /// One entry per screen state, read as kScreenDeviceStatesParams[(int)state]. Entry i must
        /// therefore describe the state whose integer value is i, and reordering entries or enum
        /// members changes which layout a state gets. The SipBounds band always ends at the no-SIP
        /// screen height. In the first entry, 188+80 = 268, the portrait screen height, and 188 is
        /// the with-SIP height. In the landscape pair, 108+80 = 188 and 108 is the with-SIP height.
        /// </summary>
        private static readonly ScreenDeviceStateParams[] kScreenDeviceStatesParams =
        {

            // ePortNoSIP
            new ScreenDeviceStateParams(
                                        new System.Drawing.Point(228,336),//ButtonLocation
                                        new System.Drawing.Point(25,68),  //ScreenLocation
                                        new System.Drawing.Point(240,268),//ScreenSize
                                        new System.Drawing.Rectangle(0,188,240,80),//SipBounds
                                        eOrientation.Portrait ,
                                        false,
                                        false,
                                        eButtonImageName.sip_botton_no,
                                        eScreenDeviceStates.PortNoSIP,
                                        eScreenDeviceStates.PortWithSIP,
                                        eScreenDeviceStates.PortNoSIP,
                                        eScreenDeviceStates.SquarePortNoSIP,
                                        eScreenDeviceStates.LandNoSIP,
                                        eScreenDeviceStates.PortNoSIP,
                                        eScreenDeviceStates.PortNoSIP,
                                        eScreenDeviceStates.LandNoSIP),
            // ePortWithSIP
            new ScreenDeviceStateParams(
                                        new System.Drawing.Point(228,336),//ButtonLocation
                                        new System.Drawing.Point(25,67),//ScreenLocation
                                        new System.Drawing.Point(240,188),//ScreenSize
                                        new System.Drawing.Rectangle(0,188,240,80),//SipBounds
                                        eOrientation.Portrait ,
                                        true,
                                        false,
                                        eButtonImageName.sip_button,
                                        eScreenDeviceStates.PortNoSIP,
                                        eScreenDeviceStates.PortWithSIP,
                                        eScreenDeviceStates.PortWithSIP,
                                        eScreenDeviceStates.SquarePortWithSIP,
                                        eScreenDeviceStates.LandWithSIP,
                                        eScreenDeviceStates.PortWithSIP,
                                        eScreenDeviceStates.PortWithSIP,
                                        eScreenDeviceStates.LandWithSIP),
            // eLandNoSIP
            new ScreenDeviceStateParams(
                                        new System.Drawing.Point(373,241), //ButtonLocation
                                        new System.Drawing.Point(90,51),//ScreenLocation
                                        new System.Drawing.Point(322,188), //ScreenSize
                                        new System.Drawing.Rectangle(0,108,320,80),//SipBounds
                                        eOrientation.Landscape ,//Orintation
                                        false,
                                        false,
                                        eButtonImageName.sip_botton_no,
                                        eScreenDeviceStates.LandNoSIP,
                                        eScreenDeviceStates.LandWithSIP,
                                        eScreenDeviceStates.LandNoSIP,
                                        eScreenDeviceStates.SquareLandNoSIP,
                                        eScreenDeviceStates.LandNoSIP,
                                        eScreenDeviceStates.PortNoSIP,
                                        eScreenDeviceStates.PortNoSIP,
                                        eScreenDeviceStates.LandNoSIP),
            // eLandWithSIP
            new ScreenDeviceStateParams(
                                        new System.Drawing.Point(373,241), //ButtonLocation
                                        new System.Drawing.Point(88,51), //ScreenLocation
                                        new System.Drawing.Point(322,108), //ScreenSize
                                        new System.Drawing.Rectangle(0,108,320,80),//SipBounds
                                        eOrientation.Landscape ,//Orintation
                                        true,
                                        false,
                                        eButtonImageName.sip_button,
                                        eScreenDeviceStates.LandNoSIP,
                                        eScreenDeviceStates.LandWithSIP,
                                        eScreenDeviceStates.LandWithSIP,
                                        eScreenDeviceStates.SquareLandWithSIP,
                                        eScreenDeviceStates.LandWithSIP,
                                        eScreenDeviceStates.PortWithSIP,
                                        eScreenDeviceStates.PortWithSIP,
                                        eScreenDeviceStates.LandWithSIP),
            // eSquarePortWithSIP
            new ScreenDeviceStateParams(
                                        new System.Drawing.Point(229,257), //ButtonLocation
                                        new System.Drawing.Point(25,67), //ScreenLocation
                                        new System.Drawing.Point(240,109), //ScreenSize
                                        new System.Drawing.Rectangle(0,108,240,80), //SipBounds
                                        eOrientation.Portrait ,//Orintation
                                        true,
                                        true,
                                        eButtonImageName.sip_button,
                                        eScreenDeviceStates.SquarePortNoSIP,
                                        eScreenDeviceStates.SquarePortWithSIP,
                                        eScreenDeviceStates.PortWithSIP,
                                        eScreenDeviceStates.SquarePortWithSIP,
                                        eScreenDeviceStates.SquareLandWithSIP,
                                        eScreenDeviceStates.SquarePortWithSIP,
                                        eScreenDeviceStates.SquarePortWithSIP,
                                        eScreenDeviceStates.SquareLandWithSIP),
            // eSquarePortNoSIP
            new ScreenDeviceStateParams(
                                        new System.Drawing.Point(229,257), //ButtonLocation
                                        new System.Drawing.Point(25,67),//ScreenLocation
                                        new System.Drawing.Point(240,188),//ScreenSize
                                        new System.Drawing.Rectangle(0,108,240,80),//SipBounds
                                        eOrientation.Portrait ,//Orintation
                                        false,
                                        true,
                                        eButtonImageName.sip_botton_no,
                                        eScreenDeviceStates.SquarePortNoSIP,
                                        eScreenDeviceStates.SquarePortWithSIP,
                                        eScreenDeviceStates.PortNoSIP,
                                        eScreenDeviceStates.SquarePortNoSIP,
                                        eScreenDeviceStates.SquareLandNoSIP,
                                        eScreenDeviceStates.SquarePortNoSIP,
                                        eScreenDeviceStates.SquarePortNoSIP,
                                        eScreenDeviceStates.SquareLandNoSIP),
            // eSquareLandWithSIP
            new ScreenDeviceStateParams(
                                        new System.Drawing.Point(229,257), //ButtonLocation
                                        new System.Drawing.Point(25,67),//ScreenLocation
                                        new System.Drawing.Point(240,109),//ScreenSize
                                        new System.Drawing.Rectangle(0,108,240,80),//SipBounds
                                        eOrientation.Landscape ,//Orintation
                                        true,
                                        true,
                                        eButtonImageName.sip_button,
                                        eScreenDeviceStates.SquareLandNoSIP,
                                        eScreenDeviceStates.SquareLandWithSIP,
                                        eScreenDeviceStates.LandWithSIP,
                                        eScreenDeviceStates.SquareLandWithSIP,
                                        eScreenDeviceStates.SquareLandWithSIP,
                                        eScreenDeviceStates.SquarePortWithSIP,
                                        eScreenDeviceStates.SquarePortWithSIP,
                                        eScreenDeviceStates.SquareLandWithSIP),
            // eSquareLandNoSIP
            new ScreenDeviceStateParams(
                                        new System.Drawing.Point(229,257), //ButtonLocation
                                        new System.Drawing.Point(25,67),//ScreenLocation
                                        new System.Drawing.Point(240,188),//ScreenSize
                                        new System.Drawing.Rectangle(0,108,240,80),//SipBounds
                                        eOrientation.Landscape ,//Orintation
                                        false,
                                        true,
                                        eButtonImageName.sip_botton_no,
                                        eScreenDeviceStates.SquareLandNoSIP,
                                        eScreenDeviceStates.SquareLandWithSIP,
                                        eScreenDeviceStates.LandNoSIP,
                                        eScreenDeviceStates.SquareLandNoSIP,
                                        eScreenDeviceStates.SquareLandNoSIP,
                                        eScreenDeviceStates.SquarePortNoSIP,
                                        eScreenDeviceStates.SquarePortNoSIP,
                                        eScreenDeviceStates.SquareLandNoSIP)
        };



        /// <summary>
        /// Cached copies of the current entry's flags, refreshed by FindDeviceState. The
        /// constructor overwrites these starting values before any getter can read them.
        /// </summary>
        private bool mSquare=false;
        private bool mSIPEnabled = false;
        /// <summary>
        /// The only key into the table; every lookup goes through CurrDeviceState.
        /// </summary>
        private eScreenDeviceStates mScreenDeviceStates = eScreenDeviceStates.PortNoSIP;

        private Screen screen1;
        private eOrientation mOrientation = eOrientation.Landscape;
        /// <summary>
        /// Set by FindButtonImage from the entry and turned into a resource lookup in DoMode.
        /// </summary>
        private eButtonImageName mButtonImage;
        private Button btnSip;

        /// <summary>
        /// Copied from the entry by FindButtonLocation and applied to btnSip only when DoMode runs.
        /// </summary>
        private int mButtonLocationX;
        private int mButtonLocationY;

        private bool mAllowAutoSIPPopup=true;

        /// <summary>
        /// Clear resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnSip = new System.Windows.Forms.Button();
            this.screen1 = new Screen();
            this.SuspendLayout();
            // 
            // btnSip
            // 
            this.btnSip.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnSip.FlatAppearance.BorderSize = 0;
            this.btnSip.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSip.Location = new System.Drawing.Point(286, 160);
            this.btnSip.Name = "btnSip";
            this.btnSip.Size = new System.Drawing.Size(33, 22);
            this.btnSip.TabIndex = 1;
            this.btnSip.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSip.UseVisualStyleBackColor = true;
            this.btnSip.Click += new System.EventHandler(this.button1_Click);
            // 
            // screen1
            // 
            this.screen1.BackColor = System.Drawing.Color.White;
            this.screen1.BackgroundImage = global::EmulatorShell.Properties.Resources.AquaBlue;
            this.screen1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.screen1.Location = new System.Drawing.Point(25, 68);
            this.screen1.Name = "screen1";
            this.screen1.Size = new System.Drawing.Size(240, 268);
            this.screen1.TabIndex = 0;
            // 
            // Device
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnSip);
            this.Controls.Add(this.screen1);
            this.Name = "Device";
            this.Size = new System.Drawing.Size(375, 389);
            this.ResumeLayout(false);

        }

        #endregion
        /// <summary>
        /// Hidden from the designer and the property grid because DoMode replaces the background at
        /// run time on every mode change.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override System.Drawing.Image BackgroundImage
        {
            get
            {
                return base.BackgroundImage;
            }

            set
            {
                base.BackgroundImage = value;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override System.Windows.Forms.ImageLayout BackgroundImageLayout
        {
            get
            {
                return base.BackgroundImageLayout;
            }

            set
            {
                base.BackgroundImageLayout = value;
            }
        }

        public bool AllowAutoSIPPopup
        {
            get { return mAllowAutoSIPPopup; }
            set { mAllowAutoSIPPopup = value; }
        }

        /// <summary>
        /// Orintation, Square and SIPEnabled return cached fields, so they reflect the state as of
        /// the last constructor or SetMode call.
        /// </summary>
        public eOrientation Orintation
        {
            get { return mOrientation; }
        }
        public bool Square
        {
            get { return mSquare; }
        }
        public bool SIPEnabled
        {
            get { return mSIPEnabled; }
        }
        /// <summary>
        /// Read straight from the table, not cached. In the first entry this is a 240x80 band
        /// starting at y=188.
        /// </summary>
        public Rectangle GetSipBounds()
        {
            return CurrDeviceState.SipBounds;
        }

        /// <summary>
        /// Starts in PortNoSIP.
        /// </summary>
        public Device()    
            : this(eScreenDeviceStates.PortNoSIP)
        {
        }
        /// <summary>
        /// Fills the cached fields for the given state but leaves screen1 at its designer position
        /// (25,68), 240x268. The state's screen geometry is applied only when SetMode is called;
        /// OnLoad only redraws the frame and button.
        /// </summary>
        public Device(eScreenDeviceStates inScreenDeviceStates)
 	    {
            InitializeComponent();
            
            mScreenDeviceStates = inScreenDeviceStates;
            FindButtonLocation();
            FindButtonImage();
            FindDeviceState();

      	}
        
        /// <summary>
        /// Applies the frame image, control size and button for the state chosen in the constructor
        /// once the control loads.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            DoMode();
        }

        /// <summary>
        /// A value outside the table's range makes this indexer throw IndexOutOfRangeException.
        /// </summary>
        private ScreenDeviceStateParams CurrDeviceState
        {
            get { return kScreenDeviceStatesParams[(int)mScreenDeviceStates]; }
        }

        /// <summary>
        /// The Find* calls must run first because DoMode reads the fields they fill. screen1 must
        /// be moved and resized before DoMode because the control's new size is computed from
        /// screen1's Right and Bottom.
        /// </summary>
        public void SetMode(eScreenDeviceStates inScreenDeviceStates)
        {
            mScreenDeviceStates = inScreenDeviceStates; 
            FindButtonLocation();
            FindButtonImage();
            FindDeviceState();

            // ScreenSize is stored as a Point, so its X and Y are turned into a width and height
            // here.
            screen1.SetLocation(CurrDeviceState.ScreenLocation.X, CurrDeviceState.ScreenLocation.Y);
            Size workSize=new Size(CurrDeviceState.ScreenSize.X,CurrDeviceState.ScreenSize.Y);
            screen1.SetSize(workSize);
            DoMode();
            
        }
        public void InitControl(ConnectionMessageData inConnData)
        {
            screen1.InitControl(inConnData);
        }


        /// <summary>
        /// Reads the next state from the entry of the state being left, then applies it through
        /// SetMode. Asking for the state already in effect still reruns SetMode.
        /// </summary>
        public void SetSIP(bool inSIPEnabled)
        {
            if (inSIPEnabled)  // find new mode
            {
                // CurrDeviceState must be read before mScreenDeviceStates is overwritten, since
                // the table lookup depends on it.
                mScreenDeviceStates =CurrDeviceState.StateAfterTurnSIPOn;
            }
            else
            {
                mScreenDeviceStates = CurrDeviceState.StateAfterTurnSIPOff;
            }
            SetMode(mScreenDeviceStates);
        }
        /// <summary>
        /// Works like SetSIP, using the square successors of the current entry.
        /// </summary>
        public void SetSquare(bool inIsSquare)
        {
            if (inIsSquare)  // find new mode
            {
                mScreenDeviceStates = CurrDeviceState.StateAfterTurnSquareOn;
                
            }
            else
            {
                mScreenDeviceStates = CurrDeviceState.StateAfterTurnSquareOff;
            }
            SetMode(mScreenDeviceStates);
        }
        /// <summary>
        /// Portrait and Landscape select the current entry's orientation successor.
        /// </summary>
        public void SetOrientation(eOrientation inOrientation)
        {
            switch (inOrientation)
            {
                case eOrientation.Portrait:
                    mScreenDeviceStates = CurrDeviceState.StateAfterTurnPortOn;
                    break;
                case eOrientation.Landscape:
                     mScreenDeviceStates = CurrDeviceState.StateAfterTurnLandOn;
                    break;
            }
            // Any other orientation value leaves the state unchanged, but SetMode still reapplies
            // its layout.
            SetMode(mScreenDeviceStates);
        }
        /// <summary>
        /// Copies orientation, square and SIP flags from the entry so the getters and button1_Click
        /// need no table lookup.
        /// </summary>
        private void FindDeviceState()
        {
            mOrientation = CurrDeviceState.Orintation;
            mSquare = CurrDeviceState.IsSquare;
            mSIPEnabled = CurrDeviceState.SIPEnabled;

        }
        private void FindButtonLocation()
        {
            mButtonLocationX=CurrDeviceState.ButtonLocation.X;
            mButtonLocationY = CurrDeviceState.ButtonLocation.Y;
        }

        private void FindButtonImage()
        {
            mButtonImage = CurrDeviceState.ButtonImageName;
        }
        /// <summary>
        /// Loads the frame image named after the state and the button image named after
        /// mButtonImage, then places btnSip. Each state and button-image name must have a resource
        /// with the same name. A missing one returns null, and reading b.Width then throws.
        /// </summary>
        private void DoMode()
        {
            Image b = (Image)EmulatorShell.Properties.Resources.ResourceManager.GetObject(string.Format("{0}", mScreenDeviceStates.ToString()));
            // Traced on load with screen1 at its designer placement, (25,68) and 240x268:
            // Right+Left = 265+25 = 290 and Bottom+Left = 336+25 = 361. The control is therefore
            // at least 290x361, whatever the size of the frame image.
            BackgroundImage = b;
            // The control takes the size of the frame image, grown to hold a screen larger than it.
            Size = new Size(Math.Max(b.Width, screen1.Right + screen1.Left), Math.Max(b.Height, screen1.Bottom + screen1.Left));
           
            Image c = (Image)EmulatorShell.Properties.Resources.ResourceManager.GetObject(string.Format("{0}", mButtonImage.ToString()));
            btnSip.Image = c;
            // The flat, borderless, transparent style is set again on every mode change so the
            // button image blends into the frame.
            btnSip.FlatStyle = FlatStyle.Flat;
            btnSip.FlatAppearance.BorderSize = 0;
            btnSip.BackColor = Color.Transparent;

            btnSip.Location = new Point(mButtonLocationX, mButtonLocationY);
            

            
        }
        /// <summary>
        /// Clic on mSip button
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Toggles from the cached flag. A click in a with-SIP state asks for the entry's
            // SIP-off successor, and the reverse.
            SetSIP(!mSIPEnabled);
        }

        /// <summary>
        /// The screen shows the given control first, and then the current mode is applied again.
        /// </summary>
        public void SetActiveControl(Control inControl)
        {
            screen1.SetActiveControl(inControl);
            // The screen and the device are sized again for the control shown.
            SetMode(mScreenDeviceStates);
        }
        /// <summary>
        /// Only the screen's controls are cleared; the device keeps its state and size.
        /// </summary>
        public void ClearAllControls()
        {
            screen1.ClearAllControls();

        }

    }


}
