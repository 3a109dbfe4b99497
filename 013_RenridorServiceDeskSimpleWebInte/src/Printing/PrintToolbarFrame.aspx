<%@ Page Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.Printing.PrintToolbarFrame" %>
<%@ Register TagPrefix="uc" TagName="GeneralToolbar" Src="~/CommonControls/GeneralToolbar.ascx" %>
<!DOCTYPE html>
<html>
<head>
	<title>Renridor Help Desk</title>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<link rel="stylesheet" type="text/css" href="../Styles/Styles.css" />
</head>
<body class="psFrame">
	<form id="PrintToolbarFrameForm" method="post" runat="server">
		<uc:GeneralToolbar id="GT" runat="server" />
	</form>
</body>
</html>
