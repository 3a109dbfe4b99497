<%@ Page Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.Register" %>
<%@ Register TagPrefix="hc" Namespace="System.Web.UI.HtmlControls" Assembly="System.Web" %>
<%@ Register TagPrefix="iewc" Namespace="Microsoft.Web.UI.WebControls" Assembly="Microsoft.Web.UI.WebControls" %>
<%@ Register TagPrefix="uc" TagName="GeneralMenu" Src="~/CommonControls/GeneralMenu.ascx" %>
<%@ Register TagPrefix="uc" TagName="GeneralToolbar" Src="~/CommonControls/GeneralToolbar.ascx" %>
<%@ Register TagPrefix="uc" TagName="StatusBar" Src="~/CommonControls/StatusBar.ascx" %>
<!DOCTYPE html>
<html>
<head>
	<hc:HtmlGenericControl id="PageTitle" TagName="title" runat="server" />
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<link rel="stylesheet" type="text/css" href="Styles/Styles.css" />
	<script type="text/javascript" src="Javascript/ModalDialog.js"></script>
</head>
<body>
	<form id="RegisterForm" method="post" runat="server">
		<table class="psPopUpEdit" cellspacing="0" cellpadding="0" width="100%">
			<tr><td class="psTopMenuBar"><uc:GeneralMenu id="IDGeneralMenu" runat="server" /></td></tr>
			<tr><td class="psToolbarBar"><uc:GeneralToolbar id="IDGeneralToolbar" runat="server" /></td></tr>
			<tr><td class="psTabStripBar"><iewc:TabStrip id="TabStrip" runat="server" TargetID="MultiPage" /></td></tr>
			<tr><td class="psPopUpContents"><iewc:MultiPage id="MultiPage" runat="server" /></td></tr>
			<tr><td><uc:StatusBar id="IDStatusBar" runat="server" /></td></tr>
		</table>
	</form>
</body>
</html>
