/*
 * Login reply and its outcome codes: LoginPage reads Status, UserID, IsAdmin and SessionID to pick
 * the role and record the login.
 */
namespace DatingSiteASPNETClient.DatingSiteService {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public class AuthenticateUserResult {
        
        public AuthenticateUserStatus Status;
        
        public int UserID;
        
        public bool IsAdmin;
        
        /// <summary>
        /// Handed to SiteUtility.LogIn together with UserID and the role chosen from IsAdmin.
        /// </summary>
        public string SessionID;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public enum AuthenticateUserStatus {
        
        Success,
        
        InvalidCredentials,
        
        InternalServerError,
    }
}
