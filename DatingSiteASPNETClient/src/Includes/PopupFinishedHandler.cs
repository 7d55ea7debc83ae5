using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web;

namespace DatingSiteASPNETClient.Includes
{
    /// <summary>
    /// Raised when a popup closes, passing its outcome in the event args.
    /// </summary>
    public delegate void PopupFinishedHandler ( object sender , PopupFinishedEventArgs e );
}
