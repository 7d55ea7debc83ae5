/*
 * Outcomes of a password change, including wrong-password and invalid-session cases beyond
 * success.
 */
namespace DatingsiteRichClient.DatingSiteService {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public enum ChangePasswordStatus {
        Success,

        WrongPassword,

        InvalidParameters,

        InvalidSession,

        InternalServerError,
    }
}
