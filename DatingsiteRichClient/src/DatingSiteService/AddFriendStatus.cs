/*
 * Outcomes of adding a friend, including a case for a friend that already exists.
 */
namespace DatingsiteRichClient.DatingSiteService {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public enum AddFriendStatus {
        Success,

        InvalidSession,

        FriendAlreadyExist,

        InvalidParameters,

        InternalServerError,
    }
}
