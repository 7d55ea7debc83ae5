/*
 * Sends the typed text as a message from the current user to the friend whose id is in the
 * request. After a successful send it clears the box and reveals a refresh element for that single
 * response.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DatingSiteASPNETClient.API.UI;
using DatingSiteASPNETClient.API.Common;
using DatingSiteASPNETClient.API.ServiceProvider;

namespace DatingSiteASPNETClient.Messages
{
	public class MessageInputPage : DatingSiteASPNETClient.API.UI.BaseDatingSitePage
	{
		protected System.Web.UI.WebControls.TextBox TextBoxDialog;
		protected System.Web.UI.WebControls.Button ButtonSend;
		protected System.Web.UI.WebControls.PlaceHolder RefreshDisplay;
		protected System.Web.UI.HtmlControls.HtmlGenericControl HtmlGenericControlRefreshDisplay;
		
		protected override void InitializeComponent() 
		{
			this.ButtonSend.Click += new System.EventHandler(this.ButtonSend_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// The element is hidden on every request, so it is rendered only in the response to a
			// send.
			HtmlGenericControlRefreshDisplay.Visible = false;
		}

		private void ButtonSend_Click(object sender, System.EventArgs e)
		{
			string FriendUserID = Request.Params[QueryStrings.USER_ID];

			// A missing friend id converts to 0, and non-numeric text throws before any message is
			// sent.
			DatingSiteServiceProvider.SendMessage(UserID, 
										Convert.ToInt32(FriendUserID),
										TextBoxDialog.Text,
										WebServiceSessionID);	

			TextBoxDialog.Text = string.Empty;

			HtmlGenericControlRefreshDisplay.Visible = true;
		}
	}
}
