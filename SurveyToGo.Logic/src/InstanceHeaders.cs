/*
 * Keeps InstanceHeader objects in a list-backed collection tied to the Instances table, with
 * CreateNewObject supplying an empty header for the base SurveyObjectCollection to fill.
 */
using System;
using System.Collections.Generic;

namespace SurveyToGo.Logic
{
    public class InstanceHeaders : SurveyObjectCollection
    {
        #region InstanceHeader data
        private string sTableName = "Instances";
        #endregion

        #region Get specific Table Name
        protected override string GetTableName()
        {
            return sTableName;
        }

        protected override SurveyObject CreateNewObject()
        {
            return new InstanceHeader();
        }

        #endregion

        public InstanceHeaders()
            : base()
        {
        }

        #region Col data functions
        public void Add(InstanceHeader inHeader)
        {
            List.Add(inHeader);
        }

        /// <summary>
        /// Creates a header with the default values (ID -1 and name Instance1), appends it and
        /// returns it for the caller to fill.
        /// </summary>
        public InstanceHeader AddNew()
        {
            InstanceHeader lHeader = new InstanceHeader();
            Add(lHeader);
            return lHeader;
        }

        /// <summary>
        /// Valid indices are 0 to Count-1; any other index throws IndexOutOfRangeException before
        /// the list is touched.
        /// </summary>
        public void Remove(int inIndex)
        {
            if ((inIndex > (Count - 1)) || (inIndex < 0))
            {
                throw (new IndexOutOfRangeException("Header does not exist"));
            }
            else
            {
                List.RemoveAt(inIndex);
            }
        }

        public InstanceHeader Item(int inIndex)
        {
            return (InstanceHeader)List[inIndex];
        }
        #endregion
    }
}
