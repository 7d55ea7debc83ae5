/*
 * Holds an authentication outcome: a status, plus the user ID, admin flag and session ID that only
 * the four-argument constructor sets to caller-chosen values.
 */
namespace DatingSite.API.Storage.ResultObjects
{
	public class AuthenticateUserResult
	{
		// ctor
		public AuthenticateUserResult()
		{
			// A result that no one fills in reads as InternalServerError rather than as success.
			Status = AuthenticateUserStatus.InternalServerError;
            UserID = 0;
            IsAdmin = false;
            SessionID = "";
		}
		// ctor
		public AuthenticateUserResult( AuthenticateUserStatus aStatus )
		{
			Status = aStatus;
            UserID = 0;
            IsAdmin = false;
            SessionID = "";
		}
		// ctor
		public AuthenticateUserResult( AuthenticateUserStatus aStatus, int aUserID, bool aIsAdmin, string aSessionID )
		{
			// The values are stored as given, with no checks.
			Status = aStatus;
            UserID = aUserID;
            IsAdmin = aIsAdmin;
            SessionID = aSessionID;
		}
		// Результат
		public AuthenticateUserStatus	 Status;
        public int UserID;
        public bool IsAdmin;
        public string SessionID;
	}
}
