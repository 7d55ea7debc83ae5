<%@ Page Language="C#" AutoEventWireup="false" Inherits="DatingSiteASPNETClient.FriendsList.AddCategoryPage" %>
<%@ Register TagPrefix="ds" TagName="Head" Src="~/Includes/HeadControl.ascx" %>
<%@ Register TagPrefix="ds" TagName="ClosePopup" Src="~/Includes/ClosePopupControl.ascx" %>
<%@ Register TagPrefix="ds" TagName="PopupFinishedDispatcher" Src="~/Includes/PopupFinishedDispatcherControl.ascx" %>
<!DOCTYPE html>
<html>
<ds:Head id="IncludeHead" runat="server" PageTitle="Нова категория" />
<body>
<form id="FormMain" runat="server">
<div class="content">
<h1>Нова категория</h1>
Име: <asp:TextBox id="TextBoxCategoryName" runat="server" MaxLength="50" />
<asp:RequiredFieldValidator id="RequiredFieldValidatorCategoryName" runat="server" ControlToValidate="TextBoxCategoryName" CssClass="error" ErrorMessage="*" />
<asp:Label id="LabelCategoryNameAlreadyExists" runat="server" Visible="false" CssClass="error" Text="Вече има категория с това име." /><br />
<asp:Button id="ButtonAddCategoryName" runat="server" Text="Добави" />
<ds:PopupFinishedDispatcher id="IncludeFinishedEventDispatcher" runat="server" Visible="false" />
<ds:ClosePopup id="IncludeClosePopup" runat="server" Visible="false" />
</div>
</form>
</body>
</html>
