/*
 * Reply holding one full user profile and a general MethodStatus outcome.
 */
namespace DatingsiteRichClient.DatingSiteService {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public class GetUserProfileResult {
        public MethodStatus Status;

        public UserProfileDTO UserProfile;
    }
}
