/*
 * Holds shared string constants for SQL column type names, a translation table's name and columns,
 * and name patterns for cube and fact tables. It also has one helper, FixString, which turns free
 * text into an identifier-like token.
 */
using System;

namespace EVVAVEL.OperatorConsole
{
	internal class Utils
	{

        public const string kIntType = "int";
        public const string kBitType = "bit";
        public const string kBigIntType = "bigint";
        public const string kDateTimeType = "datetime";
        public const string kStringType = "nvarchar";
        public const string kTextType = "ntext";
        /// <summary>
        /// The precision and scale are part of the string itself.
        /// </summary>
        public const string kDecimalType = "decimal (18,3)";
        public const string kGUIDType = "uniqueidentifier";
        public const string kDateTypeDay = "Day";

        public const string kTransTableName = "TranTab";
        public const string kTransTableColNameEntityID = "EntityID";
        public const string kTransTableColNameEntityType = "EntityType";
        public const string kTransTableColNameEntityName = "EntityName";
        public const string kFormatterID = "A878B013-829B-42b1-AF5B-43E03816778D";
        public const string kTransTableColNameOrder = "Order";

        /// <summary>
        /// This is a composite format string with two slots. For example, formatting it with
        /// "Sales" and "Day" gives "Sales_Day".
        /// </summary>
        public const string kCubeTableName = "{0}_{1}";
        public const string kFactTableNamePrefix = "cube_{0}";

        /// <summary>
        /// Trimming runs before spaces become underscores, so only inner spaces turn into '_'. For
        /// example, " Net (USD) " becomes "Net_USD". A null input throws at Trim.
        /// </summary>
        public static string FixString(string inString)
        {
            string res = inString.Trim();
            res = res.Replace(' ', '_');
            res = res.Replace("'", string.Empty);
            res = res.Replace("\"", string.Empty);
            res = res.Replace(":", string.Empty);
            res = res.Replace("\r", string.Empty);
            res = res.Replace("\n", string.Empty);
            res = res.Replace("(", string.Empty);
            res = res.Replace("[", string.Empty);
            res = res.Replace("<", string.Empty);
            res = res.Replace(">", string.Empty);
            res = res.Replace("]", string.Empty);
            res = res.Replace(")", string.Empty);
            res = res.Replace("@", string.Empty);
            res = res.Replace("$", string.Empty);
            res = res.Replace("#", string.Empty);
            res = res.Replace("&", string.Empty);
            return res;
        }
	}
}
