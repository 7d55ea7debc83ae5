/*
 * Handles user and administrator accounts: registration checked against an image code, login,
 * profile reads and edits, password changes, deletion, search and activity tracking. Most public
 * methods first check a session through SessionManager, then call the DAL classes. Each method
 * catches exceptions, passes them to ExceptionHandler and returns an InternalServerError status,
 * so callers get a status value instead of an exception. RegisterUser depends on an earlier
 * GetSecureImage call, whose guest session holds the expected code. RegisterUser,
 * UpdateUserProfile and DeleteUser open their own SqlConnection and transaction, and close the
 * connection in finally.
 */
using System;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Text;
using System.Web;

using API.Storage.ResultObjects;
using API.Common;

using DatingSite.API.Common;
using DatingSite.API.Common.Exceptions;
using DatingSite.API.DAL;
using DatingSite.API.Storage.DataObjects;
using DatingSite.API.Storage.DTO;
using DatingSite.API.Storage.ResultObjects;
using DatingSite.API.Storage.StatusObjects;


namespace DatingSite.API.Managers
{
	/// <summary>
	/// Has no instance fields; all per-call data lives in parameters and locals, and the one
	/// instance built at type initialization is reached through Instance.
	/// </summary>
	public class UsersManager
	{
		private static UsersManager mInstance = new UsersManager();
		public static UsersManager Instance
		{
			get
			{
				return mInstance;
			}
		}

		/// <summary>
		/// Starts registration. The random code is drawn into image bytes and also stored in a new
		/// guest session. The caller gets the bytes and the guest session ID, and must send that ID
		/// back to RegisterUser so the code can be looked up again. On failure the result carries
		/// only the status.
		/// </summary>
		public GetSecureImageResult GetSecureImage()
		{
			try
			{
				string lRandomSecureImageText = SecureImage.GenerateRandomCode();
				byte[] lSecureImage = SecureImage.GetSecureImage(lRandomSecureImageText);
				string lGuestSessionID = SessionManager.Instance.StartGuestSession(lRandomSecureImageText);

				return new GetSecureImageResult(MethodStatus.Success, lSecureImage, lGuestSessionID);
			}
			catch (Exception lExc)
			{
				ExceptionHandler.HandleException(lExc);
				return new GetSecureImageResult(MethodStatus.InternalServerError);
			}
		}

		/// <summary>
		/// Registers a user only when aSecureImageText matches the code stored in the guest
		/// session. The account gets a generated password, not one from the caller: its MD5 hash is
		/// stored and its plain text is only emailed.
		/// </summary>
		public RegisterUserStatus RegisterUser(BasicUserProfileDTO aUserProfile, string aSecureImageText, string aGuestSessionID)
		{
			SqlConnection lSqlConnection = null;
			SqlTransaction lSqlTransaction = null;

			try
			{
				// Sprawdzam czy kod SecureImage jest OK
				string userSecureImageText = SessionManager.Instance.GetGuestSessionSecureImageText(aGuestSessionID);

				// An empty or missing stored code fails too. != is an ordinal, case-sensitive
				// comparison. A mismatch does not end the guest session, so the same code can be
				// compared again while that session lasts.
				if (String.IsNullOrEmpty(userSecureImageText) || (aSecureImageText != userSecureImageText))
					return RegisterUserStatus.WrongSecureImageText;

				lSqlConnection = BaseDAL.GetSqlConnection();
				lSqlConnection.Open();

				// The user insert and the default category insert both run on this transaction, so
				// a failure in any later step rolls both back together.
				lSqlTransaction = lSqlConnection.BeginTransaction(System.Data.IsolationLevel.Serializable);

				// The name is checked before the email, so a profile that clashes on both is
				// reported as UserNameAlreadyExists.
				bool lIsUserNameExist = UsersDAL.CheckUserNameExist(aUserProfile.UserName);
				if (lIsUserNameExist == true)
				{
					lSqlTransaction.Rollback();
					return RegisterUserStatus.UserNameAlreadyExists;
				}

				// SqlInt32.Null is passed as the second argument here, where UpdateUserProfile
				// passes the user's own ID.
				bool lIsUserEmailExist = UsersDAL.CheckUserEmailExist(aUserProfile.Email, System.Data.SqlTypes.SqlInt32.Null);
				if (lIsUserEmailExist == true)
				{
					lSqlTransaction.Rollback();
					return RegisterUserStatus.EmailAlreadyExists;
				}

				// The plain password goes only to the registration email; InsertUser receives its
				// hash from Utils.GetMd5Hash.
				string lNewUserPassword = GeneratePassword();
				string lNewUserPasswordHash = Utils.GetMd5Hash(lNewUserPassword);

				// The returned ID becomes the owner of the default category inserted next.
				int lNewUserID = UsersDAL.InsertUser(aUserProfile.UserName, 
					lNewUserPasswordHash, aUserProfile.FullName, aUserProfile.Email, 
					aUserProfile.BirthDate, aUserProfile.Town, aUserProfile.Gender, 
					lSqlTransaction);

				// Every new account starts with one category whose new-friends flag is true,
				// written in the same transaction as the user row.
				CategoriesDAL.InsertCategory(lNewUserID, "Нови контакти", true, lSqlTransaction);

				// The email is sent inside the try before Commit. A failure to read the template
				// or to send therefore reaches the catch and rolls back the new user.
				SendRegistrationEmail(aUserProfile, lNewUserPassword);
				
				lSqlTransaction.Commit();

				// The guest session is ended only after a successful commit, so its image code
				// cannot back a second registration.
				SessionManager.Instance.LogOut(aGuestSessionID);

				return RegisterUserStatus.Success;
			}
			catch (Exception lExc)
			{
				// Still null when the failure came before BeginTransaction, for example during the
				// session lookup or while opening the connection.
				if (lSqlTransaction != null)
					lSqlTransaction.Rollback();

				ExceptionHandler.HandleException(lExc);
				return RegisterUserStatus.InternalServerError;
			}
			finally
			{
				if (lSqlConnection != null) lSqlConnection.Close();
			}
		}

		/// <summary>
		/// Builds the email body from a template path resolved through HttpContext.Current, so it
		/// must run inside an ASP.NET request. The file is decoded as ASCII, which turns bytes
		/// above 127 into '?'. StringBuilder.Replace swaps every occurrence of each placeholder,
		/// not just the first.
		/// </summary>
		private static void SendRegistrationEmail(BasicUserProfileDTO aUserProfile, string aGeneratedPassword)
		{
			string lEmailTemplateFile = SiteGlobals.GetRegistrationEmailTemplateFile();
			lEmailTemplateFile = HttpContext.Current.Server.MapPath(lEmailTemplateFile);

			System.IO.FileStream lFileStream = new System.IO.FileStream(lEmailTemplateFile, 
				System.IO.FileMode.Open, System.IO.FileAccess.Read);
			System.IO.TextReader lTextReader = new System.IO.StreamReader(lFileStream, Encoding.ASCII);

			StringBuilder lSB = new StringBuilder(lTextReader.ReadToEnd());
			// Closing the reader also closes the underlying FileStream.
			lTextReader.Close();

			lSB.Replace("{user_name}", aUserProfile.UserName);
			lSB.Replace("{password}", aGeneratedPassword);

			string lSenderAddress = SiteGlobals.GetDefaultSenderEmailAddress();
			string lSubject = SiteGlobals.GetRegistrationEmailSubject();
			Utils.SendEmail(lSenderAddress, aUserProfile.Email, lSubject, lSB.ToString());
		}

		/// <summary>
		/// aMd5Password is handed unchanged to both credential checks, and an ID of 0 means no
		/// match. User accounts are tried first and administrators only after that, so a name and
		/// hash that match both log in as the user. The bool in the result is true only for an
		/// administrator session.
		/// </summary>
		public AuthenticateUserResult AuthenticateUser(string aUserName, string aMd5Password)
		{
			try
			{
				int lUserID = UsersDAL.CheckUserCredentials(aUserName, aMd5Password);

				if (lUserID != 0)
				{
					string lUserSessionID = SessionManager.Instance.StartUserSession(lUserID);
					return new AuthenticateUserResult(AuthenticateUserStatus.Success, lUserID, false, lUserSessionID);
				}
				else
				{
					int lAdminID = AdminsDAL.CheckAdminCredentials(aUserName, aMd5Password);
					if (lAdminID != 0)
					{
						string lAdminSessionID = SessionManager.Instance.StartAdminSession(lAdminID);
						return new AuthenticateUserResult(AuthenticateUserStatus.Success, lAdminID, true, lAdminSessionID);
					}
					else
					{
						return new AuthenticateUserResult(AuthenticateUserStatus.InvalidCredentials);
					}
				}
			}
			catch (Exception lExc)
			{
				ExceptionHandler.HandleException(lExc);
				return new AuthenticateUserResult(AuthenticateUserStatus.InternalServerError);
			}
		}

		/// <summary>
		/// The session must belong to aUserID. UserName in aUserProfile is not written; only full
		/// name, email, birth date, town and gender go to UpdateUser. Any affected-row count other
		/// than 1 rolls back and returns OperationNotPerformed.
		/// </summary>
		public UpdateUserProfileStatus UpdateUserProfile(int aUserID, BasicUserProfileDTO aUserProfile, string aSessionID)
		{
			SqlTransaction lSqlTransaction = null;
			SqlConnection lSqlConnection = null;

			try
			{
				bool lIsSessionValid = SessionManager.Instance.IsSessionForUser(aSessionID, aUserID);

				if (lIsSessionValid == false)
					return UpdateUserProfileStatus.InvalidSession;

				lSqlConnection = BaseDAL.GetSqlConnection();
				lSqlConnection.Open();

				lSqlTransaction = lSqlConnection.BeginTransaction(System.Data.IsolationLevel.Serializable);

				bool lIsUserEmailExist =  UsersDAL.CheckUserEmailExist(aUserProfile.Email, aUserID);
				if (lIsUserEmailExist)
				{
					lSqlTransaction.Rollback();
					return UpdateUserProfileStatus.EmailAlreadyExists;
				}

				int lStatus = UsersDAL.UpdateUser(aUserID, aUserProfile.FullName,
					aUserProfile.Email, aUserProfile.BirthDate, aUserProfile.Town, 
					aUserProfile.Gender, null);

				if (lStatus != 1)
				{
					lSqlTransaction.Rollback();
					return UpdateUserProfileStatus.OperationNotPerformed;
				}

				lSqlTransaction.Commit();
				return UpdateUserProfileStatus.Success;
			}
			catch (Exception lExc)
			{
				if (lSqlTransaction != null)
					lSqlTransaction.Rollback();

				ExceptionHandler.HandleException(lExc);
				return UpdateUserProfileStatus.InternalServerError;
			}
			finally
			{
				if (lSqlConnection != null) lSqlConnection.Close();
			}
		}

		/// <summary>
		/// Any valid user or admin session may read any profile, because the session is not matched
		/// to aUserID. The visit counter is raised before the read. A returned ID of 0 is reported
		/// as InvalidParameters. The result is built through UserProfileDTO, which leaves out
		/// Md5Password.
		/// </summary>
		public GetUserProfileResult GetUserProfile(int aUserID, string aSessionID)
		{
			try
			{
				// Check session

				bool lIsUserSessionValid = SessionManager.Instance.IsUserSessionValid(aSessionID);
				bool lIsAdminSessionValid = SessionManager.Instance.IsAdminSessionValid(aSessionID);

				if ((lIsUserSessionValid == false) && (lIsAdminSessionValid == false))
					return new GetUserProfileResult(MethodStatus.InvalidSession);

				UsersDAL.IncreaseProfileVisits(aUserID, null);
				UserDTO lUser = UsersDAL.SelectUser(aUserID);
				if (lUser.ID != 0)
					return new GetUserProfileResult(MethodStatus.Success, new UserProfileDTO(lUser));
				else
					return new GetUserProfileResult(MethodStatus.InvalidParameters);
			}
			catch (Exception lExc)
			{
				ExceptionHandler.HandleException(lExc);
				return new GetUserProfileResult(MethodStatus.InternalServerError);
			}
		}

		/// <summary>
		/// Both hashes come from the caller. The stored hash must equal aOldPasswordMd5 by ordinal,
		/// case-sensitive comparison before the update runs, and the DAL also receives the old
		/// hash. No transaction is used; exactly one affected row means Success.
		/// </summary>
		public ChangePasswordStatus ChangeUserPassword(int aUserID, string aOldPasswordMd5, string aNewPasswordMd5, string aSessionID)
		{
			try
			{
				// Check session
				bool lIsSessionValid = SessionManager.Instance.IsSessionForUser(aSessionID, aUserID);
				if (lIsSessionValid == false)
					return ChangePasswordStatus.InvalidSession;

				// Check current password
				string lUserPassword = UsersDAL.GetUserPasswordHash(aUserID);
				if (lUserPassword != aOldPasswordMd5)
					return ChangePasswordStatus.WrongPassword;

				int lRowsAffected = UsersDAL.ChangeUserPassword(aUserID, aOldPasswordMd5, aNewPasswordMd5, null);

				if (lRowsAffected != 1)
					return ChangePasswordStatus.OperationNotPerformed;

				return ChangePasswordStatus.Success;
			}
			catch (Exception lExc)
			{
				ExceptionHandler.HandleException(lExc);
				return ChangePasswordStatus.InternalServerError;
			}
		}

		/// <summary>
		/// Works like ChangeUserPassword, but the session must belong to aAdminID and AdminsDAL
		/// supplies the stored hash and performs the update.
		/// </summary>
		public ChangePasswordStatus ChangeAdminPassword(int aAdminID, string aOldPasswordMd5, string aNewPasswordMd5, string aSessionID)
		{
			try
			{
				// Check session
				bool lIsSessionValid = SessionManager.Instance.IsSessionForAdmin(aSessionID, aAdminID);
				if (lIsSessionValid == false)
					return ChangePasswordStatus.InvalidSession;

				// Check current password
				string lAdminPassword = AdminsDAL.GetAdminPasswordHash(aAdminID);
				if (lAdminPassword != aOldPasswordMd5)
					return ChangePasswordStatus.WrongPassword;

				int lRowsAffected = AdminsDAL.ChangeAdminPassword(aAdminID, aOldPasswordMd5, aNewPasswordMd5, null);

				if (lRowsAffected != 1)
					return ChangePasswordStatus.OperationNotPerformed;

				return ChangePasswordStatus.Success;
			}
			catch (Exception lExc)
			{
				ExceptionHandler.HandleException(lExc);
				return ChangePasswordStatus.InternalServerError;
			}
		}

		/// <summary>
		/// Allowed for the user's own session or for any admin session.
		/// </summary>
		public MethodStatus DeleteUser(int aUserID, string aSessionID)
		{
            SqlConnection lSqlConnection = null;
            SqlTransaction lSqlTransaction = null;

			try
			{
				bool lIsUserSessionValid = SessionManager.Instance.IsSessionForUser(aSessionID, aUserID);
				bool lIsAdminSessionValid = SessionManager.Instance.IsAdminSessionValid(aSessionID);

				if ((lIsUserSessionValid == false) && (lIsAdminSessionValid == false))
					return MethodStatus.InvalidSession;

                lSqlConnection = BaseDAL.GetSqlConnection();
                lSqlConnection.Open();

                // Messages addressed to the user are deleted first, then the user row, both in
                // this ReadCommitted transaction.
                lSqlTransaction = lSqlConnection.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);

                MessagesDAL.DeleteAllMessagesToUser(aUserID, lSqlTransaction);
                int lStatus = UsersDAL.DeleteUser(aUserID, lSqlTransaction);
                
                // Returning here skips Commit; closing the SqlConnection in finally rolls back the
                // pending transaction, including the deleted messages.
                if (lStatus != 1)
					return MethodStatus.OperationNotPerformed;

                lSqlTransaction.Commit();
				return MethodStatus.Success;
			}
			catch (Exception lExc)
			{
                if (lSqlTransaction != null)
                    lSqlTransaction.Rollback();

				ExceptionHandler.HandleException(lExc);
				return MethodStatus.InternalServerError;
			}
            finally
            {
                if (lSqlConnection != null) lSqlConnection.Close();
            }
		}

		/// <summary>
		/// Needs any user or admin session, not tied to a user ID. Paging values pass through
		/// unchanged. Town, gender and age bounds go through BaseDAL.GetNulableString and
		/// GetNulableInt32 first, the same conversion GetSearchUsersCount applies, so a page and
		/// its total are computed from the same filter.
		/// </summary>
		public SearchUsersResult SearchUsers(int aPageIndex, int aPageSize, string aTown, string aGender, int aAgeFrom, int aAgeTo, string aSessionID)
		{
			try
			{
				// Proverka na sesia-ta
				bool lIsSessionValid = SessionManager.Instance.IsUserSessionValid(aSessionID);
				bool lIsAdminSessionValid = SessionManager.Instance.IsAdminSessionValid(aSessionID);

				if ((lIsSessionValid == false) && (lIsAdminSessionValid == false))
					return new SearchUsersResult(MethodStatus.InvalidSession);

				UserProfileDTO[] lUserProfiles = UsersDAL.SearchUsers(aPageIndex, aPageSize, BaseDAL.GetNulableString(aTown), 
					BaseDAL.GetNulableString(aGender), BaseDAL.GetNulableInt32(aAgeFrom), BaseDAL.GetNulableInt32(aAgeTo));
				
				return new SearchUsersResult(MethodStatus.Success, lUserProfiles);
			}
			catch (Exception lExc)
			{
				ExceptionHandler.HandleException(lExc);
				return new SearchUsersResult(MethodStatus.InternalServerError);
			}
		}

		/// <summary>
		/// Follows the same session rule and filter conversion as SearchUsers, but takes no paging
		/// arguments.
		/// </summary>
		public GetSearchUsersCountResult GetSearchUsersCount(string aTown, string aGender, int aAgeFrom, int aAgeTo, string aSessionID)
		{
			try
			{
				// Proverka na sesia-ta
				bool lIsSessionValid = SessionManager.Instance.IsUserSessionValid(aSessionID);
				bool lIsAdminSessionValid = SessionManager.Instance.IsAdminSessionValid(aSessionID);

				if ((lIsSessionValid == false) && (lIsAdminSessionValid == false))
					return new GetSearchUsersCountResult(MethodStatus.InvalidSession);

				int lUsersCount = UsersDAL.GetSearchUsersCount(BaseDAL.GetNulableString(aTown), 
					BaseDAL.GetNulableString(aGender), BaseDAL.GetNulableInt32(aAgeFrom), BaseDAL.GetNulableInt32(aAgeTo));

				return new GetSearchUsersCountResult(MethodStatus.Success, lUsersCount);
			}
			catch (Exception lExc)
			{
				ExceptionHandler.HandleException(lExc);
				return new GetSearchUsersCountResult(MethodStatus.InternalServerError);
			}
		}

		/// <summary>
		/// Needs no session, unlike the search methods.
		/// </summary>
		public GetUsersCountResult GetUsersCount()
		{
			try
			{
				int lUsersCount = UsersDAL.GetUsersCount();

				return new GetUsersCountResult(MethodStatus.Success, lUsersCount);
			}
			catch (Exception lExc)
			{
				ExceptionHandler.HandleException(lExc);
				return new GetUsersCountResult(MethodStatus.InternalServerError);
			}
		}

		/// <summary>
		/// Only the user's own session passes. The session's activity is refreshed before the
		/// database update, so it stays refreshed even when UpdateLastActivity does not report one
		/// row and OperationNotPerformed is returned.
		/// </summary>
		public MethodStatus UpdateUserLastActivity(int aUserID, string aSessionID)
		{
			try
			{
				bool lIsSessionValid = SessionManager.Instance.IsSessionForUser(aSessionID, aUserID);

				if (lIsSessionValid == false)
					return MethodStatus.InvalidSession;

				SessionManager.Instance.UpdateSessionActivity(aSessionID);

				int lRowsAffected = UsersDAL.UpdateLastActivity(aUserID, null);

				if (lRowsAffected != 1)
					return MethodStatus.OperationNotPerformed;

				return MethodStatus.Success;
			}
			catch (Exception lExc)
			{
				ExceptionHandler.HandleException(lExc);
				return MethodStatus.InternalServerError;
			}
		}

		/// <summary>
		/// Works like UpdateUserLastActivity for administrators, but only refreshes the session and
		/// touches no database row.
		/// </summary>
		public MethodStatus RefreshAdminSession(int aAdminID, string aSessionID)
		{
			try
			{
				bool lIsSessionValid = SessionManager.Instance.IsSessionForAdmin(aSessionID, aAdminID);

				if (lIsSessionValid == false)
					return MethodStatus.InvalidSession;

				SessionManager.Instance.UpdateSessionActivity(aSessionID);

				return MethodStatus.Success;
			}
			catch (Exception lExc)
			{
				ExceptionHandler.HandleException(lExc);
				return MethodStatus.InternalServerError;
			}
		}

		/// <summary>
		/// Only the user's own session may set the picture. aPictureBytes goes unchanged to
		/// SetUserPicture without a transaction, and one affected row means Success.
		/// </summary>
		public MethodStatus UploadUserPicture(int aUserID, byte[] aPictureBytes, string aSessionID)
		{
			try
			{
				bool lIsSessionValid = SessionManager.Instance.IsSessionForUser(aSessionID, aUserID);

				if (lIsSessionValid == false)
					return MethodStatus.InvalidSession;

				int lRowsAffected = PicturesDAL.SetUserPicture(aUserID, aPictureBytes, null);

				if (lRowsAffected != 1)
					return MethodStatus.OperationNotPerformed;

				return MethodStatus.Success;
			}
			catch (Exception lExc)
			{
				ExceptionHandler.HandleException(lExc);
				return MethodStatus.InternalServerError;
			}
		}

		/// <summary>
		/// Builds the password from a 62-entry table (26 upper-case letters, 10 digits, 26
		/// lower-case letters). The length value and every index are drawn through GetRandomNumber
		/// from one RNGCryptoServiceProvider.
		/// </summary>
		private string GeneratePassword()
		{
			string[] lAllowedChars = new string[] { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", 
                                                    "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z", 
                                                    "1", "2", "3", "4", "5", "6", "7", "8", "9", "0", 
                                                    "a", "b", "c", "d", "e", "f", "g", "h", "i", "j", "k", "l", 
                                                    "m", "n", "o", "p", "q", "r", "s", "t", "u", "v", "w", "x", "y", "z"};

			RNGCryptoServiceProvider lRandomizer = new RNGCryptoServiceProvider();
			// Both bounds are inclusive, so this draws 6, 7 or 8.
			int lPasswordLength = GetRandomNumber(lRandomizer, 6, 8);
			int lCharIndexRandom = 0;
			string lNewPassword = "";
			int i;

			for (i = 0; i <= lPasswordLength; i++)
			{
				// The upper bound is Length - 1 because GetRandomNumber includes it, giving
				// indexes 0 to 61.
				lCharIndexRandom = GetRandomNumber(lRandomizer, 0, lAllowedChars.Length - 1);
				lNewPassword += lAllowedChars[lCharIndexRandom];
			}

			return lNewPassword;
		}

		/// <summary>
		/// Returns a value in the inclusive range aMinValue to aMaxValue. It reads four random
		/// bytes as a uint and reduces them modulo the range size. For 6 and 8 the size is 3, so a
		/// raw value of 10 gives 6 + 10 % 3 = 7. aMaxValue must not be below aMinValue: for 0 and
		/// -1 the size is 0 and the modulo throws DivideByZeroException.
		/// </summary>
		private static int GetRandomNumber(RandomNumberGenerator aRandomizer, int aMinValue, int aMaxValue)
		{
			byte[] lRandomBytes = new byte[4];
			aRandomizer.GetBytes(lRandomBytes);
			uint lRandomValue = BitConverter.ToUInt32(lRandomBytes, 0);
			return aMinValue + (int)(lRandomValue % (uint)(aMaxValue - aMinValue + 1));
		}
	}
}
