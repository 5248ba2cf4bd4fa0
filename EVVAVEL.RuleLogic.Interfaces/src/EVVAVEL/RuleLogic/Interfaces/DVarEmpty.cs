/*
 * Represents a value with no content: it formats as an empty string and exposes a null Value. It
 * reports support for no type and turns every arithmetic action into another empty value, yet
 * AsType still hands back a zero-like value of the requested type.
 */
namespace EVVAVEL.RuleLogic.Interfaces
{
    using SurveyToGo.UserLogic.Interfaces;

    class DVarEmpty : DVar
    {
        public DVarEmpty()
            : base(eVT.None)
        {
        }

        public override string ToString(string inFormat, System.IFormatProvider formatProvider)
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns false for every type and ignores inExact, so support checks never pass on an
        /// empty value.
        /// </summary>
        protected internal override bool SupportType(eVT inNewType, bool inExact)
        {
            return false;
        }

        /// <summary>
        /// Yields the default of each type: empty string, 0, 0, DateTime.MinValue or false; any
        /// other type gives a fresh empty value.
        /// </summary>
        protected internal override DVar AsType(eVT inNewType)
        {
            DVar ret = null;
            switch (inNewType)
            {
                case eVT.Str:
                    ret = new DVarStr(string.Empty);
                    break;
                case eVT.Deci:
                    ret = new DVarDec(0);
                    break;
                case eVT.Int:
                    ret = new DVarInt(0);
                    break;
                case eVT.DaTi:
                    ret = new DVarDateTime(System.DateTime.MinValue);
                    break;
                case eVT.Bool:
                    ret = new DVarBool(false);
                    break;
                default:
                    ret = new DVarEmpty();
                    break;
            }
            return ret;
        }

        protected override DVar DoAction(DVar inDVar, eAction inAction)
        {
            return new DVarEmpty();
        }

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
