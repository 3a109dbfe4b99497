<%@ Page Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.Default" %>
<html>
<head>
	<title>Renridor Help Desk</title>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<script type="text/javascript" src="../Javascript/Desktop.js"></script>
</head>
<frameset cols="220,*" border="1" frameborder="1" framespacing="2">
	<frame id="PSDMenuFRAME" name="PSDMenuFRAME" src="DesktopLeftMenu.aspx" scrolling="auto" frameborder="1" />
	<frameset id="PSDContentsFRAMESET" rows="100%,0" border="1" frameborder="1" framespacing="2">
		<frame id="PSDMasterFRAME" name="PSDMasterFRAME" src="../blank.htm" scrolling="auto" frameborder="1" />
		<frame id="PSDPreviewFRAME" name="PSDPreviewFRAME" src="../blank.htm" scrolling="auto" frameborder="1" />
	</frameset>
</frameset>
</html>
