/*
 * Wraps text as a typed variable. The constructor turns null into an empty string, and the field
 * is never reassigned, so mValue is never null afterwards. Conversions to other types parse the
 * trimmed text; AsType falls back to an empty value when parsing fails, and SupportType answers
 * the same question without building the result.
 */
using System;

namespace SurveyToGo.UserLogic.Interfaces
{
    internal class DVarStr : DVar
    {
        private string mValue;
        public DVarStr(string inValue)
            : base(eVT.Str)
        {
            mValue = (inValue != null ? inValue : string.Empty);
        }
        /// <summary>
        /// string.ToString(IFormatProvider) returns the text itself, so the format argument does
        /// not change the output.
        /// </summary>
        public override string ToString(string inFormat, IFormatProvider formatProvider)
        {
            return mValue.ToString(formatProvider);
        }

        protected internal override DVar AsType(eVT inNewType)
        {
            DVar d = null;
            switch (inNewType)
            {
                case eVT.Str:
                    {
                        d = new DVarStr(ToString());
                    }
                    break;
                // The text is trimmed and lower-cased first, so " TRUE " gives true and "0" gives
                // false. Anything else, such as "2", is parsed as a decimal and that decimal's own
                // conversion decides the boolean.
                case eVT.Bool:
                    {
                        string s = (mValue == null ? string.Empty : mValue.Trim().ToLower());
                        if (s == "false" || s == "0")
                        {
                            d = new DVarBool(false);
                        }
                        else if (s == "true" || s == "1")
                        {
                            d = new DVarBool(true);
                        }
                        else
                        {
                            DVar c = ToDec(s);
                            if (c != null) d = c.AsType(eVT.Bool);
                        }
                    }
                    break;
                // Integers go through decimal parsing, so "12.5" parses and the resulting decimal
                // then performs the integer conversion.
                case eVT.Int:
                    DVar a = ToDec();
                    if (a != null) d = a.AsType(eVT.Int);

                    break;
                case eVT.Deci:
                    d = ToDec();
                    break;
                case eVT.DaTi:
                    // DateTime.Parse throws on text it cannot read; the catch turns that into
                    // null, which becomes an empty value below.
                    try
                    {
                        d = new DVarDateTime(DateTime.Parse(mValue.Trim()));
                    }
                    catch
                    {
                        d = null;
                    }
                    break;
                default:
                    d = new DVarEmpty();
                    break;
            }
            // A failed parse leaves d null; returning DVarEmpty keeps AsType from ever returning
            // null.
            if (d != null) return d;
            return new DVarEmpty();
        }

        protected internal override bool SupportType(eVT inNewType, bool inExact)
        {
            bool ret = false;
            switch (inNewType)
            {
                case eVT.Str:
                    {
                        ret = true;
                    }
                    break;
                case eVT.Bool:
                    {
                        string s = (mValue == null ? string.Empty : mValue.Trim().ToLower());
                        if (s == "false" || s == "0")
                        {
                            ret = true;
                        }
                        else if (s == "true" || s == "1")
                        {
                            ret = true;
                        }
                        else
                        {
                            // For these strings the answer is whether the parsed decimal supports
                            // an integer conversion, with inExact passed through.
                            DVarDec c = ToDec(s);
                            if (c != null) ret = c.SupportType(eVT.Int, inExact);
                        }

                    }
                    break;
                case eVT.Int:
                    {
                        DVarDec a = ToDec();
                        if (a != null) ret = a.SupportType(eVT.Int, inExact);
                    }
                    break;
                case eVT.Deci:
                    {
                        ret = (ToDec() != null);
                    }
                    break;
                case eVT.DaTi:
                    {
                        try
                        {
                            DateTime.Parse(mValue.Trim());
                            ret = true;
                        }
                        catch
                        {
                        }
                    }
                    break;
            }
            return ret;
        }

        private DVarDec ToDec()
        {
            return ToDec(mValue == null ? string.Empty : mValue.Trim());
        }

        /// <summary>
        /// decimal.Parse uses the current culture and throws on blank or unreadable text; the
        /// exception is swallowed and null means the text is not a number.
        /// </summary>
        private DVarDec ToDec(string inString)
        {
            DVarDec d = null;
            try
            {
                decimal dd = decimal.Parse(inString);
                d = new DVarDec(dd);
            }
            catch
            {
            }
            return d;
        }

        /// <summary>
        /// Only Add has a string meaning: it concatenates this text and the operand's, "ab" plus
        /// "cd" giving "abcd", and the operand must be a DVarStr or the cast throws. Other actions
        /// return a copy of this text.
        /// </summary>
        protected override DVar DoAction(DVar inDVar, eAction inAction)
        {
            DVar d = null;
            switch (inAction)
            {
                case eAction.Add:
                    d = new DVarStr(mValue + ((DVarStr)inDVar).mValue);
                    break;
                default:
                    d = new DVarStr(mValue);
                    break;
            }
            return d;
        }

        internal override object Value
        {
            get { return mValue; }
        }

        public override string ToString()
        {
            return mValue.ToString();
        }
    }
}
