/*
 * Named friend category owned by UserID; IsNewFriendsCategory marks the category RegisterUser
 * creates for each new account.
 */
namespace DatingSite.API.Storage.DTO
{
	public class CategoryDTO
	{
		public int ID;
		public int UserID;
		public string Name;
		public bool IsNewFriendsCategory;


		public CategoryDTO()
		{
			ID = 0;
			UserID = 0;
			Name = "";
			IsNewFriendsCategory = false;
		}
		
		public CategoryDTO(int aID, int aUserID, string aName, bool aIsNewFriendsCategory)
		{
			ID = aID;
			UserID = aUserID;
			Name = aName;
			IsNewFriendsCategory = aIsNewFriendsCategory;
		}
	}
}
