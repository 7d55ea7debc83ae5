<%@ Control Language="C#" AutoEventWireup="false" Inherits="DatingSiteASPNETClient.Includes.UserProfileControl" %>
<table>
	<tr>
		<td>Потребителско име:</td>
		<td><asp:TextBox id="TextBoxUserName" runat="server" MaxLength="30" />
			<asp:RequiredFieldValidator id="RequiredFieldValidatorUserName" runat="server" ControlToValidate="TextBoxUserName" CssClass="error" ErrorMessage="*" />
			<asp:Label id="LabelUserNameAlreadyExists" runat="server" Visible="false" CssClass="error" Text="Това потребителско име е заето." /></td>
	</tr>
	<tr>
		<td>E-mail:</td>
		<td><asp:TextBox id="TextBoxEmail" runat="server" MaxLength="100" />
			<asp:RequiredFieldValidator id="RequiredFieldValidatorEmail" runat="server" ControlToValidate="TextBoxEmail" CssClass="error" ErrorMessage="*" />
			<asp:RegularExpressionValidator id="RegularExpressionValidatorEmail" runat="server" ControlToValidate="TextBoxEmail" CssClass="error" ValidationExpression="[^@\s]+@[^@\s]+" ErrorMessage="Невалиден e-mail." />
			<asp:Label id="LabelEmailAlreadyExists" runat="server" Visible="false" CssClass="error" Text="Този e-mail вече е регистриран." /></td>
	</tr>
	<tr>
		<td>Име:</td>
		<td><asp:TextBox id="TextBoxFullName" runat="server" MaxLength="70" />
			<asp:RequiredFieldValidator id="RequiredFieldValidatorFullName" runat="server" ControlToValidate="TextBoxFullName" CssClass="error" ErrorMessage="*" /></td>
	</tr>
	<tr>
		<td>Град:</td>
		<td><asp:TextBox id="TextBoxTown" runat="server" MaxLength="50" />
			<asp:RequiredFieldValidator id="RequiredFieldValidatorTown" runat="server" ControlToValidate="TextBoxTown" CssClass="error" ErrorMessage="*" /></td>
	</tr>
	<tr>
		<td>Пол:</td>
		<td><asp:DropDownList id="DropDownListGender" runat="server">
				<asp:ListItem Value="M" Text="мъж" />
				<asp:ListItem Value="F" Text="жена" />
			</asp:DropDownList></td>
	</tr>
	<tr>
		<td>Рождена дата (дд.мм.гггг):</td>
		<td><asp:TextBox id="TextBoxBirthDate" runat="server" MaxLength="10" />
			<asp:RequiredFieldValidator id="RequiredFieldValidatorBirthDate" runat="server" ControlToValidate="TextBoxBirthDate" CssClass="error" ErrorMessage="*" Display="Dynamic" />
			<asp:RegularExpressionValidator id="RegularExpressionValidatorBirthDate" runat="server" ControlToValidate="TextBoxBirthDate" CssClass="error" ValidationExpression="\d{1,2}\.\d{1,2}\.\d{4}" ErrorMessage="Датата е във вида дд.мм.гггг." /></td>
	</tr>
</table>
