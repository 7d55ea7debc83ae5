/*
 * Outcome codes shared by every Get…Result type and SearchUsersResult here; an unset Status field
 * holds Success, since it is member zero.
 */
namespace DatingSiteASPNETClient.DatingSiteService {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public enum MethodStatus {
        
        Success,
        
        InvalidSession,
        
        InvalidParameters,
        
        OperationNotPerformed,
        
        InternalServerError,
    }
}
