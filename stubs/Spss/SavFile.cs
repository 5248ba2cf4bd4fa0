// Stand-in for the SPSS I/O library behind SpssSafeWrapper/SpssThinWrapper: writes a plain,
// uncompressed .sav system file (file header, variable records, value labels, machine info,
// measurement levels, long variable names, end of dictionary, then one record per case).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SurveyToGo.BuiltInProviders
{
    /// <summary>
    /// Keeps each open file in a lock-guarded table keyed by the handle Open hands out, and builds
    /// a file in a fixed order. First come variables and their attributes while the dictionary is
    /// open. Then CommitHeader gives every variable its 8-byte slots and an uppercase short name of
    /// at most eight ASCII characters (V plus a number when the name does not fit or clashes), and
    /// writes the whole dictionary. Then SetValue and CommitCase run per case, the buffer going
    /// back to system-missing and blanks after each. Close commits an unwritten header itself and
    /// patches in the case count.
    /// </summary>
    internal class SavFile
    {
        internal static readonly DateTime Epoch = new DateTime(1582, 10, 14);
        const double kSysMis = -double.MaxValue;
        const int kCasesCountPos = 80;
        static readonly Encoding kEnc = new UTF8Encoding(false);
        static readonly string[] kReserved = { "ALL", "AND", "BY", "EQ", "GE", "GT", "LE", "LT", "NE", "NOT", "OR", "TO", "WITH" };
        static Dictionary<int, SavFile> sFiles = new Dictionary<int, SavFile>();
        static int sNextHandle = 1;

        int mHandle;
        BinaryWriter mWriter;
        List<Var> mVars = new List<Var>();
        bool mCommitted = false;
        byte[] mCase;
        int mCases = 0;

        internal class Var
        {
            public SavFile Owner;
            public int Index;
            public string Name;
            public string ShortName;
            public int Width;   // 0 for numeric, else the string width
            public int Format;
            public int Measure;
            public string Label;
            public int MissingCode;
            public List<object> Missing = new List<object>();
            public List<KeyValuePair<object, string>> ValueLabels = new List<KeyValuePair<object, string>>();
            public int Slot;    // first 8-byte element of the variable in a case

            public int Slots { get { return Width == 0 ? 1 : (Width + 7) / 8; } }

            public ReturnCode SetFormat(FormatTypeCode inFormat)
            {
                if (Owner.mCommitted) return ReturnCode.SPSS_DICT_COMMIT;
                if (Width != 0) return ReturnCode.SPSS_INVALID_VARTYPE;
                switch (inFormat)
                {
                    case FormatTypeCode.SPSS_FMT_DATE: Format = Spec(20, 11, 0); break;
                    case FormatTypeCode.SPSS_FMT_TIME: Format = Spec(21, 11, 2); break;
                    case FormatTypeCode.SPSS_FMT_DATE_TIME: Format = Spec(22, 23, 2); break;
                    default: Format = Spec(5, 8, 2); break;
                }
                return ReturnCode.SPSS_OK;
            }

            public ReturnCode SetMeasure(int inLevel)
            {
                if (Owner.mCommitted) return ReturnCode.SPSS_DICT_COMMIT;
                Measure = inLevel;
                return ReturnCode.SPSS_OK;
            }

            public ReturnCode SetLabel(string inLabel)
            {
                if (Owner.mCommitted) return ReturnCode.SPSS_DICT_COMMIT;
                Label = inLabel;
                return ReturnCode.SPSS_OK;
            }

            public ReturnCode SetMissing(int inCode, object[] inValues)
            {
                if (Owner.mCommitted) return ReturnCode.SPSS_DICT_COMMIT;
                // String variables take up to three discrete values of at most 8 bytes; numeric
                // ones also take a range (-2) or a range and a value (-3).
                if (inCode < -3 || inCode == -1 || inCode > 3 || (Width != 0 && (inCode < 0 || Width > 8)))
                    return ReturnCode.SPSS_INVALID_MISSFOR;
                MissingCode = inCode;
                Missing.Clear();
                for (int i = 0; i < Math.Abs(inCode); i++)
                {
                    if ((Width == 0) != (inValues[i] is double)) return ReturnCode.SPSS_INVALID_VARTYPE;
                    Missing.Add(inValues[i]);
                }
                return ReturnCode.SPSS_OK;
            }

            public ReturnCode AddValueLabel(object inValue, string inLabel)
            {
                if (Owner.mCommitted) return ReturnCode.SPSS_DICT_COMMIT;
                if ((Width == 0) != (inValue is double) || Width > 8) return ReturnCode.SPSS_INVALID_VARTYPE;
                ReturnCode rc = ReturnCode.SPSS_OK;
                byte[] label = Cut(inLabel ?? string.Empty, 60);
                if (label.Length < kEnc.GetByteCount(inLabel ?? string.Empty))
                    rc = ReturnCode.SPSS_EXC_LEN60;
                ValueLabels.RemoveAll(p => p.Key.Equals(inValue));
                ValueLabels.Add(new KeyValuePair<object, string>(inValue, kEnc.GetString(label)));
                return rc;
            }
        }

        public static ReturnCode Open(string inFileName, out int outHandle)
        {
            outHandle = -1;
            SavFile f = new SavFile();
            try
            {
                f.mWriter = new BinaryWriter(new FileStream(inFileName, FileMode.Create, FileAccess.Write));
            }
            catch
            {
                return ReturnCode.SPSS_FILE_OERROR;
            }
            lock (sFiles)
            {
                outHandle = f.mHandle = sNextHandle++;
                sFiles[outHandle] = f;
            }
            return ReturnCode.SPSS_OK;
        }

        public static SavFile Get(int inHandle)
        {
            SavFile f;
            lock (sFiles)
                return sFiles.TryGetValue(inHandle, out f) ? f : null;
        }

        public Var Find(string inName)
        {
            return mVars.Find(v => string.Equals(v.Name, inName, StringComparison.OrdinalIgnoreCase));
        }

        public ReturnCode AddVar(string inName, int inWidth)
        {
            if (mCommitted) return ReturnCode.SPSS_DICT_COMMIT;
            if (inWidth < 0 || inWidth > 255) return ReturnCode.SPSS_INVALID_VARTYPE;
            if (!IsValidName(inName)) return ReturnCode.SPSS_INVALID_VARNAME;
            if (Find(inName) != null) return ReturnCode.SPSS_DUP_VAR;
            Var v = new Var { Owner = this, Index = mVars.Count, Name = inName, Width = inWidth };
            v.Format = inWidth == 0 ? Spec(5, 8, 2) : Spec(1, inWidth, 0);
            mVars.Add(v);
            return ReturnCode.SPSS_OK;
        }

        public ReturnCode CommitHeader()
        {
            if (mCommitted) return ReturnCode.SPSS_DICT_COMMIT;
            int slots = 0;
            HashSet<string> shortNames = new HashSet<string>();
            foreach (Var v in mVars)
            {
                v.Slot = slots;
                slots += v.Slots;
                string s = v.Name.ToUpperInvariant();
                if (s.Length > 8 || kEnc.GetByteCount(s) != s.Length || shortNames.Contains(s))
                    for (int n = v.Index + 1; shortNames.Contains(s = "V" + n) || mVars.Exists(o => o.Name.ToUpperInvariant() == s); n += mVars.Count) { }
                shortNames.Add(v.ShortName = s);
            }
            BinaryWriter w = mWriter;
            try
            {
                DateTime now = DateTime.Now;
                w.Write(Pad("$FL2", 4));
                w.Write(Pad("@(#) SPSS DATA FILE - SurveyToGo", 60));
                w.Write(2);                 // layout code
                w.Write(slots);             // 8-byte elements per case
                w.Write(0);                 // no compression
                w.Write(0);                 // no weight variable
                w.Write(-1);                // cases, set on close
                w.Write(100.0);             // compression bias
                w.Write(Pad(now.ToString("dd MMM yy", System.Globalization.CultureInfo.InvariantCulture), 9));
                w.Write(Pad(now.ToString("HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture), 8));
                w.Write(Pad(string.Empty, 64 + 3));
                foreach (Var v in mVars)
                {
                    w.Write(2); w.Write(v.Width); w.Write(v.Label != null ? 1 : 0); w.Write(v.MissingCode);
                    w.Write(v.Format); w.Write(v.Format); w.Write(Pad(v.ShortName, 8));
                    if (v.Label != null)
                    {
                        byte[] label = Cut(v.Label, 255);
                        w.Write(label.Length);
                        w.Write(Pad(label, (label.Length + 3) / 4 * 4));
                    }
                    foreach (object m in v.Missing)
                        WriteValue(w, m);
                    for (int i = 1; i < v.Slots; i++)
                    {
                        w.Write(2); w.Write(-1); w.Write(0); w.Write(0); w.Write(0); w.Write(0); w.Write(Pad(string.Empty, 8));
                    }
                }
                foreach (Var v in mVars)
                {
                    if (v.ValueLabels.Count == 0) continue;
                    w.Write(3); w.Write(v.ValueLabels.Count);
                    foreach (KeyValuePair<object, string> p in v.ValueLabels)
                    {
                        WriteValue(w, p.Key);
                        byte[] label = kEnc.GetBytes(p.Value);
                        w.Write((byte)label.Length);
                        w.Write(Pad(label, (label.Length + 8) / 8 * 8 - 1));
                    }
                    w.Write(4); w.Write(1); w.Write(v.Slot + 1);
                }
                // Machine integer info: version 1.0.0, IEEE doubles, little-endian, UTF-8 texts.
                w.Write(7); w.Write(3); w.Write(4); w.Write(8);
                foreach (int i in new int[] { 1, 0, 0, -1, 1, 1, 2, 65001 }) w.Write(i);
                // Machine floating-point info: system missing, highest, lowest.
                w.Write(7); w.Write(4); w.Write(8); w.Write(3);
                w.Write(kSysMis); w.Write(double.MaxValue);
                w.Write(BitConverter.Int64BitsToDouble(BitConverter.DoubleToInt64Bits(kSysMis) - 1));
                // Measurement level, display width and alignment per variable.
                w.Write(7); w.Write(11); w.Write(4); w.Write(mVars.Count * 3);
                foreach (Var v in mVars)
                {
                    w.Write(v.Measure >= 1 && v.Measure <= 3 ? v.Measure : (v.Width == 0 ? 3 : 1));
                    w.Write(v.Width == 0 ? 8 : Math.Min(v.Width, 40));
                    w.Write(v.Width == 0 ? 1 : 0);
                }
                // Long variable names: SHORT=LongName pairs, tab separated.
                List<string> pairs = mVars.ConvertAll(v => v.ShortName + "=" + v.Name);
                byte[] names = kEnc.GetBytes(string.Join("\t", pairs.ToArray()));
                w.Write(7); w.Write(13); w.Write(1); w.Write(names.Length); w.Write(names);
                w.Write(999); w.Write(0);
            }
            catch (IOException)
            {
                return ReturnCode.SPSS_FILE_WERROR;
            }
            mCase = new byte[slots * 8];
            ResetCase();
            mCommitted = true;
            return ReturnCode.SPSS_OK;
        }

        public ReturnCode SetValue(double inVarHandle, object inValue)
        {
            if (!mCommitted) return ReturnCode.SPSS_DICT_NOTCOMMIT;
            int idx = (int)inVarHandle;
            if (idx < 0 || idx >= mVars.Count || idx != inVarHandle) return ReturnCode.SPSS_VAR_NOTFOUND;
            Var v = mVars[idx];
            if ((v.Width == 0) != (inValue is double)) return ReturnCode.SPSS_INVALID_VARTYPE;
            byte[] bytes = inValue is double ? BitConverter.GetBytes((double)inValue) : Pad(Cut((string)inValue, v.Width), v.Slots * 8);
            Buffer.BlockCopy(bytes, 0, mCase, v.Slot * 8, bytes.Length);
            return ReturnCode.SPSS_OK;
        }

        public ReturnCode CommitCase()
        {
            if (!mCommitted) return ReturnCode.SPSS_DICT_NOTCOMMIT;
            try
            {
                mWriter.Write(mCase);
            }
            catch (IOException)
            {
                return ReturnCode.SPSS_FILE_WERROR;
            }
            mCases++;
            ResetCase();
            return ReturnCode.SPSS_OK;
        }

        public ReturnCode Close()
        {
            ReturnCode rc = mCommitted ? ReturnCode.SPSS_OK : CommitHeader();
            try
            {
                mWriter.Seek(kCasesCountPos, SeekOrigin.Begin);
                mWriter.Write(mCases);
                mWriter.Close();
            }
            catch (IOException)
            {
                rc = ReturnCode.SPSS_FILE_WERROR;
            }
            lock (sFiles)
                sFiles.Remove(mHandle);
            return rc;
        }

        private void ResetCase()
        {
            foreach (Var v in mVars)
            {
                byte[] empty = v.Width == 0 ? BitConverter.GetBytes(kSysMis) : Pad(string.Empty, v.Slots * 8);
                Buffer.BlockCopy(empty, 0, mCase, v.Slot * 8, empty.Length);
            }
        }

        /// <summary>
        /// A name starts with a letter or @, goes on with letters, digits and . _ $ # @, does not
        /// end with a period, is at most 64 bytes long and is not a reserved word.
        /// </summary>
        private static bool IsValidName(string inName)
        {
            if (string.IsNullOrEmpty(inName) || kEnc.GetByteCount(inName) > 64 || inName.EndsWith("."))
                return false;
            if (!char.IsLetter(inName[0]) && inName[0] != '@')
                return false;
            foreach (char c in inName)
                if (!char.IsLetterOrDigit(c) && "._$#@".IndexOf(c) < 0)
                    return false;
            return Array.IndexOf(kReserved, inName.ToUpperInvariant()) < 0;
        }

        private static int Spec(int inType, int inWidth, int inDecimals)
        {
            return (inType << 16) | (inWidth << 8) | inDecimals;
        }

        private static void WriteValue(BinaryWriter w, object inValue)
        {
            if (inValue is double)
                w.Write((double)inValue);
            else
                w.Write(Pad((string)inValue ?? string.Empty, 8));
        }

        /// <summary>The UTF-8 bytes of the text, cut to at most inMax bytes on a character boundary.</summary>
        private static byte[] Cut(string inText, int inMax)
        {
            byte[] bytes = kEnc.GetBytes(inText);
            if (bytes.Length <= inMax) return bytes;
            int len = inMax;
            while (len > 0 && (bytes[len] & 0xC0) == 0x80) len--;
            byte[] ret = new byte[len];
            Array.Copy(bytes, ret, len);
            return ret;
        }

        private static byte[] Pad(string inText, int inLength)
        {
            return Pad(Cut(inText, inLength), inLength);
        }

        private static byte[] Pad(byte[] inBytes, int inLength)
        {
            byte[] ret = new byte[inLength];
            for (int i = 0; i < inLength; i++)
                ret[i] = i < inBytes.Length ? inBytes[i] : (byte)' ';
            return ret;
        }
    }
}
