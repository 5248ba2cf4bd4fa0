// Stand-in for OpenNETCF's WaveFormatEx, written from its callers (007 Wave): the WAVEFORMATEX
// block handed to the wave device, by default 11 kHz mono 16-bit PCM.
using System;
using System.Runtime.InteropServices;

namespace OpenNETCF.Win32
{
	[StructLayout(LayoutKind.Sequential)]
	public class WaveFormatEx
	{
		internal short wFormatTag;
		internal short nChannels;
		internal int nSamplesPerSec;
		internal int nAvgBytesPerSec;
		internal short nBlockAlign;
		internal short wBitsPerSample;
		internal short cbSize;

		public WaveFormatEx()
		{
			wFormatTag = 1;
			nChannels = 1;
			nSamplesPerSec = 11025;
			wBitsPerSample = 16;
			nBlockAlign = (short)(nChannels * wBitsPerSample / 8);
			nAvgBytesPerSec = nSamplesPerSec * nBlockAlign;
			cbSize = 0;
		}
	}
}
