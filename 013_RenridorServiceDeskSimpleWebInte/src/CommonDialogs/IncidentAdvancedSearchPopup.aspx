<%@ Page Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs.IncidentAdvancedSearchPopup" %>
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
	<form id="IncidentAdvancedSearchPopupForm" method="post" runat="server">
		<table class="psDialogBox" cellspacing="0" cellpadding="6" width="100%">
			<tr><td class="psDialogTitle"><asp:Label id="TitleLabel" runat="server" /></td></tr>
			<tr><td class="psDialogText"><asp:Label id="DescriptionLabel" runat="server" /></td></tr>
			<tr>
				<td>
					<table cellspacing="0" cellpadding="2">
						<tr>
							<td></td>
							<td><asp:Label id="FindLabel" runat="server" /></td>
							<td><asp:TextBox id="FindTextBox" runat="server" /></td>
						</tr>
						<tr>
							<td><asp:CheckBox id="StatusCheckbox" runat="server" AutoPostBack="true" /></td>
							<td><asp:Label id="StatusLabel" runat="server" /></td>
							<td><asp:DropDownList id="StatusDropdownlist" runat="server" /></td>
						</tr>
						<tr>
							<td><asp:CheckBox id="ServiceCheckbox" runat="server" AutoPostBack="true" /></td>
							<td><asp:Label id="ServiceLabel" runat="server" /></td>
							<td><asp:DropDownList id="ServiceDropdownlist" runat="server" /></td>
						</tr>
						<tr>
							<td><asp:CheckBox id="CategoryCheckbox" runat="server" AutoPostBack="true" /></td>
							<td><asp:Label id="CategoryLabel" runat="server" /></td>
							<td><asp:DropDownList id="CategoryDropdownlist" runat="server" /></td>
						</tr>
						<tr>
							<td><asp:CheckBox id="GroupCheckbox" runat="server" AutoPostBack="true" /></td>
							<td><asp:Label id="GroupLabel" runat="server" /></td>
							<td><asp:DropDownList id="GroupDropdownlist" runat="server" AutoPostBack="true" /></td>
						</tr>
						<tr>
							<td><asp:CheckBox id="AssigneeCheckbox" runat="server" AutoPostBack="true" /></td>
							<td><asp:Label id="AssigneeLabel" runat="server" /></td>
							<td><asp:DropDownList id="AssigneeDropdownlist" runat="server" /></td>
						</tr>
						<tr>
							<td><asp:CheckBox id="TimeCheckbox" runat="server" AutoPostBack="true" /></td>
							<td><asp:Label id="TimeLabel" runat="server" /></td>
							<td><asp:DropDownList id="TimeDropdownlist" runat="server" /></td>
						</tr>
					</table>
				</td>
			</tr>
			<tr>
				<td class="psDialogButtons" align="center">
					<asp:Button id="FindButton" runat="server" CssClass="psButton" />
					<asp:Button id="ClearSearchButton" runat="server" CssClass="psButton" />
				</td>
			</tr>
			<tr><td><psd:DataGridBase id="AvailableItemsDataGrid" runat="server" AutoGenerateColumns="false" AllowSorting="true" Width="100%" CssClass="psGrid" /></td></tr>
		</table>
	</form>
</body>
</html>
