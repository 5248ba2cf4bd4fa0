/*
 * Holds a string as a DVar tagged eVT.Str and converts it to other kinds by parsing. Numeric
 * conversions go through ToDec, which uses decimal.Parse and returns null on failure; AsType
 * builds the target from that decimal, while SupportType uses the same parse to decide whether the
 * conversion would work. A conversion that cannot be made comes back as an empty DVar, not null.
 */
namespace EVVAVEL.RuleLogic.Interfaces
{
    using System;
    using SurveyToGo.UserLogic.Interfaces;

    class DVarStr : DVar
    {
        private string mValue;

        public DVarStr(string inValue)
            : base(eVT.Str)
        {
            // Null input is stored as an empty string, so mValue is never null after construction.
            mValue = (inValue != null ? inValue : string.Empty);
        }

        public override string ToString(string inFormat, IFormatProvider formatProvider)
        {
            // The format string is ignored and the text comes back unchanged.
            return mValue.ToString(formatProvider);
        }

        protected internal override DVar AsType(eVT inNewType)
        {
            DVar ret = null;
            switch (inNewType)
            {
                case eVT.Str:
                    ret = new DVarStr(ToString());
                    break;
                case eVT.Bool:
                    {
                        // Literal words and digits are matched after trimming and lower-casing, so
                        // " TRUE " gives true; other text is parsed as a decimal and handed to
                        // that decimal's own Bool conversion, and unparsable text leaves ret null.
                        string value = (mValue == null ? string.Empty : mValue.Trim().ToLower());
                        if (value == "false" || value == "0")
                            ret = new DVarBool(false);
                        else if (value == "true" || value == "1")
                            ret = new DVarBool(true);
                        else
                        {
                            DVar conv = ToDec(value);
                            if (conv != null)
                                ret = conv.AsType(eVT.Bool);
                        }
                        break;
                    }
                case eVT.Int:
                    {
                        DVar conv = ToDec();
                        if (conv != null)
                            ret = conv.AsType(eVT.Int);
                        break;
                    }
                case eVT.Deci:
                    ret = ToDec();
                    break;
                case eVT.DaTi:
                    // DateTime.Parse uses the current culture; a parse failure is caught and falls
                    // through to the empty result below.
                    try { ret = new DVarDateTime(DateTime.Parse(mValue.Trim())); }
                    catch { ret = null; }
                    break;
                default:
                    ret = new DVarEmpty();
                    break;
            }
            if (ret != null)
                return ret;
            return new DVarEmpty();    
        }

        protected internal override bool SupportType(eVT inNewType, bool inExact)
        {
            bool ret = false;
            switch (inNewType)
            {
                case eVT.Str:
                    ret = true;
                    break;
                case eVT.Bool:
                    {
                        string value = (mValue == null ? string.Empty : mValue.Trim().ToLower());
                        if (value == "false" || value == "0")
                            ret = true;
                        else if (value == "true" || value == "1")
                            ret = true;
                        else
                        {
                            // For text that is not a literal true/false word, support depends on
                            // whether the parsed decimal supports Int under the same inExact, not
                            // Bool.
                            DVarDec conv = ToDec(value);
                            if (conv != null)
                                ret = conv.SupportType(eVT.Int, inExact);
                        }
                        break;
                    }
                case eVT.Int:
                    {
                        DVarDec value = ToDec();
                        if (value != null)
                            ret = value.SupportType(eVT.Int, inExact);
                        break;
                    }
                case eVT.Deci:
                    ret = (ToDec() != null ? true : false);
                    break;
                case eVT.DaTi:
                    // The test is a parse whose result is discarded; any exception leaves ret
                    // false.
                    try { DateTime.Parse(mValue.Trim()); ret = true; }
                    catch { }
                    break;
            }
            return ret;
        }

        private DVarDec ToDec()
        {
            return ToDec(mValue == null ? string.Empty : mValue.Trim());
        }

        /// <summary>
        /// Returns null when the text is not a number in the current culture or lies outside the
        /// decimal range; decimal.Parse also accepts a sign, thousands separators and surrounding
        /// spaces.
        /// </summary>
        private DVarDec ToDec(string inString)
        {
            DVarDec ret = null;
            try
            {
                decimal fullCode = decimal.Parse(inString);
                ret = new DVarDec(fullCode);
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// Add concatenates with the operand cast to DVarStr ("ab" plus "cd" gives "abcd"); every
        /// other action returns a copy of this text.
        /// </summary>
        protected override DVar DoAction(DVar inDVar, DVar.eAction inAction)
        {
            DVar ret = null;
            switch (inAction)
            {
                case eAction.Add:
                    ret = new DVarStr(mValue + ((DVarStr)inDVar).mValue);
                    break;
                default:
                    ret = new DVarStr(this.mValue);
                    break;
            }
            return ret;
        }

        internal override object Value
        {
            get { return this.mValue; }
        }

        public override string ToString()
        {
            return mValue.ToString();
        }

    }
}
