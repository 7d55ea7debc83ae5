/*
 * Shows the current user's categorized friends with the number of new messages from each friend.
 * LoadContent fetches the friends list and the new-message counts, stores the counts by user ID,
 * then binds the category repeater. Each category row binds its own friends repeater, whose rows
 * read the stored counts. The counts table must be filled before binding, since the friend rows
 * look it up while binding.
 */
namespace DatingSiteASPNETClient.FriendsList
{
	using System;
	using System.Collections;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using DatingSiteASPNETClient.API.ServiceProvider;
	using DatingSiteASPNETClient.API.UI;
	using DatingSiteASPNETClient.DatingSiteService;

	public class FriendsListPage : BaseDatingSitePage
	{
		protected System.Web.UI.WebControls.Repeater RepeaterCategories;
		protected System.Web.UI.WebControls.Literal LiteralNewMessageCountFormat;

		/// <summary>
		/// Maps a user ID to its new-message count; rebuilt on every LoadContent call.
		/// </summary>
		private Hashtable mNewMessagesCounts;

		#region Web Form Designer generated code
		protected override void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
			this.RepeaterCategories.ItemDataBound += new RepeaterItemEventHandler(this.RepeaterCategories_ItemDataBound);
		}
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			this.LoadContent();
		}

		public void LoadContent()
		{
			GetCategorizedFriendsResult friendsResult = DatingSiteServiceProvider.GetCategorizedFriendsList(this.UserID, this.WebServiceSessionID);
			GetNewMessagesCountsResult countsResult = DatingSiteServiceProvider.GetNewMessagesCounts(this.UserID, this.WebServiceSessionID);

			this.mNewMessagesCounts = new Hashtable();

			foreach (NewMessagesCountDTO lCount in countsResult.NewMessagesCounts)
				this.mNewMessagesCounts.Add(lCount.UserID, lCount.NewMessagesCount);

			this.RepeaterCategories.DataSource = friendsResult.CategorizedFriends;
			this.RepeaterCategories.DataBind();
		}

		private void RepeaterCategories_ItemDataBound(object sender, RepeaterItemEventArgs e)
		{
			Repeater lRepeaterFriends = e.Item.FindControl("RepeaterFriends") as Repeater;

			if (lRepeaterFriends != null)
			{
				lRepeaterFriends.ItemDataBound += new RepeaterItemEventHandler(this.RepeaterFriends_ItemDataBound);
				lRepeaterFriends.DataSource = ((CategorizedFriendsDTO) e.Item.DataItem).Friends;
				lRepeaterFriends.DataBind();
			}
		}

		protected void RepeaterFriends_ItemDataBound(object sender, RepeaterItemEventArgs e)
		{
			Label lLabelNewMessagesCount = e.Item.FindControl("LabelNewMessagesCount") as Label;

			if (lLabelNewMessagesCount == null)
				return;

			object lNewMessagesCount = this.mNewMessagesCounts[((FriendDTO) e.Item.DataItem).UserID];

			// A missing or zero count leaves the label unchanged. For example, a count of 3 with a
			// format of ({0}) sets the text to (3).
			if (lNewMessagesCount != null && Convert.ToInt32(lNewMessagesCount) > 0)
				lLabelNewMessagesCount.Text = String.Format(this.LiteralNewMessageCountFormat.Text, lNewMessagesCount);
		}
	}
}
