/*
 * Named heights use negative codes -1 to -8, keeping them apart from Custom, which is 0.
 */
namespace SurveyToGo.Logic
{
    public enum ePanelHeight : int
    {
        Inherit = -1,
        Auto = -2,
        Small= -3,
        Regular=-4,
        Big=-5,
        Huge = -6,
        MaxPage = -7,
        Last=-8,
        Custom = 0,
    }
}
