/*
 * Hosts a Windows Media Player ActiveX control that plays one attachment file inside this user
 * control. The constructor builds the player through the designer code. Load then initializes the
 * player, applies the auto-start flag with looping off, opens the file as the current media and
 * stretches the player over the whole control. Stop halts playback and Unload closes the player,
 * each only while the player exists.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WMPLib;

namespace SurveyToGo.Pocket.Controls
{
	public class VideoAttachmentViewer : BaseAttachmentViewer
	{
		private IWMPMedia mMedia;
		private IContainer components = null;
		private AxWMPLib.AxWindowsMediaPlayer axWindowsMediaPlayer1;

		public VideoAttachmentViewer(bool inAutoStart) : base(inAutoStart)
		{
			mAutoStart = inAutoStart;
			InitializeComponent();	
		}

		public override void Load(string inFileName)
		{
			// The BeginInit/EndInit pair completes the ActiveX control's initialization before its
			// settings and media are used below.
			axWindowsMediaPlayer1.BeginInit();      
			axWindowsMediaPlayer1.EndInit();

			axWindowsMediaPlayer1.settings.autoStart = mAutoStart;
			axWindowsMediaPlayer1.settings.setMode("loop", false);
			mMedia = axWindowsMediaPlayer1.newMedia(inFileName);
			axWindowsMediaPlayer1.currentMedia = mMedia;

			axWindowsMediaPlayer1.Location = new Point(0,0);
			axWindowsMediaPlayer1.Size = new System.Drawing.Size(this.Width, this.Height);
			axWindowsMediaPlayer1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right | AnchorStyles.Left | AnchorStyles.Top;
		}


		public override void Stop()
		{
			if (axWindowsMediaPlayer1 != null &&
				axWindowsMediaPlayer1.Ctlcontrols != null)
			{
				axWindowsMediaPlayer1.Ctlcontrols.stop();
			}
		}

		public override void Unload()
		{
			if (axWindowsMediaPlayer1 != null)
			{
				axWindowsMediaPlayer1.close();
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.axWindowsMediaPlayer1 = new AxWMPLib.AxWindowsMediaPlayer();
			this.SuspendLayout();
			// 
			// axWindowsMediaPlayer1
			// 
			this.axWindowsMediaPlayer1.Location = new System.Drawing.Point(3, 3);
			this.axWindowsMediaPlayer1.Name = "axWindowsMediaPlayer1";
			this.axWindowsMediaPlayer1.Size = new System.Drawing.Size(157, 155);
			this.axWindowsMediaPlayer1.TabIndex = 0;
			this.axWindowsMediaPlayer1.Text = "axWindowsMediaPlayer1";
			// 
			// VideoAttachmentViewer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.axWindowsMediaPlayer1);
			this.Name = "VideoAttachmentViewer";
			this.Size = new System.Drawing.Size(163, 161);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
