/*
 * Decodes a product key back to the version number it carries. Each key character is mapped to its
 * index in the 36-symbol alphabet A–Z then 0–9, shifted by the first character's index. The
 * resulting 5-bit values are packed into bytes and XORed with byte 2. FromByteArray then checks
 * the layout, and any failed check yields 255, which GetVersionFromKey returns as -1.
 */
using System;

namespace ProductRegister
{
	public class KeyCreator
	{
		private KeyCreator()
		{
		}

		/// <summary>
		/// A 25-character key leaves 24 five-bit values after the first character, and these pack
		/// into 15 bytes, exactly the indices 0–14 that FromByteArray reads.
		/// </summary>
		public static int GetVersionFromKey(PresentKey inKey)
		{
			char[] theChars = InitChars();
			char[] keyChars = inKey.GetCharArray();
			byte[] keyBytes = new byte[keyChars.Length - 1];

			byte salt = GetCharIdx(keyChars[0], theChars, 0);

			for (int i = 0, n = keyBytes.Length; i < n; i++)
			{
				keyBytes[i] = GetCharIdx(keyChars[i + 1], theChars, salt);
			}
			
			keyBytes = From5BitArray(keyBytes);

			Salt(keyBytes, 2);
			byte version = FromByteArray(keyBytes);

			if (version != 255)
			{
				return version;
			}

			return -1;
		}

		private static byte GetCharIdx(char inChar, char[] inChars, int inOffset)
		{
			// find incoming char in the list
			bool found = false;
			byte idx = 255;
			for (int i = 0, n = inChars.Length; !found && i < n; i++)
			{
				if (found = (inChar == inChars[i]))
				{
					// Moves the index back by the offset, wrapping round the alphabet length: 'C'
					// (index 2) with offset 5 gives (2 + 36 - 5) % 36 = 33. A character outside
					// A–Z and 0–9 keeps the value 255.
					idx = (byte)((i + inChars.Length - inOffset) % inChars.Length);
				}
			}
			return idx;
		}

		private static char[] InitChars()
		{
			char[] theChars = new char[36];
			for (int i = 0; i < 26; i++)
			{
				theChars[i] = (char)(i + 'A');
			}
			for (int i = 0; i < 10; i++)
			{
				theChars[26 + i] = (char)(i + '0');
			}

			return theChars;
		}

		private static void Salt(byte[] ioBytes, int inSaltIdx)
		{
			// Byte 2 itself is skipped, so it still holds the salt and the same XOR undoes itself.
			byte salt = ioBytes[inSaltIdx];
			for (int i = 0; i < ioBytes.Length; i++)
			{
				if (i != inSaltIdx)
				{
					ioBytes[i] = (byte)(ioBytes[i] ^ salt);
				}
			}
		}

		private static byte[] From5BitArray(byte[] inData)
		{
			if (inData.Length % 8 != 0)
			{
				return null;
			}
			// Every 8 five-bit values make 40 bits, or 5 bytes.
			byte[] theData = new byte[(inData.Length * 5) / 8];
			int x = 0;
			for(int i=0; i<inData.Length; i+=8)
			{
				theData[x++] = (byte)((inData[i] << 3) | ((inData[i+1] & 28) >> 2));
				theData[x++] = (byte)(((inData[i+1] & 3) << 6) | ((inData[i+2]) << 1) | ((inData[i+3] & 16) >> 4));
				theData[x++] = (byte)(((inData[i+3] & 15) << 4) | ((inData[i+4] & 30) >> 1));
				theData[x++] = (byte)(((inData[i+4] & 1) << 7) | ((inData[i+5]) << 2) | ((inData[i+6] & 24) >> 3));
				theData[x++] = (byte)(((inData[i+6] & 7) << 5) | (inData[i+7]));
			}
			return theData;
		}

		private static byte FromByteArray(byte[] inData)
		{
			DateTime dt;
			return FromByteArray(inData, out dt);
		}

		private static byte FromByteArray(byte[] inData, out DateTime outTime)
		{
			ushort env = 0;
			byte version = 0;
			uint otherdata = 0;
			long filetime = 0;
			outTime = DateTime.Now;

			env = (ushort)((inData[1] << 8)|(inData[0])); // 2 bytes 0-1
			version = inData[3]; // 1 byte 3
			otherdata = (uint)((inData[6] << 16)|(inData[5] << 8)|(inData[4])); // 3 bytes 4-6
			uint x = 0, y = 0;
			x = inData[7];
			x |= (uint)(inData[8] << 8);
			x |= (uint)(inData[9] << 16);
			x |= (uint)(inData[10] << 24);  // 4 bytes 7-10
			y |= inData[11];
			y |= (uint)(inData[12] << 8);
			y |= (uint)(inData[13] << 16);
			y |= (uint)(inData[14] << 24); // 4 bytes 11-14
			filetime = y;
			filetime = (filetime << 32) | x;
			try
			{
				outTime = DateTime.FromFileTime(filetime);
				// The key is accepted only when the 3-byte value equals version times the 2-byte
				// value. A file time that FromFileTime rejects by throwing also gives 255.
				long test = (otherdata-version * env);
				if (test != 0)
				{
					version = 255;
				}
			}
			catch
			{
				version = 255;
			}
			return version;
		}
	}
}
