/*
 * Carries a MethodStatus with a single CategorizedFriendsDTO, not an array.
 */
using DatingSite.API.Storage.DTO;
using DatingSite.API.Storage.StatusObjects;

namespace DatingSite.API.Storage.ResultObjects
{
	public class GetNewFriendsCategoryResult
	{
		public MethodStatus Status;
		public CategorizedFriendsDTO CategorizedFriends;

		/// <summary>
		/// The status-only and parameterless forms allocate a fresh, empty CategorizedFriendsDTO
		/// instead of leaving null; the parameterless one also reports InternalServerError.
		/// </summary>
		public GetNewFriendsCategoryResult()
		{
			Status = MethodStatus.InternalServerError;
			CategorizedFriends = new CategorizedFriendsDTO();
		}

		public GetNewFriendsCategoryResult(MethodStatus aStatus)
		{
			Status = aStatus;
			CategorizedFriends = new CategorizedFriendsDTO();
		}

		public GetNewFriendsCategoryResult(MethodStatus aStatus, CategorizedFriendsDTO aCategorizedFriends)
		{
			Status = aStatus;
			CategorizedFriends = aCategorizedFriends;
		}
	}
} 
