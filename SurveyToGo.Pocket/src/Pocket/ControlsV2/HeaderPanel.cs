/*
 * A header strip clamped to 43 pixels high, drawn on a gradient panel. It holds a left logo,
 * welcome and user-name labels, a clock, an optional right logo, a reset button and a
 * minimize/maximize/close control box. The owner configures it through the visibility properties
 * and Set methods, and learns of button presses through the four public events. Mouse and
 * double-click events on the labels, logos and background are re-raised as this control's own
 * events, so the whole header acts as one surface. Label text goes through DlgUtil.UpdateLabel,
 * which marshals the change onto the control's thread, and a one-second timer keeps the clock
 * current.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SurveyToGo.ControlLib.Pocket;

namespace SurveyToGo.Pocket.ControlsV2
{
    public class HeaderPanel : UserControl
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Enabled with a 1000 ms interval; each tick rewrites lblTime with the current short time.
        /// </summary>
        private System.Windows.Forms.Timer displaytimer;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.Label lblWelcome;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.PictureBox picHeaderLogo;
        private SurveyToGo.ControlLib.Pocket.LorbenixButton btnClose;
        private SurveyToGo.ControlLib.Pocket.LorbenixButton btnMinimize;
        private System.Windows.Forms.ImageList imageList1;
        private SurveyToGo.ControlLib.Pocket.LorbenixButton btnMaximize;
        private SurveyToGo.ControlLib.Pocket.GradientPanel pBackgroundPanel;
        private System.Windows.Forms.Panel pControlBox;
        private System.Windows.Forms.PictureBox picRightLogo;
        private SurveyToGo.ControlLib.Pocket.LorbenixButton btnReset;

        /// <summary>
        /// All four events are raised with a null sender and EventArgs.Empty, so handlers cannot
        /// tell the source from the sender argument.
        /// </summary>
        public event EventHandler CloseButtonClick;
        public event EventHandler MinimizeButtonClick;
        public event EventHandler MaximizeButtonClick;
        public event EventHandler ResetButtonClick;

        public HeaderPanel()
        {
            InitializeComponent();
            // Fills the clock right away, so it shows real time before the first timer tick a
            // second later.
            DlgUtil.UpdateLabel(this, lblTime, DateTime.Now.ToShortTimeString());
        }

        [Browsable(false)]
        public bool LogoImageVisible
        {
            get 
            { 
                return picHeaderLogo.Visible; 
            }
            set 
            {
                // The welcome label moves to x = 162 to clear the left logo, or to x = 5 when the
                // logo is hidden. lblUserName is only repositioned when SetWelcomeMessage or
                // SetUserName runs.
                if (value)
                {
                    lblWelcome.Left = 162;
                }
                else
                {
                    lblWelcome.Left = 5;
                }
                picHeaderLogo.Visible = value;
            }
        }

        /// <summary>
        /// Gets and sets the visibility of the close button.
        /// </summary>
        public bool CloseButtonBox
        {
            get { return btnClose.Visible; }
            set { btnClose.Visible = value; }
        }

        /// <summary>
        /// Gets and sets the visibility of the maximize button.
        /// </summary>
        public bool MaximizeButton
        {
            get { return btnMaximize.Visible; }
            set { btnMaximize.Visible = value; }
        }

        /// <summary>
        /// Gets and sets the visibility of the minimize button.
        /// </summary>
        public bool MinimizeButton
        {
            get { return btnMinimize.Visible; }
            set { btnMinimize.Visible = value; }
        }

        /// <summary>
        /// Gets and sets the visiblity of the menu box panel.
        /// </summary>
        public bool ControlBoxVisible
        {
            // Hiding this panel also hides the minimize, maximize and close buttons it contains.
            // Its value is also read by SetRightLogoImage.
            get { return pControlBox.Visible; }
            set { pControlBox.Visible = value; }
        }

        /// <summary>
        /// Gets and sets the visibility of the clock.
        /// </summary>
        public bool ClockVisible
        {
            // SetRightLogoImage reads this, so set clock and control-box visibility before setting
            // the right logo.
            get { return lblTime.Visible; }
            set { lblTime.Visible = value; }
        }

        /// <summary>
        /// Gets and sets the visiblity of the reset button.
        /// </summary>
        public bool ResetButtonVisible
        {
            get 
            { return btnReset.Visible;
            }
            set 
            {
                btnReset.Visible = value; 
            }
        }

        /// <summary>
        /// Used to update the text of the reset button from an external component.
        /// </summary>
        /// <param name="inText">The text that the reset button shows.</param>
        public void SetResetButtonText(String inText)
        {
            btnReset.Text = inText;
        }

        /// <summary>
        /// Sets the left logo image.
        /// </summary>
        /// <param name="inImage">The image to be updated. 
        /// null can be used to remove the logo image.</param>
        public void SetLeftLogoImage(Image inImage)
        {
            // When the flag is set, the caller's image is used and the logo's visibility follows
            // it, with null hiding the logo. Otherwise inImage is ignored and the built-in
            // resource logo is put back, leaving Visible as it was.
            if (GenInfo.NoSTGBrand)
            {
                this.picHeaderLogo.Image = inImage;

                if (inImage != null)
                {
                   this.picHeaderLogo.Visible = true;
                }
                else
                {
                    this.picHeaderLogo.Visible = false;
                }
            }
            else
            {
                picHeaderLogo.Image = global::SurveyToGo.Pocket.Properties.Resources.picHeaderLogo_Image;
            }
        }

        /// <summary>
        /// Sets the right logo image. The image is shown only when
        /// the clock and the control box are hidden.
        /// </summary>
        /// <param name="inImage">The image to show.</param>
        public void SetRightLogoImage(Image inImage)
        {
            // The right logo is shown only when both the clock and the control box are hidden and
            // an image is given. In every other case the image is cleared, while Visible is left
            // unchanged.
            if (!this.ClockVisible && !this.ControlBoxVisible && (inImage != null))
            {
                picRightLogo.Image = inImage;
                picRightLogo.Visible = true;
            }
            else
            {
                picRightLogo.Image = null;
            }
        }

        /// <summary>
        /// Sets the gradient color of the header panel.
        /// </summary>
        /// <param name="inDefaultColor">The default color to use when gradients are not specified.</param>
        /// <param name="inStartColor">The color at the top of the gradient.</param>
        /// <param name="inEndColor">The color at the bottom of the gradient.</param>
        public void SetHeaderColor(Color inDefaultColor, Color inStartColor, Color inEndColor)
        {
            // A gradient needs both start and end colors non-empty. For example, a Blue start with
            // an Empty end falls through to the default color, which is used for both ends. If the
            // default is Empty too, the built-in background image is restored. Both color branches
            // clear the background image.
            if (inStartColor != Color.Empty && inEndColor != Color.Empty)
            {
                pBackgroundPanel.StartColor = inStartColor;
                pBackgroundPanel.EndColor = inEndColor;
                pBackgroundPanel.BackgroundImage = null;
            }
            else
            {
                if (inDefaultColor != Color.Empty)
                {
                    pBackgroundPanel.StartColor = pBackgroundPanel.EndColor = inDefaultColor;
                    pBackgroundPanel.BackgroundImage = null;
                }
                else
                {
                    pBackgroundPanel.BackgroundImage = global::SurveyToGo.Pocket.Properties.Resources.pBackgroundPanel_BackgroundImage;
                }
            }
        }

        /// <summary>
        /// Sets the welcome message.
        /// </summary>
        /// <param name="inMessage">The message to use</param>
        public void SetWelcomeMessage(String inMessage)
        {
            DlgUtil.UpdateLabel(this, lblWelcome, inMessage);
            // The welcome text may change width, so the user name is moved to follow it.
            this.ReArrangeLabels();
        }

        /// <summary>
        /// Sets the user name.
        /// </summary>
        /// <param name="inUserName">The name to use</param>
        public void SetUserName(String inUserName)
        {
            DlgUtil.UpdateLabel(this, lblUserName, inUserName);
            this.ReArrangeLabels();
        }

        /// <summary>
        /// Index 1 selects the image keyed "Maximize" in imageList1 and index 3 the one keyed
        /// "Restore".
        /// </summary>
        public void ShowMaximizeButtonGif()
        {
            this.btnMaximize.ImageIndex = 1;
        }

        public void ShowRestoreButtonGif()
        {
            this.btnMaximize.ImageIndex = 3;
        }

        // update the time.
        private void displaytimer_Tick(object sender, EventArgs e)
        {
            DlgUtil.UpdateLabel(this, this.lblTime, DateTime.Now.ToShortTimeString());
        }

        // make sure the labels arent overlapping.
        private void ReArrangeLabels()
        {
            // Places the user name 6 pixels past the welcome label's right edge. For example, a
            // welcome label at Left 162 with width 100 puts the user name at 268.
            this.lblUserName.Left = this.lblWelcome.Right + 6;
        }

        // call the close button event.
        private void btnClose_Click(object sender, EventArgs e)
        {
            if (CloseButtonClick != null)
            {
                CloseButtonClick(null, EventArgs.Empty);
            }
        }

        // call the maximize button event.
        private void btnMaximize_Click(object sender, EventArgs e)
        {
            if (MaximizeButtonClick != null)
            {
                MaximizeButtonClick(null, EventArgs.Empty);
            }
        }

        // call the minimize button event.
        private void btnMinimize_Click(object sender, EventArgs e)
        {
            if (MinimizeButtonClick != null)
            {
                MinimizeButtonClick(null, EventArgs.Empty);
            }
        }

        // move the child event to the parent.
        private void child_DoubleClick(object sender, EventArgs e)
        {
            // These forwarders are wired to the labels, both logos and the background panel in
            // InitializeComponent, so double-clicks and drags on them surface as the header's own
            // events. The window buttons and the reset button are not wired this way.
            this.OnDoubleClick(e);
        }

        private void child_MouseDown(object sender, MouseEventArgs e)
        {
            this.OnMouseDown(e);
        }

        private void child_MouseMove(object sender, MouseEventArgs e)
        {
            this.OnMouseMove(e);
        }

        private void child_MouseUp(object sender, MouseEventArgs e)
        {
            this.OnMouseUp(e);
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            if (ResetButtonClick != null)
            {
                ResetButtonClick(null, EventArgs.Empty);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposing components also disposes the timer and image list, which were both created
            // with that container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Labels, logos and the reset button are added to pBackgroundPanel, and the three window
        /// buttons to pControlBox inside it. The clock timer starts here because Enabled is set to
        /// true.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HeaderPanel));
            this.displaytimer = new System.Windows.Forms.Timer(this.components);
            this.lblUserName = new System.Windows.Forms.Label();
            this.lblWelcome = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.picHeaderLogo = new System.Windows.Forms.PictureBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.pBackgroundPanel = new SurveyToGo.ControlLib.Pocket.GradientPanel();
            this.btnReset = new SurveyToGo.ControlLib.Pocket.LorbenixButton();
            this.pControlBox = new System.Windows.Forms.Panel();
            this.btnMinimize = new SurveyToGo.ControlLib.Pocket.LorbenixButton();
            this.btnMaximize = new SurveyToGo.ControlLib.Pocket.LorbenixButton();
            this.btnClose = new SurveyToGo.ControlLib.Pocket.LorbenixButton();
            this.picRightLogo = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picHeaderLogo)).BeginInit();
            this.pBackgroundPanel.SuspendLayout();
            this.pControlBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picRightLogo)).BeginInit();
            this.SuspendLayout();

            //displaytimer
            this.displaytimer.Enabled = true;
            this.displaytimer.Interval = 1000;
            this.displaytimer.Tick += new System.EventHandler(this.displaytimer_Tick);

            //lblUserName
            resources.ApplyResources(this.lblUserName, "lblUserName");
            this.lblUserName.BackColor = System.Drawing.Color.Transparent;
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.DoubleClick += new System.EventHandler(this.child_DoubleClick);
            this.lblUserName.MouseMove += new System.Windows.Forms.MouseEventHandler(this.child_MouseMove);
            this.lblUserName.MouseDown += new System.Windows.Forms.MouseEventHandler(this.child_MouseDown);
            this.lblUserName.MouseUp += new System.Windows.Forms.MouseEventHandler(this.child_MouseUp);

            //lblWelcome
            resources.ApplyResources(this.lblWelcome, "lblWelcome");
            this.lblWelcome.BackColor = System.Drawing.Color.Transparent;
            this.lblWelcome.Name = "lblWelcome";
            this.lblWelcome.DoubleClick += new System.EventHandler(this.child_DoubleClick);
            this.lblWelcome.MouseMove += new System.Windows.Forms.MouseEventHandler(this.child_MouseMove);
            this.lblWelcome.MouseDown += new System.Windows.Forms.MouseEventHandler(this.child_MouseDown);
            this.lblWelcome.MouseUp += new System.Windows.Forms.MouseEventHandler(this.child_MouseUp);

            //lblTime
            resources.ApplyResources(this.lblTime, "lblTime");
            this.lblTime.BackColor = System.Drawing.Color.Transparent;
            this.lblTime.ForeColor = System.Drawing.Color.White;
            this.lblTime.Name = "lblTime";
            this.lblTime.DoubleClick += new System.EventHandler(this.child_DoubleClick);
            this.lblTime.MouseMove += new System.Windows.Forms.MouseEventHandler(this.child_MouseMove);
            this.lblTime.MouseDown += new System.Windows.Forms.MouseEventHandler(this.child_MouseDown);
            this.lblTime.MouseUp += new System.Windows.Forms.MouseEventHandler(this.child_MouseUp);

            //picHeaderLogo
            this.picHeaderLogo.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.picHeaderLogo, "picHeaderLogo");
            this.picHeaderLogo.Image = global::SurveyToGo.Pocket.Properties.Resources.picHeaderLogo_Image;
            this.picHeaderLogo.Name = "picHeaderLogo";
            this.picHeaderLogo.TabStop = false;
            this.picHeaderLogo.DoubleClick += new System.EventHandler(this.child_DoubleClick);
            this.picHeaderLogo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.child_MouseMove);
            this.picHeaderLogo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.child_MouseDown);
            this.picHeaderLogo.MouseUp += new System.Windows.Forms.MouseEventHandler(this.child_MouseUp);

            //imageList1
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Maximize");
            this.imageList1.Images.SetKeyName(1, "Maximize");
            this.imageList1.Images.SetKeyName(2, "Minimize");
            this.imageList1.Images.SetKeyName(3, "Restore");

            //pBackgroundPanel
            this.pBackgroundPanel.BackgroundImage = global::SurveyToGo.Pocket.Properties.Resources.pBackgroundPanel_BackgroundImage;
            this.pBackgroundPanel.Controls.Add(this.btnReset);
            this.pBackgroundPanel.Controls.Add(this.pControlBox);
            this.pBackgroundPanel.Controls.Add(this.lblUserName);
            this.pBackgroundPanel.Controls.Add(this.lblWelcome);
            this.pBackgroundPanel.Controls.Add(this.lblTime);
            this.pBackgroundPanel.Controls.Add(this.picHeaderLogo);
            this.pBackgroundPanel.Controls.Add(this.picRightLogo);
            this.pBackgroundPanel.Curvature = 8;
            resources.ApplyResources(this.pBackgroundPanel, "pBackgroundPanel");
            this.pBackgroundPanel.EndColor = System.Drawing.Color.White;
            this.pBackgroundPanel.Name = "pBackgroundPanel";
            this.pBackgroundPanel.StartColor = System.Drawing.Color.White;
            this.pBackgroundPanel.DoubleClick += new System.EventHandler(this.child_DoubleClick);
            this.pBackgroundPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.child_MouseMove);
            this.pBackgroundPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.child_MouseDown);
            this.pBackgroundPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.child_MouseUp);

            //btnReset
            resources.ApplyResources(this.btnReset, "btnReset");
            this.btnReset.BackColor = System.Drawing.Color.DarkRed;
            this.btnReset.Checked = false;
            this.btnReset.CornerRadius = 15;
            this.btnReset.ForeColor = System.Drawing.Color.White;
            this.btnReset.Name = "btnReset";
            this.btnReset.RoundCorners = (SurveyToGo.ControlLib.Pocket.Corners.BottomLeft | SurveyToGo.ControlLib.Pocket.Corners.BottomRight);
            this.btnReset.TabStop = false;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);

            //pControlBox
            resources.ApplyResources(this.pControlBox, "pControlBox");
            this.pControlBox.BackColor = System.Drawing.Color.Transparent;
            this.pControlBox.Controls.Add(this.btnMinimize);
            this.pControlBox.Controls.Add(this.btnMaximize);
            this.pControlBox.Controls.Add(this.btnClose);
            this.pControlBox.Name = "pControlBox";

            //btnMinimize
            this.btnMinimize.BackColor = System.Drawing.Color.SteelBlue;
            this.btnMinimize.Checked = false;
            this.btnMinimize.CornerRadius = 15;
            resources.ApplyResources(this.btnMinimize, "btnMinimize");
            this.btnMinimize.ForeColor = System.Drawing.Color.White;
            this.btnMinimize.ImageIndex = 2;
            this.btnMinimize.ImageList = this.imageList1;
            this.btnMinimize.Name = "btnMinimize";
            this.btnMinimize.RoundCorners = SurveyToGo.ControlLib.Pocket.Corners.BottomLeft;
            this.btnMinimize.TabStop = false;
            this.btnMinimize.Click += new System.EventHandler(this.btnMinimize_Click);

            //btnMaximize
            this.btnMaximize.BackColor = System.Drawing.Color.SteelBlue;
            this.btnMaximize.Checked = false;
            this.btnMaximize.CornerRadius = 10;
            this.btnMaximize.ForeColor = System.Drawing.Color.White;
            this.btnMaximize.ImageIndex = 1;
            this.btnMaximize.ImageList = this.imageList1;
            resources.ApplyResources(this.btnMaximize, "btnMaximize");
            this.btnMaximize.Name = "btnMaximize";
            this.btnMaximize.TabStop = false;
            this.btnMaximize.Click += new System.EventHandler(this.btnMaximize_Click);

            //btnClose
            this.btnClose.BackColor = System.Drawing.Color.DarkRed;
            this.btnClose.Checked = false;
            this.btnClose.CornerRadius = 15;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.ForeColor = System.Drawing.Color.White;
            this.btnClose.ImageIndex = 0;
            this.btnClose.ImageList = this.imageList1;
            this.btnClose.Name = "btnClose";
            this.btnClose.RoundCorners = SurveyToGo.ControlLib.Pocket.Corners.BottomRight;
            this.btnClose.TabStop = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);

            //picRightLogo
            resources.ApplyResources(this.picRightLogo, "picRightLogo");
            this.picRightLogo.BackColor = System.Drawing.Color.Transparent;
            this.picRightLogo.Name = "picRightLogo";
            this.picRightLogo.TabStop = false;
            this.picRightLogo.DoubleClick += new System.EventHandler(this.child_DoubleClick);
            this.picRightLogo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.child_MouseMove);
            this.picRightLogo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.child_MouseDown);
            this.picRightLogo.MouseUp += new System.Windows.Forms.MouseEventHandler(this.child_MouseUp);

            //HeaderPanel
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pBackgroundPanel);
            this.DoubleBuffered = true;
            this.MaximumSize = new System.Drawing.Size(5000, 43);
            this.MinimumSize = new System.Drawing.Size(0, 43);
            this.Name = "HeaderPanel";
            ((System.ComponentModel.ISupportInitialize)(this.picHeaderLogo)).EndInit();
            this.pBackgroundPanel.ResumeLayout(false);
            this.pBackgroundPanel.PerformLayout();
            this.pControlBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picRightLogo)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
