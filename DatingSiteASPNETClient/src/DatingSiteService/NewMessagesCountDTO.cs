/*
 * Pairs a user ID with a count of new messages; GetNewMessagesCountsResult lists these.
 */
namespace DatingSiteASPNETClient.DatingSiteService {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public class NewMessagesCountDTO {
        
        public int UserID;
        
        public int NewMessagesCount;
    }
}
