<%@ Page Language="C#" AutoEventWireup="false" Inherits="DatingSite.get_picture" %>
