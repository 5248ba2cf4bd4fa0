using System;
using System.Collections.Generic;
using System.Data;

namespace EVVAVEL.OperatorConsole.Tabulation.Logic
{
    /// <summary>
    /// Filters the rows of collected data by answer rules (a column of the data and the value it
    /// must hold).
    /// </summary>
    public class Filterizer
    {
        public enum eOperand { And, Or }

        /// <summary>
        /// One condition on a column of the data. An empty Value means "the column is marked"
        /// (a multi-select answer column that is neither empty nor 0).
        /// </summary>
        [Serializable()]
        [System.Xml.Serialization.XmlRoot("Rule", Namespace = "", IsNullable = false)]
        public class Rule
        {
            [System.Xml.Serialization.XmlElement("ColumnName")]
            public string ColumnName = String.Empty;

            [System.Xml.Serialization.XmlElement("Value")]
            public string Value = String.Empty;

            public Rule()
            { }

            public Rule(string inColumnName, string inValue)
            {
                ColumnName = inColumnName;
                Value = inValue;
            }

            public bool Matches(DataRow inRow)
            {
                if (!inRow.Table.Columns.Contains(ColumnName))
                {
                    return false;
                }
                object cell = inRow[ColumnName];
                if (string.IsNullOrEmpty(Value))
                {
                    return Tabulations.IsMarked(cell);
                }
                return Tabulations.CellEquals(cell, Value);
            }
        }

        /// <summary>
        /// Copies into outTable the rows of inTable that match the rules: any rule (Or) or every
        /// rule (And). With no rules every row is kept.
        /// </summary>
        public static bool Filter(DataTable inTable, List<Rule> inRules, eOperand inOperand, out DataTable outTable)
        {
            outTable = null;
            if (inTable == null)
            {
                return false;
            }
            outTable = inTable.Clone();
            foreach (DataRow row in inTable.Rows)
            {
                bool keep = inRules == null || inRules.Count == 0 || inOperand == eOperand.And;
                if (inRules != null)
                {
                    foreach (Rule rule in inRules)
                    {
                        bool match = rule.Matches(row);
                        if (inOperand == eOperand.Or && match)
                        {
                            keep = true;
                            break;
                        }
                        if (inOperand == eOperand.And && !match)
                        {
                            keep = false;
                            break;
                        }
                    }
                }
                if (keep)
                {
                    outTable.ImportRow(row);
                }
            }
            return true;
        }
    }
}
