using System;
using System.Text;

namespace SurveyToGo.Pocket
{
    /// <summary>
    /// Converts between bytes and their hexadecimal text, two digits per byte. Reading skips any
    /// character that is not a hex digit (spaces, dashes), so "0A 1b-FF" gives 0x0A, 0x1B, 0xFF; a
    /// last lone digit is dropped.
    /// </summary>
    public static class HexEncoding
    {
        public static byte[] GetBytes(string inHexString)
        {
            StringBuilder aDigits = new StringBuilder();
            foreach (char c in inHexString)
            {
                if (Uri.IsHexDigit(c))
                {
                    aDigits.Append(c);
                }
            }
            byte[] aRes = new byte[aDigits.Length / 2];
            for (int i = 0; i < aRes.Length; i++)
            {
                aRes[i] = (byte)((Uri.FromHex(aDigits[2 * i]) << 4) | Uri.FromHex(aDigits[2 * i + 1]));
            }
            return aRes;
        }

        public static string ToString(byte[] inBytes)
        {
            StringBuilder aRes = new StringBuilder(inBytes.Length * 2);
            foreach (byte b in inBytes)
            {
                aRes.Append(b.ToString("X2"));
            }
            return aRes.ToString();
        }
    }
}
