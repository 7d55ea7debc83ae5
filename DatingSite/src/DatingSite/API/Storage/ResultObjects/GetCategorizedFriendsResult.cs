/*
 * Wraps a MethodStatus with an array of CategorizedFriendsDTO groups.
 */
using DatingSite.API.Storage.DTO;
using DatingSite.API.Storage.StatusObjects;

namespace DatingSite.API.Storage.ResultObjects
{
	public class GetCategorizedFriendsResult
	{
		public MethodStatus Status;
		public CategorizedFriendsDTO[] CategorizedFriends;

		/// <summary>
		/// InternalServerError is the default status, and the array starts empty instead of null,
		/// so a result built without data can still be enumerated.
		/// </summary>
		public GetCategorizedFriendsResult()
		{
			Status = MethodStatus.InternalServerError;
			CategorizedFriends = new CategorizedFriendsDTO[0];
		}

		public GetCategorizedFriendsResult(MethodStatus aStatus)
		{
			Status = aStatus;
			CategorizedFriends = new CategorizedFriendsDTO[0];
		}

		public GetCategorizedFriendsResult(MethodStatus aStatus, CategorizedFriendsDTO[] aCategorizedFriends)
		{
			Status = aStatus;
			CategorizedFriends = aCategorizedFriends;
		}
	}
} 
