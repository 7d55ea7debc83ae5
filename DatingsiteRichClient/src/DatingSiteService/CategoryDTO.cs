/*
 * A friend category owned by a user, with a flag marking the new-friends category.
 */
namespace DatingsiteRichClient.DatingSiteService {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public class CategoryDTO {
        public int ID;

        public int UserID;

        public string Name;

        public bool IsNewFriendsCategory;
    }
}
