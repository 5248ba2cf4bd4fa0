/*
 * Pairs a settable client unique string with its license client type.
 */
namespace SurveyToGo.ClientInterface
{
    public interface IClientCAL
    {
        string Unique { get; set; }
        eLicenseClientType CALType { get; set; }
    }
}
