<%@ Page Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs.PrintPreview" %>
<%@ Register TagPrefix="uc" TagName="GeneralMenu" Src="~/CommonControls/GeneralMenu.ascx" %>
<%@ Register TagPrefix="uc" TagName="GeneralToolbar" Src="~/CommonControls/GeneralToolbar.ascx" %>
<%@ Register TagPrefix="uc" TagName="TopMenuRight" Src="~/CommonControls/TopMenuRight.ascx" %>
<%@ Register TagPrefix="uc" TagName="StatusBar" Src="~/CommonControls/StatusBar.ascx" %>
<!DOCTYPE html>
<html>
<head>
	<title>Renridor Help Desk</title>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<link rel="stylesheet" type="text/css" href="../Styles/Styles.css" />
</head>
<body class="psDialog">
	<form id="PrintPreviewForm" method="post" runat="server">
		<table class="psPopUpEdit" cellspacing="0" cellpadding="0" width="100%">
			<tr>
				<td class="psTopMenuBar"><uc:GeneralMenu id="oGeneralMenu" runat="server" /></td>
				<td class="psTopMenuBar" align="right"><uc:TopMenuRight id="oTopMenuRight" runat="server" /></td>
			</tr>
			<tr><td class="psToolbarBar" colspan="2"><uc:GeneralToolbar id="oPrintPreviewToolbar" runat="server" /></td></tr>
			<%-- the document the print handler rendered, kept in the session under ContextID --%>
			<tr><td class="psPopUpContents" colspan="2"><%= System.Text.Encoding.UTF8.GetString( (byte[])Session[ Request.QueryString["ContextID"] ] ) %></td></tr>
			<tr><td colspan="2"><uc:StatusBar id="oStatusBar" runat="server" /></td></tr>
		</table>
	</form>
</body>
</html>
