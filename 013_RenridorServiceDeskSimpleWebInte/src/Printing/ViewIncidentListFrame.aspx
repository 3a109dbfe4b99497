<%@ Page Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.Printing.ViewIncidentListFrame" %>
<!DOCTYPE html>
<html>
<head>
	<title>Renridor Help Desk</title>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<link rel="stylesheet" type="text/css" href="../Styles/Styles.css" />
</head>
<body class="psFrame">
	<form id="ViewIncidentListFrameForm" method="post" runat="server">
		<asp:DataGrid id="IncidentDataGrid" runat="server" AutoGenerateColumns="false" CssClass="psGrid" Width="100%" />
	</form>
</body>
</html>
