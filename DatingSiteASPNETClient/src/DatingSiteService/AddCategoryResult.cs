/*
 * Reply to an add-category call in XML form: the new category as a CategoryDTO plus an
 * AddRenameCategoryStatus outcome.
 */
namespace DatingSiteASPNETClient.DatingSiteService {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public class AddCategoryResult {
        
        public CategoryDTO AddedCategory;
        
        public AddRenameCategoryStatus Status;
    }
}
