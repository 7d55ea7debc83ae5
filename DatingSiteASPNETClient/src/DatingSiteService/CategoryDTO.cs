/*
 * A friends category in XML form: its own ID, the owning user's ID, a name and a flag marking the
 * new-friends category.
 */
namespace DatingSiteASPNETClient.DatingSiteService {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public class CategoryDTO {
        
        public int ID;
        
        public int UserID;
        
        public string Name;
        
        public bool IsNewFriendsCategory;
    }
}
