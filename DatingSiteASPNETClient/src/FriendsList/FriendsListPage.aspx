<%@ Page Language="C#" AutoEventWireup="false" Inherits="DatingSiteASPNETClient.FriendsList.FriendsListPage" %>
<%@ Register TagPrefix="ds" TagName="Head" Src="~/Includes/HeadControl.ascx" %>
<%@ Register TagPrefix="ds" TagName="Menu" Src="~/Includes/MenuControl.ascx" %>
<%@ Import Namespace="DatingSiteASPNETClient.DatingSiteService" %>
<!DOCTYPE html>
<html>
<ds:Head id="IncludeHead" runat="server" PageTitle="Приятели" />
<body>
<ds:Menu id="IncludeMenu" runat="server" />
<form id="FormMain" runat="server">
<div class="content">
<asp:Literal id="LiteralNewMessageCountFormat" runat="server" Visible="false" Text="({0} нови съобщения)" />
<h1>Приятели</h1>
<asp:Repeater id="RepeaterCategories" runat="server">
	<ItemTemplate>
		<h3><%# Server.HtmlEncode(((CategorizedFriendsDTO)Container.DataItem).Category.Name) %></h3>
		<ul>
		<asp:Repeater id="RepeaterFriends" runat="server">
			<ItemTemplate>
				<li><a href="../Profile/ViewProfilePage.aspx?user_id=<%# ((FriendDTO)Container.DataItem).UserID %>"><%# Server.HtmlEncode(((FriendDTO)Container.DataItem).Name) %></a>
					<a href="#" onclick="return openPopup('../Messages/DialogPage.aspx?user_id=<%# ((FriendDTO)Container.DataItem).UserID %>&amp;user_name=<%# HttpUtility.UrlEncode(((FriendDTO)Container.DataItem).Name) %>', 'Dialog<%# ((FriendDTO)Container.DataItem).UserID %>');">Разговор</a>
					<asp:Label id="LabelNewMessagesCount" runat="server" CssClass="error" /></li>
			</ItemTemplate>
		</asp:Repeater>
		</ul>
	</ItemTemplate>
</asp:Repeater>
</div>
</form>
</body>
</html>
