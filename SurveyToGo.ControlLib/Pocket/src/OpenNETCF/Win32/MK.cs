/*
 * Mouse-button and modifier-key state flags, one bit each, so they combine.
 */
using System;

namespace OpenNETCF.Win32
{
	[Flags]
	public enum MK
	{
		LBUTTON = 1,
		RBUTTON = 2,
		SHIFT = 4,
		CONTROL = 8,
		MBUTTON = 16
	}
}
