/*
 * Field type codes, implicitly numbered 0 for String through 5 for Decimal.
 */
using System;

namespace SurveyToGo.Logic
{
    public enum ePropFieldType
    {
        String = 0,
        Number,
        Bool,
        Date,
        Text,
        Decimal,
    }
}
