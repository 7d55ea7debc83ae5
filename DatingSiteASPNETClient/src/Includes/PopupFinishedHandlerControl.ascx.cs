/*
 * Turns a client-side postback aimed at this control into a server-side PopupFinished event. At
 * render time it adds an anchor whose href runs the page's postback script for this control. When
 * that postback arrives, ASP.NET calls RaisePostBackEvent with the posted argument, which is
 * wrapped in PopupFinishedEventArgs for subscribers.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace DatingSiteASPNETClient.Includes
{
	public class PopupFinishedHandlerControl : System.Web.UI.UserControl, System.Web.UI.IPostBackEventHandler
	{
		protected System.Web.UI.WebControls.PlaceHolder PlaceHolderPostbackEventReference;

		public event PopupFinishedHandler PopupFinished;
		public void RaisePostBackEvent(string eventArgument)
		{
			// With no subscribers, the postback is accepted and ignored.
			if (PopupFinished != null)
				PopupFinished(this, new PopupFinishedEventArgs(eventArgument));
		}

		protected override void Render(System.Web.UI.HtmlTextWriter writer) 
		{
			HtmlAnchor lAnchor = new HtmlAnchor();
			// The anchor's id and text are both this control's UniqueID, which is the name the
			// postback script targets.
			lAnchor.ID = UniqueID;
			lAnchor.HRef = "javascript:" + Page.GetPostBackEventReference(this);
			lAnchor.InnerHtml = UniqueID;
			PlaceHolderPostbackEventReference.Controls.Add(lAnchor);

			base.Render(writer);
		}
	}

	public class PopupFinishedEventArgs : EventArgs
	{
		private string mPopupName;

		public string PopupName
		{
			get
			{
				return mPopupName;
			}
		} 


		public PopupFinishedEventArgs(string aPopupName)
		{
			mPopupName = aPopupName;
		}
	}
}
