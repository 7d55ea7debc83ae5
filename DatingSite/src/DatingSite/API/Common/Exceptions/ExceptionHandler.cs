using System;
using System.Data.SqlClient;
using System.Data;
using System.Diagnostics;
using DatingSite.API.DAL;
using DatingSite.API.Common;

namespace DatingSite.API.Common.Exceptions
{
	/// <summary>
	/// ExceptionHandler class
	/// </summary>
	public class ExceptionHandler
	{

		#region Exception sqls

		/// <summary>
		/// name of stored procedure to log exception
		/// </summary>
		private const string LOG_EXCEPTION_STORED_PROCEDURE_NAME = "spI_ExceptionsLog";

		#endregion

		#region Constructors

		/// <summary>
		/// Default constructor 
		/// </summary>
		public ExceptionHandler()
		{
		}
		#endregion

		#region Methods

		/// <summary>
		/// Take action to handle system exception:
		/// log the exception information as much as possible
		/// </summary>
		/// <param name="ex"></param>
		public static void HandleException(Exception ex)
		{
			// Logging is the only handling. If logging fails, the caller receives a plain
			// Exception that wraps the logging error.
			LogException(ex);
		}

		/// <summary>
		/// Log exception information to database
		/// </summary>
		/// <param name="aException">Exception to log</param>
		private static void LogException(Exception aException)
		{
			SqlConnection logConnection = null;

			try
			{

				// The log uses its own new connection, so it does not depend on the connection of
				// the operation that failed.
				logConnection = BaseDAL.GetSqlConnection();

				SqlCommand logCommand = new SqlCommand(LOG_EXCEPTION_STORED_PROCEDURE_NAME, logConnection);

				logCommand.CommandType = CommandType.StoredProcedure;

				string exceptionType = aException.GetType().Name;

				// Walks the whole chain of inner exceptions, not only the first.
				string innerExceptionMessage = GetInnerExceptions(aException);

				string exceptionMessage = aException.Message;

				string stackTrace = aException.StackTrace;

				string sourceObject = aException.Source;

				string sourceMethod = aException.TargetSite.Name;

				// These sizes bound what is stored. A message or stack trace longer than 512 or
				// 4096 characters is cut to that length.
				logCommand.Parameters.Add("@ExceptionType", SqlDbType.VarChar, 50).Value = exceptionType;
				logCommand.Parameters.Add("@Message", SqlDbType.VarChar, 512).Value = exceptionMessage;
				logCommand.Parameters.Add("@InnerExceptions", SqlDbType.VarChar, 1024).Value = innerExceptionMessage;
				logCommand.Parameters.Add("@StackTrace", SqlDbType.VarChar, 4096).Value = stackTrace;
				logCommand.Parameters.Add("@SourceObject", SqlDbType.VarChar, 50).Value = sourceObject;
				logCommand.Parameters.Add("@SourceMethod", SqlDbType.VarChar, 50).Value = sourceMethod;
				logCommand.Parameters.Add("@AdditionalInformation", SqlDbType.VarChar, 50).Value = DBNull.Value;

				if (logCommand.Connection.State == ConnectionState.Closed)
				{
					logCommand.Connection.Open();
				}

				logCommand.ExecuteNonQuery();
			}
			catch (Exception ex)
			{
				throw new Exception("Unhandable exception in Exception in ExceptionHandler", ex);
			}
			finally
			{
				// Runs on success and on failure, so the logging connection is never left open.
				if (logConnection != null)
					logConnection.Close();
			}
		}

		/// <summary>
		/// Get the concatenated messages of the inner exceptions of the exception
		/// </summary>
		/// <param name="aException"></param>
		/// <returns>messages of the inner exceptions of the exception </returns>
		private static string GetInnerExceptions(Exception aException)
		{
			// Recursion stops at the innermost exception. For A wrapping B wrapping C the result
			// is "B message\nC message\n". With no inner exception the result is "".
			if (aException.InnerException != null)
			{
				string innerException = aException.InnerException.Message + "\n" +
					GetInnerExceptions(aException.InnerException);

				return innerException;
			}

			return "";
		}


		#endregion
	}
}
