<%@ Page Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop.PublishEmailAsIncidentPopup" %>
<%@ Register TagPrefix="hc" Namespace="System.Web.UI.HtmlControls" Assembly="System.Web" %>
<%@ Register TagPrefix="uc" TagName="FindSingleEntity" Src="~/CommonControls/FindSingleEntity.ascx" %>
<!DOCTYPE html>
<html>
<head>
	<hc:HtmlGenericControl id="PageTitle" TagName="title" runat="server" />
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<link rel="stylesheet" type="text/css" href="../Styles/Styles.css" />
	<script type="text/javascript" src="../Javascript/ModalDialog.js"></script>
</head>
<body class="psDialog">
	<form id="PublishEmailAsIncidentPopupForm" method="post" runat="server">
		<table class="psDialogBox" cellspacing="0" cellpadding="6" width="100%">
			<tr><td class="psDialogTitle" colspan="2"><asp:Label id="TitleLabel" runat="server" /></td></tr>
			<tr><td class="psDialogText" colspan="2"><asp:Label id="IncidentDescriptionSectionLabel" runat="server" /></td></tr>
			<tr>
				<td><asp:Label id="ServiceUserLabel" runat="server" /></td>
				<td><uc:FindSingleEntity id="ServiceUserFindSingleEntity" runat="server" /> <asp:Button id="CreateUserButton" runat="server" CssClass="psButton" /></td>
			</tr>
			<tr>
				<td><asp:Label id="IncidentTemplateLabel" runat="server" /></td>
				<td><asp:DropDownList id="IncidentTemplateDropDownList" runat="server" /></td>
			</tr>
			<tr><td class="psDialogText" colspan="2"><asp:Label id="EmailDataLabel" runat="server" /></td></tr>
			<tr>
				<td><asp:Label id="EmailTitleLabel" runat="server" /></td>
				<td><asp:TextBox id="EmailTitleTextBox" runat="server" Width="100%" /></td>
			</tr>
			<tr>
				<td valign="top"><asp:Label id="DescriptionLabel" runat="server" /></td>
				<td><%= EmailBodyText %></td>
			</tr>
			<tr>
				<td class="psDialogButtons" align="center" colspan="2">
					<asp:Button id="CreateButton" runat="server" CssClass="psButton" />
					<asp:Button id="CreateAndOpenButton" runat="server" CssClass="psButton" />
				</td>
			</tr>
		</table>
	</form>
</body>
</html>
