/*
 * User profile fields without ID, visitor count or last activity, XML-serialized in the service's
 * namespace.
 */
namespace DatingsiteRichClient.DatingSiteService {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public class BasicUserProfileDTO {
        public string UserName;

        public string FullName;

        public string Email;

        public System.DateTime BirthDate;

        public string Town;

        public string Gender;
    }
}
