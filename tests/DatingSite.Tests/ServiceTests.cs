/*
 * Tests the service's web methods directly on a DatingSiteWebService object. Members and admins
 * are created straight in the database through the DAL or raw SQL, with generated unique names so
 * tests never collide over users, towns or e-mails. Each test logs in with AuthenticateUser and an
 * MD5 of the password, then checks status codes for the owner's session, another member's, an
 * admin's and invalid ones. The static helpers are shared with DesktopClientTests. Registration
 * goes instead through the client proxy to the running service and reads the password back from
 * the mail log.
 */
using System;
using System.IO;
using System.Linq;
using API.Common;
using DatingSite.API.Common.Exceptions;
using DatingSite.API.DAL;
using DatingSite.API.Storage.DTO;
using DatingSite.API.Storage.ResultObjects;
using DatingSite.API.Storage.StatusObjects;
using Npgsql;
using Xunit;
using Proxy = DatingsiteRichClient.DatingSiteService;

namespace DatingSite.Tests
{
	/// <summary>
	/// The service's web methods against the PostgreSQL database that setup.sh creates.
	/// </summary>
	public class ServiceTests
	{
		/// <summary>
		/// xUnit builds a new instance for every test, so each test gets its own service object.
		/// </summary>
		private readonly DatingSiteWebService mService;

		public ServiceTests()
		{
			TestConfiguration.Keep();
			mService = new DatingSiteWebService();
		}

		internal static string NewName()
		{
			// "t" plus the first 12 hex digits of a new GUID: 13 characters that start with a
			// letter.
			return "t" + Guid.NewGuid().ToString("N").Substring(0, 12);
		}

		/// <summary>
		/// A member with the password "secret", created as RegisterUser creates one.
		/// </summary>
		internal static int NewMember(out string aUserName, string aTown = "Varna", string aGender = "M", int aAge = 30)
		{
			aUserName = NewName();
			// Born one day before the date aAge years back, so the birthday has just passed and
			// the age counts as exactly aAge.
			int lUserID = UsersDAL.InsertUser(aUserName, Utils.GetMd5Hash("secret"), "Test Member", aUserName + "@example.test",
				DateTime.Today.AddYears(-aAge).AddDays(-1), aTown, aGender, null);
			// The new-contacts category, flagged true, that tests and the client expect every
			// member to have.
			CategoriesDAL.InsertCategory(lUserID, "Нови контакти", true, null);
			return lUserID;
		}

		/// <summary>
		/// The password in the registration e-mail to the member, as the mail server that
		/// start.sh runs prints it.
		/// </summary>
		internal static string MailedPassword(string aUserName)
		{
			// Polls up to 40 times, 250 ms apart, about 10 seconds in all, and returns null if the
			// mail never shows. The regular expression captures the word after "Parola:" that
			// follows this user name.
			for (int i = 0; i < 40; i++)
			{
				System.Text.RegularExpressions.Match lMatch = System.Text.RegularExpressions.Regex.Match(
					File.ReadAllText("/tmp/datingsite/mail.log"), "Potrebitelsko ime: " + aUserName + "\\s+Parola: (\\w+)");
				if (lMatch.Success)
					return lMatch.Groups[1].Value;
				System.Threading.Thread.Sleep(250);
			}
			return null;
		}

		private AuthenticateUserResult LogIn(string aUserName, string aPassword = "secret")
		{
			// The service takes the MD5 hash of the password, as the client sends it.
			return mService.AuthenticateUser(aUserName, Utils.GetMd5Hash(aPassword));
		}

		/// <summary>
		/// Without pooling, disposing a connection closes it at the server, which for Lock's
		/// connection ends its open transaction and frees the rows.
		/// </summary>
		private const string DATABASE = "Host=127.0.0.1;Database=datingsite;Username=datingsite;Password=datingsite;Pooling=false";

		private static NpgsqlCommand Command(NpgsqlConnection aConnection, string aSql, object[] aValues)
		{
			NpgsqlCommand lCommand = new NpgsqlCommand(aSql, aConnection);
			// Values bind to @p0, @p1, ... in the order given.
			for (int i = 0; i < aValues.Length; i++)
				lCommand.Parameters.AddWithValue("p" + i, aValues[i]);
			return lCommand;
		}

		internal static object Sql(string aSql, params object[] aValues)
		{
			using (NpgsqlConnection lConnection = new NpgsqlConnection(DATABASE))
			{
				lConnection.Open();
				// First column of the first row, or null when no row comes back.
				return Command(lConnection, aSql, aValues).ExecuteScalar();
			}
		}

		/// <summary>
		/// Locks the rows of aTable whose IDs are given until the connection is closed: the
		/// service's calls that change them wait.
		/// </summary>
		internal static NpgsqlConnection Lock(string aTable, params int[] aIDs)
		{
			NpgsqlConnection lConnection = new NpgsqlConnection(DATABASE);
			lConnection.Open();
			// BEGIN and SELECT ... FOR UPDATE in one command leave a transaction open that holds
			// the row locks. The caller must dispose the returned connection to release them.
			Command(lConnection, "BEGIN; SELECT 1 FROM \"" + aTable + "\" WHERE \"ID\" = ANY(@p0) FOR UPDATE", new object[] { aIDs }).ExecuteNonQuery();
			return lConnection;
		}

		/// <summary>
		/// An admin account with the password "admin"; the schema ships none.
		/// </summary>
		internal static int NewAdmin(out string aUserName)
		{
			aUserName = NewName();
			// RETURNING gives the new row's ID as the scalar result.
			return (int)Sql("INSERT INTO \"AdminCredentials\" (\"UserName\", \"Md5Password\") VALUES (@p0, @p1) RETURNING \"ID\"",
				aUserName, Utils.GetMd5Hash("admin"));
		}

		private string AdminSession(out int aAdminID)
		{
			string lName;
			aAdminID = NewAdmin(out lName);
			AuthenticateUserResult lResult = LogIn(lName, "admin");
			// Shows that the login was found among the admin credentials, not the members.
			Assert.True(lResult.IsAdmin);
			return lResult.SessionID;
		}

		[Fact]
		public void LogInKeepSessionAliveAndLogOut()
		{
			string lName;
			int lUserID = NewMember(out lName);

			AuthenticateUserResult lLogIn = LogIn(lName);
			Assert.Equal(AuthenticateUserStatus.Success, lLogIn.Status);
			Assert.Equal(lUserID, lLogIn.UserID);
			Assert.False(lLogIn.IsAdmin);
			Assert.Equal(MethodStatus.Success, mService.UpdateUserLastActivity(lUserID, lLogIn.SessionID));
			Assert.Equal(AuthenticateUserStatus.InvalidCredentials, LogIn(lName, "wrong").Status);

			int lAdminID;
			string lAdminSession = AdminSession(out lAdminID);
			Assert.Equal(MethodStatus.Success, mService.RefreshAdminSession(lAdminID, lAdminSession));
			// Admin and member sessions are not interchangeable in either direction.
			Assert.Equal(MethodStatus.InvalidSession, mService.RefreshAdminSession(lAdminID, lLogIn.SessionID));
			Assert.Equal(MethodStatus.InvalidSession, mService.UpdateUserLastActivity(lUserID, lAdminSession));

			Assert.Equal(MethodStatus.Success, mService.LogOut(lLogIn.SessionID));
			// After LogOut the same session is refused.
			Assert.Equal(MethodStatus.InvalidSession, mService.UpdateUserLastActivity(lUserID, lLogIn.SessionID));
		}

		[Fact]
		public void ProfilePasswordAndPicture()
		{
			string lName, lOtherName;
			int lUserID = NewMember(out lName);
			NewMember(out lOtherName);
			string lSession = LogIn(lName).SessionID;

			Assert.Equal(MethodStatus.InvalidSession, mService.GetUserProfile(lUserID, "none").Status);
			UserProfileDTO lProfile = mService.GetUserProfile(lUserID, lSession).UserProfile;
			Assert.Equal(lName, lProfile.UserName);
			// Every GetUserProfile call counts as a visit, so the second call sees one more.
			Assert.Equal(lProfile.VisitoursCount + 1, mService.GetUserProfile(lUserID, lSession).UserProfile.VisitoursCount);

			BasicUserProfileDTO lChanged = new BasicUserProfileDTO(lName, "New Name", lName + "@example.test", lProfile.BirthDate, "Ruse", "F");
			Assert.Equal(UpdateUserProfileStatus.Success, mService.UpdateUserProfile(lUserID, lChanged, lSession));
			Assert.Equal("Ruse", mService.GetUserProfile(lUserID, lSession).UserProfile.Town);
			lChanged.Email = lOtherName + "@example.test";
			// Another member's e-mail is refused.
			Assert.Equal(UpdateUserProfileStatus.EmailAlreadyExists, mService.UpdateUserProfile(lUserID, lChanged, lSession));

			Assert.Equal(ChangePasswordStatus.WrongPassword,
				mService.ChangeUserPassword(lUserID, Utils.GetMd5Hash("wrong"), Utils.GetMd5Hash("new"), lSession));
			Assert.Equal(ChangePasswordStatus.Success,
				mService.ChangeUserPassword(lUserID, Utils.GetMd5Hash("secret"), Utils.GetMd5Hash("new"), lSession));
			Assert.Equal(AuthenticateUserStatus.Success, LogIn(lName, "new").Status);

			int lAdminID;
			string lAdminSession = AdminSession(out lAdminID);
			Assert.Equal(ChangePasswordStatus.Success,
				mService.ChangeAdminPassword(lAdminID, Utils.GetMd5Hash("admin"), Utils.GetMd5Hash("admin2"), lAdminSession));

			// 2500 bytes counting 0 to 255 and wrapping, since the cast keeps the low byte (256
			// gives 0), read back byte for byte from storage.
			byte[] lPicture = Enumerable.Range(0, 2500).Select(i => (byte)i).ToArray();
			Assert.Equal(MethodStatus.Success, mService.UploadUserPicture(lUserID, lPicture, lSession));
			MemoryStream lStored = new MemoryStream();
			Assert.True(PicturesDAL.GetUserPictureAsStream(lUserID, lStored));
			Assert.Equal(lPicture, lStored.ToArray());
		}

		[Fact]
		public void SearchFiltersPagingAndCounts()
		{
			string lTown = NewName(), lName;
			NewMember(out lName, lTown, "M", 20);
			NewMember(out lName, lTown, "F", 30);
			int lUserID = NewMember(out lName, lTown, "M", 40);
			string lSession = LogIn(lName).SessionID;

			// Ages 20, 30 and 40 in one fresh town: with page size 2, page 0 has 2, page 1 has 1
			// and page 2 is empty. Ages 0 and 0 apply no age filter.
			Assert.Equal(2, mService.SearchUsers(0, 2, lTown, "", 0, 0, lSession).Users.Length);
			Assert.Single(mService.SearchUsers(1, 2, lTown, "", 0, 0, lSession).Users);
			Assert.Empty(mService.SearchUsers(2, 2, lTown, "", 0, 0, lSession).Users);
			Assert.Equal("F", mService.SearchUsers(0, 10, lTown, "F", 0, 0, lSession).Users.Single().Gender);
			// Only the 40-year-old lies between 35 and 45.
			Assert.Equal(lUserID, mService.SearchUsers(0, 10, lTown, "", 35, 45, lSession).Users.Single().ID);
			Assert.Equal(3, mService.GetSearchUsersCount(lTown, "", 0, 0, lSession).Count);
			Assert.Equal(2, mService.GetSearchUsersCount(lTown, "M", 0, 0, lSession).Count);
			// An admin pages through search results too, so gets their count.
			int lAdminID;
			string lAdminSession = AdminSession(out lAdminID);
			Assert.Equal(3, mService.GetSearchUsersCount(lTown, "", 0, 0, lAdminSession).Count);
			Assert.Equal(MethodStatus.InvalidSession, mService.SearchUsers(0, 2, lTown, "", 0, 0, "none").Status);
			// With parallel tests turned off, no other test adds users between the two counts.
			Assert.Equal(Convert.ToInt32(Sql("SELECT count(*) FROM \"Users\"")), mService.GetUsersCount().Count);
		}

		[Fact]
		public void CategoriesAndFriends()
		{
			string lName, lFriendName, lOtherName;
			int lUserID = NewMember(out lName);
			int lFriendUserID = NewMember(out lFriendName);
			NewMember(out lOtherName);
			string lSession = LogIn(lName).SessionID;
			string lOtherSession = LogIn(lOtherName).SessionID;

			AddCategoryResult lAdded = mService.AddCategory(lUserID, "Work", lSession);
			Assert.Equal(AddRenameCategoryStatus.Success, lAdded.Status);
			int lCategoryID = lAdded.AddedCategory.ID;
			Assert.Equal(AddRenameCategoryStatus.CategoryNameExist, mService.AddCategory(lUserID, "Work", lSession).Status);
			// Renaming to the new-contacts category's name is refused like any duplicate.
			Assert.Equal(AddRenameCategoryStatus.CategoryNameExist, mService.RenameCategory(lCategoryID, "Нови контакти", lSession));
			Assert.Equal(AddRenameCategoryStatus.InvalidSession, mService.RenameCategory(lCategoryID, "Mine", lOtherSession));
			Assert.Equal(AddRenameCategoryStatus.Success, mService.RenameCategory(lCategoryID, "Colleagues", lSession));

			AddFriendResult lFriend = mService.AddFriend(lFriendUserID, lCategoryID, lSession);
			Assert.Equal(AddFriendStatus.Success, lFriend.Status);
			Assert.Equal(lFriendName, lFriend.AddedFriend.Name);
			Assert.Equal(AddFriendStatus.FriendAlreadyExist, mService.AddFriend(lFriendUserID, lCategoryID, lSession).Status);
			Assert.Equal(AddFriendStatus.InvalidSession, mService.AddFriend(lUserID, lCategoryID, lOtherSession).Status);

			CategorizedFriendsDTO[] lList = mService.GetCategorizedFriendsList(lUserID, lSession).CategorizedFriends;
			// New contacts comes first, then the renamed category.
			Assert.Equal(new[] { "Нови контакти", "Colleagues" }, lList.Select(c => c.Category.Name));
			Assert.Equal(lFriendUserID, lList[1].Friends.Single().UserID);
			Assert.Equal(2, mService.GetCategories(lUserID, lSession).Categories.Length);

			int lNewFriendsID = mService.GetNewFriendsCategory(lUserID, lSession).CategorizedFriends.Category.ID;
			// Only the owner's session can move a friend between categories.
			Assert.Equal(MethodStatus.InvalidSession, mService.MoveFriend(lFriend.AddedFriend.ID, lNewFriendsID, lOtherSession));
			Assert.Equal(MethodStatus.Success, mService.MoveFriend(lFriend.AddedFriend.ID, lNewFriendsID, lSession));
			Assert.Single(mService.GetFriendsInCategory(lUserID, lNewFriendsID, lSession).Friends);
			Assert.Empty(mService.GetFriendsInCategory(lUserID, lCategoryID, lSession).Friends);

			Assert.Equal(MethodStatus.Success, mService.DeleteFriend(lFriend.AddedFriend.ID, lSession));
			Assert.Equal(MethodStatus.InvalidSession, mService.DeleteCategory(lCategoryID, lOtherSession));
			Assert.Equal(MethodStatus.Success, mService.DeleteCategory(lCategoryID, lSession));
			Assert.Single(mService.GetCategories(lUserID, lSession).Categories);
		}

		[Fact]
		public void MessagesFillNewFriendsAndAreMarkedRead()
		{
			string lName, lFriendName;
			int lUserID = NewMember(out lName);
			int lFriendUserID = NewMember(out lFriendName);
			string lSession = LogIn(lName).SessionID;
			string lFriendSession = LogIn(lFriendName).SessionID;

			// Sending as one member with another's session is refused.
			Assert.Equal(MethodStatus.InvalidSession, mService.SendMessage(lUserID, lFriendUserID, "Hi", lFriendSession));
			Assert.Equal(MethodStatus.Success, mService.SendMessage(lUserID, lFriendUserID, "Hi", lSession));
			Assert.Equal(MethodStatus.Success, mService.SendMessage(lUserID, lFriendUserID, "Are you there?", lSession));
			Assert.Equal(MethodStatus.Success, mService.SendMessage(lFriendUserID, lUserID, "Yes", lFriendSession));

			// Only the first message makes the sender a new friend, once.
			Assert.Equal(lUserID, mService.GetNewFriendsCategory(lFriendUserID, lFriendSession).CategorizedFriends.Friends.Single().UserID);
			NewMessagesCountDTO lCount = mService.GetNewMessagesCounts(lFriendUserID, lFriendSession).NewMessagesCounts.Single();
			Assert.Equal(lUserID, lCount.UserID);
			// Both of the first member's messages are still unread.
			Assert.Equal(2, lCount.NewMessagesCount);

			// The last two messages, oldest first. Reading them marks only "Are you there?" as
			// read, leaving "Hi" unread, so the count drops from 2 to 1. Reading the last ten then
			// clears it.
			GetConversationResult lLast = mService.GetConversation(lFriendUserID, lUserID, 2, lFriendSession);
			Assert.Equal(new[] { "Are you there?", "Yes" }, lLast.Messages.Select(m => m.MessageText));
			Assert.Equal(lName, lLast.Messages[0].UserNameFrom);
			Assert.Equal(1, mService.GetNewMessagesCounts(lFriendUserID, lFriendSession).NewMessagesCounts.Single().NewMessagesCount);
			mService.GetConversation(lFriendUserID, lUserID, 10, lFriendSession);
			Assert.Empty(mService.GetNewMessagesCounts(lFriendUserID, lFriendSession).NewMessagesCounts);

			Assert.Equal(3, mService.GetFullConversation(lUserID, lFriendUserID, lSession).Messages.Length);
			int lAdminID;
			// The conversation as XML is given only to an admin session.
			var lXml = mService.GetConversationXml(lUserID, lFriendUserID, AdminSession(out lAdminID));
			Assert.Equal(MethodStatus.Success, lXml.Status);
			Assert.Contains("<MessageText>Are you there?</MessageText>", lXml.Xml);
			Assert.Equal(MethodStatus.InvalidSession, mService.GetConversationXml(lUserID, lFriendUserID, lSession).Status);
		}

		[Fact]
		public void AdminDeletesMemberAndErrorsAreLogged()
		{
			string lName, lOtherName;
			int lUserID = NewMember(out lName);
			NewMember(out lOtherName);
			string lOtherSession = LogIn(lOtherName).SessionID;
			int lAdminID;
			string lAdminSession = AdminSession(out lAdminID);

			Assert.Equal(MethodStatus.InvalidSession, mService.DeleteUser(lUserID, lOtherSession));
			Assert.Equal(MethodStatus.Success, mService.DeleteUser(lUserID, lAdminSession));
			// A deleted member's profile is reported as invalid parameters even to an admin.
			Assert.Equal(MethodStatus.InvalidParameters, mService.GetUserProfile(lUserID, lAdminSession).Status);
			Assert.Equal(AuthenticateUserStatus.InvalidCredentials, LogIn(lName).Status);

			string lMessage = "logged " + NewName();
			// Thrown and caught so the exception carries a stack trace; the unique message finds
			// its log row.
			try { throw new InvalidOperationException(lMessage); }
			catch (Exception lExc) { ExceptionHandler.HandleException(lExc); }
			Assert.Equal("InvalidOperationException",
				Sql("SELECT \"ExceptionType\" FROM \"ExceptionsLog\" WHERE \"Message\" = @p0", lMessage));
		}

		/// <summary>
		/// GetSecureImage, then RegisterUser through the running service (start.sh), with the
		/// image's code as a person reads it, or a wrong one; a misread code is tried again.
		/// </summary>
		private static Proxy.RegisterUserStatus Register(string aUserName, string aEmail, bool aRightCode)
		{
			Proxy.DatingSiteWebService lService = new Proxy.DatingSiteWebService();
			// The service URL is made from the path and serviceName app settings.
			lService.Url = System.Configuration.ConfigurationManager.AppSettings["path"] + System.Configuration.ConfigurationManager.AppSettings["serviceName"];
			Proxy.RegisterUserStatus lStatus = Proxy.RegisterUserStatus.WrongSecureImageText;
			// At most 8 images when the code is misread. A deliberately wrong code gets one try
			// only.
			for (int i = 0; i < 8 && lStatus == Proxy.RegisterUserStatus.WrongSecureImageText; i++)
			{
				Proxy.GetSecureImageResult lImage = lService.GetSecureImage();
				lStatus = lService.RegisterUser(new Proxy.BasicUserProfileDTO { UserName = aUserName, FullName = "New Member", Email = aEmail,
					BirthDate = new DateTime(1990, 5, 1), Town = "Sofia", Gender = "F" },
					aRightCode ? SiteTests.ReadCode(lImage.ImageBytes) : "wrong", lImage.SessionID);
				if (!aRightCode)
					break;
			}
			return lStatus;
		}

		[Fact]
		public void RegistrationMailsThePassword()
		{
			string lName = NewName();
			Assert.Equal(Proxy.RegisterUserStatus.WrongSecureImageText, Register(lName, lName + "@example.test", false));
			// Only the second call registers; the last two reuse its user name or its e-mail.
			Assert.Equal(Proxy.RegisterUserStatus.Success, Register(lName, lName + "@example.test", true));
			Assert.Equal(Proxy.RegisterUserStatus.UserNameAlreadyExists, Register(lName, NewName() + "@example.test", true));
			Assert.Equal(Proxy.RegisterUserStatus.EmailAlreadyExists, Register(NewName(), lName + "@example.test", true));

			// The mailed password logs in, and registration created exactly one category, new
			// contacts.
			string lPassword = MailedPassword(lName);
			AuthenticateUserResult lLogIn = LogIn(lName, lPassword);
			Assert.Equal(AuthenticateUserStatus.Success, lLogIn.Status);
			Assert.Equal("Нови контакти", mService.GetCategories(lLogIn.UserID, lLogIn.SessionID).Categories.Single().Name);
		}
	}
}
