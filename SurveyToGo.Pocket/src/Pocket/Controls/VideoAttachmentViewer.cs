/*
 * Shows a video attachment inside an embedded Windows Media Player ActiveX control. Load gives the
 * file to the player and saves the player's size at that moment. The play-state handler switches
 * the player to full screen once the new state is 3. FitToScreen then resizes the player either to
 * this control's area or back to the saved size. Unload detaches the handlers and closes the
 * player, so Load is expected to run before FitToScreen or Unload.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using WMPLib;

namespace SurveyToGo.Pocket.Controls
{
    public class VideoAttachmentViewer : BaseAttachmentViewer
    {
        /// <summary>
        /// Media item built from the file in Load and made the player's current media.
        /// </summary>
        private IWMPMedia   mMedia;
        /// <summary>
        /// Player size captured in Load before any fitting; FitToScreen(false) restores it.
        /// </summary>
        private Size        mWinSize;
        private System.ComponentModel.IContainer components;
        private AxWMPLib.AxWindowsMediaPlayer axWindowsMediaPlayer1;

        public VideoAttachmentViewer(bool inAutoStart) : base(inAutoStart)
        {
            InitializeComponent();
        }

        public override void Load(string inFileName)
        {
            // Set before currentMedia is assigned below, since assigning the media is the step
            // that may start playback.
            axWindowsMediaPlayer1.settings.autoStart = mAutoStart;
            mMedia = axWindowsMediaPlayer1.newMedia(inFileName);

            // Looping is turned off so playback ends with the file instead of repeating.
            axWindowsMediaPlayer1.settings.setMode("loop", false);
            axWindowsMediaPlayer1.currentMedia = mMedia;
            mWinSize    = axWindowsMediaPlayer1.Size;

            axWindowsMediaPlayer1.stretchToFit = true;
        }

        private void axWindowsMediaPlayer1_PlayStateChange(object sender, AxWMPLib._WMPOCXEvents_PlayStateChangeEvent e)
        {
            if (Convert.ToInt32(e.newState) == 3) // Full Screen if play state started
            {
                axWindowsMediaPlayer1.fullScreen    = true;
            }
        }

        private void axWindowsMediaPlayer1_PositionChange(object sender, AxWMPLib._WMPOCXEvents_PositionChangeEvent e)
        {
        }

        public override void Stop()
        {
            if (axWindowsMediaPlayer1 != null && axWindowsMediaPlayer1.Ctlcontrols != null)
            {
                axWindowsMediaPlayer1.Ctlcontrols.stop();
            }
        }

        public override bool    SupportFitToScreen
        {
            get { return true; }
        }

        public override void Unload()
        {
            axWindowsMediaPlayer1.PositionChange    -= new AxWMPLib._WMPOCXEvents_PositionChangeEventHandler(axWindowsMediaPlayer1_PositionChange);
            axWindowsMediaPlayer1.PlayStateChange   -= new AxWMPLib._WMPOCXEvents_PlayStateChangeEventHandler(axWindowsMediaPlayer1_PlayStateChange);

            // Both handlers are detached first, then close releases the player's current media.
            axWindowsMediaPlayer1.close();
        }

        /// <summary>
        /// Location goes back to the top-left first. In fitted mode the player takes this control's
        /// full Width and Height and is anchored to all four edges, so it follows later resizes.
        /// Otherwise it returns to the size saved in Load and is anchored top-left.
        /// </summary>
        public override void FitToScreen(bool inFitToScreen)
        {
            axWindowsMediaPlayer1.Location  = new Point(0, 0);

            if (inFitToScreen)
            {
                axWindowsMediaPlayer1.Size      = new Size(this.Width, this.Height);
            }
            else
            {
                axWindowsMediaPlayer1.Size      = this.mWinSize;
            }

            axWindowsMediaPlayer1.Anchor    = inFitToScreen ? (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right) : (AnchorStyles.Top | AnchorStyles.Left);

            // Images/Videos should be resized to fit into question space.
            // do this only for non full screen.
            if (!inFitToScreen && this.RightToLeft == RightToLeft.Yes)
            {
                // In right-to-left layout the unfitted player is pushed to the right edge and
                // anchored there. For example, a 315-wide player in a 400-wide viewer gets Left =
                // 85.
                axWindowsMediaPlayer1.Left  = this.Width - axWindowsMediaPlayer1.Width;
                axWindowsMediaPlayer1.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VideoAttachmentViewer));
            this.axWindowsMediaPlayer1 = new AxWMPLib.AxWindowsMediaPlayer();
            ((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaPlayer1)).BeginInit();
            this.SuspendLayout();

            //axWindowsMediaPlayer1
            this.axWindowsMediaPlayer1.Enabled      = true;
            this.axWindowsMediaPlayer1.Location = new System.Drawing.Point(0, 0);
            this.axWindowsMediaPlayer1.Name = "axWindowsMediaPlayer1";
            this.axWindowsMediaPlayer1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWindowsMediaPlayer1.OcxState")));
            this.axWindowsMediaPlayer1.Size = new System.Drawing.Size(315, 300);
            this.axWindowsMediaPlayer1.TabIndex = 0;
            this.axWindowsMediaPlayer1.PlayStateChange += new AxWMPLib._WMPOCXEvents_PlayStateChangeEventHandler(this.axWindowsMediaPlayer1_PlayStateChange);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.axWindowsMediaPlayer1);
            this.Name = "VideoAttachmentViewer";
            ((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaPlayer1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
