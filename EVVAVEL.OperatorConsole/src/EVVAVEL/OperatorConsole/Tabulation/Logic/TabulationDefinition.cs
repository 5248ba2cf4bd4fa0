/*
 * Holds one tabulation setup for a survey (its question lists, secondary question, display
 * options, operation mode and filter rules) as an object XmlSerializer can read and write. The
 * static Deserialize builds an instance from an XML string, and the instance method Serialize
 * turns it back into XML. Both hand the work to GenSerializer and report success as a bool.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace EVVAVEL.OperatorConsole.Tabulation.Logic
{
    [Serializable]
    [XmlRoot("TabulationDefinition", Namespace = "", IsNullable = false)]
    public class TabulationDefinition
    {
        private List<QuestionFormat> mQuestions;
        private DisplayOptions mDisplayOptionsSelected;
        private List<QuestionFormat> mMainQuestions;
        private QuestionFormat mSecondaryQuestion;
        private Tabulations.eOperationMode mTabulationType;
        private List<Filterizer.Rule> mFilter;
        private Guid mSurveyID;
        private string mSurveyName;

        /// <summary>
        /// The parameterless constructor is what XmlSerializer uses to build the object. It starts
        /// the three lists empty, so callers can add items without null checks.
        /// </summary>
        public TabulationDefinition()
        {
            mQuestions = new List<QuestionFormat>();
            mMainQuestions = new List<QuestionFormat>();
            mFilter = new List<Filterizer.Rule>();
        }

        [XmlElement("SurveyID")]
        public Guid SurveyID
        {
            get { return mSurveyID; }
            set { mSurveyID = value; }
        }

        [XmlElement("SurveyName")]
        public string SurveyName
        {
            get { return mSurveyName; }
            set { mSurveyName = value; }
        }

        /// <summary>
        /// Because XmlElement is placed on a List, each item is written as its own sibling
        /// "Questions" element, with no wrapping parent element.
        /// </summary>
        [XmlElement("Questions")]
        public List<QuestionFormat> Questions
        {
            get { return mQuestions; }
            set { mQuestions = value; }
        }

        [XmlElement("DisplayOptionsSelected")]
        public DisplayOptions DisplayOptionsSelected
        {
            get { return mDisplayOptionsSelected; }
            set { mDisplayOptionsSelected = value; }
        }

        [XmlElement("MainQuestions")]
        public List<QuestionFormat> MainQuestions
        {
            get { return mMainQuestions; }
            set { mMainQuestions = value; }
        }

        [XmlElement("SecondaryQuestion")]
        public QuestionFormat SecondaryQuestion
        {
            get { return mSecondaryQuestion; }
            set { mSecondaryQuestion = value; }
        }

        [XmlElement("TabulationType")]
        public Tabulations.eOperationMode TabulationType
        {
            get { return mTabulationType; }
            set { mTabulationType = value; }
        }

        /// <summary>
        /// The property is named Filter, but each rule is written as a separate "Filters" element,
        /// so the XML name differs from the property name.
        /// </summary>
        [XmlElement("Filters")]
        public List<Filterizer.Rule> Filter
        {
            get { return mFilter; }
            set { mFilter = value;
            }
        }


        /// <summary>
        /// The error message is set to empty here. Success or failure comes only from the bool that
        /// GenSerializer returns.
        /// </summary>
        public static bool Deserialize(string inXmlizedString, out TabulationDefinition outTabulationDefinition, out string outErrorMessage)
        {
            outErrorMessage = string.Empty;
            return Lorbenix.GenericLib.GenSerializer.DeSerializeObjectFromString<TabulationDefinition>(inXmlizedString, out outTabulationDefinition);
        }

        /// <summary>
        /// This writes the current instance, including any lists that are still empty. As in
        /// Deserialize, the error text stays empty and the bool carries the outcome.
        /// </summary>
        public bool Serialize(out string outXmlData, out string outErrorMessage)
        {
            outErrorMessage = string.Empty;
            return Lorbenix.GenericLib.GenSerializer.SerializeObjectToString(this, out outXmlData);
        }
    }
}
