/*
 * Reply carrying a MethodStatus and the messages of a conversation as an array of MessageDTO.
 */
namespace DatingSiteASPNETClient.DatingSiteService {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public class GetConversationResult {
        
        public MethodStatus Status;
        
        public MessageDTO[] Messages;
    }
}
