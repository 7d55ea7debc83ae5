<%@ Page Language="C#" AutoEventWireup="false" Inherits="DatingSiteASPNETClient.FriendsList.RenameCategoryPage" %>
<%@ Register TagPrefix="ds" TagName="Head" Src="~/Includes/HeadControl.ascx" %>
<%@ Register TagPrefix="ds" TagName="ClosePopup" Src="~/Includes/ClosePopupControl.ascx" %>
<%@ Register TagPrefix="ds" TagName="PopupFinishedDispatcher" Src="~/Includes/PopupFinishedDispatcherControl.ascx" %>
<!DOCTYPE html>
<html>
<ds:Head id="IncludeHead" runat="server" PageTitle="Преименуване на категория" />
<body>
<form id="FormMain" runat="server">
<div class="content">
<h1>Преименуване на категория</h1>
Ново име: <asp:TextBox id="TextBoxCategoryName" runat="server" MaxLength="50" />
<asp:RequiredFieldValidator id="RequiredFieldValidatorCategoryName" runat="server" ControlToValidate="TextBoxCategoryName" CssClass="error" ErrorMessage="*" />
<asp:Label id="LabelCategoryNameAlreadyExists" runat="server" Visible="false" CssClass="error" Text="Вече има категория с това име." /><br />
<asp:Button id="ButtonChangeCategoryName" runat="server" Text="Преименувай" />
<ds:PopupFinishedDispatcher id="IncludeFinishedEventDispatcher" runat="server" Visible="false" />
<ds:ClosePopup id="IncludeClosePopup" runat="server" Visible="false" />
</div>
</form>
</body>
</html>
