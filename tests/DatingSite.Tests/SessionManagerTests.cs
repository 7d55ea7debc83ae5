/*
 * Checks the SessionManager idle timeout without waiting in real time. Age uses reflection to
 * reach the private session table and moves a session's LastActivity back. The test expects
 * renewed activity to reset the clock: two 15-minute gaps keep a session valid, while one
 * 21-minute gap ends it.
 */
using System;
using System.Collections;
using System.Reflection;
using DatingSite.API.Managers;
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
		public void SessionTimesOutUnlessActivityRenewsIt()
		{
			string lKept = mSessions.StartUserSession(1);
			// Both sessions belong to user 1, but each has its own ID, so ageing one leaves the
			// other's LastActivity unchanged.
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
