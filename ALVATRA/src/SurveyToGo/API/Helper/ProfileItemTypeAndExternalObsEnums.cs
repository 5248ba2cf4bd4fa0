/*
 * Defines the value kinds a profile item can hold, from String at 0 to Color at 7, and the format
 * for returning external observation data.
 */
namespace SurveyToGo.API.Helper
{
    public enum eProfileItemType
    {
        String = 0,
        Enum,
        FlagEnum,
        Bool,
        Int,
        Decimal,
        Class,
        Color,
    }
}

namespace SurveyToGo.SO
{
    public enum eExternalObsDataReturn
    {
        HTML = 0,
        MIME,
        HTMLXML
    }
}
