/*
 * Exposes the site's operations as ASMX web methods, each a pass-through that forwards its
 * arguments unchanged to the shared Instance of UsersManager, SessionManager, FriendsManager or
 * MessagesManager and returns that manager's status enum or result object as is. No validation,
 * session checking or error handling happens in this class; most methods take a session ID string
 * as their last argument and leave the decision to the manager. The class holds no state of its
 * own apart from the designer's components field, which stays null, so Dispose only forwards to
 * the base class.
 */
using System.ComponentModel;
using System.Web;
using System.Web.Services;

using DatingSite.API.Managers;

using DatingSite.API.Storage.ResultObjects;
using DatingSite.API.Storage.StatusObjects;
using DatingSite.API.Storage.DTO;

using API.Storage.ResultObjects;


namespace DatingSite
{
	/// <summary>
	/// This namespace qualifies the SOAP messages and the generated WSDL, so changing it breaks
	/// clients built against the current one.
	/// </summary>
	[System.Web.Services.WebService(Namespace="solbevex.org/DatingSiteWS")]
	public class DatingSiteWebService : System.Web.Services.WebService
	{
		/// <summary>
		/// ASMX creates a new instance for each request, so per-request data must not be kept in
		/// fields.
		/// </summary>
		public DatingSiteWebService()
		{
			//CODEGEN: This call is required by the ASP.NET Web Services Designer
			InitializeComponent();
		}
		
		#region Component Designer generated code
		
		//Required by the Web Services Designer 
		private IContainer components = null;
				
		private void InitializeComponent()
		{
		}

		/// <summary>
		/// components is never assigned a container here, so the null check skips it and only the
		/// base Dispose runs.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);		
		}
		
		#endregion
		
		#region User management

		/// <summary>
		/// The password parameter is named as an MD5 value and is forwarded without any hashing in
		/// this method.
		/// </summary>
		[WebMethod()]
		public AuthenticateUserResult AuthenticateUser(string aUserName, string aMd5Password)
		{
			AuthenticateUserResult lResult = UsersManager.Instance.AuthenticateUser(aUserName, aMd5Password);
			return lResult;
		}

		/// <summary>
		/// Takes no session; RegisterUser takes a guest session ID plus the secure image text and
		/// can report WrongSecureImageText, and this method is the only one here that returns an
		/// image together with a SessionID.
		/// </summary>
		[WebMethod()]
		public GetSecureImageResult GetSecureImage()
		{
			GetSecureImageResult lResult = UsersManager.Instance.GetSecureImage();
			return lResult;
		}

		/// <summary>
		/// Logging out goes to SessionManager rather than UsersManager.
		/// </summary>
		[WebMethod]
		public MethodStatus LogOut(string aSessionID)
		{
			MethodStatus lStatus = SessionManager.Instance.LogOut(aSessionID);
			return lStatus;
		}

		[WebMethod()]
		public RegisterUserStatus RegisterUser(BasicUserProfileDTO aUserProfile, string aSecureImageText, string aGuestSessionID)
		{
			RegisterUserStatus lStatus = UsersManager.Instance.RegisterUser(aUserProfile, aSecureImageText, aGuestSessionID);
			return lStatus;
		}

		/// <summary>
		/// Both a user ID and a session ID are sent; whether they must belong together is left to
		/// UsersManager.
		/// </summary>
		[WebMethod()]
		public UpdateUserProfileStatus UpdateUserProfile(int aUserID, BasicUserProfileDTO aUserProfile, string aSessionID)
		{
			UpdateUserProfileStatus lStatus = UsersManager.Instance.UpdateUserProfile(aUserID, aUserProfile, aSessionID);
			return lStatus;
		}

		[WebMethod()]
		public GetUserProfileResult GetUserProfile(int aUserID, string aSessionID)
		{
			GetUserProfileResult lResult = UsersManager.Instance.GetUserProfile(aUserID, aSessionID);
			return lResult;
		}

		/// <summary>
		/// Like AuthenticateUser, GetSecureImage and RegisterUser, this call takes no session ID,
		/// so it can be made before login.
		/// </summary>
		[WebMethod()]
		public GetUsersCountResult GetUsersCount()
		{
			GetUsersCountResult lResult = UsersManager.Instance.GetUsersCount();
			return lResult;
		}

		[WebMethod()]
		public ChangePasswordStatus ChangeUserPassword(int aUserID, string aOldPasswordMd5, string aNewPasswordMd5, string aSessionID)
		{
			ChangePasswordStatus lStatus = UsersManager.Instance.ChangeUserPassword(aUserID, aOldPasswordMd5, aNewPasswordMd5, aSessionID);
			return lStatus;
		}

		/// <summary>
		/// Uses the same status type as the user password change but goes to a separate admin
		/// method on UsersManager.
		/// </summary>
		[WebMethod()]
		public ChangePasswordStatus ChangeAdminPassword(int aAdminID, string aOldPasswordMd5, string aNewPasswordMd5, string aSessionID)
		{
			ChangePasswordStatus lStatus = UsersManager.Instance.ChangeAdminPassword(aAdminID, aOldPasswordMd5, aNewPasswordMd5, aSessionID);
			return lStatus;
		}

		[WebMethod()]
		public MethodStatus DeleteUser(int aUserID, string aSessionID)
		{
			MethodStatus lStatus = UsersManager.Instance.DeleteUser(aUserID, aSessionID);
			return lStatus;
		}

		/// <summary>
		/// GetSearchUsersCount below takes the same town, gender and age filters without the paging
		/// arguments, so changes to the filters need to be made in both places.
		/// </summary>
		[WebMethod()]
		public SearchUsersResult SearchUsers(int aPageIndex, int aPageSize, string aTown, string aGender, int aAgeFrom, int aAgeTo, string aSessionID)
		{
			SearchUsersResult lResult = UsersManager.Instance.SearchUsers(aPageIndex, aPageSize, aTown, aGender, aAgeFrom, aAgeTo, aSessionID);
			return lResult;
		}

		[WebMethod()]
		public GetSearchUsersCountResult GetSearchUsersCount(string aTown, string aGender, int aAgeFrom, int aAgeTo, string aSessionID)
		{
			GetSearchUsersCountResult lResult = UsersManager.Instance.GetSearchUsersCount(aTown, aGender, aAgeFrom, aAgeTo, aSessionID);
			return lResult;
		}

		[WebMethod()]
		public MethodStatus UpdateUserLastActivity(int aUserID, string aSessionID)
		{
			MethodStatus lStatus = UsersManager.Instance.UpdateUserLastActivity(aUserID, aSessionID);
			return lStatus;
		}
		/// <summary>
		/// Admin counterpart to UpdateUserLastActivity, taking an admin ID and a session ID.
		/// </summary>
		[WebMethod()]
		public MethodStatus RefreshAdminSession(int aAdminID, string aSessionID)
		{
			MethodStatus lStatus = UsersManager.Instance.RefreshAdminSession(aAdminID, aSessionID);
			return lStatus;
		}

		/// <summary>
		/// The picture arrives as a raw byte array in the request body; get_picture later streams
		/// stored pictures back as image/jpeg.
		/// </summary>
		[WebMethod()]
		public MethodStatus UploadUserPicture(int aUserID, byte[] aPictureBytes, string aSessionID)
		{
			MethodStatus lStatus = UsersManager.Instance.UploadUserPicture(aUserID, aPictureBytes, aSessionID);
			return lStatus;
		}

		#endregion

		#region Friends management

		/// <summary>
		/// Returns AddCategoryResult, while RenameCategory returns the bare
		/// AddRenameCategoryStatus.
		/// </summary>
		[WebMethod()]
		public AddCategoryResult AddCategory(int aUserID, string aCategoryName, string aSessionID)
		{
			AddCategoryResult lResult = FriendsManager.Instance.AddCategory(aUserID, aCategoryName, aSessionID);
			return lResult;
		}

		/// <summary>
		/// Takes only a category ID and a session, with no user ID, so matching the category to its
		/// owner is left to FriendsManager.
		/// </summary>
		[WebMethod()]
		public MethodStatus DeleteCategory(int aCategoryID, string aSessionID)
		{
			MethodStatus lStatus = FriendsManager.Instance.DeleteCategory(aCategoryID, aSessionID);
			return lStatus;
		}

		[WebMethod()]
		public AddRenameCategoryStatus RenameCategory(int aCategoryID, string aNewName, string aSessionID)
		{
			AddRenameCategoryStatus lStatus = FriendsManager.Instance.RenameCategory(aCategoryID, aNewName, aSessionID);
			return lStatus;
		}

		[WebMethod()]
		public GetCategoriesResult GetCategories(int aUserID, string aSessionID)
		{
			GetCategoriesResult lResult = FriendsManager.Instance.GetCategories(aUserID, aSessionID);
			return lResult;
		}

		[WebMethod()]
		public GetFriendsInCategoryResult GetFriendsInCategory(int aUserID, int aCategoryID, string aSessionID)
		{
			GetFriendsInCategoryResult lResult = FriendsManager.Instance.GetFriendsInCategory(aUserID, aCategoryID, aSessionID);
			return lResult;
		}

		/// <summary>
		/// The web method name GetCategorizedFriendsList differs from the manager method
		/// GetCategorizedFriends; SOAP clients see only the former.
		/// </summary>
		[WebMethod()]
		public GetCategorizedFriendsResult GetCategorizedFriendsList(int aUserID, string aSessionID)
		{
			GetCategorizedFriendsResult lResult = FriendsManager.Instance.GetCategorizedFriends(aUserID, aSessionID);
			return lResult;
		}

		/// <summary>
		/// Returns a single CategorizedFriendsDTO rather than the array that
		/// GetCategorizedFriendsList returns.
		/// </summary>
		[WebMethod()]
		public GetNewFriendsCategoryResult GetNewFriendsCategory(int aUserID, string aSessionID)
		{
			GetNewFriendsCategoryResult lResult = FriendsManager.Instance.GetNewFriendsCategory(aUserID, aSessionID);
			return lResult;
		}

		/// <summary>
		/// No ID for the acting user is passed here, only the friend's user ID, the target category
		/// and the session.
		/// </summary>
		[WebMethod()]
		public AddFriendResult AddFriend(int aFriendUserID, int aCategoryID, string aSessionID)
		{
			AddFriendResult lResult = FriendsManager.Instance.AddFriend(aFriendUserID, aCategoryID, aSessionID);
			return lResult;
		}

		/// <summary>
		/// Like MoveFriend, identifies the friend by aFriendID, whereas AddFriend takes
		/// aFriendUserID.
		/// </summary>
		[WebMethod()]
		public MethodStatus DeleteFriend(int aFriendID, string aSessionID)
		{
			MethodStatus lStatus = FriendsManager.Instance.DeleteFriend(aFriendID, aSessionID);
			return lStatus;
		}

		[WebMethod()]
		public MethodStatus MoveFriend(int aFriendID, int aCategoryID, string aSessionID)
		{
			MethodStatus lStatus = FriendsManager.Instance.MoveFriend(aFriendID, aCategoryID, aSessionID);
			return lStatus;
		}

		#endregion

		#region Messages management

		[WebMethod()]
		public GetNewMessagesCountsResult GetNewMessagesCounts(int aUserID, string aSessionID)
		{
			GetNewMessagesCountsResult lResult = MessagesManager.Instance.GetNewMessagesCounts(aUserID, aSessionID);
			return lResult;
		}

		/// <summary>
		/// The sender's ID is passed as an explicit argument beside the session ID.
		/// </summary>
		[WebMethod()]
		public MethodStatus SendMessage(int aUserIDFrom, int aUserIDTo, string aText, string aSessionID)
		{
			MethodStatus lStatus = MessagesManager.Instance.SendMessage(aUserIDFrom, aUserIDTo, aText, aSessionID);
			return lStatus;
		}

		/// <summary>
		/// Takes a message count; GetFullConversation below omits it and returns the same result
		/// type.
		/// </summary>
		[WebMethod()]
		public GetConversationResult GetConversation(int aUserID, int aUserFriendID, int aMessagesCount, string aSessionID)
		{
			GetConversationResult lResult = MessagesManager.Instance.GetConversation(aUserID, aUserFriendID, aMessagesCount, aSessionID);
			return lResult;
		}

		[WebMethod()]
		public GetConversationResult GetFullConversation(int aUserID, int aUserFriendID, string aSessionID)
		{
			GetConversationResult lResult = MessagesManager.Instance.GetFullConversation(aUserID, aUserFriendID, aSessionID);
			return lResult;
		}

		/// <summary>
		/// Returns the conversation as XML text in a string field instead of a MessageDTO array.
		/// </summary>
		[WebMethod()]
		public GetConversationXmlResult GetConversationXml(int aUserID1, int aUserID2, string aSessionID)
		{
			GetConversationXmlResult lResult = MessagesManager.Instance.GetConversationXml(aUserID1, aUserID2, aSessionID);
			return lResult;
		}

		#endregion
	}
}
