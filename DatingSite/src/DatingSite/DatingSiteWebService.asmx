<%@ WebService Language="C#" Class="DatingSite.DatingSiteWebService" %>
