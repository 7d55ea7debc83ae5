/*
 * Pairs one category with the friends filed under it; GetCategorizedFriendsResult returns an array
 * of these.
 */
namespace DatingSiteASPNETClient.DatingSiteService {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public class CategorizedFriendsDTO {
        
        public CategoryDTO Category;
        
        public FriendDTO[] Friends;
    }
}
