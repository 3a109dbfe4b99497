<%@ Page Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.ServiceDeskDesktop.TemplateFrame" %>
<%@ Register TagPrefix="uc" TagName="ContentsFrameStructure" Src="~/CommonControls/ContentsFrameStructure.ascx" %>
<!DOCTYPE html>
<html>
<head>
	<title>Renridor Help Desk</title>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<link rel="stylesheet" type="text/css" href="../Styles/Styles.css" />
	<script type="text/javascript" src="../Javascript/ModalDialog.js"></script>
</head>
<body class="psFrame">
	<form id="TemplateFrameForm" method="post" runat="server">
		<uc:ContentsFrameStructure id="CFS" runat="server" />
	</form>
</body>
</html>
