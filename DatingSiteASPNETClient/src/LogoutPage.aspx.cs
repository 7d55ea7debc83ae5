/*
 * Logout page code-behind: every load of the page, first request or postback, calls
 * SiteUtility.LogOut, with Load wired in the InitializeComponent override.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DatingSiteASPNETClient.API.Common;
using DatingSiteASPNETClient.API.UI;

namespace DatingSiteASPNETClient
{
    public class LogoutPage: BaseDatingSitePage
    {
        private void Page_Load ( object sender , EventArgs e )
        {
            API.Common.SiteUtility.LogOut ();
        }

        protected override void InitializeComponent ()
        {
            this.Load += new EventHandler ( Page_Load );
        }
    }
}
