<%@ Page Language="C#" AutoEventWireup="false" Inherits="DatingSiteASPNETClient.Common.OperationNotPerformedError" %>
<%@ Register TagPrefix="ds" TagName="Head" Src="~/Includes/HeadControl.ascx" %>
<%@ Register TagPrefix="ds" TagName="Menu" Src="~/Includes/MenuControl.ascx" %>
<!DOCTYPE html>
<html>
<ds:Head id="IncludeHead" runat="server" PageTitle="Грешка" />
<body>
<ds:Menu id="IncludeMenu" runat="server" />
<form id="FormMain" runat="server">
<div class="content">
<p class="error">Действието не беше извършено.</p>
</div>
</form>
</body>
</html>
