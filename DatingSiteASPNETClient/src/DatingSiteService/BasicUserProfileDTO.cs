/*
 * User profile fields carried in XML, without the ID, visitor count or last activity that
 * UserProfileDTO adds.
 */
namespace DatingSiteASPNETClient.DatingSiteService {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public class BasicUserProfileDTO {
        
        public string UserName;
        
        public string FullName;
        
        public string Email;
        
        /// <summary>
        /// A DateTime value type, so an unset birth date serializes as DateTime.MinValue.
        /// </summary>
        public System.DateTime BirthDate;
        
        public string Town;
        
        public string Gender;
    }
}
