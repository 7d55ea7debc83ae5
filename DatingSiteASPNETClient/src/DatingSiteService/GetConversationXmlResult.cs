/*
 * Conversation reply like GetConversationResult, but the content arrives as one XML string instead
 * of typed messages.
 */
namespace DatingSiteASPNETClient.DatingSiteService {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public class GetConversationXmlResult {
        
        public MethodStatus Status;
        
        public string Xml;
    }
}
