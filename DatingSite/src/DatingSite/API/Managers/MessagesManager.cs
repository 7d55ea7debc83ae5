/*
 * Handles messages for members. Each public method checks the session through SessionManager,
 * calls MessagesDAL (and FriendsDAL when sending) and wraps the outcome in a status or result
 * object. Exceptions go to ExceptionHandler and are reported as InternalServerError. SendMessage
 * alone opens its own connection and transaction, so storing the message and the new-friend entry
 * succeed or fail together. GetConversationXml checks for an admin session; the other methods
 * check for the member's own session.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;

using API.Storage.ResultObjects;

using DatingSite.API.Common.Exceptions;
using DatingSite.API.DAL;
using DatingSite.API.Storage.DataObjects;
using DatingSite.API.Storage.ResultObjects;
using DatingSite.API.Storage.StatusObjects;


namespace DatingSite.API.Managers
{
	/// <summary>
	/// Messages between members; a message from someone who is not yet among the recipient's
	/// friends puts the sender into the recipient's new friends category.
	/// </summary>
	public class MessagesManager
	{
		private static MessagesManager mInstance = new MessagesManager();
		public static MessagesManager Instance
		{
			get
			{
				return mInstance;
			}
		}

		public GetNewMessagesCountsResult GetNewMessagesCounts(int aUserID, string aSessionID)
		{
			try
			{
				if (SessionManager.Instance.IsSessionForUser(aSessionID, aUserID) == false)
					return new GetNewMessagesCountsResult(MethodStatus.InvalidSession);

				return new GetNewMessagesCountsResult(MethodStatus.Success, MessagesDAL.GetNewMessagesCounts(aUserID));
			}
			catch (Exception lExc)
			{
				ExceptionHandler.HandleException(lExc);
				return new GetNewMessagesCountsResult(MethodStatus.InternalServerError);
			}
		}

		public MethodStatus SendMessage(int aUserIDFrom, int aUserIDTo, string aText, string aSessionID)
		{
			SqlConnection lSqlConnection = null;
			SqlTransaction lSqlTransaction = null;

			try
			{
				if (SessionManager.Instance.IsSessionForUser(aSessionID, aUserIDFrom) == false)
					return MethodStatus.InvalidSession;

				// This is read before the transaction starts. Mind the argument order: the
				// recipient comes first, as the owner of the friend list, and the sender second.
				bool lIsFriend = FriendsDAL.CheckFriendExist(aUserIDTo, aUserIDFrom);

				// The connection is opened here, after the session check, so an InvalidSession
				// return never opens one.
				lSqlConnection = BaseDAL.GetSqlConnection();
				lSqlConnection.Open();
				// ReadCommitted is set explicitly. Both writes below get this transaction, so a
				// failure in either one rolls back both.
				lSqlTransaction = lSqlConnection.BeginTransaction(IsolationLevel.ReadCommitted);

				MessagesDAL.InsertMessage(aUserIDFrom, aUserIDTo, aText, lSqlTransaction);
				if (lIsFriend == false)
					FriendsDAL.AddInNewFriendsCategory(aUserIDTo, aUserIDFrom, lSqlTransaction);

				lSqlTransaction.Commit();
				return MethodStatus.Success;
			}
			catch (Exception lExc)
			{
				// A rollback only happens once a transaction exists. A failure in the friend check
				// or in opening the connection has nothing to undo.
				if (lSqlTransaction != null)
					lSqlTransaction.Rollback();

				ExceptionHandler.HandleException(lExc);
				return MethodStatus.InternalServerError;
			}
			finally
			{
				// The finally block covers every path, including the early InvalidSession return,
				// where the connection is still null and this check skips it.
				if (lSqlConnection != null) lSqlConnection.Close();
			}
		}

		/// <summary>
		/// The last aMessagesCount messages; the friend's messages among them are marked read.
		/// </summary>
		public GetConversationResult GetConversation(int aUserID, int aUserFriendID, int aMessagesCount, string aSessionID)
		{
			try
			{
				if (SessionManager.Instance.IsSessionForUser(aSessionID, aUserID) == false)
					return new GetConversationResult(MethodStatus.InvalidSession);

				// The messages are fetched before they are marked, so the returned array was read
				// before the marking below.
				MessageDTO[] lMessages = MessagesDAL.GetConversation(aUserID, aUserFriendID, aMessagesCount);
				// The arguments are reversed on purpose: the friend is the sender and aUserID the
				// reader, so only messages the friend sent become read. This runs outside any
				// transaction.
				MessagesDAL.MarkConversationRead(aUserFriendID, aUserID, aMessagesCount, null);

				return new GetConversationResult(MethodStatus.Success, lMessages);
			}
			catch (Exception lExc)
			{
				ExceptionHandler.HandleException(lExc);
				return new GetConversationResult(MethodStatus.InternalServerError);
			}
		}

		public GetConversationResult GetFullConversation(int aUserID, int aUserFriendID, string aSessionID)
		{
			try
			{
				if (SessionManager.Instance.IsSessionForUser(aSessionID, aUserID) == false)
					return new GetConversationResult(MethodStatus.InvalidSession);

				return new GetConversationResult(MethodStatus.Success, 
					MessagesDAL.GetFullConversation(aUserID, aUserFriendID, null));
			}
			catch (Exception lExc)
			{
				ExceptionHandler.HandleException(lExc);
				return new GetConversationResult(MethodStatus.InternalServerError);
			}
		}

		/// <summary>
		/// The whole conversation of two members as XML, for an admin.
		/// </summary>
		public GetConversationXmlResult GetConversationXml(int aUserID1, int aUserID2, string aSessionID)
		{
			try
			{
				if (SessionManager.Instance.IsAdminSessionValid(aSessionID) == false)
					return new GetConversationXmlResult(MethodStatus.InvalidSession);

				DataTable lConversation = MessagesDAL.GetFullConversationDataTable(aUserID1, aUserID2);
				// The table name and the DataSet name become the XML element names: each row is
				// written as a Message element inside a Conversation root.
				lConversation.TableName = "Message";
				DataSet lDataSet = new DataSet("Conversation");
				lDataSet.Tables.Add(lConversation);

				StringWriter lWriter = new StringWriter();
				// WriteXml on a TextWriter writes the rows without an inline schema, so the string
				// holds data only.
				lDataSet.WriteXml(lWriter);
				return new GetConversationXmlResult(MethodStatus.Success, lWriter.ToString());
			}
			catch (Exception lExc)
			{
				ExceptionHandler.HandleException(lExc);
				return new GetConversationXmlResult(MethodStatus.InternalServerError);
			}
		}
	}
}
