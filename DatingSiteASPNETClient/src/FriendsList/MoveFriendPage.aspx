<%@ Page Language="C#" AutoEventWireup="false" Inherits="DatingSiteASPNETClient.FriendsList.MoveFriendPage" %>
<%@ Register TagPrefix="ds" TagName="Head" Src="~/Includes/HeadControl.ascx" %>
<%@ Register TagPrefix="ds" TagName="ClosePopup" Src="~/Includes/ClosePopupControl.ascx" %>
<%@ Register TagPrefix="ds" TagName="PopupFinishedDispatcher" Src="~/Includes/PopupFinishedDispatcherControl.ascx" %>
<!DOCTYPE html>
<html>
<ds:Head id="IncludeHead" runat="server" PageTitle="Преместване на приятел" />
<body>
<form id="FormMain" runat="server">
<div class="content">
<h1>Преместване на приятел</h1>
В категория: <asp:DropDownList id="DropDownListCategories" runat="server" />
<asp:CustomValidator id="CustomValidatorDropDownListCategories" runat="server" CssClass="error" ErrorMessage="Изберете категория." /><br />
<asp:Button id="ButtonMoveFriend" runat="server" Text="Премести" />
<ds:PopupFinishedDispatcher id="IncludeFinishedEventDispatcher" runat="server" Visible="false" />
<ds:ClosePopup id="IncludeClosePopup" runat="server" Visible="false" />
</div>
</form>
</body>
</html>
