/*
 * Stores two identifiers in the ASP.NET session state of the current request under fixed keys: the
 * web service session ID and a guest session ID. Getters return null when a key is absent, and the
 * Clear methods remove the key rather than store null. Every member needs HttpContext.Current to
 * have session state.
 */
using System.Security.Principal;
using System.Web;
using System.Web.Security;

namespace DatingSiteASPNETClient.API.Common {
  public class DatingSiteSessionUtility {
    #region Constants

    private const string WEB_SERVICE_SESSION_ID = "WSSessionID";
    private const string GUEST_SESSION_ID = "GuestSessionID";

    #endregion

    #region Properties

    public static string WebServiceSessionID {
      get{return HttpContext.Current.Session[WEB_SERVICE_SESSION_ID] as string;}
      set{ HttpContext.Current.Session[WEB_SERVICE_SESSION_ID] = value; }
    }

    public static string GuestSessionID {
      get{return HttpContext.Current.Session[GUEST_SESSION_ID] as string;}
      set{ HttpContext.Current.Session[GUEST_SESSION_ID] = value; }
    }

    #endregion

    #region utility methods

    public static void ClearGuestSessionID() {
      HttpContext.Current.Session.Remove(GUEST_SESSION_ID);
    }

    public static void ClearWebServiceSessionID() {
      HttpContext.Current.Session.Remove(WEB_SERVICE_SESSION_ID);
    }

    #endregion
  }
}
