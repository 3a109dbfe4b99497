<%@ Page Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.Printing.ViewWorkOrderFrame" %>
<%@ Register TagPrefix="uc" TagName="FindSingleEntity" Src="~/CommonControls/FindSingleEntity.ascx" %>
<!DOCTYPE html>
<html>
<head>
	<title>Renridor Help Desk</title>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<link rel="stylesheet" type="text/css" href="../Styles/Styles.css" />
	<script type="text/javascript" src="../Javascript/ModalDialog.js"></script>
</head>
<body class="psFrame">
	<form id="ViewWorkOrderFrameForm" method="post" runat="server">
		<table cellspacing="0" cellpadding="3" width="100%">
			<tr>
				<td><asp:Label id="TitleLabel" runat="server" /></td>
				<td colspan="3"><asp:TextBox id="TitleTextBox" runat="server" ReadOnly="true" Width="100%" /></td>
			</tr>
			<tr><td colspan="4" class="psDialogTitle"><asp:Label id="RelatedToIncidentLabel" runat="server" /></td></tr>
			<tr>
				<td><asp:Label id="RelatedToIncidentTitleLabel" runat="server" /></td>
				<td><uc:FindSingleEntity id="RelatedToIncidentFindSingleEntity" runat="server" /></td>
				<td><asp:Label id="RelatedToIncidentIDLabel" runat="server" /></td>
				<td><asp:TextBox id="RelatedToIncidentIDTextBox" runat="server" ReadOnly="true" /></td>
			</tr>
			<tr>
				<td><asp:Label id="StatusLabel" runat="server" /></td>
				<td><asp:TextBox id="StatusTextBox" runat="server" ReadOnly="true" /></td>
				<td><asp:Label id="PriorityLabel" runat="server" /></td>
				<td><asp:TextBox id="PriorityTextBox" runat="server" ReadOnly="true" /></td>
			</tr>
			<tr>
				<td><asp:Label id="CreatedOnLabel" runat="server" /></td>
				<td><asp:TextBox id="CreatedOnTextbox" runat="server" ReadOnly="true" /></td>
				<td><asp:Label id="ModifiedOnLabel" runat="server" /></td>
				<td><asp:TextBox id="ModifiedOnTextbox" runat="server" ReadOnly="true" /></td>
			</tr>
			<tr>
				<td><asp:Label id="DeadlineOnLabel" runat="server" /></td>
				<td><asp:TextBox id="DeadlineTextBox" runat="server" ReadOnly="true" /></td>
				<td colspan="2"><asp:TextBox id="SLADropdownList" runat="server" Visible="false" /><asp:TextBox id="OriginDropdownlist" runat="server" Visible="false" /><asp:TextBox id="ClosureClassificationDropdownlist" runat="server" Visible="false" /></td>
			</tr>
			<tr><td colspan="4" class="psDialogTitle"><asp:Label id="AssignmentSectionLabel" runat="server" /></td></tr>
			<tr>
				<td><asp:Label id="ToGroupLabel" runat="server" /></td>
				<td><asp:TextBox id="GroupTextBox" runat="server" ReadOnly="true" /></td>
				<td><asp:Label id="ToPersonLabel" runat="server" /></td>
				<td><uc:FindSingleEntity id="SupportRepresentativeFindSingleEntity" runat="server" /></td>
			</tr>
			<tr><td colspan="4"><asp:Label id="ResolutionLabel" runat="server" /></td></tr>
			<tr><td colspan="4"><textarea id="ResolutionTextArea" runat="server" readonly="readonly" rows="6" style="width:100%"></textarea></td></tr>
		</table>
	</form>
</body>
</html>
