/*
 * Reply to an add-friend call, serialized as XML in the service namespace: the added FriendDTO and
 * an outcome code.
 */
namespace DatingSiteASPNETClient.DatingSiteService {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public class AddFriendResult {
        
        public FriendDTO AddedFriend;
        
        public AddFriendStatus Status;
    }
    
    /// <summary>
    /// XmlSerializer writes these members by name, so renaming one changes the wire format; an
    /// unset field holds Success, the zero member.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="solbevex.org/DatingSiteWS")]
    public enum AddFriendStatus {
        
        Success,
        
        InvalidSession,
        
        FriendAlreadyExist,
        
        InvalidParameters,
        
        InternalServerError,
    }
}
