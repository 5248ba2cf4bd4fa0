/*
 * An internal class with only an empty constructor; it keeps no state.
 */
namespace SurveyToGo.ControlLib.Pocket
{
    internal class MeFullTheDesigner
    {
        public MeFullTheDesigner()
        {
        }
    }
}
