/*
 * One message: its ID, sender and recipient by ID and name, send time, text, and a flag marking it
 * new.
 */
namespace DatingsiteRichClient.DatingSiteService {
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
