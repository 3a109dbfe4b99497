<%@ Page Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.ReportsDesktop.CalendarFrame" %>
<%@ Register TagPrefix="uc" TagName="TopMenuRight" Src="~/CommonControls/TopMenuRight.ascx" %>
<%@ Register TagPrefix="uc" TagName="CalendarMenu" Src="CommonControls/CalendarMenu.ascx" %>
<!DOCTYPE html>
<html>
<head>
	<title>Renridor Help Desk</title>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<link rel="stylesheet" type="text/css" href="../Styles/Styles.css" />
</head>
<body class="psLeftMenu">
	<form id="CalendarFrameForm" method="post" runat="server">
		<div class="psLeftMenuWelcome"><uc:TopMenuRight id="TMR" runat="server" /></div>
		<asp:Label id="Label1" runat="server" />
		<uc:CalendarMenu id="CalendarMenu" runat="server" />
	</form>
</body>
</html>
