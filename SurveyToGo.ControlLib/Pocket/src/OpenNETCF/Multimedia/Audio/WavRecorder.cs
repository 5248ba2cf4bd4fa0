/*
 * Declares the bit-flag audio formats, the delegate signatures for wave open, close, done and
 * finished notifications, and a two-value chunk kind. Each format is its own bit, so several
 * formats can combine in one value.
 */
using System;
using System.Windows.Forms;

namespace OpenNETCF.Multimedia.Audio
{
	[Flags]
	public enum SoundFormats
	{
		InvalidFormat = 0,
		Mono8bit11kHz = 1,
		Stereo8bit11kHz = 2,
		Mono16bit11kHz = 4,
		Stereo16bit11kHz = 8,
		Mono8bit22kHz = 16,
		Stereo8bit22kHz = 32,
		Mono16bit22kHz = 64,
		Stereo16bit22kHz = 128,
		Mono8bit44kHz = 256,
		Stereo8bit44kHz = 512,
		Mono16bit44kHz = 1024,
		Stereo16bit44kHz = 2048
	}

	public delegate void WaveOpenHandler(object sender);
	public delegate void WaveCloseHandler(object sender);
	public delegate void WaveDoneHandler(object sender, IntPtr wParam, IntPtr lParam);
	public delegate void WaveFinishedHandler();

	enum ChunkType : int
	{
		List = 0,
		Riff = 1
	}
}
