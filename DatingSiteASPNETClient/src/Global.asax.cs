/*
 * Application-wide ASP.NET event handlers. Each request gets a fixed culture at its start. An
 * authenticated user's principal is rebuilt by SiteUtility and its sessions are synchronized once
 * request state is acquired. Unhandled errors are logged, and two service exception types become a
 * login redirect or an error page. AuthenticateRequest comes before AcquireRequestState in the
 * pipeline, so SynchronizeSessions runs after the principal has been replaced.
 */
using System;
using System.ComponentModel;
using System.Security.Principal;
using System.Web;
using System.Web.SessionState;
using System.Globalization;
using System.Threading;
using DatingSiteASPNETClient.API.Common.Exceptions;
using DatingSiteASPNETClient.API.Common;


namespace DatingSiteASPNETClient
{
    public class Global : System.Web.HttpApplication
    {
        private IContainer components = null;

        public Global ()
        {
            InitializeComponent ();
        }

        protected void Application_Start ( object sender , EventArgs e )
        {
        }

        protected void Session_Start ( object sender , EventArgs e )
        {

        }

        protected void Application_BeginRequest ( Object sender , EventArgs e )
        {
            // Set current culture to culture info of Bulgaria
            CultureInfo culture = new CultureInfo ( "bg-BG" );
            // Only CurrentCulture changes, which affects number and date formatting; it is set on
            // every request because pooled threads serve many requests.
            Thread.CurrentThread.CurrentCulture = culture;
        }

        protected void Application_EndRequest ( Object sender , EventArgs e )
        {

        }

        protected void Application_AuthenticateRequest ( Object sender , EventArgs e )
        {
            // Anonymous requests keep their principal; only an authenticated one is replaced by
            // what SiteUtility.CreatePrincipal builds.
            if ( HttpContext.Current.User != null && HttpContext.Current.User.Identity.IsAuthenticated )
            {
                HttpContext.Current.User = API.Common.SiteUtility.CreatePrincipal ();
            }
        }

        protected void Application_AuthorizeRequest ( Object sender , EventArgs e )
        {

        }

        protected void Application_AcquireRequestState ( Object sender , EventArgs e )
        {
            if ( HttpContext.Current.User != null && HttpContext.Current.User.Identity.IsAuthenticated )
            {
                API.Common.SiteUtility.SynchronizeSessions ();
            }
        }

        protected void Application_PreRequestHandlerExecute ( Object sender , EventArgs e )
        {

        }

        protected void Application_Error ( Object sender , EventArgs e )
        {
            Exception lastException = Server.GetLastError ();
            // GetBaseException unwraps to the innermost exception, so a service exception wrapped
            // by the page framework still matches the type checks below.
            Exception baseException = lastException.GetBaseException ();

            // Every error is logged, including the two kinds handled below.
            API.Common.Exceptions.LoggingExceptionHandler.HandleException ( baseException );

            if ( baseException is API.ServiceProvider.InvalidSessionException )
            {
                // ClearError suppresses ASP.NET's default error response; for any other exception
                // type it stays in place.
                Server.ClearError ();
                API.Common.SiteUtility.RedirectToLoginPage ();
            }
            else if ( baseException is API.ServiceProvider.OperationNotPerformedException )
            {
                Server.ClearError ();
                // Server.Execute renders that page's output into the current response.
                Server.Execute ( "~/common/operation_not_performed_error.aspx" );
            }
        }

        protected void Session_End ( Object sender , EventArgs e )
        {

        }

        protected void Application_End ( Object sender , EventArgs e )
        {

        }

        #region Web Form Designer generated code
        private void InitializeComponent ()
        {
            this.components = new System.ComponentModel.Container ();
        }
        #endregion
    }
}
