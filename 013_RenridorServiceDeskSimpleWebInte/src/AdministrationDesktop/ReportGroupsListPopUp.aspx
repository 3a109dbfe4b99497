<%@ Page Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.ReportGroupsListPopUp" %>
<%@ Register TagPrefix="uc" TagName="ReportGroupsList" Src="~/AdministrationDesktop/CommonControls/ReportGroupsList.ascx" %>
<!DOCTYPE html>
<html>
<head>
	<title>Renridor Help Desk</title>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<link rel="stylesheet" type="text/css" href="../Styles/Styles.css" />
	<script type="text/javascript" src="../Javascript/ModalDialog.js"></script>
</head>
<body class="psDialog">
	<form id="ReportGroupsListPopUpForm" method="post" runat="server">
		<uc:ReportGroupsList id="ReportGroupsList" runat="server" />
	</form>
</body>
</html>
