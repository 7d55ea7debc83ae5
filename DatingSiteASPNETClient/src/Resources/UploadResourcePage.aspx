<%@ Page Language="C#" AutoEventWireup="false" Inherits="DatingSiteASPNETClient.Resources.UploadResourcePage" %>
<%@ Register TagPrefix="ds" TagName="Head" Src="~/Includes/HeadControl.ascx" %>
<%@ Register TagPrefix="ds" TagName="ClosePopup" Src="~/Includes/ClosePopupControl.ascx" %>
<%@ Register TagPrefix="ds" TagName="PopupFinishedDispatcher" Src="~/Includes/PopupFinishedDispatcherControl.ascx" %>
<!DOCTYPE html>
<html>
<ds:Head id="IncludeHead" runat="server" PageTitle="Снимка" />
<body>
<form id="FormMain" runat="server" enctype="multipart/form-data">
<div class="content">
<h1>Снимка</h1>
<asp:Literal id="LiteralMaxFileUploadSizeInBytes" runat="server" Visible="false" Text="204800" />
<asp:Literal id="LiteralUploadFileExtension" runat="server" Visible="false" Text=".jpg" />
<p>Изберете снимка (.jpg, до 200 KB):</p>
<input type="file" id="HtmlInputFileUploadFile" runat="server" />
<asp:RequiredFieldValidator id="RequiredFieldValidatorFile" runat="server" ControlToValidate="HtmlInputFileUploadFile" CssClass="error" ErrorMessage="*" />
<asp:CustomValidator id="CustomValidatorHtmlInputFileUploadFile" runat="server" CssClass="error" ErrorMessage="Снимката трябва да е .jpg файл до 200 KB." /><br />
<asp:Button id="ButtonSubmit" runat="server" Text="Изпрати" />
<ds:PopupFinishedDispatcher id="IncludeFinishedEventDispatcher" runat="server" Visible="false" />
<ds:ClosePopup id="IncludeClosePopup" runat="server" Visible="false" />
</div>
</form>
</body>
</html>
