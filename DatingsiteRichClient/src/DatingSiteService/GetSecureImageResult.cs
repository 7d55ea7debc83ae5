/*
 * Reply with image bytes carried as base64 text in the XML, a status, and a session ID.
 */
namespace DatingsiteRichClient.DatingSiteService {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public class GetSecureImageResult {
        public MethodStatus Status;

        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] ImageBytes;

        public string SessionID;
    }
}
