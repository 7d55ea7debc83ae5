/*
 * Reply holding categories grouped with their friends, plus a general MethodStatus outcome.
 */
namespace DatingsiteRichClient.DatingSiteService {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public class GetCategorizedFriendsResult {
        public MethodStatus Status;

        public CategorizedFriendsDTO[] CategorizedFriends;
    }
}
