<%@ Page Language="C#" AutoEventWireup="false" Inherits="DatingSiteASPNETClient.Messages.MessagesDisplayPage" %>
<%@ Register TagPrefix="ds" TagName="Head" Src="~/Includes/HeadControl.ascx" %>
<%@ Import Namespace="DatingSiteASPNETClient.DatingSiteService" %>
<!DOCTYPE html>
<html>
<ds:Head id="IncludeHead" runat="server" />
<body>
<form id="FormMain" runat="server">
<asp:Literal id="LiteralMessageCount" runat="server" Visible="false" Text="50" />
<input type="hidden" id="HtmlInputHiddenScrollXPosition" runat="server" />
<input type="hidden" id="HtmlInputHiddenScrollYPosition" runat="server" />
<asp:Repeater id="RepeaterMessages" runat="server">
	<ItemTemplate>
		<p><b><%# Server.HtmlEncode(((MessageDTO)Container.DataItem).UserNameFrom) %></b>
			(<%# ((MessageDTO)Container.DataItem).TimeSent.ToString("dd.MM.yyyy HH:mm") %>):<br />
			<%# FormatMessageText(((MessageDTO)Container.DataItem).MessageText) %></p>
	</ItemTemplate>
</asp:Repeater>
</form>
<script type="text/javascript">
	// Reloads the conversation every 10 seconds, and at once after a message is sent, keeping the
	// scroll position.
	function refreshDisplay() {
		document.getElementById('HtmlInputHiddenScrollXPosition').value = window.pageXOffset;
		document.getElementById('HtmlInputHiddenScrollYPosition').value = window.pageYOffset;
		document.getElementById('FormMain').submit();
	}
	window.scrollTo(<%= ScrollXPosition %>, <%= ScrollYPosition %>);
	setTimeout(refreshDisplay, 10000);
</script>
</body>
</html>
