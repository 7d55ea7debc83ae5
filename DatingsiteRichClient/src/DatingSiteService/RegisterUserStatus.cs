/*
 * Registration outcomes, with duplicate email, duplicate user name and wrong secure-image text
 * cases, and no session case.
 */
namespace DatingsiteRichClient.DatingSiteService {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public enum RegisterUserStatus {
        Success,

        EmailAlreadyExists,

        UserNameAlreadyExists,

        WrongSecureImageText,

        InvalidParameters,

        InternalServerError,
    }
}
