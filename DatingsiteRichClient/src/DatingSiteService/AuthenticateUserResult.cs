/*
 * Login reply: status, user ID, admin flag, and the session ID that later calls pass back.
 */
namespace DatingsiteRichClient.DatingSiteService {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public class AuthenticateUserResult {
        public AuthenticateUserStatus Status;

        public int UserID;

        public bool IsAdmin;

        public string SessionID;
    }
}
