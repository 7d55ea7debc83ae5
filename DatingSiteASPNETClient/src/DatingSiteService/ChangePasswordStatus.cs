/*
 * Outcome codes for a password change; XmlSerializer writes them by member name, and an unset
 * field holds Success, the zero member.
 */
namespace DatingSiteASPNETClient.DatingSiteService {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public enum ChangePasswordStatus {
        
        Success,
        
        WrongPassword,
        
        InvalidParameters,
        
        OperationNotPerformed,
        
        InvalidSession,
        
        InternalServerError,
    }
}
