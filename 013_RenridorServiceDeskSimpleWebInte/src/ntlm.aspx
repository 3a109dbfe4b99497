<%@ Page Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.ntlm" %>
<%@ Register TagPrefix="hc" Namespace="System.Web.UI.HtmlControls" Assembly="System.Web" %>
<!DOCTYPE html>
<html>
<head>
	<hc:HtmlGenericControl id="PageTitle" TagName="title" runat="server" />
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<link rel="stylesheet" type="text/css" href="Styles/Styles.css" />
	<script type="text/javascript" src="Javascript/ModalDialog.js"></script>
	<script type="text/javascript" src="Javascript/LogIn.js"></script>
</head>
<body class="psLogInBody">
	<form id="NtlmLogInForm" method="post" runat="server">
		<table class="psLogInBox" cellspacing="0" cellpadding="4" align="center">
			<tr>
				<td colspan="2" class="psLogInTitle"><asp:Label id="WelcomeLabel" runat="server" /></td>
			</tr>
			<tr>
				<td colspan="2"><asp:Label id="WelcomeMessageLabel" runat="server" Visible="false" CssClass="psLogInWelcomeMessage" /></td>
			</tr>
			<tr>
				<td class="psLogInLabel"><asp:Label id="EmailLabel" runat="server" AssociatedControlID="UserNameTextBox" /></td>
				<td><asp:TextBox id="UserNameTextBox" runat="server" CssClass="psLogInInput" /></td>
			</tr>
			<tr>
				<td class="psLogInLabel"><asp:Label id="PasswordLabel" runat="server" AssociatedControlID="PasswordTextBox" /></td>
				<td><asp:TextBox id="PasswordTextBox" runat="server" TextMode="Password" CssClass="psLogInInput" /></td>
			</tr>
			<tr>
				<td class="psLogInLabel"><asp:Label id="DomainLabel" runat="server" AssociatedControlID="DomainDropdownList" /></td>
				<td><asp:DropDownList id="DomainDropdownList" runat="server" CssClass="psLogInInput" /></td>
			</tr>
			<tr>
				<td colspan="2"><asp:Label id="LoginFailedLabel" runat="server" Visible="false" CssClass="psLogInFailed" /></td>
			</tr>
			<tr>
				<td colspan="2" class="psLogInButtons">
					<asp:Button id="LogInButton" runat="server" CssClass="psButton" />
					<asp:Button id="ForgottenPasswordButton" runat="server" CssClass="psButton" CausesValidation="false" />
					<asp:Button id="RegisterButton" runat="server" CssClass="psButton" CausesValidation="false" UseSubmitBehavior="false" />
				</td>
			</tr>
		</table>
	</form>
</body>
</html>
