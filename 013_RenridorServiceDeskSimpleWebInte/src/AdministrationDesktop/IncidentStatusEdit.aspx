<%@ Page Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.IncidentStatusEdit" %>
<%@ Register TagPrefix="hc" Namespace="System.Web.UI.HtmlControls" Assembly="System.Web" %>
<%@ Register TagPrefix="uc" TagName="GeneralPopUpEdit" Src="~/CommonControls/GeneralPopUpEdit.ascx" %>
<!DOCTYPE html>
<html>
<head>
	<hc:HtmlGenericControl id="PageTitle" TagName="title" runat="server" />
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<link rel="stylesheet" type="text/css" href="../Styles/Styles.css" />
	<script type="text/javascript" src="../Javascript/ModalDialog.js"></script>
</head>
<body class="psDialog">
	<form id="IncidentStatusEditForm" method="post" runat="server">
		<uc:GeneralPopUpEdit id="GPE" runat="server" />
	</form>
</body>
</html>
