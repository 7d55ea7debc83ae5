/*
 * Wraps friend-related database calls as static methods. Each method gets a command from
 * GetSqlCommand by name, binds its parameters, runs it and turns the result into an int, a bool or
 * a DTO. The write methods take an optional SqlTransaction and close the connection only when none
 * is given, so under a transaction the caller keeps the connection open and must close it. The
 * read methods always close their reader and connection. Identities and row counts come back
 * through a ReturnValue parameter, rows are mapped by column name through two private reader
 * helpers, and any failure is rethrown as a DalException with the original as its inner exception.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

using DatingSite.API.Common.Exceptions;
using DatingSite.API.Storage.DataObjects;
using DatingSite.API.Storage.DTO;

namespace DatingSite.API.DAL
{
	public class FriendsDAL : BaseDAL
	{
		#region Constants
		/// <summary>
		/// Table and column names. The column constants are what the reader helpers pass to
		/// GetOrdinal, so they must match the result-set column names exactly or the lookup throws.
		/// </summary>
		public const string  DB_TABLE_FRIENDS = "Friends";
		public const string  DB_TABLE_FRIENDS_FIELD_ID = "ID";
		public const string  DB_TABLE_FRIENDS_FIELD_CATEGORYID = "CategoryID";
		public const string  DB_TABLE_FRIENDS_FIELD_FRIENDID = "FriendUserID";
		#endregion

		/// <summary>
		/// Returns the integer the command hands back as its return value, read only after
		/// ExecuteNonQuery has finished. If that value is not an int the cast throws, and the error
		/// reaches the caller as a DalException.
		/// </summary>
		public static int InsertFriend(SqlInt32 aCategoryID, SqlInt32 aFriendUserID, SqlTransaction aTransaction)
		{
			SqlCommand		lCommand = null;

			try
			{
				lCommand = GetSqlCommand("spI_Friend", aTransaction);
				lCommand.Parameters.Add("@CategoryID", SqlDbType.Int).Value = aCategoryID;
				lCommand.Parameters.Add("@FriendUserID", SqlDbType.Int).Value = aFriendUserID;
				lCommand.Parameters.Add("@Identity", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
				lCommand.ExecuteNonQuery();
				return (int) lCommand.Parameters["@Identity"].Value;
			}
			catch(Exception e)
			{
				throw new DalException(e.Message, e);
			}
			finally
			{
				// Under a transaction the connection belongs to the caller and must stay open for
				// its later commands, so it is closed here only when no transaction was given.
				// lCommand is still null if GetSqlCommand itself threw.
				if((aTransaction == null) && (lCommand != null))
					lCommand.Connection.Close();
			}
		}

		/// <summary>
		/// Takes the owning user's ID rather than a category ID. Like InsertFriend, it returns the
		/// command's integer return value.
		/// </summary>
		public static int AddInNewFriendsCategory(SqlInt32 aUserID, SqlInt32 aFriendUserID, SqlTransaction aTransaction)
		{
			SqlCommand		lCommand = null;

			try
			{
				lCommand = GetSqlCommand("spI_AddInNewFriendsCategory", aTransaction);
				lCommand.Parameters.Add("@UserID", SqlDbType.Int).Value = aUserID;
				lCommand.Parameters.Add("@FriendUserID", SqlDbType.Int).Value = aFriendUserID;
				lCommand.Parameters.Add("@Identity", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
				lCommand.ExecuteNonQuery();
				return (int) lCommand.Parameters["@Identity"].Value;
			}
			catch(Exception e)
			{
				throw new DalException(e.Message, e);
			}
			finally
			{
				if((aTransaction == null) && (lCommand != null))
					lCommand.Connection.Close();
			}
		}

		public static int MoveFriend(SqlInt32 aID, SqlInt32 aCategoryID, SqlTransaction aTransaction)
		{
			SqlCommand		lCommand = null;

			try
			{
				lCommand = GetSqlCommand("spU_MoveFriend", aTransaction);
				lCommand.Parameters.Add("@ID", SqlDbType.Int).Value = aID;
				lCommand.Parameters.Add("@CategoryID", SqlDbType.Int).Value = aCategoryID;
				lCommand.Parameters.Add("@RowCount", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
				lCommand.ExecuteNonQuery();
				return (int) lCommand.Parameters["@RowCount"].Value;
			}
			catch(Exception e)
			{
				throw new DalException(e.Message, e);
			}
			finally
			{
				if((aTransaction == null) && (lCommand != null))
					lCommand.Connection.Close();
			}
		}

		/// <summary>
		/// Deletes by friend row ID, using the same transaction and connection handling as the
		/// other write methods.
		/// </summary>
		public static int DeleteFriend(SqlInt32 aID, SqlTransaction aTransaction)
		{
			SqlCommand		lCommand = null;

			try
			{
				lCommand = GetSqlCommand("spD_Friend", aTransaction);
				lCommand.Parameters.Add("@ID", SqlDbType.Int).Value = aID;
				lCommand.Parameters.Add("@RowCount", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
				lCommand.ExecuteNonQuery();
				return (int) lCommand.Parameters["@RowCount"].Value;
			}
			catch(Exception e)
			{
				throw new DalException(e.Message, e);
			}
			finally
			{
				if((aTransaction == null) && (lCommand != null))
					lCommand.Connection.Close();
			}
		}

		/// <summary>
		/// Builds a FriendRecordDTO from the current row: the row ID, the category ID and the
		/// friend user ID, each looked up by column name.
		/// </summary>
		private static FriendRecordDTO GetFriendRecordFromReader(SqlDataReader aReader)
		{
			int	lID = aReader.GetInt32(aReader.GetOrdinal(DB_TABLE_FRIENDS_FIELD_ID));
			int	lCategoryID = aReader.GetInt32(aReader.GetOrdinal(DB_TABLE_FRIENDS_FIELD_CATEGORYID));
			int	lFriendID = aReader.GetInt32(aReader.GetOrdinal(DB_TABLE_FRIENDS_FIELD_FRIENDID));

			return new FriendRecordDTO(lID, lCategoryID, lFriendID);
		}

		/// <summary>
		/// Reads a UserName column in place of the category ID, so any result set passed in must
		/// carry that column besides the Friends columns.
		/// </summary>
		private static FriendDTO GetFriendFromReader(SqlDataReader aReader)
		{
			int		lID = aReader.GetInt32(aReader.GetOrdinal(DB_TABLE_FRIENDS_FIELD_ID));
			string	lUserName = aReader.GetString(aReader.GetOrdinal("UserName"));
			int		lFriendID = aReader.GetInt32(aReader.GetOrdinal(DB_TABLE_FRIENDS_FIELD_FRIENDID));

			return new FriendDTO(lID, lUserName, lFriendID);
		}

		public static FriendRecordDTO SelectFriend(SqlInt32 aID)
		{
			SqlDataReader	lReader = null;
			SqlCommand		lCommand = null;

			try
			{
				lCommand = GetSqlCommand("spS_Friend");

				lCommand.Parameters.Add("@ID", SqlDbType.Int).Value = aID;

				lReader = lCommand.ExecuteReader();

				// Only the first row is read. When there are no rows, a default-constructed
				// FriendRecordDTO is returned rather than null.
				if (lReader.HasRows)
				{
					lReader.Read();
					return GetFriendRecordFromReader(lReader);
				}
				return new FriendRecordDTO();
			}
			catch(Exception e)
			{
				throw new DalException(e.Message, e);
			}
			finally
			{
				if (lReader != null)
					lReader.Close();
				if(lCommand != null)
					lCommand.Connection.Close();
			}
		}

		/// <summary>
		/// Returns an empty array, never null, when no rows come back. Rows keep the order the
		/// query returns them in.
		/// </summary>
		public static FriendDTO[] GetFriendsForCategory(int aCategoryID)
		{
			SqlDataReader	lReader = null;
			SqlCommand		lCommand = null;
			
			try
			{
				lCommand = GetSqlCommand("spS_GetFriendsForCategory");

				lCommand.Parameters.Add("@CategoryID", SqlDbType.Int).Value = aCategoryID;

				lReader = lCommand.ExecuteReader();

				ArrayList lFriendsArray = new ArrayList();
				while (lReader.Read())
				{
					FriendDTO lFriend = GetFriendFromReader(lReader);
					lFriendsArray.Add(lFriend);
				}

				return (FriendDTO[]) lFriendsArray.ToArray(typeof(FriendDTO));
			}
			catch(Exception e)
			{
				throw new DalException(e.Message, e);
			}
			finally
			{
				if (lReader != null)
					lReader.Close();
				if(lCommand != null)
					lCommand.Connection.Close();
			}
		}

		/// <summary>
		/// Reads column 0 of the first row by position rather than by name. A result of 0 means no
		/// row was found.
		/// </summary>
		public static int GetFriendOwnerUserID(SqlInt32 aID)
		{
			SqlDataReader	lReader = null;
			SqlCommand		lCommand = null;

			try
			{
				lCommand = GetSqlCommand("spS_GetFriendOwnerUserID");
				lCommand.Parameters.Add("@ID", SqlDbType.Int).Value = aID;
				lReader = lCommand.ExecuteReader();

				if (lReader.HasRows)
				{
					lReader.Read();
					return lReader.GetInt32(0);
				}
				return 0;
			}
			catch(Exception e)
			{
				throw new DalException(e.Message, e);
			}
			finally
			{
				if (lReader != null)
					lReader.Close();
				if(lCommand != null)
					lCommand.Connection.Close();
			}
		}

		public static bool CheckFriendExist(SqlInt32 aUserID, SqlInt32 aFriendUserID)
		{
			SqlCommand		lCommand = null;

			try
			{
				lCommand = GetSqlCommand("spS_CheckFriendExist");
				lCommand.Parameters.Add("@UserID", SqlDbType.Int).Value = aUserID;
				lCommand.Parameters.Add("@FriendUserID", SqlDbType.Int).Value = aFriendUserID;
				lCommand.Parameters.Add("@FriendExist", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
				lCommand.ExecuteNonQuery();
				
				// Only a return value of exactly 1 counts as existing; 0, 2 or any other number
				// gives false.
				int lQueryResult = (int) lCommand.Parameters["@FriendExist"].Value;
				if(lQueryResult == 1)
					return true;
				else
					return false;
			}
			catch(Exception e)
			{
				throw new DalException(e.Message, e);
			}
			finally
			{
				if(lCommand != null)
					lCommand.Connection.Close();
			}
		}
	}
}
