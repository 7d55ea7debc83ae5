<%@ Page Language="C#" AutoEventWireup="false" Inherits="DatingSiteASPNETClient.LoginPage" %>
<%@ Register TagPrefix="ds" TagName="Head" Src="~/Includes/HeadControl.ascx" %>
<%@ Register TagPrefix="ds" TagName="Menu" Src="~/Includes/MenuControl.ascx" %>
<!DOCTYPE html>
<html>
<ds:Head id="IncludeHead" runat="server" PageTitle="Вход" />
<body>
<ds:Menu id="IncludeMenu" runat="server" />
<form id="FormMain" runat="server">
<div class="content">
<h1>Вход</h1>
<asp:Label id="LabelUnAuthorizedAccessWarning" runat="server" CssClass="error" Text="Влезте в сайта, за да отворите тази страница." />
<asp:Literal id="LiteralDefaultUserRedirectUrl" runat="server" Visible="false" Text="~/FriendsList/FriendsListPage.aspx" />
<asp:Literal id="LiteralDefaultAdminRedirectUrl" runat="server" Visible="false" Text="~/Admin/AdminDefaultPage.aspx" />
<table>
	<tr>
		<td>Потребителско име:</td>
		<td><asp:TextBox id="TextBoxUserName" runat="server" MaxLength="30" />
			<asp:RequiredFieldValidator id="RequiredFieldValidatorUserName" runat="server" ControlToValidate="TextBoxUserName" CssClass="error" ErrorMessage="*" /></td>
	</tr>
	<tr>
		<td>Парола:</td>
		<td><input type="password" id="Password" data-md5="HtmlInputHiddenPasswordMD5" />
			<input type="hidden" id="HtmlInputHiddenPasswordMD5" runat="server" /></td>
	</tr>
</table>
<asp:Label id="LabelInvalidCredentials" runat="server" Visible="false" CssClass="error" Text="Грешно потребителско име или парола." /><br />
<asp:Button id="ButtonSubmit" runat="server" Text="Вход" />
</div>
</form>
</body>
</html>
