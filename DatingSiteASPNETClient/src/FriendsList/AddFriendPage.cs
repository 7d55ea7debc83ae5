/*
 * Popup page that adds the user named in the request as a friend of the current user, filed under
 * a category chosen from a drop-down. Page_Load reads the target ID on every request. On the first
 * request it either warns about adding oneself and hides the form, or fills the drop-down from the
 * service. On postback, the custom validator rejects a category value of 0, and a valid click
 * calls AddFriend and then shows either the already-exists label or the close-popup include.
 */
namespace DatingSiteASPNETClient.FriendsList
{
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using DatingSiteASPNETClient.API.ServiceProvider;
    using DatingSiteASPNETClient.API.Common;
    using DatingSiteASPNETClient.API.UI;
    using DatingSiteASPNETClient.DatingSiteService;
    using DatingSiteASPNETClient.Includes;

    public class AddFriendPage : BaseDatingSitePage
    {
        protected System.Web.UI.WebControls.DropDownList DropDownListCategories;
        protected System.Web.UI.WebControls.Button ButtonAddFriend;
        protected System.Web.UI.WebControls.CustomValidator CustomValidatorDropDownListCategories;
        protected System.Web.UI.WebControls.Label LabelFriendAlreadyExists;
        protected System.Web.UI.UserControl IncludeClosePopup;
        protected System.Web.UI.WebControls.Label LabelSelfAddingWarning;
        protected System.Web.UI.HtmlControls.HtmlTable HtmlTableAddFriend;

        /// <summary>
        /// Target user ID, parsed in Page_Load on every request, postbacks included, so the click
        /// handler can use it.
        /// </summary>
        private int mFoundUserID;
        
        #region Web Form Designer generated code

        protected override void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
            this.CustomValidatorDropDownListCategories.ServerValidate += new ServerValidateEventHandler(this.CustomValidatorDropDownListCategories_ServerValidate);
            this.ButtonAddFriend.Click += new EventHandler(this.ButtonAddFriend_Click);
        }

        #endregion

        private void PopulateDropDownListCategories()
        {
            GetCategoriesResult result =  DatingSiteServiceProvider.GetCategories(this.UserID, this.WebServiceSessionID);

            foreach (CategoryDTO category in result.Categories)
                this.DropDownListCategories.Items.Add(new ListItem(category.Name, Convert.ToString(category.ID)));
        }

        private void Page_Load(object sender, EventArgs e)
        {
            // Convert.ToInt32 gives 0 for a missing parameter and throws FormatException for a
            // non-numeric one.
            string lUserIDStr = Request.Params[QueryStrings.USER_ID];
            this.mFoundUserID = Convert.ToInt32(lUserIDStr);
            
            // The list is filled only on the first request; postbacks depend on the control
            // keeping its items between requests.
            if (!this.Page.IsPostBack)
            {
                // warning messages
                if (this.mFoundUserID == this.UserID)
                {
                    this.LabelSelfAddingWarning.Visible = true;
                    this.HtmlTableAddFriend.Visible = false;                    
                }
                else
                {
                    this.LabelSelfAddingWarning.Visible = false;
                    this.HtmlTableAddFriend.Visible = true;  

                    this.PopulateDropDownListCategories();
                }
            }
        }

        /// <summary>
        /// A selected value of 0 fails and any other integer passes. The value is parsed with
        /// Convert.ToInt32, so a non-numeric value throws instead of failing validation.
        /// </summary>
        private void CustomValidatorDropDownListCategories_ServerValidate(object source, ServerValidateEventArgs args)
        {
            int lSelectedCategoryID = Convert.ToInt32(this.DropDownListCategories.SelectedValue);
            if (lSelectedCategoryID != 0)
                args.IsValid = true;
            else
                args.IsValid = false; 
        }

        private void ButtonAddFriend_Click(object sender, EventArgs e)
        {            
            if (this.Page.IsValid)
            {
                AddFriendResult result = DatingSiteServiceProvider.AddFriend(
                    this.mFoundUserID, 
                    Convert.ToInt32(this.DropDownListCategories.SelectedValue), 
                    this.WebServiceSessionID);

                if (result.Status == AddFriendStatus.FriendAlreadyExist)
                    this.LabelFriendAlreadyExists.Visible = true;
                else                                            
                    this.IncludeClosePopup.Visible = true;
            }
        }
    }
}
