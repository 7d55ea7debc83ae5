<%@ Page Language="C#" AutoEventWireup="false" Inherits="DatingSiteASPNETClient.Profile.ViewProfilePage" %>
<%@ Register TagPrefix="ds" TagName="Head" Src="~/Includes/HeadControl.ascx" %>
<%@ Register TagPrefix="ds" TagName="Menu" Src="~/Includes/MenuControl.ascx" %>
<!DOCTYPE html>
<html>
<ds:Head id="IncludeHead" runat="server" PageTitle="Профил" />
<body>
<ds:Menu id="IncludeMenu" runat="server" />
<form id="FormMain" runat="server">
<div class="content">
<asp:Literal id="LiteralMaleGenderText" runat="server" Visible="false" Text="мъж" />
<asp:Literal id="LiteralFemaleGenderText" runat="server" Visible="false" Text="жена" />
<asp:Literal id="LiteralBirthDateFormat" runat="server" Visible="false" Text="{0:dd.MM.yyyy}" />
<asp:Literal id="LiteralLastActivityFormat" runat="server" Visible="false" Text="{0:dd.MM.yyyy HH:mm}" />
<asp:Literal id="LiteralGetPicturePage" runat="server" Visible="false" Text="~/GetPicture.aspx" />
<asp:Literal id="LiteralViewPicturePage" runat="server" Visible="false" Text="~/Profile/ViewPicturePage.aspx" />
<h1><asp:Label id="LabelUserName" runat="server" /></h1>
<p><asp:HyperLink id="HyperLinkUserPicture" runat="server"><asp:Image id="ImageUserPicture" runat="server" AlternateText="" Width="120" /></asp:HyperLink></p>
<table>
	<tr><td>Име:</td><td><asp:Label id="LabelFullName" runat="server" /></td></tr>
	<tr><td>E-mail:</td><td><asp:Label id="LabelEmail" runat="server" /></td></tr>
	<tr><td>Пол:</td><td><asp:Label id="LabelGender" runat="server" /></td></tr>
	<tr><td>Рождена дата:</td><td><asp:Label id="LabelBirthDate" runat="server" /></td></tr>
	<tr><td>Град:</td><td><asp:Label id="LabelTown" runat="server" /></td></tr>
	<tr><td>Посещения на профила:</td><td><asp:Label id="LabelVisitoursCount" runat="server" /></td></tr>
	<tr><td>Последна активност:</td><td><asp:Label id="LabelLastActivity" runat="server" /></td></tr>
</table>
</div>
</form>
</body>
</html>
