<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls.GeneralLicensing" %>
<table cellspacing="0" cellpadding="4" width="100%">
	<tr><td colspan="2"><b><asp:Label id="LicenceSectionLabel" runat="server" /></b></td></tr>
	<tr><td colspan="2"><textarea name="LicenceKeyText" rows="6" style="width: 100%"><%= Server.HtmlEncode(LicenceKeyText) %></textarea></td></tr>
	<tr>
		<td><asp:Label id="lblNamedUsers" runat="server" /></td>
		<td><asp:TextBox id="NamedUsersTextBox" runat="server" ReadOnly="true" Width="60" /></td>
	</tr>
	<tr>
		<td><asp:Label id="lblConcurentUsers" runat="server" /></td>
		<td><asp:TextBox id="ConcurentUsersTextBox" runat="server" ReadOnly="true" Width="60" /></td>
	</tr>
	<tr>
		<td><asp:Label id="lblApplicationType" runat="server" /></td>
		<td><asp:TextBox id="ApplicationTypeTextBox" runat="server" ReadOnly="true" Width="160" /></td>
	</tr>
</table>
<asp:TextBox id="txtLicenceKey" runat="server" Visible="false" />
<asp:Label id="lblUsername" runat="server" Visible="false" />
<asp:Label id="lblUsernameValue" runat="server" Visible="false" />
<asp:Label id="Label1" runat="server" Visible="false" />
