/*
 * TaskCommentElemt holds one task comment: its UTC date, user name, integer origin and text. It
 * writes the comment as an XML element "C", with attributes D, U and O and the text as inner text,
 * and reads it back from an element of the same shape.
 */
using System;
using System.Xml;

namespace SurveyToGo.Logic
{
    public class TaskCommentElemt
    {
        DateTime mDateUTC;
        string mUserName;
        int mOrigin;
        string mCommentText;
        public string CommentText
        {
            get { return mCommentText; }
            set { mCommentText = value; }
        }

        public DateTime DateUTC
        {
            get { return mDateUTC; }
            set { mDateUTC = value; }
        }

        public string UserName
        {
            get { return mUserName; }
            set { mUserName = value; }
        }
        
        public int Origin
        {
            get { return mOrigin; }
            set { mOrigin = value; }
        }

        public void ToXmlElement(XmlDocument inDocument, XmlElement ioElemnt)
        {
            XmlElement item = inDocument.CreateElement("C");
            // The date is written in Utc mode, and FromXmlElement parses it in the same mode.
            item.SetAttribute("D", XmlConvert.ToString(DateUTC, XmlDateTimeSerializationMode.Utc));
            item.SetAttribute("U", UserName);
            item.SetAttribute("O", XmlConvert.ToString(Origin));            
            // Setting InnerText escapes markup characters, so the comment text comes back
            // unchanged through InnerText on read.
            item.InnerText = CommentText;
            ioElemnt.AppendChild(item);
        }
        public void FromXmlElement(XmlElement inElement)
        {
            // GetAttribute returns an empty string for a missing attribute, so a missing U leaves
            // UserName empty, not null.
            this.CommentText = inElement.InnerText;
            this.UserName = inElement.GetAttribute("U");
            // Parsing is nested, so a missing or non-integer O skips the date as well and leaves
            // Origin and DateUTC at their previous values. A bad D alone leaves only DateUTC
            // unchanged.
            try
            {
                string sOrigin = inElement.GetAttribute("O");
                mOrigin = XmlConvert.ToInt32(sOrigin);
                string sdataUtc = inElement.GetAttribute("D");
                try
                {
                    this.mDateUTC = XmlConvert.ToDateTime(sdataUtc, XmlDateTimeSerializationMode.Utc);
                }
                catch
                {
                }
            }
            catch 
            {
            }
        }

            
    }
}
