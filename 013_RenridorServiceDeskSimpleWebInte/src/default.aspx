<%@ Page Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.DefaultPage" %>
<%@ Register TagPrefix="hc" Namespace="System.Web.UI.HtmlControls" Assembly="System.Web" %>
<html>
<hc:HtmlGenericControl id="Head" TagName="head" runat="server">
	<hc:HtmlGenericControl id="PageTitle" TagName="title" runat="server" />
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<script type="text/javascript" src="Javascript/Desktop.js"></script>
</hc:HtmlGenericControl>
<frameset rows="*,26" border="0" frameborder="0" framespacing="0" onload="fShowDefaultDesktop()">
	<frame id="PSDDesktopFRAME" name="PSDDesktopFRAME" src="Loading.aspx" scrolling="no" frameborder="0" />
	<frame id="PSDBottomBarFRAME" name="PSDBottomBarFRAME" src="BottomBarFrame.aspx" scrolling="no" noresize="noresize" frameborder="0" />
</frameset>
</html>
