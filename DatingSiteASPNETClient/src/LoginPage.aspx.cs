/*
 * Login page code-behind. On submit it authenticates the trimmed user name and the hidden-field
 * password value. On InvalidCredentials it shows a label; otherwise it logs out, logs in with the
 * returned ID, role and session ID, and redirects. The target is the query-string return URL if
 * IsLocalUrl accepts it, else a role-specific default from a literal.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DatingSiteASPNETClient.API.ServiceProvider;
using DatingSiteASPNETClient.API.Common;
using DatingSiteASPNETClient.API.UI;
using DatingSiteASPNETClient.DatingSiteService;

namespace DatingSiteASPNETClient
{
    public class LoginPage: BaseDatingSitePage
    {

        protected Label LabelInvalidCredentials;
        protected System.Web.UI.HtmlControls.HtmlInputHidden HtmlInputHiddenPasswordMD5;
        protected TextBox TextBoxUserName;
        protected Button ButtonSubmit;
        protected Literal LiteralDefaultAdminRedirectUrl;
        protected Literal LiteralDefaultUserRedirectUrl;
        protected Label LabelUnAuthorizedAccessWarning;

        protected override void InitializeComponent ()
        {
            this.Load += new EventHandler ( Page_Load );
            this.ButtonSubmit.Click += new EventHandler ( ButtonSubmit_Click );
        }
        private void ButtonSubmit_Click ( object sender , EventArgs e )
        {
            if ( Page.IsValid )
            {
                String passwordMD5 = this.HtmlInputHiddenPasswordMD5.Value;
                String userName = this.TextBoxUserName.Text.Trim ();

                AuthenticateUserResult result = DatingSiteServiceProvider.AuthenticateUser ( userName , passwordMD5 );
                // Only InvalidCredentials counts as a failed login here; every other status goes
                // on to the login steps.
                if ( result.Status == AuthenticateUserStatus.InvalidCredentials )
                {
                    this.LabelInvalidCredentials.Visible = true;
                }
                else
                {
                    // Any earlier login is ended before the new one is recorded.
                    SiteUtility.LogOut ();

                    String defaultRedirectUrl = "";
                    String role = "";
                    if ( result.IsAdmin )
                    {
                        role = DatingSiteRoles.ADMIN;
                        defaultRedirectUrl = this.LiteralDefaultAdminRedirectUrl.Text;
                    }
                    else
                    {
                        role = DatingSiteRoles.USER;
                        defaultRedirectUrl = this.LiteralDefaultUserRedirectUrl.Text;
                    }
                    SiteUtility.LogIn ( result.UserID , role , result.SessionID );

                    String redirectUrl = this.Request.QueryString[QueryStrings.RETURN_URL];
                    // A missing, empty or non-local return URL falls back to the role default, so
                    // a supplied return URL can only point into this site.
                    if ( redirectUrl == null || redirectUrl.Equals ( String.Empty ) || !IsLocalUrl ( redirectUrl ) )
                    {
                        redirectUrl = defaultRedirectUrl;
                    }

                    // Passing false keeps Response.Redirect from ending the response with a thread
                    // abort; the page lifecycle finishes before the redirect is sent.
                    Response.Redirect ( redirectUrl , false );
                }
            }
        }

        private static bool IsLocalUrl ( String url )
        {
            if ( url.StartsWith ( "~/" ) )
            {
                url = url.Substring ( 1 );
            }
            if ( !url.StartsWith ( "/" ) )
            {
                return false;
            }
            return url.Length == 1 || ( url[1] != '/' && url[1] != '\\' );
        }

        private void Page_Load ( object sender , EventArgs e )
        {
            if ( !this.Page.IsPostBack )
            {
                // If validateForm returns false the browser cancels the submit; the server still
                // checks Page.IsValid.
                this.ButtonSubmit.Attributes.Add ( "onclick" , "return validateForm();" );  // Client Validation
                // The warning is shown whenever a return URL is present, whatever its value.
                if ( Request.QueryString[QueryStrings.RETURN_URL] != null )
                {
                    this.LabelUnAuthorizedAccessWarning.Visible = true;
                }
                else
                {
                    this.LabelUnAuthorizedAccessWarning.Visible = false;
                }
            }
        }
    }
}
