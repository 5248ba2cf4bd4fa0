using System;
using System.Text;
using System.Data.SqlServerCe;
using System.IO;


namespace SurveyToGo.Pocket
{
    /// <summary>
    /// this is a utility class to reduce code length (which is better altough its not elegant) and
    /// some common methods that differ from those of ADO.Net
    /// </summary>
    public static class DBUtils
    {
        /// <summary>
        /// this method was added because the adaper does not attch the transaction to all of its members, so these
        /// probelms wont happend in the future, the fix is to loop over all members and init their transaction
        /// to the adaptor's one
        /// </summary>
        public static void AttachTrans(SqlCeDataAdapter inAdapter, SqlCeTransaction inTrans)
        {
            if (inAdapter.SelectCommand != null)
            {
                inAdapter.SelectCommand.Transaction = inTrans;
            }

            if (inAdapter.InsertCommand != null)
            {
                inAdapter.InsertCommand.Transaction = inTrans;
            }

            if (inAdapter.UpdateCommand != null)
            {
                inAdapter.UpdateCommand.Transaction = inTrans;
            }

            if (inAdapter.DeleteCommand != null)
            {
                inAdapter.DeleteCommand.Transaction = inTrans;
            }
        }

        /// <summary>
        /// gets all ints in the array from begining to end (inclusive) the format is like this
        /// 1, 2, 3 
        /// </summary>
        public static string GetIntArrAsString(int[] inInts)
        {
            StringBuilder intsFilter = new StringBuilder();

            //this could have been done with string.Join() but this is faster (not that it matters in this case)
            bool isFirst = true;
            if (inInts != null)
            {
                foreach (int aID in inInts)
                {
                    if (isFirst == false)
                    {
                        intsFilter.Append(", ");
                    }
                    else
                    {
                        isFirst = false;
                    }

                    intsFilter.Append(aID);
                }
            }

            return intsFilter.ToString();
        }

        /// <summary>
        /// used so that strings entered by the user wont brake the SQL terminology (which enables SQL injection)
        /// this particular method only sonsiders quotes
        /// </summary>
        /// <param name="inString">the string to test for SQL injection</param>
        /// <returns>a string safe for SQL injection</returns>
        public static string SimpleSecureString(string inString)
        {
            return inString == null ? null : inString.Replace("'", "''");
        }

        /// <summary>
        /// detirmine the version of the database file
        /// </summary>
        internal static SSCEVersion GetDatabaseVersion(string inPath)
        {
            UInt32 dbVersion = 0;

            using (FileStream reader = new FileStream(inPath, FileMode.Open))
            {
                using (BinaryReader binReader = new BinaryReader(reader))
                {
                    reader.Seek(0x10, SeekOrigin.Begin);
                    dbVersion = binReader.ReadUInt32();
                }
            }

            // Any stamp other than the two known values maps to Unknown rather than throwing.
            switch (dbVersion)
            {
                case 0x2DD714 : return SSCEVersion.v3_1;
                case 0x357B9D: return SSCEVersion.v3_5;
                default : return SSCEVersion.Unknown;
            }
        }

        #region Methods
            
        /// <summary>
        /// detaches the transaction from the adapter
        /// </summary>
        public static void DetachTrans(SqlCeDataAdapter inAdapter)
        {
            if (inAdapter.SelectCommand != null)
            {
                inAdapter.SelectCommand.Transaction = null;
            }

            if (inAdapter.InsertCommand != null)
            {
                inAdapter.InsertCommand.Transaction = null;
            }

            if (inAdapter.UpdateCommand != null)
            {
                inAdapter.UpdateCommand.Transaction = null;
            }

            if (inAdapter.DeleteCommand != null)
            {
                inAdapter.DeleteCommand.Transaction = null;
            }
        }
        #endregion 

        #region Members

        /// <summary>
        /// disposes an sqlCeAdapater providing safety measures for commands
        /// and anything else that needs to be disposed
        /// </summary>
        public static void DisposeAdapter(SqlCeDataAdapter inAdapter)
        {
            try
            {
                SqlCeCommand cmd = inAdapter.SelectCommand;
                if (cmd != null)
                {
                    try
                    {
                        cmd.Dispose();
                    }
                    catch
                    {
                    }
                    
                }

                cmd = inAdapter.InsertCommand;
                if (cmd != null)
                {
                    try
                    {
                        cmd.Dispose();
                    }
                    catch
                    {
                    }
                }

                cmd = inAdapter.UpdateCommand;
                if (cmd != null)
                {
                    try
                    {
                        cmd.Dispose();
                    }
                    catch
                    {
                    }

                }
                
                cmd = inAdapter.DeleteCommand;
                if (cmd != null)
                {
                    try
                    {
                        cmd.Dispose();
                    }
                    catch
                    {
                    }
                }

                inAdapter.Dispose();
            }
            catch
            {
            }
        }
        #endregion 

        #region Nested Class

        internal enum SSCEVersion
        {
            Unknown = 0,
            v3_1 = 1,
            v3_5 = 2
        }
        #endregion 

    }//end class

   
}//end namespace
