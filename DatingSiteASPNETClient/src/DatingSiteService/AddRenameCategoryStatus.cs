/*
 * Outcome codes carried by AddCategoryResult.Status; XmlSerializer writes each by member name, so
 * renaming a member changes the wire format.
 */
namespace DatingSiteASPNETClient.DatingSiteService {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public enum AddRenameCategoryStatus {
        
        Success,
        
        CategoryNameExist,
        
        InvalidParameters,
        
        OperationNotPerformed,
        
        InvalidSession,
        
        InternalServerError,
    }
}
