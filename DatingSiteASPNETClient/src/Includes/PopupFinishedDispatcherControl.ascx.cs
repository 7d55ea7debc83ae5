/*
 * Reads two request parameters, the name of a popup-finished handler control and a popup name, and
 * exposes them as protected properties. Request.Params searches the query string, form, cookies
 * and server variables, and returns null when the name is absent.
 */
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DatingSiteASPNETClient.API.Common;

namespace DatingSiteASPNETClient.Includes
{
	public class PopupFinishedDispatcherControl : System.Web.UI.UserControl
	{
		
		protected string PopupFinishedHandlerControl
		{
			get
			{
				return Request.Params[QueryStrings.POPUP_FINISHED_HANDLER_CONTROL];
			}
		}

		protected string PopupName
		{
			get
			{
				return Request.Params[QueryStrings.POPUP_NAME];
			}
		}
	}
}
