/*
 * Names seven parameter type kinds, with implicit values from String as 0 through DateTime as 6.
 */
namespace SOWS.Data
{
    public enum eParameterType
    {
        String,
        Integer,
        Long,
        Decimal,
        Tranlated,
        Bit,
        DateTime
    }
}
