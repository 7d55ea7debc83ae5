/*
 * Sets the dialog page's title to a format from markup filled with the HTML-encoded friend name
 * from the request. It also exposes the friend's numeric id from the same request.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DatingSiteASPNETClient.API.UI;
using DatingSiteASPNETClient.API.Common;

namespace DatingSiteASPNETClient.Messages
{
	public class DialogPage : DatingSiteASPNETClient.API.UI.BaseDatingSitePage
	{
		protected DatingSiteASPNETClient.Includes.HeadControl IncludeHead;
	
		protected Literal LiteralPageTitleFormat;

		protected int FriendUserID
		{
			get
			{
				string TargetUserID = Request.Params[QueryStrings.USER_ID];
				// A missing parameter gives null, which Convert.ToInt32 turns into 0. Non-numeric
				// text throws FormatException.
				int Result = Convert.ToInt32(TargetUserID);

				return Result;
			}
		}
				
		protected override void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			string FriendUserName = Request.Params[QueryStrings.USER_NAME];

			IncludeHead.PageTitle = string.Format(LiteralPageTitleFormat.Text, Server.HtmlEncode(FriendUserName)); 			
		}
	}
}
