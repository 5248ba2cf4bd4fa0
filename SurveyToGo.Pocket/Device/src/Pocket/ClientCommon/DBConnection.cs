/*
 * Shares one lazily created SQL Server Compact connection across the process and serializes its
 * use with a mutex. Init stores the connection string once. Callers then bracket their work
 * between OpenAndLockConnection and CloseAndUnlockConnection. In between they build commands and
 * parameters and run them through the pass-through helpers, optionally inside a transaction from
 * BeginTransaction and CloseTransaction. Closing is lazy: counters of pending opens and open
 * transactions, plus a five-minute interval since the last real close, decide whether the
 * connection actually closes, so it usually stays open for the next caller.
 */
using System;
using System.Threading;
using System.Runtime.Remoting.Messaging;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlServerCe;

namespace SurveyToGo.Pocket.ClientCommon
{
	public static class DBConnection
	{
		private const string kConnStr = "ConnStr";
		/// <summary>
		/// Set by the first Init call with a non-null argument; the connection is created with
		/// whatever this holds at the first open.
		/// </summary>
		private static string sConnectionString = null;
        private static object aLock = new object();
        private static DateTime lastCloseDate = DateTime.MinValue;
        /// <summary>
        /// Held from OpenAndLockConnection until CloseAndUnlockConnection; a Mutex is re-entrant
        /// for its owning thread, so one thread may nest opens, each needing its own close.
        /// </summary>
        private static Mutex openCloseMutex = new Mutex();
        private static int lockerThreadId = 0;
        /// <summary>
        /// Opens not yet matched by a close, nested ones included; the connection closes only when
        /// this is zero.
        /// </summary>
        private static int openCounter = 0;
        private static int transactionCounter = 0;
        private static SqlCeConnection mConnection;
        /// <summary>
        /// In minutes: the shortest time allowed between real closes.
        /// </summary>
        private const int CONNECTION_CLOSE_INTERVAL = 5;

        /// <summary>
        /// Only the first non-null string is kept and later ones are ignored; the result is always
        /// true.
        /// </summary>
        public static bool Init(string inConnectionString)
        {
            if (sConnectionString == null && inConnectionString != null)
            {
                sConnectionString = inConnectionString;
            }
            return true;
        }

        

        

        public static SqlCeConnection OpenAndLockConnection()
        {
            openCloseMutex.WaitOne();

            lockerThreadId = Thread.CurrentThread.ManagedThreadId;

            openCounter++;
            if (mConnection == null)
            {
                lock (aLock)
                {
                    if (mConnection == null)
                    {
                        mConnection = new SqlCeConnection(sConnectionString);
                        // A new connection counts as just closed, so it cannot be closed within
                        // its first five minutes.
                        lastCloseDate = DateTime.UtcNow;
                    }
                }
            }


            try
            {
                if (mConnection.State == ConnectionState.Closed)
                {

                    mConnection.Open();
                }
            }
            catch
            {
                openCounter--;
                openCloseMutex.ReleaseMutex();
                throw;
            }
            return mConnection;
        }

        public static void CloseAndUnlockConnection(SqlCeConnection connection)
        {
            // Decremented first so the zero test below sees this close.
            openCounter--;
            if (connection.State == ConnectionState.Open)
            {
                // Example: if the last close was three minutes ago, the connection stays open; if
                // it was six minutes ago and there is no open transaction and no other pending
                // open, it closes.
                if (
                            (lastCloseDate < DateTime.UtcNow.AddMinutes(-1 * CONNECTION_CLOSE_INTERVAL)) &&
                            (transactionCounter == 0) && (openCounter == 0)
                )
                {
                    connection.Close();
                    lastCloseDate = DateTime.UtcNow;
                }
            }
            // Must run on the thread that opened, since only the mutex owner can release it.
            openCloseMutex.ReleaseMutex();
        }

        public static SqlCeDataReader ExecuteReader(SqlCeCommand command)
        {
            return command.ExecuteReader();
        }

        public static object ExecuteScaler(SqlCeCommand command)
        {
            return command.ExecuteScalar();
        }

        public static int ExecuteNonQuery(SqlCeCommand command)
        {
            return command.ExecuteNonQuery();
        }

        public static SqlCeCommand GetSqlCommand(SqlCeConnection connection)
        {
            return connection.CreateCommand();
            

        }

        /// <summary>
        /// Maps the value's runtime type to a SqlDbType. Anything unlisted, such as long or
        /// decimal, becomes Variant, and so does null; 3.5f and 3.5 both give Float.
        /// </summary>
        public static SqlCeParameter GetParameter(string paramName, object value)
        {
            SqlDbType dbType = SqlDbType.Variant;
            if (value is string) dbType = SqlDbType.NVarChar;
            else if (value is Guid) dbType = SqlDbType.UniqueIdentifier;
            else if (value is byte[]) dbType = SqlDbType.Image;
            else if (value is int) dbType = SqlDbType.Int;
            else if (value is bool) dbType = SqlDbType.Bit;
            else if (value is DateTime) dbType = SqlDbType.DateTime;
            else if ((value is float) || (value is double)) dbType = SqlDbType.Float;
            
            return DBConnection.GetParameter(paramName, dbType, value);
        }

        public static SqlCeParameter GetParameter(string paramName, SqlDbType dbType, object value)
        {            
            // we added this because if we try pass valid "object" with nullable types its like passing a null and it breakes
            if (value == null) value = DBNull.Value;
            return new SqlCeParameter(paramName, dbType) { Value = value };
        }

        /// <summary>
        /// Counted until CloseTransaction, so the connection stays open while it runs.
        /// </summary>
        public static SqlCeTransaction BeginTransaction(SqlCeConnection connection)
        {
            transactionCounter++;
            return connection.BeginTransaction();
        }

        public static void CloseTransaction(SqlCeTransaction transaction, bool doCommit)
        {
            // A null transaction is ignored and leaves the counter unchanged.
            if (transaction != null)
            {
                transactionCounter --;


                if (doCommit)
                    transaction.Commit();
                else
                    transaction.Rollback();

                transaction.Dispose();
            }
        }
	}	
}
