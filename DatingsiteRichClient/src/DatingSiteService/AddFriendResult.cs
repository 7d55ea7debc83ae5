/*
 * Server reply to adding a friend: the created friend entry and its status.
 */
namespace DatingsiteRichClient.DatingSiteService {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public class AddFriendResult {
        public FriendDTO AddedFriend;

        public AddFriendStatus Status;
    }
}
