/*
 * Login outcomes: success, rejected credentials or server failure, with no session case.
 */
namespace DatingsiteRichClient.DatingSiteService {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public enum AuthenticateUserStatus {
        Success,

        InvalidCredentials,

        InternalServerError,
    }
}
