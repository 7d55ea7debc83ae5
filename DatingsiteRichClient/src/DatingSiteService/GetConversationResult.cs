/*
 * Reply holding the messages of a conversation with a general status.
 */
namespace DatingsiteRichClient.DatingSiteService {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public class GetConversationResult {
        public MethodStatus Status;

        public MessageDTO[] Messages;
    }
}
