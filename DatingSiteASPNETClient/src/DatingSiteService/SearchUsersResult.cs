/*
 * Reply carrying a MethodStatus and the matching users as full UserProfileDTO records.
 */
namespace DatingSiteASPNETClient.DatingSiteService {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public class SearchUsersResult {
        
        public MethodStatus Status;
        
        public UserProfileDTO[] Users;
    }
}
