/*
 * Value-type record linking a friend ID to a category ID under its own record ID.
 */
namespace DatingSite.API.Storage.DataObjects
{
	public struct FriendRecordDTO
	{
		public int ID;
		public int CategoryID;
		public int FriendID;


		public FriendRecordDTO(int aID, int aCategoryID, int aFriendID)
		{
			ID = aID;
			CategoryID = aCategoryID;
			FriendID = aFriendID;
		}
	}
}
