/*
 * Reply carrying an array of categories together with a general MethodStatus outcome.
 */
namespace DatingsiteRichClient.DatingSiteService {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public class GetCategoriesResult {
        public MethodStatus Status;

        public CategoryDTO[] Categories;
    }
}
