<%@ Page Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs.BlockedSendersPopup" %>
<%@ Register TagPrefix="hc" Namespace="System.Web.UI.HtmlControls" Assembly="System.Web" %>
<%@ Register TagPrefix="psd" Namespace="Renridor.ServiceDesk.SimpleWebInterface.CommonControls" Assembly="Renridor.ServiceDesk.SimpleWebInterface" %>
<%@ Register TagPrefix="uc" TagName="GeneralGridToolbar" Src="~/CommonControls/GeneralGridToolbar.ascx" %>
<!DOCTYPE html>
<html>
<head>
	<hc:HtmlGenericControl id="PageTitle" TagName="title" runat="server" />
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<link rel="stylesheet" type="text/css" href="../Styles/Styles.css" />
	<script type="text/javascript" src="../Javascript/ModalDialog.js"></script>
</head>
<body class="psDialog">
	<form id="BlockedSendersPopupForm" method="post" runat="server">
		<table class="psDialogBox" cellspacing="0" cellpadding="6" width="100%">
			<tr><td class="psDialogTitle"><asp:Label id="TitleLabel" runat="server" /></td></tr>
			<tr><td class="psDialogText"><asp:Label id="DescriptionLabel" runat="server" /></td></tr>
			<tr>
				<td>
					<asp:Label id="SenderLabel" runat="server" />
					<asp:TextBox id="SenderTextBox" runat="server" />
					<asp:Button id="AddSenderButton" runat="server" CssClass="psButton" />
				</td>
			</tr>
			<tr><td class="psToolbarBar"><uc:GeneralGridToolbar id="GGT" runat="server" /></td></tr>
			<tr>
				<td>
					<psd:DataGridBase id="EmailDataGridBase" runat="server" AutoGenerateColumns="false" AllowSorting="true" DataKeyField="BlockedEmailID" Width="100%" CssClass="psGrid">
						<Columns>
							<asp:TemplateColumn><ItemTemplate> <asp:CheckBox id="SelectCheckBox" runat="server" /></ItemTemplate></asp:TemplateColumn>
							<asp:BoundColumn DataField="BlockedEmail" SortExpression="BlockedEmail" />
						</Columns>
					</psd:DataGridBase>
				</td>
			</tr>
			<tr>
				<td class="psDialogButtons" align="center">
					<asp:Button id="CloseButton" runat="server" CssClass="psButton" />
				</td>
			</tr>
		</table>
	</form>
</body>
</html>
