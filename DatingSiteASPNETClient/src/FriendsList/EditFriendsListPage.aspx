<%@ Page Language="C#" AutoEventWireup="false" Inherits="DatingSiteASPNETClient.FriendsList.EditFriendsListPage" %>
<%@ Register TagPrefix="ds" TagName="Head" Src="~/Includes/HeadControl.ascx" %>
<%@ Register TagPrefix="ds" TagName="Menu" Src="~/Includes/MenuControl.ascx" %>
<%@ Import Namespace="DatingSiteASPNETClient.DatingSiteService" %>
<%@ Register TagPrefix="ds" TagName="PopupFinishedHandler" Src="~/Includes/PopupFinishedHandlerControl.ascx" %>
<%@ Register TagPrefix="ds" Namespace="DatingSiteASPNETClient.API.UI" Assembly="DatingSiteASPNETClient" %>
<!DOCTYPE html>
<html>
<ds:Head id="IncludeHead" runat="server" PageTitle="Редакция на приятелите" />
<body>
<ds:Menu id="IncludeMenu" runat="server" />
<form id="FormMain" runat="server">
<div class="content">
<h1>Редакция на приятелите</h1>
<ds:PopupFinishedHandler id="IncludePopupFinishedHandler" runat="server" />
<p><a href="#" onclick="return openPopup('AddCategoryPage.aspx?finished_handler=IncludePopupFinishedHandler&amp;popup_name=AddCategory', 'AddCategory');">Нова категория</a></p>
<asp:Repeater id="RepeaterCategories" runat="server">
	<ItemTemplate>
		<h3><%# Server.HtmlEncode(((CategorizedFriendsDTO)Container.DataItem).Category.Name) %>
			<asp:HyperLink id="HyperLinkRenameCategory" runat="server" Text="Преименувай" NavigateUrl='<%# "javascript:openPopup(\"RenameCategoryPage.aspx?category_id=" + ((CategorizedFriendsDTO)Container.DataItem).Category.ID + "&finished_handler=IncludePopupFinishedHandler&popup_name=RenameCategory\", \"RenameCategory\");" %>' />
			<ds:ConfirmationLinkButton id="LinkButtonDeleteCategory" runat="server" Text="Изтрий" CommandName="DeleteCategory" CommandArgument='<%# ((CategorizedFriendsDTO)Container.DataItem).Category.ID %>' ConfirmationMessage="Изтриване на категорията и приятелите в нея?" /></h3>
		<ul>
		<asp:Repeater id="RepeaterFriends" runat="server" OnItemCommand="RepeaterFriends_ItemCommand">
			<ItemTemplate>
				<li><%# Server.HtmlEncode(((FriendDTO)Container.DataItem).Name) %>
					<a href="#" onclick="return openPopup('MoveFriendPage.aspx?friend_id=<%# ((FriendDTO)Container.DataItem).ID %>&amp;finished_handler=IncludePopupFinishedHandler&amp;popup_name=MoveFriend', 'MoveFriend');">Премести</a>
					<ds:ConfirmationLinkButton id="LinkButtonDeleteFriend" runat="server" Text="Изтрий" CommandName="DeleteFriend" CommandArgument='<%# ((FriendDTO)Container.DataItem).ID %>' ConfirmationMessage="Изтриване на приятеля?" /></li>
			</ItemTemplate>
		</asp:Repeater>
		</ul>
	</ItemTemplate>
</asp:Repeater>
</div>
</form>
</body>
</html>
