/*
 * Shows the current user's friends grouped by category and lets the user delete friends or
 * categories. PopulateFriendsList fetches the categorized list and binds the outer repeater. Its
 * ItemDataBound handler binds a nested friends repeater for each category and hides the delete and
 * rename controls for the new-friends category. Delete commands call the service and then
 * repopulate, and a finished popup also triggers a reload, so the list is refetched after each of
 * these changes.
 */
namespace DatingSiteASPNETClient.FriendsList
{
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using DatingSiteASPNETClient.API.ServiceProvider;
	using DatingSiteASPNETClient.API.UI;
	using DatingSiteASPNETClient.DatingSiteService;
	using DatingSiteASPNETClient.Includes;

	public class EditFriendsListPage : BaseDatingSitePage
	{				
		protected System.Web.UI.WebControls.Repeater RepeaterCategories;
		protected PopupFinishedHandlerControl IncludePopupFinishedHandler;
				
		#region Web Form Designer generated code
		protected override void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
			this.RepeaterCategories.ItemDataBound += new RepeaterItemEventHandler(this.RepeaterCategories_ItemDataBound);
			this.RepeaterCategories.ItemCommand += new RepeaterCommandEventHandler(this.RepeaterCategories_ItemCommand);
			this.IncludePopupFinishedHandler.PopupFinished += new PopupFinishedHandler(this.IncludePopupFinishedHandler_PopupFinished);
		}
		#endregion

		/// <summary>
		/// Rebinding right after the delete makes the repeaters show the list without the removed
		/// friend; an error status from the service throws before the rebind happens.
		/// </summary>
		private void DeleteFriend(int aFriendID)
		{
			DatingSiteServiceProvider.DeleteFriend(aFriendID, this.WebServiceSessionID);
			this.PopulateFriendsList();
		}

		private void DeleteCategory(int aCategoryID)
		{
			DatingSiteServiceProvider.DeleteCategory(aCategoryID, this.WebServiceSessionID);
			this.PopulateFriendsList();
		}

		private void PopulateFriendsList()
		{				
			GetCategorizedFriendsResult result = DatingSiteServiceProvider.GetCategorizedFriendsList(this.UserID, this.WebServiceSessionID);			
			this.RepeaterCategories.DataSource = result.CategorizedFriends;
			this.RepeaterCategories.DataBind();
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Bound only on the first request; after that, rebinding happens through the delete
			// and popup-finished handlers.
			if (!this.Page.IsPostBack)
				this.PopulateFriendsList();
		}

		private void RepeaterCategories_ItemDataBound(object sender, RepeaterItemEventArgs e)
		{
			CategorizedFriendsDTO lCategorizedFriends = (CategorizedFriendsDTO) e.Item.DataItem;

			// we get the controls on the template, and set the values			
			if (lCategorizedFriends.Category.IsNewFriendsCategory)
			{
				LinkButton lLinkButtonDeleteCategory = e.Item.FindControl("LinkButtonDeleteCategory") as LinkButton;
				
				if (lLinkButtonDeleteCategory != null)
					lLinkButtonDeleteCategory.Visible = false;

				HyperLink lHyperLinkRenameCategory = e.Item.FindControl("HyperLinkRenameCategory") as HyperLink;
				
				if (lHyperLinkRenameCategory != null)
					lHyperLinkRenameCategory.Visible = false;
			}

			Repeater lRepeaterFriends = e.Item.FindControl("RepeaterFriends") as Repeater;

			if (lRepeaterFriends != null)
			{
				lRepeaterFriends.DataSource = lCategorizedFriends.Friends;
				lRepeaterFriends.DataBind();
			}
		
		}

		private void RepeaterCategories_ItemCommand(object source, RepeaterCommandEventArgs e)
		{
			if (e.CommandName.Equals("DeleteCategory"))
			{
				int lCategoryID = Convert.ToInt32(e.CommandArgument);
				this.DeleteCategory(lCategoryID);
			}
		}

		protected void RepeaterFriends_ItemCommand(object source, RepeaterCommandEventArgs e)
		{
			if (e.CommandName.Equals("DeleteFriend"))
			{
				int lFriendID = Convert.ToInt32(e.CommandArgument);
				this.DeleteFriend(lFriendID);
			}
		}

		/// <summary>
		/// Refetches the list whenever the included handler raises PopupFinished.
		/// </summary>
		private void IncludePopupFinishedHandler_PopupFinished(object sender, PopupFinishedEventArgs e)
		{
			this.PopulateFriendsList();
		}
	}
}
