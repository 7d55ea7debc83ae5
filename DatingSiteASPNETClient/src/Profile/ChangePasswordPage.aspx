<%@ Page Language="C#" AutoEventWireup="false" Inherits="DatingSiteASPNETClient.Profile.ChangePasswordPage" %>
<%@ Register TagPrefix="ds" TagName="Head" Src="~/Includes/HeadControl.ascx" %>
<%@ Register TagPrefix="ds" TagName="ClosePopup" Src="~/Includes/ClosePopupControl.ascx" %>
<!DOCTYPE html>
<html>
<ds:Head id="IncludeHead" runat="server" PageTitle="Смяна на парола" />
<body>
<form id="FormMain" runat="server">
<div class="content">
<h1>Смяна на парола</h1>
<table>
	<tr><td>Стара парола:</td><td><input type="password" id="OldPass" data-md5="HtmlInputHiddenOldPass" /></td></tr>
	<tr><td>Нова парола:</td><td><input type="password" id="NewPass" data-md5="HtmlInputHiddenNewPass" /></td></tr>
	<tr><td>Потвърждение:</td><td><input type="password" id="NewPassConfirm" data-md5="HtmlInputHiddenNewPassConfirm" data-same-as="NewPass" /></td></tr>
</table>
<input type="hidden" id="HtmlInputHiddenOldPass" runat="server" />
<input type="hidden" id="HtmlInputHiddenNewPass" runat="server" />
<input type="hidden" id="HtmlInputHiddenNewPassConfirm" runat="server" />
<asp:Label id="LabelWrongPassword" runat="server" Visible="false" CssClass="error" Text="Грешна парола." /><br />
<asp:Button id="ButtonChangePassword" runat="server" Text="Смени" />
<ds:ClosePopup id="IncludeClosePopup" runat="server" Visible="false" />
</div>
</form>
</body>
</html>
