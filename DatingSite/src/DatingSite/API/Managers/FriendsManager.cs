/*
 * Runs the category and friend operations for a member. Each method first finds the user who owns
 * the target, taken from the argument, the category or the friend entry. It then checks the
 * session through SessionManager, calls CategoriesDAL, FriendsDAL or UsersDAL, and wraps the
 * outcome in a status or result object. No method lets an exception escape: every catch hands it
 * to ExceptionHandler and reports InternalServerError. Rename, delete and move report any
 * affected-row count other than 1 as OperationNotPerformed.
 */
using System;
using System.Collections;

using DatingSite.API.Common.Exceptions;
using DatingSite.API.DAL;
using DatingSite.API.Storage.DataObjects;
using DatingSite.API.Storage.DTO;
using DatingSite.API.Storage.ResultObjects;
using DatingSite.API.Storage.StatusObjects;


namespace DatingSite.API.Managers
{
	/// <summary>
	/// Categories of a member and the friends in them; every call checks that the session belongs
	/// to the member who owns the category or friend entry.
	/// </summary>
	public class FriendsManager
	{
		/// <summary>
		/// Built once when the type is first used and shared by all callers. The class has no
		/// instance fields, so concurrent calls share only the DAL and SessionManager.
		/// </summary>
		private static FriendsManager mInstance = new FriendsManager();
		public static FriendsManager Instance
		{
			get
			{
				return mInstance;
			}
		}

		public AddCategoryResult AddCategory(int aUserID, string aCategoryName, string aSessionID)
		{
			try
			{
				// The session must belong to aUserID itself, because the category is created for
				// that user. Another member's session gets InvalidSession before any DAL call.
				if (SessionManager.Instance.IsSessionForUser(aSessionID, aUserID) == false)
					return new AddCategoryResult(AddRenameCategoryStatus.InvalidSession);

				// If the same member already has a category with this name, CategoryNameExist is
				// returned and nothing is inserted.
				if (CategoriesDAL.CheckCategoryNameExist(aUserID, aCategoryName))
					return new AddCategoryResult(AddRenameCategoryStatus.CategoryNameExist);

				// The same false is put into the returned DTO, so the DTO matches the row just
				// written without reading it back.
				int lCategoryID = CategoriesDAL.InsertCategory(aUserID, aCategoryName, false, null);

				return new AddCategoryResult(AddRenameCategoryStatus.Success, 
					new CategoryDTO(lCategoryID, aUserID, aCategoryName, false));
			}
			catch (Exception lExc)
			{
				ExceptionHandler.HandleException(lExc);
				return new AddCategoryResult(AddRenameCategoryStatus.InternalServerError);
			}
		}

		public MethodStatus DeleteCategory(int aCategoryID, string aSessionID)
		{
			try
			{
				// The owner is read from the stored category rather than taken from the caller, so
				// only that owner's session can delete it. A lookup that throws ends in
				// InternalServerError.
				CategoryDTO lCategory = CategoriesDAL.SelectCategory(aCategoryID);
				if (SessionManager.Instance.IsSessionForUser(aSessionID, lCategory.UserID) == false)
					return MethodStatus.InvalidSession;

				if (CategoriesDAL.DeleteCategory(aCategoryID, null) != 1)
					return MethodStatus.OperationNotPerformed;

				return MethodStatus.Success;
			}
			catch (Exception lExc)
			{
				ExceptionHandler.HandleException(lExc);
				return MethodStatus.InternalServerError;
			}
		}

		public AddRenameCategoryStatus RenameCategory(int aCategoryID, string aNewName, string aSessionID)
		{
			try
			{
				// The owner comes from the category, so the name check below runs against that
				// owner's own category names.
				int lUserID = CategoriesDAL.GetCategoryOwnerUserID(aCategoryID);
				if (SessionManager.Instance.IsSessionForUser(aSessionID, lUserID) == false)
					return AddRenameCategoryStatus.InvalidSession;

				if (CategoriesDAL.CheckCategoryNameExist(lUserID, aNewName))
					return AddRenameCategoryStatus.CategoryNameExist;

				if (CategoriesDAL.ChangeName(aCategoryID, aNewName, null) != 1)
					return AddRenameCategoryStatus.OperationNotPerformed;

				return AddRenameCategoryStatus.Success;
			}
			catch (Exception lExc)
			{
				ExceptionHandler.HandleException(lExc);
				return AddRenameCategoryStatus.InternalServerError;
			}
		}

		public GetCategoriesResult GetCategories(int aUserID, string aSessionID)
		{
			try
			{
				if (SessionManager.Instance.IsSessionForUser(aSessionID, aUserID) == false)
					return new GetCategoriesResult(MethodStatus.InvalidSession);

				return new GetCategoriesResult(MethodStatus.Success, CategoriesDAL.GetCategoriesForUser(aUserID));
			}
			catch (Exception lExc)
			{
				ExceptionHandler.HandleException(lExc);
				return new GetCategoriesResult(MethodStatus.InternalServerError);
			}
		}

		public GetFriendsInCategoryResult GetFriendsInCategory(int aUserID, int aCategoryID, string aSessionID)
		{
			try
			{
				// Both checks are needed. The session proves the caller is aUserID, and the owner
				// check stops that user from reading another member's category, which is answered
				// with InvalidParameters, not InvalidSession.
				if (SessionManager.Instance.IsSessionForUser(aSessionID, aUserID) == false)
					return new GetFriendsInCategoryResult(MethodStatus.InvalidSession);

				if (CategoriesDAL.GetCategoryOwnerUserID(aCategoryID) != aUserID)
					return new GetFriendsInCategoryResult(MethodStatus.InvalidParameters);

				return new GetFriendsInCategoryResult(MethodStatus.Success, FriendsDAL.GetFriendsForCategory(aCategoryID));
			}
			catch (Exception lExc)
			{
				ExceptionHandler.HandleException(lExc);
				return new GetFriendsInCategoryResult(MethodStatus.InternalServerError);
			}
		}

		public GetCategorizedFriendsResult GetCategorizedFriends(int aUserID, string aSessionID)
		{
			try
			{
				if (SessionManager.Instance.IsSessionForUser(aSessionID, aUserID) == false)
					return new GetCategorizedFriendsResult(MethodStatus.InvalidSession);

				// One friends query runs per category, so three categories cost one category query
				// plus three friends queries. An empty category list yields an empty array with
				// Success.
				CategoryDTO[] lCategories = CategoriesDAL.GetCategoriesForUser(aUserID);
				CategorizedFriendsDTO[] lCategorizedFriends = new CategorizedFriendsDTO[lCategories.Length];
				for (int i = 0; i < lCategories.Length; i++)
				{
					lCategorizedFriends[i] = new CategorizedFriendsDTO(lCategories[i], 
						FriendsDAL.GetFriendsForCategory(lCategories[i].ID));
				}

				return new GetCategorizedFriendsResult(MethodStatus.Success, lCategorizedFriends);
			}
			catch (Exception lExc)
			{
				ExceptionHandler.HandleException(lExc);
				return new GetCategorizedFriendsResult(MethodStatus.InternalServerError);
			}
		}

		public GetNewFriendsCategoryResult GetNewFriendsCategory(int aUserID, string aSessionID)
		{
			try
			{
				if (SessionManager.Instance.IsSessionForUser(aSessionID, aUserID) == false)
					return new GetNewFriendsCategoryResult(MethodStatus.InvalidSession);

				// The ID of this category drives the friends lookup, and the category and its
				// friends come back as one CategorizedFriendsDTO.
				CategoryDTO lCategory = CategoriesDAL.GetNewFriendCategoryForUser(aUserID);

				return new GetNewFriendsCategoryResult(MethodStatus.Success, 
					new CategorizedFriendsDTO(lCategory, FriendsDAL.GetFriendsForCategory(lCategory.ID)));
			}
			catch (Exception lExc)
			{
				ExceptionHandler.HandleException(lExc);
				return new GetNewFriendsCategoryResult(MethodStatus.InternalServerError);
			}
		}

		public AddFriendResult AddFriend(int aFriendUserID, int aCategoryID, string aSessionID)
		{
			try
			{
				// The adding member is found from the category rather than passed in, so the
				// friend lands in a category owned by the session's member.
				int lUserID = CategoriesDAL.GetCategoryOwnerUserID(aCategoryID);
				if (SessionManager.Instance.IsSessionForUser(aSessionID, lUserID) == false)
					return new AddFriendResult(AddFriendStatus.InvalidSession);

				UserDTO lFriendUser = UsersDAL.SelectUser(aFriendUserID);
				// A returned DTO whose ID is 0 is treated as no such user and answered with
				// InvalidParameters.
				if (lFriendUser.ID == 0)
					return new AddFriendResult(AddFriendStatus.InvalidParameters);

				// The check takes the owner and the friend's user ID but no category. It therefore
				// does not depend on which of the owner's categories the friend is in.
				if (FriendsDAL.CheckFriendExist(lUserID, aFriendUserID))
					return new AddFriendResult(AddFriendStatus.FriendAlreadyExist);

				int lFriendID = FriendsDAL.InsertFriend(aCategoryID, aFriendUserID, null);

				// The result is built from the new entry ID returned by the insert and the user
				// name already read, so no second lookup is needed.
				return new AddFriendResult(AddFriendStatus.Success, 
					new FriendDTO(lFriendID, lFriendUser.UserName, aFriendUserID));
			}
			catch (Exception lExc)
			{
				ExceptionHandler.HandleException(lExc);
				return new AddFriendResult(AddFriendStatus.InternalServerError);
			}
		}

		public MethodStatus DeleteFriend(int aFriendID, string aSessionID)
		{
			try
			{
				// aFriendID names a friend entry, the kind of ID InsertFriend returns in
				// AddFriend. Its owner is looked up for the session check.
				int lUserID = FriendsDAL.GetFriendOwnerUserID(aFriendID);
				if (SessionManager.Instance.IsSessionForUser(aSessionID, lUserID) == false)
					return MethodStatus.InvalidSession;

				if (FriendsDAL.DeleteFriend(aFriendID, null) != 1)
					return MethodStatus.OperationNotPerformed;

				return MethodStatus.Success;
			}
			catch (Exception lExc)
			{
				ExceptionHandler.HandleException(lExc);
				return MethodStatus.InternalServerError;
			}
		}

		public MethodStatus MoveFriend(int aFriendID, int aCategoryID, string aSessionID)
		{
			try
			{
				int lUserID = FriendsDAL.GetFriendOwnerUserID(aFriendID);
				if (SessionManager.Instance.IsSessionForUser(aSessionID, lUserID) == false)
					return MethodStatus.InvalidSession;

				// The target category must have the same owner as the entry, so a friend cannot be
				// moved into another member's category. A mismatch gives InvalidParameters.
				if (CategoriesDAL.GetCategoryOwnerUserID(aCategoryID) != lUserID)
					return MethodStatus.InvalidParameters;

				if (FriendsDAL.MoveFriend(aFriendID, aCategoryID, null) != 1)
					return MethodStatus.OperationNotPerformed;

				return MethodStatus.Success;
			}
			catch (Exception lExc)
			{
				ExceptionHandler.HandleException(lExc);
				return MethodStatus.InternalServerError;
			}
		}
	}
}
