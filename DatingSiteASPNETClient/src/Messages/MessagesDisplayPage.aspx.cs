/*
 * Fetches the conversation between the current user and the friend whose id is in the request, and
 * binds it to a repeater on every request, including postbacks. The number of messages requested
 * comes from a literal in the markup. Scroll offsets posted in hidden fields are exposed to the
 * markup, defaulting to "0".
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DatingSiteASPNETClient.API.UI;
using DatingSiteASPNETClient.API.Common;
using DatingSiteASPNETClient.DatingSiteService;
using DatingSiteASPNETClient.API.ServiceProvider;

namespace DatingSiteASPNETClient.Messages
{
	public class MessagesDisplayPage : DatingSiteASPNETClient.API.UI.BaseDatingSitePage
	{
		protected System.Web.UI.WebControls.Repeater RepeaterMessages;
		protected System.Web.UI.WebControls.Literal LiteralMessageCount;
		protected System.Web.UI.HtmlControls.HtmlInputHidden HtmlInputHiddenScrollXPosition;
		protected System.Web.UI.HtmlControls.HtmlInputHidden HtmlInputHiddenScrollYPosition;
	
		protected string ScrollXPosition
		{
			get
			{
				string Result;

				// An empty hidden field, as on the first request, yields "0" rather than an empty
				// string.
				if (!HtmlInputHiddenScrollXPosition.Value.Equals(string.Empty))
					Result = HtmlInputHiddenScrollXPosition.Value;
				else
					Result = "0";

				return Result;
			}
		}

		protected string ScrollYPosition
		{
			get
			{
				string Result;

				if (!HtmlInputHiddenScrollYPosition.Value.Equals(string.Empty))
					Result = HtmlInputHiddenScrollYPosition.Value;
				else
					Result = "0";

				return Result;
			}
		}
		

		protected override void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}

		/// <summary>
		/// The text is encoded before newlines are replaced, so the inserted tags survive and user
		/// markup does not. For example, "a&lt;b\nc" becomes "a&amp;lt;b&lt;br&gt;c".
		/// </summary>
		protected string FormatMessageText(string aText)
		{
			string HtmlEncoded = Server.HtmlEncode(aText);
			string Result = HtmlEncoded.Replace("\n", "<br>");

			return Result;
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			LoadContent();
		}

		private void LoadContent()
		{
			string FriendUserID = Request.Params[QueryStrings.USER_ID];
			int FriendID = Convert.ToInt32(FriendUserID);
			
			GetConversationResult ConversationResult = 
				DatingSiteServiceProvider.GetConversation(UserID, 
														  FriendID, 
														  Convert.ToInt32(LiteralMessageCount.Text),
														  WebServiceSessionID);
			
			RepeaterMessages.DataSource = ConversationResult.Messages;
			RepeaterMessages.DataBind();
		}
	}
}
