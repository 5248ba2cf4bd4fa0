// Stand-in for OpenNETCF's wave Player, written from its callers (007 SoundRecControl). There is no
// sound device here: the stream is taken to its end without sound and the player is done at once.
using System;
using System.IO;

namespace OpenNETCF.Multimedia.Audio
{
	public class Player
	{
		public event WaveDoneHandler DonePlaying;

		private Stream mStream;

		/// <summary>
		/// The player owns the stream and closes it when done.
		/// </summary>
		public void Play(Stream s)
		{
			mStream = s;
			byte[] buffer = new byte[4096];
			while (s.Read(buffer, 0, buffer.Length) > 0)
			{
			}
			Stop();
			if (DonePlaying != null)
			{
				DonePlaying(this, IntPtr.Zero, IntPtr.Zero);
			}
		}

		public void Stop()
		{
			if (mStream != null)
			{
				mStream.Close();
				mStream = null;
			}
		}
	}
}
