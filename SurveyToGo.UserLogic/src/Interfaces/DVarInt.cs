/*
 * Wraps a 32-bit integer as a typed variable. Conversions go to string, decimal, integer or
 * boolean, and SupportType reports exactly those four; any other target yields an empty value.
 * Arithmetic builds a new DVarInt from this value and the operand, leaving both unchanged.
 */
using System;

namespace SurveyToGo.UserLogic.Interfaces
{
    internal class DVarInt : DVar
    {
        private int mValue;

        public DVarInt(int inValue)
            : base(eVT.Int)
        {
            mValue = inValue;
        }

        /// <summary>
        /// The string form comes from ToString(), which uses the current culture; a boolean is true
        /// for any non-zero value, so 5 and -1 both give true. Date-time is not among the cases and
        /// falls to the empty default.
        /// </summary>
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
                case eVT.Deci:
                    {
                        d = new DVarDec(mValue);
                    }
                    break;
                case eVT.Int:
                    {
                        d = new DVarInt(mValue);
                    }
                    break;
                case eVT.Bool:
                    {
                        d = new DVarBool(mValue != 0);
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
        /// The inExact flag is not consulted; the answer depends only on the target type.
        /// </summary>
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
                case eVT.Deci:
                    {
                        ret = true;
                    }
                    break;
                case eVT.Int:
                    {
                        ret = true;
                    }
                    break;
                case eVT.Bool:
                    {
                        ret = true;
                    }
                    break;
            }
            return ret;
        }

        public override string ToString(string inFormat, IFormatProvider formatProvider)
        {
            return mValue.ToString(inFormat, formatProvider);
        }

        /// <summary>
        /// Binary actions cast the operand to DVarInt, so it must already be an integer value or
        /// the cast throws InvalidCastException. Division truncates toward zero (7 / 2 gives 3, -7
        /// / 2 gives -3) and modulo keeps the dividend's sign (-7 % 2 gives -1); a zero divisor
        /// throws DivideByZeroException.
        /// </summary>
        protected override DVar DoAction(DVar inDVar, eAction inAction)
        {
            DVar d = null;
            switch (inAction)
            {
                case eAction.Add:
                    d = new DVarInt(mValue + ((DVarInt)inDVar).mValue);
                    break;
                case eAction.Subtract:
                    d = new DVarInt(mValue - ((DVarInt)inDVar).mValue);
                    break;
                case eAction.Multiply:
                    d = new DVarInt(mValue * ((DVarInt)inDVar).mValue);
                    break;
                case eAction.Divide:
                    d = new DVarInt(mValue / ((DVarInt)inDVar).mValue);
                    break;
                case eAction.Modulo:
                    d = new DVarInt(mValue % ((DVarInt)inDVar).mValue);
                    break;
                case eAction.Incerment:
                    d = new DVarInt(mValue + 1);
                    break;
                case eAction.Decrement:
                    d = new DVarInt(mValue - 1);
                    break;
                case eAction.Negative:
                    d = new DVarInt(-mValue);
                    break;
                // Any other action returns this value as a decimal rather than an integer.
                default:
                    d = new DVarDec(mValue);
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
