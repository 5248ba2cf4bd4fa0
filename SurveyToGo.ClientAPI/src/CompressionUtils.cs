/*
 * Holds one stored answer as two raw strings, a data string and an additional-text string, and
 * reads them back as typed values. The data string is split on commas into int or decimal choices,
 * split on a multi-character delimiter into string choices, or parsed as a date, a time or a file
 * time. The additional text is cut on that same multi-character delimiter. Each array view is
 * built on its first read and then kept in its own field, so later reads return the same array.
 * CompressedColumnIndexes separately keeps a data column index fixed at construction plus two
 * settable indexes that start at -1.
 */
using System;
using System.Collections;
using System.IO;

using SurveyToGo.Logic;

namespace SurveyToGo.ClientAPI
{
    #region CompressedColumnIndexes

    /// <summary>
    /// Carries column positions; the data index is fixed by the constructor, while the other two
    /// stay at -1 until a caller sets them.
    /// </summary>
    internal class CompressedColumnIndexes
    {
        private int mDataIndex = -1;
        private int mAdditionalTextIndex = -1;
        private int mTargetRowIdx = -1;

        public CompressedColumnIndexes(int inDataIndex)
        {
            mDataIndex = inDataIndex;
        }

        public int DataIndex { get { return mDataIndex; } }

        public int AdditionalTextIndex
        {
            get { return mAdditionalTextIndex; }
            set { mAdditionalTextIndex = value; }
        }

        public int TargetRowIdx
        {
            get { return mTargetRowIdx; }
            set { mTargetRowIdx = value; }
        }
    }

    #endregion

    #region SubjectAnswerValues

    internal class SubjectAnswerValues
    {
        private const char kChoicesDelim = ',';
        /// <summary>
        /// Multi-character separator used both by StringChoices on the data string and by
        /// AdditionalChoices on the additional text.
        /// </summary>
        private const string kAdditionalChoicesDelim = "_*%*_";

        private string mData = string.Empty;
        private string mAdditionalText = string.Empty;

        /// <summary>
        /// Lazily built arrays where null means not yet generated; the source strings are only
        /// assigned in the constructor, so a built array always matches them.
        /// </summary>
        private int[] mChoices;
        private decimal[] mDecChoices;
        private string[] mStringChoices;
        private string[] mAdditonalChoices;

        public SubjectAnswerValues(string inData, string inAdditionalText)
        {
            mData = inData;
            mAdditionalText = inAdditionalText;
        }

        #region Data Answer Values

        /// <summary>
        /// An empty data string is the only null-answer form, and IsEmpty gives the same result.
        /// </summary>
        public bool IsNullAnswer { get { return mData == string.Empty; } }
        public string TextAnswer { get { return mData; } }

        public int[] Choices
        {
            get
            {
                GenerateChoicesFromData();

                return mChoices;
            }
        }

        public decimal[] DecChoices
        {
            get
            {
                GenerateDecChoicesFromData();

                return mDecChoices;
            }
        }

        public string[] StringChoices
        {
            get
            {
                GenerateStringChoicesFromData();

                return mStringChoices;
            }
        }

        public bool IsEmpty()
        {
            return mData == string.Empty;
        }

        /// <summary>
        /// Parses the whole data string on every read, so an empty or non-numeric answer makes
        /// Int32.Parse throw.
        /// </summary>
        public int IntAnswer
        {
            get
            {
                return Int32.Parse(mData);
            }
        }

        #endregion

        #region AdditionalText

        public string AdditionalText { get { return mAdditionalText; } }
        public string[] AdditionalChoices
        {
            get
            {
                GenerateAdditionalChoicesFromAdditionalText();

                return mAdditonalChoices;
            }
        }

        #endregion

        #region Choices Type Stuff

        public bool ExistChoice(int inChoice)
        {
            // The first read of Choices builds and stores the array, so the second read here does
            // not parse again.
            return (Array.IndexOf(Choices, inChoice, 0, Choices.Length) != -1);
        }

        #endregion

        #region DateTime Answer Values

        public string GetDateTime(eDateTimeFormat inFormat)
        {
            DateTime d = GetDateTime();
            string result = string.Empty;

            // MinValue is what GetDateTime returns for empty or unparseable data, so such answers
            // give an empty string; a format outside the three cases also leaves it empty.
            if (d != DateTime.MinValue)
            {
                switch (inFormat)
                {
                    case eDateTimeFormat.OnlyDate: result = d.ToShortDateString(); break;
                    case eDateTimeFormat.OnlyTime: result = d.ToLongTimeString(); break;
                    case eDateTimeFormat.DateAndTime: result = d.ToString(); break;
                }
            }

            return result;
        }

        public DateTime GetDateTime()
        {
            // Stays MinValue when the data is empty or when any parse below throws, because the
            // exception is caught and discarded.
            DateTime value = DateTime.MinValue;

            if (!IsEmpty())
            {
                //because we show date in US "short" date format,
                //this code is for parsing date strings MM/dd/year, 
                //or d/M/year (for normal O.S country code)
                try
                {
                    if (mData.IndexOf('/') != -1)
                    {
                        string[] arr = mData.Split('/');

                        // Read in the order of the culture's short date, the form that
                        // GetDateTime(eDateTimeFormat) shows: month/day/year where it starts with
                        // the month, day/month/year otherwise. For example, "8/15/2020" under en-US
                        // and "15/8/2020" under en-GB both give August 15.
                        if (System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern.StartsWith("M"))
                            value = new DateTime(int.Parse(arr[2]), int.Parse(arr[0]), int.Parse(arr[1]));
                        else
                            value = new DateTime(int.Parse(arr[2]), int.Parse(arr[1]), int.Parse(arr[0]));
                    }
                    else if (mData.IndexOf(':') != -1)
                    {
                        // Time
                        value = DateTime.Parse(mData);
                    }
                    else
                    {
                        // File time value
                        value = DateTime.FromFileTimeUtc(long.Parse(mData));
                    }
                }
                catch (Exception e)
                {
                    e.ToString();
                }
            }

            return value;
        }

        #endregion

        #region Timer Answer Values

        public double GetStopperTime(int inStopperIndex)
        {
            // Stopper values are stored as milliseconds among the int choices, so 1500 at the
            // given index reads as 1.5 seconds; an index past the end of the choices throws.
            return (Choices[inStopperIndex] / 1000D);
        }

        #endregion

        #region Private Helper Functions

        /// <summary>
        /// Expects each value to be followed by a comma: "3,7," splits into "3", "7" and a trailing
        /// empty part, giving count 2 and the array {3, 7}. Only non-empty parts are parsed, and
        /// the slot counter advances only after a part is handled without an exception.
        /// </summary>
        protected void GenerateChoicesFromData()
        {
            int count = 0;

            //the choices are already generated dont generate them again
            if (mChoices == null)
            {
                //if data is empty then return emtpy choices int array.
                if (mData == string.Empty)
                {
                    mChoices = new int[0];
                    return;
                }

                char[] arrDelim = { kChoicesDelim };
                // One less than the number of parts, which equals the number of values when the
                // string ends with the delimiter.
                count = mData.Split(arrDelim).Length - 1;
                mChoices = new int[count];

                if (count > 0)
                {
                    int i = 0;

                    foreach (string s in mData.Split(arrDelim))
                    {
                        try
                        {
                            if (s != string.Empty)
                                mChoices[i] = Int32.Parse(s);
                            i++;
                        }
                        catch
                        {
                            //wasnt a number, leave the value at 0
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same layout and counting as GenerateChoicesFromData but parsed with decimal.Parse, so
        /// "1.5,2," gives {1.5, 2} under a culture whose decimal separator is the period.
        /// </summary>
        protected void GenerateDecChoicesFromData()
        {
            int count = 0;

            //the choices are already generated dont generate them again
            if (mDecChoices == null)
            {
                //if data is empty then return emtpy choices int array.
                if (mData == string.Empty)
                {
                    mDecChoices = new decimal[0];
                    return;
                }

                char[] arrDelim = { kChoicesDelim };
                count = mData.Split(arrDelim).Length - 1;
                mDecChoices = new decimal[count];

                if (count > 0)
                {
                    int i = 0;

                    foreach (string s in mData.Split(arrDelim))
                    {
                        try
                        {
                            if (s != string.Empty)
                                mDecChoices[i] = decimal.Parse(s);
                            i++;
                        }
                        catch
                        {
                            //wasnt a number, leave the value at 0
                        }
                    }
                }
            }
        }

        protected void GenerateStringChoicesFromData()
        {
            int count = 0;

            //the choices are already generated dont generate them again
            if (mStringChoices == null)
            {
                //if data is empty then return emtpy choices string array.
                if (mData == string.Empty)
                {
                    mStringChoices = new string[0];
                    return;
                }

                string[] arrDelim = { kAdditionalChoicesDelim };
                count = mData.Split(arrDelim, StringSplitOptions.None).Length - 1;

                mStringChoices = new string[count];

                // With no delimiter in the data, count is 0 and the result stays an empty array;
                // otherwise the field is replaced by every part of the split, the trailing part
                // included, so "a_*%*_b_*%*_" gives "a", "b" and an empty last entry.
                if (count > 0)
                {                        
                    mStringChoices = mData.Split(arrDelim, StringSplitOptions.None);
                }
            }
        }

        /// <summary>
        /// Collects only text that comes before a delimiter; anything after the last delimiter is
        /// left out, so "x_*%*_y_*%*_" gives {"x", "y"} and "x" alone gives an empty array.
        /// </summary>
        protected void GenerateAdditionalChoicesFromAdditionalText()
        {
            //the choices are already generated don't generate them again
            if (mAdditonalChoices == null)
            {
                //if additional text is empty then return 
                if (mAdditionalText == string.Empty)
                {
                    mAdditonalChoices = new string[0];
                    return;
                }

                ArrayList arr = new ArrayList();
                int index = 0;
                int prevIndex = 0;

                index = mAdditionalText.IndexOf(kAdditionalChoicesDelim, prevIndex);

                while (index != -1)
                {
                    string s = mAdditionalText.Substring(prevIndex, index - prevIndex);
                    arr.Add(s);

                    // Resumes the search just past the whole delimiter, so no entry contains
                    // delimiter characters.
                    prevIndex = index + kAdditionalChoicesDelim.Length;
                    index = mAdditionalText.IndexOf(kAdditionalChoicesDelim, prevIndex);
                }

                mAdditonalChoices = (string[])arr.ToArray(typeof(string));
             }
        }

        #endregion
    }

    #endregion
}
