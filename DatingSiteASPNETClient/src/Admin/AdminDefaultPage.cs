/*
 * Admin page that lists users in a paged grid and lets the admin delete users or pick two of them
 * to build a link for downloading their conversation XML. Grid commands feed either DeleteUser or
 * AddToGetConversationList. Once the list box holds two users, ShowGetConversationXmlHyperlink
 * builds the link, and any removal hides it again. Each rebind fetches the total user count first
 * and then only the rows of the requested page.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace DatingSiteASPNETClient.Admin {
  using System.Diagnostics;
  using DatingSiteASPNETClient.API.ServiceProvider;
  using DatingSiteASPNETClient.API.UI;
  using DatingSiteASPNETClient.API.Common;
  using DatingSiteASPNETClient.DatingSiteService;

  public class AdminDefaultPage : BaseDatingSitePage {

    /// <summary>
    /// The conversation link needs exactly this many users: AddToGetConversationList refuses more,
    /// and ShowGetConversationXmlHyperlink reads items 0 and 1.
    /// </summary>
    private const int GET_CONVERSATION_MAX_USERS_COUNT = 2;

    #region Controls

    protected DataGrid DataGridUsers;
    protected Button ButtonRemoveSelectedUser;
    protected ListBox ListBoxGetUsersConversation;
    protected HyperLink HyperlinkGetConversationXml;
    protected Literal LiteralGetConversationUrl;

    #endregion

    #region web form handlers

    protected override void InitializeComponent() {
      #region event handlers

      this.ButtonRemoveSelectedUser.Click += new System.EventHandler(this.ButtonRemoveSelectedUser_Click);
      this.DataGridUsers.ItemCommand += new DataGridCommandEventHandler(this.DataGridUsers_ItemCommand);
      this.DataGridUsers.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGridUsers_PageIndexChanged);
      this.Load += new System.EventHandler(this.Page_Load);
      
      #endregion
    }
    #endregion

    #region data population methods

    /// <summary>
    /// CreateDataGridUsersPaging must run first so that VirtualItemCount is current before the
    /// clamp below uses it.
    /// </summary>
    private void ShowUsersAtPage(int aPage) {
	  // create the paging
	  CreateDataGridUsersPaging();
      // Clamps the page into range. With 45 users and a page size of 10 there are 5 pages, so a
      // request for page 7 becomes 4. With no users the index becomes -1 and then 0.
      int lastPageIndex = Convert.ToInt32(Math.Ceiling(
        Convert.ToDouble(DataGridUsers.VirtualItemCount) / DataGridUsers.PageSize ) );
      if ( aPage >= lastPageIndex )
        aPage = lastPageIndex - 1;
      if ( aPage < 0 )
        aPage = 0;
      DataGridUsers.CurrentPageIndex = aPage;

	  // show the actual dating users for the specified page
      SearchUsersResult searchResult = DatingSiteServiceProvider.GetAllUsers(
        aPage, DataGridUsers.PageSize, WebServiceSessionID);
      DataGridUsers.DataSource = searchResult.Users;
      DataGridUsers.DataBind();
    }

    #region datagrid paging

    private void CreateDataGridUsersPaging() {
      GetUsersCountResult usersResult = DatingSiteServiceProvider.GetUsersCount();
      DataGridUsers.VirtualItemCount = usersResult.Count;
    }

    #endregion

    #endregion

    #region other main functionality methods

    private void AddToGetConversationList(int aUserID, string aUserName) {
      // if the user is not already in the list
      if ( ListBoxGetUsersConversation.Items.FindByValue(Convert.ToString(aUserID) ) == null &&
        // maximum users count didn't exceed
        ListBoxGetUsersConversation.Items.Count < GET_CONVERSATION_MAX_USERS_COUNT ) {
        // add the new <user> to the list
        ListBoxGetUsersConversation.Items.Add(new ListItem(aUserName, Convert.ToString(aUserID) ) );
        
        // show hyperlink, if enough users got into the list
        if ( ListBoxGetUsersConversation.Items.Count == GET_CONVERSATION_MAX_USERS_COUNT )
          ShowGetConversationXmlHyperlink();
      }
    }

    private void DeleteUser(int aUserID) {
      // delete user
      DatingSiteServiceProvider.DeleteUser(aUserID, WebServiceSessionID);
      // remove user from the list
      ListItem selectedItem =
        ListBoxGetUsersConversation.Items.FindByValue(Convert.ToString(aUserID));
      // The link is hidden because the list no longer holds two users; the rebind below moves the
      // current page back if the deletion emptied the last page.
      if ( selectedItem != null ) {
        ListBoxGetUsersConversation.Items.Remove(selectedItem);
        HyperlinkGetConversationXml.Visible = false;
      }
      // refresh data grid bindings
      ShowUsersAtPage(DataGridUsers.CurrentPageIndex);
    }
   
    private void ShowGetConversationXmlHyperlink() {
      // get the users id's
      string firstUserID = ListBoxGetUsersConversation.Items[0].Value;
      string secondUserID = ListBoxGetUsersConversation.Items[1].Value;
      // create the url
      string formatPattern = "{0}{1}={2}&{3}={4}";
      // With a literal text of handler.ashx? and users 3 and 8, the link becomes
      // handler.ashx?first_user_id=3&seconds_user_id=8, so the literal must already end in ? or &.
      string url = string.Format(formatPattern, 
        LiteralGetConversationUrl.Text, 
        QueryStrings.CONVERSATION_FIRST_USER_ID, firstUserID,
        QueryStrings.CONVERSATION_SECOND_USER_ID, secondUserID);

      HyperlinkGetConversationXml.NavigateUrl = url;
      HyperlinkGetConversationXml.Visible = true;
    }

    #endregion

    #region web form event handlers

    private void Page_Load(object sender, System.EventArgs e) {
      // this must be done only at the very first loading of the page
      if ( !Page.IsPostBack )
        ShowUsersAtPage(0);
    }

    private void DataGridUsers_ItemCommand(object source, DataGridCommandEventArgs e) {
      switch ( e.CommandName ) {
        case "GetConversation" : {
          // get both parameters in a container
          string[] arguments = Convert.ToString(e.CommandArgument).Split('|');
          int userID = Convert.ToInt32(arguments[0]);
          string userName = arguments[1];
          AddToGetConversationList(userID, userName);

          break;
        }
        case "Delete" : {
          int userID = Convert.ToInt32(e.CommandArgument);
          DeleteUser(userID);

          break;
        }
        default:
          // In release builds an unknown command is ignored.
          Debug.Fail("Unexpected command");
          break;
      }
    }

    private void ButtonRemoveSelectedUser_Click(object sender, System.EventArgs e) {
      // SelectedIndex is -1 when nothing is selected. Removing any item drops the list below two
      // users, so the link is hidden.
      if ( ListBoxGetUsersConversation.SelectedIndex != -1 ) {
        ListBoxGetUsersConversation.Items.RemoveAt(ListBoxGetUsersConversation.SelectedIndex);
        HyperlinkGetConversationXml.Visible = false;
      }
    }
   
    private void DataGridUsers_PageIndexChanged(object source, DataGridPageChangedEventArgs e) {
      ShowUsersAtPage(e.NewPageIndex);
    }
    #endregion
  }
}
