using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Web.SessionState;
using System.Web.Security;

namespace DatingSiteASPNETClient.Includes
{
	public class HeadControl : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Literal LiteralPageTitle;
		protected System.Web.UI.WebControls.Literal LiteralCSSPath;
		protected System.Web.UI.WebControls.Literal LiteralJavaScriptPath;

		public string PageTitle
		{
			get
			{
				return LiteralPageTitle.Text;
			}
			
			set
			{
				LiteralPageTitle.Text = value;
			}
		}

		/// <summary>
		/// Replaces every "~" in the style and script paths with the application path only at
		/// render time; for example, "~/Styles/main.css" under "/Site" becomes
		/// "/Site/Styles/main.css", and under the root "/Styles/main.css".
		/// </summary>
		protected override void Render(System.Web.UI.HtmlTextWriter writer) 
		{
			LiteralCSSPath.Text = LiteralCSSPath.Text.Replace("~", Request.ApplicationPath.TrimEnd('/'));
			LiteralJavaScriptPath.Text = 
				LiteralJavaScriptPath.Text.Replace("~", Request.ApplicationPath.TrimEnd('/'));

			base.Render(writer);
		}
	}
}
