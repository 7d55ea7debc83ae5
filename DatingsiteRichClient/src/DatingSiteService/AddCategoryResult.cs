/*
 * Server reply to adding a category: the added category and the outcome status.
 */
namespace DatingsiteRichClient.DatingSiteService {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public class AddCategoryResult {
        public CategoryDTO AddedCategory;

        public AddCategoryStatus Status;
    }
}
