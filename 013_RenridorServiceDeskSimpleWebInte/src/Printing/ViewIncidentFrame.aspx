<%@ Page Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.Printing.ViewIncidentFrame" %>
<%@ Register TagPrefix="uc" TagName="FindSingleEntity" Src="~/CommonControls/FindSingleEntity.ascx" %>
<%@ Register TagPrefix="uc" TagName="ConversationHistory" Src="~/CommonControls/ConversationHistory.ascx" %>
<!DOCTYPE html>
<html>
<head>
	<title>Renridor Help Desk</title>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<link rel="stylesheet" type="text/css" href="../Styles/Styles.css" />
	<script type="text/javascript" src="../Javascript/ModalDialog.js"></script>
</head>
<body class="psFrame">
	<form id="ViewIncidentFrameForm" method="post" runat="server">
		<table cellspacing="0" cellpadding="3" width="100%">
			<tr><td colspan="4"><asp:Label id="TitleLabel" runat="server" CssClass="psDialogTitle" /></td></tr>
			<tr><td colspan="4"><asp:TextBox id="TitleTextBox" runat="server" ReadOnly="true" Width="100%" /></td></tr>
			<tr>
				<td><asp:Label id="ServiceUserLabel" runat="server" /></td>
				<td><uc:FindSingleEntity id="ServiceUserFindSingleEntity" runat="server" /></td>
				<td><asp:Label id="BusinessUnitLabel" runat="server" /></td>
				<td><asp:TextBox id="BusinessUnitTextBox" runat="server" ReadOnly="true" /></td>
			</tr>
			<tr>
				<td><asp:Label id="StatusLabel" runat="server" /></td>
				<td><asp:TextBox id="StatusTextBox" runat="server" ReadOnly="true" /></td>
				<td><asp:Label id="PriorityLabel" runat="server" /></td>
				<td><asp:TextBox id="PriorityTextBox" runat="server" ReadOnly="true" /></td>
			</tr>
			<tr>
				<td><asp:Label id="IncidentCategoryLabel" runat="server" /></td>
				<td><asp:TextBox id="IncidentCategoryTextBox" runat="server" ReadOnly="true" /></td>
				<td><asp:Label id="OriginLabel" runat="server" /></td>
				<td><asp:TextBox id="OriginTextBox" runat="server" ReadOnly="true" /></td>
			</tr>
			<tr>
				<td><asp:Label id="AssigneeGroupLabel" runat="server" /></td>
				<td><asp:TextBox id="AssigneeGroupTextBox" runat="server" ReadOnly="true" /></td>
				<td><asp:Label id="AssigneePersonLabel" runat="server" /></td>
				<td><uc:FindSingleEntity id="AssigneePersonFindSingleEntity" runat="server" /></td>
			</tr>
			<tr>
				<td><asp:Label id="ServiceLabel" runat="server" /></td>
				<td><asp:TextBox id="ServiceTextBox" runat="server" ReadOnly="true" /></td>
				<td><asp:Label id="ServiceLevelLabel" runat="server" /></td>
				<td><uc:FindSingleEntity id="ServiceLevelFindSingleEntity" runat="server" /></td>
			</tr>
			<tr>
				<td><asp:Label id="SLALabel" runat="server" /></td>
				<td><uc:FindSingleEntity id="SLAFindSingleEntity" runat="server" /></td>
				<td><asp:Label id="ClosureClassificationLabel" runat="server" /></td>
				<td><asp:TextBox id="ClosureClassificationTextBox" runat="server" ReadOnly="true" /></td>
			</tr>
			<tr><td colspan="4"><asp:Label id="HistoryLabel" runat="server" CssClass="psDialogTitle" /></td></tr>
			<tr><td colspan="4"><uc:ConversationHistory id="CH" runat="server" /></td></tr>
		</table>
	</form>
</body>
</html>
