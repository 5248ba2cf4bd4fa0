/*
 * Organizations holds Organization objects in the inherited List, with the table named
 * "Organizations". The base class gets each new Organization to fill from CreateNewObject.
 */
using System;
using System.Collections.Generic;

namespace SurveyToGo.Logic
{
    public class Organizations : SurveyObjectCollection
    {
        static string sTableName = "Organizations";

        protected override string GetTableName()
        {
            return sTableName;
        }

        protected override SurveyObject CreateNewObject()
        {
            return new Organization();
        }

        public void Add(Organization inOrg)
        {
            List.Add(inOrg);
        }

        /// <summary>
        /// remove organization
        /// </summary>
        /// <param name="inIndex"> orgnaization index </param>
        public void Remove(int inIndex)
        {
            // Valid indexes run from 0 to Count - 1, so an empty collection rejects every index;
            // with Count 0, index 0 fails because 0 > -1.
            if (inIndex > Count - 1 || inIndex < 0)
            {
                throw new IndexOutOfRangeException("Organization does not exist");
            }
            List.RemoveAt(inIndex);
        }

        /// <summary>
        /// allow array list like indexer to the collection .
        /// </summary>
        public Organization this[int index]
        {
            get
            {
                // The cast throws if the list holds anything other than an Organization.
                return (Organization)(this.List[index]);
            }
        }
    }
}
