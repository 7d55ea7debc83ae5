/*
 * General outcome of service calls; Core.ProceedMethodStatus handles each of the four values.
 */
namespace DatingsiteRichClient.DatingSiteService {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public enum MethodStatus {
        Success,

        InvalidSession,

        InvalidParameters,

        InternalServerError,
    }
}
