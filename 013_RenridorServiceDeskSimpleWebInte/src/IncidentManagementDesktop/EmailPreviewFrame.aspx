<%@ Page Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop.EmailPreviewFrame" %>
<%@ Register TagPrefix="uc" TagName="AttachmentStrip" Src="~/CommonControls/AttachmentStrip.ascx" %>
<!DOCTYPE html>
<html>
<head>
	<title>Renridor Help Desk</title>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<link rel="stylesheet" type="text/css" href="../Styles/Styles.css" />
	<script type="text/javascript" src="../Javascript/ModalDialog.js"></script>
</head>
<body class="psFrame">
	<form id="EmailPreviewFrameForm" method="post" runat="server">
		<div class="psDialogTitle"><asp:Label id="EmailTitleLabel" runat="server" /></div>
		<uc:AttachmentStrip id="EmailAttachementStrip" runat="server" />
		<div><%= EmailText %></div>
	</form>
</body>
</html>
