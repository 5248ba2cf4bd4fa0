/*
 * Numeric edit types, from currency and decimal through floating point to three integer sizes.
 */
using System;

namespace SurveyToGo.ControlLib
{
    public enum eSPNumEditType
    {
        Currency,
        Decimal,
        Single,
        Double,
        SmallInteger,
        Integer,
        LargeInteger
    }
}
