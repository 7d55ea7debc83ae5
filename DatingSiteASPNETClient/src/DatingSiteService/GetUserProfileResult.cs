/*
 * Reply carrying a MethodStatus and one UserProfileDTO for profile lookup calls.
 */
namespace DatingSiteASPNETClient.DatingSiteService {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public class GetUserProfileResult {
        
        public MethodStatus Status;
        
        public UserProfileDTO UserProfile;
    }
}
