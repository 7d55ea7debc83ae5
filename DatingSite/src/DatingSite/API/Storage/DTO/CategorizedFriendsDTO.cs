/*
 * Pairs one friend category with its friends; the default constructor gives an empty category and
 * an empty, non-null array.
 */
namespace DatingSite.API.Storage.DTO
{
	public class CategorizedFriendsDTO
	{
		public CategoryDTO		Category;
		public FriendDTO[]		Friends;


		public CategorizedFriendsDTO()
		{
			Category = new CategoryDTO();
			Friends = new FriendDTO[0];
		}

		public CategorizedFriendsDTO(CategoryDTO aCategory, FriendDTO[] aFriends)
		{
			Category = aCategory;
			Friends = aFriends;
		}
	}
}
