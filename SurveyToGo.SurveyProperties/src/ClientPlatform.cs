/*
 * A control with one checkbox per client platform inside a group box, plus a Help link.
 * ClientTypes combines the checked boxes into eClientTypes flags when read and checks the boxes
 * from flags when set. A user's click raises PlatformChanged, but setting ClientTypes from code
 * does not, because mSetting suppresses the event. The Help link only raises HelpClicked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using SurveyToGo.Logic;

namespace SurveyToGo.SurveyProperties
{
	/// <summary>
	/// The client platforms a survey runs on, one checkbox per platform, and a help link.
	/// PlatformChanged is raised when the user checks or unchecks a platform.
	/// </summary>
	public class ClientPlatform : UserControl
	{
		/// <summary>
		/// kPlatforms and kPlatformNames are parallel: checkbox i shows name i and stands for flag
		/// i, so both arrays must keep the same length and order.
		/// </summary>
		private static readonly eClientTypes[] kPlatforms = new eClientTypes[]
		{
			eClientTypes.Web, eClientTypes.PC, eClientTypes.PDA, eClientTypes.MobileWeb, eClientTypes.SmartPhone, eClientTypes.Android
		};
		private static readonly string[] kPlatformNames = new string[]
		{
			"Web", "PC", "Pocket PC", "Mobile Web", "Smartphone", "Android"
		};

		public event EventHandler PlatformChanged;
		public event EventHandler HelpClicked;

		private CheckBox[] mChecks = new CheckBox[kPlatforms.Length];
		private bool mSetting;

		public ClientPlatform()
		{
			GroupBox box = new GroupBox();
			box.Text = "Client platforms";
			box.Dock = DockStyle.Fill;
			for (int i = 0; i < kPlatforms.Length; i++)
			{
				mChecks[i] = new CheckBox();
				mChecks[i].Text = kPlatformNames[i];
				// The boxes form a grid three wide: for i = 4, x = 8 + 1 * 100 = 108 and y = 18 +
				// 1 * 22 = 40.
				mChecks[i].Location = new Point(8 + (i % 3) * 100, 18 + (i / 3) * 22);
				mChecks[i].Size = new Size(96, 20);
				mChecks[i].CheckedChanged += new EventHandler(check_CheckedChanged);
				box.Controls.Add(mChecks[i]);
			}
			LinkLabel linkHelp = new LinkLabel();
			linkHelp.Text = "Help";
			linkHelp.AutoSize = true;
			linkHelp.Location = new Point(8, 64);
			linkHelp.LinkClicked += new LinkLabelLinkClickedEventHandler(linkHelp_LinkClicked);
			box.Controls.Add(linkHelp);
			Controls.Add(box);
			Size = new Size(316, 86);
		}

		public eClientTypes ClientTypes
		{
			get
			{
				// ORs the flags of the checked boxes; with none checked the result is None.
				eClientTypes types = eClientTypes.None;
				for (int i = 0; i < kPlatforms.Length; i++)
				{
					if (mChecks[i].Checked)
						types |= kPlatforms[i];
				}
				return types;
			}
			set
			{
				// While mSetting is true the change handler stays quiet; for example, setting Web
				// | PC checks two boxes without raising PlatformChanged, and flags outside
				// kPlatforms are ignored.
				mSetting = true;
				for (int i = 0; i < kPlatforms.Length; i++)
					mChecks[i].Checked = (value & kPlatforms[i]) != 0;
				mSetting = false;
			}
		}

		private void check_CheckedChanged(object sender, EventArgs e)
		{
			// Fires only for changes the user makes and only when a listener is attached.
			if (!mSetting && PlatformChanged != null)
				PlatformChanged(this, EventArgs.Empty);
		}

		private void linkHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (HelpClicked != null)
				HelpClicked(this, EventArgs.Empty);
		}
	}
}
