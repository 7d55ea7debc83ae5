/*
 * Sits between the web pages and the generated web service proxy: each public static method
 * forwards its arguments to one shared proxy instance, passes the returned status (or the Status
 * member of a richer result object) to ThrowIfException as a string, and returns the result
 * unchanged if nothing was thrown. ThrowIfException turns four error status names into dedicated
 * exception types. Pages therefore see those failures as exceptions and inspect the status only
 * for outcomes specific to an operation, such as a duplicate category name. UpdateLastActivity and
 * RefreshAdminSession differ in letting an invalid session come back as a return value.
 */
namespace DatingSiteASPNETClient.API.ServiceProvider
{
	using System;
	using System.Xml.Serialization;
	using DatingSiteASPNETClient.DatingSiteService;

	/// <summary>
	/// This class validates the results of web service calls,
	/// throws exceptions if operation status value is not ok,
	/// else return the specific result object. 
	/// All web pages calls web service methods through this class. 
	/// </summary>
	public class DatingSiteServiceProvider
	{
		/// <summary>
		/// One proxy instance, created when the class is first used and shared by every method and
		/// every page request in the application domain; no method replaces it.
		/// </summary>
		private static DatingSiteWebService mService = new DatingSiteWebService();

		/// <summary>
		/// Unlike the other wrappers, an InvalidSession status is returned to the caller instead of
		/// raising InvalidSessionException, so callers must compare the returned value themselves;
		/// InvalidParameters, InternalServerError and OperationNotPerformed still throw.
		/// </summary>
		public static MethodStatus UpdateLastActivity(int aUserID, string aSessionID)
		{
			MethodStatus result = mService.UpdateUserLastActivity(aUserID, aSessionID);

			// prevent recursion when an invalid session occurs for this service call
			if (result != MethodStatus.InvalidSession)
				ThrowIfException( result.ToString() );

			return result;
		}

		/// <summary>
		/// Same pattern as UpdateLastActivity, for an administrator session: InvalidSession is
		/// handed back as the return value, and the other three error statuses throw.
		/// </summary>
		public static MethodStatus RefreshAdminSession(int aAdminID, string aSessionID)
		{
			MethodStatus result = mService.RefreshAdminSession(aAdminID, aSessionID);

			// prevent recursion when an invalid session occurs for this service call
			if (result != MethodStatus.InvalidSession)
				ThrowIfException( result.ToString() );
												
			return result;
		}

		/// <summary>
		/// The status lives inside the result object, so its Status is what gets checked. A status
		/// whose name is not one of the four error names returns the whole result, and the caller
		/// reads it from there.
		/// </summary>
		public static AuthenticateUserResult AuthenticateUser(string aUserName, string aMd5Password)
		{
			AuthenticateUserResult result = mService.AuthenticateUser(aUserName, aMd5Password);

			ThrowIfException( result.Status.ToString() );

			return result;
		}

		public static MethodStatus LogOut(string aSessionID)
		{
			MethodStatus result = mService.LogOut(aSessionID);

			ThrowIfException( result.ToString() );

			return result;
		}

		public static MethodStatus DeleteUser(int aUserID, string aSessionID)
		{
			MethodStatus result = mService.DeleteUser(aUserID, aSessionID);

			ThrowIfException( result.ToString() );

			return result;
		}

		/// <summary>
		/// RegisterUserStatus is checked only by its name, so just the members named like the four
		/// MethodStatus error values throw; every other registration outcome is returned for the
		/// page to handle.
		/// </summary>
		public static RegisterUserStatus RegisterUser(BasicUserProfileDTO aUserProfile, string aSecureImageText, string aGuestSessionID)
		{
			RegisterUserStatus result = mService.RegisterUser(aUserProfile, aSecureImageText, aGuestSessionID);

			ThrowIfException( result.ToString() );

			return result;
		}

		public static GetSecureImageResult GetSecureImage()
		{
			GetSecureImageResult result = mService.GetSecureImage();

			ThrowIfException( result.Status.ToString() );

			return result;
		}

		public static ChangePasswordStatus ChangeUserPassword(
			int aUserID, 
			string aOldPasswordMd5, 
			string aNewPasswordMd5, 
			string aSessionID)
		{
			ChangePasswordStatus result = mService.ChangeUserPassword(aUserID, aOldPasswordMd5, aNewPasswordMd5, aSessionID);
			ThrowIfException( result.ToString() );
			return result;
		}

		public static ChangePasswordStatus ChangeAdminPassword(
			int aAdminID, 
			string aOldPasswordMd5, 
			string aNewPasswordMd5, 
			string aSessionID)
		{
			ChangePasswordStatus result = mService.ChangeAdminPassword(aAdminID, aOldPasswordMd5, aNewPasswordMd5, aSessionID);
			ThrowIfException( result.ToString() );
			return result;
		}
											  
		/// <summary>
		/// The picture bytes are forwarded to the proxy as the same array reference; the attribute
		/// on the parameter marks it as base64Binary for XML serialization.
		/// </summary>
		public static MethodStatus UploadUserPicture(
			int aUserID, 
			[XmlElementAttribute(DataType="base64Binary")] byte[] aPictureBytes, 
			string aSessionID)
		{
			MethodStatus result = mService.UploadUserPicture(aUserID, aPictureBytes, aSessionID);
			ThrowIfException( result.ToString() );
			return result;
		}

		public static UpdateUserProfileStatus UpdateUserProfile(
			int aUserID, 
			BasicUserProfileDTO aUserProfile, 
			string aSessionID)
		{
			UpdateUserProfileStatus result = mService.UpdateUserProfile(aUserID, aUserProfile, aSessionID);
			ThrowIfException( result.ToString() );			
			return result;			
		}

		public static GetUserProfileResult GetUserProfile(
			int aUserID, 
			string aSessionID)
		{
			GetUserProfileResult result = mService.GetUserProfile(aUserID, aSessionID);			
			ThrowIfException( result.Status.ToString() );
			return result;	
		}

		public static GetUsersCountResult GetUsersCount()
		{
			GetUsersCountResult result = mService.GetUsersCount();
			ThrowIfException( result.Status.ToString() );
			return result;	
		}

		/// <summary>
		/// Arguments reach the proxy in the same order. No range or null checks happen here, so
		/// paging and age values are whatever the caller supplies.
		/// </summary>
		public static SearchUsersResult SearchUsers(
			int aPageIndex, 
			int aPageSize, 
			string aTown,	
			string aGender,
			int aAgeFrom,
			int aAgeTo,
			string aSessionID)
		{
			SearchUsersResult result = mService.SearchUsers(
						aPageIndex, 
						aPageSize, 
						aTown, 
						aGender, 
						aAgeFrom, 
						aAgeTo, 
						aSessionID);
			ThrowIfException( result.Status.ToString() );
			return result;	
		}

		/// <summary>
		/// Takes the same filters as SearchUsers without the paging arguments, and is checked the
		/// same way through its Status.
		/// </summary>
		public static GetSearchUsersCountResult GetSearchUsersCount(
			string aTown,	
			string aGender,
			int aAgeFrom,
			int aAgeTo,
			string aSessionID)
		{
			GetSearchUsersCountResult result = mService.GetSearchUsersCount(
				aTown, 
				aGender, 
				aAgeFrom, 
				aAgeTo, 
				aSessionID);
			ThrowIfException( result.Status.ToString() );
			return result;	
		}

		/// <summary>
		/// Reuses the service's SearchUsers call with an empty town, an empty gender and both ages
		/// set to 0; the result is a SearchUsersResult, checked exactly like SearchUsers.
		/// </summary>
		public static SearchUsersResult GetAllUsers(
			int aPageIndex, 
			int aPageSize,
			string aSessionID)
		{
			SearchUsersResult result = mService.SearchUsers(
				aPageIndex, 
				aPageSize,
				string.Empty, 
				string.Empty, 
				0, 
				0, 
				aSessionID);
			ThrowIfException( result.Status.ToString() );
			return result;	
		}

		public static AddCategoryResult AddCategory(int aUserID, string aCategoryName, string aSessionID)
		{
			AddCategoryResult result = mService.AddCategory(aUserID, aCategoryName, aSessionID);
			ThrowIfException( result.Status.ToString() );
			return result;	
		}


		public static MethodStatus DeleteCategory(int aCategoryID, string aSessionID)
		{
			MethodStatus result = mService.DeleteCategory(aCategoryID, aSessionID);
			ThrowIfException( result.ToString() );
			return result;		
		}
													  
		/// <summary>
		/// Returns the bare status enum rather than a result object. A CategoryNameExist status
		/// matches no error name, so it comes back to the caller instead of throwing.
		/// </summary>
		public static AddRenameCategoryStatus RenameCategory(int aCategoryID, string aNewName, string aSessionID)
		{
			AddRenameCategoryStatus result = mService.RenameCategory(aCategoryID, aNewName, aSessionID);
			ThrowIfException( result.ToString() );
			return result;	
		}
													 
		public static GetCategoriesResult GetCategories(int aUserID, string aSessionID)
		{
			GetCategoriesResult result = mService.GetCategories(aUserID, aSessionID);
			ThrowIfException( result.Status.ToString() );
			return result;	
		}

		public static GetFriendsInCategoryResult GetFriendsInCategory(
			int aUserID, 
			int aCategoryID, 
			string aSessionID)
		{
			GetFriendsInCategoryResult result = mService.GetFriendsInCategory(aUserID, aCategoryID, aSessionID);
			ThrowIfException( result.Status.ToString() );
			return result;	
		}											   

		public static GetCategorizedFriendsResult GetCategorizedFriendsList(int aUserID, string aSessionID)
		{
			GetCategorizedFriendsResult result = mService.GetCategorizedFriendsList(aUserID, aSessionID);
			ThrowIfException( result.Status.ToString() );
			return result;		
		}
													  

		public static GetNewFriendsCategoryResult GetNewFriendsCategory(int aUserID, string aSessionID)
		{
			GetNewFriendsCategoryResult result = mService.GetNewFriendsCategory(aUserID, aSessionID);
			ThrowIfException( result.Status.ToString() );
			return result;		
		}

		public static AddFriendResult AddFriend(int aUserID, int CategoryID, string aSessionID)
		{
			AddFriendResult result = mService.AddFriend(aUserID, CategoryID, aSessionID);
			ThrowIfException( result.Status.ToString() );
			return result;		
		}

		public static MethodStatus DeleteFriend(int aFriendID, string aSessionID)
		{
			MethodStatus result = mService.DeleteFriend(aFriendID, aSessionID);
			ThrowIfException( result.ToString() );
			return result;		
		}
													  
		public static MethodStatus MoveFriend(int aFriendID, int CategoryID, string aSessionID)
		{
			MethodStatus result = mService.MoveFriend(aFriendID, CategoryID, aSessionID);
			ThrowIfException( result.ToString() );
			return result;		
		}

		public static GetNewMessagesCountsResult GetNewMessagesCounts(int aUserID, string aSessionID)
		{
			GetNewMessagesCountsResult result = mService.GetNewMessagesCounts(aUserID, aSessionID);
			ThrowIfException( result.Status.ToString() );
			return result;	
		}
													  
		public static MethodStatus SendMessage(
			int aUserIDFrom, 
			int aUserIDTo, 
			string aText,
			string aSessionID)
		{
			MethodStatus result = mService.SendMessage(aUserIDFrom, aUserIDTo, aText, aSessionID);
			ThrowIfException( result.ToString() );
			return result;		
		}
													  
		public static GetConversationResult GetConversation(
			int aUserID1, 
			int aUserID2, 
			int aMessagesCount,
			string aSessionID)
		{
			GetConversationResult result = mService.GetConversation(aUserID1, aUserID2, aMessagesCount, aSessionID);
			ThrowIfException( result.Status.ToString() );
			return result;		
		}
																										
		public static GetConversationXmlResult GetConversationXml(
			int aUserID1, 
			int aUserID2, 
			string aSessionID)
		{
			GetConversationXmlResult result = mService.GetConversationXml(aUserID1, aUserID2, aSessionID);
			ThrowIfException( result.Status.ToString() );
			return result;		
		}
		
		/// <summary>
		/// Maps a status name to an exception by plain string comparison with MethodStatus member
		/// names, which is why the various status enums can all share it. Example:
		/// AddRenameCategoryStatus.CategoryNameExist gives "CategoryNameExist", which equals none
		/// of the four names, so nothing is thrown. A MethodStatus.InvalidSession result from
		/// DeleteUser gives "InvalidSession" and raises InvalidSessionException.
		/// </summary>
		private static void ThrowIfException(string aStatus)
		{
			Exception ex = null;

			if (aStatus.Equals(MethodStatus.InvalidSession.ToString()))
			{
				ex = new InvalidSessionException();
			}
			else if (aStatus.Equals(MethodStatus.InvalidParameters.ToString()))
			{
				ex = new InvalidParametersException();
			}
			else if (aStatus.Equals(MethodStatus.InternalServerError.ToString()))
			{
				ex = new InternalServerErrorException();
			}
			else if (aStatus.Equals(MethodStatus.OperationNotPerformed.ToString()))
			{
				ex = new OperationNotPerformedException();
			}

			// Any other name, including success values, leaves ex null, and the method returns
			// without effect.
			if (ex != null)
				throw ex;
		}										
	}
}
