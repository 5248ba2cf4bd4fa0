/*
 * Declares P/Invoke entry points into winmm.dll for waveform audio output and input, plus four
 * helpers that read or set the output volume. Each volume helper works in one of two ways: it
 * opens output device 0, applies the change and closes it again, or it works on a handle the
 * caller already got from waveOutOpen and leaves that handle open. The header, write and
 * add-buffer calls come in pairs: one takes the header as a byte array and the other takes a
 * pointer to unmanaged memory. In the standard waveform API a device is opened, each header is
 * prepared before it is written or added, then unprepared, and the device is closed last.
 */
using System;
using System.Runtime.InteropServices;

namespace OpenNETCF.Win32
{
	public class Wave
	{
		/// <summary>
		/// Every import binds to this one library, and SetLastError=true lets a caller read the
		/// native error code through Marshal.GetLastWin32Error after a call.
		/// </summary>
		private const string mmdll = "winmm.dll";

		[DllImport(mmdll, SetLastError=true)]
		public static extern int waveOutGetNumDevs();

		[DllImport(mmdll, SetLastError=true)]
		public static extern int waveInGetNumDevs();

		/// <summary>
		/// The return value is the API status code, and the device handle comes back through t.
		/// </summary>
		[DllImport(mmdll, SetLastError=true)]
		public static extern int waveOutOpen(out IntPtr t, int id, WaveFormatEx pwfx, IntPtr dwCallback, int dwInstance, int fdwOpen);	

		[DllImport(mmdll, SetLastError=true)]
		public static extern int waveOutGetVolume(IntPtr hwo, ref int pdwVolume);

		[DllImport(mmdll, SetLastError=true)]
		public static extern int waveOutSetVolume(IntPtr hwo, int dwVolume);

		/// <summary>
		/// In each pair the cbwh argument gives the size in bytes of the header passed in the byte
		/// array or at the pointer.
		/// </summary>
		[DllImport(mmdll, SetLastError=true)]
		public static extern int waveOutPrepareHeader(IntPtr hwo, byte[] pwh, int cbwh);

		[DllImport(mmdll, SetLastError=true)]
		public static extern int waveOutPrepareHeader(IntPtr hwo, IntPtr lpHdr, int cbwh);

		[DllImport(mmdll, SetLastError=true)]
		public static extern int waveOutWrite(IntPtr hwo, byte[] pwh, int cbwh);

		[DllImport(mmdll, SetLastError=true)]
		public static extern int waveOutWrite(IntPtr hwo, IntPtr lpHdr, int cbwh);

		[DllImport(mmdll, SetLastError=true)]
		public static extern int waveOutUnprepareHeader(IntPtr hwo, byte[] pwh, int cbwh);

		[DllImport(mmdll, SetLastError=true)]
		public static extern int waveOutUnprepareHeader(IntPtr hwo, IntPtr lpHdr, int cbwh);

		[DllImport(mmdll, SetLastError=true)]
		public static extern int waveOutClose(IntPtr hwo);

		[DllImport(mmdll, SetLastError=true)]
		public static extern int waveOutPause(IntPtr hwo);

		[DllImport(mmdll, SetLastError=true)]
		public static extern int waveOutRestart(IntPtr hwo);

		[DllImport(mmdll, SetLastError=true)]
		public static extern int waveOutReset(IntPtr hwo);

		/// <summary>
		/// Unlike waveOutOpen, this import is internal and takes the device id as uint.
		/// </summary>
		[DllImport(mmdll, SetLastError=true)]
		internal static extern int waveInOpen(out IntPtr t, uint id, WaveFormatEx pwfx, IntPtr dwCallback, int dwInstance, int fdwOpen);

		[DllImport(mmdll, SetLastError=true)]
		public static extern int waveInClose(IntPtr hDev); 

		[DllImport(mmdll, SetLastError=true)]
		public static extern int waveInPrepareHeader(IntPtr hwi, byte[] pwh, int cbwh);

		[DllImport(mmdll, SetLastError=true)]
		public static extern int waveInPrepareHeader(IntPtr hwi, IntPtr lpHdr, int cbwh);

		[DllImport(mmdll, SetLastError=true)]
		public static extern int waveInStart(IntPtr hwi);

		[DllImport(mmdll, SetLastError=true)]
		public static extern int waveInUnprepareHeader(IntPtr hwi, byte[] pwh, int cbwh);

		[DllImport(mmdll, SetLastError=true)]
		public static extern int waveInUnprepareHeader(IntPtr hwi, IntPtr lpHdr, int cbwh);

		[DllImport(mmdll, SetLastError=true)]
		public static extern int waveInStop(IntPtr hwi);

		[DllImport(mmdll, SetLastError=true)]
		public static extern int waveInReset(IntPtr hwi);

		/// <summary>
		/// The capabilities are written into pwic, and cbwic must give that buffer's length in
		/// bytes.
		/// </summary>
		[DllImport(mmdll, SetLastError=true)]
		public static extern int waveInGetDevCaps(int uDeviceID, byte[] pwic, int cbwic); 

		[DllImport(mmdll, SetLastError=true)]
		public static extern int waveInAddBuffer(IntPtr hwi, byte[] pwh, int cbwh);

		[DllImport(mmdll, SetLastError=true)]
		public static extern int waveInAddBuffer(IntPtr hwi, IntPtr lpHdr, int cbwh);
		
		/// <summary>
		/// The private constructor stops code outside this class from creating instances.
		/// </summary>
		private Wave(){}

		/// <summary>Set WaveOut volume</summary>
		public void SetVolume(int Volume)
		{
			// No status code is checked here, so the caller gets no report of whether the open,
			// set or close call succeeded.
			WaveFormatEx w = new WaveFormatEx();
			IntPtr hWaveOut = IntPtr.Zero;
			// Open WaveOut device
			waveOutOpen(out hWaveOut, 0, w, IntPtr.Zero, 0, 0);
			// In the waveform API the low word holds the left-channel level and the high word the
			// right, so 0x80008000 asks for about half volume on both channels.
			waveOutSetVolume(hWaveOut, Volume);
			waveOutClose(hWaveOut);
		}

		public void SetVolume(IntPtr hWaveOut, int Volume)
		{
			// This overload neither opens nor closes the device; the handle stays owned by the
			// caller.
			waveOutSetVolume(hWaveOut, Volume);
		}

		public int GetVolume()
		{
			WaveFormatEx w = new WaveFormatEx();
			IntPtr hWaveOut = IntPtr.Zero;
			// If the native call writes nothing, the result stays 0.
			int Volume = 0;
			// Open WaveOut device
			waveOutOpen(out hWaveOut, 0, w, IntPtr.Zero, 0, 0);
			waveOutGetVolume(hWaveOut, ref Volume);
			waveOutClose(hWaveOut);

			return Volume;
		}

		public int GetVolume(IntPtr hWaveOut)
		{
			int Volume = 0;
			waveOutGetVolume(hWaveOut, ref Volume);

			return Volume;
		}

	}// END: Wave class

}// END: namespace OpenNETCF.Win32
