<%@ Page Language="C#" AutoEventWireup="false" Inherits="DatingSiteASPNETClient.Messages.DialogPage" %>
<%@ Register TagPrefix="ds" TagName="Head" Src="~/Includes/HeadControl.ascx" %>
<!DOCTYPE html>
<html>
<ds:Head id="IncludeHead" runat="server" />
<body>
<asp:Literal id="LiteralPageTitleFormat" runat="server" Visible="false" Text="Разговор с {0}" />
<iframe name="MessagesDisplay" src="MessagesDisplayPage.aspx?user_id=<%= FriendUserID %>" style="width: 100%; height: 300px; border: 1px solid #8080c0"></iframe>
<iframe name="MessageInput" src="MessageInputPage.aspx?user_id=<%= FriendUserID %>" style="width: 100%; height: 110px; border: 0"></iframe>
</body>
</html>
