/*
 * Handles the popup form that adds a friends-list category for the current user. When the page
 * validates, the button click sends the typed name, with the user and session IDs, through
 * DatingSiteServiceProvider.AddCategory. A duplicate name shows the warning label and leaves the
 * popup open. Any other returned status turns on both the finished-event dispatcher and the
 * close-popup include.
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

    public class AddCategoryPage : BaseDatingSitePage
    {
        protected System.Web.UI.WebControls.TextBox TextBoxCategoryName;
        protected System.Web.UI.WebControls.Label LabelCategoryNameAlreadyExists;
        protected System.Web.UI.WebControls.Button ButtonAddCategoryName;
        protected System.Web.UI.UserControl IncludeClosePopup;
        protected PopupFinishedDispatcherControl IncludeFinishedEventDispatcher;

        #region Web Form Designer generated code

        protected override void InitializeComponent()
        {
            this.ButtonAddCategoryName.Click += new EventHandler(this.ButtonAddCategoryName_Click);
        }

        #endregion

        private void ButtonAddCategoryName_Click(object sender, EventArgs e)
        {
            if (this.Page.IsValid)
            {
                AddCategoryResult result = DatingSiteServiceProvider.AddCategory(this.UserID, this.TextBoxCategoryName.Text, this.WebServiceSessionID);

                // Error statuses such as InvalidSession have already thrown in the provider, so
                // this check only separates a duplicate name from other outcomes.
                if (result.Status == AddRenameCategoryStatus.CategoryNameExist)
                    this.LabelCategoryNameAlreadyExists.Visible = true;
                else
                {
                    this.IncludeFinishedEventDispatcher.Visible = true;
                    this.IncludeClosePopup.Visible = true;
                }
            }
        }
    }
}
