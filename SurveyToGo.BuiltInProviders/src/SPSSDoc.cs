/*
 * Wraps the SPSS I/O writer as a small state machine around a native file handle. Create opens the
 * file. While the header is uncommitted, AddParam defines variables and returns their index, and
 * the SetVar methods attach missing values and value labels by variable name. EndHeader commits
 * the header and resolves each variable's handle. Each case is then bracketed by StartSubject and
 * EndSubject, which share a cookie that every SetSubjectVar call must present along with the index
 * from AddParam. CloseDoc releases the handle and is also called by Dispose and the finalizer.
 */
using System;
using System.Collections.Generic;

namespace SurveyToGo.BuiltInProviders
{
    public class SPSSDoc : IDisposable
    {
        /// <summary>
        /// spssSetVarName takes 0 for a numeric variable and the string width for a string
        /// variable. SPSS_STRING simply passes the width through.
        /// </summary>
        const int SPSS_NUMERIC = 0;
        /// <summary>
        /// -1 means no file is open. Every header and close operation checks it first.
        /// </summary>
        int mHandle = -1;
        /// <summary>
        /// 0 means no case is open. StartSubject replaces it with Environment.TickCount, and a
        /// successful EndSubject resets it.
        /// </summary>
        int mCookie = 0;
        bool mHeaderCommit = false;
        /// <summary>
        /// A position in this list is the index that AddParam returns and the SetSubjectVar methods
        /// take.
        /// </summary>
        List<VarInfo> mVarHandles = new List<VarInfo>();

        /// <summary>
        /// handle stays NaN until EndHeader fetches the real variable handle after the commit.
        /// </summary>
        class VarInfo
        {
            public double handle;
            public eVarTypes type;
            public string name;
        }

        public SPSSDoc()
        {
        }

        public void Dispose()
        {
            CloseDoc();
            GC.SuppressFinalize(this);
        }

        ~SPSSDoc()
        {
            CloseDoc();
        }

        /// <summary>
        /// Stores the native handle in mHandle and reports whether the library returned SPSS_OK.
        /// </summary>
        public bool Create(string inFileName)
        {
            ReturnCode rt = 0;
            rt = SpssSafeWrapper.spssOpenWrite(inFileName, out mHandle);
            return rt == SurveyToGo.BuiltInProviders.ReturnCode.SPSS_OK;
        }

        public bool StartHeader() { return true; }

        private static int SPSS_STRING(int inSize)
        {
            return inSize;
        }


        /// <summary>
        /// Returns the new variable's index, or -1 if no file is open, the header is already
        /// committed, or spssSetVarName fails. String widths are 15, 50, 120, or 254, with a
        /// nominal level. Plain numerics are ratio; value-coded, date, and time types are ordinal.
        /// An enum value not listed falls through as numeric with an unknown level.
        /// </summary>
        public int AddParam(string inParamName, string inLabel, eVarTypes inParamType)
        {
            int retIdx = -1;
            if (mHandle != -1 && !mHeaderCommit)
            {
                int varType = 0;
                MeasurementLevelCode level = MeasurementLevelCode.SPSS_MLVL_UNK;
                String name = inParamName;
                FormatTypeCode formatCode = FormatTypeCode.NONE;
                switch (inParamType)
                {
                    case eVarTypes.evtNumeric:
                        varType = SPSS_NUMERIC;
                        level = MeasurementLevelCode.SPSS_MLVL_RAT;
                        break;
                    case eVarTypes.evtShortString:
                        varType = SPSS_STRING(15);
                        level = MeasurementLevelCode.SPSS_MLVL_NOM;
                        break;
                    case eVarTypes.evtString:
                        varType = SPSS_STRING(50);
                        level = MeasurementLevelCode.SPSS_MLVL_NOM;
                        break;
                    case eVarTypes.evtLongString:
                        varType = SPSS_STRING(120);
                        level = MeasurementLevelCode.SPSS_MLVL_NOM;
                        break;
                    case eVarTypes.evtHugeString:
                        varType = SPSS_STRING(254);
                        level = MeasurementLevelCode.SPSS_MLVL_NOM;
                        break;
                    case eVarTypes.evtNumericValues:
                        varType = SPSS_NUMERIC;
                        level = MeasurementLevelCode.SPSS_MLVL_ORD;
                        break;
                    case eVarTypes.evtStringValues:
                        varType = SPSS_STRING(254);
                        level = MeasurementLevelCode.SPSS_MLVL_ORD;
                        break;
                    case eVarTypes.evtDate:
                        varType = SPSS_NUMERIC;
                        level = MeasurementLevelCode.SPSS_MLVL_ORD;
                        formatCode = FormatTypeCode.SPSS_FMT_DATE;
                        break;
                    case eVarTypes.evtTime:
                        varType = SPSS_NUMERIC;
                        level = MeasurementLevelCode.SPSS_MLVL_ORD;
                        formatCode = FormatTypeCode.SPSS_FMT_TIME;
                        break;
                    case eVarTypes.evtDateTime:
                        varType = SPSS_NUMERIC;
                        level = MeasurementLevelCode.SPSS_MLVL_ORD;
                        formatCode = FormatTypeCode.SPSS_FMT_DATE_TIME;
                        break;
                }
                if (SpssSafeWrapper.spssSetVarName(mHandle, name, varType) == ReturnCode.SPSS_OK)
                {
                    String label = inLabel;
                    if (formatCode != FormatTypeCode.NONE)
                    {
                        // The arguments are the format type, 4 decimals, and width 28. The results
                        // of the format, level, and label calls are ignored; only spssSetVarName
                        // decides success.
                        SpssSafeWrapper.spssSetVarPrintFormat(mHandle, name, formatCode, 4, 28/*disregarded by the spss*/);
                    }
                    SpssSafeWrapper.spssSetVarMeasureLevel(mHandle, name, (int)level);
                    SpssSafeWrapper.spssSetVarLabel(mHandle, name, label);
                    VarInfo vi = new VarInfo();
                    vi.type = inParamType;
                    vi.name = name;
                    vi.handle = Double.NaN;
                    retIdx = mVarHandles.Count;
                    mVarHandles.Add(vi);
                }
            }
            return retIdx;
        }

        /// <summary>
        /// Sets a single discrete missing value. The two trailing zeros are unused with
        /// SPSS_ONE_MISSVAL.
        /// </summary>
        public bool SetVarMissingValueN(string inVar, double inMissingValue)
        {
            bool ret = false;
            if (mHandle != -1 && !mHeaderCommit)
            {
                String name = inVar;
                ret = SpssSafeWrapper.spssSetVarNMissingValues(mHandle, name, MissingValueFormatCode.SPSS_ONE_MISSVAL, inMissingValue, 0, 0) == SurveyToGo.BuiltInProviders.ReturnCode.SPSS_OK;
            }
            return ret;
        }

        public bool SetVarMissingValueC(string inVar, string inMissingValue)
        {
            bool ret = false;
            if (mHandle != -1 && !mHeaderCommit)
            {
                var var = inVar;
                var missingValue = inMissingValue;
                ret = (SpssSafeWrapper.spssSetVarCMissingValues(mHandle, var, 
                    MissingValueFormatCode.SPSS_ONE_MISSVAL, missingValue, null, null)) == ReturnCode.SPSS_OK;
            }
            return ret;
        }

        public bool SetVarCodingN(string inVar, string inCodeName, double inCode)
        {
            bool ret = false;
            if (mHandle != -1 && !mHeaderCommit)
            {
                ReturnCode rc = SpssSafeWrapper.spssSetVarNValueLabel(mHandle, inVar, inCode, inCodeName);
                // Besides SPSS_OK, the SPSS_EXC_LEN60 code is also counted as success for value
                // labels.
                ret = (rc == ReturnCode.SPSS_OK || rc == ReturnCode.SPSS_EXC_LEN60);
            }
            return ret;
        }

        public bool SetVarCodingC(string inVar, string inCodeName, string inCode)
        {
            bool ret = false;
            if (mHandle != -1 && !mHeaderCommit)
            {
                ReturnCode rc = SpssSafeWrapper.spssSetVarCValueLabel(mHandle, inVar, inCode, inCodeName);
                ret = (rc == ReturnCode.SPSS_OK || rc == ReturnCode.SPSS_EXC_LEN60);
            }
            return ret;
        }

        /// <summary>
        /// Returns true even when the commit fails. In that case mHeaderCommit stays false, so
        /// StartSubject refuses to open cases. Handles are fetched either way, and their return
        /// codes are ignored.
        /// </summary>
        public bool EndHeader()
        {
            if (mHandle != -1 && !mHeaderCommit)
            {
                mHeaderCommit = SpssThinWrapper.spssCommitHeader(mHandle) == ReturnCode.SPSS_OK;
                double d = 0;
                for (int i = 0; i < mVarHandles.Count; i++)
                {
                    SpssSafeWrapper.spssGetVarHandle(mHandle, mVarHandles[i].name, out d);
                    mVarHandles[i].handle = d;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the new cookie, or -1 when no file is open, the header is not committed, or a
        /// case is already open.
        /// </summary>
        public int StartSubject()
        {
            int ret = -1;
            if (mHandle != -1 && mHeaderCommit && mCookie == 0)
            {
                ret = mCookie = Environment.TickCount;
            }
            return ret;
        }

        /// <summary>
        /// A stale or wrong cookie makes the call a no-op that returns false. inIdx must be a valid
        /// AddParam index or the list indexer throws.
        /// </summary>
        public bool SetSubjectVarN(int inCookie, int inIdx, double inNumber)
        {
            bool ret = false;
            if (mCookie == inCookie)
            {
                ret = SpssThinWrapper.spssSetValueNumeric(mHandle, mVarHandles[inIdx].handle, inNumber) == ReturnCode.SPSS_OK;
            }
            return ret;
        }

        public bool SetSubjectVarS(int inCookie, int inIdx, string inString)
        {
            bool ret = false;
            if (mCookie == inCookie)
            {
                String name = inString;
                ret = SpssSafeWrapper.spssSetValueChar(mHandle, mVarHandles[inIdx].handle, name) == ReturnCode.SPSS_OK;
            }
            return ret;
        }

        /// <summary>
        /// The day, month and year are converted to the library's numeric date value and stored
        /// through SetSubjectVarN.
        /// </summary>
        public bool SetSubjectVarD(int inCookie, int inIdx, int inDay, int inMonth, int inYear)
        {
            bool ret = false;
            if (mCookie == inCookie)
            {
                double d;
                SpssThinWrapper.spssConvertDate(inDay, inMonth, inYear, out d);
                ret = SetSubjectVarN(inCookie, inIdx, d);
            }
            return ret;
        }

        public bool SetSubjectVarT(int inCookie, int inIdx, int inHour, int inMinute, int inSecond, int inMillisecond)
        {
            bool ret = false;
            if (mCookie == inCookie)
            {
                double d;
                // Milliseconds become a fractional second. For example, 12 s and 500 ms give 12.5.
                double second = inSecond + (inMillisecond / 1000.0);
                SpssThinWrapper.spssConvertTime(0, inHour, inMinute, second, out d);
                ret = SetSubjectVarN(inCookie, inIdx, d);
            }
            return ret;
        }

        public bool SetSubjectVarDT(int inCookie, int inIdx, int inDay, int inMonth, int inYear,
            int inHour, int inMinute, int inSecond, int inMillisecond)
        {
            bool ret = false;
            if (mCookie == inCookie)
            {
                double d, t;
                double second = inSecond + (inMillisecond / 1000.0);
                SpssThinWrapper.spssConvertDate(inDay, inMonth, inYear, out d);
                SpssThinWrapper.spssConvertTime(0, inHour, inMinute, second, out t);
                // Both conversions yield seconds on the same scale. The time part is converted
                // with zero days, so adding it to the date gives the combined date-time value.
                ret = SetSubjectVarN(inCookie, inIdx, d+t);
            }
            return ret;
        }

        /// <summary>
        /// A non-matching cookie commits nothing yet returns true. The cookie is cleared only after
        /// a successful commit, so a failed commit leaves the case open.
        /// </summary>
        public bool EndSubject(int inCookie)
        {
            bool ret = true;
            if (mCookie == inCookie)
            {
                ret = SpssThinWrapper.spssCommitCaseRecord(mHandle) == ReturnCode.SPSS_OK;
                if (ret)
                {
                    mCookie = 0;
                }
            }
            return ret;
        }

        /// <summary>
        /// Safe to call repeatedly. After the first close mHandle is -1, and later calls return
        /// false without touching the library.
        /// </summary>
        public bool CloseDoc()
        {
            bool Ret = false;
            if (mHandle != -1)
            {
                Ret = SpssThinWrapper.spssCloseWrite(mHandle) == ReturnCode.SPSS_OK;
                mHandle = -1;
            }
            return Ret;
        }
    }
}
