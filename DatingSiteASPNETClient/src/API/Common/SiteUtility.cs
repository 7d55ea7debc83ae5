/*
 * Ties the ASP.NET login to a web service session. LogIn stores the service session ID in session
 * state and issues a forms authentication cookie; the ticket's name is the user ID and its user
 * data is the role. CreatePrincipal later rebuilds a principal with that single role, and
 * SynchronizeSessions checks the role to choose how to refresh the service session. LogOut and
 * RedirectToLoginPage both clear the stored ID and sign out.
 */
namespace DatingSiteASPNETClient.API.Common {
  using System.Web.Security;
  using System.Security.Principal;
  using System.Xml.XPath;
  using System.Web;
  using System;
  using DatingSiteASPNETClient.API.ServiceProvider;
  using DatingSiteASPNETClient.DatingSiteService;

  public class SiteUtility {
    public static string WebServiceSessionID {
      get{return DatingSiteSessionUtility.WebServiceSessionID;}
    }

    public static void LogIn(int aUserID, string aRole, string aWebServiceSessionID) {
      DatingSiteSessionUtility.WebServiceSessionID = aWebServiceSessionID;

      FormsAuthentication.Initialize();

      // The ticket lifetime equals the session timeout in minutes, so a timeout of 20 gives an
      // expiry 20 minutes after issue; the cookie below gets the same expiry.
      FormsAuthenticationTicket ticket = new FormsAuthenticationTicket(
        1,                                    //version
        Convert.ToString(aUserID),            //name
        DateTime.Now,                         //issue time
        DateTime.Now.AddMinutes(HttpContext.Current.Session.Timeout),        //expires
        false,                                // if user should stay logged
        aRole,                                // user data
        FormsAuthentication.FormsCookiePath); // cookie path

      string encryptedTicket = FormsAuthentication.Encrypt(ticket);

      HttpCookie cookie = new HttpCookie(
        FormsAuthentication.FormsCookieName, 
        encryptedTicket);
      cookie.Expires = ticket.Expiration;
      HttpContext.Current.Response.Cookies.Add(cookie);
    }

    public static void LogOut() {
      if ( DatingSiteSessionUtility.WebServiceSessionID != null )
        DatingSiteServiceProvider.LogOut( DatingSiteSessionUtility.WebServiceSessionID );
      
      DatingSiteSessionUtility.ClearWebServiceSessionID();
      FormsAuthentication.SignOut();
    }

    /// <summary>
    /// Redirect passes false, so the current request keeps running instead of being ended; the
    /// follow-up request for the same URL arrives without the forms ticket.
    /// </summary>
    public static void RedirectToLoginPage() {
      DatingSiteSessionUtility.ClearWebServiceSessionID();
      // signout
      FormsAuthentication.SignOut();
      // redirect to the current page
      HttpContext.Current.Response.Redirect(HttpContext.Current.Request.Url.PathAndQuery, false );
    }

    /// <summary>
    /// The cast requires the current user to be forms authenticated; the roles array holds just the
    /// one role string that LogIn put into UserData.
    /// </summary>
    public static IPrincipal CreatePrincipal() {
      // get the forms identity
      FormsIdentity identity = (FormsIdentity)HttpContext.Current.User.Identity;
      // get the description
      FormsAuthenticationTicket ticket = identity.Ticket;
      string roles = ticket.UserData;
      // cast to generic principal
      IPrincipal principal = new System.Security.Principal.GenericPrincipal(
        identity, 
        new string[]{roles} );

      return principal;
    }

    public static void SynchronizeSessions() {
      // A redirect follows only from InvalidSession, which is set here when no ID is stored or
      // when the role is neither admin nor user.
      MethodStatus status;
      if ( DatingSiteSessionUtility.WebServiceSessionID != null ) {
        if ( HttpContext.Current.User.IsInRole(DatingSiteRoles.ADMIN) )
          status = DatingSiteServiceProvider.RefreshAdminSession( 
            Convert.ToInt32( HttpContext.Current.User.Identity.Name ),
            DatingSiteSessionUtility.WebServiceSessionID );
        else if ( HttpContext.Current.User.IsInRole(DatingSiteRoles.USER) )
          status = DatingSiteServiceProvider.UpdateLastActivity(
            Convert.ToInt32(HttpContext.Current.User.Identity.Name),
            DatingSiteSessionUtility.WebServiceSessionID );
        else
          status = MethodStatus.InvalidSession;
      }
      else
        status = MethodStatus.InvalidSession;

      // if current session is not alive try to access a default page, so the user
      // be redirected to the login page
      if ( status == MethodStatus.InvalidSession )
        RedirectToLoginPage();
    }
  }
}
