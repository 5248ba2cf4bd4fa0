using System;
using System.Data;
using System.Windows.Forms;
using SurveyToGo.Logic;
using SurveyToGo.SurveyModel;

namespace SurveyToGo.Builder.Controls
{
    /// <summary>
    /// The answers of a scale in a grid: one row an answer (text, coding, score), edited in place
    /// and written back with UpdateScale. Outside the default language only the texts (the
    /// translations) can be edited.
    /// </summary>
    public class AnwersGrid : DataGridView
    {
        private const string kText = "Text";
        private const string kCoding = "Coding";
        private const string kScore = "Score";
        private bool mIsDefaultLanguage = true;

        public AnwersGrid()
        {
            Columns.Add(kText, "Answer");
            Columns.Add(kCoding, "Coding");
            Columns.Add(kScore, "Score");
            Columns[kText].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Columns[kCoding].ValueType = typeof(decimal);
            Columns[kScore].ValueType = typeof(decimal);
        }

        /// <summary>
        /// inIsDefaultLanguage: codings and scores are edited only in the survey's default language.
        /// </summary>
        public void InitForScale(bool inIsDefaultLanguage)
        {
            mIsDefaultLanguage = inIsDefaultLanguage;
            Columns[kCoding].ReadOnly = Columns[kScore].ReadOnly = !inIsDefaultLanguage;
        }

        /// <summary>
        /// Shows the scale's answers; null shows none.
        /// </summary>
        public void ShowScale(SurveyScale inScale, SurveyEngine inEngine)
        {
            Rows.Clear();
            if (inScale == null)
                return;
            foreach (Answer lAnswer in inScale.Answers)
            {
                int lRow = Rows.Add(lAnswer.TranslatedText, lAnswer.Coding, lAnswer.Score);
                Rows[lRow].Tag = lAnswer;
            }
        }

        /// <summary>
        /// Writes the rows back into the scale's answers.
        /// </summary>
        public void UpdateScale(SurveyScale inScale)
        {
            EndEdit();
            foreach (DataGridViewRow lRow in Rows)
            {
                Answer lAnswer = lRow.Tag as Answer;
                if (lAnswer == null)
                    continue;
                lAnswer.TranslatedText = Convert.ToString(lRow.Cells[kText].Value);
                if (mIsDefaultLanguage)
                {
                    lAnswer.Coding = ToDecimal(lRow.Cells[kCoding].Value, lAnswer.Coding);
                    lAnswer.Score = ToDecimal(lRow.Cells[kScore].Value, lAnswer.Score);
                }
            }
        }

        private static decimal ToDecimal(object inValue, decimal inDefault)
        {
            decimal lValue;
            return (inValue != null && decimal.TryParse(Convert.ToString(inValue), out lValue)) ? lValue : inDefault;
        }

        /// <summary>
        /// A name for the scale made of its first answers' texts ("Yes/No"); empty with no answers.
        /// </summary>
        public string GetName()
        {
            System.Collections.Generic.List<string> lTexts = new System.Collections.Generic.List<string>();
            foreach (DataGridViewRow lRow in Rows)
            {
                string lText = Convert.ToString(lRow.Cells[kText].Value).Trim();
                if (lText.Length > 0)
                    lTexts.Add(lText);
                if (lTexts.Count == 3)
                    break;
            }
            return string.Join("/", lTexts.ToArray());
        }

        /// <summary>
        /// Codes the answers 1, 2, 3 … in the order shown.
        /// </summary>
        public void ReIndex()
        {
            for (int i = 0; i < Rows.Count; i++)
                Rows[i].Cells[kCoding].Value = (decimal)(i + 1);
        }

        /// <summary>
        /// The scale as a table (scale, answer, coding, score), for exporting; false for a scale
        /// with no answers.
        /// </summary>
        public bool GetDataAsTable(SurveyScale inScale, out DataTable outTable)
        {
            outTable = new DataTable("Scales");
            outTable.Columns.Add("Scale", typeof(string));
            outTable.Columns.Add("Answer", typeof(string));
            outTable.Columns.Add(kCoding, typeof(decimal));
            outTable.Columns.Add(kScore, typeof(decimal));
            foreach (Answer lAnswer in inScale.Answers)
                outTable.Rows.Add(inScale.Name, lAnswer.TranslatedText, lAnswer.Coding, lAnswer.Score);
            return outTable.Rows.Count > 0;
        }
    }
}
