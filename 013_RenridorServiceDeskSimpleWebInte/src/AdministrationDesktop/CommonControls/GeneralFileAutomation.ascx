<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls.GeneralFileAutomation" %>
<table cellspacing="0" cellpadding="4">
	<tr><td colspan="2"><b><asp:Label id="Label24" runat="server" /></b></td></tr>
	<tr>
		<td><asp:Label id="Label25" runat="server" /></td>
		<td><asp:TextBox id="XMLFileAutomationTextBox" runat="server" Width="300" /></td>
	</tr>
</table>
