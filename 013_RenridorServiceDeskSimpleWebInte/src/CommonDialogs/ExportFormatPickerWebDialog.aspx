<%@ Page Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs.ExportFormatPickerWebDialog" %>
<%@ Register TagPrefix="uc" TagName="ExportFormatPicker" Src="~/CommonControls/ExportFormatPicker.ascx" %>
<!DOCTYPE html>
<html>
<head>
	<title>Renridor Help Desk</title>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<link rel="stylesheet" type="text/css" href="../Styles/Styles.css" />
	<script type="text/javascript" src="../Javascript/ModalDialog.js"></script>
</head>
<body class="psDialog">
	<form id="ExportFormatPickerWebDialogForm" method="post" runat="server">
		<uc:ExportFormatPicker id="ExportFormatPicker" runat="server" />
	</form>
</body>
</html>
