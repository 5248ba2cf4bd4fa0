// Stand-in for the .NET wrapper over the SPSS I/O library (SpssSafeWrapper/SpssThinWrapper),
// written from its callers (003 SPSSDoc): every call goes to SavFile, which writes the .sav file.
using System;

namespace SurveyToGo.BuiltInProviders
{
    public enum ReturnCode
    {
        SPSS_OK = 0,
        SPSS_FILE_OERROR,
        SPSS_FILE_WERROR,
        SPSS_INVALID_HANDLE,
        SPSS_INVALID_VARNAME,
        SPSS_DUP_VAR,
        SPSS_VAR_NOTFOUND,
        SPSS_INVALID_VARTYPE,
        SPSS_INVALID_MISSFOR,
        SPSS_INVALID_DATE,
        SPSS_DICT_COMMIT,
        SPSS_DICT_NOTCOMMIT,
        /// <summary>A value label longer than 60 bytes was cut to 60; the label is still set.</summary>
        SPSS_EXC_LEN60,
    }

    /// <summary>
    /// Print formats for numeric variables; the values are the format codes of the .sav file.
    /// </summary>
    public enum FormatTypeCode
    {
        NONE = 0,
        SPSS_FMT_DATE = 20,
        SPSS_FMT_TIME = 21,
        SPSS_FMT_DATE_TIME = 22,
    }

    public static class SpssSafeWrapper
    {
        public static ReturnCode spssOpenWrite(string inFileName, out int outHandle)
        {
            return SavFile.Open(inFileName, out outHandle);
        }

        /// <summary>inVarType: 0 for a numeric variable, else the width of a string variable (1-255).</summary>
        public static ReturnCode spssSetVarName(int inHandle, string inVarName, int inVarType)
        {
            SavFile f = SavFile.Get(inHandle);
            return f == null ? ReturnCode.SPSS_INVALID_HANDLE : f.AddVar(inVarName, inVarType);
        }

        /// <summary>The decimals and width are disregarded: each date/time format gets its plain width.</summary>
        public static ReturnCode spssSetVarPrintFormat(int inHandle, string inVarName, FormatTypeCode inFormat, int inDecimals, int inWidth)
        {
            return OnVar(inHandle, inVarName, v => v.SetFormat(inFormat));
        }

        public static ReturnCode spssSetVarMeasureLevel(int inHandle, string inVarName, int inLevel)
        {
            return OnVar(inHandle, inVarName, v => v.SetMeasure(inLevel));
        }

        public static ReturnCode spssSetVarLabel(int inHandle, string inVarName, string inLabel)
        {
            return OnVar(inHandle, inVarName, v => v.SetLabel(inLabel));
        }

        /// <summary>
        /// inFormat is the caller's missing-value format: 1 to 3 discrete values, -2 the range
        /// v1..v2, -3 that range and the value v3.
        /// </summary>
        public static ReturnCode spssSetVarNMissingValues(int inHandle, string inVarName, Enum inFormat, double inV1, double inV2, double inV3)
        {
            return OnVar(inHandle, inVarName, v => v.SetMissing(Convert.ToInt32(inFormat), new object[] { inV1, inV2, inV3 }));
        }

        public static ReturnCode spssSetVarCMissingValues(int inHandle, string inVarName, Enum inFormat, string inV1, string inV2, string inV3)
        {
            return OnVar(inHandle, inVarName, v => v.SetMissing(Convert.ToInt32(inFormat), new object[] { inV1, inV2, inV3 }));
        }

        public static ReturnCode spssSetVarNValueLabel(int inHandle, string inVarName, double inValue, string inLabel)
        {
            return OnVar(inHandle, inVarName, v => v.AddValueLabel(inValue, inLabel));
        }

        public static ReturnCode spssSetVarCValueLabel(int inHandle, string inVarName, string inValue, string inLabel)
        {
            return OnVar(inHandle, inVarName, v => v.AddValueLabel(inValue, inLabel));
        }

        /// <summary>The variable's handle is its position in the dictionary.</summary>
        public static ReturnCode spssGetVarHandle(int inHandle, string inVarName, out double outVarHandle)
        {
            double h = -1;
            ReturnCode rc = OnVar(inHandle, inVarName, v => { h = v.Index; return ReturnCode.SPSS_OK; });
            outVarHandle = h;
            return rc;
        }

        public static ReturnCode spssSetValueChar(int inHandle, double inVarHandle, string inValue)
        {
            SavFile f = SavFile.Get(inHandle);
            return f == null ? ReturnCode.SPSS_INVALID_HANDLE : f.SetValue(inVarHandle, inValue);
        }

        private static ReturnCode OnVar(int inHandle, string inVarName, Func<SavFile.Var, ReturnCode> inAction)
        {
            SavFile f = SavFile.Get(inHandle);
            SavFile.Var v = f == null ? null : f.Find(inVarName);
            return f == null ? ReturnCode.SPSS_INVALID_HANDLE : v == null ? ReturnCode.SPSS_VAR_NOTFOUND : inAction(v);
        }
    }

    public static class SpssThinWrapper
    {
        public static ReturnCode spssCommitHeader(int inHandle)
        {
            SavFile f = SavFile.Get(inHandle);
            return f == null ? ReturnCode.SPSS_INVALID_HANDLE : f.CommitHeader();
        }

        public static ReturnCode spssSetValueNumeric(int inHandle, double inVarHandle, double inValue)
        {
            SavFile f = SavFile.Get(inHandle);
            return f == null ? ReturnCode.SPSS_INVALID_HANDLE : f.SetValue(inVarHandle, inValue);
        }

        public static ReturnCode spssCommitCaseRecord(int inHandle)
        {
            SavFile f = SavFile.Get(inHandle);
            return f == null ? ReturnCode.SPSS_INVALID_HANDLE : f.CommitCase();
        }

        public static ReturnCode spssCloseWrite(int inHandle)
        {
            SavFile f = SavFile.Get(inHandle);
            return f == null ? ReturnCode.SPSS_INVALID_HANDLE : f.Close();
        }

        /// <summary>A date is the number of seconds since 14 October 1582.</summary>
        public static ReturnCode spssConvertDate(int inDay, int inMonth, int inYear, out double outDate)
        {
            outDate = 0;
            if (inYear < 1582 || inYear > 9999 || inMonth < 1 || inMonth > 12 || inDay < 1 || inDay > DateTime.DaysInMonth(inYear, inMonth))
                return ReturnCode.SPSS_INVALID_DATE;
            outDate = (new DateTime(inYear, inMonth, inDay) - SavFile.Epoch).TotalSeconds;
            return outDate < 0 ? ReturnCode.SPSS_INVALID_DATE : ReturnCode.SPSS_OK;
        }

        /// <summary>A time is a number of seconds.</summary>
        public static ReturnCode spssConvertTime(int inDay, int inHour, int inMinute, double inSecond, out double outTime)
        {
            outTime = ((inDay * 24.0 + inHour) * 60.0 + inMinute) * 60.0 + inSecond;
            return ReturnCode.SPSS_OK;
        }
    }
}
