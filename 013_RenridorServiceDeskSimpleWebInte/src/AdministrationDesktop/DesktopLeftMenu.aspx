<%@ Page Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.DesktopLeftMenu" %>
<%@ Register TagPrefix="iewc" Namespace="Microsoft.Web.UI.WebControls" Assembly="Microsoft.Web.UI.WebControls" %>
<%@ Register TagPrefix="uc" TagName="TopMenuRight" Src="~/CommonControls/TopMenuRight.ascx" %>
<!DOCTYPE html>
<html>
<head>
	<title>Renridor Help Desk</title>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<link rel="stylesheet" type="text/css" href="../Styles/Styles.css" />
	<script type="text/javascript" src="../Javascript/ModalDialog.js"></script>
	<script type="text/javascript" src="../Javascript/Desktop.js"></script>
	<script type="text/javascript">
	// page of each tab, by tab ID, relative to this desktop's folder
	var gPSDMenuTargets = {
		Companies: "../ServiceDeskDesktop/GeneralFrame.aspx",
		BusinessUnits: "BusinessUnitFrame.aspx",
		Users: "../ServiceDeskDesktop/UserFrame.aspx",
		Groups: "GroupFrame.aspx",
		EmailAccounts: "../ServiceDeskDesktop/RoleFrame.aspx",
		EmailTemplates: "../ServiceDeskDesktop/TemplateFrame.aspx",
		SupportedLanguages: "SLMFrame.aspx",
		ChangeProbability: "IncidentDataFrame.aspx",
		FileImport: "../ServiceDeskDesktop/KnowledgeBaseFrame.aspx"
	};
	</script>
</head>
<body class="psLeftMenu">
	<form id="DesktopLeftMenuForm" method="post" runat="server">
		<div class="psLeftMenuWelcome"><uc:TopMenuRight id="TMR" runat="server" /></div>
		<iewc:TabStrip id="LeftMenuTabStrip" runat="server" TargetID="MultiPage" Orientation="Vertical" CssClass="psLeftMenuTabs" Width="100%">
			<iewc:Tab ID="Companies" />
			<iewc:Tab ID="BusinessUnits" />
			<iewc:Tab ID="Users" />
			<iewc:Tab ID="Groups" />
			<iewc:Tab ID="EmailAccounts" />
			<iewc:Tab ID="EmailTemplates" />
			<iewc:Tab ID="SupportedLanguages" />
			<iewc:Tab ID="ChangeProbability" />
			<iewc:Tab ID="FileImport" />
		</iewc:TabStrip>
		<iewc:MultiPage id="MultiPage" runat="server">
			<iewc:PageView runat="server" />
			<iewc:PageView runat="server" />
			<iewc:PageView runat="server" />
			<iewc:PageView runat="server" />
			<iewc:PageView runat="server" />
			<iewc:PageView runat="server" />
			<iewc:PageView runat="server" />
			<iewc:PageView runat="server" />
			<iewc:PageView runat="server" />
		</iewc:MultiPage>
	</form>
</body>
</html>
