<%@ Page Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.BusinessUnitFindMembers" %>
<%@ Register TagPrefix="hc" Namespace="System.Web.UI.HtmlControls" Assembly="System.Web" %>
<%@ Register TagPrefix="uc" TagName="BusinessUnitFindMembers" Src="~/AdministrationDesktop/CommonControls/BusinessUnitFindMembers.ascx" %>
<!DOCTYPE html>
<html>
<head>
	<hc:HtmlGenericControl id="PageTitle" TagName="title" runat="server" />
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<link rel="stylesheet" type="text/css" href="../Styles/Styles.css" />
	<script type="text/javascript" src="../Javascript/ModalDialog.js"></script>
</head>
<body class="psDialog">
	<form id="BusinessUnitFindMembersForm" method="post" runat="server">
		<uc:BusinessUnitFindMembers id="BusinessUnitFindMembers" runat="server" />
	</form>
</body>
</html>
