/*
 * Keeps sessions in memory, in one Hashtable shared through the single instance and keyed by a new
 * GUID string. Every read and write of that table takes a lock on it. Callers start a session of
 * one kind, then pass its ID to the checks, which all go through GetValidSession. That lookup also
 * removes a session found past the timeout, so expiry happens lazily on access. After creation,
 * only UpdateSessionActivity moves a session's last activity forward; the checks themselves do
 * not.
 */
using System;
using System.Collections;

using DatingSite.API.Common;
using DatingSite.API.Storage.StatusObjects;


namespace DatingSite.API.Managers
{
	/// <summary>
	/// Keeps the sessions the service hands out: guest sessions carrying the secure image text,
	/// member sessions tied to a user ID and admin sessions tied to an admin ID. A session unused
	/// for siteSessionTimeout minutes is no longer valid.
	/// </summary>
	public class SessionManager
	{
		private enum SessionType
		{
			Guest,
			User,
			Admin
		}

		private class Session
		{
			public SessionType Type;
			public int OwnerID;
			public string SecureImageText;
			public DateTime LastActivity;

			public Session(SessionType aType, int aOwnerID, string aSecureImageText)
			{
				Type = aType;
				OwnerID = aOwnerID;
				SecureImageText = aSecureImageText;
				// Set at creation, so a new session counts as active from the moment it starts.
				LastActivity = DateTime.Now;
			}
		}

		private static SessionManager mInstance = new SessionManager();
		public static SessionManager Instance
		{
			get
			{
				return mInstance;
			}
		}

		private Hashtable mSessions = new Hashtable();

		public string StartGuestSession(string aSecureImageText)
		{
			// Guests have no owner, so OwnerID is 0. Only guest sessions carry the secure image
			// text.
			return StartSession(new Session(SessionType.Guest, 0, aSecureImageText));
		}

		public string StartUserSession(int aUserID)
		{
			return StartSession(new Session(SessionType.User, aUserID, null));
		}

		public string StartAdminSession(int aAdminID)
		{
			return StartSession(new Session(SessionType.Admin, aAdminID, null));
		}

		public string GetGuestSessionSecureImageText(string aGuestSessionID)
		{
			Session lSession = GetValidSession(aGuestSessionID);
			if ((lSession == null) || (lSession.Type != SessionType.Guest))
				return null;

			return lSession.SecureImageText;
		}

		public MethodStatus LogOut(string aSessionID)
		{
			lock (mSessions)
			{
				// LogOut reads the raw table, not GetValidSession, so a timed-out session that has
				// not been dropped yet still logs out with Success.
				if ((aSessionID == null) || !mSessions.ContainsKey(aSessionID))
					return MethodStatus.InvalidSession;

				mSessions.Remove(aSessionID);
				return MethodStatus.Success;
			}
		}

		public bool IsUserSessionValid(string aSessionID)
		{
			Session lSession = GetValidSession(aSessionID);
			return (lSession != null) && (lSession.Type == SessionType.User);
		}

		public bool IsAdminSessionValid(string aSessionID)
		{
			Session lSession = GetValidSession(aSessionID);
			return (lSession != null) && (lSession.Type == SessionType.Admin);
		}

		public bool IsSessionForUser(string aSessionID, int aUserID)
		{
			Session lSession = GetValidSession(aSessionID);
			// All three conditions must hold: a live session, of the User kind, owned by this ID.
			// An admin session for the same number fails.
			return (lSession != null) && (lSession.Type == SessionType.User) && (lSession.OwnerID == aUserID);
		}

		public bool IsSessionForAdmin(string aSessionID, int aAdminID)
		{
			Session lSession = GetValidSession(aSessionID);
			return (lSession != null) && (lSession.Type == SessionType.Admin) && (lSession.OwnerID == aAdminID);
		}

		public void UpdateSessionActivity(string aSessionID)
		{
			Session lSession = GetValidSession(aSessionID);
			if (lSession != null)
				lSession.LastActivity = DateTime.Now;
		}

		private string StartSession(Session aSession)
		{
			// The "N" format gives 32 hex digits with no hyphens. The ID is made outside the lock,
			// and only the insert needs it.
			string lSessionID = Guid.NewGuid().ToString("N");
			lock (mSessions)
			{
				mSessions[lSessionID] = aSession;
			}
			return lSessionID;
		}

		/// <summary>
		/// Returns the session, or null when it does not exist or has timed out (it is dropped then).
		/// </summary>
		private Session GetValidSession(string aSessionID)
		{
			if (aSessionID == null)
				return null;

			lock (mSessions)
			{
				Session lSession = (Session)mSessions[aSessionID];
				if (lSession == null)
					return null;

				// Example: with a timeout of 20 minutes, a session last active at 10:00 is still
				// valid at 10:20 and is dropped at 10:20:01, because the test is strictly greater
				// than.
				if (DateTime.Now - lSession.LastActivity > TimeSpan.FromMinutes(SiteGlobals.GetSessionTimeout()))
				{
					mSessions.Remove(aSessionID);
					return null;
				}
				return lSession;
			}
		}
	}
}
