<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls.EmailSettingsGeneral" %>
<table cellspacing="0" cellpadding="4">
	<tr><td colspan="2"><b><asp:Label id="EmailAutomationLabel" runat="server" /></b></td></tr>
	<tr>
		<td colspan="2">
			<asp:RadioButtonList id="EmailAutomationModeRadioButtonList" runat="server">
				<asp:ListItem Value="0" />
				<asp:ListItem Value="1" />
				<asp:ListItem Value="2" />
				<asp:ListItem Value="3" />
			</asp:RadioButtonList>
		</td>
	</tr>
	<tr><td colspan="2"><asp:CheckBox id="SaveAllEmailsCheckbox" runat="server" /></td></tr>
	<tr>
		<td><asp:Label id="DefaultGroupLabel" runat="server" /></td>
		<td><asp:DropDownList id="DefaultGroupDropdownList" runat="server" /></td>
	</tr>
	<tr>
		<td><asp:Label id="DefaultRoleLabel" runat="server" /></td>
		<td><asp:DropDownList id="DefaultRoleDropdownList" runat="server" /></td>
	</tr>
</table>
