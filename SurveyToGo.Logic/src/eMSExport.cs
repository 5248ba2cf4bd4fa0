/*
 * Three plain values, 0 to 2; Both is its own value, not a combination.
 */
namespace SurveyToGo.Logic
{
    public enum eMSExport
    {
        Variable = 0,
        Checked = 1,
        Both = 2
    }
}
