<%@ Control Language="C#" AutoEventWireup="false" Inherits="DatingSiteASPNETClient.Includes.PopupFinishedHandlerControl" %>
<span style="display: none"><asp:PlaceHolder id="PlaceHolderPostbackEventReference" runat="server" /></span>
