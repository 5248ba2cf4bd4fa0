/*
 * Holds eight on/off custom filter options packed into the low bits of a 64-bit field, stored in
 * XML through the public fields, and applies them to a subjects DataTable. ExecuteCustomFilters
 * hands back the input table unchanged when no option bit is set. ExecuteCustomFilter copies the
 * rows that match a Select filter into a new table with the same schema.
 */
using System;
using System.Data;

using System.Xml.Serialization;

namespace SurveyToGo.Builder.Samples
{
    public class CustomFilters
    {
        public eFlags mFlags;
        /// <summary>
        /// Bit n-1 holds CustomOption n, so turning on CustomOption1 and CustomOption4 gives 1 + 8
        /// = 9. Only the low eight bits have properties.
        /// </summary>
        public UInt64 mCustomOptions;

        /// <summary>
        /// Each option property is XmlIgnore, so the flag is stored once, inside mCustomOptions,
        /// and not as an element of its own.
        /// </summary>
        [XmlIgnore]
        public Boolean CustomOption1
        {
            get { return ((mCustomOptions & 1) != 0); }
            // The setter first clears its own bit with a mask of every bit but 1. It then sets the
            // bit again only when value is true, so the other options keep their state.
            set { mCustomOptions &= 0xFFFFFFFFFFFFFFFE; if (value) mCustomOptions |= 1; }
        }

        [XmlIgnore]
        public Boolean CustomOption2
        {
            get { return ((mCustomOptions & 2) != 0); }
            set { mCustomOptions &= 0xFFFFFFFFFFFFFFFD; if (value) mCustomOptions |= 2; }
        }

        [XmlIgnore]
        public Boolean CustomOption3
        {
            get { return ((mCustomOptions & 4) != 0); }
            set { mCustomOptions &= 0xFFFFFFFFFFFFFFFB; if (value) mCustomOptions |= 4; }
        }

        [XmlIgnore]
        public Boolean CustomOption4
        {
            get { return ((mCustomOptions & 8) != 0); }
            set { mCustomOptions &= 0xFFFFFFFFFFFFFFF7; if (value) mCustomOptions |= 8; }
        }

        [XmlIgnore]
        public Boolean CustomOption5
        {
            get { return ((mCustomOptions & 16) != 0); }
            set { mCustomOptions &= 0xFFFFFFFFFFFFFFEF; if (value) mCustomOptions |= 16; }
        }

        [XmlIgnore]
        public Boolean CustomOption6
        {
            get { return ((mCustomOptions & 32) != 0); }
            set { mCustomOptions &= 0xFFFFFFFFFFFFFFDF; if (value) mCustomOptions |= 32; }
        }

        [XmlIgnore]
        public Boolean CustomOption7
        {
            get { return ((mCustomOptions & 64) != 0); }
            set { mCustomOptions &= 0xFFFFFFFFFFFFFFBF; if (value) mCustomOptions |= 64; }
        }

        [XmlIgnore]
        public Boolean CustomOption8
        {
            get { return ((mCustomOptions & 128) != 0); }
            set { mCustomOptions &= 0xFFFFFFFFFFFFFF7F; if (value) mCustomOptions |= 128; }
        }

        public DataTable ExecuteCustomFilters(DataTable inSubjectsTable)
        {
            DataTable retval = null;

            try
            {
                // Zero means no option is chosen, and only in that case is the input table
                // returned as the result.
                if (mCustomOptions != 0)
                {
                    if (CustomOption1)
                    {

                    }
                    if (CustomOption2)
                    {

                    }
                    if (CustomOption3)
                    {

                    }
                    if (CustomOption4)
                    {

                    }
                    if (CustomOption5)
                    {

                    }
                    if (CustomOption6)
                    {

                    }
                    if (CustomOption7)
                    {

                    }
                    if (CustomOption8)
                    {

                    }
                }
                else
                {
                    retval = inSubjectsTable;
                }
            }
            catch (System.Exception E)
            {
                // The exception is dropped, and whatever retval held at that point is returned.
                E.ToString();
            }

            return retval;
        }

        private DataTable ExecuteCustomFilter(string inSelectFilter, DataTable inSubjectsTable)
        {
            DataTable retval = null;
            try
            {
                // A filter that Select cannot parse throws and lands in the catch, so the result
                // stays null.
                DataRow[] RowsFound = inSubjectsTable.Select(inSelectFilter);
                // Clone copies the schema without rows, and ImportRow copies each found row into
                // it, so the source table is left as it was.
                retval = inSubjectsTable.Clone();

                foreach (DataRow AFoundRow in RowsFound)
                {
                    retval.ImportRow(AFoundRow);
                }
            }
            catch (System.Exception E)
            {
                E.ToString();
            }

            return retval;
        }


    }
}
