/*
 * Reply carrying a MethodStatus and a user count; DefaultPage writes Count into LabelUsersCount.
 */
namespace DatingSiteASPNETClient.DatingSiteService {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public class GetUsersCountResult {
        
        public MethodStatus Status;
        
        public int Count;
    }
}
