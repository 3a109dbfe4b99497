<%@ Page Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.ExportLanguagePopup" %>
<%@ Register TagPrefix="hc" Namespace="System.Web.UI.HtmlControls" Assembly="System.Web" %>
<%@ Register TagPrefix="psd" Namespace="Renridor.ServiceDesk.SimpleWebInterface.CommonControls" Assembly="Renridor.ServiceDesk.SimpleWebInterface" %>
<!DOCTYPE html>
<html>
<head>
	<hc:HtmlGenericControl id="PageTitle" TagName="title" runat="server" />
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<link rel="stylesheet" type="text/css" href="../Styles/Styles.css" />
	<script type="text/javascript" src="../Javascript/ModalDialog.js"></script>
</head>
<body class="psDialog">
	<form id="ExportLanguagePopupForm" method="post" runat="server">
		<table class="psDialogBox" cellspacing="0" cellpadding="6" width="100%">
			<tr><td class="psDialogTitle"><asp:Label id="TitleLabel" runat="server" /></td></tr>
			<tr><td class="psDialogText"><asp:Label id="DescriptionLabel" runat="server" /></td></tr>
			<tr>
				<td>
					<psd:DataGridBase id="LanguagesDataGridBase" runat="server" AutoGenerateColumns="false" AllowSorting="true" DataKeyField="LanguageID" Width="100%" CssClass="psGrid">
						<Columns>
							<asp:BoundColumn DataField="LanguageName" SortExpression="LanguageName" />
						</Columns>
					</psd:DataGridBase>
				</td>
			</tr>
			<tr><td class="psDialogButtons" align="center"><asp:Button id="CloseButton" runat="server" CssClass="psButton" /></td></tr>
		</table>
	</form>
</body>
</html>
