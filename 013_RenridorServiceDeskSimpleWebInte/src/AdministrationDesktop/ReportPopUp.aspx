<%@ Page Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.ReportPopUp" %>
<%@ Register TagPrefix="uc" TagName="ReportsList" Src="~/AdministrationDesktop/CommonControls/ReportsList.ascx" %>
<!DOCTYPE html>
<html>
<head>
	<title>Renridor Help Desk</title>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<link rel="stylesheet" type="text/css" href="../Styles/Styles.css" />
	<script type="text/javascript" src="../Javascript/ModalDialog.js"></script>
</head>
<body class="psDialog">
	<form id="ReportPopUpForm" method="post" runat="server">
		<uc:ReportsList id="ReportsList" runat="server" />
	</form>
</body>
</html>
