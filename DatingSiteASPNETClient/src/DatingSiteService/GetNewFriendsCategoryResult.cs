/*
 * Reply carrying a MethodStatus and one CategorizedFriendsDTO, not an array, for the new-friends
 * category.
 */
namespace DatingSiteASPNETClient.DatingSiteService {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public class GetNewFriendsCategoryResult {
        
        public MethodStatus Status;
        
        public CategorizedFriendsDTO CategorizedFriends;
    }
}
