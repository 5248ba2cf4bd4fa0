/*
 * Represents a value with no type (eVT.None): it prints as empty text and reports no supported
 * conversions, yet still converts on request to each type's zero value, and any arithmetic on it
 * gives another empty value.
 */
using System;

namespace SurveyToGo.UserLogic.Interfaces
{
    internal class DVarEmpty : DVar
    {
        public DVarEmpty()
            : base(eVT.None)
        {
        }

        public override string ToString(string inFormat, IFormatProvider formatProvider)
        {
            return string.Empty;
        }

        protected internal override bool SupportType(eVT inNewType, bool inExact)
        {
            return false;
        }

        /// <summary>
        /// Each known target gets its neutral value: an empty string, 0, 0m, false, or new
        /// DateTime(0), which equals DateTime.MinValue; any other target stays empty.
        /// </summary>
        protected internal override DVar AsType(eVT inNewType)
        {
            DVar d = null;
            switch (inNewType)
            {
                case eVT.Str:
                    {
                        d = new DVarStr(string.Empty);
                    }
                    break;
                case eVT.Deci:
                    {
                        d = new DVarDec(new decimal(0));
                    }
                    break;
                case eVT.Int:
                    {
                        d = new DVarInt(0);
                    }
                    break;
                case eVT.DaTi:
                    {
                        d = new DVarDateTime(new DateTime(0));
                    }
                    break;
                case eVT.Bool:
                    {
                        d = new DVarBool(false);
                    }
                    break;
                default:
                    {
                        d = new DVarEmpty();
                    }
                    break;
            }
            return d;
        }

        /// <summary>
        /// The operand and the action are both ignored.
        /// </summary>
        protected override DVar DoAction(DVar inDVar, eAction inAction)
        {
            return new DVarEmpty();
        }

        /// <summary>
        /// Null is the raw value of an empty variable, unlike DVarInt and DVarStr, which return
        /// their field.
        /// </summary>
        internal override object Value
        {
            get { return null; }
        }

        public override string ToString()
        {
            return string.Empty;
        }

    }
}
