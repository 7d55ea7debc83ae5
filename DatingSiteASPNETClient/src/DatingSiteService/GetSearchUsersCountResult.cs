/*
 * Reply carrying a MethodStatus and, as an int, how many users a search matches.
 */
namespace DatingSiteASPNETClient.DatingSiteService {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public class GetSearchUsersCountResult {
        
        public MethodStatus Status;
        
        public int Count;
    }
}
