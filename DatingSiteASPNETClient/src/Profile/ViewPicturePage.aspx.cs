/*
 * Shows one member's picture by pointing the image at the picture page named in
 * LiteralGetPicturePage, with the user_id from the current request passed along.
 */
using System;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DatingSiteASPNETClient.API.UI;
using DatingSiteASPNETClient.API.Common;
using DatingSiteASPNETClient.DatingSiteService;
using DatingSiteASPNETClient.API.ServiceProvider;

namespace DatingSiteASPNETClient.Profile
{
	public class ViewPicturePage : DatingSiteASPNETClient.API.UI.BaseDatingSitePage
	{
		protected System.Web.UI.WebControls.Image ImageUserPicture;
		protected System.Web.UI.WebControls.Literal LiteralGetPicturePage;
		
		protected override void InitializeComponent() 
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}

		/// <summary>
		/// The image source is the page in LiteralGetPicturePage plus this request's user_id; for
		/// example, user_id=7 gives "&lt;page&gt;?user_id=7".
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// The value is used as text and never converted to a number, so non-numeric text
			// passes through unchanged and a missing user_id leaves the URL ending in "user_id=".
			string TargetUserID = Request.Params[QueryStrings.USER_ID];

			string PictureUrl = string.Format("{0}?{1}={2}", 
											  LiteralGetPicturePage.Text, 
											  QueryStrings.USER_ID, 
											  TargetUserID); 

			ImageUserPicture.ImageUrl = PictureUrl;
		}
	}
}
