/*
 * Result of adding a friend, shaped like AddCategoryResult. Status defaults to
 * InternalServerError, and AddedFriend is an empty FriendDTO unless one is supplied.
 */
using DatingSite.API.Storage.DTO;
using DatingSite.API.Storage.StatusObjects;

namespace DatingSite.API.Storage.ResultObjects
{
	public class AddFriendResult
	{
	    public FriendDTO AddedFriend;
		public AddFriendStatus Status;


		public AddFriendResult()
		{
			AddedFriend = new FriendDTO();
			Status = AddFriendStatus.InternalServerError;
		}
		
		public AddFriendResult(AddFriendStatus aStatus)
		{
			AddedFriend = new FriendDTO();
			Status = aStatus;
		}

		public AddFriendResult(AddFriendStatus aStatus, FriendDTO aAddedFriend)
		{
			AddedFriend = aAddedFriend;
			Status = aStatus;
		}
	}
}
