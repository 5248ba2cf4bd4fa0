/*
 * Describes one tabulation question for XML serialization: its text, answers, type, and a private
 * map from column codes to item texts whose use depends on the type. Single questions take one
 * code with empty text through the one-argument AddCode. MultiSelect questions gain codes only
 * through the two-argument AddCode, with non-empty text, and only they can drop codes. Counts,
 * column lists and lookups read the answer list or the code map according to Type.
 * SerializableCodes flattens the map into key/value items so the serializer can write and restore
 * it.
 */
using System;
using System.Collections.Generic;

namespace EVVAVEL.OperatorConsole.Tabulation.Logic
{
    [Serializable()]
    [System.Xml.Serialization.XmlRoot("QuestionFormat", Namespace = "", IsNullable = false)]
    public class QuestionFormat
    {
           

        [System.Xml.Serialization.XmlElement("ID")]
        public int ID;

        [System.Xml.Serialization.XmlElement("Text")]
        public string Text = String.Empty;

        [System.Xml.Serialization.XmlElement("Answers")]
        public List<AnswerFormat> Answers = new List<AnswerFormat>(0);

        [System.Xml.Serialization.XmlElement("Type")]
        public eType Type = eType.Single;


        /// <summary>
        /// A private Dictionary is skipped by XmlSerializer, so its contents travel through
        /// SerializableCodes instead.
        /// </summary>
        private Dictionary<string, string> Codes = new Dictionary<string, string>(1);

        public QuestionFormat()
        { }

        /// <summary>
        /// Type is set to Single before AddCode because the one-argument AddCode stores a code only
        /// for Single questions. The freshly created map is empty, so the code is always added
        /// here.
        /// </summary>
        public QuestionFormat(string inText, string inCode, IEnumerable<AnswerFormat> inAnswers)
        {
            Text = inText;            

            Type = eType.Single;
            
            AddCode(inCode);
            Answers.AddRange(inAnswers);

        }

        public void ClearCodes()
        {
            if (Codes != null)
            {
                Codes.Clear();
            }
        }

        /// <summary>
        /// Single questions count their answers, MultiSelect questions count their codes, and any
        /// other type gives 0. For example, a MultiSelect question with 5 answers and 3 codes
        /// reports 3.
        /// </summary>
        public int AnswerNumber
        {
            get { 
                int answerNumber = 0;
                switch (Type)
	            {
                    case eType.Single:
                        if (Answers != null)
                        {
                            answerNumber = Answers.Count;
                        }
                        break;
                    case eType.MultiSelect:
                        if (Codes != null)
                        {
                            answerNumber = Codes.Count;
                        }
                        break;
                    default:
                        break;
	            }
                return answerNumber;
            }
        }


        /// <summary>
        /// Merges the codes of every answer into one map from code to answer text. The first answer
        /// that claims a code keeps it, and later duplicates are ignored. For example, "Yes" with
        /// codes 1 and 2 followed by "No" with code 2 gives {1: Yes, 2: Yes}.
        /// </summary>
        public Dictionary<int, string> AnswersDic()
        {
            Dictionary<int, string> answers = new Dictionary<int, string>();

            if (Answers != null)
            {
                Dictionary<int, string> codes;

                foreach (AnswerFormat answer in Answers)
                {
                    codes = answer.AnswerCodes();
                    foreach (int code in codes.Keys)
                    {
                        if (!answers.ContainsKey(code))
                        {
                            answers.Add(code, answer.Text);
                        }
                    }
                }
            }

            return answers;
        }

        /// <summary>
        /// Returns false and leaves outText empty when the key is not in the map.
        /// </summary>
        public bool GetItemTextForMultiSelect(string inKey, out string outText)
        {
            bool isItemTextExists = false;
            outText = string.Empty;

            if (Codes.ContainsKey(inKey))
            {
                outText = Codes[inKey];
                isItemTextExists = true;
            }

            return isItemTextExists;

        }

        /// <summary>
        /// Keys come out in the map's enumeration order. ColmunsNames walks the same map, so
        /// positions in the two lists match as long as no code changes between the two reads.
        /// </summary>
        public List<string> ColmunsCodes
        {
            get
            {
                List<string> colmnsCodes = new List<string>(0);
                
                if (Codes != null)
                {
                    foreach (String key in Codes.Keys)
                    {
                        colmnsCodes.Add(key);
                    }
                }

                return colmnsCodes;
            }            
        }

        public List<string> ColmunsNames
        {
            get
            {
                List<string> colmnsNames = new List<string>(0);

                if (Codes != null)
                {
                    foreach (string key in Codes.Keys)
                    {
                        colmnsNames.Add(Codes[key]);
                    }
                }
                return colmnsNames;
            }
        }

        /// <summary>
        /// Only MultiSelect codes can be removed. A Single question always returns false and keeps
        /// its code.
        /// </summary>
        public bool RemoveCode(string inCode)
        {
            bool isCodeRemoved = false;
            switch (Type)
            {
                case eType.Single:
                    break;
                case eType.MultiSelect:
                    if (Codes.ContainsKey(inCode))
                    {
                        isCodeRemoved = Codes.Remove(inCode);
                    }
                    break;
                default:
                    break;
            }
            return isCodeRemoved;
        }

        /// <summary>
        /// Adds only to a Single question whose map is empty, storing empty item text. The
        /// MultiSelect case deliberately adds nothing and returns false.
        /// </summary>
        public bool AddCode(string inCode)
        {
            bool iscodeAdded = false;
            switch (Type)
            {
                case eType.Single:
                    if (Codes == null || Codes.Count == 0)
                    {
                        iscodeAdded = AddCode(inCode, string.Empty);
                    }
                    break;
                case eType.MultiSelect:

                    break;

                default:
                    break;
            }

            return iscodeAdded;
        }

        /// <summary>
        /// A Single question adds the code without checking the count. Dictionary.Add throws on a
        /// key that is already present, for either type. A MultiSelect question with null or empty
        /// item text returns false and stores nothing.
        /// </summary>
        public bool AddCode(string inCode, string inItemText)
        {
            bool iscodeAdded = false;
            
            if (Codes == null)
            {
                Codes = new Dictionary<string, string>(1);
            }
            switch (Type)
            {
                case eType.Single:
                    Codes.Add(inCode, inItemText);
                    iscodeAdded = true;
                    break;
                case eType.MultiSelect:
                    if (!string.IsNullOrEmpty(inItemText))
                    {
                        Codes.Add(inCode, inItemText);
                        iscodeAdded = true;
                    }
                    break;
                default:
                    break;
            }

            return iscodeAdded;            
        }

        /// <summary>
        /// Reverse lookup that returns the first code whose item text equals the name, or an empty
        /// string if none does. TryGetValue always succeeds here because each key comes from the
        /// map itself.
        /// </summary>
        public string GetColumnCodeByColumnName(string inColumnName)
        {
            string columnCode = string.Empty;
            string keyColumnName;

            foreach (string key in Codes.Keys)
            {
                if (Codes.TryGetValue(key, out keyColumnName) && keyColumnName == inColumnName)
                {
                    columnCode = key;
                    break;
                }
            }
                
            return columnCode;

        }

        /// <summary>
        /// Two questions count as equal when they have the same Type and every code key of obj is
        /// also present in this instance. Item texts, Text and Answers are not compared. For
        /// example, a question with codes {a, b} equals one with {a}, but not the other way round.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool result = true; ;
            if (obj is QuestionFormat)
            {

                QuestionFormat second = (QuestionFormat)obj;

                if (Type == second.Type)
                {
                    string val;
                    foreach (string key in second.Codes.Keys)
                    {
                        if (!Codes.TryGetValue(key, out val))
                        {
                            result = false;
                            break;
                        }
                    }
                }
                else
                {
                    result = false;
                }
            }
            else
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// The getter copies the map into an array in enumeration order. The setter clears the map
        /// before adding the items, which replaces any code set by a constructor. A repeated key in
        /// the incoming items throws.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Codes")]
        public DictionaryStringStringItem[] SerializableCodes
        {
            get
            {
                DictionaryStringStringItem[] serializCodes = new DictionaryStringStringItem[Codes.Count];
                int index = 0;
                string value;
                foreach (string key in Codes.Keys)
                {
                    value = Codes[key];
                    serializCodes[index] = new DictionaryStringStringItem(key, value);
                    index++;
                }

                return serializCodes;
            }

            set
            {
                DictionaryStringStringItem[] newItems = value;

                Codes.Clear();
                foreach (DictionaryStringStringItem item in newItems)
                {
                    Codes.Add(item.Key, item.Value);
                }
            }
        }

    }


    /// <summary>
    /// Holds one key/value pair of the code map in the form the XML serializer writes.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlRoot("DictionaryStringStringItem", Namespace = "", IsNullable = false)]
    public class DictionaryStringStringItem
    {
        [System.Xml.Serialization.XmlElement("Key")]
        public string Key;

        [System.Xml.Serialization.XmlElement("Value")]
        public string Value;

        public DictionaryStringStringItem()
        { }

        public DictionaryStringStringItem(string inKey, string inValue)
        {
            Key = inKey;
            Value = inValue;
        }

    }


   /// <summary>
   /// Holds a text that defaults to "Surveyour" and an ID that defaults to -1. The ID property
   /// reads and writes the public field mID.
   /// </summary>
   public class QuestionSurveyour
    {
        public string Text
        {
            get { return mText; }
            set { mText = value; }
        }

        public int ID
        {
            get { return mID; }
            set { mID = value; }

        }

        private string mText = "Surveyour";
        public int mID = -1;


    }



}
