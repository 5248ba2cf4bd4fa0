/*
 * Known property kinds stored as a short, each explicitly numbered from 0 (Unknown) to 11
 * (MobilePhone).
 */
namespace SurveyToGo.Logic
{
    public enum ePropKnownType : short
    {
        Unknown = 0,
        FullAddress=1,
        Latitude=2,
        Longitude=3,
        Country=4,
        State=5,
        City=6,
        ZipCode=7,
        Street = 8,
        HouseNo = 9,
        Phone = 10,
        MobilePhone = 11,
    }
}
