/*
 * Full user profile: the basic profile fields plus an ID, a visitor count and the last activity
 * time, serialized field by field.
 */
namespace DatingsiteRichClient.DatingSiteService {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public class UserProfileDTO {
        public int ID;

        public string UserName;

        public string FullName;

        public string Email;

        public System.DateTime BirthDate;

        public string Town;

        public string Gender;

        public int VisitoursCount;

        public System.DateTime LastActivity;
    }
}
