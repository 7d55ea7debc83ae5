/*
 * Reply holding a single category with its friends, not an array, plus status.
 */
namespace DatingsiteRichClient.DatingSiteService {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public class GetNewFriendsCategoryResult {
        public MethodStatus Status;

        public CategorizedFriendsDTO CategorizedFriends;
    }
}
