/*
 * Runs three admin-credential stored procedures through commands from BaseDAL.GetSqlCommand, which
 * come back with their connection already open. Password values are VarChar(32), the length of the
 * hex strings Utils.GetMd5Hash returns. Any failure is rethrown as DalException with the original
 * as inner exception. ChangeAdminPassword can join a caller's transaction and then leaves the
 * connection open for the transaction's owner, while the two lookups always close their
 * connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using DatingSite.API.Storage.DTO;
using DatingSite.API.Common.Exceptions;

namespace DatingSite.API.DAL
{
	/// <summary>
	/// ADMIN relative DAL methods
	/// </summary>
	public class AdminsDAL : BaseDAL
	{
		#region Database constants, all names used in database (AdminCredentials table)

		public const string DB_TABLE_ADMIN						= "AdminCredentials";

		public const string DB_TABLE_ADMIN_FIELD_ID				= "ID";
		public const string DB_TABLE_ADMIN_FIELD_USERNAME		= "UserName";
		public const string DB_TABLE_ADMIN_FIELD_MD5PASS		= "Md5Password";

		#endregion

		#region AdminCredentials Table Data Access Methods

		/// <summary>
		/// Change Admin password
		/// </summary>
		/// <param name="aID"></param>
		/// <param name="aOldPasswordMd5"></param>
		/// <param name="aNewPasswordMd5"></param>
		/// <param name="aTransaction"></param>
		/// <returns></returns>
		public static int ChangeAdminPassword(SqlInt32 aID, SqlString aOldPasswordMd5, SqlString aNewPasswordMd5, SqlTransaction aTransaction)
		{
			SqlCommand unsecureCmd = null;

			try
			{
				unsecureCmd = BaseDAL.GetSqlCommand("spU_ChangeAdminPassword", aTransaction);

				unsecureCmd.Parameters.Add("@ID", SqlDbType.Int).Value = aID;
				unsecureCmd.Parameters.Add("@OldPasswordMd5", SqlDbType.VarChar, 32).Value = aOldPasswordMd5;
				unsecureCmd.Parameters.Add("@NewPasswordMd5", SqlDbType.VarChar, 32).Value = aNewPasswordMd5;
				// The procedure's RETURN value is read through this parameter and handed back to
				// the caller unchanged.
				unsecureCmd.Parameters.Add("@RowCount", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;

				unsecureCmd.ExecuteNonQuery();

				return (int)unsecureCmd.Parameters["@RowCount"].Value;
			}
			catch (Exception ex)
			{
				throw new DalException(ex.Message, ex);
			}
			finally
			{
				// With a transaction, the connection belongs to it and must stay open until commit
				// or rollback; otherwise the command's own connection is closed here.
				if ((aTransaction == null) && (unsecureCmd != null))
				{
					unsecureCmd.Connection.Close();		
				}
			}		
		}

		/// <summary>
		/// Get Admin password hash
		/// </summary>
		/// <param name="aID"></param>
		/// <returns>md5password hash from database</returns>
		public static string GetAdminPasswordHash(SqlInt32 aID)
		{
			SqlCommand unsecureCmd = null;

			try
			{
				unsecureCmd = BaseDAL.GetSqlCommand("spS_GetAdminPasswordHash");

				unsecureCmd.Parameters.Add("@ID", SqlDbType.Int).Value = aID;

				object value = unsecureCmd.ExecuteScalar();

				// Convert.ToString turns a null or DBNull result, as when no row matches, into an
				// empty string rather than null.
				return Convert.ToString(value);
			}
			catch(Exception ex)
			{
				throw new DalException(ex.Message, ex);
			}
			finally
			{
				if (unsecureCmd != null)
					unsecureCmd.Connection.Close();
			}
		}

		/// <summary>
		/// Check admin credientials
		/// </summary>
		/// <param name="aUserName"></param>
		/// <param name="aMd5Password"></param>
		/// <returns>
		/// 0 if not exist, otherwise the ID
		/// </returns>
		public static int CheckAdminCredentials(SqlString aUserName, SqlString aMd5Password)
		{
			SqlCommand unsecureCmd = null;

			try
			{
				unsecureCmd = BaseDAL.GetSqlCommand("spS_CheckAdminCredentials");

				unsecureCmd.Parameters.Add("@UserName", SqlDbType.VarChar, 30).Value = aUserName;
				unsecureCmd.Parameters.Add("@Md5Password", SqlDbType.VarChar, 32).Value = aMd5Password;

				object value = unsecureCmd.ExecuteScalar();

				// Convert.ToInt32 of a null result, as when the query yields no rows, gives 0,
				// which is how the documented not-found value arises.
				return Convert.ToInt32(value);
			}
			catch(Exception ex)
			{
				throw new DalException(ex.Message, ex);
			}
			finally
			{
				if (unsecureCmd != null)
					unsecureCmd.Connection.Close();
			}	
		}

		#endregion
	}
}
