// Stand-in for OpenNETCF's wave Recorder, written from its callers (007 SoundRecControl). There is no
// sound device here: the recording is silence (11 kHz mono 16-bit PCM) as long as it runs.
using System;
using System.IO;
using System.Text;
using System.Threading;

namespace OpenNETCF.Multimedia.Audio
{
	public class Recorder
	{
		private const int kSamplesPerSec = 11025;
		private const int kBlockAlign = 2;

		public event WaveFinishedHandler DoneRecording;

		private Stream mStream;
		private DateTime mStart;
		private Timer mTimer;

		/// <summary>
		/// Records into the stream for the given number of seconds, then raises DoneRecording. Stop
		/// ends it earlier, without the event. Either way the stream is closed.
		/// </summary>
		public void RecordFor(Stream s, int seconds)
		{
			mStream = s;
			mStart = DateTime.Now;
			mTimer = new Timer(new TimerCallback(TimeUp), null, seconds * 1000, Timeout.Infinite);
		}

		public void Stop()
		{
			Finish();
		}

		private void TimeUp(object state)
		{
			if (Finish() && DoneRecording != null)
			{
				DoneRecording();
			}
		}

		/// <summary>
		/// Writes the RIFF/WAVE file: header and the silent samples for the time recorded.
		/// </summary>
		private bool Finish()
		{
			Stream s;
			lock (this)
			{
				s = mStream;
				mStream = null;
				if (s == null)
				{
					return false;
				}
				mTimer.Dispose();
			}
			int dataLength = (int)((DateTime.Now - mStart).TotalSeconds * kSamplesPerSec) * kBlockAlign;
			BinaryWriter writer = new BinaryWriter(s);
			writer.Write(Encoding.ASCII.GetBytes("RIFF"));
			writer.Write(36 + dataLength);
			writer.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
			writer.Write(16);
			writer.Write((short)1);
			writer.Write((short)1);
			writer.Write(kSamplesPerSec);
			writer.Write(kSamplesPerSec * kBlockAlign);
			writer.Write((short)kBlockAlign);
			writer.Write((short)16);
			writer.Write(Encoding.ASCII.GetBytes("data"));
			writer.Write(dataLength);
			writer.Write(new byte[dataLength]);
			writer.Close();
			return true;
		}
	}
}
