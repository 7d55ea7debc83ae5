/*
 * Registration page code-behind. On a valid submit it sends the profile gathered by
 * IncludeUserProfile, the trimmed secure-image text and the guest session ID to the service. It
 * then maps the returned status to an error label or to a redirect to the success URL.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Diagnostics;
using DatingSiteASPNETClient.Includes;
using DatingSiteASPNETClient.API.ServiceProvider;
using DatingSiteASPNETClient.API.Common;
using DatingSiteASPNETClient.API.UI;
using DatingSiteASPNETClient.DatingSiteService;

namespace DatingSiteASPNETClient
{
    public class UserRegistrationPage: BaseDatingSitePage
    {
        protected TextBox TextBoxSecureImage;
        protected System.Web.UI.WebControls.Button ButtonSubmit;
        protected Label LabelWrongSecureImageText;
        protected System.Web.UI.WebControls.Literal LiteralSuccessRegistrationRedirectUrl;
        protected UserProfileControl IncludeUserProfile;

        /// <summary>
        /// Only the submit click is wired; there is no Load handler.
        /// </summary>
        protected override void InitializeComponent ()
        {
            this.ButtonSubmit.Click += new EventHandler ( ButtonSubmit_Click );
        }

        private void ButtonSubmit_Click ( object sender , EventArgs e )
        {
            if ( Page.IsValid )
            {
                RegisterUserStatus result = API.ServiceProvider.DatingSiteServiceProvider.RegisterUser ( this.IncludeUserProfile.UserProfile , this.TextBoxSecureImage.Text.Trim () , API.Common.DatingSiteSessionUtility.GuestSessionID );
                switch ( result )
                {
                    case RegisterUserStatus.EmailAlreadyExists:
                        this.IncludeUserProfile.ShowEmailExistErrorLabel ();
                        break;
                    case RegisterUserStatus.UserNameAlreadyExists:
                        this.IncludeUserProfile.ShowUsernameExistErrorLabel ();
                        break;
                    case RegisterUserStatus.WrongSecureImageText:
                        this.LabelWrongSecureImageText.Visible = true;
                        break;
                    case RegisterUserStatus.Success:
                        // With false the redirect does not stop execution, so the guest session ID
                        // is still cleared below.
                        Response.Redirect ( this.LiteralSuccessRegistrationRedirectUrl.Text , false );
                        break;
                    // Debug.Fail acts only in DEBUG builds; in release, InvalidParameters and
                    // InternalServerError leave the page with no label shown.
                    default: Debug.Fail ( "Unexpected status" );
                        break;
                }
                // Runs after every status, success or failure.
                API.Common.DatingSiteSessionUtility.ClearGuestSessionID ();
            }
        }
    }
}
