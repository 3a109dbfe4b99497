<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls.General" %>
<table cellspacing="0" cellpadding="6">
	<tr>
		<td><asp:Button id="ViewPropertiesButton" runat="server" CssClass="psButton" Width="180" /></td>
		<td><asp:Label id="ViewPropertiesLabel" runat="server" /></td>
	</tr>
	<tr>
		<td><asp:Button id="LanguageManagementButton" runat="server" CssClass="psButton" Width="180" /></td>
		<td><asp:Label id="LanguageManagementLabel" runat="server" /></td>
	</tr>
	<tr>
		<td><asp:Button id="EmailSettingsButton" runat="server" CssClass="psButton" Width="180" /></td>
		<td><asp:Label id="EmailSettingsLabel" runat="server" /></td>
	</tr>
	<tr>
		<td><asp:Button id="ActiveDirectoryButton" runat="server" CssClass="psButton" Width="180" /></td>
		<td><asp:Label id="ActiveDirectoryLabel" runat="server" /></td>
	</tr>
	<tr>
		<td><asp:Button id="ScheduleButton" runat="server" CssClass="psButton" Width="180" /></td>
		<td><asp:Label id="ScheduleLabel" runat="server" /></td>
	</tr>
	<tr>
		<td><asp:Button id="FileAutomationPropertiesButton" runat="server" CssClass="psButton" Width="180" /></td>
		<td><asp:Label id="FileAutomationPropertiesLabel" runat="server" /></td>
	</tr>
	<tr>
		<td><asp:Button id="LicensingButton" runat="server" CssClass="psButton" Width="180" /></td>
		<td><asp:Label id="LicensingLabel" runat="server" /></td>
	</tr>
</table>
