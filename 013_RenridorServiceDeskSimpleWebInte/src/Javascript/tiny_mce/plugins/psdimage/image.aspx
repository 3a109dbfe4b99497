<%@ Page Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.Javascript.tiny_mce.plugins.psdimage.image" %>
<!DOCTYPE html>
<html>
<head>
	<title>Renridor Help Desk</title>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<link rel="stylesheet" type="text/css" href="../../../../Styles/Styles.css" />
	<script type="text/javascript" src="plugin.js"></script>
</head>
<body class="psDialog">
	<form id="imageForm" method="post" enctype="multipart/form-data" runat="server">
		<input type="file" id="src" runat="server" accept="image/*" onchange="this.form.submit();" />
	</form>
</body>
</html>
