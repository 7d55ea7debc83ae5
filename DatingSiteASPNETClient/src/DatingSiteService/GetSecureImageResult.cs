/*
 * Reply carrying a MethodStatus, the bytes of an image and a session ID.
 */
namespace DatingSiteASPNETClient.DatingSiteService {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public class GetSecureImageResult {
        
        public MethodStatus Status;
        
        /// <summary>
        /// DataType base64Binary makes XmlSerializer write the bytes as base64 text inside the
        /// element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] ImageBytes;
        
        public string SessionID;
    }
}
