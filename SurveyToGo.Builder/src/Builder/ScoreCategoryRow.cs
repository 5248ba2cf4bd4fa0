/*
 * Pairs a Logic.Question with a percentage weight and a unit weight as a read-only row. Text is
 * read live from the question.
 */
namespace SurveyToGo.Builder
{
    public class ScoreCategoryRow
    {


        private SurveyToGo.Logic.Question mQuestion;
        private decimal mWeightPercents = -1;
        private decimal mWeightUnit = -1;


        /// <summary>
        /// The constructor does no validation, so a null question makes Text throw.
        /// </summary>
        public ScoreCategoryRow(SurveyToGo.Logic.Question inQuestion, 
                                decimal inWeight,
                                decimal inWeightUnit)
        {
            mQuestion = inQuestion;
            mWeightPercents = inWeight;
            mWeightUnit = inWeightUnit;
        }

        public string Text
        {
            // The text is read on every access, so it reflects later edits to the question.
            get { return mQuestion.ReviewText; }
        }

        public decimal WeightPercent
        {
            get { return mWeightPercents ; }
        }

        public decimal WeightUnit
        {
            get { return mWeightUnit; }
        }
    }
}
