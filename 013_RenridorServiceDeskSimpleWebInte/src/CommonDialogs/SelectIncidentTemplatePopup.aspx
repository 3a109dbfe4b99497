<%@ Page Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs.SelectIncidentTemplatePopup" %>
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
	<form id="SelectIncidentTemplatePopupForm" method="post" runat="server">
		<table class="psDialogBox" cellspacing="0" cellpadding="6" width="100%">
			<tr><td class="psDialogTitle"><asp:Label id="TitleLabel" runat="server" /></td></tr>
			<tr><td class="psDialogText"><asp:Label id="DescriptionLabel" runat="server" /></td></tr>
			<tr><td><asp:ListBox id="TemplateListBox" runat="server" Rows="14" Width="100%" /></td></tr>
			<tr>
				<td class="psDialogButtons" align="center">
					<asp:Button id="OkButton" runat="server" CssClass="psButton" />
					<asp:Button id="CancelButton" runat="server" CssClass="psButton" />
				</td>
			</tr>
		</table>
	</form>
</body>
</html>
