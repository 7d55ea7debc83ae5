/*
 * Reply holding the full profiles of the users found, plus a general status.
 */
namespace DatingsiteRichClient.DatingSiteService {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public class SearchUsersResult {
        public MethodStatus Status;

        public UserProfileDTO[] Users;
    }
}
