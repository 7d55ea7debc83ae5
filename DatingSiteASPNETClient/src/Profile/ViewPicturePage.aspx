<%@ Page Language="C#" AutoEventWireup="false" Inherits="DatingSiteASPNETClient.Profile.ViewPicturePage" %>
<%@ Register TagPrefix="ds" TagName="Head" Src="~/Includes/HeadControl.ascx" %>
<%@ Register TagPrefix="ds" TagName="Menu" Src="~/Includes/MenuControl.ascx" %>
<!DOCTYPE html>
<html>
<ds:Head id="IncludeHead" runat="server" PageTitle="Снимка" />
<body>
<ds:Menu id="IncludeMenu" runat="server" />
<form id="FormMain" runat="server">
<div class="content">
<asp:Literal id="LiteralGetPicturePage" runat="server" Visible="false" Text="~/GetPicture.aspx" />
<asp:Image id="ImageUserPicture" runat="server" AlternateText="" />
</div>
</form>
</body>
</html>
