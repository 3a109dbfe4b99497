<%@ Page Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop.IncidentPreviewFrame" %>
<%@ Register TagPrefix="uc" TagName="ConversationHistory" Src="~/CommonControls/ConversationHistory.ascx" %>
<!DOCTYPE html>
<html>
<head>
	<title>Renridor Help Desk</title>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<link rel="stylesheet" type="text/css" href="../Styles/Styles.css" />
	<script type="text/javascript" src="../Javascript/ModalDialog.js"></script>
</head>
<body class="psFrame">
	<form id="IncidentPreviewFrameForm" method="post" runat="server">
		<table cellspacing="0" cellpadding="2" width="100%">
			<tr>
				<td nowrap="nowrap"><asp:Label id="TitleLabel" runat="server" AssociatedControlID="TitleTextBox" /></td>
				<td width="100%"><asp:TextBox id="TitleTextBox" runat="server" ReadOnly="true" Width="100%" /></td>
				<td nowrap="nowrap"><asp:LinkButton id="NewWindowLinkButton" runat="server" Visible="false" /></td>
			</tr>
			<tr>
				<td colspan="3"><uc:ConversationHistory id="CH" runat="server" /></td>
			</tr>
		</table>
	</form>
</body>
</html>
