/*
 * Carries a MethodStatus with a FriendDTO array for one category; the status-only and
 * parameterless constructors keep Friends as an empty array, and the parameterless one reports
 * InternalServerError.
 */
using DatingSite.API.Storage.DTO;
using DatingSite.API.Storage.StatusObjects;

namespace DatingSite.API.Storage.ResultObjects
{
	public class GetFriendsInCategoryResult
	{
		public MethodStatus Status;
		public FriendDTO[] Friends;

		public GetFriendsInCategoryResult()
		{
			Status = MethodStatus.InternalServerError;
			Friends = new FriendDTO[0];
		}

		public GetFriendsInCategoryResult(MethodStatus aStatus)
		{
			Status = aStatus;
			Friends = new FriendDTO[0];
		}

		public GetFriendsInCategoryResult(MethodStatus aStatus, FriendDTO[] aFriends)
		{
			Status = aStatus;
			Friends = aFriends;
		}
	}
}
