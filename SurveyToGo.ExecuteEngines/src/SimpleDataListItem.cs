/*
 * A display text paired with its value; ToString shows the display text.
 */
namespace SurveyToGo.ExecuteEngines
{
    public struct SimpleDataListItem
    {
        public string Display;
        public string Value;

        public override string ToString()
        {
            return this.Display;
        }
    }
}
