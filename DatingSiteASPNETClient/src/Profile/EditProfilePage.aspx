<%@ Page Language="C#" AutoEventWireup="false" Inherits="DatingSiteASPNETClient.Profile.EditProfilePage" %>
<%@ Register TagPrefix="ds" TagName="Head" Src="~/Includes/HeadControl.ascx" %>
<%@ Register TagPrefix="ds" TagName="Menu" Src="~/Includes/MenuControl.ascx" %>
<%@ Register TagPrefix="ds" TagName="UserProfile" Src="~/Includes/UserProfileControl.ascx" %>
<!DOCTYPE html>
<html>
<ds:Head id="IncludeHead" runat="server" PageTitle="Моят профил" />
<body>
<ds:Menu id="IncludeMenu" runat="server" />
<form id="FormMain" runat="server">
<div class="content">
<% ClientScript.GetPostBackEventReference(this, ""); %>
<h1>Моят профил</h1>
<asp:Literal id="LiteralGetPicturePage" runat="server" Visible="false" Text="~/GetPicture.aspx" />
<p><asp:Image id="ImageUserPicture" runat="server" AlternateText="" Width="120" /><br />
<a href="#" onclick="return openPopup('../Resources/UploadResourcePage.aspx?finished_handler=&amp;popup_name=UploadPicture', 'UploadPicture');">Смяна на снимката</a> |
<a href="#" onclick="return openPopup('ChangePasswordPage.aspx', 'ChangePassword');">Смяна на паролата</a></p>
<ds:UserProfile id="IncludeUserProfile" runat="server" />
<asp:Button id="ButtonSubmitPersonalInfo" runat="server" Text="Запиши" />
</div>
</form>
</body>
</html>
