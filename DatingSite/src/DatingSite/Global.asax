<%@ Application Inherits="DatingSite.Global" Language="C#" %>
