/*
 * Wraps a 32-bit integer as a DVar tagged eVT.Int. AsType builds values of another DVar kind from
 * it, SupportType says which of those conversions exist, and DoAction does arithmetic against a
 * second integer DVar. Every result is a new instance rather than a change to this one.
 */
namespace EVVAVEL.RuleLogic.Interfaces
{
    using System;
    using SurveyToGo.UserLogic.Interfaces;

    class DVarInt : DVar
    {
        private int mValue;

        public DVarInt(int inValue)
            : base(eVT.Int)
        {
            mValue = inValue;
        }

        /// <summary>
        /// Date/time and any other type fall to an empty value; Bool maps any nonzero value to
        /// true, so 5 gives true and 0 gives false.
        /// </summary>
        protected internal override DVar AsType(eVT inNewType)
        {
            DVar ret = null;
            switch (inNewType)
            {
                case eVT.Str:
                    ret = new DVarStr(this.ToString());
                    break;
                case eVT.Deci:
                    ret = new DVarDec(this.mValue);
                    break;
                case eVT.Int:
                    ret = new DVarInt(this.mValue);
                    break;
                case eVT.Bool:
                    ret = new DVarBool(this.mValue != 0);
                    break;
                default:
                    ret = new DVarEmpty();
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Matches AsType: true for Str, Deci, Int and Bool and false otherwise; inExact is not
        /// consulted.
        /// </summary>
        protected internal override bool SupportType(eVT inNewType, bool inExact)
        {
            bool ret = false;
            switch (inNewType)
            {
                case eVT.Str:
                    ret = true;
                    break;
                case eVT.Deci:
                    ret = true;
                    break;
                case eVT.Int:
                    ret = true;
                    break;
                case eVT.Bool:
                    ret = true;
                    break;
            }
            return ret;
        }

        public override string ToString(string inFormat, IFormatProvider formatProvider)
        {
            return mValue.ToString(inFormat, formatProvider);
        }

        /// <summary>
        /// Binary actions cast the operand to DVarInt, so it must already be an integer DVar or the
        /// cast throws; Divide truncates toward zero (7 / 2 gives 3), and Divide or Modulo by a
        /// zero operand throws DivideByZeroException.
        /// </summary>
        protected override DVar DoAction(DVar inDVar, eAction inAction)
        {
            DVar ret = null;
            switch (inAction)
            {
                case eAction.Add:
                    ret = new DVarInt(this.mValue + ((DVarInt)inDVar).mValue);
                    break;
                case eAction.Subtract:
                    ret = new DVarInt(this.mValue - ((DVarInt)inDVar).mValue);
                    break;
                case eAction.Multiply:
                    ret = new DVarInt(this.mValue * ((DVarInt)inDVar).mValue);
                    break;
                case eAction.Divide:
                    ret = new DVarInt(this.mValue / ((DVarInt)inDVar).mValue);
                    break;
                case eAction.Modulo:
                    ret = new DVarInt(this.mValue % ((DVarInt)inDVar).mValue);
                    break;
                case eAction.Incerment:
                    ret = new DVarInt(this.mValue + 1);
                    break;
                case eAction.Decrement:
                    ret = new DVarInt(this.mValue - 1);
                    break;
                case eAction.Negative:
                    ret = new DVarInt(-this.mValue);
                    break;
                // Any other action returns this value as a decimal DVar, e.g. 4 becomes decimal 4.
                default:
                    ret = new DVarDec(this.mValue);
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
