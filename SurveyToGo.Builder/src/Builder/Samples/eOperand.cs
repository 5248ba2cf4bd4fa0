/*
 * Enumerations for custom options, operand types, comparison operators and how many operands an
 * operator takes.
 */
using System;

namespace SurveyToGo.Builder.Samples
{
    /// <summary>
    /// Each option uses its own bit, so options can be combined with bitwise OR, and None stands
    /// for the empty set.
    /// </summary>
    public enum eCustomOptions
    {
        None= 0,
        CustomOption1 = 1 << 0,
        CustomOption2 = 1 << 1,
        CustomOption3 = 1 << 2,
        CustomOption4 = 1 << 3,
        CustomOption5 = 1 << 4,
        CustomOption6 = 1 << 5,
        CustomOption7 = 1 << 6,
        CustomOption8 = 1 << 7,
    };
    public enum eFlags
    {
        None=0
    }
    /// <summary>
    /// Because the enum is [Flags], one value can hold several operand types; for example, String |
    /// Numeric gives 3.
    /// </summary>
    [Flags]
    public enum eOperandType
    {
        None     = 0,    //0000
        String   = 1,    //0001
        Numeric  = 1<<1, //0010
        Boolean  = 1<<2, //0100
        Date     = 1<<3, //1000
    };
    public enum eOperator
    {
        Greater = 0,
        GreaterEqual,
        Less,
        LessEqual,
        Between,
        Equal,
        NotEqual,
        Like,
        NotLike,
        IsNull,
        IsNotNull,
        /// <summary>
        /// Last follows IsNotNull (10), so it equals 11, the number of operators before it.
        /// </summary>
        Last
    };
    public enum eOperatorType
    {
        Unary,
        Binary,
        Trinary,
    };
}
