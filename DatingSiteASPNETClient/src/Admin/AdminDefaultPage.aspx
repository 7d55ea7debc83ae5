<%@ Page Language="C#" AutoEventWireup="false" Inherits="DatingSiteASPNETClient.Admin.AdminDefaultPage" %>
<%@ Register TagPrefix="ds" TagName="Head" Src="~/Includes/HeadControl.ascx" %>
<%@ Register TagPrefix="ds" TagName="Menu" Src="~/Includes/MenuControl.ascx" %>
<%@ Import Namespace="DatingSiteASPNETClient.DatingSiteService" %>
<%@ Register TagPrefix="ds" Namespace="DatingSiteASPNETClient.API.UI" Assembly="DatingSiteASPNETClient" %>
<!DOCTYPE html>
<html>
<ds:Head id="IncludeHead" runat="server" PageTitle="Администрация" />
<body>
<ds:Menu id="IncludeMenu" runat="server" />
<form id="FormMain" runat="server">
<div class="content">
<asp:Literal id="LiteralGetConversationUrl" runat="server" Visible="false" Text="~/Admin/GetConversation.aspx?" />
<h1>Потребители</h1>
<asp:DataGrid id="DataGridUsers" runat="server" CssClass="grid" AutoGenerateColumns="false" AllowPaging="true" AllowCustomPaging="true" PageSize="10">
	<PagerStyle Mode="NumericPages" />
	<Columns>
		<asp:TemplateColumn HeaderText="Потребител">
			<ItemTemplate><a href="../Profile/ViewProfilePage.aspx?user_id=<%# ((UserProfileDTO)Container.DataItem).ID %>"><%# Server.HtmlEncode(((UserProfileDTO)Container.DataItem).UserName) %></a></ItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="E-mail">
			<ItemTemplate><%# Server.HtmlEncode(((UserProfileDTO)Container.DataItem).Email) %></ItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn>
			<ItemTemplate><asp:LinkButton id="LinkButtonGetConversation" runat="server" CommandName="GetConversation" CommandArgument='<%# ((UserProfileDTO)Container.DataItem).ID + "|" + ((UserProfileDTO)Container.DataItem).UserName %>' Text="За разговор" /></ItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn>
			<ItemTemplate><ds:ConfirmationLinkButton id="LinkButtonDelete" runat="server" CommandName="Delete" CommandArgument='<%# ((UserProfileDTO)Container.DataItem).ID %>' ConfirmationMessage="Изтриване на потребителя?" Text="Изтрий" /></ItemTemplate>
		</asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<h2>Разговор между двама потребители</h2>
<asp:ListBox id="ListBoxGetUsersConversation" runat="server" Rows="2" />
<asp:Button id="ButtonRemoveSelectedUser" runat="server" Text="Премахни избрания" /><br />
<asp:HyperLink id="HyperlinkGetConversationXml" runat="server" Visible="false" Text="Изтегли разговора (XML)" />
</div>
</form>
</body>
</html>
