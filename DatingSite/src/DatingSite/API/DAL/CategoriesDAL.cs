/*
 * Wraps the category stored procedures: three writes that can join a caller's transaction and five
 * reads that each open and close their own connection. Every command comes from
 * BaseDAL.GetSqlCommand with its connection open. Writes close it only when no transaction was
 * passed, so a transaction's connection stays open for its owner. Reads that return rows map each
 * row to a CategoryDTO through GetCategoryFromReader, which looks columns up by the names declared
 * below. All failures, including ones inside the mapping, reach the caller as DalException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Collections;
using DatingSite.API.Storage.DTO;
using DatingSite.API.Common.Exceptions;

namespace DatingSite.API.DAL
{
	/// <summary>
	/// Category relative DAL methods
	/// </summary>
	public class CategoriesDAL : BaseDAL
	{
		#region Database constants, all names used in database (Categories table)

		public const string DB_TABLE_CATEGORIES							= "Categories";

		/// <summary>
		/// These column names must match the result sets of the select procedures, since
		/// GetCategoryFromReader finds columns by name.
		/// </summary>
		public const string DB_TABLE_CATEGORIES_FIELD_ID				= "ID";
		public const string DB_TABLE_CATEGORIES_FIELD_USERID			= "UserID";
		public const string DB_TABLE_CATEGORIES_FIELD_CATEGORYNAME		= "CategoryName";
		public const string DB_TABLE_CATEGORIES_FIELD_ISNEWFRIENDSCATEGORY	= "IsNewFriendsCategory";

		#endregion

		#region Categories Table Data Access Methods

		/// <summary>
		/// Insert a category into database
		/// </summary>
		/// <param name="aUserId"></param>
		/// <param name="aCategoryName"></param>
		/// <param name="aIsNewFriendsCategory"></param>
		/// <param name="aTransaction"></param>
		/// <returns></returns>
		public static int InsertCategory(SqlInt32 aUserId, SqlString aCategoryName, SqlBoolean aIsNewFriendsCategory, SqlTransaction aTransaction)
		{
			SqlCommand unsecureCmd = null;

			try
			{
				// With a null transaction, GetSqlCommand opens a new connection; otherwise the
				// command runs on the transaction's own connection and is enlisted in it.
				unsecureCmd = BaseDAL.GetSqlCommand("spI_Category", aTransaction);

				unsecureCmd.Parameters.Add("@UserId", SqlDbType.Int).Value = aUserId;
				unsecureCmd.Parameters.Add("@CategoryName", SqlDbType.NVarChar, 50).Value = aCategoryName;
				unsecureCmd.Parameters.Add("@IsNewFriendsCategory", SqlDbType.Bit).Value = aIsNewFriendsCategory;

				// The procedure's RETURN value, taken here as the new row's identity, is what the
				// method returns; a procedure that returns nothing gives 0.
				unsecureCmd.Parameters.Add("@Identity", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;

				unsecureCmd.ExecuteNonQuery();

				return (int)unsecureCmd.Parameters["@Identity"].Value;
			}
			catch (Exception ex)
			{
				throw new DalException(ex.Message, ex);
			}
			finally
			{
				// Only a connection this method created is closed; a passed-in transaction still
				// needs its open connection for later commands and commit.
				if ((aTransaction == null) && (unsecureCmd != null))
				{
					unsecureCmd.Connection.Close();							
				}
			}
		}

		/// <summary>
		/// Change category name
		/// </summary>
		/// <param name="aID"></param>
		/// <param name="aCategoryName"></param>
		/// <param name="aTransaction"></param>
		/// <returns></returns>
		public static int ChangeName(SqlInt32 aID, SqlString aCategoryName, SqlTransaction aTransaction)
		{
			SqlCommand unsecureCmd = null;

			try
			{
				unsecureCmd = BaseDAL.GetSqlCommand("spU_ChangeCategoryName", aTransaction);

				unsecureCmd.Parameters.Add("@ID", SqlDbType.Int).Value = aID;
				unsecureCmd.Parameters.Add("@CategoryName", SqlDbType.NVarChar, 50).Value = aCategoryName;

				// The procedure's RETURN value is returned unchanged; nothing here checks it.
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
				if ((aTransaction == null) && (unsecureCmd != null))
				{
					unsecureCmd.Connection.Close();		
				}
			}
		}

		/// <summary>
		/// Delete category
		/// </summary>
		/// <param name="aID"></param>
		/// <param name="aTransaction"></param>
		/// <returns></returns>
		public static int DeleteCategory(SqlInt32 aID, SqlTransaction aTransaction)
		{
			SqlCommand unsecureCmd = null;

			try
			{
				// Deleting goes through the same transaction-aware overload as the other writes,
				// so a caller can group it with them in one transaction.
				unsecureCmd = BaseDAL.GetSqlCommand("spD_Category", aTransaction);

				unsecureCmd.Parameters.Add("@ID", SqlDbType.Int).Value = aID;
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
				if ((aTransaction == null) && (unsecureCmd != null))
				{
					unsecureCmd.Connection.Close();		
				}
			}		
		}

		#endregion

		#region Helper methods for retrive value from datareader

		/// <summary>
		/// Construct CategoryDTO from DataReader
		/// </summary>
		/// <param name="aReader"></param>
		/// <returns></returns>
		private static CategoryDTO GetCategoryFromReader(SqlDataReader aReader)
		{
			// Each getter throws on a NULL column, so a category row with a NULL name or flag
			// fails and surfaces as DalException from the calling method.
			int id = aReader.GetInt32(aReader.GetOrdinal( DB_TABLE_CATEGORIES_FIELD_ID ));
			int userId = aReader.GetInt32(aReader.GetOrdinal( DB_TABLE_CATEGORIES_FIELD_USERID ));
			string categoryName = aReader.GetString(aReader.GetOrdinal( DB_TABLE_CATEGORIES_FIELD_CATEGORYNAME ));
			bool isNewFriendsCategory = aReader.GetBoolean(aReader.GetOrdinal( DB_TABLE_CATEGORIES_FIELD_ISNEWFRIENDSCATEGORY ));

			return new CategoryDTO(id, userId, categoryName, isNewFriendsCategory);
		}
		#endregion

		#region DataReturning Methods

		/// <summary>
		/// Select Category and return CategoryDTO
		/// </summary>
		/// <param name="aID"></param>
		/// <returns></returns>
		public static CategoryDTO SelectCategory(SqlInt32 aID)
		{			
			SqlDataReader reader = null;
			SqlCommand unsecureCmd = null;
			
			try
			{
				// Reads use the overload without a transaction, so each one opens a fresh
				// connection that is closed in finally.
				unsecureCmd = BaseDAL.GetSqlCommand("spS_Category");
				
				unsecureCmd.Parameters.Add("@ID", SqlDbType.Int).Value = aID;

				reader = unsecureCmd.ExecuteReader();				

				// Only the first row is mapped; HasRows is checked first so Read can be called
				// once without testing its result.
				if(reader.HasRows)
				{
					reader.Read();
					return GetCategoryFromReader(reader);
				}
				else
				{	
					// A missing category yields a default-constructed CategoryDTO, never null, so
					// callers cannot test for null to detect absence.
					return new CategoryDTO();
				}
			}
			catch (Exception ex)
			{
				throw new DalException(ex.Message, ex);
			}
			finally
			{
				if(reader != null)
					reader.Close();
				if (unsecureCmd != null)
					unsecureCmd.Connection.Close();
			}
		}

		/// <summary>
		/// Get NewFriendsCategory for User and return CategoryDTO
		/// </summary>
		/// <param name="aUserID"></param>
		/// <returns></returns>
		public static CategoryDTO GetNewFriendCategoryForUser(SqlInt32 aUserID)
		{			
			SqlDataReader reader = null;
			SqlCommand unsecureCmd = null;
			
			try
			{
				unsecureCmd = BaseDAL.GetSqlCommand("spS_GetNewFriendsCategoryForUser");
				
				unsecureCmd.Parameters.Add("@UserID", SqlDbType.Int).Value = aUserID;

				reader = unsecureCmd.ExecuteReader();				

				if(reader.HasRows)
				{
					reader.Read();
					return GetCategoryFromReader(reader);
				}
				else
				{
					// This returns the same default DTO as SelectCategory when the user has no
					// such category.
					return new CategoryDTO();
				}				
			}
			catch (Exception ex)
			{
				throw new DalException(ex.Message, ex);
			}
			finally
			{
				if(reader != null)
					reader.Close();
				if (unsecureCmd != null)
					unsecureCmd.Connection.Close();
			}
		}

		/// <summary>
		/// Get Categories for User and return CategoryDTO array
		/// </summary>
		/// <param name="aUserID"></param>
		/// <returns></returns>
		public static CategoryDTO[] GetCategoriesForUser(int aUserID)
		{			
			SqlDataReader reader = null;
			SqlCommand unsecureCmd = null;
			
			try
			{
				unsecureCmd = BaseDAL.GetSqlCommand("spS_GetCategoriesForUser");
				
				// The ID is a plain int here, unlike the SqlInt32 parameters elsewhere, so a
				// database NULL cannot be passed.
				unsecureCmd.Parameters.Add("@UserID", SqlDbType.Int).Value = aUserID;

				reader = unsecureCmd.ExecuteReader();				

				// Rows are collected in an ArrayList and copied into a typed CategoryDTO array; no
				// rows gives a zero-length array, not null.
				ArrayList arrayList = new ArrayList();
				while (reader.Read())
				{
					arrayList.Add(GetCategoryFromReader(reader));
				}
				return (CategoryDTO[])arrayList.ToArray(typeof(CategoryDTO));
			}
			catch (Exception ex)
			{
				throw new DalException(ex.Message, ex);
			}
			finally
			{
				if(reader != null)
					reader.Close();
				if (unsecureCmd != null)
					unsecureCmd.Connection.Close();
			}
		}

		/// <summary>
		/// Get user owner of the category 
		/// </summary>
		/// <param name="aID"></param>
		/// <returns></returns>
		public static int GetCategoryOwnerUserID(SqlInt32 aID)
		{
			SqlCommand unsecureCmd = null;

			try
			{
				unsecureCmd = BaseDAL.GetSqlCommand("spS_GetCategoryOwnerUserID");

				unsecureCmd.Parameters.Add("@ID", SqlDbType.Int).Value = aID;

				object value = unsecureCmd.ExecuteScalar();

				// A null result, when no category has this ID, converts to 0; DBNull would instead
				// throw and become DalException.
				return Convert.ToInt32(value);
			}
			catch (Exception ex)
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
		/// Check whether category name exists for user 
		/// </summary>
		/// <param name="aUserID"></param>
		/// <param name="aCategoryName"></param>
		/// <returns></returns>
		public static bool CheckCategoryNameExist(SqlInt32 aUserID, SqlString aCategoryName)
		{
			SqlCommand unsecureCmd = null;

			try
			{
				unsecureCmd = BaseDAL.GetSqlCommand("spS_CheckCategoryNameExist");

				unsecureCmd.Parameters.Add("@UserID", SqlDbType.Int).Value = aUserID;
				unsecureCmd.Parameters.Add("@CategoryName", SqlDbType.NVarChar, 50).Value = aCategoryName;
				// Existence is reported through the procedure's RETURN value rather than through a
				// result set.
				unsecureCmd.Parameters.Add("@CategoryNameExist", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;

				unsecureCmd.ExecuteNonQuery();

				int result = (int)unsecureCmd.Parameters["@CategoryNameExist"].Value;
				// Only exactly 1 counts as existing; 0, 2 or any other value returns false.
				if (result == 1)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (Exception ex)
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
