<%@ Page Language="C#" AutoEventWireup="false" Inherits="DatingSiteASPNETClient.UserRegistrationPage" %>
<%@ Register TagPrefix="ds" TagName="Head" Src="~/Includes/HeadControl.ascx" %>
<%@ Register TagPrefix="ds" TagName="Menu" Src="~/Includes/MenuControl.ascx" %>
<%@ Register TagPrefix="ds" TagName="UserProfile" Src="~/Includes/UserProfileControl.ascx" %>
<!DOCTYPE html>
<html>
<ds:Head id="IncludeHead" runat="server" PageTitle="Регистрация" />
<body>
<ds:Menu id="IncludeMenu" runat="server" />
<form id="FormMain" runat="server">
<div class="content">
<h1>Регистрация</h1>
<p>Паролата ще ви бъде изпратена по e-mail.</p>
<ds:UserProfile id="IncludeUserProfile" runat="server" />
<p><img src="GetSecureImage.aspx" alt="" /><br />
Въведете кода от картинката: <asp:TextBox id="TextBoxSecureImage" runat="server" MaxLength="10" />
<asp:RequiredFieldValidator id="RequiredFieldValidatorSecureImage" runat="server" ControlToValidate="TextBoxSecureImage" CssClass="error" ErrorMessage="*" />
<asp:Label id="LabelWrongSecureImageText" runat="server" Visible="false" CssClass="error" Text="Грешен код." /></p>
<asp:Literal id="LiteralSuccessRegistrationRedirectUrl" runat="server" Visible="false" Text="~/SuccessfulRegistrationPage.aspx" />
<asp:Button id="ButtonSubmit" runat="server" Text="Регистрация" />
</div>
</form>
</body>
</html>
