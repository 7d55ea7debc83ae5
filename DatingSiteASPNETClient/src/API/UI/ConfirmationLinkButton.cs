namespace DatingSiteASPNETClient.API.UI
{
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;
							
	public class ConfirmationLinkButton : LinkButton
	{
		public string ConfirmationMessage 
		{ 
			// Write-only; the value is placed inside a single-quoted confirm() call, so choosing
			// Cancel returns false and the postback never runs.
			set 
			{ 
                // webcontrol.Attibutes adds the attribute onclick to the control
                // sample output: 
                // <a id="Friend_DeleteCampaignLink_394" href="javascript:__doPostBack('ctl00$MainBodyCntPlaceHolder$CampaignDetails1$campaignResultBack$friendsGrid$ctl02$Friend_DeleteCampaignLink','')" onclick="return confirm('Delete this Campaign?');">Delete</a>
                base.Attributes["onclick"] = String.Format("return confirm('{0}');" ,value);

			} 
		}
	}
}
