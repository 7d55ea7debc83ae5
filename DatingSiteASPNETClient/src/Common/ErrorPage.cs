/*
 * Page with no members of its own; everything it does is inherited from BaseDatingSitePage.
 */
namespace DatingSiteASPNETClient.Common
{
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using DatingSiteASPNETClient.API.UI;

	public class ErrorPage : BaseDatingSitePage
	{		
	}
}
