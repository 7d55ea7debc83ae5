/*
 * Popup page that renames the category whose ID comes from the request. The ID is parsed on every
 * load, and a valid click sends the new name through RenameCategory. A duplicate name shows the
 * warning label; any other status turns on the finished-event dispatcher and the close-popup
 * include.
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

    public class RenameCategoryPage : BaseDatingSitePage
    {
        protected System.Web.UI.WebControls.TextBox TextBoxCategoryName;
        protected System.Web.UI.WebControls.Label LabelCategoryNameAlreadyExists;
        protected System.Web.UI.WebControls.Button ButtonChangeCategoryName;
        protected System.Web.UI.UserControl IncludeClosePopup;
        protected PopupFinishedDispatcherControl IncludeFinishedEventDispatcher;

        /// <summary>
        /// Category ID from the request; it is 0 if the parameter is missing, since Convert.ToInt32
        /// maps null to 0.
        /// </summary>
        private int mCategoryID;

        #region Web Form Designer generated code

        protected override void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
            this.ButtonChangeCategoryName.Click += new EventHandler(this.ButtonChangeCategoryName_Click);
        }

        #endregion

        private void Page_Load(object sender, EventArgs e)
        {
            string lCategoryIDStr = Request.Params[QueryStrings.CATEGORY_ID];
            this.mCategoryID = Convert.ToInt32(lCategoryIDStr);
        }

        private void ButtonChangeCategoryName_Click(object sender, EventArgs e)
        {
            if (this.Page.IsValid)
            {
                // RenameCategory returns the bare status, so it is compared directly rather than
                // through a Status member.
                AddRenameCategoryStatus result = DatingSiteServiceProvider.RenameCategory(this.mCategoryID, this.TextBoxCategoryName.Text, this.WebServiceSessionID);

                if (result == AddRenameCategoryStatus.CategoryNameExist)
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
