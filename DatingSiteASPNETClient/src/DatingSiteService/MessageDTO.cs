/*
 * One message in XML form: both parties by ID and by user name, the send time, the text and an
 * IsNew flag.
 */
namespace DatingSiteASPNETClient.DatingSiteService {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public class MessageDTO {
        
        public int ID;
        
        public int UserIDFrom;
        
        public int UserIDTo;
        
        public string UserNameFrom;
        
        public string UserNameTo;
        
        public System.DateTime TimeSent;
        
        public string MessageText;
        
        public bool IsNew;
    }
}
