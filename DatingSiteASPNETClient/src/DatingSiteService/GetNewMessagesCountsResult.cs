/*
 * Reply carrying a MethodStatus and new-message counts, one NewMessagesCountDTO per user ID.
 */
namespace DatingSiteASPNETClient.DatingSiteService {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public class GetNewMessagesCountsResult {
        
        public MethodStatus Status;
        
        public NewMessagesCountDTO[] NewMessagesCounts;
    }
}
