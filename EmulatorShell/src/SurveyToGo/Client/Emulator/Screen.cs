/*
 * Hosts the emulated device screen as a user control that shows one child control at a time, at a
 * stored location and size. Those stored values are applied when the control loads, and again
 * whenever SetLocation or SetSize is called. The constructor hooks SmallEdit's delegates so the
 * editor can ask this screen for its parent form, its stored size and a point in screen
 * coordinates. InitControl sets up the web service clients from the shell's connection data.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using SurveyToGo.WebServices;
using SurveyToGo.WebServices.Services.Clients;
using SurveyToGo.Pocket;
using SurveyToGo.ControlLib.Pocket;

namespace SurveyToGo.Client.Emulator
{
    internal partial class Screen : UserControl
    {
        #region start size & loc constants
        /// <summary>
        /// Default size and offset for the parameterless constructor: 240x268, placed at (25,68).
        /// </summary>
        const int kStartSizeX = 240;
        const int kStartSizeY = 268;
        const int kStartLocationX = 25;
        const int kStartLocationY = 68;
        #endregion

        #region components
        private IContainer components;
        #endregion

        #region member variables
        /// <summary>
        /// The wanted position and size are kept apart from Location and Size, so DoLocation and
        /// DoSize can apply them again later.
        /// </summary>
        private int mLocationX;
        private int mLocationY;
        private Size mSize = new Size();
        #endregion

        #region Construction
        public Screen(System.Drawing.Size inSize, int inLocationX, int inLocationY)
        {
            InitializeComponent();

            mSize = inSize;
            mLocationX = inLocationX;
            mLocationY = inLocationY;
            // SmallEdit's events are static, so every Screen that is constructed adds its own
            // handlers to them.
            SmallEdit.GetEmulatorLocation += new SmallEdit.GetEmulatorLocationDelegate(SmallEdit_GetEmulatorLocation);
            SmallEdit.GetEmulatorSize += new SmallEdit.GetEmulatorSizeDelegate(SmallEdit_GetEmulatorSize);
            SmallEdit.GetEmulatorForm += new SmallEdit.GetEmulatorFormDelegate(SmallEdit_GetEmulatorForm);
        }

        private Form SmallEdit_GetEmulatorForm()
        {
            return this.ParentForm;
        }

        private System.Drawing.Size SmallEdit_GetEmulatorSize()
        {
            return mSize;
        }

        private Point SmallEdit_GetEmulatorLocation()
        {
            // Returns the screen coordinates of the point (20,20) inside this control. For
            // example, if the control's top left corner is at (300,100) on screen, the result is
            // (320,120).
            return PointToScreen(new Point(20,20));
        }

        public Screen() : this(new System.Drawing.Size(kStartSizeX, kStartSizeY), kStartLocationX, kStartLocationY)
        {
        }
        #endregion

        #region Public methods
        /// <param name="inConnData">CE connection message retrieved from shell so that we can init web service interface</param>
        public void InitControl(ConnectionMessageData inConnData)
        {
            InitWSProps(inConnData);
        }
        #endregion

        #region Events
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Runs after InitializeComponent has set the size to 180x197, so the stored location
            // and size replace it.
            DoLocation();
            DoSize();
        }
        #endregion

        #region Private helper methods
        /// <summary>
        /// initializes web service properties used to access server
        /// </summary>
        /// <param name="inConnData">connection message retied from shell emulator</param>
        protected void InitWSProps(ConnectionMessageData inConnData)
        {
            LocalSettings kSettings = new LocalSettings(inConnData);

            // BaseInit receives the settings before Init is called, and UserID is set last, all
            // from the same connection data.
            Clients.BaseInit(new StaticKeeper(), kSettings);

            Clients.Init(
                new UserInfo(inConnData.Organization, inConnData.UserName, inConnData.Password, string.Empty),
                eAuthClientType.GSak,
                SurveyToGo.Pocket.GenInfo.DeviceID,
                string.Empty);

            Clients.UserID = inConnData.UserId;

        }

        private void DoLocation()
        {
            Location = new Point(mLocationX, mLocationY);
        }

        /// <summary>
        /// The device's screen size, grown to the least size of the control it shows (the PC
        /// question form asks for 640x480), so that the whole form, footer included, is shown.
        /// </summary>
        private void DoSize()
        {
            // Size restarts from the stored size on each call, and each child's minimum can only
            // enlarge it. A stored 240x268 with a child minimum of 640x480 gives 640x480; with a
            // minimum of 0x0 it stays 240x268.
            Size = mSize;
            foreach (Control shown in Controls)
            {
                Size = new Size(Math.Max(Width, shown.MinimumSize.Width), Math.Max(Height, shown.MinimumSize.Height));
            }
        }
        #endregion

        #region Emulated container methods
        public void SetActiveControl(Control inControl)
        {
            // Clearing first leaves only the given control on screen; the removed controls are not
            // disposed here.
            Controls.Clear();
            // Size is not recomputed here, because DoSize runs only on load or through SetSize.
            Controls.Add(inControl);
        }

        public void ClearAllControls()
        {
            Controls.Clear();
        }
        #endregion

        #region public methods
        public void SetLocation(int inLocationX, int inLocationY)
        {
            if (mLocationX != inLocationX)
            {
                mLocationX = inLocationX;
            }
            if (mLocationY != inLocationY)
            {
                mLocationY = inLocationY;
            }
            // Applied even when neither coordinate changed.
            DoLocation();
        }

        public void SetSize(Size inSize)
        {
            if (mSize != inSize)
            {
                mSize = inSize;
            }
            // Also reapplies the current children's minimum sizes, even when the stored size did
            // not change.
            DoSize();
        }
        #endregion
    }


}
