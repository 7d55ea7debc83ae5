/*
 * Popup page that moves an existing friend, identified by a request parameter, into another
 * category picked from a drop-down. Page_Load parses the friend ID on every request and fills the
 * drop-down from the service only on the first one. A valid click calls MoveFriend and then turns
 * on the finished-event dispatcher and the close-popup include. A category value of 0 fails the
 * custom validator.
 */
namespace DatingSiteASPNETClient.FriendsList
{
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using DatingSiteASPNETClient.API.ServiceProvider;
    using DatingSiteASPNETClient.API.Common;
    using DatingSiteASPNETClient.API.UI;
    using DatingSiteASPNETClient.DatingSiteService;
    using DatingSiteASPNETClient.Includes;

    public class MoveFriendPage : BaseDatingSitePage
    {
        protected System.Web.UI.WebControls.DropDownList DropDownListCategories;
        protected System.Web.UI.WebControls.CustomValidator CustomValidatorDropDownListCategories;
        protected System.Web.UI.WebControls.Button ButtonMoveFriend;
        protected System.Web.UI.UserControl IncludeClosePopup;
        protected PopupFinishedDispatcherControl IncludeFinishedEventDispatcher;

        /// <summary>
        /// Friend ID parsed on every request; a missing parameter gives 0.
        /// </summary>
        private int mFriendID;

        #region Web Form Designer generated code

        protected override void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
            this.CustomValidatorDropDownListCategories.ServerValidate += new ServerValidateEventHandler(this.CustomValidatorDropDownListCategories_ServerValidate);
            this.ButtonMoveFriend.Click += new EventHandler(this.ButtonMoveFriend_Click);
        }

        #endregion

        private void Page_Load(object sender, EventArgs e)
        {
            string lFriendIDStr = Request.Params[QueryStrings.FRIEND_ID];
            this.mFriendID = Convert.ToInt32(lFriendIDStr);

            if (!this.Page.IsPostBack)
                this.PopulateDropDownListCategories();
        }

        private void PopulateDropDownListCategories()
        {
            GetCategoriesResult result = DatingSiteServiceProvider.GetCategories(this.UserID, this.WebServiceSessionID);

            foreach (CategoryDTO category in result.Categories)
                this.DropDownListCategories.Items.Add(new ListItem(category.Name, Convert.ToString(category.ID)));
        }

        private void CustomValidatorDropDownListCategories_ServerValidate(object source, ServerValidateEventArgs args)
        {
            // Convert.ToInt32 throws on a non-numeric selected value rather than failing
            // validation; only 0 is rejected.
            int lSelectedCategoryID = Convert.ToInt32(this.DropDownListCategories.SelectedValue);
            if (lSelectedCategoryID != 0)
                args.IsValid = true;
            else
                args.IsValid = false;
        }

        private void ButtonMoveFriend_Click(object sender, EventArgs e)
        {
            if (this.Page.IsValid)
            {
                // The returned status is ignored: the four error statuses throw inside the
                // provider, and any other outcome is treated as done.
                DatingSiteServiceProvider.MoveFriend(
                    this.mFriendID,
                    Convert.ToInt32(this.DropDownListCategories.SelectedValue),
                    this.WebServiceSessionID);

                this.IncludeFinishedEventDispatcher.Visible = true;
                this.IncludeClosePopup.Visible = true;
            }
        }
    }
}
