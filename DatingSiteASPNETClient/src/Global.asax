<%@ Application Inherits="DatingSiteASPNETClient.Global" Language="C#" %>
