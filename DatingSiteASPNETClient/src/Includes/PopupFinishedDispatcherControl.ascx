<%@ Control Language="C#" AutoEventWireup="false" Inherits="DatingSiteASPNETClient.Includes.PopupFinishedDispatcherControl" %>
<%-- Shown by a popup page once its work is done: makes the page that opened the popup post back
     to its PopupFinishedHandlerControl (finished_handler), with the popup's name. --%>
<script type="text/javascript">
	if (window.opener && !window.opener.closed)
		window.opener.__doPostBack('<%= HttpUtility.JavaScriptStringEncode(PopupFinishedHandlerControl) %>', '<%= HttpUtility.JavaScriptStringEncode(PopupName) %>');
</script>
