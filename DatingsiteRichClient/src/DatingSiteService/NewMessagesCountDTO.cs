/*
 * Pairs a user ID with a count of new messages.
 */
namespace DatingsiteRichClient.DatingSiteService {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public class NewMessagesCountDTO {
        public int UserID;

        public int NewMessagesCount;
    }
}
