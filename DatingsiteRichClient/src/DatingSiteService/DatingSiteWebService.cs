/*
 * Sends document-literal SOAP requests over HTTP for account, profile, search, friend-category and
 * messaging operations, and turns each response back into a typed result object. Every operation
 * is offered three ways: a blocking method, and a Begin/End pair that follows the .NET
 * asynchronous pattern. All three routes go through the inherited Invoke, BeginInvoke and
 * EndInvoke. These find the blocking method by the name string they are given, read its
 * SoapDocumentMethod attribute to build the wrapped request, post it to Url, and return the
 * deserialized reply as element zero of an object array. The class has no fields of its own: the
 * caller passes session strings into each call, and the only shared state is inherited
 * configuration such as Url, Credentials and Timeout.
 */
namespace DatingsiteRichClient.DatingSiteService {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// DebuggerStepThrough makes a debugger step over these methods instead of into them. The
    /// binding namespace here is not inherited by the methods below. Each one repeats the namespace
    /// in its own SoapDocumentMethod attribute, so a namespace change has to be made in every
    /// attribute as well as here.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="DatingSiteWebServiceSoap", Namespace="solbevex.org/DatingSiteWS")]
    public class DatingSiteWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Sets only the endpoint. Timeout, credentials, proxy and the other transport settings
        /// keep their base-class defaults until the caller changes them.
        /// </summary>
        public DatingSiteWebService() {
            // Invoke and BeginInvoke read Url when each call starts. Assigning another Url after
            // construction therefore redirects every later call, but not calls already in flight.
            this.Url = "http://203.0.113.1/datingsitews/service.asmx";
        }
        
        /// <summary>
        /// Wrapped, literal style means the request body is one element named after the operation
        /// in the service namespace, with aUserName and aMd5Password as child elements in that
        /// order. This is one of the few operations that sends no session string.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/AuthenticateUser", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public AuthenticateUserResult AuthenticateUser(string aUserName, string aMd5Password) {
            // Invoke looks up this method by the string "AuthenticateUser" and pairs array entries
            // with its parameters by position, so the array order must match the signature. A SOAP
            // fault comes back as a SoapException and a transport failure as a WebException, and
            // in both cases nothing is returned.
            object[] results = this.Invoke("AuthenticateUser", new object[] {
                        aUserName,
                        aMd5Password});
            // The return value is always at index zero of the result array; any out or ref
            // parameters would follow it.
            return ((AuthenticateUserResult)(results[0]));
        }
        
        /// <summary>
        /// Starts the same request without blocking. The callback runs when the response arrives,
        /// and asyncState is handed back unchanged on the returned IAsyncResult. The serialization
        /// rules come from AuthenticateUser's attribute, which BeginInvoke finds by name.
        /// </summary>
        public System.IAsyncResult BeginAuthenticateUser(string aUserName, string aMd5Password, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AuthenticateUser", new object[] {
                        aUserName,
                        aMd5Password}, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult that BeginAuthenticateUser returned. EndInvoke waits if
        /// the call is still running, and rethrows any fault or transport error that occurred
        /// meanwhile.
        /// </summary>
        public AuthenticateUserResult EndAuthenticateUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AuthenticateUserResult)(results[0]));
        }
        
        /// <summary>
        /// Takes no inputs at all, so the wrapped request element is empty and no session string is
        /// sent.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/GetSecureImage", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetSecureImageResult GetSecureImage() {
            // The zero-length array matches the method's empty parameter list.
            object[] results = this.Invoke("GetSecureImage", new object[0]);
            return ((GetSecureImageResult)(results[0]));
        }
        
        /// <summary>
        /// Only the callback and state are needed, since GetSecureImage has no inputs.
        /// </summary>
        public System.IAsyncResult BeginGetSecureImage(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSecureImage", new object[0], callback, asyncState);
        }
        
        /// <summary>
        /// EndInvoke returns the result array of whichever call the IAsyncResult belongs to.
        /// Passing a result from a different Begin method therefore makes the cast on the next
        /// lines fail.
        /// </summary>
        public GetSecureImageResult EndGetSecureImage(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((GetSecureImageResult)(results[0]));
        }
        
        /// <summary>
        /// Returns MethodStatus. LogOut shares that status type with DeleteUser,
        /// UpdateLastActivity, UploadUserPicture, DeleteCategory, DeleteFriend, MoveFriend and
        /// SendMessage.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/LogOut", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public MethodStatus LogOut(string aSessionID) {
            // The session string is the only payload. Nothing on the client side marks it as
            // ended, so the caller has to stop passing it to later calls.
            object[] results = this.Invoke("LogOut", new object[] {
                        aSessionID});
            return ((MethodStatus)(results[0]));
        }
        
        /// <summary>
        /// Sends the same single-element request as LogOut; the reply is collected by EndLogOut.
        /// </summary>
        public System.IAsyncResult BeginLogOut(string aSessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("LogOut", new object[] {
                        aSessionID}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any failure from the logout request here rather than in BeginLogOut.
        /// </summary>
        public MethodStatus EndLogOut(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((MethodStatus)(results[0]));
        }
        
        /// <summary>
        /// XmlSerializer writes aUserProfile as a nested element. The image text and the guest
        /// session string follow it as plain string elements, in this order.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/RegisterUser", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RegisterUserStatus RegisterUser(BasicUserProfileDTO aUserProfile, string aSecureImageText, string aGuestSessionID) {
            // This call is not tied to GetSecureImage or to any stored session. The caller
            // supplies both the image text and the guest session string on each attempt.
            object[] results = this.Invoke("RegisterUser", new object[] {
                        aUserProfile,
                        aSecureImageText,
                        aGuestSessionID});
            return ((RegisterUserStatus)(results[0]));
        }
        
        /// <summary>
        /// The three inputs are packed into the array in the same order as in RegisterUser, then
        /// the callback and state follow as BeginInvoke's own arguments.
        /// </summary>
        public System.IAsyncResult BeginRegisterUser(BasicUserProfileDTO aUserProfile, string aSecureImageText, string aGuestSessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RegisterUser", new object[] {
                        aUserProfile,
                        aSecureImageText,
                        aGuestSessionID}, callback, asyncState);
        }
        
        /// <summary>
        /// Yields RegisterUserStatus, a type used only by this operation.
        /// </summary>
        public RegisterUserStatus EndRegisterUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((RegisterUserStatus)(results[0]));
        }
        
        /// <summary>
        /// Sends the user id apart from the profile object. The int is boxed into the argument
        /// array and written as an integer element before the profile.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/UpdateUserProfile", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public UpdateUserProfileStatus UpdateUserProfile(int aUserID, BasicUserProfileDTO aUserProfile, string aSessionID) {
            // Order is id, profile, session, matching the parameter list the serializer maps
            // against.
            object[] results = this.Invoke("UpdateUserProfile", new object[] {
                        aUserID,
                        aUserProfile,
                        aSessionID});
            return ((UpdateUserProfileStatus)(results[0]));
        }
        
        /// <summary>
        /// Same argument order as UpdateUserProfile, so the asynchronous request is identical on
        /// the wire.
        /// </summary>
        public System.IAsyncResult BeginUpdateUserProfile(int aUserID, BasicUserProfileDTO aUserProfile, string aSessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateUserProfile", new object[] {
                        aUserID,
                        aUserProfile,
                        aSessionID}, callback, asyncState);
        }
        
        /// <summary>
        /// Yields UpdateUserProfileStatus, which is separate from the RegisterUserStatus type used
        /// when creating a profile.
        /// </summary>
        public UpdateUserProfileStatus EndUpdateUserProfile(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((UpdateUserProfileStatus)(results[0]));
        }
        
        /// <summary>
        /// Reads one profile by id. The id and the session string are the only inputs.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/GetUserProfile", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetUserProfileResult GetUserProfile(int aUserID, string aSessionID) {
            // aUserID is boxed here; a default of zero would be sent as zero, not omitted.
            object[] results = this.Invoke("GetUserProfile", new object[] {
                        aUserID,
                        aSessionID});
            return ((GetUserProfileResult)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of GetUserProfile with the same two inputs.
        /// </summary>
        public System.IAsyncResult BeginGetUserProfile(int aUserID, string aSessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetUserProfile", new object[] {
                        aUserID,
                        aSessionID}, callback, asyncState);
        }
        
        /// <summary>
        /// Casts to GetUserProfileResult, the same type the blocking call returns.
        /// </summary>
        public GetUserProfileResult EndGetUserProfile(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((GetUserProfileResult)(results[0]));
        }
        
        /// <summary>
        /// Besides AuthenticateUser and GetSecureImage, this is the only operation without any
        /// session parameter. RegisterUser takes a guest session instead.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/GetUsersCount", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetUsersCountResult GetUsersCount() {
            // An empty argument array, because the request carries no data.
            object[] results = this.Invoke("GetUsersCount", new object[0]);
            return ((GetUsersCountResult)(results[0]));
        }
        
        /// <summary>
        /// Only callback and state, mirroring GetUsersCount's empty input.
        /// </summary>
        public System.IAsyncResult BeginGetUsersCount(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetUsersCount", new object[0], callback, asyncState);
        }
        
        /// <summary>
        /// Completes BeginGetUsersCount and surfaces any deferred error.
        /// </summary>
        public GetUsersCountResult EndGetUsersCount(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((GetUsersCountResult)(results[0]));
        }
        
        /// <summary>
        /// Both password strings are sent exactly as given. The class hashes nothing, so callers
        /// must pass values already in the form the service compares.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/ChangeUserPassword", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ChangePasswordStatus ChangeUserPassword(int aUserID, string aOldPasswordMd5, string aNewPasswordMd5, string aSessionID) {
            // Old password precedes new. Swapping the two array entries would still serialize, but
            // it would send each value under the other's element name.
            object[] results = this.Invoke("ChangeUserPassword", new object[] {
                        aUserID,
                        aOldPasswordMd5,
                        aNewPasswordMd5,
                        aSessionID});
            return ((ChangePasswordStatus)(results[0]));
        }
        
        /// <summary>
        /// Same four inputs as ChangeUserPassword, in the same order.
        /// </summary>
        public System.IAsyncResult BeginChangeUserPassword(int aUserID, string aOldPasswordMd5, string aNewPasswordMd5, string aSessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ChangeUserPassword", new object[] {
                        aUserID,
                        aOldPasswordMd5,
                        aNewPasswordMd5,
                        aSessionID}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns ChangePasswordStatus, shared with the admin variant.
        /// </summary>
        public ChangePasswordStatus EndChangeUserPassword(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ChangePasswordStatus)(results[0]));
        }
        
        /// <summary>
        /// Has the same parameter shape and ChangePasswordStatus result as ChangeUserPassword; only
        /// the action and the meaning of the id differ. Calling the wrong one still compiles and
        /// sends a well-formed request to the other operation.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/ChangeAdminPassword", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ChangePasswordStatus ChangeAdminPassword(int aAdminID, string aOldPasswordMd5, string aNewPasswordMd5, string aSessionID) {
            // The first entry is an admin id, not a user id, although both are plain ints.
            object[] results = this.Invoke("ChangeAdminPassword", new object[] {
                        aAdminID,
                        aOldPasswordMd5,
                        aNewPasswordMd5,
                        aSessionID});
            return ((ChangePasswordStatus)(results[0]));
        }
        
        /// <summary>
        /// Begin form of ChangeAdminPassword; the arguments are packed in the same order.
        /// </summary>
        public System.IAsyncResult BeginChangeAdminPassword(int aAdminID, string aOldPasswordMd5, string aNewPasswordMd5, string aSessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ChangeAdminPassword", new object[] {
                        aAdminID,
                        aOldPasswordMd5,
                        aNewPasswordMd5,
                        aSessionID}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the admin password change and casts to the shared ChangePasswordStatus.
        /// </summary>
        public ChangePasswordStatus EndChangeAdminPassword(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ChangePasswordStatus)(results[0]));
        }
        
        /// <summary>
        /// Deletes by user id with only a session string alongside; no password or confirmation
        /// value is sent.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/DeleteUser", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public MethodStatus DeleteUser(int aUserID, string aSessionID) {
            // Id first, then session, matching DeleteUser's signature.
            object[] results = this.Invoke("DeleteUser", new object[] {
                        aUserID,
                        aSessionID});
            return ((MethodStatus)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous DeleteUser; the reply is read by EndDeleteUser.
        /// </summary>
        public System.IAsyncResult BeginDeleteUser(int aUserID, string aSessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteUser", new object[] {
                        aUserID,
                        aSessionID}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the shared MethodStatus, the same type LogOut returns.
        /// </summary>
        public MethodStatus EndDeleteUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((MethodStatus)(results[0]));
        }
        
        /// <summary>
        /// Seven arguments in wrapped order: paging first, then the four filters, then the session.
        /// The class sends paging values unchecked, so zero or negative values reach the service as
        /// given.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/SearchUsers", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SearchUsersResult SearchUsers(int aPageIndex, int aPageSize, string aTown, string aGender, int aAgeFrom, int aAgeTo, string aSessionID) {
            // Each filter occupies a fixed position. Dropping one from the array would shift every
            // later value onto the wrong parameter.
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
        /// Seven data arguments followed by callback and state, packed exactly as in SearchUsers.
        /// </summary>
        public System.IAsyncResult BeginSearchUsers(int aPageIndex, int aPageSize, string aTown, string aGender, int aAgeFrom, int aAgeTo, string aSessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SearchUsers", new object[] {
                        aPageIndex,
                        aPageSize,
                        aTown,
                        aGender,
                        aAgeFrom,
                        aAgeTo,
                        aSessionID}, callback, asyncState);
        }
        
        /// <summary>
        /// Casts to SearchUsersResult once the asynchronous search finishes.
        /// </summary>
        public SearchUsersResult EndSearchUsers(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SearchUsersResult)(results[0]));
        }
        
        /// <summary>
        /// Takes the same four filters as SearchUsers in the same order, but no paging. A caller
        /// can pair the two only by passing identical filter values to both.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/GetSearchUsersCount", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetSearchUsersCountResult GetSearchUsersCount(string aTown, string aGender, int aAgeFrom, int aAgeTo, string aSessionID) {
            // Five entries: the four filters, then the session.
            object[] results = this.Invoke("GetSearchUsersCount", new object[] {
                        aTown,
                        aGender,
                        aAgeFrom,
                        aAgeTo,
                        aSessionID});
            return ((GetSearchUsersCountResult)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form with the same five inputs as GetSearchUsersCount.
        /// </summary>
        public System.IAsyncResult BeginGetSearchUsersCount(string aTown, string aGender, int aAgeFrom, int aAgeTo, string aSessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSearchUsersCount", new object[] {
                        aTown,
                        aGender,
                        aAgeFrom,
                        aAgeTo,
                        aSessionID}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns GetSearchUsersCountResult, separate from the unfiltered GetUsersCountResult.
        /// </summary>
        public GetSearchUsersCountResult EndGetSearchUsersCount(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((GetSearchUsersCountResult)(results[0]));
        }
        
        /// <summary>
        /// The C# name differs from the wire name. RequestElementName and ResponseElementName make
        /// the body elements UpdateUserLastActivity and UpdateUserLastActivityResponse, and the
        /// return attribute reads the result from UpdateUserLastActivityResult. Without these
        /// overrides the element names would be derived from UpdateLastActivity and would not match
        /// the action in the first argument.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/UpdateUserLastActivity", RequestElementName="UpdateUserLastActivity", ResponseElementName="UpdateUserLastActivityResponse", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("UpdateUserLastActivityResult")]
        public MethodStatus UpdateLastActivity(int aUserID, string aSessionID) {
            // This string is the C# method name, not the wire name, because Invoke uses it to find
            // this method and its attributes. Passing "UpdateUserLastActivity" would match no
            // method of this class.
            object[] results = this.Invoke("UpdateLastActivity", new object[] {
                        aUserID,
                        aSessionID});
            return ((MethodStatus)(results[0]));
        }
        
        /// <summary>
        /// Also uses the C# name, so BeginInvoke applies the element-name overrides declared on
        /// UpdateLastActivity.
        /// </summary>
        public System.IAsyncResult BeginUpdateLastActivity(int aUserID, string aSessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateLastActivity", new object[] {
                        aUserID,
                        aSessionID}, callback, asyncState);
        }
        
        /// <summary>
        /// EndInvoke reads the result from the renamed UpdateUserLastActivityResult element set up
        /// on the blocking method.
        /// </summary>
        public MethodStatus EndUpdateLastActivity(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((MethodStatus)(results[0]));
        }
        
        /// <summary>
        /// DataType base64Binary writes the byte array as base64 text, where every 3 bytes become 4
        /// characters. A 300,000-byte picture therefore travels as 400,000 characters plus the
        /// envelope.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/UploadUserPicture", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public MethodStatus UploadUserPicture(int aUserID, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] aPictureBytes, string aSessionID) {
            // The picture sits between the user id and the session string. Its position here must
            // match the parameter that carries the base64Binary mapping.
            object[] results = this.Invoke("UploadUserPicture", new object[] {
                        aUserID,
                        aPictureBytes,
                        aSessionID});
            return ((MethodStatus)(results[0]));
        }
        
        /// <summary>
        /// This method has no base64Binary attribute itself. The encoding still follows
        /// UploadUserPicture, because BeginInvoke serializes against that method's parameters.
        /// </summary>
        public System.IAsyncResult BeginUploadUserPicture(int aUserID, byte[] aPictureBytes, string aSessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UploadUserPicture", new object[] {
                        aUserID,
                        aPictureBytes,
                        aSessionID}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns MethodStatus after the asynchronous upload completes.
        /// </summary>
        public MethodStatus EndUploadUserPicture(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((MethodStatus)(results[0]));
        }
        
        /// <summary>
        /// Creates a category under a user id from a plain name string. The name is sent as given,
        /// without trimming or checks.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/AddCategory", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public AddCategoryResult AddCategory(int aUserID, string aCategoryName, string aSessionID) {
            // Order is user id, name, session.
            object[] results = this.Invoke("AddCategory", new object[] {
                        aUserID,
                        aCategoryName,
                        aSessionID});
            return ((AddCategoryResult)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous AddCategory with the same three inputs.
        /// </summary>
        public System.IAsyncResult BeginAddCategory(int aUserID, string aCategoryName, string aSessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddCategory", new object[] {
                        aUserID,
                        aCategoryName,
                        aSessionID}, callback, asyncState);
        }
        
        /// <summary>
        /// Yields AddCategoryResult, which differs from the AddCategoryStatus returned by
        /// RenameCategory.
        /// </summary>
        public AddCategoryResult EndAddCategory(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AddCategoryResult)(results[0]));
        }
        
        /// <summary>
        /// Identifies the category by its id alone; no user id is sent with it.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/DeleteCategory", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public MethodStatus DeleteCategory(int aCategoryID, string aSessionID) {
            // Category id first, then session.
            object[] results = this.Invoke("DeleteCategory", new object[] {
                        aCategoryID,
                        aSessionID});
            return ((MethodStatus)(results[0]));
        }
        
        /// <summary>
        /// Begin form of DeleteCategory.
        /// </summary>
        public System.IAsyncResult BeginDeleteCategory(int aCategoryID, string aSessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteCategory", new object[] {
                        aCategoryID,
                        aSessionID}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the shared MethodStatus.
        /// </summary>
        public MethodStatus EndDeleteCategory(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((MethodStatus)(results[0]));
        }
        
        /// <summary>
        /// Returns AddCategoryStatus rather than the AddCategoryResult that AddCategory returns, so
        /// code handling both calls reads two different result types.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/RenameCategory", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public AddCategoryStatus RenameCategory(int aCategoryID, string aNewName, string aSessionID) {
            // The new name is passed between the category id and the session.
            object[] results = this.Invoke("RenameCategory", new object[] {
                        aCategoryID,
                        aNewName,
                        aSessionID});
            return ((AddCategoryStatus)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous RenameCategory; the status is read by EndRenameCategory.
        /// </summary>
        public System.IAsyncResult BeginRenameCategory(int aCategoryID, string aNewName, string aSessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RenameCategory", new object[] {
                        aCategoryID,
                        aNewName,
                        aSessionID}, callback, asyncState);
        }
        
        /// <summary>
        /// Casts to AddCategoryStatus, matching the blocking method.
        /// </summary>
        public AddCategoryStatus EndRenameCategory(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AddCategoryStatus)(results[0]));
        }
        
        /// <summary>
        /// Lists categories for one user id. The session travels alongside but is not tied to that
        /// id on the client side.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/GetCategories", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetCategoriesResult GetCategories(int aUserID, string aSessionID) {
            // User id, then session.
            object[] results = this.Invoke("GetCategories", new object[] {
                        aUserID,
                        aSessionID});
            return ((GetCategoriesResult)(results[0]));
        }
        
        /// <summary>
        /// Begin form of GetCategories.
        /// </summary>
        public System.IAsyncResult BeginGetCategories(int aUserID, string aSessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetCategories", new object[] {
                        aUserID,
                        aSessionID}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns GetCategoriesResult when the asynchronous call finishes.
        /// </summary>
        public GetCategoriesResult EndGetCategories(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((GetCategoriesResult)(results[0]));
        }
        
        /// <summary>
        /// Needs both a user id and a category id to select one category's friends.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/GetFriendsInCategory", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetFriendsInCategoryResult GetFriendsInCategory(int aUserID, int aCategoryID, string aSessionID) {
            // User id, category id, session, in that order; both ids are ints, so swapping them
            // still compiles.
            object[] results = this.Invoke("GetFriendsInCategory", new object[] {
                        aUserID,
                        aCategoryID,
                        aSessionID});
            return ((GetFriendsInCategoryResult)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous GetFriendsInCategory with the same argument order.
        /// </summary>
        public System.IAsyncResult BeginGetFriendsInCategory(int aUserID, int aCategoryID, string aSessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFriendsInCategory", new object[] {
                        aUserID,
                        aCategoryID,
                        aSessionID}, callback, asyncState);
        }
        
        /// <summary>
        /// Casts to GetFriendsInCategoryResult.
        /// </summary>
        public GetFriendsInCategoryResult EndGetFriendsInCategory(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((GetFriendsInCategoryResult)(results[0]));
        }
        
        /// <summary>
        /// Takes only a user id and session, with no category filter, unlike GetFriendsInCategory.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/GetCategorizedFriendsList", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetCategorizedFriendsResult GetCategorizedFriendsList(int aUserID, string aSessionID) {
            // Two entries, matching the two-parameter signature.
            object[] results = this.Invoke("GetCategorizedFriendsList", new object[] {
                        aUserID,
                        aSessionID});
            return ((GetCategorizedFriendsResult)(results[0]));
        }
        
        /// <summary>
        /// Begin form of GetCategorizedFriendsList.
        /// </summary>
        public System.IAsyncResult BeginGetCategorizedFriendsList(int aUserID, string aSessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetCategorizedFriendsList", new object[] {
                        aUserID,
                        aSessionID}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns GetCategorizedFriendsResult; the type name drops the List suffix used by the
        /// method name.
        /// </summary>
        public GetCategorizedFriendsResult EndGetCategorizedFriendsList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((GetCategorizedFriendsResult)(results[0]));
        }
        
        /// <summary>
        /// Same inputs as GetCategories but its own GetNewFriendsCategoryResult type.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/GetNewFriendsCategory", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetNewFriendsCategoryResult GetNewFriendsCategory(int aUserID, string aSessionID) {
            // User id, then session.
            object[] results = this.Invoke("GetNewFriendsCategory", new object[] {
                        aUserID,
                        aSessionID});
            return ((GetNewFriendsCategoryResult)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous GetNewFriendsCategory.
        /// </summary>
        public System.IAsyncResult BeginGetNewFriendsCategory(int aUserID, string aSessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetNewFriendsCategory", new object[] {
                        aUserID,
                        aSessionID}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the call and casts to GetNewFriendsCategoryResult.
        /// </summary>
        public GetNewFriendsCategoryResult EndGetNewFriendsCategory(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((GetNewFriendsCategoryResult)(results[0]));
        }
        
        /// <summary>
        /// Sends the friend's user id and the target category id. No id is sent for the acting
        /// user; only the session string travels with them.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/AddFriend", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public AddFriendResult AddFriend(int aFriendUserID, int aCategoryID, string aSessionID) {
            // Friend user id first, then category id. Both are ints, so their order is not checked
            // at compile time.
            object[] results = this.Invoke("AddFriend", new object[] {
                        aFriendUserID,
                        aCategoryID,
                        aSessionID});
            return ((AddFriendResult)(results[0]));
        }
        
        /// <summary>
        /// Same argument order as AddFriend.
        /// </summary>
        public System.IAsyncResult BeginAddFriend(int aFriendUserID, int aCategoryID, string aSessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddFriend", new object[] {
                        aFriendUserID,
                        aCategoryID,
                        aSessionID}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns AddFriendResult rather than the shared MethodStatus.
        /// </summary>
        public AddFriendResult EndAddFriend(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AddFriendResult)(results[0]));
        }
        
        /// <summary>
        /// Takes aFriendID, which is a different parameter from AddFriend's aFriendUserID. The
        /// class passes on whichever int it is given without telling the two apart.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/DeleteFriend", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public MethodStatus DeleteFriend(int aFriendID, string aSessionID) {
            // Friend id, then session.
            object[] results = this.Invoke("DeleteFriend", new object[] {
                        aFriendID,
                        aSessionID});
            return ((MethodStatus)(results[0]));
        }
        
        /// <summary>
        /// Begin form of DeleteFriend.
        /// </summary>
        public System.IAsyncResult BeginDeleteFriend(int aFriendID, string aSessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteFriend", new object[] {
                        aFriendID,
                        aSessionID}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the shared MethodStatus.
        /// </summary>
        public MethodStatus EndDeleteFriend(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((MethodStatus)(results[0]));
        }
        
        /// <summary>
        /// Moves by friend id into a category id. As with DeleteFriend, no user id is sent.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/MoveFriend", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public MethodStatus MoveFriend(int aFriendID, int aCategoryID, string aSessionID) {
            // Friend id, category id, session.
            object[] results = this.Invoke("MoveFriend", new object[] {
                        aFriendID,
                        aCategoryID,
                        aSessionID});
            return ((MethodStatus)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous MoveFriend with the same ordering.
        /// </summary>
        public System.IAsyncResult BeginMoveFriend(int aFriendID, int aCategoryID, string aSessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("MoveFriend", new object[] {
                        aFriendID,
                        aCategoryID,
                        aSessionID}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the move and returns MethodStatus.
        /// </summary>
        public MethodStatus EndMoveFriend(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((MethodStatus)(results[0]));
        }
        
        /// <summary>
        /// Asks for new-message counts for one user id.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/GetNewMessagesCounts", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetNewMessagesCountsResult GetNewMessagesCounts(int aUserID, string aSessionID) {
            // User id, then session.
            object[] results = this.Invoke("GetNewMessagesCounts", new object[] {
                        aUserID,
                        aSessionID});
            return ((GetNewMessagesCountsResult)(results[0]));
        }
        
        /// <summary>
        /// Begin form of GetNewMessagesCounts.
        /// </summary>
        public System.IAsyncResult BeginGetNewMessagesCounts(int aUserID, string aSessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetNewMessagesCounts", new object[] {
                        aUserID,
                        aSessionID}, callback, asyncState);
        }
        
        /// <summary>
        /// Casts to GetNewMessagesCountsResult.
        /// </summary>
        public GetNewMessagesCountsResult EndGetNewMessagesCounts(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((GetNewMessagesCountsResult)(results[0]));
        }
        
        /// <summary>
        /// Sender id, recipient id and text all travel in the request. The class does not compare
        /// aUserIDFrom with any logged-in user.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/SendMessage", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public MethodStatus SendMessage(int aUserIDFrom, int aUserIDTo, string aText, string aSessionID) {
            // The text is sent as given; XmlSerializer escapes characters such as < and & inside
            // the element.
            object[] results = this.Invoke("SendMessage", new object[] {
                        aUserIDFrom,
                        aUserIDTo,
                        aText,
                        aSessionID});
            return ((MethodStatus)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous SendMessage; a failure appears only when EndSendMessage is called.
        /// </summary>
        public System.IAsyncResult BeginSendMessage(int aUserIDFrom, int aUserIDTo, string aText, string aSessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SendMessage", new object[] {
                        aUserIDFrom,
                        aUserIDTo,
                        aText,
                        aSessionID}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the shared MethodStatus.
        /// </summary>
        public MethodStatus EndSendMessage(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((MethodStatus)(results[0]));
        }
        
        /// <summary>
        /// aMessagesCount bounds the request. GetFullConversation returns the same
        /// GetConversationResult type without that argument.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/GetConversation", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetConversationResult GetConversation(int aUserID, int aUserFriendID, int aMessagesCount, string aSessionID) {
            // Count sits third, between the friend id and the session.
            object[] results = this.Invoke("GetConversation", new object[] {
                        aUserID,
                        aUserFriendID,
                        aMessagesCount,
                        aSessionID});
            return ((GetConversationResult)(results[0]));
        }
        
        /// <summary>
        /// Same four inputs as GetConversation.
        /// </summary>
        public System.IAsyncResult BeginGetConversation(int aUserID, int aUserFriendID, int aMessagesCount, string aSessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetConversation", new object[] {
                        aUserID,
                        aUserFriendID,
                        aMessagesCount,
                        aSessionID}, callback, asyncState);
        }
        
        /// <summary>
        /// Casts to GetConversationResult.
        /// </summary>
        public GetConversationResult EndGetConversation(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((GetConversationResult)(results[0]));
        }
        
        /// <summary>
        /// Same result type as GetConversation, but sends only the two ids and the session.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/GetFullConversation", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetConversationResult GetFullConversation(int aUserID, int aUserFriendID, string aSessionID) {
            // Three entries, with no count.
            object[] results = this.Invoke("GetFullConversation", new object[] {
                        aUserID,
                        aUserFriendID,
                        aSessionID});
            return ((GetConversationResult)(results[0]));
        }
        
        /// <summary>
        /// Begin form of GetFullConversation.
        /// </summary>
        public System.IAsyncResult BeginGetFullConversation(int aUserID, int aUserFriendID, string aSessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFullConversation", new object[] {
                        aUserID,
                        aUserFriendID,
                        aSessionID}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns GetConversationResult, so callers can handle both conversation calls with the
        /// same code.
        /// </summary>
        public GetConversationResult EndGetFullConversation(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((GetConversationResult)(results[0]));
        }
        
        /// <summary>
        /// Returns GetConversationXmlResult rather than GetConversationResult. Its user parameters
        /// are named aUserID1 and aUserID2 instead of user and friend.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("solbevex.org/DatingSiteWS/GetConversationXml", RequestNamespace="solbevex.org/DatingSiteWS", ResponseNamespace="solbevex.org/DatingSiteWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetConversationXmlResult GetConversationXml(int aUserID1, int aUserID2, string aSessionID) {
            // The first id, second id and session are serialized in this order under those element
            // names.
            object[] results = this.Invoke("GetConversationXml", new object[] {
                        aUserID1,
                        aUserID2,
                        aSessionID});
            return ((GetConversationXmlResult)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous GetConversationXml with the same three inputs.
        /// </summary>
        public System.IAsyncResult BeginGetConversationXml(int aUserID1, int aUserID2, string aSessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetConversationXml", new object[] {
                        aUserID1,
                        aUserID2,
                        aSessionID}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the last operation and casts to GetConversationXmlResult.
        /// </summary>
        public GetConversationXmlResult EndGetConversationXml(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((GetConversationXmlResult)(results[0]));
        }
    }
}
