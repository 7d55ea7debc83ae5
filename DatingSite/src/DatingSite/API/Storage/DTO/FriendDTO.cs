/*
 * Friend entry holding an ID, a name and a UserID; the parameterless constructor sets zeros and an
 * empty name.
 */
namespace DatingSite.API.Storage.DTO
{
	public class FriendDTO
	{
		public int ID;
		public string Name;
		public int UserID;


		public FriendDTO()
		{
			ID = 0;
			Name = "";
            UserID = 0;
		}

		public FriendDTO(int aID, string aName, int aUserID)
		{
			ID = aID;
			Name = aName;
            UserID = aUserID;
		}
	}
}
