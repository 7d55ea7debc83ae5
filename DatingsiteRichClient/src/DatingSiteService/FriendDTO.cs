/*
 * A friend entry with its own ID, a name and a linked user ID.
 */
namespace DatingsiteRichClient.DatingSiteService {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public class FriendDTO {
        public int ID;

        public string Name;

        public int UserID;
    }
}
