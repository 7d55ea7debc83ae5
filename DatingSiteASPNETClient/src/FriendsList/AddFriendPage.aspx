<%@ Page Language="C#" AutoEventWireup="false" Inherits="DatingSiteASPNETClient.FriendsList.AddFriendPage" %>
<%@ Register TagPrefix="ds" TagName="Head" Src="~/Includes/HeadControl.ascx" %>
<%@ Register TagPrefix="ds" TagName="ClosePopup" Src="~/Includes/ClosePopupControl.ascx" %>
<%@ Register TagPrefix="ds" TagName="PopupFinishedDispatcher" Src="~/Includes/PopupFinishedDispatcherControl.ascx" %>
<!DOCTYPE html>
<html>
<ds:Head id="IncludeHead" runat="server" PageTitle="Добавяне на приятел" />
<body>
<form id="FormMain" runat="server">
<div class="content">
<h1>Добавяне на приятел</h1>
<asp:Label id="LabelSelfAddingWarning" runat="server" Visible="false" CssClass="error" Text="Не можете да добавите себе си." />
<table id="HtmlTableAddFriend" runat="server">
	<tr>
		<td>В категория: <asp:DropDownList id="DropDownListCategories" runat="server" />
			<asp:CustomValidator id="CustomValidatorDropDownListCategories" runat="server" CssClass="error" ErrorMessage="Изберете категория." /></td>
	</tr>
	<tr>
		<td><asp:Label id="LabelFriendAlreadyExists" runat="server" Visible="false" CssClass="error" Text="Този потребител вече е ваш приятел." />
			<asp:Button id="ButtonAddFriend" runat="server" Text="Добави" /></td>
	</tr>
</table>
<ds:ClosePopup id="IncludeClosePopup" runat="server" Visible="false" />
</div>
</form>
</body>
</html>
