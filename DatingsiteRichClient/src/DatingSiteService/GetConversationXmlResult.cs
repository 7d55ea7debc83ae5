/*
 * Conversation reply whose content arrives as a single XML string instead.
 */
namespace DatingsiteRichClient.DatingSiteService {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public class GetConversationXmlResult {
        public MethodStatus Status;

        public string Xml;
    }
}
