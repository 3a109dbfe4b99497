<%@ Page Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.ForgotYourPasswordPopup" %>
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
	<form id="ForgotYourPasswordPopupForm" method="post" runat="server">
		<table class="psDialogBox" cellspacing="0" cellpadding="6" width="100%">
			<tr><td colspan="2" class="psDialogTitle"><asp:Label id="TitleLabel" runat="server" /></td></tr>
			<tr><td colspan="2" class="psDialogText"><asp:Label id="DescriptionLabel" runat="server" /></td></tr>
			<tr>
				<td><asp:Label id="EmailLabel" runat="server" AssociatedControlID="EmailTextbox" /></td>
				<td><asp:TextBox id="EmailTextbox" runat="server" Width="220" /></td>
			</tr>
			<tr>
				<td colspan="2" class="psDialogButtons" align="center">
					<asp:Button id="OkButton" runat="server" CssClass="psButton" />
					<asp:Button id="CancelButton" runat="server" CssClass="psButton" />
				</td>
			</tr>
		</table>
	</form>
</body>
</html>
