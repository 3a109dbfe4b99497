<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls.GeneralPOP3Server" %>
<table cellspacing="0" cellpadding="4">
	<tr><td colspan="2"><b><asp:Label id="POP3SectionLabel" runat="server" /></b></td></tr>
	<tr><td colspan="2"><asp:CheckBox id="POPEnableCheckBox" runat="server" /></td></tr>
	<tr>
		<td><asp:Label id="POP3ServerLabel" runat="server" /></td>
		<td><asp:TextBox id="POP3ServerTextbox" runat="server" Width="240" /></td>
	</tr>
	<tr>
		<td><asp:Label id="POP3PortLabel" runat="server" /></td>
		<td><asp:TextBox id="POP3PortTextbox" runat="server" Width="60" /></td>
	</tr>
	<tr>
		<td><asp:Label id="POP3UsernameLabel" runat="server" /></td>
		<td><asp:TextBox id="POP3UsernameTextbox" runat="server" Width="240" /></td>
	</tr>
	<tr>
		<td><asp:Label id="POP3PasswordLabel" runat="server" /></td>
		<td><input type="password" name="POP3PasswordINPUT" value="<%= Server.HtmlEncode(POP3PasswordText) %>" style="width: 240px" /></td>
	</tr>
	<tr><td colspan="2"><asp:Button id="TestPOPButton" runat="server" CssClass="psButton" /></td></tr>
</table>
<asp:Label id="DeliveryLabel" runat="server" Visible="false" />
<asp:Label id="EmailAutomationLabel" runat="server" Visible="false" />
<asp:RadioButtonList id="EmailAutomationModeRadioButtonList" runat="server" Visible="false" />
<asp:CheckBox id="SaveAllEmailsCheckbox" runat="server" Visible="false" />
<asp:CheckBox id="LeaveCopyOfMessagesCheckBox" runat="server" Visible="false" />
<asp:Label id="RemoveFromServerAfterLabel" runat="server" Visible="false" />
<asp:CheckBox id="RemoveFromServerAfterCheckBox" runat="server" Visible="false" />
<asp:TextBox id="RemoveFromServerAfterTextBox" runat="server" Visible="false" />
