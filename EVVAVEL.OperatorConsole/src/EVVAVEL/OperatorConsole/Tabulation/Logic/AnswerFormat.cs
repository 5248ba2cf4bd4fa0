using System;
using System.Collections.Generic;

namespace EVVAVEL.OperatorConsole.Tabulation.Logic
{
    /// <summary>
    /// One answer of a single-choice question in a tabulation: its text and the code that the
    /// collected data holds for it. Saved as XML inside QuestionFormat.Answers.
    /// </summary>
    [Serializable()]
    [System.Xml.Serialization.XmlRoot("AnswerFormat", Namespace = "", IsNullable = false)]
    public class AnswerFormat
    {
        [System.Xml.Serialization.XmlElement("Text")]
        public string Text = String.Empty;

        [System.Xml.Serialization.XmlElement("Code")]
        public int Code;

        public AnswerFormat()
        { }

        public AnswerFormat(string inText, int inCode)
        {
            Text = inText;
            Code = inCode;
        }

        /// <summary>
        /// The codes this answer stands for, each with the answer's text.
        /// </summary>
        public Dictionary<int, string> AnswerCodes()
        {
            Dictionary<int, string> codes = new Dictionary<int, string>(1);
            codes.Add(Code, Text);
            return codes;
        }
    }
}
