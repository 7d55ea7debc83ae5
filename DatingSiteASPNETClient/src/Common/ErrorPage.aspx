<%@ Page Language="C#" AutoEventWireup="false" Inherits="DatingSiteASPNETClient.Common.ErrorPage" %>
<%@ Register TagPrefix="ds" TagName="Head" Src="~/Includes/HeadControl.ascx" %>
<%@ Register TagPrefix="ds" TagName="Menu" Src="~/Includes/MenuControl.ascx" %>
<!DOCTYPE html>
<html>
<ds:Head id="IncludeHead" runat="server" PageTitle="Грешка" />
<body>
<ds:Menu id="IncludeMenu" runat="server" />
<form id="FormMain" runat="server">
<div class="content">
<p class="error">Възникна грешка. Опитайте отново по-късно.</p>
</div>
</form>
</body>
</html>
