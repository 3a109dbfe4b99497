<%@ Page Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.ImportLanguagePopup" %>
<%@ Register TagPrefix="hc" Namespace="System.Web.UI.HtmlControls" Assembly="System.Web" %>
<!DOCTYPE html>
<html>
<head>
	<hc:HtmlGenericControl id="PageTitle" TagName="title" runat="server" />
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<link rel="stylesheet" type="text/css" href="../Styles/Styles.css" />
	<script type="text/javascript" src="../Javascript/ModalDialog.js"></script>
</head>
<body class="psDialog">
	<form id="ImportLanguagePopupForm" method="post" runat="server" enctype="multipart/form-data">
		<table class="psDialogBox" cellspacing="0" cellpadding="6" width="100%">
			<tr><td class="psDialogTitle" colspan="2"><asp:Label id="TitleLabel" runat="server" /></td></tr>
			<tr><td class="psDialogText" colspan="2"><asp:Label id="DescriptionLabel" runat="server" /></td></tr>
			<tr>
				<td><asp:Label id="ImportLanguageLabel" runat="server" /></td>
				<td><input type="file" id="ImportLanguageInputField" runat="server" /></td>
			</tr>
			<tr>
				<td><asp:Label id="LanguageNameLabel" runat="server" /></td>
				<td><asp:TextBox id="LanguageNameTextBox" runat="server" Width="200" /></td>
			</tr>
			<tr><td colspan="2"><textarea id="ErrorsTextArea" runat="server" readonly="readonly" rows="4" style="width: 100%"></textarea></td></tr>
			<tr>
				<td class="psDialogButtons" align="center" colspan="2">
					<asp:Button id="ImportLanguageButton" runat="server" CssClass="psButton" />
					<asp:Button id="CancelButton" runat="server" CssClass="psButton" />
				</td>
			</tr>
		</table>
	</form>
</body>
</html>
