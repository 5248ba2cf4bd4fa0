// Stand-in for Windows Media Player's ActiveX wrapper (AxWMPLib), written from its caller
// (011 VideoAttachmentViewer). There is no player to host: the control keeps the current media,
// the settings and the play state, raises PlayStateChange when the state changes, and draws nothing.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using WMPLib;

namespace AxWMPLib
{
	/// <summary>
	/// Only records media, settings and play state. Setting currentMedia jumps straight to Playing
	/// (with autoStart) or Stopped, without the intermediate states Windows Media Player reports on
	/// the way. PositionChange is never raised, setMode values and OcxState change nothing, and
	/// BeginInit and EndInit do nothing.
	/// </summary>
	public class _WMPOCXEvents_PlayStateChangeEvent
	{
		public int newState;

		public _WMPOCXEvents_PlayStateChangeEvent(int newState)
		{
			this.newState = newState;
		}
	}

	public class _WMPOCXEvents_PositionChangeEvent
	{
		public double oldPosition;
		public double newPosition;

		public _WMPOCXEvents_PositionChangeEvent(double oldPosition, double newPosition)
		{
			this.oldPosition = oldPosition;
			this.newPosition = newPosition;
		}
	}

	public delegate void _WMPOCXEvents_PlayStateChangeEventHandler(object sender, _WMPOCXEvents_PlayStateChangeEvent e);
	public delegate void _WMPOCXEvents_PositionChangeEventHandler(object sender, _WMPOCXEvents_PositionChangeEvent e);

	public class AxWindowsMediaPlayer : Control, ISupportInitialize
	{
		private class Media : IWMPMedia
		{
			private readonly string mURL;

			public Media(string inURL)
			{
				mURL = inURL;
			}

			public string sourceURL
			{
				get { return mURL; }
			}
		}

		private class Settings : IWMPSettings
		{
			private readonly Dictionary<string, bool> mModes = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);

			public bool autoStart { get; set; } = true;

			public void setMode(string bstrMode, bool varfMode)
			{
				mModes[bstrMode] = varfMode;
			}
		}

		private class Controls : IWMPControls
		{
			private readonly AxWindowsMediaPlayer mOwner;

			public Controls(AxWindowsMediaPlayer inOwner)
			{
				mOwner = inOwner;
			}

			public void stop()
			{
				mOwner.SetPlayState(WMPPlayState.wmppsStopped);
			}
		}

		private readonly Settings mSettings = new Settings();
		private readonly Controls mControls;
		private IWMPMedia mCurrentMedia;
		private WMPPlayState mPlayState = WMPPlayState.wmppsUndefined;

		public event _WMPOCXEvents_PlayStateChangeEventHandler PlayStateChange;
		public event _WMPOCXEvents_PositionChangeEventHandler PositionChange;

		public AxWindowsMediaPlayer()
		{
			mControls = new Controls(this);
		}

		public AxHost.State OcxState { get; set; }

		public IWMPSettings settings
		{
			get { return mSettings; }
		}

		public IWMPControls Ctlcontrols
		{
			get { return mControls; }
		}

		public bool stretchToFit { get; set; }

		public bool fullScreen { get; set; }

		public WMPPlayState playState
		{
			get { return mPlayState; }
		}

		public IWMPMedia newMedia(string bstrURL)
		{
			return new Media(bstrURL);
		}

		/// <summary>
		/// Setting the media starts it when autoStart is on (nothing is heard or seen here).
		/// </summary>
		public IWMPMedia currentMedia
		{
			get { return mCurrentMedia; }
			set
			{
				mCurrentMedia = value;
				SetPlayState((value != null && mSettings.autoStart) ? WMPPlayState.wmppsPlaying : WMPPlayState.wmppsStopped);
			}
		}

		public void close()
		{
			SetPlayState(WMPPlayState.wmppsStopped);
			mCurrentMedia = null;
		}

		private void SetPlayState(WMPPlayState inState)
		{
			if (mPlayState != inState)
			{
				mPlayState = inState;
				if (PlayStateChange != null)
				{
					PlayStateChange(this, new _WMPOCXEvents_PlayStateChangeEvent((int)inState));
				}
			}
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}
