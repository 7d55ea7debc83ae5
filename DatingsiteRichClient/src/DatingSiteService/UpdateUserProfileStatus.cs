/*
 * Outcomes of a profile update, which can collide with another account's email or user name.
 */
namespace DatingsiteRichClient.DatingSiteService {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public enum UpdateUserProfileStatus {
        Success,

        EmailAlreadyExists,

        UserNameAlreadyExists,

        InvalidParameters,

        InvalidSession,

        InternalServerError,
    }
}
