<%@ Page Language="C#" AutoEventWireup="false" Inherits="DatingSiteASPNETClient.Messages.MessageInputPage" ValidateRequest="false" %>
<%@ Register TagPrefix="ds" TagName="Head" Src="~/Includes/HeadControl.ascx" %>
<!DOCTYPE html>
<html>
<ds:Head id="IncludeHead" runat="server" />
<body>
<form id="FormMain" runat="server">
<asp:TextBox id="TextBoxDialog" runat="server" TextMode="MultiLine" Rows="3" Columns="60" />
<asp:Button id="ButtonSend" runat="server" Text="Изпрати" />
<asp:PlaceHolder id="RefreshDisplay" runat="server">
	<span id="HtmlGenericControlRefreshDisplay" runat="server"><script type="text/javascript">
		// A message was sent: the display page shows it now.
		if (parent.frames['MessagesDisplay'] && parent.frames['MessagesDisplay'].refreshDisplay)
			parent.frames['MessagesDisplay'].refreshDisplay();
	</script></span>
</asp:PlaceHolder>
</form>
</body>
</html>
