<%@ Page Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.Printing.PrintPreviewPopup" %>
<%@ Register TagPrefix="hc" Namespace="System.Web.UI.HtmlControls" Assembly="System.Web" %>
<html>
<head>
	<hc:HtmlGenericControl id="PageTitle" TagName="title" runat="server" />
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<script type="text/javascript">
	// the print toolbar's print button: prints the record shown in the frame below it
	function fPrintArticle()
	{
		window.frames["PrintFRAME"].focus();
		window.frames["PrintFRAME"].print();
	}
	</script>
</head>
<frameset rows="34,*" border="0" frameborder="0">
	<frame id="PrintToolbarFRAME" name="PrintToolbarFRAME" src="PrintToolbarFrame.aspx" scrolling="no" noresize="noresize" />
	<hc:HtmlGenericControl id="PrintFRAME" TagName="frame" name="PrintFRAME" scrolling="auto" runat="server" />
</frameset>
</html>
