/*
 * Reply carrying a MethodStatus and the FriendDTO entries of a single category.
 */
namespace DatingSiteASPNETClient.DatingSiteService {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public class GetFriendsInCategoryResult {
        
        public MethodStatus Status;
        
        public FriendDTO[] Friends;
    }
}
