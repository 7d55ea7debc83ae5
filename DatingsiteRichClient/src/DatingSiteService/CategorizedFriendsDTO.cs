/*
 * A friend category paired with the array of friends placed in it.
 */
namespace DatingsiteRichClient.DatingSiteService {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public class CategorizedFriendsDTO {
        public CategoryDTO Category;

        public FriendDTO[] Friends;
    }
}
