/*
 * A friend entry in XML form: its own ID, a display name and a user ID.
 */
namespace DatingSiteASPNETClient.DatingSiteService {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public class FriendDTO {
        
        public int ID;
        
        public string Name;
        
        public int UserID;
    }
}
