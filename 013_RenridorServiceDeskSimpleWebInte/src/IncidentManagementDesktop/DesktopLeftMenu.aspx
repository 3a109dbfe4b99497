<%@ Page Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop.DesktopLeftMenu" %>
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
		Home: "HomeFrame.aspx",
		Search: "IncidentsByStatusFrame.aspx",
		UserProfile: "UserProfileFrame.aspx",
		Departments: "IncidentsByGroupFrame.aspx",
		Services: "IncidentsBySLAFrame.aspx",
		Categories: "IncidentsByCategoryFrame.aspx",
		Locations: "IncidentsByOriginFrame.aspx",
		Assets: "IncidentsByClosureClasificationFrame.aspx",
		Surveys: "IncidentsByPriorityFrame.aspx",
		KnowledgeBase: "WorkOrdersFrame.aspx",
		Users: "UsersFrame.aspx",
		Admin: "EmailFrame.aspx",
		LastUsed: "MyIncidentsFrame.aspx",
		Reports: "MyWorkOrdersFrame.aspx"
	};
	</script>
</head>
<body class="psLeftMenu">
	<form id="DesktopLeftMenuForm" method="post" runat="server">
		<div class="psLeftMenuWelcome"><uc:TopMenuRight id="TMR" runat="server" /></div>
		<iewc:TabStrip id="LeftMenuTabStrip" runat="server" TargetID="MultiPage" Orientation="Vertical" CssClass="psLeftMenuTabs" Width="100%">
			<iewc:Tab ID="Home" />
			<iewc:Tab ID="Search" />
			<iewc:Tab ID="UserProfile" />
			<iewc:Tab ID="Departments" />
			<iewc:Tab ID="Services" />
			<iewc:Tab ID="Categories" />
			<iewc:Tab ID="Locations" />
			<iewc:Tab ID="Assets" />
			<iewc:Tab ID="Surveys" />
			<iewc:Tab ID="KnowledgeBase" />
			<iewc:Tab ID="Users" />
			<iewc:Tab ID="Admin" />
			<iewc:Tab ID="LastUsed" />
			<iewc:Tab ID="Reports" />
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
			<iewc:PageView runat="server" />
			<iewc:PageView runat="server" />
			<iewc:PageView runat="server" />
			<iewc:PageView runat="server" />
			<iewc:PageView runat="server" />
		</iewc:MultiPage>
	</form>
</body>
</html>
