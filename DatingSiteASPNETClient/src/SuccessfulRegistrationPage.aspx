<%@ Page Language="C#" AutoEventWireup="false" Inherits="DatingSiteASPNETClient.SuccessfulRegistrationPage" %>
<%@ Register TagPrefix="ds" TagName="Head" Src="~/Includes/HeadControl.ascx" %>
<%@ Register TagPrefix="ds" TagName="Menu" Src="~/Includes/MenuControl.ascx" %>
<!DOCTYPE html>
<html>
<ds:Head id="IncludeHead" runat="server" PageTitle="Успешна регистрация" />
<body>
<ds:Menu id="IncludeMenu" runat="server" />
<form id="FormMain" runat="server">
<div class="content">
<p>Регистрацията е успешна. Паролата ви е изпратена на посочения e-mail. <a href="LoginPage.aspx">Вход</a></p>
</div>
</form>
</body>
</html>
