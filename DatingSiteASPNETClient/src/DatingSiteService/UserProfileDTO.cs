/*
 * Full user profile in XML form: the BasicUserProfileDTO fields plus an ID, a visitor count and
 * the last activity time.
 */
namespace DatingSiteASPNETClient.DatingSiteService {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public class UserProfileDTO {
        
        public int ID;
        
        public string UserName;
        
        public string FullName;
        
        public string Email;
        
        public System.DateTime BirthDate;
        
        public string Town;
        
        public string Gender;
        
        /// <summary>
        /// Keep the spelling as is; XmlSerializer uses the field name as the element name.
        /// </summary>
        public int VisitoursCount;
        
        public System.DateTime LastActivity;
    }
}
