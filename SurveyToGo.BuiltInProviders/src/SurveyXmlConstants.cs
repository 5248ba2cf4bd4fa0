namespace SurveyToGo.BuiltInProviders
{
    public class SurveyXmlConstants
    {
        /// <summary>
        /// Column ids at or below kExtra are extra columns, encoded as (index + 1) * kExtra.
        /// </summary>
        public enum SpecialColValue
        {
            kExtra = -10,
        }
    }
}
