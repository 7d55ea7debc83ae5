/*
 * Outcome codes for a profile update; unlike registration, the only clash code is
 * EmailAlreadyExists, and InvalidSession can also be returned.
 */
namespace DatingSiteASPNETClient.DatingSiteService {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public enum UpdateUserProfileStatus {
        
        Success,
        
        EmailAlreadyExists,
        
        InvalidParameters,
        
        OperationNotPerformed,
        
        InvalidSession,
        
        InternalServerError,
    }
}
