/*
 * Builds count tables from a DataTable of interviews and returns them as HTML strings. Each
 * question is turned into buckets, each a label plus a test on a row: one per marked column for a
 * multi-select question, one per answer code or answer text otherwise. The three public Create
 * methods take rows and columns from those buckets and count the rows that match. They then add a
 * Total line and, when the options ask for them, Average and PSTDDEV lines computed from answer
 * codes, and pass the grid to ToHtml. Both cross methods share Cross; the multi version ANDs each
 * x-axis bucket with every bucket of the other questions. Everything is static and no state is
 * kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Security;
using System.Text;

namespace EVVAVEL.OperatorConsole.Tabulation.Logic
{
    /// <summary>
    /// Computes tabulations of collected data (one row per interview, one column per question or,
    /// for multi-select questions, per answer, named by the variable names) and writes each as an
    /// HTML table: a question's answers by count, crossed with other questions' answers, or crossed
    /// with them within each answer of an x-axis question.
    /// </summary>
    public class Tabulations
    {
        public enum eOperationMode { None, Tabulation, CrossTabulation, MultiCrossTabulation }

        /// <summary>One row or column of a tabulation: the interviews that gave one answer.</summary>
        private class Bucket
        {
            public string Label;
            /// <summary>
            /// The test a row passes when the interview gave this answer; every count in a table
            /// comes from running it over rows.
            /// </summary>
            public Predicate<DataRow> Has;
            // The answer's code, for averages (null: not a coded answer).
            public int? Code;
        }

        /// <summary>True when a multi-select cell is marked (not empty, not 0, not false).</summary>
        public static bool IsMarked(object inCell)
        {
            if (inCell == null || inCell == DBNull.Value)
            {
                return false;
            }
            // Invariant culture, so "1.5" parses the same whatever the machine's locale.
            string text = Convert.ToString(inCell, CultureInfo.InvariantCulture).Trim();
            decimal number;
            // NumberStyles.Any also accepts signs, separators and parentheses, so "0", "0.00" and
            // " 0 " are all unmarked, while "1" and "(1)" are marked.
            if (decimal.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out number))
            {
                return number != 0;
            }
            bool flag;
            // Reached only for non-numeric text, so "False" is unmarked and "True" is marked;
            // trimmed empty text fails both parses and falls to the length test.
            if (bool.TryParse(text, out flag))
            {
                return flag;
            }
            // Any other non-empty text, such as "x", counts as marked.
            return text.Length > 0;
        }

        /// <summary>True when the cell holds the value (as a number where both are numbers, else as text).</summary>
        public static bool CellEquals(object inCell, string inValue)
        {
            if (inCell == null || inCell == DBNull.Value)
            {
                return false;
            }
            string text = Convert.ToString(inCell, CultureInfo.InvariantCulture).Trim();
            decimal a, b;
            // Numeric comparison needs both sides to parse, so "1.0" equals "1" while "01a" does
            // not.
            if (decimal.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out a) &&
                decimal.TryParse(inValue, NumberStyles.Any, CultureInfo.InvariantCulture, out b))
            {
                return a == b;
            }
            // Otherwise a case-insensitive ordinal match, so "Yes" equals "yes"; a null inValue
            // never matches, because the cell text is never null here.
            return string.Equals(text, inValue, StringComparison.OrdinalIgnoreCase);
        }

        private static List<Bucket> GetBuckets(DataTable inTable, QuestionFormat inQuestion)
        {
            List<Bucket> buckets = new List<Bucket>();
            // For a multi-select question each code is a column name of the table; otherwise only
            // the first code is used, as the answer column.
            List<string> codes = inQuestion.ColmunsCodes;
            if (inQuestion.Type == eType.MultiSelect)
            {
                foreach (string code in codes)
                {
                    // Copied to a local so each delegate keeps its own column name rather than
                    // sharing the loop variable.
                    string column = code;
                    string text;
                    inQuestion.GetItemTextForMultiSelect(code, out text);
                    Bucket bucket = new Bucket();
                    bucket.Label = text;
                    // A column missing from the table makes the test false instead of throwing, so
                    // its bucket counts zero.
                    bucket.Has = delegate(DataRow inRow) { return inRow.Table.Columns.Contains(column) && IsMarked(inRow[column]); };
                    buckets.Add(bucket);
                }
            }
            else if (codes.Count > 0)
            {
                string column = codes[0];
                foreach (AnswerFormat answer in inQuestion.Answers)
                {
                    // Per-iteration copy, for the same reason as column above.
                    AnswerFormat current = answer;
                    Bucket bucket = new Bucket();
                    bucket.Label = answer.Text;
                    bucket.Code = answer.Code;
                    bucket.Has = delegate(DataRow inRow)
                    {
                        if (!inRow.Table.Columns.Contains(column))
                        {
                            return false;
                        }
                        object cell = inRow[column];
                        // A cell matches by code or by answer text: for an answer with Code 2 and
                        // Text "No", a cell of "2", "2.0" or "no" all match.
                        return CellEquals(cell, current.Code.ToString(CultureInfo.InvariantCulture)) || CellEquals(cell, current.Text);
                    };
                    buckets.Add(bucket);
                }
            }
            return buckets;
        }

        private static List<DataRow> Rows(DataTable inTable, Predicate<DataRow> inHas)
        {
            List<DataRow> rows = new List<DataRow>();
            if (inTable != null)
            {
                foreach (DataRow row in inTable.Rows)
                {
                    // A null test keeps every row; a null table gives an empty list.
                    if (inHas == null || inHas(row))
                    {
                        rows.Add(row);
                    }
                }
            }
            return rows;
        }

        /// <summary>The answer code of each row that answered the question (single choice only).</summary>
        private static List<double> Codes(List<DataRow> inRows, List<Bucket> inBuckets)
        {
            List<double> values = new List<double>();
            foreach (DataRow row in inRows)
            {
                foreach (Bucket bucket in inBuckets)
                {
                    // Takes the first coded bucket a row matches, so each row adds at most one
                    // value; multi-select buckets have no Code and add none, leaving their
                    // statistics empty.
                    if (bucket.Code.HasValue && bucket.Has(row))
                    {
                        values.Add(bucket.Code.Value);
                        // Stops at the first match, so a row that two answers could match adds
                        // only the earlier answer's code.
                        break;
                    }
                }
            }
            return values;
        }

        private static string Average(List<double> inValues)
        {
            if (inValues.Count == 0)
            {
                return string.Empty;
            }
            double sum = 0;
            foreach (double value in inValues)
            {
                sum += value;
            }
            // "0.##" keeps up to two decimals: codes [1, 2] give "1.5", [1, 3] give "2"; an empty
            // list gives an empty string rather than NaN.
            return (sum / inValues.Count).ToString("0.##", CultureInfo.InvariantCulture);
        }

        /// <summary>The population standard deviation.</summary>
        private static string PopulationStdDev(List<double> inValues)
        {
            if (inValues.Count == 0)
            {
                return string.Empty;
            }
            double sum = 0;
            foreach (double value in inValues)
            {
                sum += value;
            }
            double mean = sum / inValues.Count;
            double squares = 0;
            foreach (double value in inValues)
            {
                squares += (value - mean) * (value - mean);
            }
            // Divides by the count, not the count minus one: codes [1, 3] have mean 2 and squared
            // deviations 1 + 1 = 2, so the result is sqrt(2 / 2) = "1".
            return Math.Sqrt(squares / inValues.Count).ToString("0.##", CultureInfo.InvariantCulture);
        }

        private static string CountCell(int inCount, int inTotal, bool inPercent)
        {
            if (!inPercent)
            {
                return inCount.ToString(CultureInfo.InvariantCulture);
            }
            // A zero total gives 0% instead of a division by zero; 3 of 8 gives "3 (37.5%)".
            double percent = inTotal == 0 ? 0 : 100.0 * inCount / inTotal;
            return string.Format(CultureInfo.InvariantCulture, "{0} ({1:0.#}%)", inCount, percent);
        }

        /// <summary>
        /// Tabulates one question: a row per answer with its count (and its share of the
        /// interviews when Percent is set), then the average and standard deviation of the codes.
        /// </summary>
        public static bool CreateTabulation(DataTable inTable, QuestionFormat inQuestion, DisplayOptions inOptions, out string outHtml)
        {
            outHtml = string.Empty;
            if (inTable == null || inQuestion == null)
            {
                return false;
            }
            List<Bucket> buckets = GetBuckets(inTable, inQuestion);
            List<DataRow> all = Rows(inTable, null);
            List<string> rowHeaders = new List<string>();
            List<string[]> cells = new List<string[]>();
            foreach (Bucket bucket in buckets)
            {
                rowHeaders.Add(bucket.Label);
                // Shares are out of all interviews, so a multi-select question's shares can add up
                // past 100%, and unanswered rows make single-choice shares add up below it.
                cells.Add(new string[] { CountCell(Rows(inTable, bucket.Has).Count, all.Count, inOptions.Percent) });
            }
            rowHeaders.Add("Total");
            // The Total line is always a plain count, even when Percent is set.
            cells.Add(new string[] { all.Count.ToString(CultureInfo.InvariantCulture) });
            // The statistics treat the whole table as one column, matching the single Count
            // column.
            AddStatistics(inOptions, rowHeaders, cells, new List<List<DataRow>>(new List<DataRow>[] { all }), buckets);
            outHtml = ToHtml(inQuestion.Text, rowHeaders, new List<string>(new string[] { "Count" }), cells, inOptions.Transpose);
            return true;
        }

        /// <summary>
        /// Crosses one question with others: a row per answer of the main question, a column per
        /// answer of each other question, each cell the interviews that gave both (with its share
        /// of the column when Percent is set).
        /// </summary>
        public static bool CreateCrossTabulation(DataTable inTable, QuestionFormat inMainQuestion, List<QuestionFormat> inQuestions, DisplayOptions inOptions, out string outHtml)
        {
            outHtml = string.Empty;
            if (inTable == null || inMainQuestion == null || inQuestions == null)
            {
                return false;
            }
            List<string> columnHeaders = new List<string>();
            List<Predicate<DataRow>> columns = new List<Predicate<DataRow>>();
            foreach (QuestionFormat question in inQuestions)
            {
                // Columns of all the other questions come one after another, headed "Question:
                // Answer".
                foreach (Bucket bucket in GetBuckets(inTable, question))
                {
                    columnHeaders.Add(question.Text + ": " + bucket.Label);
                    columns.Add(bucket.Has);
                }
            }
            // Percent here is each cell's share of its column, not of all interviews.
            outHtml = Cross(inTable, inMainQuestion, inMainQuestion.Text, columnHeaders, columns, inOptions);
            return true;
        }

        /// <summary>
        /// As CreateCrossTabulation, with the columns taken within each answer of the x-axis question.
        /// </summary>
        public static bool CreateMultiCrossTabulation(DataTable inTable, QuestionFormat inMainQuestion, QuestionFormat inXAxisQuestion, List<QuestionFormat> inQuestions, DisplayOptions inOptions, out string outHtml)
        {
            outHtml = string.Empty;
            if (inTable == null || inMainQuestion == null || inXAxisQuestion == null || inQuestions == null)
            {
                return false;
            }
            List<string> columnHeaders = new List<string>();
            List<Predicate<DataRow>> columns = new List<Predicate<DataRow>>();
            foreach (Bucket xBucket in GetBuckets(inTable, inXAxisQuestion))
            {
                // Local copies, so each combined delegate below keeps its own pair of tests.
                Predicate<DataRow> xHas = xBucket.Has;
                foreach (QuestionFormat question in inQuestions)
                {
                    foreach (Bucket bucket in GetBuckets(inTable, question))
                    {
                        Predicate<DataRow> has = bucket.Has;
                        columnHeaders.Add(xBucket.Label + " / " + question.Text + ": " + bucket.Label);
                        // A row counts in this column only when it gave both the x-axis answer and
                        // the other answer; two x-axis answers crossed with questions of 3 and 4
                        // answers give 2 × 7 = 14 columns.
                        columns.Add(delegate(DataRow inRow) { return xHas(inRow) && has(inRow); });
                    }
                }
            }
            outHtml = Cross(inTable, inMainQuestion, inMainQuestion.Text + " by " + inXAxisQuestion.Text, columnHeaders, columns, inOptions);
            return true;
        }

        private static string Cross(DataTable inTable, QuestionFormat inMainQuestion, string inTitle, List<string> inColumnHeaders, List<Predicate<DataRow>> inColumns, DisplayOptions inOptions)
        {
            List<Bucket> buckets = GetBuckets(inTable, inMainQuestion);
            List<List<DataRow>> columnRows = new List<List<DataRow>>();
            foreach (Predicate<DataRow> column in inColumns)
            {
                // Each column's rows are found once and reused for every cell, the totals and the
                // statistics.
                columnRows.Add(Rows(inTable, column));
            }
            List<string> rowHeaders = new List<string>();
            List<string[]> cells = new List<string[]>();
            foreach (Bucket bucket in buckets)
            {
                string[] line = new string[inColumns.Count];
                for (int i = 0; i < inColumns.Count; i++)
                {
                    // A cell counts the column's rows that also match the main answer: 10 of a
                    // 40-row column gives "10 (25%)" with Percent set.
                    line[i] = CountCell(columnRows[i].FindAll(bucket.Has).Count, columnRows[i].Count, inOptions.Percent);
                }
                rowHeaders.Add(bucket.Label);
                cells.Add(line);
            }
            string[] totals = new string[inColumns.Count];
            for (int i = 0; i < inColumns.Count; i++)
            {
                // A column's total includes rows that match no main answer, so the cells above it
                // can add up to less.
                totals[i] = columnRows[i].Count.ToString(CultureInfo.InvariantCulture);
            }
            rowHeaders.Add("Total");
            cells.Add(totals);
            // Statistics use the main question's codes within each column's rows.
            AddStatistics(inOptions, rowHeaders, cells, columnRows, buckets);
            return ToHtml(inTitle, rowHeaders, inColumnHeaders, cells, inOptions.Transpose);
        }

        private static void AddStatistics(DisplayOptions inOptions, List<string> ioRowHeaders, List<string[]> ioCells, List<List<DataRow>> inColumnRows, List<Bucket> inBuckets)
        {
            if (inOptions.Average)
            {
                // One value per column, so every line stays as long as the count lines above it;
                // Average comes before PSTDDEV, both after Total.
                string[] line = new string[inColumnRows.Count];
                for (int i = 0; i < line.Length; i++)
                {
                    line[i] = Average(Codes(inColumnRows[i], inBuckets));
                }
                ioRowHeaders.Add("Average");
                ioCells.Add(line);
            }
            if (inOptions.PSTDDEV)
            {
                string[] line = new string[inColumnRows.Count];
                for (int i = 0; i < line.Length; i++)
                {
                    line[i] = PopulationStdDev(Codes(inColumnRows[i], inBuckets));
                }
                ioRowHeaders.Add("PSTDDEV");
                ioCells.Add(line);
            }
        }

        /// <summary>Writes the table as well-formed HTML, rows and columns swapped when inTranspose.</summary>
        private static string ToHtml(string inTitle, List<string> inRowHeaders, List<string> inColumnHeaders, List<string[]> inCells, bool inTranspose)
        {
            // Transposing only swaps the header lists; cells are then read as inCells[c][r], so
            // every line of cells must have one entry per column header.
            List<string> rowHeaders = inTranspose ? inColumnHeaders : inRowHeaders;
            List<string> columnHeaders = inTranspose ? inRowHeaders : inColumnHeaders;
            StringBuilder html = new StringBuilder();
            // SecurityElement.Escape escapes &, <, >, quotes and apostrophes, so labels and titles
            // cannot break the markup.
            html.Append("<p><b>").Append(SecurityElement.Escape(inTitle ?? string.Empty)).Append("</b></p>");
            // The empty first header sits above the column of row headers.
            html.Append("<table border=\"1\" cellspacing=\"0\" cellpadding=\"3\"><tr><th></th>");
            foreach (string header in columnHeaders)
            {
                html.Append("<th>").Append(SecurityElement.Escape(header ?? string.Empty)).Append("</th>");
            }
            html.Append("</tr>");
            for (int r = 0; r < rowHeaders.Count; r++)
            {
                html.Append("<tr><th>").Append(SecurityElement.Escape(rowHeaders[r] ?? string.Empty)).Append("</th>");
                for (int c = 0; c < columnHeaders.Count; c++)
                {
                    string cell = inTranspose ? inCells[c][r] : inCells[r][c];
                    html.Append("<td>").Append(SecurityElement.Escape(cell ?? string.Empty)).Append("</td>");
                }
                html.Append("</tr>");
            }
            html.Append("</table>");
            return html.ToString();
        }
    }
}
