// Stand-in for Windows Media Player's WMPLib types, written from their caller (011 VideoAttachmentViewer).
// There is no media player here: a media item only carries its file name.
using System;

namespace WMPLib
{
	public interface IWMPMedia
	{
		string sourceURL { get; }
	}

	public interface IWMPSettings
	{
		bool autoStart { get; set; }
		void setMode(string bstrMode, bool varfMode);
	}

	public interface IWMPControls
	{
		void stop();
	}

	public enum WMPPlayState
	{
		wmppsUndefined = 0,
		wmppsStopped = 1,
		wmppsPaused = 2,
		wmppsPlaying = 3
	}
}
