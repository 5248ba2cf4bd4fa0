/*
 * Static helpers for SQL Server Compact data access that keep no state of their own. Adapter
 * helpers act on the adapter's four commands (Select, Insert, Update, Delete), skipping any that
 * are null, and DetachTrans reverses what AttachTrans sets. The remaining helpers format integers
 * for text, double quotes in strings, and read a version marker from a database file.
 */
using System.IO;
using System.Text;
using System.Data.SqlServerCe;

namespace SurveyToGo.Pocket
{
    public static class DBUtils
    {
        /// <summary>
        /// Points every non-null command of the adapter at the given transaction, so each statement
        /// the adapter runs takes part in it.
        /// </summary>
        public static void AttachTrans(SqlCeDataAdapter inAdapter, SqlCeTransaction inTrans)
        {
            if (inAdapter.SelectCommand != null) { inAdapter.SelectCommand.Transaction = inTrans; }
            if (inAdapter.InsertCommand != null) { inAdapter.InsertCommand.Transaction = inTrans; }
            if (inAdapter.UpdateCommand != null) { inAdapter.UpdateCommand.Transaction = inTrans; }
            if (inAdapter.DeleteCommand != null) { inAdapter.DeleteCommand.Transaction = inTrans; }
        }

        /// <summary>
        /// Each command is disposed in its own try block, so a failure on one does not stop the
        /// rest. The outer catch swallows any error from the adapter itself, including a null
        /// adapter.
        /// </summary>
        public static void DisposeAdapter(SqlCeDataAdapter inAdapter)
        {
            try
            {
                SqlCeCommand comand;

                comand = inAdapter.SelectCommand;
                if (comand != null) { try { comand.Dispose(); } catch { } }

                comand = inAdapter.InsertCommand;
                if (comand != null) { try { comand.Dispose(); } catch { } }

                comand = inAdapter.UpdateCommand;
                if (comand != null) { try { comand.Dispose(); } catch { } }

                comand = inAdapter.DeleteCommand;
                if (comand != null) { try { comand.Dispose(); } catch { } }

                inAdapter.Dispose();
            }
            catch { }
        }

        public static void DetachTrans(SqlCeDataAdapter inAdapter)
        {
            if (inAdapter.SelectCommand != null) { inAdapter.SelectCommand.Transaction = null; }
            if (inAdapter.InsertCommand != null) { inAdapter.InsertCommand.Transaction = null; }
            if (inAdapter.UpdateCommand != null) { inAdapter.UpdateCommand.Transaction = null; }
            if (inAdapter.DeleteCommand != null) { inAdapter.DeleteCommand.Transaction = null; }
        }

        /// <summary>
        /// Joins the values with ", " between them but not before the first, so {1, 2, 3} gives "1,
        /// 2, 3". A null or empty array gives "".
        /// </summary>
        public static string GetIntArrAsString(int[] inInts)
        {
            StringBuilder sb = new StringBuilder();
            bool firstTime = true;
            if (inInts != null)
            {
                foreach (int inInt in inInts)
                {
                    if (!firstTime) { sb.Append(", "); }
                    else { firstTime = false; }
                    sb.Append(inInt);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Result of GetDatabaseVersion; Unknown is returned for any marker that matches neither
        /// listed value.
        /// </summary>
        internal enum SSCEVersion
        {
            Unknown = 0,
            v3_1 = 1,
            v3_5 = 2,
        }

        /// <summary>
        /// Doubles each single quote, so O'Hara becomes O''Hara; null passes through as null.
        /// </summary>
        public static string SimpleSecureString(string inString)
        {
            return inString != null ? inString.Replace("'", "''") : null;
        }

        /// <summary>
        /// Reads four bytes at offset 16 as a little-endian unsigned integer via BinaryReader and
        /// maps the two recognised values to versions. A missing file throws from the FileStream
        /// constructor.
        /// </summary>
        internal static SSCEVersion GetDatabaseVersion(string inPath)
        {
            uint id = 0;
            #region read from info database file
            using (FileStream reader = new FileStream(inPath, FileMode.Open))
            {
                using (BinaryReader inputStream = new BinaryReader(reader))
                {
                    reader.Seek(16, SeekOrigin.Begin);
                    id = inputStream.ReadUInt32();
                }
            }
            #endregion

            switch (id)
            {
                case 3004180: return SSCEVersion.v3_1;
                case 3505053: return SSCEVersion.v3_5;
            }
            return SSCEVersion.Unknown;
        }
    }
}
