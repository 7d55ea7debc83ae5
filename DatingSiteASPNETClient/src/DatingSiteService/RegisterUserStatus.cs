/*
 * Registration outcome codes; UserRegistrationPage handles four of them and sends
 * InvalidParameters and InternalServerError to Debug.Fail.
 */
namespace DatingSiteASPNETClient.DatingSiteService {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public enum RegisterUserStatus {
        
        Success,
        
        EmailAlreadyExists,
        
        UserNameAlreadyExists,
        
        WrongSecureImageText,
        
        InvalidParameters,
        
        InternalServerError,
    }
}
