/*
 * Client-side proxy for the dating site SOAP service. Each method boxes its arguments into an
 * object array in declared order, passes it with the operation name to
 * SoapHttpClientProtocol.Invoke and casts the first element of the reply to the type it declares.
 * Every operation uses document/literal, wrapped style with one shared request and response
 * namespace. Parameter names therefore become the XML element names on the wire, and renaming a
 * parameter changes the message the service receives. Calls are synchronous, and the class holds
 * no state of its own beyond what the base class keeps, such as Url.
 */
namespace DatingSiteASPNETClient.DatingSiteService {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// SOAP client of the dating site web service. Its address is the appSetting
    /// DatingSiteASPNETClient.DatingSiteService.DatingSiteWebService of web.config.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="DatingSiteWebServiceSoap", Namespace="solbevex.org/DatingSiteWS")]
    public class DatingSiteWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The endpoint key is read each time a proxy is built. ConfigurationSettings.AppSettings
        /// returns null for a missing key, which leaves Url null until the caller assigns one.
        /// </summary>
        public DatingSiteWebService() {
            this.Url = System.Configuration.ConfigurationSettings.AppSettings["DatingSiteASPNETClient.DatingSiteService.DatingSiteWebService"];
        }
        
        /// <summary>
        /// The action string is sent as the SOAPAction header and must match the operation on the
        /// service side. aMd5Password goes into the body exactly as passed; the proxy hashes
        /// nothing.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/AuthenticateUser", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public AuthenticateUserResult AuthenticateUser(string aUserName, string aMd5Password) {
            // The array must follow the method's parameter order, because Invoke writes each entry
            // under the matching parameter's element name.
            object[] results = this.Invoke("AuthenticateUser", new object[] {
                        aUserName,
                        aMd5Password});
            // With no ref or out parameters, the reply array holds only the return value, at index
            // 0. A SOAP fault is thrown by Invoke as a SoapException and never reaches this cast.
            return ((AuthenticateUserResult)(results[0]));
        }
        
        /// <summary>
        /// One of only two operations here without arguments, the other being GetUsersCount. The
        /// shown SessionManager keeps secure image text only in guest sessions, and RegisterUser
        /// below asks for both that text and a guest session ID.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/GetSecureImage", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetSecureImageResult GetSecureImage() {
            object[] results = this.Invoke("GetSecureImage", new object[0]);
            return ((GetSecureImageResult)(results[0]));
        }
        
        /// <summary>
        /// Only a session ID is sent, with no user or admin ID. SessionManager.LogOut above
        /// likewise ignores the session kind and returns InvalidSession for a null or unknown ID.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/LogOut", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public MethodStatus LogOut(string aSessionID) {
            object[] results = this.Invoke("LogOut", new object[] {
                        aSessionID});
            // Enum replies are cast straight from the boxed value. An enum name the proxy's type
            // lacks fails inside Invoke's deserialization, not at this cast.
            return ((MethodStatus)(results[0]));
        }
        
        /// <summary>
        /// BasicUserProfileDTO is serialized as a nested aUserProfile element whose children come
        /// from its public members. The secure image text and the guest session ID follow it in
        /// that order.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/RegisterUser", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RegisterUserStatus RegisterUser(BasicUserProfileDTO aUserProfile, string aSecureImageText, string aGuestSessionID) {
            object[] results = this.Invoke("RegisterUser", new object[] {
                        aUserProfile,
                        aSecureImageText,
                        aGuestSessionID});
            return ((RegisterUserStatus)(results[0]));
        }
        
        /// <summary>
        /// Takes the same profile type as RegisterUser, plus the ID of the member it belongs to.
        /// The reply is its own UpdateUserProfileStatus enum, cast straight from results[0].
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/UpdateUserProfile", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public UpdateUserProfileStatus UpdateUserProfile(int aUserID, BasicUserProfileDTO aUserProfile, string aSessionID) {
            object[] results = this.Invoke("UpdateUserProfile", new object[] {
                        aUserID,
                        aUserProfile,
                        aSessionID});
            return ((UpdateUserProfileStatus)(results[0]));
        }
        
        /// <summary>
        /// aUserID picks the profile and aSessionID identifies the caller. The proxy sends both
        /// without checking that they belong together.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/GetUserProfile", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetUserProfileResult GetUserProfile(int aUserID, string aSessionID) {
            object[] results = this.Invoke("GetUserProfile", new object[] {
                        aUserID,
                        aSessionID});
            return ((GetUserProfileResult)(results[0]));
        }
        
        /// <summary>
        /// Sends no session, unlike the two search operations below, which both take one.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/GetUsersCount", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetUsersCountResult GetUsersCount() {
            object[] results = this.Invoke("GetUsersCount", new object[0]);
            return ((GetUsersCountResult)(results[0]));
        }
        
        /// <summary>
        /// Old and new passwords are sent in that order as plain strings. A caller that swaps them
        /// is not caught by the proxy.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/ChangeUserPassword", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ChangePasswordStatus ChangeUserPassword(int aUserID, string aOldPasswordMd5, string aNewPasswordMd5, string aSessionID) {
            object[] results = this.Invoke("ChangeUserPassword", new object[] {
                        aUserID,
                        aOldPasswordMd5,
                        aNewPasswordMd5,
                        aSessionID});
            return ((ChangePasswordStatus)(results[0]));
        }
        
        /// <summary>
        /// Same shape as ChangeUserPassword but keyed by aAdminID. Both return
        /// ChangePasswordStatus, so one code path can handle either reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/ChangeAdminPassword", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ChangePasswordStatus ChangeAdminPassword(int aAdminID, string aOldPasswordMd5, string aNewPasswordMd5, string aSessionID) {
            object[] results = this.Invoke("ChangeAdminPassword", new object[] {
                        aAdminID,
                        aOldPasswordMd5,
                        aNewPasswordMd5,
                        aSessionID});
            return ((ChangePasswordStatus)(results[0]));
        }
        
        /// <summary>
        /// Only the user ID and a session are sent. Which sessions may delete a user is decided by
        /// the service, not here.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/DeleteUser", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public MethodStatus DeleteUser(int aUserID, string aSessionID) {
            object[] results = this.Invoke("DeleteUser", new object[] {
                        aUserID,
                        aSessionID});
            return ((MethodStatus)(results[0]));
        }
        
        /// <summary>
        /// Seven arguments in a fixed order: the paging pair, then town, gender, the age range and
        /// the session. aGender travels as a string, not an enum. The int age bounds are always
        /// written, since value types cannot be left out of the message.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/SearchUsers", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SearchUsersResult SearchUsers(int aPageIndex, int aPageSize, string aTown, string aGender, int aAgeFrom, int aAgeTo, string aSessionID) {
            object[] results = this.Invoke("SearchUsers", new object[] {
                        aPageIndex,
                        aPageSize,
                        aTown,
                        aGender,
                        aAgeFrom,
                        aAgeTo,
                        aSessionID});
            return ((SearchUsersResult)(results[0]));
        }
        
        /// <summary>
        /// Takes SearchUsers' filters in the same order, without the paging pair. Giving both calls
        /// the same filter values keeps the count and the pages describing the same set.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/GetSearchUsersCount", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetSearchUsersCountResult GetSearchUsersCount(string aTown, string aGender, int aAgeFrom, int aAgeTo, string aSessionID) {
            object[] results = this.Invoke("GetSearchUsersCount", new object[] {
                        aTown,
                        aGender,
                        aAgeFrom,
                        aAgeTo,
                        aSessionID});
            return ((GetSearchUsersCountResult)(results[0]));
        }
        
        /// <summary>
        /// Keyed by both aUserID and aSessionID. The shown SessionManager drops sessions left idle
        /// past the timeout, and there UpdateSessionActivity is what moves the last activity
        /// forward.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/UpdateUserLastActivity", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public MethodStatus UpdateUserLastActivity(int aUserID, string aSessionID) {
            object[] results = this.Invoke("UpdateUserLastActivity", new object[] {
                        aUserID,
                        aSessionID});
            return ((MethodStatus)(results[0]));
        }
        
        /// <summary>
        /// The admin counterpart of UpdateUserLastActivity, keyed by aAdminID. The shown
        /// SessionManager treats admin and member sessions as distinct kinds, and a check for one
        /// kind fails for the other.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/RefreshAdminSession", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public MethodStatus RefreshAdminSession(int aAdminID, string aSessionID) {
            object[] results = this.Invoke("RefreshAdminSession", new object[] {
                        aAdminID,
                        aSessionID});
            return ((MethodStatus)(results[0]));
        }
        
        /// <summary>
        /// The XmlElement attribute sends aPictureBytes as base64 text, which grows the payload by
        /// a third: a 300,000-byte picture becomes 400,000 characters in the SOAP body.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/UploadUserPicture", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public MethodStatus UploadUserPicture(int aUserID, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] aPictureBytes, string aSessionID) {
            object[] results = this.Invoke("UploadUserPicture", new object[] {
                        aUserID,
                        aPictureBytes,
                        aSessionID});
            return ((MethodStatus)(results[0]));
        }
        
        /// <summary>
        /// FriendsManager.AddCategory above has the same parameters in the same order. It returns
        /// CategoryNameExist when the member already has a category of that name, and on Success
        /// the result carries the new CategoryDTO.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/AddCategory", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public AddCategoryResult AddCategory(int aUserID, string aCategoryName, string aSessionID) {
            object[] results = this.Invoke("AddCategory", new object[] {
                        aUserID,
                        aCategoryName,
                        aSessionID});
            return ((AddCategoryResult)(results[0]));
        }
        
        /// <summary>
        /// Only the category ID and the session are sent. FriendsManager.DeleteCategory above finds
        /// the owner from the stored category.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/DeleteCategory", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public MethodStatus DeleteCategory(int aCategoryID, string aSessionID) {
            object[] results = this.Invoke("DeleteCategory", new object[] {
                        aCategoryID,
                        aSessionID});
            return ((MethodStatus)(results[0]));
        }
        
        /// <summary>
        /// Returns the bare AddRenameCategoryStatus enum rather than a result object, so no
        /// category data comes back.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/RenameCategory", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public AddRenameCategoryStatus RenameCategory(int aCategoryID, string aNewName, string aSessionID) {
            object[] results = this.Invoke("RenameCategory", new object[] {
                        aCategoryID,
                        aNewName,
                        aSessionID});
            return ((AddRenameCategoryStatus)(results[0]));
        }
        
        /// <summary>
        /// Returns a member's categories without their friends. GetCategorizedFriendsList returns
        /// both in one call.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/GetCategories", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetCategoriesResult GetCategories(int aUserID, string aSessionID) {
            object[] results = this.Invoke("GetCategories", new object[] {
                        aUserID,
                        aSessionID});
            return ((GetCategoriesResult)(results[0]));
        }
        
        /// <summary>
        /// Sends both the member ID and the category ID. FriendsManager.GetFriendsInCategory above
        /// answers InvalidParameters when the category belongs to someone else.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/GetFriendsInCategory", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetFriendsInCategoryResult GetFriendsInCategory(int aUserID, int aCategoryID, string aSessionID) {
            object[] results = this.Invoke("GetFriendsInCategory", new object[] {
                        aUserID,
                        aCategoryID,
                        aSessionID});
            return ((GetFriendsInCategoryResult)(results[0]));
        }
        
        /// <summary>
        /// The operation is named GetCategorizedFriendsList, while the manager method above is
        /// GetCategorizedFriends. It is the action string, not the manager's name, that must match
        /// the service.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/GetCategorizedFriendsList", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetCategorizedFriendsResult GetCategorizedFriendsList(int aUserID, string aSessionID) {
            object[] results = this.Invoke("GetCategorizedFriendsList", new object[] {
                        aUserID,
                        aSessionID});
            return ((GetCategorizedFriendsResult)(results[0]));
        }
        
        /// <summary>
        /// Fetches the single category that FriendsManager.GetNewFriendsCategory above reads
        /// through GetNewFriendCategoryForUser, together with its friends.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/GetNewFriendsCategory", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetNewFriendsCategoryResult GetNewFriendsCategory(int aUserID, string aSessionID) {
            object[] results = this.Invoke("GetNewFriendsCategory", new object[] {
                        aUserID,
                        aSessionID});
            return ((GetNewFriendsCategoryResult)(results[0]));
        }
        
        /// <summary>
        /// aFriendUserID is a user ID, while DeleteFriend and MoveFriend take a friend entry ID.
        /// The manager above returns the new entry's ID inside the result's FriendDTO.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/AddFriend", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public AddFriendResult AddFriend(int aFriendUserID, int aCategoryID, string aSessionID) {
            object[] results = this.Invoke("AddFriend", new object[] {
                        aFriendUserID,
                        aCategoryID,
                        aSessionID});
            return ((AddFriendResult)(results[0]));
        }
        
        /// <summary>
        /// Takes the friend entry ID, not the friend's user ID. The shown manager finds the owner
        /// from that entry.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/DeleteFriend", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public MethodStatus DeleteFriend(int aFriendID, string aSessionID) {
            object[] results = this.Invoke("DeleteFriend", new object[] {
                        aFriendID,
                        aSessionID});
            return ((MethodStatus)(results[0]));
        }
        
        /// <summary>
        /// In the shown manager both IDs must belong to the session's member: the entry is checked
        /// through its owner, and the target category must have that same owner.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/MoveFriend", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public MethodStatus MoveFriend(int aFriendID, int aCategoryID, string aSessionID) {
            object[] results = this.Invoke("MoveFriend", new object[] {
                        aFriendID,
                        aCategoryID,
                        aSessionID});
            return ((MethodStatus)(results[0]));
        }
        
        /// <summary>
        /// Returns counts only; the messages themselves come from GetConversation.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/GetNewMessagesCounts", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetNewMessagesCountsResult GetNewMessagesCounts(int aUserID, string aSessionID) {
            object[] results = this.Invoke("GetNewMessagesCounts", new object[] {
                        aUserID,
                        aSessionID});
            return ((GetNewMessagesCountsResult)(results[0]));
        }
        
        /// <summary>
        /// The session must be the sender's. The shown MessagesManager.SendMessage checks
        /// aSessionID against aUserIDFrom, not aUserIDTo.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/SendMessage", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public MethodStatus SendMessage(int aUserIDFrom, int aUserIDTo, string aText, string aSessionID) {
            object[] results = this.Invoke("SendMessage", new object[] {
                        aUserIDFrom,
                        aUserIDTo,
                        aText,
                        aSessionID});
            return ((MethodStatus)(results[0]));
        }
        
        /// <summary>
        /// Not a pure read: the shown MessagesManager.GetConversation marks the friend's messages
        /// read after fetching them, so the call changes stored state.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/GetConversation", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetConversationResult GetConversation(int aUserID, int aUserFriendID, int aMessagesCount, string aSessionID) {
            object[] results = this.Invoke("GetConversation", new object[] {
                        aUserID,
                        aUserFriendID,
                        aMessagesCount,
                        aSessionID});
            return ((GetConversationResult)(results[0]));
        }
        
        /// <summary>
        /// The manager of this name above needs an admin session. Its reply carries the
        /// conversation as one XML string, with a Conversation root and one Message element per
        /// row.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/GetConversationXml", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetConversationXmlResult GetConversationXml(int aUserID1, int aUserID2, string aSessionID) {
            object[] results = this.Invoke("GetConversationXml", new object[] {
                        aUserID1,
                        aUserID2,
                        aSessionID});
            return ((GetConversationXmlResult)(results[0]));
        }
    }
}
