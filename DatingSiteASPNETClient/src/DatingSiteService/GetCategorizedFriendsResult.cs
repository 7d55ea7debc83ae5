/*
 * Reply carrying a MethodStatus and friends grouped by category, one CategorizedFriendsDTO per
 * category.
 */
namespace DatingSiteASPNETClient.DatingSiteService {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public class GetCategorizedFriendsResult {
        
        public MethodStatus Status;
        
        public CategorizedFriendsDTO[] CategorizedFriends;
    }
}
