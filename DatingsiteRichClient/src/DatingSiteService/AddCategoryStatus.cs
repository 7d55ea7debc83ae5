/*
 * Outcomes of adding a category, including a name-collision case beyond the general status values.
 */
namespace DatingsiteRichClient.DatingSiteService {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public enum AddCategoryStatus {
        Success,

        CategoryNameExist,

        InvalidParameters,

        InternalServerError,

        InvalidSession,
    }
}
