using System;
using System.Collections;
using System.Reflection;
using DatingSite.API.Managers;
using DatingSite.API.Storage.StatusObjects;
using Xunit;

namespace DatingSite.Tests
{
	public class SessionManagerTests
	{
		private readonly SessionManager mSessions = SessionManager.Instance;

		public SessionManagerTests()
		{
			TestConfiguration.Keep();
		}

		[Fact]
		public void GuestSessionKeepsItsCodeUntilLogOut()
		{
			string lGuest = mSessions.StartGuestSession("AB12");
			Assert.Equal("AB12", mSessions.GetGuestSessionSecureImageText(lGuest));
			Assert.False(mSessions.IsUserSessionValid(lGuest));

			Assert.Equal(MethodStatus.Success, mSessions.LogOut(lGuest));
			Assert.Null(mSessions.GetGuestSessionSecureImageText(lGuest));
			Assert.Equal(MethodStatus.InvalidSession, mSessions.LogOut(lGuest));
		}

		[Fact]
		public void MemberAndAdminSessionsAreToldApart()
		{
			string lUser = mSessions.StartUserSession(7);
			string lAdmin = mSessions.StartAdminSession(7);

			Assert.True(mSessions.IsSessionForUser(lUser, 7));
			Assert.False(mSessions.IsSessionForUser(lUser, 8));
			Assert.False(mSessions.IsAdminSessionValid(lUser));
			Assert.Null(mSessions.GetGuestSessionSecureImageText(lUser));

			Assert.True(mSessions.IsSessionForAdmin(lAdmin, 7));
			Assert.False(mSessions.IsSessionForUser(lAdmin, 7));
			Assert.False(mSessions.IsUserSessionValid(lAdmin));
			Assert.False(mSessions.IsUserSessionValid(null));
		}

		[Fact]
		public void SessionTimesOutUnlessActivityRenewsIt()
		{
			string lKept = mSessions.StartUserSession(1);
			string lIdle = mSessions.StartUserSession(1);
			Age(lKept, 15);
			Age(lIdle, 21);
			mSessions.UpdateSessionActivity(lKept);
			Age(lKept, 15);

			Assert.True(mSessions.IsUserSessionValid(lKept));
			Assert.False(mSessions.IsUserSessionValid(lIdle));
		}

		/// <summary>
		/// Moves a session's last activity back by the given minutes (siteSessionTimeout is 20).
		/// </summary>
		private void Age(string aSessionID, int aMinutes)
		{
			Hashtable lSessions = (Hashtable)typeof(SessionManager).GetField("mSessions",
				BindingFlags.NonPublic | BindingFlags.Instance).GetValue(mSessions);
			object lSession = lSessions[aSessionID];
			FieldInfo lLastActivity = lSession.GetType().GetField("LastActivity");
			lLastActivity.SetValue(lSession, ((DateTime)lLastActivity.GetValue(lSession)).AddMinutes(-aMinutes));
		}
	}
}
