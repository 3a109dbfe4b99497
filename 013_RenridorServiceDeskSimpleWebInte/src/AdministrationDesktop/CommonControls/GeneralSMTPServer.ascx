<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls.GeneralSMTPServer" %>
<table cellspacing="0" cellpadding="4">
	<tr><td colspan="2"><b><asp:Label id="SMTPSectionLabel" runat="server" /></b></td></tr>
	<tr><td colspan="2"><asp:CheckBox id="EnableSendingEmailsCheckBox" runat="server" /></td></tr>
	<tr>
		<td><asp:Label id="Label25" runat="server" /></td>
		<td><asp:TextBox id="OutgoingEmailServerTextbox" runat="server" Width="240" /></td>
	</tr>
	<tr>
		<td><asp:Label id="Label3" runat="server" /></td>
		<td><asp:TextBox id="OutgoingEmailServerPortNumberTextbox" runat="server" Width="60" /></td>
	</tr>
	<tr>
		<td><asp:Label id="Label1" runat="server" /></td>
		<td><asp:TextBox id="SenderEmailAddressTextbox" runat="server" Width="240" /></td>
	</tr>
	<tr><td colspan="2"><b><asp:Label id="SMTPLoginSectionLabel" runat="server" /></b></td></tr>
	<tr>
		<td><asp:Label id="ServiceDeskURLSentWithEmailNotificationLabel" runat="server" /></td>
		<td><asp:TextBox id="ServiceDeskURLSentWithEmailNotificationTextbox" runat="server" Width="240" /></td>
	</tr>
	<tr><td colspan="2"><asp:CheckBox id="LoginCheckbox" runat="server" /></td></tr>
	<tr>
		<td><asp:Label id="UsernameLabel" runat="server" /></td>
		<td><asp:TextBox id="UsernameTextbox" runat="server" Width="240" /></td>
	</tr>
	<tr>
		<td><asp:Label id="PasswordLabel" runat="server" /></td>
		<td><input type="password" name="SMTPPasswordINPUT" value="<%= Server.HtmlEncode(SMTPPasswordText) %>" style="width: 240px" /></td>
	</tr>
</table>
