using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using DatingSite.API.Common;
using DatingSite.API.Common.Exceptions;

namespace DatingSite.API.DAL
{
	/// <summary>
	/// We build our DALs on the base of BaseDAL, 
	/// so our DALs share the feature of preparation of SqlCommand and release of SqlConnection
	/// </summary>
	public class BaseDAL
	{

		#region Private database helper methods

		/// <summary>
		/// Open a new connection and begin a transaction on it
		/// </summary>
		/// <returns></returns>
		public static SqlTransaction GetSqlTransaction()
		{
			// The connection stays open after this. The caller must close it through the
			// transaction's Connection.
			SqlConnection sqlCon = BaseDAL.GetSqlConnection();

			if (sqlCon.State == ConnectionState.Closed)
			{
				sqlCon.Open();
			}

			return sqlCon.BeginTransaction();
		}

		/// <summary>
		/// Get connection to database
		/// </summary>		
		/// <returns></returns>
		public static SqlConnection GetSqlConnection(string aDatabaseConnectionString)
		{
			try
			{
				SqlConnection sqlCon;

				// null means the connection string configured under siteDatabaseConnectionString.
				if (aDatabaseConnectionString == null)
				{
					string connectionString = SiteGlobals.GetDatabaseConnectionString();
					sqlCon = new SqlConnection(connectionString);
				}
				else
				{
					sqlCon = new SqlConnection(aDatabaseConnectionString);
				}

				// Returned unopened; the command helpers open it.
				return sqlCon;
			}
			catch(Exception ex)
			{
				throw new DalException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Get database connection
		/// </summary>
		/// <returns></returns>
		public static SqlConnection GetSqlConnection()
		{
			return BaseDAL.GetSqlConnection(null);
		}

		/// <summary>
		/// Release connection
		/// </summary>
		/// <param name="aSqlConnection"></param>
		public static void ReleaseSQLConnection(SqlConnection aSqlConnection)
		{
			try
			{
				if (aSqlConnection != null)
				{
					aSqlConnection.Close();
				}
			}
			catch (Exception ex)
			{
				throw new DalException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Get SqlInt32 value, if aValue is equal to 0, then return null object
		/// </summary>
		/// <param name="aValue"></param>
		/// <returns></returns>
		public static SqlInt32 GetNulableInt32(int aValue)
		{
			// 0 becomes database NULL, so the value 0 itself can never be sent through this
			// helper.
			if (aValue == 0)
			{
				return SqlInt32.Null;
			}
			else
			{
				return new SqlInt32(aValue);
			}
		}

		/// <summary>
		/// Get SqlString value, if aValue is "", then return null object
		/// </summary>
		/// <param name="aValue"></param>
		/// <returns></returns>
		public static SqlString GetNulableString(string aValue)
		{
			// Only the exact empty string maps to NULL; whitespace is sent as is.
			if (aValue == "")
			{
				return SqlString.Null;
			}
			else
			{
				return new SqlString(aValue);
			}
		}

		/// <summary>
		/// Get normal SqlCommand object
		/// </summary>
		/// <param name="aStoredProcedureName"></param>
		/// <returns></returns>
		public static SqlCommand GetSqlCommand(string aStoredProcedureName)
		{
			// Opens a new connection on every call. It stays open until the caller closes the
			// command's connection.
			SqlConnection sqlCon	= BaseDAL.GetSqlConnection();
			SqlCommand cmd			= BaseDAL.GetSqlCommand(aStoredProcedureName, null, sqlCon);

			return cmd;
		}

		/// <summary>
		/// Get SqlCommand object used in transaction
		/// </summary>
		/// <param name="aStoredProcedureName"></param>
		/// <param name="aTransaction"></param>
		/// <returns></returns>
		public static SqlCommand GetSqlCommand(string aStoredProcedureName, SqlTransaction aTransaction)
		{
			if (aTransaction == null)
			{
				return BaseDAL.GetSqlCommand(aStoredProcedureName, null, GetSqlConnection());
			}
			else
			{
				return BaseDAL.GetSqlCommand(aStoredProcedureName, aTransaction, null);
			}
		}

		/// <summary>
		/// Another normal SqlCommand object
		/// </summary>
		/// <param name="aStoredProcedureName"></param>
		/// <param name="aSqlConnection"></param>
		/// <returns></returns>
		public static SqlCommand GetSqlCommand(string aStoredProcedureName, SqlConnection aSqlConnection)
		{
			return BaseDAL.GetSqlCommand(aStoredProcedureName, null, aSqlConnection);
		}

		/// <summary>
		/// This private method construct SqlCommand object
		/// </summary>
		/// <param name="aStoredProcedureName"></param>
		/// <param name="aTransaction"></param>
		/// <param name="aSqlConnection"></param>
		/// <returns></returns>
		private static SqlCommand GetSqlCommand (string aStoredProcedureName, SqlTransaction aTransaction, SqlConnection aSqlConnection)
		{
			SqlCommand cmd = null;
			try
			{
				// With a transaction, any passed connection is ignored and the transaction's own
				// connection is used.
				if (aTransaction != null)
				{
					cmd = new SqlCommand(aStoredProcedureName, aTransaction.Connection);
				}
				else
				{
					cmd = new SqlCommand(aStoredProcedureName, aSqlConnection);
				}

				cmd.CommandType = CommandType.StoredProcedure;

				// Opening here lets callers execute at once. A connection that is already open,
				// such as a transaction's, is left as is.
				if (cmd.Connection.State == ConnectionState.Closed)
				{
					cmd.Connection.Open();
				}

				if (aTransaction != null)
				{
					// SqlClient requires a command on a connection with a pending transaction to
					// carry that transaction.
					cmd.Transaction = aTransaction;
				}

				return cmd;
			}
			catch (Exception ex)
			{
				throw new DalException(ex.Message, ex);
			}
		}

		#endregion
	}
}
