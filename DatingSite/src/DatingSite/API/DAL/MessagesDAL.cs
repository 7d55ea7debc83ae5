/*
 * Provides static message operations: sending a message, deleting all messages to a user, marking
 * a conversation read, and reading conversations and per-sender new-message counts. Each operation
 * runs a named command from GetSqlCommand. The write methods and the GetConversation and
 * GetFullConversation reads accept a SqlTransaction and leave the connection open when one is
 * given; the other methods always close it. Rows become MessageDTOs through GetMessageFromReader,
 * which expects the sender and recipient user names alongside the Messages columns.
 * GetFullConversationDataTable returns the same full-conversation query as an untyped DataTable
 * instead, and every error is wrapped in a DalException.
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
	public class MessagesDAL : BaseDAL
	{
		#region Constants
		/// <summary>
		/// Column names that GetMessageFromReader and GetNewMessagesCounts pass to GetOrdinal; a
		/// renamed result column makes that lookup throw.
		/// </summary>
		public const string  DB_TABLE_MESSAGES = "Messages";
		public const string  DB_TABLE_MESSAGES_FIELD_ID = "ID";
		public const string  DB_TABLE_MESSAGES_FIELD_USERIDFROM = "UserIDFrom";
		public const string  DB_TABLE_MESSAGES_FIELD_USERIDTO = "UserIDTo";
		public const string  DB_TABLE_MESSAGES_FIELD_TIMESENT = "TimeSent";
		public const string  DB_TABLE_MESSAGES_FIELD_MESSAGETEXT = "MessageText";
		public const string  DB_TABLE_MESSAGES_FIELD_ISNEW = "IsNew";

		/// <summary>
		/// Columns produced by the queries rather than stored in Messages: the two user names and
		/// the per-sender count read by GetNewMessagesCounts.
		/// </summary>
		public const string  DB_FIELD_USERNAMEFROM = "UserNameFrom";
		public const string  DB_FIELD_USERNAMETO = "UserNameTo";
		public const string  DB_FIELD_MESSAGESCOUNT = "MessagesCount";
		#endregion

		public static int InsertMessage(SqlInt32 aUserIDFrom, SqlInt32 aUserIDTo, SqlString aMessageText, SqlTransaction aTransaction)
		{
			SqlCommand		lCommand = null;
		
			try
			{
				lCommand = GetSqlCommand("spI_Message", aTransaction);

				lCommand.Parameters.Add("@UserIDFrom", SqlDbType.Int).Value = aUserIDFrom;
				lCommand.Parameters.Add("@UserIDTo", SqlDbType.Int).Value = aUserIDTo;
				// The text is bound as non-Unicode varchar with a declared size of 7000.
				lCommand.Parameters.Add("@MessageText", SqlDbType.VarChar, 7000).Value = aMessageText;

				SqlParameter lParamIdentity = new SqlParameter("@Identity", SqlDbType.Int);
				lParamIdentity.Direction = ParameterDirection.ReturnValue;
				lCommand.Parameters.Add(lParamIdentity);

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

		public static int DeleteAllMessagesToUser(SqlInt32 aUserID, SqlTransaction aTransaction)
		{
			SqlCommand		lCommand = null;

			try
			{
				lCommand = GetSqlCommand("spD_AllMessagesToUser", aTransaction);

				lCommand.Parameters.Add("@UserID", SqlDbType.Int).Value = aUserID;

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
		/// Passes the sender, the recipient and a message count to the command, and returns its
		/// integer return value. The connection stays open when a transaction is given.
		/// </summary>
		public static int MarkConversationRead(SqlInt32 aUserIDFrom, SqlInt32 aUserIDTo, SqlInt32 aMessagesCount, SqlTransaction aTransaction)
		{
			SqlCommand		lCommand = null;

			try
			{
				lCommand = GetSqlCommand("spU_MarkConversationRead", aTransaction);

				lCommand.Parameters.Add("@UserIDFrom", SqlDbType.Int).Value = aUserIDFrom;
				lCommand.Parameters.Add("@UserIDTo", SqlDbType.Int).Value = aUserIDTo;
				lCommand.Parameters.Add("@MessagesCount", SqlDbType.Int).Value = aMessagesCount;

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
		/// All eight fields are read by name with typed getters, so a NULL in any of them throws
		/// and ends the whole read with a DalException.
		/// </summary>
		private static MessageDTO GetMessageFromReader(SqlDataReader aReader)
		{
			int		lID = aReader.GetInt32(aReader.GetOrdinal(DB_TABLE_MESSAGES_FIELD_ID));
			int		lUserIDFrom = aReader.GetInt32(aReader.GetOrdinal(DB_TABLE_MESSAGES_FIELD_USERIDFROM));
			int		lUserIDTo = aReader.GetInt32(aReader.GetOrdinal(DB_TABLE_MESSAGES_FIELD_USERIDTO));

			string	lUserNameFrom = aReader.GetString(aReader.GetOrdinal(DB_FIELD_USERNAMEFROM));
			string	lUserNameTo = aReader.GetString(aReader.GetOrdinal(DB_FIELD_USERNAMETO));

			DateTime	lTimeSent = aReader.GetDateTime(aReader.GetOrdinal(DB_TABLE_MESSAGES_FIELD_TIMESENT));
			string		lMessageText = aReader.GetString(aReader.GetOrdinal(DB_TABLE_MESSAGES_FIELD_MESSAGETEXT));
			bool		lIsNew = aReader.GetBoolean(aReader.GetOrdinal(DB_TABLE_MESSAGES_FIELD_ISNEW));

			return new MessageDTO(lID,
				lUserIDFrom, lUserIDTo,
				lUserNameFrom, lUserNameTo,
				lTimeSent, lMessageText, lIsNew);
		}

		/// <summary>
		/// Overload with no transaction, so the connection is closed once the read ends.
		/// </summary>
		public static MessageDTO[] GetConversation(SqlInt32 aUserID1, SqlInt32 aUserID2, SqlInt32 aMessagesCount)
		{
			return GetConversation(aUserID1, aUserID2, aMessagesCount, null);
		}

		/// <summary>
		/// Collects every row into a list, then copies the list into a typed array. An empty result
		/// gives an empty array, never null.
		/// </summary>
		public static MessageDTO[] GetConversation(SqlInt32 aUserID1, SqlInt32 aUserID2, SqlInt32 aMessagesCount, SqlTransaction aTransaction)
		{
			SqlDataReader	lReader = null;
			SqlCommand		lCommand = null;

			try
			{
				lCommand = GetSqlCommand("spS_GetConversation", aTransaction);

				lCommand.Parameters.Add("@UserID1", SqlDbType.Int).Value = aUserID1;
				lCommand.Parameters.Add("@UserID2", SqlDbType.Int).Value = aUserID2;
				lCommand.Parameters.Add("@MessagesCount", SqlDbType.Int).Value = aMessagesCount;

				lReader = lCommand.ExecuteReader();
				
				ArrayList lTempConversation = new ArrayList();
				while (lReader.Read())
				{
					lTempConversation.Add(GetMessageFromReader(lReader));
				}
				// Closes the reader before returning on success; the close in finally handles
				// exits through an exception.
				lReader.Close();

				return (MessageDTO[]) lTempConversation.ToArray(typeof(MessageDTO));

			}
			catch(Exception e)
			{
				throw new DalException(e.Message, e);
			}
			finally
			{
				if (lReader != null)
					lReader.Close();

				// Under a transaction only the reader is closed, so the connection stays open for
				// the caller's following commands.
				if((aTransaction == null) && (lCommand != null))
					lCommand.Connection.Close();
			}
		}

		/// <summary>
		/// Maps rows the same way as GetConversation but passes no message count to the command.
		/// </summary>
		public static MessageDTO[] GetFullConversation(SqlInt32 aUserID1, SqlInt32 aUserID2, SqlTransaction aTransaction)
		{
			SqlDataReader	lReader = null;
			SqlCommand		lCommand = null;

			try
			{
				lCommand = GetSqlCommand("spS_GetFullConversation", aTransaction);

				lCommand.Parameters.Add("@UserID1", SqlDbType.Int).Value = aUserID1;
				lCommand.Parameters.Add("@UserID2", SqlDbType.Int).Value = aUserID2;

				lReader = lCommand.ExecuteReader();
				
				ArrayList lConversation = new ArrayList();
				while (lReader.Read())
				{
					lConversation.Add(GetMessageFromReader(lReader));
				}

				return (MessageDTO[]) lConversation.ToArray(typeof(MessageDTO));

			}
			catch(Exception e)
			{
				throw new DalException(e.Message, e);
			}
			finally
			{
				if (lReader != null)
					lReader.Close();

				if((aTransaction == null) && (lCommand != null))
					lCommand.Connection.Close();
			}
		}

		/// <summary>
		/// Fill loads the whole result into a new DataTable whose columns keep the names the query
		/// returns, so callers index by those names. There is no transaction parameter, and the
		/// finally block always closes the connection.
		/// </summary>
		public static DataTable GetFullConversationDataTable(SqlInt32 aUserID1, SqlInt32 aUserID2)
		{
			SqlCommand		lCommand = null;

			try
			{
				lCommand = GetSqlCommand("spS_GetFullConversation");

				lCommand.Parameters.Add("@UserID1", SqlDbType.Int).Value = aUserID1;
				lCommand.Parameters.Add("@UserID2", SqlDbType.Int).Value = aUserID2;
				SqlDataAdapter lDataAdapter = new SqlDataAdapter(lCommand);
				DataTable lConversation = new DataTable();
				lDataAdapter.Fill(lConversation);
				
				return lConversation;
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

		/// <summary>
		/// Returns one DTO per row, pairing a sender's ID with that row's MessagesCount. An empty
		/// result gives an empty array.
		/// </summary>
		public static NewMessagesCountDTO[] GetNewMessagesCounts(SqlInt32 aUserID)
		{
			SqlDataReader	lReader = null;
			SqlCommand		lCommand = null;

			try
			{
				lCommand = GetSqlCommand("spS_GetNewMessagesCounts");

				lCommand.Parameters.Add("@UserID", SqlDbType.Int).Value = aUserID;

				lReader = lCommand.ExecuteReader();

				ArrayList lNewMessagesCounts = new ArrayList();
				while (lReader.Read())
				{
					NewMessagesCountDTO lNewMessagesCount;
					int lUserIDFrom = lReader.GetInt32(lReader.GetOrdinal(DB_TABLE_MESSAGES_FIELD_USERIDFROM));
					int lMessagesCount = lReader.GetInt32(lReader.GetOrdinal(DB_FIELD_MESSAGESCOUNT));
					lNewMessagesCount = new NewMessagesCountDTO(lUserIDFrom, lMessagesCount);
					lNewMessagesCounts.Add(lNewMessagesCount);
				}

				return (NewMessagesCountDTO[])
					lNewMessagesCounts.ToArray(typeof(NewMessagesCountDTO));
			}
			catch(Exception e)
			{
				throw new DalException(e.Message, e);
			}
			finally
			{
				if(lReader != null)
					lReader.Close();
				if(lCommand != null)
					lCommand.Connection.Close();
			}
		}
	}
}
