/*
 * Code-behind for a page that, on each load, asks the service for the total user count and writes
 * it into LabelUsersCount.
 */
using DatingSiteASPNETClient.API.Common.Exceptions;
using DatingSiteASPNETClient.API.ServiceProvider;
using DatingSiteASPNETClient.API.UI;
using DatingSiteASPNETClient.DatingSiteService;
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DatingSiteASPNETClient.API.Common;

namespace DatingSiteASPNETClient
{
    public class DefaultPage: BaseDatingSitePage
    {
        protected Label LabelUsersCount;

        /// <summary>
        /// Only Load is wired; the page has no postback handlers.
        /// </summary>
        protected override void InitializeComponent ()
        {
            this.Load += new EventHandler ( Page_Load );
        }
        private void Page_Load ( object sender , EventArgs e )
        {
            LoadContent ();
        }
        private void LoadContent ()
        {
            GetUsersCountResult result = DatingSiteServiceProvider.GetUsersCount ();
            // Convert.ToString formats the int with the thread culture that Global sets at the
            // start of each request.
            this.LabelUsersCount.Text = Convert.ToString ( result.Count );
        }
    }
}
