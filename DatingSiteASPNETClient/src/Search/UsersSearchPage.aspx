<%@ Page Language="C#" AutoEventWireup="false" Inherits="DatingSiteASPNETClient.Search.UsersSearchPage" %>
<%@ Register TagPrefix="ds" TagName="Head" Src="~/Includes/HeadControl.ascx" %>
<%@ Register TagPrefix="ds" TagName="Menu" Src="~/Includes/MenuControl.ascx" %>
<%@ Import Namespace="DatingSiteASPNETClient.DatingSiteService" %>
<!DOCTYPE html>
<html>
<ds:Head id="IncludeHead" runat="server" PageTitle="Търсене" />
<body>
<ds:Menu id="IncludeMenu" runat="server" />
<form id="FormMain" runat="server">
<div class="content">
<asp:Literal id="LiteralMaleGenderText" runat="server" Visible="false" Text="мъж" />
<asp:Literal id="LiteralFemaleGenderText" runat="server" Visible="false" Text="жена" />
<h1>Търсене</h1>
<table>
	<tr>
		<td>Пол:</td>
		<td><asp:DropDownList id="DropDownListGender" runat="server">
				<asp:ListItem Value="" Text="без значение" />
				<asp:ListItem Value="M" Text="мъж" />
				<asp:ListItem Value="F" Text="жена" />
			</asp:DropDownList></td>
	</tr>
	<tr><td>Град:</td><td><asp:TextBox id="TextBoxTown" runat="server" MaxLength="50" /></td></tr>
	<tr>
		<td>Възраст:</td>
		<td>от <asp:TextBox id="TextBoxAgeFrom" runat="server" MaxLength="3" Columns="3" />
			до <asp:TextBox id="TextBoxAgeTo" runat="server" MaxLength="3" Columns="3" />
			<asp:RegularExpressionValidator id="RegularExpressionValidatorAgeFrom" runat="server" ControlToValidate="TextBoxAgeFrom" ValidationExpression="\d{1,3}" CssClass="error" ErrorMessage="Възрастта е число." />
			<asp:RegularExpressionValidator id="RegularExpressionValidatorAgeTo" runat="server" ControlToValidate="TextBoxAgeTo" ValidationExpression="\d{1,3}" CssClass="error" ErrorMessage="Възрастта е число." /></td>
	</tr>
</table>
<asp:Button id="ButtonSearch" runat="server" Text="Търси" />
<table>
	<tr id="HtmlTableRowSearchResults" runat="server">
		<td><asp:DataGrid id="DataGridSearchResults" runat="server" CssClass="grid" AutoGenerateColumns="false" AllowPaging="true" AllowCustomPaging="true" PageSize="10">
				<PagerStyle Mode="NumericPages" />
				<Columns>
					<asp:TemplateColumn HeaderText="Потребител">
						<ItemTemplate><a href="../Profile/ViewProfilePage.aspx?user_id=<%# ((UserProfileDTO)Container.DataItem).ID %>"><%# Server.HtmlEncode(((UserProfileDTO)Container.DataItem).UserName) %></a></ItemTemplate>
					</asp:TemplateColumn>
					<asp:TemplateColumn HeaderText="Пол">
						<ItemTemplate><%# GetGenderAsText(((UserProfileDTO)Container.DataItem).Gender) %></ItemTemplate>
					</asp:TemplateColumn>
					<asp:TemplateColumn HeaderText="Град">
						<ItemTemplate><%# Server.HtmlEncode(((UserProfileDTO)Container.DataItem).Town) %></ItemTemplate>
					</asp:TemplateColumn>
					<asp:TemplateColumn>
						<ItemTemplate><a href="#" onclick="return openPopup('../FriendsList/AddFriendPage.aspx?user_id=<%# ((UserProfileDTO)Container.DataItem).ID %>', 'AddFriend');">Добави като приятел</a></ItemTemplate>
					</asp:TemplateColumn>
				</Columns>
			</asp:DataGrid></td>
	</tr>
	<tr id="HtmlTableRowNoSearchResults" runat="server">
		<td>Няма намерени потребители.</td>
	</tr>
</table>
</div>
</form>
</body>
</html>
