/*
 * Holds one list entry: display text with an optional int or string ID. It compares only against
 * plain strings and shows its Text when a list renders it.
 */
using System;

using System.Windows.Forms;


namespace SurveyToGo.ControlLib.Pocket
{
    public class AutoCompleListItem : IComparable
    {
        public string Text;
        public int IntID;
        public string TextID;

        public AutoCompleListItem(string inText, int inID)
        {
            Text = inText;
            IntID = inID;
        }

        public AutoCompleListItem(string inText, string inID)
        {
            Text = inText;
            TextID = inID;
        }

        public AutoCompleListItem(string inText)
        {
            Text = inText;
        }

        #region IComparable Members

        /// <summary>
        /// Only a string argument is compared by Text. Anything else gives -1, including another
        /// AutoCompleListItem. For example, Text "apple" against "banana" gives a negative result.
        /// </summary>
        public int CompareTo(object obj)
        {
            int lResult = -1;
            if (obj is string)
            {
                string lClose = obj.ToString();
                lResult = Text.CompareTo(lClose);
            }
            return lResult;
        }

        #endregion

        public override string ToString()
        {
            return Text;
        }
    }
}
