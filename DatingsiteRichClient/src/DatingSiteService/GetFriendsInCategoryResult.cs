/*
 * Reply holding the friends of one category plus a general status.
 */
namespace DatingsiteRichClient.DatingSiteService {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public class GetFriendsInCategoryResult {
        public MethodStatus Status;

        public FriendDTO[] Friends;
    }
}
