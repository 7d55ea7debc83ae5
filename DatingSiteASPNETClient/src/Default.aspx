<%@ Page Language="C#" AutoEventWireup="false" Inherits="DatingSiteASPNETClient.DefaultPage" %>
<%@ Register TagPrefix="ds" TagName="Head" Src="~/Includes/HeadControl.ascx" %>
<%@ Register TagPrefix="ds" TagName="Menu" Src="~/Includes/MenuControl.ascx" %>
<!DOCTYPE html>
<html>
<ds:Head id="IncludeHead" runat="server" PageTitle="Сайт за запознанства" />
<body>
<ds:Menu id="IncludeMenu" runat="server" />
<form id="FormMain" runat="server">
<div class="content">
<h1>Сайт за запознанства</h1>
<p>Регистрирани потребители: <asp:Label id="LabelUsersCount" runat="server" /></p>
</div>
</form>
</body>
</html>
