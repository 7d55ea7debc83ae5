<%@ Control Language="C#" AutoEventWireup="false" Inherits="DatingSiteASPNETClient.Includes.HeadControl" %>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<title><asp:Literal id="LiteralPageTitle" runat="server" /></title>
	<link rel="stylesheet" type="text/css" href="<asp:Literal id="LiteralCSSPath" runat="server" Text="~/styles/site.css" />" />
	<script type="text/javascript" src="<%= ResolveUrl("~/node_modules/blueimp-md5/js/md5.min.js") %>"></script>
	<script type="text/javascript" src="<asp:Literal id="LiteralJavaScriptPath" runat="server" Text="~/scripts/site.js" />"></script>
</head>
