<%@ Page Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs.DependencyViewerPopup" %>
<%@ Register TagPrefix="hc" Namespace="System.Web.UI.HtmlControls" Assembly="System.Web" %>
<%@ Register TagPrefix="uc" TagName="GeneralDependencyViewer" Src="~/CommonControls/GeneralDependencyViewer.ascx" %>
<!DOCTYPE html>
<html>
<head>
	<hc:HtmlGenericControl id="PageTitle" TagName="title" runat="server" />
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<link rel="stylesheet" type="text/css" href="../Styles/Styles.css" />
	<script type="text/javascript" src="../Javascript/ModalDialog.js"></script>
</head>
<body class="psDialog">
	<form id="DependencyViewerPopupForm" method="post" runat="server">
		<uc:GeneralDependencyViewer id="GeneralDependencyViewer" runat="server" />
	</form>
</body>
</html>
