/*
 * Reply carrying a MethodStatus and an array of CategoryDTO for category listing calls.
 */
namespace DatingSiteASPNETClient.DatingSiteService {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public class GetCategoriesResult {
        
        public MethodStatus Status;
        
        public CategoryDTO[] Categories;
    }
}
